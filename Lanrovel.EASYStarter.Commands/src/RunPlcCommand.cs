/*
 * Sets the application state to Run through the inherited SetApplicationState, bound to F2.
 * Whether it is enabled is decided entirely by the base-class check, which the stop command
 * shares.
 */
using System.Windows.Forms;
using Lanrovel.Model.Device;

namespace Lanrovel.EASYStarter.Commands
{
    public class RunPlcCommand : OnlineCommandBase
    {
        public override string Text
        {
            get { return Properties.Resources.Run; }
        }

        public override string Tooltip
        {
            get { return Properties.Resources.RunTooltip; }
        }

        public override void Execute(object parameter)
        {
            SetApplicationState(Lanrovel.Model.Device.ApplicationState.Run);
        }

        public override bool CanExecute(object parameter)
        {
            return CanExecuteApplicationStateCommands();
        }

        public override Shortcut Shortcut
        {
            get
            {
                return Shortcut.F2;
            }
        }
    }
}
