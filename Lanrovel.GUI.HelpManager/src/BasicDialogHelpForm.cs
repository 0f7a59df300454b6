using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.HelpManager;
using Lanrovel.Services.HelpManager;

namespace Lanrovel.GUI.HelpManager
{
    /// <summary>
    /// Base form for dialogs whose F1 help opens a dialog topic through the help service.
    /// </summary>
    [HelpDialogReferenceName("BasicDialogHelpForm")]
    [HelpContextType(HelpTargetContext.Dialog)]
    [System.CLSCompliant(true)]
    public class BasicDialogHelpForm : Form
    {
        protected IHelpProvider helpProviderVar;

        protected BasicDialogHelpForm() : base()
        {
            HelpRequested += new HelpEventHandler(this.BasicDialogHelpControlHelpRequested);
        }

        public virtual IHelpProvider HelpProvider
        {
            get
            {
                return helpProviderVar;
            }

            set
            {
                // A null value is ignored, so once a provider is set it can be replaced but never
                // cleared.
                if (value != null)
                {
                    helpProviderVar = value;
                }
            }
        }

        public void BasicDialogHelpControlHelpRequested(object sender, HelpEventArgs helpEvent)
        {
            // In case the Help Procedure was entered by pressing the F1-key the ModifierKeys property is 0.
            // This means no extra window will be displayed (e.g. the tooltip of the control).
            if (ModifierKeys != Keys.None)
            {
                return;
            }

            // With no help service registered the event stays unhandled, leaving default help
            // processing to run.
            IHelpChmFiles chmMgmt = SystemManager.GetService<IHelpChmFiles>();
            if (chmMgmt == null)
            {
                return;
            }

            if (chmMgmt.ShowDialogHelp(this, HelpProvider))
            {
                // Marked handled only when a topic was actually shown.
                helpEvent.Handled = true;
            }
        }
    }
}
