namespace Lanrovel.Model.DeviceApplication
{
    /// <summary>
    /// The kind of a file embedded in a device application, which decides the area it is stored in.
    /// </summary>
    public enum FileType
    {
        Binary,
        Data,
        Symbols,
        Documents,
        ParameterFile,
        ParameterSet,
        Safety,
        ModuleParameterFile,
        FirmwareFile,
        Internal,
        DriveProfile,
        Custom,
        PasswordFile,
        // A device description stored with the application (the i900's technology application description).
        Description,

        Parameterset = ParameterSet,
        // The 9400 add-in's names for the files stored beside the internal ones (the custom area).
        External = Custom,
        User = Custom,
        // The application-data provider's name for the application's own files (the passive area, beside its passwords).
        AbstractFile = Binary,
    }
}
