using System.Collections.Generic;

namespace Lanrovel.Setup.Frame.Contracts
{
    /// <summary>
    /// A package of the setup bundle: what was detected, and the state the setup asks for.
    /// </summary>
    public interface IPackage
    {
        string Id { get; }
        string DisplayName { get; }
        string Description { get; }
        string Version { get; }
        string PackageType { get; }
        long DownloadSize { get; }
        long PackageSize { get; }
        long InstalledSize { get; }
        PackageFlags Flags { get; }
        bool HasInstallCondition { get; }
        bool IsDone { get; }
        PackageStateType CurrentState { get; }
        RelatedOperationType RelatedOperation { get; }
        string RelatedVersion { get; }
        RequestStateType RequestedState { get; set; }
        IPackageSettings Settings { get; }
        IEnumerable<IFeature> Features { get; }
    }

    /// <summary>An MSI feature of a package.</summary>
    public interface IFeature
    {
        string FeatureId { get; }
        string PackageId { get; }
        IPackage Package { get; }
        string Title { get; }
        string Description { get; }
        FeatureStateType CurrentState { get; }
        FeatureStateType RequestedState { get; set; }
    }

    /// <summary>The setup's own settings of a package.</summary>
    public interface IPackageSettings
    {
        string MasterId { get; }
        string TranslationForId { get; }
        string IconFilepath { get; }
        PackageModeFlags Mode { get; }
        IEnumerable<ITranslation> FeatureTitles { get; }
    }

    /// <summary>A text by id, in the current UI culture.</summary>
    public interface ITranslation
    {
        string Id { get; }
        string Title { get; }
    }

    public interface IPrerequirement
    {
        string Id { get; }
        string DisplayName { get; }
    }

    /// <summary>Packages offered together under one name.</summary>
    public interface IInstallGroup
    {
        int Id { get; }
        string Name { get; }
        string Description { get; }
        InstallGroupType GroupType { get; }
        IEnumerable<IPackage> Packages { get; }
        bool IsSelected { get; set; }
    }

    /// <summary>The bundle's content as the setup sees it.</summary>
    public interface IBundle
    {
        string Id { get; }
        string SetupTitle { get; }
        RelatedOperationType Operation { get; }
        IEnumerable<IPackage> Packages { get; }
        IEnumerable<IInstallGroup> InstallGroups { get; }
        IEnumerable<IPrerequirement> Prerequirements { get; }
    }
}
