namespace Lanrovel.Datalogger.Contracts.Model.Application
{
    #region Delegates

    /// <summary>
    /// Delegate of ElementEventHandler
    /// </summary>
    public delegate void ElementEventHandler();

    /// <summary>
    /// Delegate with one argument
    /// </summary>
    /// <typeparam name="T1">Type of the argument</typeparam>
    /// <param name="arg">input argument</param>
    public delegate void ElementEventHandler<T1>(T1 arg);

    /// <summary>
    /// Delegate with two arguments
    /// </summary>
    /// <typeparam name="T1">First argument</typeparam>
    /// <typeparam name="T2">Second argument</typeparam>
    /// <param name="arg1">First argument</param>
    /// <param name="arg2">Second argument</param>
    public delegate void ElementEventHandler<T1, T2>(T1 arg1, T2 arg2);

    #endregion
}
