/*
 * A channel that also exposes the data set and channel it was merged from.
 */
namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    public interface IMergeChannel : IChannel
    {
        IDataSet MergeSourceDataSet { get; }

        IChannel MergeSourceChannel { get; }
    }
}
