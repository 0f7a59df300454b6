namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderTension.FrictionCurve
{
    using Lanrovel.Model.Parameter;

    using Services.Communication;

    /// <summary>
    /// row infos for parameters.
    /// </summary>
    public class GridRow
    {
        /// <summary>
        /// Gets or sets the Number.
        /// </summary>
        /// <value>
        /// The number.
        /// </value>
        public int Number { get; set; }

        /// <summary>
        /// Gets or sets the Parameter.
        /// </summary>
        /// <value>
        /// The parameter.
        /// </value>
        public Lanrovel.Model.Parameter.IParameter Parameter { get; set; }
        
        /// <summary>
        /// Gets or sets the current parameter value.
        /// </summary>
        /// <value>
        /// The current parameter value.
        /// </value>
        public Lanrovel.Model.Parameter.IParameterValue ParameterValue { get; set; }

        /// <summary>
        /// Gets or sets the physical unit.
        /// </summary>
        public string Unit { get; set; }
    }
}
