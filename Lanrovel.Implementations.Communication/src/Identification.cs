/*
 * Identifies which known device description matches a device reached over an open connection, and
 * offers single-parameter reads, writes and file reads against that device. Identify checks every
 * description with its identification strategy, keeps the matches with the most identification
 * constraints, picks the highest version and lets a refinement strategy adjust it. It then reads
 * the software version, identifies the modules in each used slot and the application, and finally
 * decides whether the device answered and whether it is a Lanrovel device. For the length of one
 * Identify call a per-connection cache holds read, write and file results, so repeated requests
 * for the same item during that call are answered from it instead of the device. Services arrive
 * through dependency properties that trigger injection on first use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Lanrovel.Engineering;
using Unity;
using Lanrovel.Engineering.AddOns;
using Lanrovel.Engineering.Infrastructure.ProgressNotification;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.GciManager;
using Lanrovel.Strategies.Device;
using Lanrovel.SystemFacade.Communication;
using IIdentification = Lanrovel.Strategies.Device.IIdentification;

namespace Lanrovel.Implementations.Communication
{
    /// <summary>
    /// Registered as both the identification service and the online access interface; its only
    /// per-connection state is the cache dictionary, so one instance can work with several
    /// connections.
    /// </summary>
    [Component]
    public class Identification : Services.Communication.IIdentification, IOnlineIdentification
    {
        /// <summary>
        /// Obtained once in the constructor and used for entry, exit, debug and exception records
        /// throughout.
        /// </summary>
        private readonly ITracing tracing;
        /// <summary>
        /// Maps each connection under identification to its cache. Entries exist only between
        /// InitCache and ReleaseCache inside Identify, so Read, Write and ReadFile calls outside
        /// that window go straight to the device. Each access locks this dictionary, but only for
        /// the lookup, not while the cache itself is used.
        /// </summary>
        private readonly Dictionary<IConnection, OnlineIdentificationCache> onlineIdentificationCaches = new Dictionary<IConnection, OnlineIdentificationCache>();
        /// <summary>
        /// Backing fields for the injected services below; each stays null until injection or a
        /// setter fills it.
        /// </summary>
        private ICommunication communication;
        private IDescriptionManager descriptionManager;
        private IDeviceStrategyManager deviceStrategyManager;
        private IGciManager gciManager;
        private IConnectionManager connectionManager;

        public Identification()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Each service property injects lazily: a getter that finds its field null asks
        /// SystemManager to inject all dependencies into this instance, then returns whatever the
        /// field holds afterwards. The other service properties below follow the same pattern.
        /// </summary>
        [Dependency]
        public ICommunication Communication
        {
            get
            {
                if (this.communication == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.communication;
            }

            set
            {
                this.communication = value;
            }
        }

        [Dependency]
        public IDescriptionManager DescriptionManager
        {
            get
            {
                if (this.descriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.descriptionManager;
            }

            set
            {
                this.descriptionManager = value;
            }
        }

        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            get
            {
                if (this.deviceStrategyManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.deviceStrategyManager;
            }

            set
            {
                this.deviceStrategyManager = value;
            }
        }

        [Dependency]
        public IGciManager GciManager
        {
            get
            {
                if (this.gciManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.gciManager;
            }

            set
            {
                this.gciManager = value;
            }
        }

        [Dependency]
        public IConnectionManager ConnectionManager
        {
            get
            {
                if (this.connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.connectionManager;
            }

            set
            {
                this.connectionManager = value;
            }
        }

        /// <summary>
        /// Without a process handler and progress reporting.
        /// </summary>
        public IIdentificationResult Identify(IConnection connection)
        {
            return this.Identify(connection, null);
        }

        /// <summary>
        /// Adds no progress reporting; the tracing entry and exit made here wrap the ones made by
        /// the three-argument overload.
        /// </summary>
        public IIdentificationResult Identify(IConnection connection, IIdentificationProcessHandler processHandler)
        {
            this.tracing.EnterService(connection);
            IIdentificationResult result = this.Identify(connection, processHandler, null);
            this.tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Runs the whole identification and returns a result whose fields are filled step by step.
        /// A closed connection yields a result with only Connection set, an abort or any exception
        /// inside the try yields null, and a null connection throws before any cache exists.
        /// </summary>
        public IIdentificationResult Identify(IConnection connection, IIdentificationProcessHandler processHandler, IProgress<Percentage> progress)
        {
            this.tracing.EnterService(connection);
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // ResponseReceived starts false so the early return for a closed connection reports
            // that nothing answered.
            IdentificationResult result = new IdentificationResult()
            {
                Connection = connection,
                ResponseReceived = false,
            };

            if (!connection.IsOpen)
            {
                return result;
            }

            // The cache must exist before any strategy runs so that all reads made during this
            // call share it. It is removed after the try block, whose catch clauses take every
            // Exception, so removal follows both success and failure.
            this.InitCache(connection);
            try
            {
                // Progress<T> raises ProgressChanged through the synchronization context captured
                // at construction, so forwarded reports may arrive after the direct Report calls
                // below.
                Progress<Percentage> innerProgress = new Progress<Percentage>();
                innerProgress.ProgressChanged += (sender, percentage) => { progress?.Report(new Percentage(percentage.Value / 20)); };
                IEnumerable<IDeviceDescription> matchingDescriptions = this.GetMatchingDescriptions(connection, processHandler, innerProgress);
                // Matching is treated as the first 20 percent of the whole run.
                progress?.Report(new Percentage(20));
                // Only matches sharing the largest constraint count survive, and among them the
                // highest version is selected; no match leaves SelectedDescription null, which
                // skips every later step except EvaluateResults.
                result.MatchingDescriptions = new ReadOnlyCollection<IDeviceDescription>(Identification.FilterByMaxConstraintCount(matchingDescriptions));
                result.SelectedDescription = GetHighestVersion(result.MatchingDescriptions);
                if (result.SelectedDescription != null)
                {
                    // perform refinement of description
                    IIdentificationWithRefinement refinementStrategy = this.GetIdentificationStrategy(connection, result.SelectedDescription) as IIdentificationWithRefinement;
                    // Only a strategy that also implements refinement may replace the selected
                    // description; the checks below test for null again after refinement.
                    if (refinementStrategy != null)
                    {
                        Progress<Percentage> refinementInnerProgress = new Progress<Percentage>();
                        // Maps refinement progress onto the remaining 20 to 100 percent: a report
                        // of 50 becomes 20 + 0.5 × 80 = 60, and 100 stays 100. Zero reports are
                        // dropped, so a starting report does not repeat 20.
                        refinementInnerProgress.ProgressChanged += (sender, percentage) =>
                        {
                            if (percentage.Value > 0)
                            {
                                progress?.Report(new Percentage(20 + ((percentage.Value / 100.0) * 80)));
                            }
                        };
                        result.SelectedDescription = refinementStrategy.RefineDeviceDescription(result.SelectedDescription, refinementInnerProgress);
                    }
                }

                if (result.SelectedDescription != null)
                {
                    this.tracing.Debug("Selected description: " + result.SelectedDescription);
                }
                else
                {
                    this.tracing.Debug("No description selected");
                }

                // Version, modules and application are each read only for a selected description,
                // in this order; the module and application steps may resolve a preview
                // description first.
                if (result.SelectedDescription != null)
                {
                    result.OnlineSoftwareVersion = this.GetOnlineSoftwareVersion(connection, result.SelectedDescription);
                }

                if (result.SelectedDescription != null)
                {
                    result.IdentifiedDeviceModules = this.IdentifyDeviceModules(connection, result.SelectedDescription, processHandler);
                }

                if (result.SelectedDescription != null)
                {
                    result.IdentifiedApplication = this.IdentifyApplications(connection, result.SelectedDescription, processHandler);
                }

                // Runs even without a selection, so the device probes and the cached reads still
                // decide ResponseReceived and IsLanrovelDevice.
                this.EvaluateResults(result);

                // report finalized
                progress?.Report(new Percentage(100));
            }
            catch (ProcessAbortedException ex)
            {
                // An abort raised by the handler check in any matching loop ends here; the caller
                // sees null rather than a partial result.
                this.tracing.Exception("Identification aborted!", ex);
                result = null;
            }
            catch (Exception ex)
            {
                // Any other failure, including ones from refinement, module reads or the device
                // probes, also discards the partial result.
                this.tracing.Exception("Unexpected error in identification!", ex);
                result = null;
            }

            // After this, reads and writes for the connection outside identification reach the
            // device directly.
            this.ReleaseCache(connection);

            this.tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Checks every known device description with its own identification strategy and returns
        /// those reported compatible, in the description manager's order. Descriptions without a
        /// strategy are skipped and don't count toward progress: with 4 descriptions of which 3
        /// have strategies, the reports are 25, 50 and 75, never 100.
        /// </summary>
        private IEnumerable<IDeviceDescription> GetMatchingDescriptions(IConnection connection, IIdentificationProcessHandler processHandler, IProgress<Percentage> progress)
        {
            this.tracing.EnterMethod(connection);
            // Progress is measured against the total number of descriptions, including those that
            // later turn out to have no strategy.
            ReadOnlyCollection<IDeviceDescription> descriptionCollection = this.DescriptionManager.DeviceDescriptions;
            List<IDeviceDescription> result = new List<IDeviceDescription>();
            int count = 0;
            int maxcount = descriptionCollection.Count;
            foreach (IDeviceDescription description in descriptionCollection)
            {
                // The abort flag is checked before each description, so an abort takes effect
                // between strategy calls, not during one.
                if (processHandler != null && processHandler.IsAborted)
                {
                    throw new ProcessAbortedException();
                }

                this.tracing.Debug("Checking description {0}.", description);
                IIdentification identificationStrategy = this.GetIdentificationStrategy(connection, description);
                if (identificationStrategy != null)
                {
                    this.tracing.Debug("Calling identification strategy '{0}'.", identificationStrategy);
                    // A strategy that throws is logged and its description treated as not
                    // matching, so one failing strategy doesn't stop identification.
                    try
                    {
                        if (identificationStrategy.IsCompatible(description))
                        {
                            this.tracing.Debug("Description is matching.");
                            result.Add(description);
                        }
                    }
                    catch (Exception ex)
                    {
                        this.tracing.Exception("Error in strategy.", ex);
                    }

                    if (progress != null)
                    {
                        // Convert.ToInt32 rounds to the nearest integer, halves to even: 1 of 3
                        // gives 33.33, reported as 33.
                        progress.Report(new Percentage(Convert.ToInt32((double)++count / maxcount * 100)));
                    }
                }
            }

            this.tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Looks up the identification strategy registered for a description and sets its
        /// Connection before returning it; null when the description has none. Every caller goes
        /// through here, so each use gets the strategy with Connection set to the connection at
        /// hand.
        /// </summary>
        private IIdentification GetIdentificationStrategy(IConnection connection, IDeviceDescription deviceDescription)
        {
            this.tracing.EnterMethod(connection, deviceDescription);
            this.tracing.Debug("Searching IIdentificationStrategy implementation.");
            IIdentification strategy = this.DeviceStrategyManager.GetStrategy<IIdentification>(deviceDescription);
            if (strategy == null)
            {
                this.tracing.Debug("No IIdentificationStrategy implementation found.");
                this.tracing.LeaveMethod();
                return null;
            }

            strategy.Connection = connection;
            this.tracing.LeaveMethod(strategy);
            return strategy;
        }

        /// <summary>
        /// Keeps only descriptions whose identity has the highest identification constraint count:
        /// counts 2, 3, 3 keep the two with 3. Empty input gives an empty list. The input is
        /// enumerated twice, so it must be a collection that can be re-enumerated, as the list from
        /// GetMatchingDescriptions is.
        /// </summary>
        private static IEnumerable<IDeviceDescription> FilterByMaxConstraintCount(IEnumerable<IDeviceDescription> descriptions)
        {
            int maxCount = 0;
            foreach (IDeviceDescription description in descriptions)
            {
                if (description.Identity.CountOfIdentificationConstraints > maxCount)
                {
                    maxCount = description.Identity.CountOfIdentificationConstraints;
                }
            }

            List<IDeviceDescription> result = new List<IDeviceDescription>();
            foreach (IDeviceDescription description in descriptions)
            {
                if (description.Identity.CountOfIdentificationConstraints == maxCount)
                {
                    result.Add(description);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the device's software version through the selected description's identification
        /// strategy; a missing strategy or a failed read gives null rather than an error, with a
        /// read failure only traced as a warning.
        /// </summary>
        private Version GetOnlineSoftwareVersion(IConnection connection, IDeviceDescription deviceDescription)
        {
            this.tracing.EnterMethod(connection, deviceDescription);
            Version result = null;
            this.tracing.Debug("Searching IIdentification strategy.");
            IIdentification identificationStrategy = this.GetIdentificationStrategy(connection, deviceDescription);
            if (identificationStrategy == null)
            {
                this.tracing.Debug("No IIdentification strategy found.");
                this.tracing.LeaveMethod(new object[1]);
                return null;
            }

            IResult<Version> readVersionResult = identificationStrategy.ReadSoftwareVersion();
            if (readVersionResult.HasError)
            {
                this.tracing.Warn("Could not read online software version.");
            }
            else
            {
                result = readVersionResult.ResultObject;
            }

            this.tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Builds one result per slot that is in use. Slots without a module strategy or reported
        /// unused are left out entirely, so the returned collection has no entries for empty slots.
        /// Each result holds the compatible module descriptions, the one selected among them and
        /// the version read from the device.
        /// </summary>
        private ReadOnlyCollection<IDeviceModuleIdentificationResult> IdentifyDeviceModules(IConnection connection, IDeviceDescription deviceDescription, IIdentificationProcessHandler processHandler)
        {
            this.tracing.EnterMethod(connection, deviceDescription);
            ICollection<IDeviceModuleIdentificationResult> deviceModules = new List<IDeviceModuleIdentificationResult>();
            // A preview description is resolved before its slots and module descriptions are
            // listed.
            if (deviceDescription.IsPreview)
            {
                this.DescriptionManager.ResolvePreview(deviceDescription);
            }

            foreach (ISlotDescription slotDescription in this.DescriptionManager.GetSlotDescriptions(deviceDescription))
            {
                this.tracing.Debug("Checking slot {0}.", slotDescription);
                // The strategy depends only on the device description, so it is looked up again
                // for every slot; when none exists every slot is skipped.
                IDeviceModuleIdentification deviceModuleIdentificationStrategy = this.GetDeviceModuleIdentificationStrategy(connection, deviceDescription);
                if (deviceModuleIdentificationStrategy == null)
                {
                    continue;
                }

                // IsInUse is asked before any module matching, so unused slots cost no
                // compatibility checks.
                DeviceModuleIdentificationResult deviceModuleIdentificationResult = new DeviceModuleIdentificationResult()
                {
                    SlotDescription = slotDescription,
                    IsSlotInUse = deviceModuleIdentificationStrategy.IsInUse(slotDescription),
                };

                if (!deviceModuleIdentificationResult.IsSlotInUse)
                {
                    this.tracing.Debug("Slot not used.");
                    continue;
                }

                deviceModuleIdentificationResult.MatchingDescriptions =
                    new ReadOnlyCollection<IDeviceModuleDescription>(
                        this.GetMatchingDeviceModuleDescriptions(
                        deviceModuleIdentificationStrategy, deviceDescription, slotDescription, processHandler));

                deviceModuleIdentificationResult.SelectedDescription = this.SelectDeviceModuleDescription(deviceModuleIdentificationResult.MatchingDescriptions);
                // The online module version is read even when no module description matched.
                deviceModuleIdentificationResult.OnlineModuleVersion = deviceModuleIdentificationStrategy.ReadOnlineModuleVersion(slotDescription);

                deviceModules.Add(deviceModuleIdentificationResult);
            }

            this.tracing.LeaveMethod(deviceModules);
            return new ReadOnlyCollection<IDeviceModuleIdentificationResult>(deviceModules);
        }

        /// <summary>
        /// Same lookup and connection binding as GetIdentificationStrategy, for the module
        /// identification strategy.
        /// </summary>
        private IDeviceModuleIdentification GetDeviceModuleIdentificationStrategy(IConnection connection, IDeviceDescription deviceDescription)
        {
            this.tracing.EnterMethod(connection, deviceDescription);
            this.tracing.Debug("Searching IDeviceModuleIdentification implementation.");
            IDeviceModuleIdentification strategy = this.DeviceStrategyManager.GetStrategy<IDeviceModuleIdentification>(deviceDescription);
            if (strategy == null)
            {
                this.tracing.Debug("No IDeviceModuleIdentification implementation found.");
                this.tracing.LeaveMethod();
                return null;
            }

            strategy.Connection = connection;
            this.tracing.LeaveMethod(strategy);
            return strategy;
        }

        /// <summary>
        /// Returns the device's module descriptions whose slot type equals the slot's, compared
        /// ordinally and ignoring case so 'ABC' matches 'abc', and which the strategy accepts for
        /// that slot. Throwing strategies are logged and count as no match; an abort throws
        /// ProcessAbortedException up to Identify.
        /// </summary>
        private IEnumerable<IDeviceModuleDescription> GetMatchingDeviceModuleDescriptions(IDeviceModuleIdentification strategy, IDeviceDescription deviceDescription, ISlotDescription slotDescription, IIdentificationProcessHandler processHandler)
        {
            this.tracing.EnterMethod();
            ICollection<IDeviceModuleDescription> result = new List<IDeviceModuleDescription>();
            foreach (IDeviceModuleDescription description in this.DescriptionManager.GetDeviceModuleDescriptions(deviceDescription))
            {
                if (processHandler != null && processHandler.IsAborted)
                {
                    throw new ProcessAbortedException();
                }

                if (StringComparer.OrdinalIgnoreCase.Compare(slotDescription.SlotType, description.SlotType) != 0)
                {
                    continue;
                }

                this.tracing.Debug("Calling identification strategy '{0}' for description {1}.", strategy, description);
                try
                {
                    if (strategy.IsCompatible(slotDescription, description))
                    {
                        this.tracing.Debug("Description is matching.");
                        result.Add(description);
                    }
                }
                catch (Exception ex)
                {
                    this.tracing.Exception("Error in strategy.", ex);
                }
            }

            this.tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Picks one module description: the first seeds the choice, a later active module replaces
        /// an inactive one, and among active modules only a strictly higher version wins, so ties
        /// keep the earlier one. With A inactive v2, B active v1, C active v3 the choice moves A,
        /// B, C. If all are inactive the first is kept; null or empty input gives null.
        /// </summary>
        private IDeviceModuleDescription SelectDeviceModuleDescription(IEnumerable<IDeviceModuleDescription> matchingDescriptions)
        {
            this.tracing.EnterMethod(matchingDescriptions);
            if (matchingDescriptions == null)
            {
                this.tracing.LeaveMethod();
                return null;
            }

            IDeviceModuleDescription result = null;
            foreach (IDeviceModuleDescription description in matchingDescriptions)
            {
                if (result == null)
                {
                    result = description;
                    continue;
                }

                if (!description.IsActiveModule)
                {
                    continue;
                }

                if (!result.IsActiveModule)
                {
                    result = description;
                    continue;
                }

                if (description.Identity.Version > result.Identity.Version)
                {
                    result = description;
                    continue;
                }
            }

            this.tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Finds the device's application in up to three stages, stopping at the first that yields
        /// one: the strategy's default upload, then the first known application description the
        /// strategy accepts, then a fallback upload. The fallback needs the Automotive add-on, a
        /// wizard application frame and a process handler whose user agrees. Without an application
        /// strategy the result is null.
        /// </summary>
        private IApplicationDescription IdentifyApplications(IConnection connection, IDeviceDescription deviceDescription, IIdentificationProcessHandler processHandler)
        {
            this.tracing.EnterMethod(deviceDescription);
            IApplicationDescription result = null;
            if (deviceDescription.IsPreview)
            {
                this.DescriptionManager.ResolvePreview(deviceDescription);
            }

            IApplicationIdentification applicationIdentificationStrategy = this.GetApplicationIdentificationStrategy(connection, deviceDescription);
            if (applicationIdentificationStrategy != null)
            {
                result = applicationIdentificationStrategy.UploadDescriptionAsDefault();
                if (result == null)
                {
                    foreach (IApplicationDescription description in this.DescriptionManager.ApplicationDescriptions)
                    {
                        // Checked once per candidate, as in the other matching loops.
                        if (processHandler != null && processHandler.IsAborted)
                        {
                            throw new ProcessAbortedException();
                        }

                        // A throwing compatibility check is logged and the scan goes on with the
                        // next description.
                        try
                        {
                            if (applicationIdentificationStrategy.IsCompatible(description))
                            {
                                result = description;
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            this.tracing.Exception("Error in ApplicationIdentificationStrategy!", ex);
                        }
                    }
                }

                // Reached also after the scan found nothing; a null processHandler rules out the
                // fallback because there is no one to ask.
                if (result == null && AddOnManager.IsInstalled(AddOns.Automotive))
                {
                    IApplicationController applicationController = SystemManager.GetService<IApplicationController>();
                    if (applicationController != null && applicationController.ApplicationFrame == ApplicationFrames.Wizard)
                    {
                        if (processHandler != null && processHandler.AskUserForUpload(connection))
                        {
                            result = applicationIdentificationStrategy.UploadDescriptionAsFallback();
                        }
                    }
                }
            }

            this.tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Same lookup and connection binding pattern, for the application identification strategy.
        /// </summary>
        private IApplicationIdentification GetApplicationIdentificationStrategy(IConnection connection, IDeviceDescription deviceDescription)
        {
            this.tracing.EnterMethod(connection, deviceDescription);
            this.tracing.Debug("Searching IApplicationIdentification implementation.");
            IApplicationIdentification strategy = this.DeviceStrategyManager.GetStrategy<IApplicationIdentification>(deviceDescription);
            if (strategy == null)
            {
                this.tracing.Debug("No IApplicationIdentification implementation found.");
                this.tracing.LeaveMethod();
                return null;
            }

            strategy.Connection = connection;
            this.tracing.LeaveMethod(strategy);
            return strategy;
        }

        /// <summary>
        /// Returns the description with the highest identity version; the first element seeds the
        /// choice and only a strictly higher version replaces it, so versions 1.0, 2.0, 2.0 pick
        /// the first 2.0. Empty input returns default(T), which is null for the descriptions passed
        /// here.
        /// </summary>
        private static T GetHighestVersion<T>(IEnumerable<T> descriptions) 
            where T : IDeviceDescription
        {
            T result = default(T);
            foreach (T description in descriptions)
            {
                if (result == null)
                {
                    result = description;
                    continue;
                }

                if (description.Identity.Version > result.Identity.Version)
                {
                    result = description;
                    continue;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads a one-byte parameter addressed by code or index. Null arguments throw; every later
        /// failure comes back as an error result with value 0. While an identification runs on the
        /// connection, the read goes through its cache.
        /// </summary>
        public IResult<ParameterId, byte> ReadByte(IConnection connection, ParameterId parameterId)
        {
            this.tracing.EnterMethod(connection, parameterId);
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            if (parameterId == null)
            {
                throw new ArgumentNullException("parameterId");
            }

            IResult<IConnection, IItemDefinition> creation = this.CreateItemDefinition(connection, parameterId, ItemDataType.Single);
            if (creation.HasError)
            {
                IResult<ParameterId, byte> errorResult = new Result<ParameterId, byte>(parameterId, 0, creation.ErrorObject);
                this.tracing.LeaveMethod(errorResult);
                return errorResult;
            }

            IResult<IItemDefinition, object> readingResult = this.ReadFromCache(connection, creation.ResultObject);
            if (readingResult.HasError)
            {
                IResult<ParameterId, byte> errorResult = new Result<ParameterId, byte>(parameterId, 0, readingResult.ErrorObject);
                this.tracing.LeaveMethod(errorResult);
                return errorResult;
            }

            IResult<ParameterId, byte> result;
            try
            {
                // Unboxing needs the exact boxed type: a boxed int here throws
                // InvalidCastException and a null value throws NullReferenceException, and both
                // become error results.
                result = new Result<ParameterId, byte>(parameterId, (byte)readingResult.ResultObject, null);
            }
            catch (InvalidCastException ex)
            {
                this.tracing.Exception("Casting value failed.", ex);
                result = new Result<ParameterId, byte>(parameterId, 0, ex);
            }
            catch (NullReferenceException exN)
            {
                this.tracing.Exception("Null Reference Exception, Error on reading.", exN);
                result = new Result<ParameterId, byte>(parameterId, 0, exN);
            }

            this.tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Same flow as ReadByte for a two-byte unsigned word, with the same unboxing rules.
        /// </summary>
        public IResult<ParameterId, ushort> ReadUShort(IConnection connection, ParameterId parameterId)
        {
            this.tracing.EnterMethod(connection, parameterId);
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            if (parameterId == null)
            {
                throw new ArgumentNullException("parameterId");
            }

            IResult<IConnection, IItemDefinition> creation = this.CreateItemDefinition(connection, parameterId, ItemDataType.Word);
            if (creation.HasError)
            {
                IResult<ParameterId, ushort> errorResult = new Result<ParameterId, ushort>(parameterId, 0, creation.ErrorObject);
                this.tracing.LeaveMethod(errorResult);
                return errorResult;
            }

            IResult<IItemDefinition, object> readingResult = this.ReadFromCache(connection, creation.ResultObject);
            if (readingResult.HasError)
            {
                IResult<ParameterId, ushort> errorResult = new Result<ParameterId, ushort>(parameterId, 0, readingResult.ErrorObject);
                this.tracing.LeaveMethod(errorResult);
                return errorResult;
            }

            IResult<ParameterId, ushort> result;
            try
            {
                result = new Result<ParameterId, ushort>(parameterId, (ushort)readingResult.ResultObject, null);
            }
            catch (InvalidCastException ex)
            {
                this.tracing.Exception("Casting value failed.", ex);
                result = new Result<ParameterId, ushort>(parameterId, 0, ex);
            }
            catch (NullReferenceException exN)
            {
                this.tracing.Exception("Null Reference Exception, Error on reading.", exN);
                result = new Result<ParameterId, ushort>(parameterId, 0, exN);
            }

            this.tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Same flow for a signed integer, except that a null value from the device is returned as
        /// 0 with no error.
        /// </summary>
        public IResult<ParameterId, int> ReadInt(IConnection connection, ParameterId parameterId)
        {
            this.tracing.EnterMethod(connection, parameterId);
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            if (parameterId == null)
            {
                throw new ArgumentNullException("parameterId");
            }

            IResult<IConnection, IItemDefinition> creation = this.CreateItemDefinition(connection, parameterId, ItemDataType.Integer);
            if (creation.HasError)
            {
                IResult<ParameterId, int> errorResult = new Result<ParameterId, int>(parameterId, 0, creation.ErrorObject);
                this.tracing.LeaveMethod(errorResult);
                return errorResult;
            }

            IResult<IItemDefinition, object> readingResult = this.ReadFromCache(connection, creation.ResultObject);
            if (readingResult.HasError)
            {
                IResult<ParameterId, int> errorResult = new Result<ParameterId, int>(parameterId, 0, readingResult.ErrorObject);
                this.tracing.LeaveMethod(errorResult);
                return errorResult;
            }

            IResult<ParameterId, int> result;
            try
            {
                if (readingResult.ResultObject == null)
                {
                    result = new Result<ParameterId, int>(parameterId, 0, null);
                }
                else
                {
                    result = new Result<ParameterId, int>(parameterId, (int)readingResult.ResultObject, null);
                }
            }
            catch (InvalidCastException ex)
            {
                this.tracing.Exception("Casting value failed.", ex);
                result = new Result<ParameterId, int>(parameterId, 0, ex);
            }

            this.tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Same flow for an unsigned integer; a null value likewise becomes 0 with no error.
        /// </summary>
        public IResult<ParameterId, uint> ReadUInt(IConnection connection, ParameterId parameterId)
        {
            this.tracing.EnterMethod(connection, parameterId);
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            if (parameterId == null)
            {
                throw new ArgumentNullException("parameterId");
            }

            IResult<IConnection, IItemDefinition> creation = this.CreateItemDefinition(connection, parameterId, ItemDataType.UnsignedInteger);
            if (creation.HasError)
            {
                IResult<ParameterId, uint> errorResult = new Result<ParameterId, uint>(parameterId, 0, creation.ErrorObject);
                this.tracing.LeaveMethod(errorResult);
                return errorResult;
            }

            IResult<IItemDefinition, object> readingResult = this.ReadFromCache(connection, creation.ResultObject);
            if (readingResult.HasError)
            {
                IResult<ParameterId, uint> errorResult = new Result<ParameterId, uint>(parameterId, 0, readingResult.ErrorObject);
                this.tracing.LeaveMethod(errorResult);
                return errorResult;
            }

            IResult<ParameterId, uint> result;
            try
            {
                result = new Result<ParameterId, uint>(parameterId, readingResult.ResultObject != null ? (uint)readingResult.ResultObject : 0, null);
            }
            catch (InvalidCastException ex)
            {
                this.tracing.Exception("Casting value failed.", ex);
                result = new Result<ParameterId, uint>(parameterId, 0, ex);
            }

            this.tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Same flow for text; a null value stays null with no error, since casting null to string
        /// succeeds, while a non-string value gives an InvalidCastException error result.
        /// </summary>
        public IResult<ParameterId, string> ReadString(IConnection connection, ParameterId parameterId)
        {
            this.tracing.EnterMethod(connection, parameterId);
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            if (parameterId == null)
            {
                throw new ArgumentNullException("parameterId");
            }

            IResult<IConnection, IItemDefinition> creation = this.CreateItemDefinition(connection, parameterId, ItemDataType.Text);
            if (creation.HasError)
            {
                IResult<ParameterId, string> errorResult = new Result<ParameterId, string>(parameterId, null, creation.ErrorObject);
                this.tracing.LeaveMethod(errorResult);
                return errorResult;
            }

            IResult<IItemDefinition, object> readingResult = this.ReadFromCache(connection, creation.ResultObject);
            if (readingResult.HasError)
            {
                IResult<ParameterId, string> errorResult = new Result<ParameterId, string>(parameterId, null, readingResult.ErrorObject);
                this.tracing.LeaveMethod(errorResult);
                return errorResult;
            }

            IResult<ParameterId, string> result;
            try
            {
                result = new Result<ParameterId, string>(parameterId, (string)readingResult.ResultObject, null);
            }
            catch (InvalidCastException ex)
            {
                this.tracing.Exception("Casting value failed.", ex);
                result = new Result<ParameterId, string>(parameterId, null, ex);
            }

            this.tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Writes an unsigned integer parameter and returns true on success; creation and write
        /// failures return false with the error object. While an identification runs, a write
        /// result the cache already holds for the item definition is reused without writing, since
        /// the lookup does not take the value into account.
        /// </summary>
        public IResult<ParameterId, bool> WriteUInt(IConnection connection, ParameterId parameterId, uint value)
        {
            this.tracing.EnterMethod(connection, parameterId, value);
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            if (parameterId == null)
            {
                throw new ArgumentNullException("parameterId");
            }

            IResult<IConnection, IItemDefinition> creation = this.CreateItemDefinition(connection, parameterId, ItemDataType.UnsignedInteger);
            if (creation.HasError)
            {
                IResult<ParameterId, bool> errorResult = new Result<ParameterId, bool>(parameterId, false, creation.ErrorObject);
                this.tracing.LeaveMethod(errorResult);
                return errorResult;
            }

            IResult<IItemDefinition, bool> writingResult = this.WriteToCache(connection, creation.ResultObject, value);
            if (writingResult.HasError)
            {
                IResult<ParameterId, bool> errorResult = new Result<ParameterId, bool>(parameterId, false, writingResult.ErrorObject);
                this.tracing.LeaveMethod(errorResult);
                return errorResult;
            }

            IResult<ParameterId, bool> result = new Result<ParameterId, bool>(parameterId, true, null);
            this.tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Same as WriteUInt for a signed integer.
        /// </summary>
        public IResult<ParameterId, bool> WriteInt(IConnection connection, ParameterId parameterId, int value)
        {
            this.tracing.EnterMethod(connection, parameterId, value);
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            if (parameterId == null)
            {
                throw new ArgumentNullException("parameterId");
            }

            IResult<IConnection, IItemDefinition> creation = this.CreateItemDefinition(connection, parameterId, ItemDataType.Integer);
            if (creation.HasError)
            {
                IResult<ParameterId, bool> errorResult = new Result<ParameterId, bool>(parameterId, false, creation.ErrorObject);
                this.tracing.LeaveMethod(errorResult);
                return errorResult;
            }

            IResult<IItemDefinition, bool> writingResult = this.WriteToCache(connection, creation.ResultObject, value);
            if (writingResult.HasError)
            {
                IResult<ParameterId, bool> errorResult = new Result<ParameterId, bool>(parameterId, false, writingResult.ErrorObject);
                this.tracing.LeaveMethod(errorResult);
                return errorResult;
            }

            IResult<ParameterId, bool> result = new Result<ParameterId, bool>(parameterId, true, null);
            this.tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Copies a device file into the caller's writer and returns whether reading succeeded.
        /// During identification the first read of a file name is stored in the cache, failures
        /// included, so later calls write the stored bytes again or report the stored failure
        /// without touching the device.
        /// </summary>
        public bool ReadFile(IConnection connection, string deviceFileName, BinaryWriter writer)
        {
            this.tracing.EnterMethod(connection, deviceFileName, writer);
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            if (deviceFileName == null)
            {
                throw new ArgumentNullException("deviceFileName");
            }

            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            OnlineIdentificationCache cache;
            lock (this.onlineIdentificationCaches)
            {
                if (!this.onlineIdentificationCaches.TryGetValue(connection, out cache))
                {
                    cache = null;
                }
            }

            FileResult result = null;
            if (cache != null)
            {
                result = cache.GetFileStream(deviceFileName);
            }

            bool res;
            if (result != null)
            {
                if (result.Stream != null)
                {
                    // MemoryStream.WriteTo copies the whole buffer regardless of position, so the
                    // same cached bytes can be written out for each caller.
                    result.Stream.WriteTo(writer.BaseStream);
                }

                res = result.Result;
            }
            else
            {
                // The file is read into memory first so the bytes can be both cached and copied to
                // the caller.
                MemoryStream stream = new MemoryStream();
                BinaryWriter tmpWriter = new BinaryWriter(stream);

                IGciConnection gciConnection = this.GciManager.GetGciConnection(connection);
                res = this.GciManager.ReadFile(gciConnection, deviceFileName, tmpWriter);
                // The Gci connection is opened for this one read and closed right after it.
                this.GciManager.CloseConnection(gciConnection);

                result = new FileResult()
                {
                    Result = res,
                };

                // Only a successful read keeps the stream; a failed one is cached with a null
                // stream, which the cached branch above treats as nothing to copy.
                if (res)
                {
                    result.Stream = stream;
                    stream.WriteTo(writer.BaseStream);
                }

                if (cache != null)
                {
                    cache.StoreFileStream(deviceFileName, result);
                }
            }

            this.tracing.LeaveMethod(res);
            return res;
        }

        /// <summary>
        /// Builds the device item definition for a parameter id: a CodeId is resolved by code and
        /// subcode, an IndexId by index and subindex. If both casts succeeded the index form would
        /// win, being assigned last; if neither does, the result is null.
        /// </summary>
        private IResult<IConnection, IItemDefinition> CreateItemDefinition(IConnection connection, ParameterId parameterId, ItemDataType itemDataType)
        {
            IResult<IConnection, IItemDefinition> creation = null;
            CodeId cid = parameterId as CodeId;
            if (cid != null)
            {
                creation = this.Communication.CreateItemDefinitionByCode(connection, cid.Code, cid.SubCode, itemDataType);
            }

            IndexId iid = parameterId as IndexId;
            if (iid != null)
            {
                creation = this.Communication.CreateItemDefinitionByIndex(connection, iid.Index, iid.SubIndex, itemDataType);
            }

            return creation;
        }

        /// <summary>
        /// Replaces any cache already stored for the connection with an empty one.
        /// </summary>
        private void InitCache(IConnection connection)
        {
            lock (this.onlineIdentificationCaches)
            {
                this.onlineIdentificationCaches[connection] = new OnlineIdentificationCache();
            }
        }

        /// <summary>
        /// Returns the cached read result for the item if there is one; otherwise reads from the
        /// device over the connection's channel and stores that result, error or not, so a failed
        /// item is not read again in the same identification. Without a cache every call reads the
        /// device.
        /// </summary>
        private IResult<IItemDefinition, object> ReadFromCache(IConnection connection, IItemDefinition itemDefinition)
        {
            OnlineIdentificationCache cache;
            lock (this.onlineIdentificationCaches)
            {
                if (!this.onlineIdentificationCaches.TryGetValue(connection, out cache))
                {
                    cache = null;
                }
            }

            IResult<IItemDefinition, object> result = null;
            if (cache != null)
            {
                result = cache.GetReadResult(itemDefinition);
            }

            if (result == null)
            {
                result = this.Communication.Read(connection.Channel, itemDefinition);
                if (cache != null)
                {
                    cache.StoreReadResult(result);
                }
            }

            return result;
        }

        /// <summary>
        /// Write counterpart of ReadFromCache: the value is sent to the device only when the cache
        /// has no stored write result for the item.
        /// </summary>
        private IResult<IItemDefinition, bool> WriteToCache(IConnection connection, IItemDefinition itemDefinition, object value)
        {
            OnlineIdentificationCache cache;
            lock (this.onlineIdentificationCaches)
            {
                if (!this.onlineIdentificationCaches.TryGetValue(connection, out cache))
                {
                    cache = null;
                }
            }

            IResult<IItemDefinition, bool> result = null;
            if (cache != null)
            {
                result = cache.GetWriteResult(itemDefinition);
            }

            if (result == null)
            {
                result = this.Communication.Write(connection.Channel, itemDefinition, value);
                if (cache != null)
                {
                    cache.StoreWriteResult(result);
                }
            }

            return result;
        }

        /// <summary>
        /// ResponseReceived and IsLanrovelDevice are first set from the selected description. Both
        /// are then overwritten: IsLanrovelDevice by the device-type probes, and ResponseReceived
        /// by whether the cache saw any successful read.
        /// </summary>
        private void EvaluateResults(IdentificationResult identificationResult)
        {
            if (identificationResult.SelectedDescription != null)
            {
                identificationResult.ResponseReceived = true;
                identificationResult.IsLanrovelDevice = true;
            }

            identificationResult.IsLanrovelDevice = this.IsLanrovelDevice(identificationResult.Connection);

            OnlineIdentificationCache cache;
            lock (this.onlineIdentificationCaches)
            {
                if (!this.onlineIdentificationCaches.TryGetValue(identificationResult.Connection, out cache))
                {
                    // Without a cache, ResponseReceived stays as set above: true only when a
                    // description was selected.
                    return;
                }
            }

            if (cache == null)
            {
                return;
            }

            identificationResult.ResponseReceived = cache.HasSuccessfulReads;
        }

        /// <summary>
        /// Probes four device items in fixed order and returns true at the first match. Each read
        /// goes through the cache, so items the strategies already read cost no new device access;
        /// failed reads and empty texts move on to the next probe.
        /// </summary>
        private bool IsLanrovelDevice(IConnection connection)
        {
            IItemDefinition itemDefinition = this.Communication.CreateItemDefinitionByCode(connection, 0xC8, 0, ItemDataType.Text).ResultObject;
            IResult<IItemDefinition, object> result = this.ReadFromCache(connection, itemDefinition);
            if (!result.HasError)
            {
                string deviceType = result.ResultObject as string;
                if (!string.IsNullOrEmpty(deviceType))
                {
                    // Each alternative is anchored at the start, so the text only has to begin
                    // with one of the listed prefixes: '8200' matches through the second one.
                    if (Regex.IsMatch(deviceType, "^21|^82|^93|^E84|^E94"))
                    {
                        return true;
                    }
                }
            }

            IItemDefinition itemDefinition2 = this.Communication.CreateItemDefinitionByCode(connection, 0x03, 0, ItemDataType.Text).ResultObject;
            result = this.ReadFromCache(connection, itemDefinition2);
            if (!result.HasError)
            {
                string deviceType = result.ResultObject as string;
                if (!string.IsNullOrEmpty(deviceType))
                {
                    if (Regex.IsMatch(deviceType, "^32|^CPC|^p|^CS|^EL"))
                    {
                        return true;
                    }
                }
            }

            IItemDefinition itemDefinition3 = this.Communication.CreateItemDefinitionByIndex(connection, 0x1018, 0x01, ItemDataType.UnsignedInteger).ResultObject;
            result = this.ReadFromCache(connection, itemDefinition3);
            if (!result.HasError)
            {
                uint vendorId = (uint)result.ResultObject;
                if (vendorId == 0x3b)
                {
                    return true;
                }
            }

            IItemDefinition itemDefinition4 = this.Communication.CreateItemDefinitionByIndex(connection, 0x2000, 0x05, ItemDataType.Text).ResultObject;
            result = this.ReadFromCache(connection, itemDefinition4);
            if (!result.HasError)
            {
                string manufacturer = result.ResultObject as string;
                if (!string.IsNullOrEmpty(manufacturer))
                {
                    if (Regex.IsMatch(manufacturer, @"^IOFW5"))
                    {
                        return true;
                    }
                }
            }

            // Reached only when no probe matched.
            return false;
        }

        /// <summary>
        /// Dictionary.Remove on a connection without a cache does nothing, so this is harmless
        /// after a failed InitCache-less path.
        /// </summary>
        private void ReleaseCache(IConnection connection)
        {
            lock (this.onlineIdentificationCaches)
            {
                this.onlineIdentificationCaches.Remove(connection);
            }
        }
    }
}
