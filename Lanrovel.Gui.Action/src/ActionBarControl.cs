using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Model.Action;
using Lanrovel.Services.Action;
using Lanrovel.Engineering;
using Unity;

namespace Lanrovel.Gui.Action
{
    /// <summary>
    /// A control which represents an action bar or toolbar in which actions of a given <see cref="ActionGroup">action group</see>
    /// are displayed. For each group member of the <see cref="ActionGroup">action group</see> a separate group might be created
    /// which will be separated from each other by an according device, like a <see cref="ToolStripSeparator">separator</see>.
    /// For each action a <see cref="ToolStripButton">tool strip button</see> with according text, tool tip and icon is created.
    /// If an action has been defined as a <see cref="CompositeAction">composite action</see> a <see cref="ToolStripSplitButton">split button</see>
    /// with the according action as its <see cref="ToolStripButton.Tag">tag</see> and an appropriate drop down menu will be 
    /// created.
    /// </summary>
    public class ActionBarControl : UserControl
    {
        /// <summary>
        /// Name of notification symbol triggered when the text of an action has changed.
        /// </summary>
        public const string TextNotifySymbol = "Text";

        /// <summary>
        /// Name of notification symbol triggered when the description of an action has changed.
        /// </summary>
        public const string DescriptionNotifySymbol = "Description";

        /// <summary>
        /// Name of notification symbol triggered when the enabled state of an action has changed.
        /// </summary>
        public const string EnabledNotifySymbol = "Enabled";

        /// <summary>
        /// Name of notification symbol triggered when the state of an action has changed.
        /// <para>
        /// This symbol is <b>only</b> triggered if the action is an <see cref="ICheckableAction"> checkable action</see>
        /// </para>
        /// </summary>
        public const string CheckedNotifySymbol = "Checked";

        /// <summary>
        /// Name of notification symbol triggered when the visible state of an action has changed.
        /// </summary>
        public const string VisibleNotifySymbol = "Visible";

        /// <summary>
        /// Name of notification symbol triggered when the icon of an action has changed.
        /// </summary>
        public const string ImageNotifySymbol = "Image";

        /// <summary>
        /// Name of notification symbol triggered when the execution callback of an action has changed.
        /// </summary>
        public const string ExecuteImplementationNotifySymbol = "ExecuteImplementation";

        /// <summary>
        /// Name of notification symbol triggered when the tag associated with an action has changed.
        /// </summary>
        /// <remarks>
        /// If the action is realized by a <see cref="ToolStripSplitButton">split button</see>, the tag of the action
        /// denotes the <see cref="ToolStripSplitButton"/>.
        /// </remarks>
        public const string TagNotifySymbol = "Tag";

        /// <summary>
        /// Name of notification symbol triggered when the collection of actions has changed.
        /// <para>
        /// This symbol is <b>only</b> triggered if the action is a <see cref="ICompositeAction">composite action</see>.
        /// </para>
        /// </summary>
        public const string ActionsNotifySymbol = "Actions";

        /// <summary>
        /// Stores a reference to the action manager
        /// </summary>
        private IActionManager actionManager;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The tool strip which holds the items of the action bar.
        /// </summary>
        private System.Windows.Forms.ToolStrip ToolStrip;

        /// <summary>
        /// Backing store for the <see cref="ActionGroup">action group</see>.
        /// </summary>
        private readonly List<IAction> actions = new List<IAction>();

