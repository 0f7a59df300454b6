namespace Lanrovel.Model.Action
{
    using System;

    /// <summary>
    /// A composite action whose running is given by the control that shows it (for example,
    /// opening its menu).
    /// </summary>
    public interface IGenericCompositeAction : ICompositeAction
    {
        Action<IAction> ExecuteImplementation { get; set; }

        new object Tag { get; set; }
    }
}
