namespace Lanrovel.Model.Action
{
    /// <summary>
    /// What a control registered at the action manager does: device operations (commissioning,
    /// service) need the device operation level.
    /// </summary>
    public enum ActionExecutionLevel
    {
        Normal,
        DeviceOperation,
    }
}
