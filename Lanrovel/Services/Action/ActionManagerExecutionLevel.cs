namespace Lanrovel.Services.Action
{
    /// <summary>
    /// How the program runs its actions: interactively, with a user to ask.
    /// </summary>
    public enum ActionManagerExecutionLevel
    {
        Interactive
    }
}
