using System;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts;

namespace Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary
{
    /// <summary>
    /// default precondition
    /// </summary>
    /// <seealso cref="IPrecondition" />
    public abstract class Precondition : IPrecondition
    {
        /// <inheritdoc />
        protected Precondition(Guid id, PreconditionType pt, string title, int axis)
        {
            // An axis of -1 marks a precondition for all axes; with multiple axes GetPreconditions
            // filters by exact axis number, so such entries are not returned there.
            this.Id = id;
            this.AxisNumber = axis;
            this.Type = pt;
            // The title is used as given and is not looked up as a resource here.
            this.DisplayTitle = title;
        }

        /// <summary>
        /// Gets the axis number.
        /// </summary>
        /// <value>The axis number.</value>
        public int AxisNumber { get; }

        /// <summary>
        /// Gets the display title.
        /// </summary>
        /// <value>The display title.</value>
        public string DisplayTitle { get; }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public Guid Id { get; }

        /// <summary>
        /// Gets the precondition type being evaluated.
        /// </summary>
        /// <value>The type.</value>
        public PreconditionType Type { get; }

        /// <summary>
        /// Summarizes the result of the conditions that have to be matched.
        /// </summary>
        /// <returns>
        /// <c>true</c> If all parameter values are matching. otherwise <c>false</c>
        /// </returns>
        public abstract bool GetResult();
    }
}
