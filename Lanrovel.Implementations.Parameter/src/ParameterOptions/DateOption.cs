namespace Lanrovel.Implementations.Parameter.ParameterOptions
{
  using Lanrovel.Model.Parameter;  
  using DorsaVo;

  /// <summary>
  /// Date parameter that only exposes its byte length from the type definition.
  /// </summary>
  internal class DateOption : ParameterOptionBase, IDateOption
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DateOption"/> class.
    /// </summary>
    /// <param name="parameter">The parameter to use</param>
    /// <param name="lxdElement">The LXD element to use</param>
    public DateOption(IParameter parameter, LXDElement lxdElement)
      : base(parameter)
    {
      LXDDataType lxdDataType2 = LXDServiceProvider.ResolveTemplateElement<LXDDataType>(lxdElement);
      this.Length = lxdDataType2.GetByteLength();      
    }


    #region IDateOption Members

    public int Length { get; }

    #endregion
  }
}
