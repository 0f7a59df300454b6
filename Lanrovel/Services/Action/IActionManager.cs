namespace Lanrovel.Services.Action
{
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Action;

    /// <summary>
    /// The program's actions and action groups, by name.
    /// </summary>
    [Service]
    public interface IActionManager
    {
        IAction Get(string name);

        IActionGroup GetGroup(string name);

        ActionManagerExecutionLevel ExecutionLevel { get; }

        event System.EventHandler<ActionManagerEventArgs> ExecutionLevelChanged;

        /// <summary>
        /// Registers a control that runs actions of the given level itself.
        /// </summary>
        void Register(Control control, ActionExecutionLevel executionLevel);
    }
}
