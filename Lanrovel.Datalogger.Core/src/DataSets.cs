using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Model.Specification;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Contracts.Session;


namespace Lanrovel.Datalogger.Core
{
    /// <summary>
    /// Handles the Datasets like Online,Offline and merge.
    /// </summary>
    public class DataSets : IDisposable
    {
        #region Member Fields

        /// <summary>
        /// Current selection. Starts null; the setter rejects null, so once set it stays non-null.
        /// </summary>
        private IDataSet activeDataSet;
        private OnlineDataSet onlineDataSet;
        private MergeDataSet mergeDataSet;
        /// <summary>
        /// Holds the online set, every loaded offline set and the merge set. Order matters because
        /// GetDataSet(int) and merge channel source indexes refer to positions here.
        /// </summary>
        private List<IDataSet> dataSetCollection = new List<IDataSet>();
        /// <summary>
        /// Shared trend chart handed to every data set created here; it is disposed together with
        /// this object.
        /// </summary>
        private AxTrView20Lib.AxTrend trendControl;
        /// <summary>
        /// Counted up on every offline load attempt, whether or not loading succeeds.
        /// </summary>
        private int offlineDataSetCount;

        #endregion

        #region Public Events
        /// <summary>
        /// Event for updating the datasets
        /// </summary>
        public event EventHandler<ActiveDataSetChangedEventArgs> ActiveDataSetChangedEvent;

        /// <summary>
        /// Event to notify that the collection is changed
        /// </summary>
        public event EventHandler<DataSetCollectionUpdatedEventArgs> DataSetCollectionChangedEvent;

