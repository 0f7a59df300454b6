namespace Lanrovel.AddIn.Device9400.Logbook
{
    /// <summary>Handles the logbook reader's events.</summary>
    internal delegate void LogbookEventHandler(object sender, LogbookEventArgs e);
}
