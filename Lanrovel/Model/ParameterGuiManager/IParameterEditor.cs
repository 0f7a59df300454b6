namespace Lanrovel.Model.ParameterGuiManager
{
    /// <summary>
    /// An editor a parameter control opens for its parameter.
    /// </summary>
    public interface IParameterEditor
    {
    }
}
