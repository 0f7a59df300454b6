namespace Lanrovel.Model.Action
{
    /// <summary>
    /// Where an action group's actions stand on a tool bar.
    /// </summary>
    public enum ActionGroupMembersType
    {
        None,
        Left,
        Right,
    }
}
