namespace Lanrovel.Safety.Events
{
    using System;
    using System.Collections.Generic;
    using Lanrovel.Safety.Adapters;
    using Lanrovel.Safety.Model;
    using Microsoft.Practices.Prism.Events;

    // The Prism events the safety editor's parts publish and subscribe through the shared
    // event aggregator. Where an event is published as its own payload, it carries the data.

    /// <summary>The user selected a parameter group.</summary>
    public class ParameterGroupChangedEvent : CompositePresentationEvent<IParameterGroup>
    {
    }

    /// <summary>A value of the parameter set changed; carries the new parameter set checksum.</summary>
    public class ParametersetChangedEvent : CompositePresentationEvent<Checksum>
    {
    }

    /// <summary>The connection state of the device changed.</summary>
    public class ConnectionStateChangedEvent : CompositePresentationEvent<ConnectionState>
    {
    }

    /// <summary>The safety option description was loaded; carries whether that succeeded.</summary>
    public class DescriptionLoadEvent : CompositePresentationEvent<bool>
    {
    }

    /// <summary>Muting started or stopped, so device functions are switched off or on.</summary>
    public class ToggleDeviceFunctionsOnMutingEvent : CompositePresentationEvent<EventArgs>
    {
    }

    /// <summary>The device aborted the prepare-muting command.</summary>
    public class PrepareMutingCommandAbortedEvent : CompositePresentationEvent<EventArgs>
    {
    }

    /// <summary>Muting is alive: its state and remaining time.</summary>
    public class MutingAliveEvent : CompositePresentationEvent<MutingAliveEventArgs>
    {
    }

    /// <summary>A parameter set transfer to or from the device ended.</summary>
    public class TransferCompletedEvent : CompositePresentationEvent<TransferEventArgs>
    {
    }

    /// <summary>The parameter set was reset to its defaults.</summary>
    public class ParametersetResetEvent : CompositePresentationEvent<ParametersetResetEvent>
    {
    }

    /// <summary>The parameter set on the device changed.</summary>
    public class DeviceParametersetChangedEvent : CompositePresentationEvent<DeviceParametersetChangedEvent>
    {
    }

    /// <summary>Parameters became relevant or irrelevant through the relations of the description.</summary>
    public class ParameterDisplayStatusChangedEvent : CompositePresentationEvent<ParameterDisplayStatusChangedEvent>
    {
        public ParameterDisplayStatusChangedEvent()
        {
        }

        public ParameterDisplayStatusChangedEvent(IEnumerable<ParameterDisplayState> displayStates)
        {
            this.DisplayStates = new List<ParameterDisplayState>(displayStates);
        }

        public IEnumerable<ParameterDisplayState> DisplayStates { get; private set; } = new ParameterDisplayState[0];
    }

    /// <summary>A plausibility check ended; carries whether the set is plausible and the errors.</summary>
    public class PlausibilityCheckEvent : CompositePresentationEvent<PlausibilityCheckEvent>
    {
        public PlausibilityCheckEvent()
        {
        }

        public PlausibilityCheckEvent(bool isPlausible, PlausibilityErrorCollection plausibilityMessages)
        {
            this.IsPlausible = isPlausible;
            this.PlausibilityMessages = plausibilityMessages;
        }

        public bool IsPlausible { get; private set; }

        public PlausibilityErrorCollection PlausibilityMessages { get; private set; }
    }

    /// <summary>The direction of a parameter set transfer; a download goes to the device.</summary>
    public enum TransferOperation
    {
        ToDevice,
        FromDevice,
        Download = ToDevice,
        Upload = FromDevice,
    }

    /// <summary>The outcome of a parameter set transfer.</summary>
    public class TransferEventArgs : EventArgs
    {
        public TransferEventArgs(bool result, TransferOperation operationType)
        {
            this.Result = result;
            this.OperationType = operationType;
        }

        /// <summary>A password error on a download asks the user whether to retry it.</summary>
        public TransferEventArgs(bool result, TransferOperation operationType, bool askForDownloadRetry)
            : this(result, operationType)
        {
            this.AskForDownloadRetry = askForDownloadRetry;
        }

        public bool Result { get; private set; }

        public TransferOperation OperationType { get; private set; }

        public bool AskForDownloadRetry { get; private set; }
    }

    /// <summary>The state of a running muting and the time it has left.</summary>
    public class MutingAliveEventArgs : EventArgs
    {
        public MutingAliveEventArgs(OperationResult result, MutingState currentMutingState, TimeSpan remainingTime)
        {
            this.Result = result;
            this.CurrentMutingState = currentMutingState;
            this.RemainingTime = remainingTime;
        }

        public OperationResult Result { get; private set; }

        public MutingState CurrentMutingState { get; private set; }

        public TimeSpan RemainingTime { get; private set; }
    }
}
