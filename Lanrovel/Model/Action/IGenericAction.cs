namespace Lanrovel.Model.Action
{
    using System;

    /// <summary>
    /// An action whose running and enabling are given by the page that shows it while it is shown (for example, a
    /// tab's "apply factory setting").
    /// </summary>
    public interface IGenericAction : IAction
    {
        Action<IAction> ExecuteImplementation { get; set; }

        new bool Enabled { get; set; }
    }
}
