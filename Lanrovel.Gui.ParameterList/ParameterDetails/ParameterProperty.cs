namespace Lanrovel.Engineering.Parameters.Gui.Wpf.Controls.ParameterDetails
{
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// The details of the parameter list's current parameter that the details view shows; empty
    /// where no parameter is chosen.
    /// </summary>
    public class ParameterProperty
    {
        public ParameterProperty()
        {
        }

        public ParameterProperty(IParameter parameter, IParameterValue parameterValue, IParameterResult parameterResult)
        {
            this.Id = parameter.Id?.IdString;
            this.Name = parameter.DisplayName;
            this.Value = parameterValue == null ? null : $"{parameterValue.ValueText} {parameter.Unit}".TrimEnd();
            this.DefaultValue = parameter.DefaultValue?.ValueText;
            this.Error = parameterResult != null && parameterResult.HasError ? parameterResult.Error?.ToString() : null;
        }

        public string Id { get; }

        public string Name { get; }

        public string Value { get; }

        public string DefaultValue { get; }

        public string Error { get; }
    }
}
