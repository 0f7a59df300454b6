namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A parameter addressed by code and sub-code.
    /// </summary>
    public interface ICodeParameter : IParameter
    {
        int Code { get; }

        int SubCode { get; }

        string CodeText { get; }
    }
}
