/*
 * Data holder for one package feature, with current and requested states and a link to its package
 * both by id and by reference; nothing here keeps the two links in step.
 */
using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Engine.Model
{
    public class Feature : IFeature
    {
        public FeatureStateType CurrentState { get; set; }
        public string Description { get; set; }
        public string FeatureId { get; set; }
        public string PackageId { get; set; }
        public IPackage Package { get; set; }
        public FeatureStateType RequestedState { get; set; }
        public string Title { get; set; }
    }
}
