namespace Lanrovel.Model.Action
{
    using System.Collections.Generic;

    /// <summary>
    /// An action with a menu of further actions.
    /// </summary>
    public interface ICompositeAction : IAction
    {
        IList<IAction> Actions { get; }
    }
}
