namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The outcome of importing a file into a package: imported, skipped (the package is up to
    /// date), failed or cancelled. The strategies name the same outcomes in several words, which
    /// are the same values here.
    /// </summary>
    public enum ImportResult
    {
        ImportComplete,
        ImportSkipped,
        Failed,
        Cancelled,
        Success = ImportComplete,
        Added = ImportComplete,
        Completed = ImportComplete,
        FileCreated = ImportComplete,
        Ok = ImportComplete,
        UpToDate = ImportSkipped,
        Unchanged = ImportSkipped,
        Nothing = ImportSkipped,
        Fail = Failed,
        Error = Failed,
        Invalid = Failed,
        // The application-data provider's names: a package already imported, and a failed import.
        Updated = ImportSkipped,
        ImportFailed = Failed
    }
}
