/*
 * Shows a set of warning sections as an add-in tab page. After construction, Initialize must be
 * called: it records the add-in description, sets the warning image and stacks one control per
 * warning section down the container panel. The Dispose override in the designer part later
 * disposes those section controls along with the form's components.
 */
#region Using directives

using System.Collections.Generic;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Information;
using Lanrovel.GUI.HelpManager;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.HelpManager;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.HelpManager;

using Lanrovel.Model.AddInManagement;
using Unity;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.AddInManagement;
using System.Drawing;

#endregion using directives

namespace Lanrovel.AddIn.Information
{
    [HelpContextTypeAttribute(HelpTargetContext.DesignViewPage)]
    [HelpDialogReferenceName("HI_00000031")]
    public partial class InformationControl : BasicDialogHelpControl, IAddInControl
    {
        public InformationControl()
        {
            InitializeComponent();
        }

        #region Properties
        #region IAddInControl implemenation

        /// <summary>
        /// Returns the control itself, so the host places this same instance and
        /// ReleaseAddInControl disposes it.
        /// </summary>
        public System.Windows.Forms.Control AddInControl => this;

        public IAddInControlDescription AddInControlDescription { get; private set; }

        #endregion IAddInControl implemenation

        #endregion Properties

        #region Methods

        #region IAddInControl implemenation

        public void OnShowAddInControl()
        {}

        public void OnHideAddInControl()
        {}

        #endregion IAddInControl implemenation

        public void Initialize(IAddInControlDescription addInControlDescription, IEnumerable<IWarningSection> warningSections) {
            AddInControlDescription = addInControlDescription;

            this.pictureBoxWarningImage.Image = CommonResources.ImageWarning;

            // Running top edge for the next section. Each control is placed at x 0 and this value,
            // then the value grows by its height. For example, heights 40 and 60 put the controls
            // at y 0 and 40, leaving y at 100. An empty sequence leaves the panel empty.
            int y = 0;

            foreach (var warningSection in warningSections) {
                var control = warningSection.CreateSectionControl();
                this.panelSectionContainer.Controls.Add(control);
                control.Location = new Point(0, y);
                y += control.Height;
            }
        }

        #endregion Methods
    }
}
