namespace Lanrovel.Datalogger.Core.HelperClasses
{
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    /// <summary>
    /// A channel of a data set, with the data set's index in the list of data sets.
    /// </summary>
    public class DataSetChannel
    {
        public DataSetChannel(IDataSet dataSet, IChannel channel, int dataSetIndex)
        {
            DataSet = dataSet;
            Channel = channel;
            DataSetIndex = dataSetIndex;
        }

        public IDataSet DataSet { get; }

        public IChannel Channel { get; }

        public int DataSetIndex { get; }
    }
}
