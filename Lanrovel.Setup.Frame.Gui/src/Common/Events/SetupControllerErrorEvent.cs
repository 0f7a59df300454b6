/*
 * Declares Prism event-aggregator events that carry setup-controller notifications and GUI
 * lifecycle signals between parts of the GUI. The three GUI events carry no payload, while each
 * controller event carries one typed argument with error, license, log, progress or state data.
 */
using Prism.Events;
using Contracts = Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Gui.Common.Events
{
    public class GuiClosingEvent : PubSubEvent
    {

    }

    public class GuiLoadCompleteEvent : PubSubEvent
    {

    }

    public class GuiStartViewRequestEvent : PubSubEvent
    {

    }

    public class SetupControllerErrorEvent : PubSubEvent<Contracts.EventArguments.ControllerErrorEventArgs>
    {
    }

    public class SetupControllerLicenseEvent : PubSubEvent<Contracts.License.ILicenseInfo>
    {

    }
    public class SetupControllerLogEvent : PubSubEvent<Contracts.EventArguments.LogEventArgs>
    {

    }

    public class SetupControllerProgressEvent : PubSubEvent<Contracts.EventArguments.ProgressEventArgs>
    {

    }

    public class SetupControllerStateEvent : PubSubEvent<Contracts.EventArguments.StateChangedEventArgs>
    {
    }
}
