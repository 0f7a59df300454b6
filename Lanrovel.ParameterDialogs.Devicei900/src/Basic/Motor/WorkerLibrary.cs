/*
 * Runs the motor commissioning use cases on a BackgroundWorker thread and records each one as an
 * RTF progress report. DoWork picks one use case from the worker input. Each use case asks the
 * commissioning strategy which parameters it needs, reads them from the device through the index
 * parameter manager, lets the strategy calculate new values, and writes them back.
 * ReadParameterValues and WriteParameterValues are the shared device-access steps: both suspend
 * data-change notifications during their loop, log each parameter to the WorkerReport and push
 * progress per handled parameter. AssignMotor chains three phases: common motor values, controller
 * settings and monitoring settings. It carries successfully written values forward in a dictionary
 * so that later phases need not read them again. In the single-phase use cases, any failure before
 * writing aborts, while a failed write only marks the result as finished with errors.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.Basic.Motor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Threading;
    using Lanrovel.Engineering;
    using Lanrovel.Engineering.ComponentModel;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services;
    using Lanrovel.Services.Communication;
    using Lanrovel.Services.Motor;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// Library containing methods called by worker thread.
    /// </summary>
    internal class WorkerLibrary
    {
        #region Member

        /// <summary>
        /// Contains all indices that shall be verified regardless of the value of the verified flag (sometimes, verified flag cannot be set because indices depend on each other).
        /// </summary>
        private static readonly IList<ParameterId> AcceptRegardlessOfVerifiedFlag = new List<ParameterId>() 
        {
            new IndexId(0x2DDF, 2), new IndexId(0x2DDF, 5)
        }; 

        #endregion

        #region Constructor

        /// <summary>
        /// Prevents a default instance of the <see cref="WorkerLibrary"/> class from being created.
        /// </summary>
        private WorkerLibrary()
        {
        }

        #endregion

        #region Method
        /// <summary>
        /// Executes the worker.
        /// </summary>
        /// <param name="backgroundWorker">Background worker performing the work.</param>
        /// <param name="workerInput">Input parameters of the background worker</param>
        /// <returns>report</returns>
        internal static WorkerReport DoWork(BackgroundWorker backgroundWorker, WorkerInput workerInput)
        {
            // Update Culture
            Thread.CurrentThread.CurrentCulture = workerInput.CurrentCulture;
            // Both cultures are copied from the caller because this code runs on a worker thread
            // whose culture is otherwise independent. Culture-sensitive calls below, such as
            // string.Format, then format the same way as the UI.
            Thread.CurrentThread.CurrentUICulture = workerInput.CurrentUICulture;

            // Stays null, and is returned as null, when the use case matches none of the branches
            // below.
            WorkerReport finalReport = null;

            // The branches are exclusive, so at most one use case method runs per call, and each
            // one builds and returns its own report.
            if (UseCase.AssignMotor == workerInput.UseCase)
            {
                // AssignMotor is the only use case that runs several phases in a row; each of the
                // others runs a single phase.
                finalReport = AssignMotor(backgroundWorker, workerInput);
            }
            else if (UseCase.EstimateMotorParameters == workerInput.UseCase)
            {
                finalReport = EstimateMotorParameters(backgroundWorker, workerInput);
            }
            else if (UseCase.InitializeControllerSettings == workerInput.UseCase)
            {
                finalReport = InitializeControllerSettings(backgroundWorker, workerInput);
            }
            else if (UseCase.InitializeSpeedControllerOnly == workerInput.UseCase)
            {
                finalReport = InitializeSpeedController(backgroundWorker, workerInput);
            }
            else if (UseCase.InitializeMonitoringSettings == workerInput.UseCase)
            {
                finalReport = InitializeMonitoringSettings(backgroundWorker, workerInput);
            }

            return finalReport;
        }

        /// <summary>
        /// Assigns a motor to the rated motor parameters, estimates operating point dependent motor parameters, and optionally derives VFC-parameters from the V/f characteristic.
        /// </summary>
        /// <param name="backgroundWorker">Background worker performing the work.</param>
        /// <param name="workerInput">Input parameters of the background worker</param>
        /// <returns>report</returns>
        private static WorkerReport AssignMotor(BackgroundWorker backgroundWorker, WorkerInput workerInput)
        {
            // A fresh report is created for each use case. The same report instance is passed to
            // every ReportProgress call below, so the UI sees its main step, sub step and RTF text
            // grow as the work proceeds.
            WorkerReport report = CreateNewWorkerReport(workerInput);
            report.CurrentMainStep = Resource.SetCommonMotorParametersHeadline;
            report.CurrentSubStep = Resource.IdentifyingInputParameters;
            // Reporting 0 percent here only announces the new step. ReadParameterValues and
            // WriteParameterValues then count the percentage up per parameter.
            backgroundWorker.ReportProgress(0, report);

             // get list of all parameters requested by strategy
            IResult<IDictionary<ParameterId, IParameter>> inputParameters = workerInput.MotorCommissioningStrategy.GetInputParametersCommonMotorParameterization(workerInput.Device, workerInput.Offset);

            // An error here means the strategy could not resolve every parameter it needs. The
            // helper lists the ids whose dictionary value is null, and the whole use case stops
            // before any device access.
            if (inputParameters.HasError)
            {
                ReportErrorsAfterGettingInputParameters(inputParameters, report);
                report.Abort(Resource.ParameterizationAborted);
                return report;
            }

            report.CurrentSubStep = Resource.ReadingParameterValues;
            backgroundWorker.ReportProgress(0, report);

            // read parameters
            IResult<IList<IParameterValue>> readValues = ReadParameterValues(backgroundWorker, report, workerInput.IndexParameterManager, inputParameters.ResultObject, AcceptRegardlessOfVerifiedFlag);

            // The read passed AcceptRegardlessOfVerifiedFlag, so the two ids in that list count as
            // read even when unverified. Any other failed or unverified parameter makes this
            // result an error and stops the use case here; the read helper has already logged the
            // details.
            if (readValues.HasError)
            {
                report.Abort(Resource.ParameterizationAborted);
                return report;
            }

            // calculate all parameter values
            report.CurrentSubStep = Resource.Calculating;
            backgroundWorker.ReportProgress(0, report);
            // The strategy receives only the successfully read values and the selected motor. For
            // each parameter it returns a result that pairs a context object with the value to
            // write, and WriteParameterValues later interprets that pairing.
            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> parameterValuesToWrite = workerInput.MotorCommissioningStrategy.GetCommonMotorParameterization(workerInput.Device, workerInput.Offset, workerInput.RecentlySelectedMotor, readValues.ResultObject);

            if (parameterValuesToWrite.HasError)
            {
                report.ReportRtfLine(@"\par\par\b {0}\b0", Resource.ErrorWhileCalculatingParameterValues);
                report.ReportRtfLine(@"\par\tab\b {0}\b0", parameterValuesToWrite.ErrorObject);
                report.Abort(Resource.ParameterizationAborted);
                return report;
            }

            // From here on, parameterValues may be replaced by the thermal sensor service's
            // revised dictionary, and only the values in this variable are written.
            IDictionary<ParameterId, IResult<object, IParameterValue>> parameterValues = parameterValuesToWrite.ResultObject;

            // if thermal sensor configuation is available, revise parameterization
            if (workerInput.ThermalSensorSettings != null)
            {
                // The thermal sensor service is looked up only when sensor settings were supplied.
                IMotorThermalSensorCommissioningService thermalSensorCommissioningService = SystemManager.GetService<IMotorThermalSensorCommissioningService>();
                // If no thermal sensor service is registered, the strategy's values are written
                // unchanged even though sensor settings exist.
                if (thermalSensorCommissioningService != null)
                {
                    parameterValues = thermalSensorCommissioningService.ReviseThermalSensorParameterization(workerInput.Device, workerInput.Offset, workerInput.ThermalSensorSettings, parameterValues);
                }
            }

            report.CurrentSubStep = Resource.WritingParameterValues;
            backgroundWorker.ReportProgress(0, report);

            // write parameter values
            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> writeParameterValuesCommon = WriteParameterValues(backgroundWorker, report, workerInput.IndexParameterManager, parameterValues);

            // abort if any parameter other than the one at index 0x6073 failed
            if (writeParameterValuesCommon.HasError && AbortAssignMotor(writeParameterValuesCommon, workerInput))
            {
                // Reached only when the write result has an error and at least one failed entry is
                // an IndexId other than 0x6073 plus Offset. An empty value list gives an error
                // result with no entries, so AbortAssignMotor returns false and the use case
                // continues.
                report.Abort(Resource.ParameterizationAborted);
                return report;
            }

            // save info about already written values --> exclude these parameter values from reading in next step (e.g. basic frequency)
            IDictionary<ParameterId, IParameterValue> alreadyKnownParameterValues = new Dictionary<ParameterId, IParameterValue>();
            // Only entries written without error are copied in. A value that failed to write is
            // therefore read from the device again if a later phase requests it.
            UpdateAlreadyKnownParameterValues(alreadyKnownParameterValues, writeParameterValuesCommon);

            // --> controller, monitoring initialization
            report.CurrentMainStep = Resource.InitializeControllerSettingsHeadline;
            // From here on, failures no longer abort the use case: the affected phase is skipped,
            // the result becomes WithErrors, and the next phase still runs.
            report.CurrentSubStep = Resource.IdentifyingInputParameters;
            backgroundWorker.ReportProgress(0, report);

            // Reads the control mode from the device to choose the flags. This read bypasses
            // ReadParameterValues, so it is neither logged in the report nor counted in the
            // progress percentage.
            InitializationFlags initializationFlags = WorkerLibrary.GetInitializationFlagsDependingOnControlMode(workerInput.Device, workerInput.IndexParameterManager, workerInput.Offset);
            // Unlike the stand-alone controller use case, AssignMotor also requests the relative
            // speed controller proportional gain here.
            initializationFlags |= InitializationFlags.FixedFrequencyFilter | InitializationFlags.RelativeSpeedControllerProportionalGain | InitializationFlags.TorqueConstant;

            IResult<IDictionary<ParameterId, IParameter>> inputParametersController = workerInput.MotorCommissioningStrategy.GetInputParametersControllerSettingsInitialization(workerInput.Device, workerInput.Offset, initializationFlags);
            
            // The flags decide which inputs the strategy asks for, so the same flags are passed to
            // the calculation below.
            if (inputParametersController.HasError)
            {
                ReportErrorsAfterGettingInputParameters(inputParametersController, report);
                report.UseCaseResult = UseCaseResult.WithErrors;
            }
            else
            {
                bool abortReadController = false;

                IList<IParameterValue> inputValuesController;
                // Known values go straight into inputValuesController and only the rest are read.
                // Example: the strategy requests five parameters and two of them were written
                // successfully in the common phase, so three are read and the two written values
                // are passed on as they were written.
                IDictionary<ParameterId, IParameter> parametersToRead = GetParametersToRead(alreadyKnownParameterValues, inputParametersController, out inputValuesController);
                // When every requested value is already known, no read happens and
                // abortReadController stays false, so the calculation runs on the known values
                // alone.
                if (parametersToRead != null && 0 < parametersToRead.Count)
                {
                    // read parameters
                    report.CurrentSubStep = Resource.ReadingParameterValues;
                    backgroundWorker.ReportProgress(0, report);
                    IResult<IList<IParameterValue>> parametersRead = ReadParameterValues(backgroundWorker, report, workerInput.IndexParameterManager, parametersToRead, AcceptRegardlessOfVerifiedFlag);
                    if (parametersRead.HasError)
                    {
                        abortReadController = true;
                    }
                    else
                    {
                        // The read values are appended after the known ones, so the strategy gets
                        // one flat list holding both.
                        WorkerLibrary.MergeValues(inputValuesController, parametersRead);
                    }
                }

                // abort controller-settings-initialization if read failed --> write interrupted at high level --> use case result: with errors 
                if (abortReadController)
                {
                    report.ReportRtfLine(@"\par\par\b {0}\b0", Resource.InitializationOfControllerSettingsAborted);
                    report.UseCaseResult = UseCaseResult.WithErrors;
                }
                else
                {
                    // calculate all parameter values
                    report.CurrentSubStep = Resource.Calculating;
                    backgroundWorker.ReportProgress(0, report);
                    // Receives the same flags that were used to ask for the input parameters, so
                    // the strategy calculates the settings whose inputs were gathered.
                    IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> parameterValuesControllerToWrite = workerInput.MotorCommissioningStrategy.InitializeControllerSettings(workerInput.Device, workerInput.Offset, initializationFlags, inputValuesController, workerInput.RecentlySelectedMotor);

                    if (parameterValuesControllerToWrite.HasError)
                    {
                        report.UseCaseResult = UseCaseResult.WithErrors;
                        report.ReportRtfLine(@"\par\par\b {0}\b0", Resource.ErrorWhileCalculatingParameterValues);

                        // Splits the strategy message into lines and escapes backslashes before
                        // adding them to the RTF report.
                        WorkerLibrary.ReportErrorTextFromStrategyMessage(report, parameterValuesControllerToWrite.ErrorObject);

                        // wait for backgroundworker thread to update UI
                        backgroundWorker.ReportProgress(0, report);
                    }
                    else
                    {
                        report.CurrentSubStep = Resource.WritingParameterValues;
                        backgroundWorker.ReportProgress(0, report);

                        // write parameter values
                        IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> parametersWritten = WriteParameterValues(backgroundWorker, report, workerInput.IndexParameterManager, parameterValuesControllerToWrite.ResultObject);
                        // A write error here only degrades the result. Because the known-value
                        // update is skipped entirely in that case, even the successfully written
                        // controller values are not passed on, and the monitoring phase reads them
                        // from the device if it needs them.
                        if (parametersWritten.HasError)
                        {
                            report.UseCaseResult = UseCaseResult.WithErrors;
                        }
                        else
                        {
                            // Successful controller writes become known values for the monitoring
                            // phase. They replace older values from the common phase that have the
                            // same id.
                            UpdateAlreadyKnownParameterValues(alreadyKnownParameterValues, parametersWritten);
                        }
                    }
                }
            }

            // monitoring
            report.CurrentMainStep = Resource.InitializeMonitoringSettingsHeadline;
            // The monitoring phase runs whether or not the controller phase succeeded.
            report.CurrentSubStep = Resource.IdentifyingInputParameters;
            backgroundWorker.ReportProgress(0, report);

            // get list of all parameters requested by strategy
            IResult<IDictionary<ParameterId, IParameter>> inputParametersMonitoring = workerInput.MotorCommissioningStrategy.GetInputParametersMonitoringSettingsInitialization(workerInput.Device, workerInput.Offset);

            // As in the controller phase, an error here marks the result and skips only this
            // phase.
            if (inputParametersMonitoring.HasError)
            {
                ReportErrorsAfterGettingInputParameters(inputParametersMonitoring, report);
                report.UseCaseResult = UseCaseResult.WithErrors;
            }
            else
            {
                bool abortReadMonitoring = false;

                // Add magnetize parameter with fixed value for reading of 11272 monitoring config, cmd, progress check
                IIndexParameter removeRmsToleranceParameter = workerInput.IndexParameterManager.GetIndexParameter(workerInput.Device, 0x2c08 + workerInput.Offset, 0);
                IParseResult magnetizeParsed = workerInput.IndexParameterManager.Parse(removeRmsToleranceParameter, "1", CultureInfo.InvariantCulture);
                // If parsing fails, the fixed value is not added, and the parameter is read from
                // the device like any other input if the strategy requests it. Dictionary.Add
                // requires that no earlier successful write in this use case has stored this id.
                if (magnetizeParsed.Successful)
                {
                    alreadyKnownParameterValues.Add(removeRmsToleranceParameter.Id, magnetizeParsed.Value);
                }

                IList<IParameterValue> inputValuesMonitoring;
                // The known values now include the fixed value, so the strategy receives that
                // value instead of whatever the device holds for this id.
                IDictionary<ParameterId, IParameter> parametersToReadMonitoring = GetParametersToRead(alreadyKnownParameterValues, inputParametersMonitoring, out inputValuesMonitoring);
                if (parametersToReadMonitoring != null && 0 < parametersToReadMonitoring.Count)
                {
                    // read parameters
                    report.CurrentSubStep = Resource.ReadingParameterValues;
                    backgroundWorker.ReportProgress(0, report);
                    // A null accept list means every unverified monitoring input counts as a read
                    // error.
                    IResult<IList<IParameterValue>> parametersRead = ReadParameterValues(backgroundWorker, report, workerInput.IndexParameterManager, parametersToReadMonitoring, null);
                    if (parametersRead.HasError)
                    {
                        abortReadMonitoring = true;
                    }
                    else
                    {
                        WorkerLibrary.MergeValues(inputValuesMonitoring, parametersRead);
                    }
                }

                // abort monitoring-settings-initialization if read failed --> write interrupted at high level --> use case result: with errors 
                if (abortReadMonitoring)
                {
                    // Any failed read skips the calculation and writing for monitoring; the values
                    // that were read are discarded.
                    report.ReportRtfLine(@"\par\par\b {0}\b0", Resource.InitializationOfMonitoringSettingsAborted);
                    report.UseCaseResult = UseCaseResult.WithErrors;
                }
                else
                {
                    // calculate all parameter values
                    report.CurrentSubStep = Resource.Calculating;
                    backgroundWorker.ReportProgress(0, report);
                    // Monitoring settings take no initialization flags. The strategy works from
                    // the merged input list and the selected motor.
                    IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> parameterValuesMonitoringToWrite = workerInput.MotorCommissioningStrategy.InitializeMonitoringSettings(workerInput.Device, workerInput.Offset, inputValuesMonitoring, workerInput.RecentlySelectedMotor);

                    if (parameterValuesMonitoringToWrite.HasError)
                    {
                        report.UseCaseResult = UseCaseResult.WithErrors;
                        // Backslashes are doubled because ReportRtfLine inserts the text into RTF,
                        // where a single backslash would start a control word.
                        string errorObjToReport = parameterValuesMonitoringToWrite.ErrorObject.ToString().Replace("\\", "\\\\");
                        report.ReportRtfLine(@"\par\par\b {0}\b0", Resource.ErrorWhileCalculatingParameterValues);
                        report.ReportRtfLine(@"\par\tab\b {0}\b0", errorObjToReport);

                        // wait for backgroundworker thread to update UI
                        backgroundWorker.ReportProgress(0, report);
                    }
                    else
                    {
                        report.CurrentSubStep = Resource.WritingParameterValues;
                        backgroundWorker.ReportProgress(0, report);

                        // write parameter values
                        IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> parametersWritten = WriteParameterValues(backgroundWorker, report, workerInput.IndexParameterManager, parameterValuesMonitoringToWrite.ResultObject);
                        // No known-value update follows because no later step reads parameters.
                        if (parametersWritten.HasError)
                        {
                            report.UseCaseResult = UseCaseResult.WithErrors;
                        }
                    }
                }
            }

            // Undefined means no step in any of the three phases set WithErrors; the abort paths
            // have already returned earlier.
            if (UseCaseResult.Undefined == report.UseCaseResult)
            {
                report.UseCaseResult = UseCaseResult.Success;
                report.ReportRtfLine(@"\par\par {0}", Resource.ParameterizationFinishedSuccessfully);
            }
            else
            {
                report.ReportRtfLine(@"\par\par {0}", Resource.ParameterizationFinished);
            }

            return report;
        }

        /// <summary>
        /// Checks if errors occured in write results of common motor parameters.
        /// </summary>
        /// <param name="writeParameterValuesCommon">write result for common parameters.</param>
        /// <param name="workerInput">Input parameters of the background worker</param>
        /// <returns>True if errors occured which force abort.</returns>
        private static bool AbortAssignMotor(IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> writeParameterValuesCommon, WorkerInput workerInput)
        {
            // Starts false and can only switch to true, so one qualifying failure is enough,
            // regardless of the order of the entries.
            bool abortAssignMotor = false;
            // Holds an entry for each logged parameter, including failed ones. Entries that
            // WriteParameterValues leaves out, such as skipped ones, therefore never cause an
            // abort.
            foreach (KeyValuePair<ParameterId, IResult<object, IParameterValue>> parameterPair in writeParameterValuesCommon.ResultObject)
            {
                if (parameterPair.Value.HasError)
                {
                    // Keys that are not an IndexId are never a reason to abort, even if their
                    // write failed.
                    IndexId actual = parameterPair.Key as IndexId;
                    if (null != actual)
                    {
                        // Example: with Offset 0x10, a failure at index 0x6083 is tolerated but a
                        // failure at 0x6073 aborts. The subindex is not compared.
                        int material = 0x6073 + workerInput.Offset;
                        int index = actual.Index;
                        if (material != index)
                        {
                            abortAssignMotor = true;
                        }
                    }
                }
            }

            return abortAssignMotor;
        }

        /// <summary>
        /// merges 2 collections of parameters based on there indexIds
        /// the values of newValues overwrite values in know values collection if available
        /// </summary>
        /// <param name="inputValues">collection of input values</param>
        /// <param name="parametersRead">collection of new values</param>
        private static void MergeValues(ICollection<IParameterValue> inputValues, IResult<IList<IParameterValue>> parametersRead)
        {
            // Appends every read value without looking for an existing entry with the same id.
            // Callers read only the ids that were absent from the known values, so no id appears
            // twice.
            foreach (IParameterValue newValue in parametersRead.ResultObject)
            {
                inputValues.Add(newValue);
            }
        }

        /// <summary>
        /// Gets the parameters to read.
        /// </summary>
        /// <param name="alreadyKnownParameterValues">The already known parameter values.</param>
        /// <param name="requestedInputParameters">The requested input parameters.</param>
        /// <param name="inputValues">The input values.</param>
        /// <returns>list of parameters to read</returns>
        private static IDictionary<ParameterId, IParameter> GetParametersToRead(IDictionary<ParameterId, IParameterValue> alreadyKnownParameterValues, IResult<IDictionary<ParameterId, IParameter>> requestedInputParameters, out IList<IParameterValue> inputValues)
        {
            // Splits the strategy's requested keys into two disjoint sets: ids with a known value
            // go straight into inputValues, and the rest are returned together with their
            // IParameter for reading.
            IDictionary<ParameterId, IParameter> requestedParameters = new Dictionary<ParameterId, IParameter>();
            inputValues = new List<IParameterValue>();
            // Example: for requested ids {A, B, C} where A is known, {B, C} is returned for
            // reading and inputValues holds the value of A. An empty request gives an empty
            // dictionary and an empty list.
            foreach (ParameterId firstPair in requestedInputParameters.ResultObject.Keys)
            {
                if (alreadyKnownParameterValues.ContainsKey(firstPair))
                {
                    inputValues.Add(alreadyKnownParameterValues[firstPair]);
                }
                else
                {
                    requestedParameters.Add(firstPair, requestedInputParameters.ResultObject[firstPair]);
                }
            }

            return requestedParameters;
        }

        /// <summary>
        /// Updates the already known parameter values if any values are recently written.
        /// </summary>
        /// <param name="alreadyKnownParameterValues">Dictionary of already known parameter values which is to updated.</param>
        /// <param name="recentWriteResult">Recent write result from parameter manager.</param>
        private static void UpdateAlreadyKnownParameterValues(IDictionary<ParameterId, IParameterValue> alreadyKnownParameterValues, IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> recentWriteResult)
        {
            // Failed entries are ignored, so an earlier known value for the same id stays in
            // place.
            foreach (KeyValuePair<ParameterId, IResult<object, IParameterValue>> pair in recentWriteResult.ResultObject)
            {
                // write operation successful?
                if (false == pair.Value.HasError)
                {
                    // Remove followed by Add acts as an overwrite, so the value from the most
                    // recent successful write wins.
                    if (alreadyKnownParameterValues.ContainsKey(pair.Key))
                    {
                        // remove value because of an outdated value is already available --> will be overwritten with recent value
                        alreadyKnownParameterValues.Remove(pair.Key);
                    }

                    // Stores the IParameterValue that was passed to the write, not a value read
                    // back from the device.
                    alreadyKnownParameterValues.Add(pair.Key, pair.Value.ResultObject);
                }
            }
        }

        /// <summary>
        /// Estimates operating point dependent motor parameters.
        /// </summary>
        /// <param name="backgroundWorker">Background worker performing the work.</param>
        /// <param name="workerInput">Input parameters of the background worker</param>
        /// <returns>report</returns>
        private static WorkerReport EstimateMotorParameters(BackgroundWorker backgroundWorker, WorkerInput workerInput)
        {
            // Follows the same sequence as the other single-phase use cases: identify inputs,
            // read, calculate and write. Failures up to the calculation abort the use case, and a
            // failed write only marks the result.
            WorkerReport report = CreateNewWorkerReport(workerInput);
            report.CurrentMainStep = Resource.EstimateAndDeriveMotorParametersHeadline;
            report.CurrentSubStep = Resource.IdentifyingInputParameters;
            backgroundWorker.ReportProgress(0, report);

            IResult<IDictionary<ParameterId, IParameter>> inputParameters = workerInput.MotorCommissioningStrategy.GetInputParametersMotorParameterEstimation(workerInput.Device, workerInput.Offset);

            if (inputParameters.HasError)
            {
                ReportErrorsAfterGettingInputParameters(inputParameters, report);
                report.Abort(Resource.ParameterizationAborted);
                return report;
            }

            report.CurrentSubStep = Resource.ReadingParameterValues;
            backgroundWorker.ReportProgress(0, report);

            // A null accept list means every unverified input counts as a read error, so the
            // estimation never runs on uninitialized values.
            IResult<IList<IParameterValue>> readValues = ReadParameterValues(backgroundWorker, report, workerInput.IndexParameterManager, inputParameters.ResultObject, null);
            if (readValues.HasError)
            {
                report.Abort(Resource.ParameterizationAborted);
                return report;
            }

            report.CurrentSubStep = Resource.Calculating;
            backgroundWorker.ReportProgress(0, report);

            // Note the argument order: here the read values come before the selected motor, unlike
            // in GetCommonMotorParameterization.
            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> parametersToWrite = workerInput.MotorCommissioningStrategy.EstimateMotorParameters(workerInput.Device, workerInput.Offset, readValues.ResultObject, workerInput.RecentlySelectedMotor);

            if (parametersToWrite.HasError)
            {
                report.ReportRtfLine(@"\par\par\b {0}\b0", Resource.ErrorWhileCalculatingParameterValues);

                WorkerLibrary.ReportErrorTextFromStrategyMessage(report, parametersToWrite.ErrorObject);

                report.Abort(Resource.ParameterizationAborted);
                return report;
            }

            report.CurrentSubStep = Resource.WritingParameterValues;
            backgroundWorker.ReportProgress(0, report);

            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> writeParameterValues = WriteParameterValues(backgroundWorker, report, workerInput.IndexParameterManager, parametersToWrite.ResultObject);
            // Writing continues past a failed entry, so the device may hold some of the new
            // values, and the report lists each failure.
            if (writeParameterValues.HasError)
            {
                report.UseCaseResult = UseCaseResult.WithErrors;
            }

            // Only a failed write can have changed the result from Undefined at this point.
            if (UseCaseResult.Undefined == report.UseCaseResult)
            {
                report.UseCaseResult = UseCaseResult.Success;
                report.ReportRtfLine(@"\par\par {0}", Resource.ParameterizationFinishedSuccessfully);
            }
            else
            {
                report.ReportRtfLine(@"\par\par {0}", Resource.ParameterizationFinished);
            }

            return report;
        }

        /// <summary>
        /// Executes the use case 'Initialize controller settings'.
        /// </summary>
        /// <param name="backgroundWorker">Background worker performing the work.</param>
        /// <param name="workerInput">Input parameters of the background worker</param>
        /// <returns>Result of executing the use case</returns>
        private static WorkerReport InitializeControllerSettings(BackgroundWorker backgroundWorker, WorkerInput workerInput)
        {
            WorkerReport report = CreateNewWorkerReport(workerInput);
            report.CurrentMainStep = Resource.InitializeControllerSettingsHeadline;
            report.CurrentSubStep = Resource.IdentifyingInputParameters;
            backgroundWorker.ReportProgress(0, report);

            // execute initialization
            InitializationFlags initializationFlags = WorkerLibrary.GetInitializationFlagsDependingOnControlMode(workerInput.Device, workerInput.IndexParameterManager, workerInput.Offset);
            // The flags come from the current control mode, plus the fixed frequency filter and
            // torque constant, but without the speed controller gain flag that AssignMotor adds.
            initializationFlags |= InitializationFlags.FixedFrequencyFilter | InitializationFlags.TorqueConstant;

            // The strategy chooses which parameters to read from these flags, so changing the
            // flags changes the inputs as well as the calculated outputs.
            IResult<IDictionary<ParameterId, IParameter>> inputParameters = workerInput.MotorCommissioningStrategy.GetInputParametersControllerSettingsInitialization(workerInput.Device, workerInput.Offset, initializationFlags);

            if (inputParameters.HasError)
            {
                ReportErrorsAfterGettingInputParameters(inputParameters, report);
                report.Abort(Resource.ParameterizationAborted);
                return report;
            }

            report.CurrentSubStep = Resource.ReadingParameterValues;
            backgroundWorker.ReportProgress(0, report);

            // Uses the accept list, so the two listed ids are accepted while unverified, as in
            // AssignMotor.
            IResult<IList<IParameterValue>> readValues = ReadParameterValues(backgroundWorker, report, workerInput.IndexParameterManager, inputParameters.ResultObject, AcceptRegardlessOfVerifiedFlag);
            if (readValues.HasError)
            {
                report.Abort(Resource.ParameterizationAborted);
                return report;
            }

            report.CurrentSubStep = Resource.Calculating;
            backgroundWorker.ReportProgress(0, report);

            // Called with the same flags that were used for the input query.
            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> writeParameters = workerInput.MotorCommissioningStrategy.InitializeControllerSettings(workerInput.Device, workerInput.Offset, initializationFlags, readValues.ResultObject, workerInput.RecentlySelectedMotor);

            if (writeParameters.HasError)
            {
                report.ReportRtfLine(@"\par\par\b {0}\b0", Resource.ErrorWhileCalculatingParameterValues);

                WorkerLibrary.ReportErrorTextFromStrategyMessage(report, writeParameters.ErrorObject);

                report.Abort(Resource.ParameterizationAborted);
                return report;
            }

            report.CurrentSubStep = Resource.WritingParameterValues;
            backgroundWorker.ReportProgress(0, report);

            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> parametersWritten = WriteParameterValues(backgroundWorker, report, workerInput.IndexParameterManager, writeParameters.ResultObject);
            if (parametersWritten.HasError)
            {
                // A partial write is reported as finished with errors, not as aborted.
                report.UseCaseResult = UseCaseResult.WithErrors;
            }

            if (UseCaseResult.Undefined == report.UseCaseResult)
            {
                report.UseCaseResult = UseCaseResult.Success;
                report.ReportRtfLine(@"\par\par {0}", Resource.ParameterizationFinishedSuccessfully);
            }
            else
            {
                report.ReportRtfLine(@"\par\par {0}", Resource.ParameterizationFinished);
            }

            return report;
        }

        /// <summary>
        /// Executes the use case 'Initialize speed controller only'.
        /// </summary>
        /// <param name="backgroundWorker">Background worker performing the work.</param>
        /// <param name="workerInput">Input parameters of the background worker</param>
        /// <returns>Result of executing the use case</returns>
        private static WorkerReport InitializeSpeedController(BackgroundWorker backgroundWorker, WorkerInput workerInput)
        {
            WorkerReport report = CreateNewWorkerReport(workerInput);
            report.CurrentMainStep = Resource.InitializeSpeedControllerSettingsHeadline;
            report.CurrentSubStep = Resource.IdentifyingInputParameters;
            backgroundWorker.ReportProgress(0, report);

            // Only the RelativeSpeedControllerProportionalGain flag is used. The control mode is
            // not read, so no current controller, pole position or field oriented flags are
            // involved.
            IResult<IDictionary<ParameterId, IParameter>> inputParameters = workerInput.MotorCommissioningStrategy.GetInputParametersControllerSettingsInitialization(workerInput.Device, workerInput.Offset, InitializationFlags.RelativeSpeedControllerProportionalGain);

            if (inputParameters.HasError)
            {
                ReportErrorsAfterGettingInputParameters(inputParameters, report);
                report.Abort(Resource.ParameterizationAborted);
                return report;
            }

            report.CurrentSubStep = Resource.ReadingParameterValues;
            backgroundWorker.ReportProgress(0, report);

            // Reads without an accept list, unlike the full controller initialization, so every
            // unverified input aborts.
            IResult<IList<IParameterValue>> readValues = ReadParameterValues(backgroundWorker, report, workerInput.IndexParameterManager, inputParameters.ResultObject, null);
            if (readValues.HasError)
            {
                report.Abort(Resource.ParameterizationAborted);
                return report;
            }

            report.CurrentSubStep = Resource.Calculating;
            backgroundWorker.ReportProgress(0, report);

            // Passes the same single flag that was used for the input query above.
            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> writeParameters = workerInput.MotorCommissioningStrategy.InitializeControllerSettings(workerInput.Device, workerInput.Offset, InitializationFlags.RelativeSpeedControllerProportionalGain, readValues.ResultObject, workerInput.RecentlySelectedMotor);

            if (writeParameters.HasError)
            {
                report.ReportRtfLine(@"\par\par\b {0}\b0", Resource.ErrorWhileCalculatingParameterValues);

                WorkerLibrary.ReportErrorTextFromStrategyMessage(report, writeParameters.ErrorObject);

                report.Abort(Resource.ParameterizationAborted);
                return report;
            }

            report.CurrentSubStep = Resource.WritingParameterValues;
            backgroundWorker.ReportProgress(0, report);

            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> parametersWritten = WriteParameterValues(backgroundWorker, report, workerInput.IndexParameterManager, writeParameters.ResultObject);
            if (parametersWritten.HasError)
            {
                report.UseCaseResult = UseCaseResult.WithErrors;
            }

            if (UseCaseResult.Undefined == report.UseCaseResult)
            {
                report.UseCaseResult = UseCaseResult.Success;
                report.ReportRtfLine(@"\par\par {0}", Resource.ParameterizationFinishedSuccessfully);
            }
            else
            {
                report.ReportRtfLine(@"\par\par {0}", Resource.ParameterizationFinished);
            }

            return report;
        }

        /// <summary>
        /// Executes the use case 'InitializeMonitoringSettings'.
        /// </summary>
        /// <param name="backgroundWorker">Background worker performing the work.</param>
        /// <param name="workerInput">Input parameters of the background worker</param>
        /// <returns>Result of executing the use case</returns>
        private static WorkerReport InitializeMonitoringSettings(BackgroundWorker backgroundWorker, WorkerInput workerInput)
        {
            WorkerReport report = CreateNewWorkerReport(workerInput);
            report.CurrentMainStep = Resource.InitializeMonitoringSettingsHeadline;
            report.CurrentSubStep = Resource.IdentifyingInputParameters;
            backgroundWorker.ReportProgress(0, report);

            // Unlike the monitoring phase inside AssignMotor, no fixed value is injected for
            // 0x2c08 plus Offset here, so if the strategy requests it, it is read from the device.
            IResult<IDictionary<ParameterId, IParameter>> inputParameters = workerInput.MotorCommissioningStrategy.GetInputParametersMonitoringSettingsInitialization(workerInput.Device, workerInput.Offset);

            if (inputParameters.HasError)
            {
                ReportErrorsAfterGettingInputParameters(inputParameters, report);
                report.Abort(Resource.ParameterizationAborted);
                return report;
            }

            report.CurrentSubStep = Resource.ReadingParameterValues;
            backgroundWorker.ReportProgress(0, report);

            // No accept list, so every unverified input counts as a read error.
            IResult<IList<IParameterValue>> readValues = ReadParameterValues(backgroundWorker, report, workerInput.IndexParameterManager, inputParameters.ResultObject, null);
            if (readValues.HasError)
            {
                report.Abort(Resource.ParameterizationAborted);
                return report;
            }

            report.CurrentSubStep = Resource.Calculating;
            backgroundWorker.ReportProgress(0, report);

            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> writeParameters = workerInput.MotorCommissioningStrategy.InitializeMonitoringSettings(workerInput.Device, workerInput.Offset, readValues.ResultObject, workerInput.RecentlySelectedMotor);

            if (writeParameters.HasError)
            {
                // Backslashes are doubled for RTF, as in the monitoring phase of AssignMotor, and
                // the whole error text is placed on one line.
                string errorObjToReport = writeParameters.ErrorObject.ToString().Replace("\\", "\\\\");
                report.ReportRtfLine(@"\par\par\b {0}\b0", Resource.ErrorWhileCalculatingParameterValues);
                report.ReportRtfLine(@"\par\tab\b {0}\b0", errorObjToReport);
                report.Abort(Resource.ParameterizationAborted);
                return report;
            }

            report.CurrentSubStep = Resource.WritingParameterValues;
            backgroundWorker.ReportProgress(0, report);

            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> parametersWritten = WriteParameterValues(backgroundWorker, report, workerInput.IndexParameterManager, writeParameters.ResultObject);
            if (parametersWritten.HasError)
            {
                report.UseCaseResult = UseCaseResult.WithErrors;
            }

            if (UseCaseResult.Undefined == report.UseCaseResult)
            {
                report.UseCaseResult = UseCaseResult.Success;
                report.ReportRtfLine(@"\par\par {0}", Resource.ParameterizationFinishedSuccessfully);
            }
            else
            {
                report.ReportRtfLine(@"\par\par {0}", Resource.ParameterizationFinished);
            }

            return report;
        }

        /// <summary>
        /// Reads each requested parameter through the manager and sorts it as failed, accepted or
        /// unverified. Accepted means verified, or listed in acceptRegardlessOfVerifiedFlag when
        /// that list is not null. Only accepted values are returned, and all three kinds are logged
        /// to the RTF report. The error text is the count of failed plus unverified parameters, for
        /// example "2 errors". An empty dictionary returns an empty list with no error and no
        /// progress report.
        /// </summary>
        private static IResult<IList<IParameterValue>> ReadParameterValues(BackgroundWorker backgroundWorker, WorkerReport workerReport, IIndexParameterManager parameterManager, IDictionary<ParameterId, IParameter> inputParameterList, IList<ParameterId> acceptRegardlessOfVerifiedFlag)
        {
            List<IParameterValue> readValues = new List<IParameterValue>();
            List<IParameter> incorrectlyReadValues = new List<IParameter>();
            List<IParameterValue> unverifiedValues = new List<IParameterValue>();
            if (0 < inputParameterList.Count)
            {
                // Progress step per parameter, truncated. With 3 parameters each step is 33 and
                // the last report is 99, never 100. With more than 100 parameters the step is 0
                // and the percentage stays at 0.
                int currentBulletValue = Convert.ToInt32(Math.Truncate((double)100 / inputParameterList.Count));
                int percentageValue = 0;
                backgroundWorker.ReportProgress(percentageValue, workerReport);

                // Suppress data change notifications to the UI while reading invalid complex values
                ICommunication communication = SystemManager.GetService<ICommunication>();
                // Suspending here and resuming in the finally block form a pair, so notifications
                // resume even when a read throws; the exception itself still propagates.
                communication.SuspendDataChange();
                try
                {
                    foreach (KeyValuePair<ParameterId, IParameter> pair in inputParameterList)
                    {
                        // Reads happen one at a time in the dictionary's enumeration order. A
                        // failure is logged and the loop continues, so every parameter is
                        // attempted.
                        IParameterResult readResult = parameterManager.Read(pair.Value);
                        if (readResult.HasError)
                        {
                            incorrectlyReadValues.Add(pair.Value);
                            // The key is formatted through its string form, and the display name
                            // is passed through GetEscapedUnicode before it enters the RTF text.
                            workerReport.ReportRtfLine(@"\par\tab\b {0}\tab {1}\tab\b0", pair.Key, WizardFunctionLibrary.GetEscapedUnicode(pair.Value.DisplayName));
                            workerReport.ReportRtfLine(@"\par\tab\b\tab {0}\tab {1}\b0", Resource.ErrorWhileReadingParameter, readResult.Error);
                        }
                        else if (readResult.ParameterValue.IsVerified || acceptRegardlessOfVerifiedFlag != null && acceptRegardlessOfVerifiedFlag.Contains(pair.Key))
                        {
                            readValues.Add(readResult.ParameterValue);
                            workerReport.ReportParameterWithValue(pair.Value, readResult.ParameterValue);
                        }
                        else
                        {
                            // Unverified values are logged with their value and a not-initialized
                            // note but are not returned, so the strategy never receives them.
                            unverifiedValues.Add(readResult.ParameterValue);
                            workerReport.ReportParameterWithValue(pair.Value, readResult.ParameterValue);
                            workerReport.ReportRtfLine(@"\par\tab\b\tab {0}\tab {1}\b0", Resource.ErrorWhileReadingParameter, Resource.ValueIsNotInitialized);
                        }

                        percentageValue = percentageValue + currentBulletValue;
                        backgroundWorker.ReportProgress(percentageValue, workerReport);
                    }
                }
                finally
                {
                    communication.ResumeDataChange(false);
                }
            }

            if (0 < incorrectlyReadValues.Count + unverifiedValues.Count)
            {
                // The accepted values are returned even here, but every caller stops or degrades
                // on HasError without using this partial list.
                return new Result<IList<IParameterValue>>(readValues, Convert.ToString(incorrectlyReadValues.Count + unverifiedValues.Count) + " errors");
            }
            
            return new Result<IList<IParameterValue>>(readValues, null);
        }

        /// <summary>
        /// Writes the strategy results one by one and returns a dictionary keyed by parameter id
        /// with the outcome of each logged entry. Null or empty input returns an empty dictionary
        /// with an error. Invalid values are logged and never sent to the device; valid ones are
        /// written and logged. When a linear option and a raw IParameterValue exist, correction
        /// notes follow. The result carries an error when any entry failed.
        /// </summary>
        private static IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> WriteParameterValues(BackgroundWorker backgroundWorker, WorkerReport workerReport, IIndexParameterManager parameterManager, ICollection<KeyValuePair<ParameterId, IResult<object, IParameterValue>>> parameterValueList)
        {
            Dictionary<ParameterId, IResult<object, IParameterValue>> parametersWritten = new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            if (parameterValueList == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(parametersWritten, "Parameter value list is null.");
            }
            else if (parameterValueList.Count == 0)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(parametersWritten, "Parameter value list is empty.");
            }

            // This flag is set to true whenever an entry fails, and it decides
            // whether the result carries an error.
            bool anyParameterWriteFailed = false;

            // Uses the same truncated step as reading. For example, 7 entries give 14 per entry,
            // and the percentage ends at 98.
            int percentBullet = Convert.ToInt32(Math.Truncate((double)100 / parameterValueList.Count));
            int percentageValue = 0;
            backgroundWorker.ReportProgress(percentageValue, workerReport);

            // Suppress data change notifications to the UI while reading invalid complex values
            ICommunication communication = SystemManager.GetService<ICommunication>();
            communication.SuspendDataChange();
            try
            {
                foreach (KeyValuePair<ParameterId, IResult<object, IParameterValue>> pair in parameterValueList)
                {
                    {
                        // The step is added before any checks, so an entry that ends without a
                        // progress report still advances the percentage shown by the next report.
                        percentageValue += percentBullet;
                        // An entry without a result or without a context object counts as failed,
                        // but it is neither logged nor recorded in the returned dictionary, and no
                        // progress is reported for it. AbortAssignMotor and
                        // UpdateAlreadyKnownParameterValues therefore never see it.
                        if (null == pair.Value || null == pair.Value.ContextObject)
                        {
                            anyParameterWriteFailed = true;
                        }
                        else
                        {
                            // Only matters when the input holds the same id more than once; the
                            // later entry's outcome then replaces the earlier one in the returned
                            // dictionary.
                            if (parametersWritten.ContainsKey(pair.Key))
                            {
                                // remove value because of an outdated value is already available --> will be overwritten with recent value
                                parametersWritten.Remove(pair.Key);
                            }

                            IParameter parameter = null;
                            if (null != pair.Value.ResultObject)
                            {
                                parameter = pair.Value.ResultObject.Parameter;
                            }

                            // Display name, value text and unit default to empty, so the report
                            // line always has four columns, even when the parameter is unknown.
                            string displayName = string.Empty;
                            if (null != parameter)
                            {
                                displayName = Devicei900.Basic.Motor.WizardFunctionLibrary.GetEscapedUnicode(parameter.DisplayName);
                            }

                            // The value column starts from a string context object. It is then
                            // replaced by the escaped ValueText when a value exists, so the value
                            // to be written is shown in preference to the strategy's text.
                            string readValue = string.Empty;
                            if (pair.Value.ContextObject is string)
                            {
                                readValue = pair.Value.ContextObject as string;
                            }

                            if (null != pair.Value.ResultObject && null != pair.Value.ResultObject.Value)
                            {
                                readValue = Devicei900.Basic.Motor.WizardFunctionLibrary.GetEscapedUnicode(pair.Value.ResultObject.ValueText);
                            }

                            string unit = string.Empty;
                            if (null != parameter && !string.IsNullOrEmpty(parameter.Unit))
                            {
                                unit = Devicei900.Basic.Motor.WizardFunctionLibrary.GetEscapedUnicode(parameter.Unit);
                            }

                            // An entry goes to this branch when the strategy reported an error,
                            // produced no value, or produced a value that is not valid.
                            if (pair.Value.HasError || null == pair.Value.ResultObject || false == pair.Value.ResultObject.IsValid)
                            {
                                // Example: an enum or flag parameter that the strategy marks as
                                // not applicable ends up here with
                                // EnumOrFlagParameterIsNotApplicable and is skipped silently, with
                                // no failure flag, no entry in the returned dictionary and no
                                // progress report.
                                if (null != pair.Value.ErrorObject && pair.Value.ErrorObject is ParameterValueCreationError)
                                {
                                    ParameterValueCreationFailedReason errorReason = (pair.Value.ErrorObject as ParameterValueCreationError).Reason;
                                    if (ParameterValueCreationFailedReason.EnumOrFlagParameterIsNotApplicable == errorReason)
                                    {
                                        continue;
                                    }
                                }

                                anyParameterWriteFailed = true;
                                // The strategy's original result is stored, so callers can see its
                                // error and skip it.
                                parametersWritten.Add(pair.Key, pair.Value);
                                workerReport.ReportRtfLine(@"\par\tab\b {0}\tab {1}\tab {2}\tab {3}\b0", pair.Key.IdString, displayName, readValue, unit);
                                workerReport.ReportRtfLine(@"\par\tab\tab\b {0}\tab {1}\b0", Resource.InvalidParameterValue, pair.Value.ErrorObject);
                            }
                            else
                            {
                                // A linear option on the parameter together with an
                                // IParameterValue context marks a value the strategy brought into
                                // limits. Both are needed for the correction notes below.
                                ILinearValue limitation = pair.Value.ResultObject.Parameter.Option as ILinearValue;
                                IParameterValue rawValue = pair.Value.ContextObject as IParameterValue;

                                // The write outcome decides between the error line and the success
                                // line; the correction notes below are added in both cases.
                                IParameterResult writeResult = parameterManager.Write(pair.Value.ResultObject);
                                if (writeResult.HasError)
                                {
                                    anyParameterWriteFailed = true;
                                    // Replaces the strategy's result with a new one that holds the
                                    // same context and value plus an error text, so callers such
                                    // as UpdateAlreadyKnownParameterValues treat the entry as
                                    // failed.
                                    parametersWritten.Add(pair.Key, new Result<object, IParameterValue>(pair.Value.ContextObject, pair.Value.ResultObject, "Writing value to device failed"));
                                    workerReport.ReportRtfLine(@"\par\tab\b {0}\tab {1}\tab {2}\tab {3}\b0", pair.Key.IdString, displayName, readValue, unit);
                                    workerReport.ReportRtfLine(@"\par\tab\b\tab {0}\tab {1}\b0", Resource.ErrorWhileWritingParameter, writeResult.Error);
                                }
                                else
                                {
                                    parametersWritten.Add(pair.Key, pair.Value);

                                    // Corrected values are shown in bold, other values in plain
                                    // text.
                                    if (null != limitation && null != rawValue)
                                    {
                                        workerReport.ReportRtfLine(@"\par\tab\b {0}\tab {1}\tab {2}\tab {3}\b0", pair.Key.IdString, displayName, readValue, unit);
                                    }
                                    else
                                    {
                                        workerReport.ReportRtfLine(@"\par\tab {0}\tab {1}\tab {2}\tab {3}", pair.Key.IdString, displayName, readValue, unit);
                                    }
                                }

                                if (null != rawValue && null != limitation)
                                {
                                    // The flag on the report is set even if the write itself
                                    // failed.
                                    workerReport.ParameterValuesCorrected = true;
                                    // Without a unit, the notes show the raw value, the low and
                                    // high limits and the written value. With a unit, the escaped
                                    // unit follows each value.
                                    if (string.IsNullOrEmpty(rawValue.Parameter.Unit))
                                    {
                                        workerReport.ReportRtfLine(@"\par\tab\tab\b {0}\b0", string.Format(Resource.ParameterCorrectionNote1, rawValue.ValueText, limitation.LowLimit.ValueText, limitation.HighLimit.ValueText));
                                        workerReport.ReportRtfLine(@"\par\tab\tab\b {0}\b0", string.Format(Resource.ParameterCorrectionNote2, pair.Value.ResultObject.ValueText));
                                    }
                                    else
                                    {
                                        workerReport.ReportRtfLine(@"\par\tab\tab\b {0}\b0", string.Format(Resource.ParameterCorrectionWithUnitNote1, rawValue.ValueText, Devicei900.Basic.Motor.WizardFunctionLibrary.GetEscapedUnicode(rawValue.Parameter.Unit), limitation.LowLimit.ValueText, limitation.HighLimit.ValueText, Devicei900.Basic.Motor.WizardFunctionLibrary.GetEscapedUnicode(rawValue.Parameter.Unit)));
                                        workerReport.ReportRtfLine(@"\par\tab\tab\b {0}\b0", string.Format(Resource.ParameterCorrectionWithUnitNote2, pair.Value.ResultObject.ValueText, Devicei900.Basic.Motor.WizardFunctionLibrary.GetEscapedUnicode(rawValue.Parameter.Unit)));
                                    }
                                }
                            }

                            // Sent once for every entry that reached this point, whether it was
                            // written, failed or corrected.
                            backgroundWorker.ReportProgress(percentageValue, workerReport);
                        }
                    }
                }
            }
            finally
            {
                communication.ResumeDataChange(false);
            }

            // The dictionary is returned in both cases, so callers can inspect every logged entry
            // even after a failure.
            if (anyParameterWriteFailed)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(parametersWritten, "At least one parameter value could not be set successfully.");
            }
            else
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(parametersWritten, null);
            }
        }

        /// <summary>
        /// Creates reports indicating the parameters which are not available and the corresponding indices.
        /// </summary>
        /// <param name="inputParameters">collection of parameters which are not available</param>
        /// <param name="report">report</param>
        private static void ReportErrorsAfterGettingInputParameters(IResult<IDictionary<ParameterId, IParameter>> inputParameters, WorkerReport report)
        {
            report.ReportRtfLine(@"\par \b {0}\b0\par", Resource.TheFollowingParametersAreNotAvailable);

            // report indices which are not available
            foreach (KeyValuePair<ParameterId, IParameter> pair in inputParameters.ResultObject)
            {
                // Only entries whose dictionary value is null are listed; parameters that were
                // resolved in the same result are not mentioned.
                if (null == pair.Value)
                {
                    report.ReportRtfLine(@"\par\tab\b {0}\b0", pair.Key.IdString);
                }
            }
        }

        /// <summary>
        /// Gets the initialization flags depending on current control mode.
        /// </summary>
        /// <param name="device">device object as database for reading control mode parameter</param>
        /// <param name="parameterManager">parameters manager for reading control mode parameter</param>
        /// <param name="parameterOffset">offset for identifying a parameter in a series of motor parameter sets</param>
        /// <returns>Returns the initialization flags</returns>
        private static InitializationFlags GetInitializationFlagsDependingOnControlMode(IDevice device, IIndexParameterManager parameterManager, int parameterOffset)
        {
            // The current and speed controller flags are always set, and the control mode can only
            // add flags to them.
            InitializationFlags initializationFlags = InitializationFlags.CurrentController | InitializationFlags.SpeedController;

            byte controlMode;
            try
            {
                // Reads the control mode at 0x2C00 plus Offset, subindex 0, directly from the
                // device.
                IIndexParameter controlModeParameter = parameterManager.GetIndexParameter(device, 0x2C00 + parameterOffset, 0);
                // Any exception from the lookup, the read or the conversion, including values
                // outside 0 to 255 for Convert.ToByte, ends in the catch.
                controlMode = Convert.ToByte(parameterManager.Read(controlModeParameter).ParameterValue.Value, CultureInfo.InvariantCulture);
            }
            catch
            {
                // Any failure falls back to mode 1, so the field oriented control flag is added
                // just as if 1 had been read.
                controlMode = 1;
            }

            // Modes 2 and 6 add all four pole position identification flags. Every other mode
            // except 1 keeps only the base flags; for example, mode 3 gives CurrentController |
            // SpeedController.
            if (2 == controlMode || 6 == controlMode)
            {
                initializationFlags |= InitializationFlags.PolePositionIdentificationSystem | InitializationFlags.PolePositionIdentificationVoltage | InitializationFlags.PolePositionIdentificationCurrent | InitializationFlags.PolePositionIdentificationEncoderAvailable;
            }

            // in IM case (pcontrol mode= 'VfControl') and field oriented control set IXC = 0
            if (1 == controlMode)
            {
                initializationFlags |= InitializationFlags.FieldOrientedControl;
            }

            return initializationFlags;
        }

        /// <summary>
        /// Creates next worker report for next step
        /// </summary>
        /// <param name="workerInput">worker input contains cultures, device, offset, strategy and recently selected motor</param>
        /// <returns>new report for next worker step</returns>
        private static WorkerReport CreateNewWorkerReport(WorkerInput workerInput)
        {
            // Fetches the device's description through the ILxdDescriptionManager service for the
            // report. The strategy, the selected motor and the device display name are passed to
            // the report unchanged.
            DorsaVo.LXDDevice lxd = SystemManager.GetService<Lanrovel.Services.Device.ILxdDescriptionManager>().GetLxd(workerInput.Device);
            return new WorkerReport(workerInput.MotorCommissioningStrategy, workerInput.RecentlySelectedMotor, lxd, workerInput.Device.DisplayName);
        }

        private static void ReportErrorTextFromStrategyMessage(WorkerReport report, object errorObject)
        {
            // Splits on line feeds only, and each line becomes its own indented RTF paragraph.
            string[] lines = errorObject.ToString().Split('\n');
            foreach (string message in lines)
            {
                if (string.Empty == message)
                {
                    // An empty line keeps the blank spacing as an indented empty paragraph.
                    report.ReportRtfLine(@"\par\tab", string.Empty);
                }
                else
                {
                    // Backslashes are doubled so that the text shows literally instead of being
                    // read as RTF control words, and the line is set in bold.
                    string errMessage = message.Replace("\\", "\\\\");
                    report.ReportRtfLine(@"\par\tab\b {0}\b0", errMessage);
                }
            }
        }
        #endregion
    }
}
