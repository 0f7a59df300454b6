namespace Lanrovel.Implementations.Actions
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Action;
    using Lanrovel.Services.Action;

    /// <summary>
    /// Keeps the program's actions and action groups by name, and the controls that run device
    /// operations themselves.
    /// </summary>
    [Component]
    public class ActionManager : IActionManager
    {
        private readonly Dictionary<string, IAction> actions = new Dictionary<string, IAction>(StringComparer.Ordinal);
        private readonly Dictionary<string, IActionGroup> groups = new Dictionary<string, IActionGroup>(StringComparer.Ordinal);
        private readonly Dictionary<Control, ActionExecutionLevel> controls = new Dictionary<Control, ActionExecutionLevel>();

        /// <summary>
        /// Gets the level the actions run at: the user's, as nothing in the program changes it.
        /// </summary>
        public ActionManagerExecutionLevel ExecutionLevel { get; } = ActionManagerExecutionLevel.User;

        /// <summary>
        /// Raised when the level changes, which nothing in the program does.
        /// </summary>
        public event EventHandler<ActionManagerEventArgs> ExecutionLevelChanged;

        /// <summary>
        /// Adds an action under its name; a later action of the same name replaces it.
        /// </summary>
        public void Add(IAction action)
        {
            this.actions[action.Name] = action;
        }

        /// <summary>
        /// Adds a group under its name, with the actions of it and its subgroups.
        /// </summary>
        public void AddGroup(IActionGroup group)
        {
            this.groups[group.Name] = group;
            foreach (var action in group.Actions)
            {
                this.Add(action);
            }

            foreach (var subGroup in group.Groups)
            {
                this.AddGroup(subGroup);
            }
        }

        public IAction Get(string name)
        {
            return name != null && this.actions.TryGetValue(name, out var action) ? action : null;
        }

        public IActionGroup GetGroup(string name)
        {
            return name != null && this.groups.TryGetValue(name, out var group) ? group : null;
        }

        public void Register(Control control, ActionExecutionLevel executionLevel)
        {
            this.controls[control] = executionLevel;
            control.Disposed += (sender, e) => this.controls.Remove(control);
        }
    }
}
