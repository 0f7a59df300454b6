namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// Identifies a parameter of a device: a code (<see cref="CodeId"/>) or an object index (<see cref="IndexId"/>).
    /// </summary>
    public abstract class ParameterId
    {
    }
}
