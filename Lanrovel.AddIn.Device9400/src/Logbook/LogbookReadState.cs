namespace Lanrovel.AddIn.Device9400.Logbook
{
    /// <summary>The state of the logbook reader.</summary>
    internal enum LogbookReadState
    {
        Ready,
        Reading,
        Done,
        Canceled,
        Error
    }
}
