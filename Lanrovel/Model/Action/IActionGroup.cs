namespace Lanrovel.Model.Action
{
    using System.Collections.Generic;

    /// <summary>
    /// A named group of actions and further groups, shown as one tool bar.
    /// </summary>
    public interface IActionGroup
    {
        string Name { get; }

        IList<IActionGroup> Groups { get; }

        IList<IAction> Actions { get; }

        bool Visible { get; }

        /// <summary>
        /// Gets where the group's actions stand on a tool bar; <see cref="ActionGroupMembersType.None"/>
        /// groups are not shown.
        /// </summary>
        ActionGroupMembersType MembersType { get; }
    }
}
