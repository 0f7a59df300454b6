namespace Lanrovel.Model.AddInManagement
{
    /// <summary>
    /// Describes an add-in control the program asks an add-in for.
    /// </summary>
    public interface IAddInControlDescription
    {
    }
}
