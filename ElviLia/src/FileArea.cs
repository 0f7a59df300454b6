namespace ElviLia
{
    /// <summary>
    /// The areas of a package: the archive root and its Load, Safety and Description folders.
    /// </summary>
    public enum FileArea
    {
        Archive,
        Load,
        Safety,
        Description,
        Shared,
        Symbol,
        Image,
        Passive,
        FirmwareArea,
        None,
        LanrovelPrivate,
        ApplicationParameters,
        ModuleParameters,
        Firmware,
        Internal,
        DriveProfile,
        Custom,
        File,
    }
}