        /// <summary>
        /// Event to notify changes inside the channle
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs> DataSetPropertyChanged;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the DataSets class.
        /// </summary>
        public DataSets(AxTrView20Lib.AxTrend trendControl)
        {
            this.trendControl = trendControl;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the ActiveDataSets.
        /// </summary>
        /// <value>Value of dataset</value>
        public IDataSet ActiveDataSet
        {
            get { return activeDataSet; }
            set
            {
                // Assigning the set that is already active does nothing and raises no event.
                if (value != activeDataSet)
                {
                    if (value == null)
                    {
                        throw new DataloggerException(Strings.ErrorInSettingActiveDataSet);
                    }

                    // unregister the events of the current dataset
                    if ((activeDataSet as OfflineDataSet) != null)
                    {
                        activeDataSet.DataSetPropertyChanged -= OnDataSetPropertyChanged;
                    }

                    // Unhook the old set before switching, otherwise it would keep raising
                    // DataSetPropertyChanged through this object.
                    activeDataSet = value;

                    // register the events of the new selected dataset
                    if ((activeDataSet as OfflineDataSet) != null)
                    {
                        activeDataSet.DataSetPropertyChanged += OnDataSetPropertyChanged;
                    }

                    if (this.ActiveDataSetChangedEvent != null)
                    {
                        this.ActiveDataSetChangedEvent(this, new ActiveDataSetChangedEventArgs(activeDataSet));
                    }
                }
            }
        }

        /// <summary>
        /// Get list of the available types
        /// </summary>
        /// <returns></returns>
        public ReadOnlyCollection<IDataSet> ToList()
        {
            // Read-only wrapper over the live list, so later adds and removes show up through it.
            return dataSetCollection.AsReadOnly();
        }

        /// <summary>
        /// Gets the OnlineDataset.
        /// </summary>
        /// <value>Onilne dataset</value>
        public OnlineDataSet OnlineDataSet
        {
            get
            {
                return this.onlineDataSet;
            }
        }

        /// <summary>
        /// Gets the Merge Dataset.
        /// </summary>
        /// <value>Merge dataset</value>
        public MergeDataSet MergeDataSet
        {
            get
            {
                return this.mergeDataSet;
            }
        }

        /// <summary>
        /// Gets the dataset count.
        /// </summary>
        /// <value>Merge dataset</value>
        public int Count
        {
            get
            {
                return this.dataSetCollection.Count;
            }
        }

        /// <summary>
        /// Gets the data set.
        /// </summary>
        /// <param name="dataSetName">Name of the data set.</param>
        /// <returns>Entire Dataset collection</returns>
        public IDataSet GetDataSet(string dataSetName)
        {
            if (String.IsNullOrEmpty(dataSetName))
            {
                throw new DataloggerException("Invalid data set name.");
            }

            foreach (IDataSet dataSet in this.dataSetCollection)
            {
                // Exact, case-sensitive match; with duplicate names the first set in the
                // collection wins.
                if (dataSet.DisplayName == dataSetName)
                {
                    return dataSet;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the data set.
        /// </summary>
        /// <param name="dataSetIndex">Index of the data set.</param>
        /// <returns>Its expected to have only one dataset in the collection</returns>
        public IDataSet GetDataSet(int dataSetIndex)
        {
            // int.MaxValue is treated as "no selection". It also keeps dataSetIndex + 1 below from
            // overflowing.
            if (dataSetIndex == int.MaxValue)
            {
                return null;
            }

            // Out-of-range indexes return null instead of throwing; a negative index still throws
            // from the list indexer.
            if (dataSetIndex + 1 > dataSetCollection.Count)
            {
                return null;
            }

            return dataSetCollection[dataSetIndex];
        }

        /// <summary>
        /// Removes data set from the dataset repository.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <returns>removed dataset</returns>
        public bool RemoveDataSet(IDataSet dataSet)
        {
            // A null set or one this object does not hold is ignored and false is returned, so no
            // event is raised.
            if (dataSet != null && this.dataSetCollection.Contains(dataSet))
            {
                OnlineDataSet onlineData = dataSet as OnlineDataSet;
                if (onlineData != null)
                {
                    onlineData.DataSetPropertyChanged -= this.OnDataSetPropertyChanged;
                    // Clearing the field lets CreateOnlineDataSet build a new online set later.
                    this.onlineDataSet = null;
                }

                // Channels are cleared before the removed event fires, so subscribers receive an
                // already emptied set.
                dataSet.Channels.RemoveAll();
                this.dataSetCollection.Remove(dataSet);
                this.OnDataSetCollectionUpdatedEvent(DataSetCollectionOperation.Removed, dataSet);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Raise the colloection updation event.
        /// </summary>
        /// <param name="operation">Operation</param>
        /// <param name="dataSet">Removed dataset</param>
        private void OnDataSetCollectionUpdatedEvent(DataSetCollectionOperation operation, IDataSet dataSet)
        {
            if (this.DataSetCollectionChangedEvent != null)
            {
                this.DataSetCollectionChangedEvent(this, new DataSetCollectionUpdatedEventArgs(operation, dataSet));
            }
        }

        /// <summary>
        /// Adds the data set to the dataset repository.
        /// </summary>
        /// <param name="dataSet">The dataset.</param>
        /// <param name="session">The session.</param>
        private void AddDataSet(IDataSet dataSet, ISession session)
        {
            this.dataSetCollection.Add(dataSet);
            OnlineDataSet onlineData = dataSet as OnlineDataSet;
            if (onlineData != null)
            {
                this.onlineDataSet = onlineData;
                this.onlineDataSet.DataSetPropertyChanged += this.OnDataSetPropertyChanged;
            }

            // The merge set is created lazily when the second set arrives, normally the online set
            // plus the first offline set. Because it is itself added, the count never returns to 2
            // while it exists, so it is built only once.
            if ((this.MergeDataSet == null) && this.dataSetCollection.Count == 2)
            {
                this.mergeDataSet = new MergeDataSet(
                    this.trendControl,
                    session.GetSystemService<IDeviceOperations>().TimingSpecifications,
                    session.GetSystemService<IDeviceOperations>().TriggerSpecifications);
                // At this point the merge set has no channels yet, so this copies nothing; it only
                // matters once merge channels exist.
                this.mergeDataSet.LoadCurvePoints(this.onlineDataSet);
                this.dataSetCollection.Add(this.mergeDataSet);
                this.mergeDataSet.DataSetPropertyChanged += this.OnDataSetPropertyChanged;

                // Subscribers are told about the merge set before the set whose arrival triggered
                // it, and the merge set sits before that set in the collection.
                this.OnDataSetCollectionUpdatedEvent(
                           DataSetCollectionOperation.Added,
                           this.mergeDataSet);
            }

            this.OnDataSetCollectionUpdatedEvent(DataSetCollectionOperation.Added, dataSet);
        }

        /// <summary>
        /// Called when [dataset properties has got changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnDataSetPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnlineDataSet onlineDataSet = sender as OnlineDataSet;
            // When channels are deleted or reset in the online set, the merge channels that copy
            // them are removed as well, so the merge set keeps no dangling sources.
            if (onlineDataSet != null && e != null && e.Value != null && e.Property == Property.ChannelConfiguration)
            {
                ChannelsUpdatedEventArgs args = (ChannelsUpdatedEventArgs)e.Value;
                if (args.Action == ChannelOperation.Deleted || args.Action == ChannelOperation.Reset)
                {
                    if (this.mergeDataSet != null)
                    {
                        this.mergeDataSet.DeleteDependentChannels(onlineDataSet, args.ChannelsUpdated);
                    }
                }
            }

            if (this.DataSetPropertyChanged != null)
            {
                // The caller's event args object is changed in place so subscribers know which set
                // changed.
                e.DataSet = sender as IDataSet;
                this.DataSetPropertyChanged(this, e);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the online data set.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <returns>The newly created Dataset</returns>
        public OnlineDataSet CreateOnlineDataSet(ISession session)
        {
            IDeviceOperations deviceOperations = session.GetSystemService<IDeviceOperations>();
            OnlineDataSet onlineDataset = null;

            // Only one online set is allowed: a second call returns null and changes nothing. It
            // also returns null when the session has no device service.
            if (deviceOperations != null && this.onlineDataSet == null)
            {
                // Both defaults are in microseconds, the same values MergeDataSet sets: a 2 s time
                // base sampled every 100 ms, which gives 20 points per time base.
                long defaultTimeBase = 2000000;
                long DefSampleRate = 100000;

                onlineDataset = new OnlineDataSet(session, new DataloggerChannels(), deviceOperations.TimingSpecifications, deviceOperations.TriggerSpecifications, this.trendControl);
                onlineDataset.SetDefaultValueForTimingSpecification(defaultTimeBase, DefSampleRate);
                this.AddDataSet(onlineDataset, session);
            }

            return onlineDataset;
        }

        /// <summary>
        /// Saves the data set to datalogger XML file.
        /// </summary>
        /// <param name="session">Session</param>
        /// <param name="dataSet">dataset</param>
        /// <param name="filePath">file path.</param>
        /// <param name="saveCurveValues">Save curve values</param>
        public void SaveDataSetToFile(ISession session, IDataSet dataSet, string filePath, bool saveCurveValues)
        {
            // The call returns early when no set is active, even though it saves the dataSet
            // argument.
            if (this.ActiveDataSet == null)
            {
                return;
            }

            IEngineerService engService = session.GetSystemService<IEngineerService>();
            IConfigurationService configService = session.GetSystemService<IConfigurationService>();
            // The empty string is passed to the engineer service as its third argument.
            engService.SaveDataSetXmlToFile(configService.CreateDataloggerDataSetConfiguration(dataSet, saveCurveValues), filePath, string.Empty);
        }

        /// <summary>
        /// Saves the data set to datalogger XML file.
        /// </summary>
        /// <param name="session">Session</param>
        /// <param name="dataSet">dataset</param>
        /// <param name="fileDisplayName">project display name</param>
        /// <param name="saveCurveValues">Save curve values into project file</param>
        public static void SaveDataSetToProject(ISession session, IDataSet dataSet, string fileDisplayName, bool saveCurveValues)
        {
            IEngineerService engService = session.GetSystemService<IEngineerService>();
            // Without project support the call saves nothing and reports no error.
            if (engService.IsProjectFeatureSupported)
            {
                IConfigurationService configService = session.GetSystemService<IConfigurationService>();
                engService.SaveDataloggerDataSetXmlToProject(
                            configService.CreateDataloggerDataSetConfiguration(dataSet, saveCurveValues),
                            fileDisplayName);
            }
        }

        /// <summary>
        /// Gets the dataset.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="fileDisplayName">Display name of the file.</param>
        /// <param name="setActive">If set to <c>true</c> [set active].</param>
        /// <returns>Created offline dataset from the project</returns>
        public ErrorInfo CreateOfflineDataSetFromProject(ISession session, string fileDisplayName, bool setActive)
        {
            ErrorInfo errorInfo = ErrorInfo.NoError;
            OfflineDataSet offlineDataSet = null;
            string temporaryFilePath = string.Empty;

            try
            {
                IDeviceOperations deviceOperations = session.GetSystemService<IDeviceOperations>();
                IEngineerService engineerService = session.GetSystemService<IEngineerService>();
                // The counter is incremented before loading, so failed loads are counted too.
                this.offlineDataSetCount++;
                offlineDataSet = new OfflineDataSet(fileDisplayName, this.trendControl, new DataloggerChannels(), deviceOperations.TimingSpecifications, deviceOperations.TriggerSpecifications, FileType.Project);
                // Without project support the path stays empty and the configuration loader
                // receives an empty path.
                if (session.GetSystemService<IEngineerService>().IsProjectFeatureSupported)
                {
                    temporaryFilePath = engineerService.GetDataloggerFileFromProject(fileDisplayName);
                }

                errorInfo = session.GetSystemService<IConfigurationService>().LoadOfflineDataSetFromConfiguration(temporaryFilePath, offlineDataSet);

                // The set is added only when no error message came back; a failed load discards
                // it.
                if (String.IsNullOrEmpty(errorInfo.ErrorMessage))
                {
                    this.AddDataSet(offlineDataSet, session);
                    // The non-short-circuit & is harmless here because offlineDataSet is never
                    // null at this point.
                    if (offlineDataSet != null & setActive)
                    {
                        this.ActiveDataSet = offlineDataSet;
                    }
                }
            }
            finally
            {
                // The project file is taken out into a temporary directory; the finally block
                // deletes that whole directory tree even when loading throws. For an empty path
                // GetDirectoryName yields no directory, so nothing is deleted.
                if (Directory.Exists(Path.GetDirectoryName(temporaryFilePath)))
                {
                    Directory.Delete(Path.GetDirectoryName(temporaryFilePath), true);
                }
            }
            return errorInfo;
        }

        /// <summary>
        /// Gets the dataset.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="filePath">The file path.</param>
        /// <param name="setActive">If set to <c>true</c> [set active].</param>
        /// <returns>offlineDataset created from xml file</returns>
        public ErrorInfo CreateOfflineDataSetFromFile(ISession session, string filePath, bool setActive)
        {
            OfflineDataSet offlineDataSet = null;
            IDeviceOperations deviceOperations = session.GetSystemService<IDeviceOperations>();
            this.offlineDataSetCount++;
            offlineDataSet = new OfflineDataSet(filePath, this.trendControl, new DataloggerChannels(), deviceOperations.TimingSpecifications, deviceOperations.TriggerSpecifications, FileType.External);
            ErrorInfo errorInfo = session.GetSystemService<IConfigurationService>().LoadOfflineDataSetFromConfiguration(filePath, offlineDataSet);

            // offlineDataSet is always non-null here, so unlike the project variant the set is
            // added and may be activated even when the load reported an error.
            if (offlineDataSet != null)
            {
                this.AddDataSet(offlineDataSet, session);
                if (setActive)
                {
                    this.ActiveDataSet = offlineDataSet;
                }
            }

            return errorInfo;
        }

        /// <summary>
        /// Creates the device data set from project.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="onlineDataSet">online dataset</param>
        /// <param name="fileDisplayName">Name of the File is displayed in Datalogger.</param>
        /// <returns>Online dataset from project</returns>
        public static ErrorInfo CreateOnlineDataSetFromProject(ISession session, IDataSet onlineDataSet, string fileDisplayName)
        {
            ErrorInfo errorInfo = ErrorInfo.NoError;
            string temporaryFilePath = string.Empty;

            try
            {
                // ErrorCode 12 signals a missing online set; 10 below signals that loading threw.
                if (onlineDataSet == null)
                {
                    errorInfo = new ErrorInfo { ErrorCode = 12 };
                    return errorInfo;
                }

                // Existing channels are cleared first, so the loaded configuration replaces them
                // instead of being added to them.
                onlineDataSet.Channels.RemoveAll();

                if (session.GetSystemService<IEngineerService>().IsProjectFeatureSupported)
                {
                    temporaryFilePath = session.GetSystemService<IEngineerService>().GetDataloggerFileFromProject(fileDisplayName);
                }

                errorInfo = session.GetSystemService<IConfigurationService>().LoadOnlineDataSetFromConfiguration(temporaryFilePath, onlineDataSet);

                // The temporary directory is deleted only on success; if loading throws, the catch
                // does not remove it.
                if (Directory.Exists(Path.GetDirectoryName(temporaryFilePath)))
                {
                    Directory.Delete(Path.GetDirectoryName(temporaryFilePath), true);
                }
            }
            catch (Exception ex)
            {
                errorInfo = new ErrorInfo { ErrorCode = 10 };
                session.GetSystemService<IExceptionService>().ShowDataloggerError(Contracts.Model.Strings.CouldNotLoadConfiguration, ex);
            }

            return errorInfo;
        }

        /// <summary>
        ///  Creates the device data set from file.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="filePath">The file path.</param>
        /// <returns>Online Dataset from File</returns>
        public ErrorInfo CreateOnlineDataSetFromFile(ISession session, string filePath)
        {
            IDeviceOperations deviceOperations = session.GetSystemService<IDeviceOperations>();
            OnlineDataSet dataSet = null;
            // A new online set created here is not added to the collection and is not stored in
            // onlineDataSet.
            if (this.OnlineDataSet == null)
            {
                dataSet = new OnlineDataSet(session, new DataloggerChannels(), deviceOperations.TimingSpecifications, deviceOperations.TriggerSpecifications, this.trendControl);
            }
            else
            {
                dataSet = this.OnlineDataSet;
                dataSet.Channels.RemoveAll();
            }

            return session.GetSystemService<IConfigurationService>().LoadOnlineDataSetFromConfiguration(filePath, dataSet);
        }

        /// <summary>
        /// Code for Trend Control Zooming
        /// </summary>
        /// <param name="dataSet">Dataset</param>
        /// <param name="minX">min value of x scale</param>
        /// <param name="maxX">max value of x scale</param>
        /// <param name="minY">min value of y scale</param>
        /// <param name="maxY">max value of x scale</param>
        public void SetZooming(IDataSet dataSet, double minX, double maxX, double minY, double maxY)
        {
            try
            {
                // Chart redraws are held while both axes change; LockUpdate is not reset if an
                // exception is thrown.
                trendControl.LockUpdate = true;

                // An axis whose min equals max is skipped. The X axis is changed only for non-time
                // scales.
                if (minX != maxX)
                {
                    if (!dataSet.IsScaleTypeTime)
                    {
                        // save old values from dataset so that it can be retrieved after creation of dataset object
                        dataSet.DataSetProperties.ZoomXMin = minX;
                        dataSet.DataSetProperties.ZoomXMax = maxX;

                        // An inverted range falls back to the default 0..10.
                        if (maxX <= minX)
                        {
                            maxX = 10;
                            minX = 0;
                        }

                        // set max value on X axis
                        if (maxX > 10)
                        {
                            this.trendControl.set_XScActualRangeMax(TrView20Lib.enumXScaleNumber.enumScMaster, 10);
                        }
                        else
                        {
                            this.trendControl.set_XScActualRangeMax(TrView20Lib.enumXScaleNumber.enumScMaster, maxX);
                        }

                        // set min value on X axis
                        if (minX < 0)
                        {
                            this.trendControl.set_XScActualRangeMin(TrView20Lib.enumXScaleNumber.enumScMaster, 0);
                        }
                        else if (minX != this.trendControl.get_XScActualRangeMin(TrView20Lib.enumXScaleNumber.enumScMaster))
                        {
                            this.trendControl.set_XScActualRangeMin(TrView20Lib.enumXScaleNumber.enumScMaster, minX);
                        }
                    }
                }

                if (minY != maxY)
                {
                    // save old values from dataset so that it can be retrieved after creation of dataset object
                    dataSet.DataSetProperties.ZoomYMin = minY;
                    dataSet.DataSetProperties.ZoomYMax = maxY;
                    // The Y axis falls back to -5..5 and is limited to that range. Example: -8..3
                    // is shown as -5..3.
                    if (maxY <= minY)
                    {
                        maxY = 5;
                        minY = -5;
                    }

                    // set max value on Y axis
                    if (maxY > 5)
                    {
                        this.trendControl.set_YScActualRangeMax(TrView20Lib.enumYScaleNumber.enumScMaster, 5);
                    }
                    else
                    {
                        this.trendControl.set_YScActualRangeMax(TrView20Lib.enumYScaleNumber.enumScMaster, maxY);
                    }

                    // set min value on Y axis
                    if (minY < -5)
                    {
                        this.trendControl.set_YScActualRangeMin(TrView20Lib.enumYScaleNumber.enumScMaster, -5);
                    }
                    else
                    {
                        this.trendControl.set_YScActualRangeMin(TrView20Lib.enumYScaleNumber.enumScMaster, minY);
                    }
                }

                trendControl.LockUpdate = false;
            }
            catch
            {
                // Any chart error is replaced by a DataloggerException carrying the zoom error
                // text, and the original exception is not kept.
                throw new DataloggerException(Lanrovel.Datalogger.Contracts.Model.Strings.ErrZooming);
            }
        }
        #endregion

        #region Disposable implemetation

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (trendControl != null)
                {
                    // The trend control is disposed here even though it was passed in from
                    // outside, so the caller must not use it afterwards. Online and offline sets
                    // are not disposed.
                    trendControl.Dispose();
                }

                if (mergeDataSet != null)
                {
                    mergeDataSet.Dispose();
                }
            }
        }

        /// <summary>
        /// Releases all resources used by this instance.
        /// </summary>
        #endregion

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
