using System;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary
{
    /// <summary>
    /// Precondition base for delegate (CustomFunction) conditions
    /// </summary>
    /// <seealso cref="ManualDeviceControl.Strategies.Contracts.Precondition" />
    public class ParameterPrecondition : Precondition
    {
        /// <summary>
        /// Receives the parameter ids given at construction; a null condition makes the
        /// precondition always fail.
        /// </summary>
        private readonly Func<ParameterId[], bool> condition;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterPrecondition"/> class.
        /// </summary>
        /// <param name="id">The identifier for usage with i.e. the IStartPreconditionManager</param>
        /// <param name="pt">The precondition type</param>
        /// <param name="condition">Condition function.</param>
        /// <param name="customDisplayText">The referenced resource string for display text</param>
        /// <param name="axis">You can set -1 if the conditions refers to all available axes</param>
        /// <param name="ids">The parameter ids required for evaluating the condition.</param>
        public ParameterPrecondition(
            Guid id,
            PreconditionType pt,
            Func<ParameterId[], bool> condition,
            string customDisplayText,
            int axis,
            params ParameterId[] ids) : base(id, pt, customDisplayText, axis)
        {
            // The ids array is kept by reference, so changes by the caller to the array after
            // construction are seen by the condition.
            this.Parameters = ids;
            this.condition = condition;
        }

        /// <summary>
        /// The parameter identifier required for checking the condition state
        /// </summary>
        /// <value>The parameter identifier.</value>
        /// <summary>
        /// A precondition for all axes (axis -1), shown to the user as the display type says.
        /// </summary>
        public ParameterPrecondition(
            Guid id,
            PreconditionType pt,
            Func<ParameterId[], bool> condition,
            string customDisplayText,
            DisplayType displayType = DisplayType.Toast,
            params ParameterId[] parameters) : this(id, pt, condition, customDisplayText, -1, parameters)
        {
        }

        public ParameterId[] Parameters { get; }

        /// <summary>
        /// Summarizes the result of the conditions that have to be matched.
        /// </summary>
        /// <returns>
        /// <c>true</c> If all parameter values are matching. otherwise <c>false</c>
        /// </returns>
        public override bool GetResult()
        {
            // A missing condition counts as not fulfilled rather than throwing.
            return this.condition?.Invoke(this.Parameters) ?? false;
        }
    }
}
