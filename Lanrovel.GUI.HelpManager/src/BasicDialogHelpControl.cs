/*
 * Routes dialog help requests to the help service that SystemManager returns, passing the control
 * itself and its stored help provider. The constructor wires the HelpRequested handler, and both
 * that handler and CallDialogHelp go through CallHelp, which returns false when no IHelpChmFiles
 * service is available.
 */
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.HelpManager;
using Lanrovel.Services.HelpManager;

namespace Lanrovel.GUI.HelpManager
{
    [HelpDialogReferenceName("BasicDialogHelpControl")]
    [HelpContextType(HelpTargetContext.Dialog)]
    [System.CLSCompliant(true)]
    public class BasicDialogHelpControl : UserControl
    {
        private IHelpProvider helpProvider;

        protected BasicDialogHelpControl() : base()
        {
            HelpRequested += new HelpEventHandler(this.BasicDialogHelpControlHelpRequested);
        }

        public bool CallDialogHelp()
        {
            return this.CallHelp();
        }

        public virtual IHelpProvider HelpProvider
        {
            get
            { 
                return helpProvider;
            }

            set
            {
                // Null assignments are ignored, so once a provider is set it cannot be cleared
                // back to null.
                if (value != null)
                {
                    helpProvider = value;
                }
            }
        }

        protected void BasicDialogHelpControlHelpRequested(object sender, HelpEventArgs helpEvent)
        {
            // In case the Help Procedure was entered by pressing the F1-key the ModifierKeys property is 0.
            // This means no extra window will be displayed (e.g. the tooltip of the control).
            if (ModifierKeys != Keys.None)
            {
                return;
            }

            if (this.CallHelp())
            {
                // Handled stays false when help was not shown, so WinForms passes the request on
                // to the parent control.
                helpEvent.Handled = true;
            }
        }

        private bool CallHelp()
        {
            IHelpChmFiles chmMgmt = SystemManager.GetService<IHelpChmFiles>();
            if (chmMgmt == null)
            {
                return false;
            }

            // HelpProvider is still null here if it was never assigned.
            return chmMgmt.ShowDialogHelp(this, HelpProvider);
        }
    }
}
