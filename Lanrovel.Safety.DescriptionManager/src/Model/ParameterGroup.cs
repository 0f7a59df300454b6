using System.Collections.Generic;
using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.DescriptionManager.Model
{
    /// <summary>
    /// Defines a <see cref="IParameterGroup"/>.
    /// </summary>
    internal class ParameterGroup : IParameterGroup
    {
        #region Fields

        /// <summary>
        /// Both lists are exposed only as read-only enumerables; changes go through the internal
        /// add methods, which keep insertion order and allow duplicates.
        /// </summary>
        private readonly List<ParameterGroup> subgroups = new List<ParameterGroup>();
        private readonly List<SafetyParameter> parameters = new List<SafetyParameter>();

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterGroup" /> class.
        /// </summary>
        /// <param name="displayName">The display name.</param>
        public ParameterGroup(string displayName)
        {
            // The display name is already localized when the group is built.
            DisplayName = displayName;
        }

        #endregion Constructor

        #region IParameterGroup Members

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <value>The image.</value>
        public ISafetyImage Image { get; set; }

        /// <summary>
        /// Gets the subgroups.
        /// </summary>
        /// <value>The subgroups.</value>
        public IEnumerable<IParameterGroup> Subgroups
        {
            get
            {
                return subgroups;
            }
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <value>The parameters.</value>
        public IEnumerable<ISafetyParameter> Parameters
        {
            get
            {
                return parameters;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the parameter group contains all parameters (<c>true</c>) or a
        /// number of none (<c>false</c>).
        /// </summary>
        /// <value>All parameters.</value>
        public bool AllParameters { get; internal set; }

        /// <summary>
        /// Gets the ID of the help topic to display in the DeSi help.
        /// </summary>
        /// <value>The help topic id.</value>
        public string HelpTopicId { get; internal set; }

        /// <summary>
        /// Adds the specified parameter. <para />
        /// Internal use only.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        internal void AddParameter(SafetyParameter parameter)
        {
            parameters.Add(parameter);
        }

        /// <summary>
        /// Adds the specified subgroup. <para />
        /// Internal use only.
        /// </summary>
        /// <param name="subgroup">The subgroup.</param>
        internal void AddSubgroup(ParameterGroup subgroup)
        {
            subgroups.Add(subgroup);
        }

        #endregion IParameterGroup Members
    }
}
