namespace Lanrovel.Implementations.Parameter
{
  using Lanrovel.Engineering;
  using Lanrovel.Model.Communication;
  using Lanrovel.Model.Parameter;

  using System.Globalization;
  using System.Text;

  /// <summary>
  /// Represents the result of a parameter operation.
  /// </summary>
  internal class ParameterResult : IParameterResult
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ParameterResult"/> class.
    /// </summary>
    /// <param name="parameter">
    /// The parameter.
    /// </param>
    /// <param name="parameterValue">
    /// The parameter value.
    /// </param>
    /// <param name="dataSource">
    /// The data source.
    /// </param>
    public ParameterResult(IParameter parameter, IParameterValue parameterValue, ParameterValueDataSource dataSource)
    {
      // A result built from a value rather than a device reply never carries an error.
      this.Parameter = parameter;
      this.Error = null;
      this.HasError = false;
      this.ParameterValue = parameterValue;
      this.DataSource = dataSource;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ParameterResult"/> class.
    /// </summary>
    /// <param name="parameter">
    /// The parameter.
    /// </param>
    /// <param name="readResult">
    /// The result.
    /// </param>
    public ParameterResult(IParameter parameter, IResult<IItemDefinition, object> readResult)
    {
      this.Parameter = parameter;
      this.Error = readResult.ErrorObject;
      this.HasError = readResult.HasError;
      // Only the device value is set; the engineering value is worked out later by ParameterValue
      // when it is first read.
      this.ParameterValue = new ParameterValue(parameter, null, readResult.ResultObject);
      this.DataSource = ParameterValueDataSource.Device;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ParameterResult"/> class.
    /// </summary>
    /// <param name="parameter">
    /// The parameter.
    /// </param>
    /// <param name="readResult">
    /// The result.
    /// </param>
    public ParameterResult(IParameter parameter, IResult<IItem, object> readResult)
    {
      this.Parameter = parameter;
      this.Error = readResult.ErrorObject;
      this.HasError = readResult.HasError;
      // Same conversion as the item definition overload, for results keyed by a connected item.
      this.ParameterValue = new ParameterValue(parameter, null, readResult.ResultObject);
      this.DataSource = ParameterValueDataSource.Device;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ParameterResult"/> class.
    /// </summary>
    /// <param name="parameter">
    /// The parameter.
    /// </param>
    /// <param name="writeResult">
    /// The result of write.
    /// </param>
    /// <param name="parameterValue">
    /// The parameter value.
    /// </param>
    public ParameterResult(IParameter parameter, IResult<IItemDefinition, bool> writeResult, IParameterValue parameterValue)
    {
      this.Parameter = parameter;
      this.Error = writeResult.ErrorObject;
      this.HasError = writeResult.HasError;
      // A write reply carries no value of its own, so the value that was written is kept as the
      // result value.
      this.ParameterValue = parameterValue;
      this.DataSource = ParameterValueDataSource.Device;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ParameterResult"/> class.
    /// </summary>
    /// <param name="parameter">
    /// The parameter.
    /// </param>
    /// <param name="errorObject">
    /// The result.
    /// </param>
    public ParameterResult(IParameter parameter, object errorObject, ParameterValueDataSource dataSource)
    {
      // An error result never has a value, so ParameterValue is null and HasError is always true.
      this.Parameter = parameter;
      this.Error = errorObject;
      this.HasError = true;
      this.ParameterValue = null;
      this.DataSource = dataSource;
    }

    /// <summary>
    /// produces a ParameterResult from a error.
    /// </summary>
    /// <param name="parameter"> The parameter.</param>
    /// <param name="errorObject"> The result.</param>
    public static ParameterResult FromError(IParameter parameter, object errorObject, ParameterValueDataSource dataSource)
    {
      return new ParameterResult(parameter, errorObject, dataSource);
    }

    #endregion


    public IParameter Parameter { get; private set; }
    public IParameterValue ParameterValue { get; private set; }
    public ParameterValueDataSource DataSource { get; private set; }
    public object Error { get; private set; }
    public bool HasError { get; private set; }

    #region Public Methods and Operators

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>
    /// A string that represents this object.
    /// </returns>
    public override string ToString()
    {
      // The text reads like "Par X, Val Y, Err null, Source Device"; a missing parameter leaves
      // out the "Par" part, so the string then starts with ", Val".
      var builder = new StringBuilder();
      if (this.Parameter != null)
      {
        // Invariant culture keeps the format the same whatever the thread's culture, although each
        // part still formats itself through its own ToString.
        builder.AppendFormat(CultureInfo.InvariantCulture, "Par {0}", this.Parameter);
      }

      if (this.ParameterValue != null)
      {
        builder.AppendFormat(CultureInfo.InvariantCulture, ", Val {0}", this.ParameterValue);
      }
      else
      {
        builder.Append(", Val null");
      }

      if (this.Error != null)
      {
        builder.AppendFormat(CultureInfo.InvariantCulture, ", Err {0}", this.Error);
      }
      else
      {
        builder.Append(", Err null");
      }

      builder.AppendFormat(CultureInfo.InvariantCulture, ", Source {0}", this.DataSource);
      return builder.ToString();
    }

    #endregion
  }
}