        /// <summary>
        /// Constructor.
        /// </summary>
        public ActionBarControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets a reference to the <see cref="IActionManager">action manager</see> service
        /// </summary>
        [Dependency]
        public IActionManager ActionManager
        {
            // Services are injected lazily on first read. Until SystemManager is initialized, no
            // injection happens and the getter returns whatever was set, which may be null.
            get
            {
                if (actionManager == null && SystemManager.IsInitialized)
                {
                    SystemManager.InjectServices(this);
                }

                return actionManager;
            }
            set
            {
                this.actionManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the action group which provides the actions to display in this control.
        /// </summary>
        [DefaultValue("Toolbar")]
        [Description("The name of the action group which is the base of the items of the action bar.")]
        public string ActionGroupName { get; set; }

        /// <summary>
        /// Updates the view to reflect the actions provided by the action group specified by the <see cref="ActionGroupName">name of the action group</see>
        /// </summary>
        public void UpdateView()
        {
            // Clear previously added actions
            Clear();
           
            // We can not do anything if the action group is not defined.
            IActionGroup rootActionGroup = this.ActionManager.GetGroup(ActionGroupName);
            if (rootActionGroup == null)
            {
                return;
            }
            
            // add all actions by going through all action groups and their actions.
            int numOfRelevantGroups = rootActionGroup.Groups.Count;
            // This counts the groups whose MembersType is None. It starts at the total and loses
            // one for every other type. With groups None, None, Right, None the count starts at 3.
            foreach (IActionGroup actionGroup in rootActionGroup.Groups)
            {
                if (actionGroup.MembersType != ActionGroupMembersType.None)
                {
                    numOfRelevantGroups --;
                }
            }
            foreach (IActionGroup actionGroup in rootActionGroup.Groups)
            {
                // The count drops for every group, visible or not, before the check. In the
                // example above a separator follows group 1 (2 left) and group 2 (1 left). Group 3
                // is Right, and group 4 is at -1.
                numOfRelevantGroups--; 
                // Hidden or empty groups add no items, yet they still use up one step of the
                // count.
                if (actionGroup.Visible && actionGroup.Actions.Count > 0)
                {                
                    foreach (IAction action in actionGroup.Actions)
                    {
                        // Right-type groups go to the right end of the strip. Every other type,
                        // None included, aligns left.
                        Add(action, actionGroup.MembersType == ActionGroupMembersType.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left);
                    }
                    if (numOfRelevantGroups > 0 && actionGroup.MembersType != ActionGroupMembersType.Right)
                    {
                        AddSeparator();
                    }
                }
            }

            // finally ensure that the user control and all its added children are visible
            // in case that the action group of this action bar is not defined, the action bar
            // will hide from the Gui.
            Visible = rootActionGroup.Visible;
        }

        /// <summary>
        /// Clears all items from the tool strip.
        /// </summary>
        public void Clear()
        {
            // Remove the handlers for all actions.
            foreach (IAction action in actions.ToArray())
            {
                // Remove deletes from actions, so the loop walks an array copy. Enumerating the
                // list itself while it shrinks would throw InvalidOperationException.
                Remove(action);
            }

            // Remove the handlers for all tool strip items.
            foreach (ToolStripItem toolStripItem in ToolStrip.Items)
            {
                // Split buttons run their action through ButtonClick and their menu entries
                // through MenuItem_Click, so both must be detached. Plain Click is detached for
                // all other items.
                var toolStripSplitButton = toolStripItem as ToolStripSplitButton;
                if (toolStripSplitButton != null)
                {
                    toolStripSplitButton.ButtonClick -= ToolStripButton_Click;

                    foreach (ToolStripItem menuItem in toolStripSplitButton.DropDownItems)
                    {
                        menuItem.Click -= MenuItem_Click;
                    }
                    continue;
                }

                toolStripItem.Click -= ToolStripButton_Click;
            }

            // This also drops the separators from AddSeparator, which have no action and are never
            // matched by Remove.
            ToolStrip.Items.Clear();
        }

        /// <summary>
        /// Adds a <see cref="ToolStripButton">button</see> to the <see cref="ToolStrip">tool strip</see> of this control. The button
        /// will be linked with the given <see cref="action"/>, so that when it is clicked the action will be executed. In addition it
        /// will allow to change its enabled and visibility state among other visual attributes according to the state of the linked 
        /// <see cref="IAction">action</see>.
        /// </summary>
        /// <param name="action">The reference to the action.</param>
        /// <param name="alignment">The <see cref="ToolStripItemAlignment">alignment</see> of the item inside of the <see cref="ToolStrip">tool strip</see>&gt; of this control.</param>
        private void Add(IAction action, ToolStripItemAlignment alignment)
        {
            // ensure uniqueness
            if (actions.Contains(action))
            {
                // Items are found by reference through their Tag, so one action instance may own
                // only one item. An action listed in two groups of the root makes UpdateView throw
                // here.
                throw new ArgumentException("Action instance has already been added.");
            }
            actions.Add(action);

            var compositeAction = action as ICompositeAction; // will be null if not suitable

            // A composite with its own execution gets a split button: the main part runs the
            // action and the arrow opens the menu. Without one, a drop-down button opens the menu
            // from its whole surface and has no click handler.
            if (compositeAction != null)
            {
                ToolStripItem toolStripItem;

                // create the split button or drop down button and configure it to reference the given action
                if (action.IsExecuteDefined)
                {
                    // The button shows only the image when an icon exists, otherwise text. A
                    // composite with neither text nor icon gets no margin.
                    toolStripItem = new ToolStripSplitButton(action.Text, action.Image)
                    {
                        Enabled = action.Enabled,
                        ToolTipText = action.Description,
                        Visible = action.Visible,
                        DisplayStyle = action.Image != null
                                           ? ToolStripItemDisplayStyle.Image
                                           : ToolStripItemDisplayStyle.Text,
                        Margin = String.IsNullOrEmpty(action.Text) && action.Image == null ? new Padding(0, 0, 0, 0) : new Padding(0, 1, 4, 4),
                        Tag = action
                    };
                    ((ToolStripSplitButton)toolStripItem).ButtonClick += ToolStripButton_Click;
                }
                else
                {
                    toolStripItem = new ToolStripDropDownButton(action.Text, action.Image)
                    {
                        Enabled = action.Enabled,
                        ToolTipText = action.Description,
                        Visible = action.Visible,
                        DisplayStyle = action.Image != null
                                           ? ToolStripItemDisplayStyle.Image
                                           : ToolStripItemDisplayStyle.Text,
                        Margin = String.IsNullOrEmpty(action.Text) && action.Image == null ? new Padding(0, 0, 0, 0) : new Padding(0, 1, 4, 4),
                        Tag = action
                    };                    
                }
                // The item has to be in ToolStrip.Items before UpdateMenuItems runs below, because
                // that method finds it by searching those items.
                toolStripItem.Alignment = alignment;

                // use this only if we can check for execution implementation and have something to update.
                var genericAction = compositeAction as IGenericCompositeAction;
                // A composite whose execution is already set keeps it. Otherwise
                // ExecuteGenericComposite is installed, and the item goes into the action's Tag
                // because the item's Tag already holds the action. Notifications raised by these
                // assignments are not seen here, as the handler is attached only at the end of
                // Add.
                if (genericAction != null && genericAction.ExecuteImplementation == null)
                {
                    genericAction.ExecuteImplementation = ExecuteGenericComposite;
                    // lets hold the tool strip item in the Tag property of the action,
                    // because the Tag property of the item is already used for the action.
                    genericAction.Tag = toolStripItem;
                }

                // add it to the tool strip control.
                ToolStrip.Items.Add(toolStripItem);
                
                // add all the available actions as menu items of the drop down button.    
                UpdateMenuItems(compositeAction);
            }
            else
            {
                // create the button
                var newButton = new ToolStripButton(action.Text, action.Image, ToolStripButton_Click)
                                    {
                                        Enabled = action.Enabled,
                                        ToolTipText = action.Description,
                                        Visible = action.Visible,
                                        DisplayStyle = ToolStripItemDisplayStyle.Image,
                                        Margin = new Padding(0, 1, 4, 4),
                                        Tag = action,
                                        Alignment = alignment
                                    };

                // add it to the tool strip control.
                ToolStrip.Items.Add(newButton);
            }

            // install action  and button and button event handler
            action.PropertyChanged += Action_PropertyChanged;
        }

        /// <summary>
        /// Separators carry no Tag, so FindToolStripItem never returns them. Only Items.Clear in
        /// Clear removes them.
        /// </summary>
        private void AddSeparator()
        { 
            ToolStrip.Items.Add(new ToolStripSeparator());
        }

        /// <summary>
        /// Removes all items associated with a given action from the <see cref="ToolStrip">tool strip</see> of this component
        /// and removes the notification handlers from the action.
        /// </summary>
        /// <param name="action">The action</param>
        private void Remove(IAction action)
        {
            if (action == null)
            {
                return;
            }
            // The handler is detached before the item lookup, so it is released even when no item
            // belongs to the action.
            actions.Remove(action);
            action.PropertyChanged -= Action_PropertyChanged;
            var button = FindToolStripItem(action);
            if (button == null)
            {
                return;
            }
            button.Click -= ToolStripButton_Click;
            ToolStrip.Items.Remove(button);
        }
        

        /// <summary>
        /// Finds the <see cref="ToolStripItem">tool strip entity</see> associated with the given action. The method searches
        /// the items of the tool strip and their drop down items.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <returns>A reference to the item, or null if no corresponding item exists.</returns>
        private ToolStripItem FindToolStripItem(IAction action)
        {
            // Tags are compared by reference, and the first match wins. Top-level items are
            // checked first, then one level of drop-down entries; deeper entries are not searched.
            foreach (ToolStripItem toolStripItem in ToolStrip.Items)
            {
                if (toolStripItem.Tag == action)
                {
                    return toolStripItem;
                }
                var toolStripDropDownItem = toolStripItem as ToolStripDropDownItem;
                if (toolStripDropDownItem != null)
                {
                    foreach (ToolStripItem compositeItem in toolStripDropDownItem.DropDownItems)
                    {
                        if (compositeItem.Tag == action)
                        {
                            return compositeItem;                            
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Updates the menu items of the given composite action.
        /// </summary>
        /// <param name="action">The composite action.</param>
        private void UpdateMenuItems(ICompositeAction action)
        {
            // Null arrives when the Actions notification comes from an action that is not a
            // composite.
            if (action == null)
            {
                return;
            }

            // This branch and the drop-down branch below do the same work. Neither item type
            // derives from the other, so at most one runs, and a change to one must be repeated in
            // the other.
            var toolStripItemOfType = FindToolStripItem(action) as ToolStripSplitButton;
            if (toolStripItemOfType != null)
            {
                // Remove the notification handlers from all actions
                foreach (IAction menuAction in toolStripItemOfType.DropDownItems.Cast<ToolStripItem>().Select(menuItem => menuItem.Tag).OfType<IAction>())
                {
                    menuAction.PropertyChanged -= Action_PropertyChanged;
                }

                // clear the drop down list
                toolStripItemOfType.DropDownItems.Clear();

                // add items for each action in the action list.
                foreach (IAction menuAction in action.Actions)
                {
                    ToolStripItem menuItem;
                    // A menu action whose text is a single hyphen becomes a separator. It still
                    // holds its action in Tag and is subscribed, so later changes reach it, but it
                    // raises no click.
                    if (menuAction.Text == "-")
                    {
                        // create a separator tool strip menu item
                        menuItem = new ToolStripSeparator { Tag = menuAction };
                    }
                    else
                    {
                        // create a tool strip menu item
                        menuItem = new ToolStripMenuItem(menuAction.Text, menuAction.Image,
                                                         MenuItem_Click)
                                       {
                                           Enabled = menuAction.Enabled,
                                           ToolTipText = action.Description,
                                           Visible = menuAction.Visible,
                                           Checked = menuAction.Checked,
                                           ImageScaling = ToolStripItemImageScaling.None,
                                           Margin = new Padding(0, 0, 0, 0),
                                           Tag = menuAction
                                       };
                    }
                    // Add notification handlers to the action
                    menuAction.PropertyChanged += Action_PropertyChanged;
                   
                    // Handlers of the previous entries were detached above, so repeated rebuilds
                    // do not stack subscriptions on the same action.
                    toolStripItemOfType.DropDownItems.Add(menuItem);
                }
            }

            var toolStripDropDownButton = FindToolStripItem(action) as ToolStripDropDownButton;
            if (toolStripDropDownButton != null)
            {
                // Remove the notification handlers from all actions
                foreach (IAction menuAction in toolStripDropDownButton.DropDownItems.Cast<ToolStripItem>().Select(menuItem => menuItem.Tag).OfType<IAction>())
                {
                    menuAction.PropertyChanged -= Action_PropertyChanged;
                }

                // clear the drop down list
                toolStripDropDownButton.DropDownItems.Clear();

                // add items for each action in the action list.
                foreach (IAction menuAction in action.Actions)
                {
                    ToolStripItem menuItem;
                    if (menuAction.Text == "-")
                    {
                        // create a separator tool strip menu item
                        menuItem = new ToolStripSeparator { Tag = menuAction };
                    }
                    else
                    {
                        // create a tool strip menu item
                        menuItem = new ToolStripMenuItem(menuAction.Text, menuAction.Image, MenuItem_Click)
                        {
                            Enabled = menuAction.Enabled,
                            ToolTipText = action.Description,
                            Visible = menuAction.Visible,
                            Checked = menuAction.Checked,
                            ImageScaling = ToolStripItemImageScaling.None,
                            Margin = new Padding(0, 0, 0, 0),
                            Tag = menuAction
                        };
                    }
                    // Add notification handlers to the action
                    menuAction.PropertyChanged += Action_PropertyChanged;

                    toolStripDropDownButton.DropDownItems.Add(menuItem);
                }
            }
        }

        /// <summary>
        /// Invoked if a property of an action has changed.
        /// </summary>
        /// <param name="sender">The action which property has changed.</param>
        /// <param name="e">A reference to the event data.</param>
        private void Action_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IAction action = sender as IAction;
            if (action == null)
            {
                return;
            }
            // Find out which menu item we have to modify.

            ToolStripItem button = FindToolStripItem(action);
            // Actions whose item has been removed, for example by a menu rebuild, are ignored. The
            // assignments below touch Windows Forms items directly, so notifications must arrive
            // on the UI thread.
            if (button == null)
            {
                return;
            }

            // Modify the item according to the changes in the action
            switch (e.PropertyName)
            {
                // Property names not listed here, such as ExecuteImplementation and Tag, change
                // nothing.
                case TextNotifySymbol:
                    button.Text = action.Text;
                    break;

                case EnabledNotifySymbol:
                    button.Enabled = action.Enabled;
                    break;

                // Only menu entries show a check mark. A Checked change on a top-level button has
                // no visible effect.
                case CheckedNotifySymbol:
                    var menuItem = button as ToolStripMenuItem;
                    if (menuItem != null)
                    {
                        menuItem.Checked = action.Checked;
                    }
                    break;

                case DescriptionNotifySymbol:
                    button.ToolTipText = action.Description;
                    break;

                // DisplayStyle and Margin chosen in Add are not recomputed, so a composite created
                // without an icon keeps showing its text.
                case ImageNotifySymbol:
                    button.Image = action.Image;
                    break;

                case VisibleNotifySymbol:
                    button.Visible = action.Visible;
                    break;

                // This rebuilds the whole drop-down of the composite, reading each entry's state
                // afresh from its action.
                case ActionsNotifySymbol:
                    UpdateMenuItems(action as ICompositeAction);
                    break;
            }
        }

        /// <summary>
        /// Plain buttons share this handler through Click, and split buttons through ButtonClick;
        /// both keep their action in Tag. Items without an IAction tag do nothing.
        /// </summary>
        private static void ToolStripButton_Click(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            if (menuItem == null)
            {
                return;
            }
            IAction action = menuItem.Tag as IAction;
            if (action == null)
            {
                return;
            }

            action.Execute();
        }

        /// <summary>
        /// Only ToolStripMenuItem entries are wired here, so separator entries never raise it.
        /// </summary>
        private static void MenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                return;
            }
            IAction action = menuItem.Tag as IAction;
            if (action == null)
            {
                return;
            }

            action.Execute();
        }

        private void ExecuteGenericComposite(IAction action)
        {
            // This does nothing unless the action's Tag holds a ToolStripSplitButton.
            var compositeButton = action.Tag as ToolStripSplitButton;
            if (compositeButton != null)
            {
                // The coordinates are relative to this control, so the menu opens at its top-left
                // corner rather than under the split button.
                compositeButton.DropDown.Show(this, 0, 0);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ActionBarControl));
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.SuspendLayout();
            // 
            // ToolStrip
            // 
            this.ToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.ToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.ToolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this.ToolStrip, "ToolStrip");
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.RenderMode = ToolStripRenderMode.System;
            // 
            // ActionBarControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.ToolStrip);
            this.Name = "ActionBarControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
