/*
 * Turns one configured element into a Windows Forms control. Prepare creates the control through
 * the subclass, then runs fixed steps for image, size, parameter, location, text and read-only
 * mode, followed by an optional extra step. Subclasses override only the steps they need. The
 * other steps do nothing, except location, which every control receives from the element.
 */
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Model.CustomTabs;

namespace Lanrovel.Implementations.CustomTabs
{
    abstract class UIElementMaker
    {
        #region Members

        /// <summary>
        /// Required CustomTabUIElement instance to construct the UI.
        /// </summary>
        private CustomTabUIElement uiElement;

        /// <summary>
        /// Indicates whether the miscellaneous step has to be run while preparing the control.
        /// </summary>
        private bool isMiscStepRequired;

        #endregion

        #region Public Methods

        /// <summary>
        /// The flag fixes at construction whether Prepare runs MiscStep.
        /// </summary>
        public UIElementMaker(CustomTabUIElement uiElement, bool miscStepRequired)
        {
            this.uiElement = uiElement;
            this.isMiscStepRequired = miscStepRequired;
        }

        public Control Prepare()
        {
            // The steps run in this order on every call, each time on a newly created control.
            Control uiControl = CreateControl();
            SetImage(uiControl);
            SetSize(uiControl);
            SetParameter(uiControl);
            SetLocation(uiControl);
            SetText(uiControl);
            SetReadOnlyMode(uiControl);

            // MiscStep runs last, so it sees a control that already has its size, location and
            // other settings.
            if (this.isMiscStepRequired)
            {
                MiscStep(uiControl);
            }

            return uiControl;
        }

        #endregion

        #region Protected Methods

        public CustomTabUIElement UIElement
        {
            get { return this.uiElement; }
        }

        protected virtual void SetLocation(Control c)
        {
            // The element's X and Y values are used as pixel coordinates within the parent panel.
            c.Location = new Point(UIElement.Location.XLocation, UIElement.Location.YLocation);
        }

        protected virtual void SetImage(Control c)
        { }

        protected virtual void SetSize(Control c)
        { }

        protected virtual void SetParameter(Control c)
        { }

        protected virtual void SetText(Control c)
        { }

        protected virtual void SetReadOnlyMode(Control c)
        {
            
        }

        protected virtual void MiscStep(Control c)
        { }

        #endregion

        #region Abstract Method

        protected abstract Control CreateControl();

        #endregion
    }
}
