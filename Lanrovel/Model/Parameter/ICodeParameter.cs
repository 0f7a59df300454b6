namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A parameter addressed by code number.
    /// </summary>
    public interface ICodeParameter : IParameter
    {
        int Code { get; }
    }
}
