namespace Lanrovel.Services.ApplicationController
{
    /// <summary>
    /// The frames the program runs in.
    /// </summary>
    public enum ApplicationFrames
    {
        Control,
        Wizard
    }
}
