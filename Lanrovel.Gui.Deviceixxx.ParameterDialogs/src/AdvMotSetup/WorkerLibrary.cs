/*
 * Runs the steps of a motor commissioning on a BackgroundWorker thread. DoWork picks one use case,
 * and each use case asks the commissioning strategy in WorkerInput which parameters it needs,
 * reads them from the device, lets the strategy calculate new values and writes them back. One
 * WorkerReport per run is changed along the way and passed as user state to every ReportProgress
 * call, so it carries the main step, the sub step and the RTF log. ReadParameterValues and
 * WriteParameterValues do all device access, and they suspend data-change requests while they
 * loop. Failures before writing end a run through Abort, except in the second phase of the
 * two-phase use cases, which never aborts; AbortAssignMotor decides whether first-phase write
 * failures are fatal.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using Lanrovel.Engineering;
using Lanrovel.Engineering.ComponentModel;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Communication;
using Lanrovel.Services.Device;
using Lanrovel.Services.Motor;
using Lanrovel.Services.Parameter;
using Lanrovel.ParameterDialogs.Devicei900.Basic.Motor;
using DorsaVo;

#endregion

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup
{
    /// <summary>
    /// Holds the worker routines and keeps no state of its own: every member is static, all input
    /// comes through WorkerInput and all output goes out through the returned WorkerReport.
    /// </summary>
    internal class WorkerLibrary
    {
        #region constructor

        /// <summary>
        /// Private so that no instance can be created; callers use the static DoWork only.
        /// </summary>
        private WorkerLibrary()
        {
        }

        #endregion

        /// <summary>
        /// Entry point for the background thread. It returns the report of the chosen use case, or
        /// null when WorkerInput.UseCase matches none of the six branches, so the caller must
        /// expect a null result.
        /// </summary>
        internal static WorkerReport DoWork(BackgroundWorker backgroundWorker, WorkerInput workerInput)
        {
            // BackgroundWorker runs this method on a pool thread that does not carry the caller's
            // culture. Copying both cultures makes number formatting and culture-dependent text on
            // this thread match the dialog that started the work.
            Thread.CurrentThread.CurrentCulture = workerInput.CurrentCulture;
            Thread.CurrentThread.CurrentUICulture = workerInput.CurrentUICulture;
            WorkerReport workerReport = null;

            // Exactly one branch runs, because each check compares against a different UseCase
            // value; their order therefore does not change the outcome.
            if (UseCase.AssignMotor == workerInput.UseCase)
            {
                workerReport = AssignMotor(backgroundWorker, workerInput);
            }
            else if (UseCase.EstimateMotorParameters == workerInput.UseCase)
            {
                workerReport = EstimateMotorParameters(backgroundWorker, workerInput);
            }
            else if (UseCase.InitializeControllerSettings == workerInput.UseCase)
            {
                workerReport = InitializeControllerSettings(backgroundWorker, workerInput);
            }
            else if (UseCase.InitializeSpeedControllerOnly == workerInput.UseCase)
            {
                workerReport = InitializeSpeedController(backgroundWorker, workerInput);
            }
            else if (UseCase.InitializeMonitoringSettings == workerInput.UseCase)
            {
                workerReport = InitializeMonitoringSettings(backgroundWorker, workerInput);
            }
            else if (UseCase.NonEnergized == workerInput.UseCase)
            {
                workerReport = NonEnergized(backgroundWorker, workerInput);
            }

            return workerReport;
        }

        /// <summary>
        /// Two-phase use case. Phase one writes the common motor parameters for the selected motor.
        /// It aborts on any failure before the write, and on write failures only when
        /// AbortAssignMotor judges them fatal. Phase two initializes controller settings, using
        /// flags taken from the device's control mode plus speed-controller tuning. Its failures
        /// only set WithErrors, so the run still reaches the final summary line. Values written in
        /// phase one are reused as phase-two inputs instead of being read again.
        /// </summary>
        private static WorkerReport AssignMotor(BackgroundWorker backgroundWorker, WorkerInput workerInput)
        {
            WorkerReport workerReport = CreateNewWorkerReport(workerInput);

            // Set common motor parameters
            workerReport.CurrentMainStep = AdvMotSetupResources.SetCommonMotorParametersHeadline;
            // This first progress call uses 0 percent only to publish the new main step; the read
            // and write loops fill in real percentages later.
            backgroundWorker.ReportProgress(0, workerReport);
            // The strategy returns a map from parameter id to parameter. On error the map is still
            // used by ReportErrorsAfterGettingInputParameters, which lists the entries whose
            // parameter is null.
            IResult<IDictionary<ParameterId, IParameter>> introInputParameters =
                workerInput.MotorCommissioningStrategy.GetInputParametersCommonMotorParameterization(
                    workerInput.Device, workerInput.Offset);
            // A failed input lookup ends the run before any device access, so nothing has been
            // read or written yet.
            if (introInputParameters.HasError)
            {
                ReportErrorsAfterGettingInputParameters(introInputParameters, workerReport);
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            backgroundWorker.ReportProgress(0, workerReport);
            // The last argument is null, so apart from the special case inside ReadParameterValues
            // only values the device marks as verified are accepted. Any unreadable or unverified
            // value makes the result an error and ends this run.
            IResult<IList<IParameterValue>> parameterValuesRead = ReadParameterValues(backgroundWorker,
                                                                                      workerReport,
                                                                                      workerInput.IndexParameterManager,
                                                                                      introInputParameters
                                                                                          .ResultObject,
                                                                                      null);
            // ReadParameterValues has already logged each failing parameter, so only the abort
            // note is added here.
            if (parameterValuesRead.HasError)
            {
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            workerReport.CurrentSubStep = AdvMotSetupResources.Calculating;
            backgroundWorker.ReportProgress(0, workerReport);
            // The calculated map pairs each parameter id with a result whose ResultObject is the
            // value to write. WriteParameterValues requires a ContextObject on each entry and adds
            // correction notes when that object is a parameter value.
            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> setMotorParameterizationResult =
                workerInput.MotorCommissioningStrategy.GetCommonMotorParameterization(
                    workerInput.Device,
                    workerInput.Offset,
                    workerInput.RecentlySelectedMotor,
                    parameterValuesRead.ResultObject);
            if (setMotorParameterizationResult.HasError)
            {
                workerReport.ReportRtfLine("\\par\\par\\b {0}\\b0", AdvMotSetupResources.ErrorWhileCalculatingParameterValues);
                workerReport.ReportRtfLine("\\par\\tab\\b {0}\\b0", setMotorParameterizationResult.ErrorObject);
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            workerReport.CurrentSubStep = AdvMotSetupResources.WritingParameterValues;
            backgroundWorker.ReportProgress(0, workerReport);
            // The full write result is kept, not just its HasError flag, because both the abort
            // check and the reuse of inputs in phase two need the outcome for each parameter.
            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> writeParameterValuesCommon =
                WriteParameterValues(backgroundWorker, workerReport, workerInput.IndexParameterManager,
                                     setMotorParameterizationResult.ResultObject);

            // HasError alone does not abort: AbortAssignMotor only looks at failures recorded per
            // parameter. If the error came only from an empty or null value list, or from entries
            // that WriteParameterValues skipped without recording, the map holds no failing entry
            // and phase two still runs.
            if (writeParameterValuesCommon.HasError && AbortAssignMotor(writeParameterValuesCommon, workerInput))
            {
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            // Holds the values known to be on the device after phase one, keyed by parameter id,
            // so that GetParametersToRead can skip reading them again.
            IDictionary<ParameterId, IParameterValue> alreadyKnownParameterValues =
                new Dictionary<ParameterId, IParameterValue>();
            // Only successfully written entries are stored. Values that failed to write are
            // absent, so they will be read from the device if phase two needs them.
            UpdateAlreadyKnownParameterValues(alreadyKnownParameterValues, writeParameterValuesCommon);


            // Initialize controller settings  
            workerReport.CurrentMainStep = AdvMotSetupResources.InitializeControllerSettingsHeadline;
            workerReport.CurrentSubStep = AdvMotSetupResources.IdentifyingInputParameters;
            backgroundWorker.ReportProgress(0, workerReport);

            // Reads the control mode from the device; GetInitializationFlagsDependingOnControlMode
            // falls back to a fixed mode when that read fails.
            InitializationFlags initializationFlags = GetInitializationFlagsDependingOnControlMode(
                workerInput.Device, workerInput.IndexParameterManager, workerInput.Offset);
            // Speed-controller tuning is always added here, on top of whatever flags the control
            // mode selected.
            initializationFlags |= InitializationFlags.TuneSpeedController;

            IResult<IDictionary<ParameterId, IParameter>> inputParameterInitialization =
                workerInput.MotorCommissioningStrategy.GetInputParametersControllerSettingsInitialization(
                    workerInput.Device,
                    workerInput.Offset,
                    initializationFlags);

            // From here on, failures no longer return early. They only set WithErrors, so the
            // summary line at the end is still written.
            if (inputParameterInitialization.HasError)
            {
                ReportErrorsAfterGettingInputParameters(inputParameterInitialization, workerReport);
                workerReport.UseCaseResult = UseCaseResult.WithErrors;
            }
            else
            {
                bool foundAnError = false;
                IList<IParameterValue> inputValuesRead;
                // inputValuesRead receives the reused values, and the returned map holds only the
                // parameters still to be read. Example: if the strategy asks for A, B and C and
                // phase one wrote A, inputValuesRead starts as [A], B and C are read below, and
                // after MergeValues the list is [A, B, C].
                IDictionary<ParameterId, IParameter> parametersToRead = GetParametersToRead(alreadyKnownParameterValues,
                                                                                            inputParameterInitialization,
                                                                                            out inputValuesRead);

                // When every input was already known, the read step and its progress messages are
                // skipped entirely.
                if (parametersToRead != null && 0 < parametersToRead.Count)
                {
                    workerReport.CurrentSubStep = AdvMotSetupResources.ReadingParameterValues;
                    backgroundWorker.ReportProgress(0, workerReport);
                    IResult<IList<IParameterValue>> parametersRead = ReadParameterValues(backgroundWorker,
                                                                                         workerReport,
                                                                                         workerInput.IndexParameterManager,
                                                                                         parametersToRead,
                                                                                         null);

                    // Any unreadable or unverified parameter stops phase two before the
                    // calculation, so the strategy is never called with a partial input list.
                    if (parametersRead.HasError)
                    {
                        foundAnError = true;
                    }
                    else
                    {
                        // Read values are appended after the reused ones, so the list holds the
                        // reused values first and then the read values in read order.
                        MergeValues(inputValuesRead, parametersRead);
                    }
                }

                // foundAnError covers read failures only; a failed input lookup was already
                // handled by the outer branch.
                if (foundAnError)
                {
                    workerReport.ReportRtfLine("\\par\\par\\b {0}\\b0", AdvMotSetupResources.InitializationOfControllerSettingsAborted);
                    workerReport.UseCaseResult = UseCaseResult.WithErrors;
                }
                else
                {
                    workerReport.CurrentSubStep = AdvMotSetupResources.Calculating;
                    backgroundWorker.ReportProgress(0, workerReport);

                    // The same flags that chose the input parameters are passed again, so the
                    // strategy calculates from exactly the inputs it asked for.
                    IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>>
                        initializeControllerSettingsResult =
                            workerInput.MotorCommissioningStrategy.InitializeControllerSettings(
                                workerInput.Device,
                                workerInput.Offset,
                                initializationFlags,
                                inputValuesRead,
                                workerInput.RecentlySelectedMotor);

                    // ReportErrorTextFromStrategyMessage escapes the error text and splits it into
                    // lines. The extra progress report publishes the updated log, because no later
                    // step in this branch reports progress.
                    if (initializeControllerSettingsResult.HasError)
                    {
                        workerReport.UseCaseResult = UseCaseResult.WithErrors;
                        workerReport.ReportRtfLine("\\par\\par\\b {0}\\b0", AdvMotSetupResources.ErrorWhileCalculatingParameterValues);
                        ReportErrorTextFromStrategyMessage(workerReport, initializeControllerSettingsResult.ErrorObject);
                        backgroundWorker.ReportProgress(0, workerReport);
                    }
                    else
                    {
                        workerReport.CurrentSubStep = AdvMotSetupResources.WritingParameterValues;
                        backgroundWorker.ReportProgress(0, workerReport);

                        // Only HasError matters here, because WriteParameterValues has already
                        // logged every failure line by line.
                        if (WriteParameterValues(backgroundWorker, workerReport, workerInput.IndexParameterManager,
                                                 initializeControllerSettingsResult.ResultObject).HasError)
                        {
                            workerReport.UseCaseResult = UseCaseResult.WithErrors;
                        }
                    }
                }
            }

            // Aborted runs returned earlier, so only runs that went through every step get here.
            // Any step that set WithErrors switches the summary to the plain finished message.
            if (UseCaseResult.Success == workerReport.UseCaseResult)
            {
                workerReport.UseCaseResult = UseCaseResult.Success;
                workerReport.ReportRtfLine("\\par\\par {0}", AdvMotSetupResources.ParameterizationFinishedSuccessfully);
            }
            else
            {
                workerReport.ReportRtfLine("\\par\\par {0}", AdvMotSetupResources.ParameterizationFinished);
            }

            return workerReport;
        }

        /// <summary>
        /// Decides whether write failures in the first phase are fatal. It walks every entry of the
        /// write result and returns true if any failing entry is keyed by an IndexId whose index is
        /// not 24691 plus the device offset. Failing entries with other key types never abort.
        /// Example with offset 0: a failure at index 24691 alone gives false and the run continues;
        /// one more failure at any other index gives true.
        /// </summary>
        private static bool AbortAssignMotor(
            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> writeParameterValuesCommon,
            WorkerInput workerInput)
        {
            bool abort = false;
            foreach (KeyValuePair<ParameterId, IResult<object, IParameterValue>> keyValuePair in
                writeParameterValuesCommon.ResultObject)
            {
                // Entries without an error are ignored.
                if (keyValuePair.Value.HasError)
                {
                    // The "as" cast yields null for keys of other ParameterId types, and the next
                    // check skips those keys.
                    IndexId indexId = (keyValuePair.Key as IndexId);

                    if (indexId != (IndexId) null)
                    {
                        if (24691 + workerInput.Offset != indexId.Index)
                        {
                            abort = true;
                        }
                    }
                }
            }
            // The loop does not stop at the first fatal entry, but the outcome is the same,
            // because abort is never reset to false.
            return abort;
        }

        /// <summary>
        /// Appends every read value in read order. inputValues must be a mutable collection; here
        /// it is the list created by GetParametersToRead.
        /// </summary>
        private static void MergeValues(ICollection<IParameterValue> inputValues,
                                        IResult<IList<IParameterValue>> parametersRead)
        {
            foreach (IParameterValue parameterValue in parametersRead.ResultObject)
            {
                inputValues.Add(parameterValue);
            }
        }

        /// <summary>
        /// Splits the requested inputs into two groups. Values already known are copied into
        /// inputValues, and parameters still to be read are returned as a new map that keeps the
        /// IParameter from the strategy's result. It never returns null and never changes
        /// alreadyKnownParameterValues.
        /// </summary>
        private static IDictionary<ParameterId, IParameter> GetParametersToRead(
            IDictionary<ParameterId, IParameterValue> alreadyKnownParameterValues,
            IResult<IDictionary<ParameterId, IParameter>> requestedInputParameters,
            out IList<IParameterValue> inputValues)
        {
            Dictionary<ParameterId, IParameter> notYetKnownParameters = new Dictionary<ParameterId, IParameter>();
            inputValues = new List<IParameterValue>();
            // Expects requestedInputParameters to have no error; callers check HasError first, so
            // ResultObject is the strategy's map.
            foreach (ParameterId parameterId in requestedInputParameters.ResultObject.Keys)
            {
                if (alreadyKnownParameterValues.ContainsKey(parameterId))
                {
                    inputValues.Add(alreadyKnownParameterValues[parameterId]);
                }
                else
                {
                    notYetKnownParameters.Add(parameterId, requestedInputParameters.ResultObject[parameterId]);
                }
            }

            return notYetKnownParameters;
        }

        /// <summary>
        /// This list contains those paramaters, which should be handled in a special way.
        /// Usually, the dialogs will abort if a single value of these parameters is not verified,
        /// even in the case of "AllHighlightedParameterValuesVerified" is set to "no".
        /// In case of these parameters, a default handling is implemented.
        /// </summary>
        private static readonly List<ParameterId> ParametersWithPredefinedValueHandling = new List<ParameterId>()
                                                                                              {new IndexId(10512, 2)};

        /// <summary>
        /// Merges write outcomes into the known-value map. Each entry without an error overwrites
        /// any earlier value for its id with the written ResultObject, while a failed entry leaves
        /// any earlier value untouched.
        /// </summary>
        private static void UpdateAlreadyKnownParameterValues(
            IDictionary<ParameterId, IParameterValue> alreadyKnownParameterValues,
            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> recentWriteResult)
        {
            foreach (
                KeyValuePair<ParameterId, IResult<object, IParameterValue>> keyValuePair in recentWriteResult.ResultObject
                )
            {
                // Only entries without an error are taken; their ResultObject is the value that
                // was sent to the device.
                if (!keyValuePair.Value.HasError)
                {
                    // Delete old known value and update value
                    if (alreadyKnownParameterValues.ContainsKey(keyValuePair.Key))
                    {
                        alreadyKnownParameterValues.Remove(keyValuePair.Key);
                    }

                    // Add would throw on an existing key, which is why the removal comes first;
                    // the net effect is that the last written value wins.
                    alreadyKnownParameterValues.Add(keyValuePair.Key, keyValuePair.Value.ResultObject);
                }
            }
        }

        /// <summary>
        /// Single-phase use case: it reads the estimation inputs, lets the strategy estimate the
        /// motor parameters and writes them. Any failure up to and including the calculation aborts
        /// the run, while write failures are logged and only lower the result.
        /// </summary>
        private static WorkerReport EstimateMotorParameters(BackgroundWorker backgroundWorker, WorkerInput workerInput)
        {
            WorkerReport workerReport = CreateNewWorkerReport(workerInput);

            // Set common motor parameters
            workerReport.CurrentMainStep = AdvMotSetupResources.EstimateAndDeriveMotorParametersHeadline;
            workerReport.CurrentSubStep = AdvMotSetupResources.IdentifyingInputParameters;
            backgroundWorker.ReportProgress(0, workerReport);
            IResult<IDictionary<ParameterId, IParameter>> inputParameters =
                workerInput.MotorCommissioningStrategy.GetInputParametersMotorParameterEstimation(workerInput.Device,
                                                                                                  workerInput.Offset);

            // ReportErrorsAfterGettingInputParameters lists the ids the strategy could not
            // resolve. Without those parameters there is nothing to read, so the run ends here.
            if (inputParameters.HasError)
            {
                ReportErrorsAfterGettingInputParameters(inputParameters, workerReport);
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            workerReport.CurrentSubStep = AdvMotSetupResources.ReadingParameterValues;
            backgroundWorker.ReportProgress(0, workerReport);
            IResult<IList<IParameterValue>> parameterValuesRead = ReadParameterValues(backgroundWorker,
                                                                                      workerReport,
                                                                                      workerInput.IndexParameterManager,
                                                                                      inputParameters.ResultObject,
                                                                                      null);
            if (parameterValuesRead.HasError)
            {
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            workerReport.CurrentSubStep = AdvMotSetupResources.Calculating;
            backgroundWorker.ReportProgress(0, workerReport);
            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> deriveMotorParametersResult =
                workerInput.MotorCommissioningStrategy.EstimateMotorParameters(
                    workerInput.Device,
                    workerInput.Offset,
                    parameterValuesRead.ResultObject,
                    workerInput.RecentlySelectedMotor);

            // Nothing has been written yet in this use case, so aborting on a calculation error
            // leaves the device unchanged.
            if (deriveMotorParametersResult.HasError)
            {
                workerReport.ReportRtfLine("\\par\\par\\b {0}\\b0", AdvMotSetupResources.ErrorWhileCalculatingParameterValues);
                // Strategy messages may contain several lines and backslashes; the helper escapes
                // them and splits them for the RTF log.
                ReportErrorTextFromStrategyMessage(workerReport, deriveMotorParametersResult.ErrorObject);
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            workerReport.CurrentSubStep = AdvMotSetupResources.WritingParameterValues;
            backgroundWorker.ReportProgress(0, workerReport);
            // Unlike AssignMotor, there is no AbortAssignMotor check here; any write failure just
            // marks the run WithErrors.
            if (WriteParameterValues(backgroundWorker, workerReport,
                                     workerInput.IndexParameterManager, deriveMotorParametersResult.ResultObject).HasError
                )
            {
                workerReport.UseCaseResult = UseCaseResult.WithErrors;
            }

            if (UseCaseResult.Success == workerReport.UseCaseResult)
            {
                workerReport.UseCaseResult = UseCaseResult.Success;
                workerReport.ReportRtfLine("\\par\\par {0}", AdvMotSetupResources.ParameterizationFinishedSuccessfully);
            }
            else
            {
                workerReport.ReportRtfLine("\\par\\par {0}", AdvMotSetupResources.ParameterizationFinished);
            }

            return workerReport;
        }

        /// <summary>
        /// Initializes controller settings on their own. The steps are the same read, calculate and
        /// write steps as in EstimateMotorParameters, but they use the strategy's
        /// controller-settings calls.
        /// </summary>
        private static WorkerReport InitializeControllerSettings(BackgroundWorker backgroundWorker,
                                                                 WorkerInput workerInput)
        {
            WorkerReport workerReport = CreateNewWorkerReport(workerInput);

            // Initialize controller settings
            workerReport.CurrentMainStep = AdvMotSetupResources.InitializeControllerSettingsHeadline;
            workerReport.CurrentSubStep = AdvMotSetupResources.IdentifyingInputParameters;
            backgroundWorker.ReportProgress(0, workerReport);

            InitializationFlags initializationFlags = GetInitializationFlagsDependingOnControlMode(
                workerInput.Device, workerInput.IndexParameterManager, workerInput.Offset);
            // Here the control-mode flags are combined with optimal run control and
            // current-controller tuning, not with speed-controller tuning as in AssignMotor and
            // NonEnergized.
            initializationFlags |= (InitializationFlags.CalculateOptimalRunControl |
                                    InitializationFlags.TuneCurrentController);

            IResult<IDictionary<ParameterId, IParameter>> inputParameters =
                workerInput.MotorCommissioningStrategy.GetInputParametersControllerSettingsInitialization(
                    workerInput.Device,
                    workerInput.Offset,
                    initializationFlags);

            if (inputParameters.HasError)
            {
                ReportErrorsAfterGettingInputParameters(inputParameters, workerReport);
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            workerReport.CurrentSubStep = AdvMotSetupResources.ReadingParameterValues;
            backgroundWorker.ReportProgress(0, workerReport);
            IResult<IList<IParameterValue>> parameterValuesRead = ReadParameterValues(backgroundWorker,
                                                                                      workerReport,
                                                                                      workerInput.IndexParameterManager,
                                                                                      inputParameters.ResultObject,
                                                                                      null);
            // Nothing has been written yet, so aborting here leaves the device as it was.
            if (parameterValuesRead.HasError)
            {
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            workerReport.CurrentSubStep = AdvMotSetupResources.Calculating;
            backgroundWorker.ReportProgress(0, workerReport);
            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>>
                initializeControllerSettingsResult =
                    workerInput.MotorCommissioningStrategy.InitializeControllerSettings(
                        workerInput.Device,
                        workerInput.Offset,
                        initializationFlags,
                        parameterValuesRead.ResultObject,
                        workerInput.RecentlySelectedMotor);

            if (initializeControllerSettingsResult.HasError)
            {
                workerReport.ReportRtfLine("\\par\\par\\b {0}\\b0", AdvMotSetupResources.ErrorWhileCalculatingParameterValues);
                ReportErrorTextFromStrategyMessage(workerReport, initializeControllerSettingsResult.ErrorObject);
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            workerReport.CurrentSubStep = AdvMotSetupResources.WritingParameterValues;
            backgroundWorker.ReportProgress(0, workerReport);
            if (WriteParameterValues(backgroundWorker, workerReport, workerInput.IndexParameterManager,
                                     initializeControllerSettingsResult.ResultObject).HasError)
            {
                workerReport.UseCaseResult = UseCaseResult.WithErrors;
            }

            if (UseCaseResult.Success == workerReport.UseCaseResult)
            {
                workerReport.UseCaseResult = UseCaseResult.Success;
                workerReport.ReportRtfLine("\\par\\par {0}", AdvMotSetupResources.ParameterizationFinishedSuccessfully);
            }
            else
            {
                workerReport.ReportRtfLine("\\par\\par {0}", AdvMotSetupResources.ParameterizationFinished);
            }

            return workerReport;
        }

        /// <summary>
        /// Follows the same flow as InitializeControllerSettings but is limited to speed-controller
        /// tuning.
        /// </summary>
        private static WorkerReport InitializeSpeedController(BackgroundWorker backgroundWorker,
                                                              WorkerInput workerInput)
        {
            WorkerReport workerReport = CreateNewWorkerReport(workerInput);

            // Initialize speed controller
            workerReport.CurrentMainStep = AdvMotSetupResources.InitializeSpeedControllerSettingsHeadline;
            workerReport.CurrentSubStep = AdvMotSetupResources.IdentifyingInputParameters;
            backgroundWorker.ReportProgress(0, workerReport);

            // The control mode is not read here. Only TuneSpeedController is set, so both the
            // input list and the calculation depend on that single flag.
            var initializationFlags = InitializationFlags.TuneSpeedController;

            IResult<IDictionary<ParameterId, IParameter>> inputParameters =
                workerInput.MotorCommissioningStrategy.GetInputParametersControllerSettingsInitialization(
                    workerInput.Device,
                    workerInput.Offset,
                    initializationFlags);

            if (inputParameters.HasError)
            {
                ReportErrorsAfterGettingInputParameters(inputParameters, workerReport);
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            workerReport.CurrentSubStep = AdvMotSetupResources.ReadingParameterValues;
            backgroundWorker.ReportProgress(0, workerReport);
            IResult<IList<IParameterValue>> parameterValuesRead = ReadParameterValues(backgroundWorker,
                                                                                      workerReport,
                                                                                      workerInput.IndexParameterManager,
                                                                                      inputParameters.ResultObject,
                                                                                      null);
            if (parameterValuesRead.HasError)
            {
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            workerReport.CurrentSubStep = AdvMotSetupResources.Calculating;
            backgroundWorker.ReportProgress(0, workerReport);
            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>>
                initializeControllerSettingsResult =
                    workerInput.MotorCommissioningStrategy.InitializeControllerSettings(
                        workerInput.Device,
                        workerInput.Offset,
                        initializationFlags,
                        parameterValuesRead.ResultObject,
                        workerInput.RecentlySelectedMotor);

            if (initializeControllerSettingsResult.HasError)
            {
                workerReport.ReportRtfLine("\\par\\par\\b {0}\\b0", AdvMotSetupResources.ErrorWhileCalculatingParameterValues);
                ReportErrorTextFromStrategyMessage(workerReport, initializeControllerSettingsResult.ErrorObject);
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            workerReport.CurrentSubStep = AdvMotSetupResources.WritingParameterValues;
            backgroundWorker.ReportProgress(0, workerReport);
            if (WriteParameterValues(backgroundWorker, workerReport, workerInput.IndexParameterManager,
                                     initializeControllerSettingsResult.ResultObject).HasError)
            {
                workerReport.UseCaseResult = UseCaseResult.WithErrors;
            }

            if (UseCaseResult.Success == workerReport.UseCaseResult)
            {
                workerReport.UseCaseResult = UseCaseResult.Success;
                workerReport.ReportRtfLine("\\par\\par {0}", AdvMotSetupResources.ParameterizationFinishedSuccessfully);
            }
            else
            {
                workerReport.ReportRtfLine("\\par\\par {0}", AdvMotSetupResources.ParameterizationFinished);
            }

            return workerReport;
        }

        /// <summary>
        /// Initializes monitoring settings through the strategy's monitoring calls. The flow
        /// matches EstimateMotorParameters, and no initialization flags are involved.
        /// </summary>
        private static WorkerReport InitializeMonitoringSettings(BackgroundWorker backgroundWorker,
                                                                 WorkerInput workerInput)
        {
            WorkerReport workerReport = CreateNewWorkerReport(workerInput);

            // Initialize monitoring settings
            workerReport.CurrentMainStep = AdvMotSetupResources.InitializeMonitoringSettingsHeadline;
            workerReport.CurrentSubStep = AdvMotSetupResources.IdentifyingInputParameters;
            backgroundWorker.ReportProgress(0, workerReport);
            IResult<IDictionary<ParameterId, IParameter>> inputParameters =
                workerInput.MotorCommissioningStrategy.GetInputParametersMonitoringSettingsInitialization(
                    workerInput.Device,
                    workerInput.Offset);

            if (inputParameters.HasError)
            {
                ReportErrorsAfterGettingInputParameters(inputParameters, workerReport);
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            workerReport.CurrentSubStep = AdvMotSetupResources.ReadingParameterValues;
            backgroundWorker.ReportProgress(0, workerReport);
            IResult<IList<IParameterValue>> parameterValuesRead = ReadParameterValues(backgroundWorker,
                                                                                      workerReport,
                                                                                      workerInput.IndexParameterManager,
                                                                                      inputParameters.ResultObject,
                                                                                      null);
            if (parameterValuesRead.HasError)
            {
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            workerReport.CurrentSubStep = AdvMotSetupResources.Calculating;
            backgroundWorker.ReportProgress(0, workerReport);
            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>>
                initializeMonitoringSettingsResult =
                    workerInput.MotorCommissioningStrategy.InitializeMonitoringSettings(
                        workerInput.Device,
                        workerInput.Offset,
                        parameterValuesRead.ResultObject,
                        workerInput.RecentlySelectedMotor);

            if (initializeMonitoringSettingsResult.HasError)
            {
                // Backslashes start RTF control words, so they are doubled before the message goes
                // into the log. The text is written as one line; it is not split on line breaks as
                // in ReportErrorTextFromStrategyMessage.
                string message = initializeMonitoringSettingsResult.ErrorObject.ToString().Replace("\\", "\\\\");
                workerReport.ReportRtfLine("\\par\\par\\b {0}\\b0", AdvMotSetupResources.ErrorWhileCalculatingParameterValues);
                workerReport.ReportRtfLine("\\par\\tab\\b {0}\\b0", message);
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            workerReport.CurrentSubStep = AdvMotSetupResources.WritingParameterValues;
            backgroundWorker.ReportProgress(0, workerReport);
            if (WriteParameterValues(backgroundWorker, workerReport, workerInput.IndexParameterManager,
                                     initializeMonitoringSettingsResult.ResultObject).HasError)
            {
                workerReport.UseCaseResult = UseCaseResult.WithErrors;
            }

            if (UseCaseResult.Success == workerReport.UseCaseResult)
            {
                workerReport.UseCaseResult = UseCaseResult.Success;
                workerReport.ReportRtfLine("\\par\\par {0}", AdvMotSetupResources.ParameterizationFinishedSuccessfully);
            }
            else
            {
                workerReport.ReportRtfLine("\\par\\par {0}", AdvMotSetupResources.ParameterizationFinished);
            }
            return workerReport;
        }

        /// <summary>
        /// Combines estimation with controller initialization. It estimates and writes the motor
        /// parameters as EstimateMotorParameters does and applies the same AbortAssignMotor rule to
        /// write failures. It then runs the controller-settings phase of AssignMotor. Values read
        /// and values written in the first phase both go into the known-value map, so the second
        /// phase reads only parameters it has not seen yet.
        /// </summary>
        private static WorkerReport NonEnergized(BackgroundWorker backgroundWorker, WorkerInput workerInput)
        {
            WorkerReport workerReport = CreateNewWorkerReport(workerInput);
            // Filled first with every value read below, then updated with the successful writes of
            // the estimation step.
            IDictionary<ParameterId, IParameterValue> alreadyKnownParameterValues =
                new Dictionary<ParameterId, IParameterValue>();

            // Set common motor parameters
            workerReport.CurrentMainStep = "Estimate motor parameters";
            workerReport.CurrentSubStep = AdvMotSetupResources.IdentifyingInputParameters;
            backgroundWorker.ReportProgress(0, workerReport);
            IResult<IDictionary<ParameterId, IParameter>> inputParameters =
                workerInput.MotorCommissioningStrategy.GetInputParametersMotorParameterEstimation(workerInput.Device,
                                                                                                  workerInput.Offset);

            if (inputParameters.HasError)
            {
                ReportErrorsAfterGettingInputParameters(inputParameters, workerReport);
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            workerReport.CurrentSubStep = AdvMotSetupResources.ReadingParameterValues;
            backgroundWorker.ReportProgress(0, workerReport);
            IResult<IList<IParameterValue>> parameterValuesRead = ReadParameterValues(backgroundWorker,
                                                                                      workerReport,
                                                                                      workerInput.IndexParameterManager,
                                                                                      inputParameters.ResultObject,
                                                                                      null);
            if (parameterValuesRead.HasError)
            {
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }
            // Each read value is stored under its parameter's id. Dictionary.Add throws if two
            // read values report the same Parameter.Id.
            foreach (IParameterValue parameterValue in parameterValuesRead.ResultObject)
            {
                alreadyKnownParameterValues.Add(parameterValue.Parameter.Id, parameterValue);
            }
            workerReport.CurrentSubStep = AdvMotSetupResources.Calculating;
            backgroundWorker.ReportProgress(0, workerReport);
            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> deriveMotorParametersResult =
                workerInput.MotorCommissioningStrategy.EstimateMotorParameters(
                    workerInput.Device,
                    workerInput.Offset,
                    parameterValuesRead.ResultObject,
                    workerInput.RecentlySelectedMotor);

            if (deriveMotorParametersResult.HasError)
            {
                workerReport.ReportRtfLine("\\par\\par\\b {0}\\b0", AdvMotSetupResources.ErrorWhileCalculatingParameterValues);
                workerReport.ReportRtfLine("\\par\\tab\\b {0}\\b0", deriveMotorParametersResult.ErrorObject);
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            workerReport.CurrentSubStep = AdvMotSetupResources.WritingParameterValues;
            backgroundWorker.ReportProgress(0, workerReport);
            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> writeParameterValuesCommon =
                WriteParameterValues(backgroundWorker, workerReport,
                                     workerInput.IndexParameterManager, deriveMotorParametersResult.ResultObject);
            // Called before the abort check: on abort the map is discarded, and otherwise the
            // written values replace the ones read earlier.
            UpdateAlreadyKnownParameterValues(alreadyKnownParameterValues, writeParameterValuesCommon);

            // Same rule as in AssignMotor. For a tolerated failure, the map keeps the value read
            // earlier for that id, if there is one.
            if (writeParameterValuesCommon.HasError && AbortAssignMotor(writeParameterValuesCommon, workerInput))
            {
                workerReport.Abort(AdvMotSetupResources.ParameterizationAborted);
                return workerReport;
            }

            // Initialize controller settings  
            workerReport.CurrentMainStep = AdvMotSetupResources.InitializeControllerSettingsHeadline;
            workerReport.CurrentSubStep = AdvMotSetupResources.IdentifyingInputParameters;
            backgroundWorker.ReportProgress(0, workerReport);
            // Same flag choice as in AssignMotor: the control-mode flags plus speed-controller
            // tuning.
            InitializationFlags initializationFlags = GetInitializationFlagsDependingOnControlMode(
                workerInput.Device, workerInput.IndexParameterManager, workerInput.Offset) |
                                                      InitializationFlags.TuneSpeedController;

            IResult<IDictionary<ParameterId, IParameter>> inputParameterInitialization =
                workerInput.MotorCommissioningStrategy.GetInputParametersControllerSettingsInitialization(
                    workerInput.Device,
                    workerInput.Offset,
                    initializationFlags);

            if (inputParameterInitialization.HasError)
            {
                ReportErrorsAfterGettingInputParameters(inputParameterInitialization, workerReport);
                workerReport.UseCaseResult = UseCaseResult.WithErrors;
            }
            else
            {
                bool foundAnError = false;

                IList<IParameterValue> inputValuesRead;
                // Both read and written values count as known here, whereas in AssignMotor only
                // written ones do.
                IDictionary<ParameterId, IParameter> parametersToRead =
                    GetParametersToRead(alreadyKnownParameterValues,
                                        inputParameterInitialization,
                                        out inputValuesRead);

                if (parametersToRead != null && 0 < parametersToRead.Count)
                {
                    workerReport.CurrentSubStep = AdvMotSetupResources.ReadingParameterValues;
                    backgroundWorker.ReportProgress(0, workerReport);
                    IResult<IList<IParameterValue>> parametersRead = ReadParameterValues(backgroundWorker,
                                                                                         workerReport,
                                                                                         workerInput.
                                                                                             IndexParameterManager,
                                                                                         parametersToRead,
                                                                                         null);

                    if (parametersRead.HasError)
                    {
                        foundAnError = true;
                    }
                    else
                    {
                        MergeValues(inputValuesRead, parametersRead);
                    }
                }

                if (foundAnError)
                {
                    workerReport.ReportRtfLine("\\par\\par\\b {0}\\b0", AdvMotSetupResources.InitializationOfControllerSettingsAborted);
                    workerReport.UseCaseResult = UseCaseResult.WithErrors;
                }
                else
                {
                    workerReport.CurrentSubStep = AdvMotSetupResources.Calculating;
                    backgroundWorker.ReportProgress(0, workerReport);

                    IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>>
                        initializeControllerSettingsResult =
                            workerInput.MotorCommissioningStrategy.InitializeControllerSettings(
                                workerInput.Device,
                                workerInput.Offset,
                                initializationFlags,
                                inputValuesRead,
                                workerInput.RecentlySelectedMotor);

                    if (initializeControllerSettingsResult.HasError)
                    {
                        workerReport.UseCaseResult = UseCaseResult.WithErrors;
                        workerReport.ReportRtfLine("\\par\\par\\b {0}\\b0", AdvMotSetupResources.ErrorWhileCalculatingParameterValues);
                        ReportErrorTextFromStrategyMessage(workerReport, initializeControllerSettingsResult.ErrorObject);
                        backgroundWorker.ReportProgress(0, workerReport);
                    }
                    else
                    {
                        workerReport.CurrentSubStep = AdvMotSetupResources.WritingParameterValues;
                        backgroundWorker.ReportProgress(0, workerReport);

                        if (WriteParameterValues(backgroundWorker, workerReport, workerInput.IndexParameterManager,
                                                 initializeControllerSettingsResult.ResultObject).HasError)
                        {
                            workerReport.UseCaseResult = UseCaseResult.WithErrors;
                        }
                    }
                }
            }

            if (UseCaseResult.Success == workerReport.UseCaseResult)
            {
                workerReport.UseCaseResult = UseCaseResult.Success;
                workerReport.ReportRtfLine("\\par\\par {0}", AdvMotSetupResources.ParameterizationFinishedSuccessfully);
            }
            else
            {
                workerReport.ReportRtfLine("\\par\\par {0}", AdvMotSetupResources.ParameterizationFinished);
            }

            return workerReport;
        }

        /// <summary>
        /// Reads each parameter in inputParameterList, logs it and collects the accepted values. A
        /// value is accepted when the read succeeds and the value is either verified or has its id
        /// in acceptRegardlessOfVerifiedFlag; every caller in this class passes null for that list.
        /// Failed reads and unverified values are counted. If there are any, the result carries the
        /// accepted values together with an error text such as "2 errors", so HasError is set while
        /// ResultObject still holds the partial list.
        /// </summary>
        private static IResult<IList<IParameterValue>> ReadParameterValues(BackgroundWorker backgroundWorker,
                                                                           WorkerReport workerReport,
                                                                           IIndexParameterManager parameterManager,
                                                                           IDictionary<ParameterId, IParameter>
                                                                               inputParameterList,
                                                                           IList<ParameterId>
                                                                               acceptRegardlessOfVerifiedFlag)
        {
            List<IParameterValue> resultList = new List<IParameterValue>();
            List<IParameter> parametersWithError = new List<IParameter>();
            List<IParameterValue> parametersNotVerified = new List<IParameterValue>();

            // An empty input list skips both the loop and the communication suspension, and
            // returns a result with no error and an empty list.
            if (0 < inputParameterList.Count)
            {
                // The integer division happens before the cast, so the increment is 100 divided by
                // the count, rounded down. Example: 3 parameters give 33 each and progress ends at
                // 99; more than 100 parameters give 0, so progress stays at 0.
                int percentIncrement = Convert.ToInt32(Math.Truncate((double) (100/inputParameterList.Count)));
                int percentCompleted = 0;
                backgroundWorker.ReportProgress(percentCompleted, workerReport);

                //suspend change data request during read parameter to improve performance
                ICommunication communication = SystemManager.GetService<ICommunication>();
                // Data-change requests stay suspended for the whole loop, and the finally block
                // resumes them even if a read throws.
                communication.SuspendDataChange();
                try
                {
                    foreach (KeyValuePair<ParameterId, IParameter> pair in inputParameterList)
                    {
                        // Reads are sequential, one device request per parameter, in the
                        // dictionary's enumeration order.
                        IParameterResult parameterResult = parameterManager.Read(pair.Value);

                        // A read error is logged with the parameter's id and its display name
                        // escaped for RTF, and the parameter counts toward the error total.
                        if (parameterResult.HasError)
                        {
                            parametersWithError.Add(pair.Value);
                            workerReport.ReportRtfLine("\\par\\tab\\b {0}\\tab {1}\\tab\\b0", pair.Key, WizardFunctionLibrary.GetEscapedUnicode(pair.Value.DisplayName));
                            workerReport.ReportRtfLine("\\par\\tab\\b\\tab {0}\\tab {1}\\b0", AdvMotSetupResources.ErrorWhileReadingParameter, parameterResult.Error);
                        }
                        else if (parameterResult.ParameterValue.IsVerified ||
                                 (null != acceptRegardlessOfVerifiedFlag &&
                                  acceptRegardlessOfVerifiedFlag.Contains(pair.Key)))
                        {
                            // An accepted value is also logged together with its value through
                            // ReportParameterWithValue.
                            resultList.Add(parameterResult.ParameterValue);
                            workerReport.ReportParameterWithValue(pair.Value, parameterResult.ParameterValue);
                        }
                        else if (ParametersWithPredefinedValueHandling.Contains(pair.Key) &&
                                 pair.Key is IndexId) // special cases
                        {
                            // Only 10512:2 has a substitution branch; for any other listed id,
                            // newParameterValue stays null.
                            IndexId currentId = (IndexId) pair.Key;
                            IParameterValue newParameterValue = null;
                            if (10512 == currentId.Index && 2 == currentId.SubIndex)
                            {
                                // after Autotuning: value of 10512:2 (low limit for current controller variable) is 0
                                // this is most likely a bug, but this exception shall avoid an uncorrect display of the value range for 10512:2
                                ILinearValue option = pair.Value.Option as ILinearValue;
                                // A substitute can only be made when the parameter has a linear
                                // option with a valid low limit. Without one, no value is created
                                // and the parameter is skipped.
                                if (option != null && option.LowLimit != null && option.LowLimit.IsValid)
                                {
                                    newParameterValue = parameterManager.CreateParameterValue(pair.Value, (double) 0,
                                                                                              null);

                                    if (!newParameterValue.IsValid)
                                    {
                                        // use low limit of parameter -> range of allowed values in display will be the same as the range of the regarded parameter
                                        newParameterValue = option.LowLimit;
                                    }
                                }
                            }

                            // When there is no substitute, the parameter is neither added to the
                            // result nor counted as an error, so the read as a whole can still
                            // succeed without it.
                            if (newParameterValue != null)
                            {
                                // The substitute is accepted like a verified value and does not
                                // count toward the error total.
                                resultList.Add(newParameterValue);

                                // There are two log layouts: without a unit the line ends after
                                // the value, and with a unit the escaped unit follows the value.
                                if (string.IsNullOrEmpty(pair.Value.Unit))
                                {
                                    workerReport.ReportRtfLine("\\par\\tab {0}\\tab {1}", pair.Key, WizardFunctionLibrary.GetEscapedUnicode(pair.Value.DisplayName));
                                    workerReport.ReportRtfLine("\\par\\tab \\tab \\b {0} {1}  \\tab {2}\\tab \\b0",
                                                               AdvMotSetupResources.ValueIsNotInitialized,AdvMotSetupResources.Using, 
                                                               WizardFunctionLibrary.GetEscapedUnicode(newParameterValue.ValueText));
                                }
                                else
                                {
                                    workerReport.ReportRtfLine("\\par\\tab {0}\\tab {1}", pair.Key,
                                                               WizardFunctionLibrary.GetEscapedUnicode(pair.Value.DisplayName));
                                    workerReport.ReportRtfLine("\\par\\tab \\tab \\b {0} {1}  \\tab {2}\\tab {3} \\b0",
                                                               AdvMotSetupResources.ValueIsNotInitialized, AdvMotSetupResources.Using,
                                                               WizardFunctionLibrary.GetEscapedUnicode(newParameterValue.ValueText),
                                                               WizardFunctionLibrary.GetEscapedUnicode(pair.Value.Unit));
                                }
                            }
                        }
                        else
                        {
                            // An unverified value is logged with its value plus an extra bold line
                            // and counts as an error. It is kept in parametersNotVerified, not in
                            // the result list.
                            parametersNotVerified.Add(parameterResult.ParameterValue);
                            workerReport.ReportParameterWithValue(pair.Value, parameterResult.ParameterValue);
                            workerReport.ReportRtfLine("\\par\\tab\\b\\tab {0}\\tab {1}\\b0", AdvMotSetupResources.ErrorWhileReadingParameter,
                                                       AdvMotSetupResources.ValueIsNotInitialized);
                        }

                        // Progress advances once per parameter whichever branch ran, including
                        // special cases that were skipped.
                        percentCompleted += percentIncrement;
                        backgroundWorker.ReportProgress(percentCompleted, workerReport);
                    }
                }
                finally
                {
                    communication.ResumeDataChange(false);
                }
            }

            // The error total is the number of failed reads plus the number of unverified values.
            // Accepted values are returned either way, but every caller stops on HasError.
            if (0 < parametersWithError.Count + parametersNotVerified.Count)
            {
                return
                    new Result
                        <IList<IParameterValue>>(
                        resultList, Convert.ToString(parametersWithError.Count + parametersNotVerified.Count) + " errors");
            }
                return new Result<IList<IParameterValue>>(resultList);
         }

        /// <summary>
        /// Writes each calculated value to the device, logs every parameter and returns a map from
        /// id to outcome. A successful write maps to the original result and a failed write maps to
        /// a result with an error text. Entries that are null, lack a ContextObject or carry a
        /// NotInitializedOrVerified creation error are left out of the map. The overall result has
        /// an error when any entry was null, lacked a context, was invalid or failed to write, and
        /// also when the input is null or empty.
        /// </summary>
        private static IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> WriteParameterValues(
            BackgroundWorker backgroundWorker,
            WorkerReport workerReport,
            IIndexParameterManager parameterManager,
            ICollection<KeyValuePair<ParameterId, IResult<object, IParameterValue>>> parameterValueList)
        {
            Dictionary<ParameterId, IResult<object, IParameterValue>> resultList =
                new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            // A null input and an empty input both return an error result with an empty map, which
            // callers see as a write failure.
            if (null == parameterValueList)
            {
                return
                    new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList,
                                                                                          "Parameter value list is null.");
            }

            if (0 == parameterValueList.Count)
            {
                return
                    new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList,
                                                                                          "Parameter value list is empty.");
            }

            // At least one errors occured during write to device
            bool atLeastOneError = false;

            int percentIncrement = Convert.ToInt32(Math.Truncate((double) (100/parameterValueList.Count)));
            int percentCompleted = 0;

            backgroundWorker.ReportProgress(percentCompleted, workerReport);

            //suspend change data request during read parameter to improve performance
            ICommunication communication = SystemManager.GetService<ICommunication>();
            communication.SuspendDataChange();

            try
            {
                foreach (KeyValuePair<ParameterId, IResult<object, IParameterValue>> pair in parameterValueList)
                {
                    // percentCompleted grows for every entry, with the same increment rule as in
                    // ReadParameterValues, even when that entry's progress report is skipped.
                    percentCompleted += percentIncrement;

                    // An entry without a value or without a ContextObject counts as an error, but
                    // it is not logged, not recorded and gets no progress report.
                    if (null == pair.Value || null == pair.Value.ContextObject)
                    {
                        atLeastOneError = true;
                    }
                    else
                    {
                        // The input is a general collection, so the same key can appear twice.
                        // Removing it first keeps the Add calls below from throwing and lets the
                        // later entry win.
                        if (resultList.ContainsKey(pair.Key))
                        {
                            resultList.Remove(pair.Key);
                        }

                        // Fetch parameter object for name
                        IParameter parameter = null;
                        // The parameter comes from the value to write; without that value the name
                        // column stays empty.
                        if (null != pair.Value.ResultObject)
                        {
                            parameter = pair.Value.ResultObject.Parameter;
                        }
                        string nameParameter = string.Empty;
                        if (null != parameter)
                        {
                            nameParameter = WizardFunctionLibrary.GetEscapedUnicode(parameter.DisplayName);
                        }

                        // Holds the value text logged for this parameter: the ResultObject's
                        // ValueText when it has a value, otherwise the ContextObject when it is a
                        // string, otherwise an empty string.
                        string oldValueToWrite = string.Empty;

                        if (pair.Value.ContextObject is string)
                        {
                            oldValueToWrite = (pair.Value.ContextObject as string);
                        }

                        if ((null != pair.Value.ResultObject) && (null != pair.Value.ResultObject.Value))
                        {
                            oldValueToWrite = WizardFunctionLibrary.GetEscapedUnicode(pair.Value.ResultObject.ValueText);
                        }

                        string unit = string.Empty;
                        if ((null != parameter) && (!string.IsNullOrEmpty(parameter.Unit)))
                        {
                            unit = WizardFunctionLibrary.GetEscapedUnicode(parameter.Unit);
                        }

                        // The entry is treated as failed without any device access when the
                        // strategy reported an error, gave no value or gave an invalid one.
                        if ((pair.Value.HasError || null == pair.Value.ResultObject) || !pair.Value.ResultObject.IsValid)
                        {
                            // Entries whose creation failed only with the NotInitializedOrVerified
                            // reason are skipped: they are not written, not logged, not recorded
                            // and not counted as errors.
                            if (pair.Value.ErrorObject != null && pair.Value.ErrorObject is ParameterValueCreationError &&
                                (pair.Value.ErrorObject as ParameterValueCreationError).Reason ==
                                ParameterValueCreationFailedReason.NotInitializedOrVerified)
                            {
                                // write valid but not verified values that are initialized already                                
                                continue;
                            }

                            // Error writing to device or an invalid parameter value 
                            atLeastOneError = true;
                            // The strategy's own result, including its error, is recorded
                            // unchanged.
                            resultList.Add(pair.Key, pair.Value);

                            workerReport.ReportRtfLine("\\par\\tab\\b {0}\\tab {1}\\tab {2}\\tab {3}\\b0", pair.Key.IdString, nameParameter,
                                                       oldValueToWrite, unit);
                            workerReport.ReportRtfLine("\\par\\tab\\tab\\b {0}\\tab {1}\\b0", AdvMotSetupResources.InvalidParameterValue,
                                                       pair.Value.ErrorObject);
                        }
                        else
                        {
                            // Both values are taken before the write because the correction notes
                            // below need them. ResultObject.Parameter is dereferenced here, so a
                            // value that reaches this point must carry its parameter.
                            ILinearValue optionOld = pair.Value.ResultObject.Parameter.Option as ILinearValue;
                            IParameterValue context = pair.Value.ContextObject as IParameterValue;

                            // Only values that passed every check above reach the device.
                            IParameterResult parameterWriteResult = parameterManager.Write(pair.Value.ResultObject);

                            if (parameterWriteResult.HasError)
                            {
                                atLeastOneError = true;
                                // A new result keeps the context and the value but adds a fixed
                                // error text, so callers see this entry as failed.
                                resultList.Add(pair.Key,
                                               new Result<object, IParameterValue>(pair.Value.ContextObject,
                                                                                   pair.Value.ResultObject,
                                                                                   "Writing value to device failed"));

                                workerReport.ReportRtfLine("\\par\\tab\\b {0}\\tab {1}\\tab {2}\\tab {3}\\b0", pair.Key.IdString, nameParameter,
                                                           oldValueToWrite,
                                                           unit);
                                workerReport.ReportRtfLine("\\par\\tab\\b\\tab {0}\\tab {1}\\b0", AdvMotSetupResources.ErrorWhileWritingParameter,
                                                           parameterWriteResult.Error);
                            }
                            else
                            {
                                resultList.Add(pair.Key, pair.Value);

                                // A value that has both a parameter-value context and a linear
                                // option is logged in bold, which marks it as corrected.
                                if (null != optionOld && null != context)
                                {
                                    workerReport.ReportRtfLine("\\par\\tab\\b {0}\\tab {1}\\tab {2}\\tab {3}\\b0",
                                                               pair.Key.IdString,
                                                               nameParameter,
                                                               oldValueToWrite,
                                                               unit);
                                }
                                else
                                {
                                    workerReport.ReportRtfLine("\\par\\tab {0}\\tab {1}\\tab {2}\\tab {3}",
                                                               pair.Key.IdString,
                                                               nameParameter,
                                                               oldValueToWrite,
                                                               unit);
                                }
                            }

                            // Runs whether or not the write succeeded. The notes show the context
                            // value, the linear option's low and high limits, and the written
                            // value, so both limits must be non-null here. Setting
                            // ParameterValuesCorrected flags the report for its reader.
                            if (null != context && null != optionOld)
                            {
                                workerReport.ParameterValuesCorrected = true;

                                // When the parameter has a unit, the unit is escaped and appended
                                // after each value in the notes.
                                if (string.IsNullOrEmpty(context.Parameter.Unit))
                                {
                                    workerReport.ReportRtfLine("\\par\\tab\\tab\\b {0}\\b0",
                                                               string.Format(AdvMotSetupResources.ParameterCorrectionNote1,
                                                                             context.ValueText,
                                                                             optionOld.LowLimit.ValueText,
                                                                             optionOld.HighLimit.ValueText));
                                    workerReport.ReportRtfLine("\\par\\tab\\tab\\b {0}\\b0",
                                                               string.Format(AdvMotSetupResources.ParameterCorrectionNote2,
                                                                             pair.Value.ResultObject.ValueText));
                                }
                                else
                                {
                                    workerReport.ReportRtfLine("\\par\\tab\\tab\\b {0}\\b0",
                                                               string.Format(AdvMotSetupResources.ParameterCorrectionWithUnitNote1,
                                                                             context.ValueText,
                                                                             WizardFunctionLibrary.GetEscapedUnicode(
                                                                                 context.Parameter.Unit),
                                                                             optionOld.LowLimit.ValueText,
                                                                             optionOld.HighLimit.ValueText,
                                                                             WizardFunctionLibrary.GetEscapedUnicode(
                                                                                 context.Parameter.Unit)));
                                    workerReport.ReportRtfLine("\\par\\tab\\tab\\b {0}\\b0",
                                                               string.Format(AdvMotSetupResources.ParameterCorrectionWithUnitNote2,
                                                                             pair.Value.ResultObject.ValueText,
                                                                             WizardFunctionLibrary.GetEscapedUnicode(
                                                                                 context.Parameter.Unit)));
                                }
                            }
                        }

                        // Report progress
                        backgroundWorker.ReportProgress(percentCompleted, workerReport);
                    }
                }
            }
            finally
            {
                communication.ResumeDataChange(false);
            }

            // The map is returned in either case; HasError only tells callers that at least one
            // entry failed.
            if (atLeastOneError)
            {
                return
                    new Result
                        <IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList,
                                                                                    "At least one parameter value could not be set successfully.");
            }

            return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList);
        }

        /// <summary>
        /// Writes a bold header, then one line for each requested id whose parameter is null,
        /// meaning the strategy could not resolve it. Expects inputParameters.ResultObject to be
        /// non-null even when HasError is set.
        /// </summary>
        private static void ReportErrorsAfterGettingInputParameters(IResult<IDictionary<ParameterId, IParameter>>
                                                                        inputParameters, WorkerReport report)
        {
            report.ReportRtfLine("\\par \\b {0}\\b0\\par", AdvMotSetupResources.TheFollowingParametersAreNotAvailable);
            foreach (KeyValuePair<ParameterId, IParameter> parameter in inputParameters.ResultObject)
            {
                if (null == parameter.Value)
                {
                    report.ReportRtfLine("\\par\\tab\\b {0}\\b0", parameter.Key.IdString);
                }
            }
        }

        /// <summary>
        /// Chooses initialization flags from the device's control mode, and the result always
        /// includes DoNotInitializeControllerSettings. One group of control modes adds the
        /// voltage-drop, search-direction, decoupling and flow-control flags, and a second group
        /// adds the static voltage boost. Any other mode gets the base flag only.
        /// </summary>
        private static InitializationFlags GetInitializationFlagsDependingOnControlMode(IDevice device,
                                                                                        IIndexParameterManager
                                                                                            parameterManager,
                                                                                        int parameterOffset)
        {
            const InitializationFlags initializationFlags = InitializationFlags.DoNotInitializeControllerSettings;
            byte deviceControlMode;
            // The control mode is read from index 0x2C00 plus the offset, sub-index 0. Any
            // exception lands in the catch, whether it comes from the lookup, the read, a missing
            // result value or a value outside the byte range. Example: a value of 300 makes
            // Convert.ToByte throw an OverflowException, and the fallback mode is used.
            try
            {
                // Read control mode from device
                IIndexParameter controlmodeLanrovelCode = parameterManager.GetIndexParameter(device,
                                                                                          0x2C00 + parameterOffset, 0);
                IParameterResult controlModeResult = parameterManager.Read(controlmodeLanrovelCode);
                // Cast it to byte
                deviceControlMode = Convert.ToByte(controlModeResult.ParameterValue.Value,
                                                   CultureInfo.InvariantCulture);
            }
            catch
            {
                // Something went wrong, fall back to SASVEC mode
                deviceControlMode = (byte) ControlMode.VectorControlSASVEC;
            }
            // The fallback mode belongs to this first group, so a failed control-mode read always
            // produces the full set of flags from this branch.
            if (((byte) ControlMode.VoltageControlV_F == deviceControlMode) ||
                // Voltage mode 0x02
                ((byte) ControlMode.FluxVectorControlFVC == deviceControlMode) || // FVC mode     0x04
                ((byte) ControlMode.VectorControlSASVEC == deviceControlMode) || // SASVEC mode  0x06
                ((byte) ControlMode.ServoControlSASServo == deviceControlMode) // SASServo     0x07
                )
            {
                return initializationFlags | InitializationFlags.VoltageDrop | InitializationFlags.SearchDirection |
                       InitializationFlags.DecouplingSystem | InitializationFlags.ComponentsForFlowControl |
                       InitializationFlags.ParametersForFlowControl | InitializationFlags.WriteFlowControlRegister;
            }
            if (((byte) ControlMode.OpenLoopFrequencyController == deviceControlMode) ||
                // Frequency mode    0x03
                ((byte) ControlMode.VF_M00_LeneuskiN == deviceControlMode)) // Leneuski mode     0x08
            {
                return initializationFlags | InitializationFlags.VoltageBoostForStaticBoost;
            }
            return initializationFlags;
        }

        /// <summary>
        /// Builds the report for one run from the strategy, the selected motor, the device
        /// description and the device's display name.
        /// </summary>
        private static WorkerReport CreateNewWorkerReport(WorkerInput workerInput)
        {
            // The device description is looked up for the device in WorkerInput through the
            // service registry.
            ILxdDescriptionManager descriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
            LXDDevice deviceLXD = descriptionManager.GetLxd(workerInput.Device);

            // The use cases only ever lower the result and report success where it stays Success: the report
            // (144's, whose own use cases start from Undefined) starts from Success here.
            return new WorkerReport(workerInput.MotorCommissioningStrategy, workerInput.RecentlySelectedMotor,
                                    deviceLXD, workerInput.Device.DisplayName) { UseCaseResult = UseCaseResult.Success };
        }

        /// <summary>
        /// Writes a strategy error message into the RTF log, one tabbed bold line for each segment
        /// separated by '\n'. An empty segment becomes an empty tabbed paragraph, so blank lines in
        /// the message are kept.
        /// </summary>
        private static void ReportErrorTextFromStrategyMessage(WorkerReport report, object errorObject)
        {
            string[] lines = errorObject.ToString().Split(new[] {'\n'});

            foreach(string line in lines)
            {
                if(string.IsNullOrEmpty(line))
                {
                    report.ReportRtfLine("\\par\\tab", "");
                }
                else
                {
                    // Backslashes are doubled so that the message text cannot be read as RTF
                    // control words.
                    string messageLine = line.Replace("\\", "\\\\");
                    report.ReportRtfLine("\\par\\tab\\b {0}\\b0", messageLine);
                }
            }
        }
    }
}
