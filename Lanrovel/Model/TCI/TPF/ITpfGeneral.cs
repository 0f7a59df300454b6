namespace Lanrovel.Model.TCI.TPF
{
    /// <summary>
    /// The general section of a TPF file: the calling engineering system and its project.
    /// </summary>
    public interface ITpfGeneral
    {
        string CurrentLanguage { get; }

        string SelectedEntryPoint { get; }

        string BusCategory { get; }

        string DisplayNameEngineeringSystem { get; }

        string CommServerProgId { get; }

        string ProjectRelatedPath { get; }

        string PlcId { get; }

        string PlcName { get; }

        string SchemaPath { get; }
    }
}
