/*
 * Carries the outcome of parsing a parameter value. It counts as successful exactly when a Value
 * is set, and Message holds any accompanying text.
 */
namespace Lanrovel.Implementations.Parameter
{
  using Lanrovel.Model.Parameter;

  internal class ParseResult : IParseResult
  {
    #region Public Properties

    public bool Successful
    {
      get
      {
        return this.Value != null;
      }
    }

    public string Message { get; internal set; }

    public IParameterValue Value { get; internal set; }
    #endregion

    #region Constructors and Destructors

    public ParseResult()
    {
    }
    #endregion
  }
}
