namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A part of a parameter id: left of the colon the code or index, right of it the sub-code or
    /// sub-index.
    /// </summary>
    public enum ParameterInformation
    {
        IndexOrCode,
        SubIndexOrSubCode,

        ParameterIdLeft = IndexOrCode,
        ParameterIdRight = SubIndexOrSubCode,
        Index = IndexOrCode,
        SubIndex = SubIndexOrSubCode,
    }
}
