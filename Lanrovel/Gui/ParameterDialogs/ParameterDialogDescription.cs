/*
 * Holds one entry of a dialog tree: its ID, display name, dialog type and child descriptions. It
 * also holds a visibility flag, and the container skips an invisible entry together with its
 * children. All values are fixed at construction.
 */
namespace Lanrovel.Gui.ParameterDialogs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A parameter dialog in the tree of a <see cref="ParameterDialogContainer"/>.
    /// </summary>
    public class ParameterDialogDescription : IParameterDialogDescription
    {
        private readonly List<IParameterDialogDescription> subElements;

        /// <summary>
        /// Builds a visible entry without children.
        /// </summary>
        public ParameterDialogDescription(string id, string displayName, Type parameterDialogType)
            : this(id, displayName, parameterDialogType, null, true)
        {
        }

        public ParameterDialogDescription(string id, string displayName, Type parameterDialogType, IEnumerable<ParameterDialogDescription> subElements)
            : this(id, displayName, parameterDialogType, subElements, true)
        {
        }

        public ParameterDialogDescription(string id, string displayName, Type parameterDialogType, IEnumerable<IParameterDialogDescription> subElements, bool visible)
        {
            this.Id = id;
            this.DisplayName = displayName;
            this.ParameterDialogType = parameterDialogType;
            // The sequence is enumerated once and copied with its null entries dropped, so later
            // changes to it do not show; null gives no children.
            this.subElements = subElements?.Where(element => element != null).ToList() ?? new List<IParameterDialogDescription>();
            this.Visible = visible;
        }

        public string Id { get; }

        public string DisplayName { get; }

        /// <summary>
        /// Null for an entry that only groups its children, and the container then shows no dialog
        /// for it.
        /// </summary>
        public Type ParameterDialogType { get; }

        /// <summary>
        /// Gets whether the dialog is listed in the container's tree.
        /// </summary>
        public bool Visible { get; }

        public IEnumerable<IParameterDialogDescription> SubElements => this.subElements;

        /// <summary>
        /// Returns the display name, so the entry reads as its name wherever it is shown as text.
        /// </summary>
        public override string ToString() => this.DisplayName;
    }
}
