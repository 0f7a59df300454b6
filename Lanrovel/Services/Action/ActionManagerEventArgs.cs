namespace Lanrovel.Services.Action
{
    using System;

    /// <summary>
    /// Tells the action manager's listeners that its execution level has changed.
    /// </summary>
    public class ActionManagerEventArgs : EventArgs
    {
    }
}
