using Lanrovel.Services.Action;
using Lanrovel.Model.Action;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Engineering;

namespace Lanrovel.Gui.Action
{
    /// <summary>
    /// Button class for proper working with an action manager.
    /// </summary>
    /// <remarks>
    /// This control is very lige the DeviceOperationButton. But this control can be used to operate also other commands
    /// than device operations.
    /// This class is used for that case that the callback function of an action shall be invoked by this button and also
    /// the control of the buttons enabled/disabled state shall be controlled by the given action.
    /// This control can be bind to an action via the ActionName property. This feature might be used if the designer is used to design
    /// forms.
    /// This control has no properties to set the description, image or text for the button. This is done by
    /// the action attached to the button.
    /// </remarks>
    public class ActionButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// Stores a reference to the action which is associated with this button.
        /// </summary>
        private IAction action;

        /// <summary>
        /// Stores the name of the action.
        /// </summary>
        private string actionName;

        /// <summary>
        /// Stores a reference to the action manager.
        /// </summary>
        private IActionManager actionManager;

        /// <summary>
        /// Gets or sets the name of an action associated with this button.
        /// </summary>
        [Browsable(true)]
        [Description("Name of an action associated with the button.")]
        [Category("Action Management")]
        public string ActionName
        {
            get { return actionName; }
            set 
            {
                actionName = value;
                // Outside the designer this rebinds at once: the old action's handler is detached
                // and the new action is looked up. OnCreateControl binds again, detaching first,
                // so no handler is doubled.
                SetAction();
            }
        }

        /// <summary>
        /// Gets a reference to the <see cref="IAction">action</see> associated with this button.
        /// </summary>
        [Browsable(false)]
        public IAction Action
        {
            get { return action; }
        }

        /// <summary>
        /// This method is invoked when the button has been clicked. If an action is associated with this button, the callback of this action
        /// will be invoked.
        /// </summary>
        /// <param name="e">A reference to the event data.</param>
        protected override void OnClick(EventArgs e)
        {
            // With a bound action only the action runs. Click subscribers are raised only when no
            // action is bound.
            if (this.action != null)
            {
                this.action.Execute();
            }
            else
            {
                base.OnClick(e);
            }
        }

        /// <summary>
        /// Invoked when the control is created. 
        /// </summary>
        /// <remarks>
        /// Establishes the link to the action, if one has been specified by the <see cref="ActionName">action name property.</see>
        /// </remarks>
        protected override void OnCreateControl()
        {
            if (DesignMode)
            {
                return;
            }

            this.SetAction();
        }

        /// <summary>
        /// Called if the control has to be disposed of.
        /// </summary>
        /// <param name="disposing">True if the control has to be disposed of, false if only the base class shall be disposed of.</param>
        protected override void Dispose(bool disposing)
        {
            // The action's event holds a reference to this button. Detaching here stops the action
            // from updating a disposed control.
            if (this.action != null)
            {
                action.PropertyChanged -= this.action_PropertyChanged;
            }
            this.action = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets the action manager. Outside of the designer it is requested as a service on first use.
        /// </summary>
        private IActionManager ActionManager
        {
            get
            {
                if (!this.DesignMode)
                {
                    // The action manager has to be requested as a service, if not done before.
                    if (this.actionManager == null)
                    {
                        // The service is cached once found. A null result is requested again on
                        // the next read.
                        this.actionManager = SystemManager.GetService<IActionManager>();
                    }
                }
                return actionManager;
            }
        }

        /// <summary>
        /// This method is called by the OnCreateControl function and when the action name changes. The action which name is stored
        /// in <e>actionName</e> will be requested from the action manager and stored to the member variable action.
        /// </summary>
        private void SetAction()
        {
            if (DesignMode)
            {
                return;
            }

            // A combination of button and one action seems to be bind exclusively.
            // Otherwise a double invokation would happen.
            if (this.action != null)
            {
                action.PropertyChanged -= this.action_PropertyChanged;
            }
            this.action = null;

            // If Action name is not empty, we can assume an ok state.
            // Reference to the action manager must be existent.
            if (!String.IsNullOrEmpty(this.ActionName) && this.ActionManager != null)
            {
                // An unknown name leaves the button unbound, so clicks fall back to the Click
                // event and Enabled keeps its last value.
                this.action = this.ActionManager.Get(this.ActionName);
            }

            // Bind the action only if not null
            // If a valid reference to an action is present we can bind our members.
            if (this.action != null)
            {
                action.PropertyChanged += action_PropertyChanged;
                // Enabled is copied now and then kept in step by action_PropertyChanged. Text,
                // image and description are never taken from the action.
                this.Enabled = action.Enabled;
            }
        }

        /// <summary>
        /// This event method is called, whenever something of a linked action has been changed.
        /// </summary>
        /// <param name="sender">Reference to the action.</param>
        /// <param name="e">Event Parameter.</param>
        private void action_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Verify that we have the right action.
            if (this.action == null)
            {
                return;
            }
            // If the given sender is not the action stored, ignore the notification.
            if ((sender as IAction) != action)
            {
                // Notifications that still arrive from a previously bound action are dropped here.
                return;
            }
            // This matches ActionBarControl.EnabledNotifySymbol; every other property change is
            // ignored.
            if (e.PropertyName != "Enabled")
            {
                return;
            }
            this.Enabled = this.action.Enabled;
        }
    }
}
