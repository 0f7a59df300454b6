/*
 * Contract for a step that corrects requested states across a bundle.
 */
using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Engine.Controller.Common.Validators
{
    public interface IPackageValidator
    {
        void Validate(IBundle content);
    }
}
