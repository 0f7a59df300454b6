namespace Lanrovel.Commands.PackageManagement;

/// <summary>
/// How a package of the new dictionary differs from the old one.
/// </summary>
public enum CompareResult
{
    Add,
    Update
}
