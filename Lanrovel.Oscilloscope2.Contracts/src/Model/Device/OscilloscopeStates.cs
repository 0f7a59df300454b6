using System;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Device
{
    /// <summary>
    /// Describes the state of the oscilloscope device.
    /// </summary>
    [Flags]
	public enum OscilloscopeStates
	{
        /// <summary>
        /// Is ready to write the first sample value in the internal memory.
        /// </summary>
        Ready = 0,

        /// <summary>
        /// Recording process has been performed without any error.
        /// </summary>
        RecordingFinished = 1,

        /// <summary>
        /// Is recording.
        /// </summary>
        Recording = 2,
        
        /// <summary>
        /// Is recording and trigger has shown that trigger condition has been hold.
        /// </summary>
        Triggered = 4,

        /// <summary>
        /// State is canceled after the recording.
        /// </summary>
        Canceled = 8,

        /// <summary>
        /// can be used to indicate that the device is still busy reading back the recorded data from its memory 
        /// after recording. It is not a common DeviceState.
        /// </summary>
        ReadingMemory = 16,

        /// <summary>
        /// The data available in the memory is valid. This flag can change  its value during recording by an 
        /// internal trigger or other device depend event.
        /// </summary>
        DataValid = 32,
        
        /// <summary>
        /// Is in a defined error state.
        /// </summary>
        Error = 128,
        Idle = 64,
        Overflow = 256,
        Prepared = 512,
        UnknownState = 1024,
        NoGtbActive = 2048,
        // The spellings of the tools that name the same states.
        None = Ready,
        // The 8400 tool's recording done, with its data in memory: its presenter loads it as new data.
        Done = DataValid,
        IsNewData = DataValid,
        // The i-series tools' spellings: each tool's status bits map to distinct flags.
        Undefined = Ready,
        NotRecording = Ready,
        Armed = Prepared,
        RecordingInProgress = Prepared,
        Configured = Prepared,
        OscillogramHasNewData = Recording,
        DataLoss = Overflow,
        DataReady = DataValid,
        Failure = Error,
        CommunicationError = Error,
        Waiting = Idle,
        ReadyForUpload = Idle,
        ValidTriggerChannel = Triggered,
        HasBeenTriggered = Triggered
   }
}
