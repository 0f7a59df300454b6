namespace Lanrovel.Services.Action
{
    using System;

    /// <summary>
    /// Tells of a change of the action manager's execution level.
    /// </summary>
    public class ActionManagerEventArgs : EventArgs
    {
    }
}
