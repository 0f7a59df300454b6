/*
 * Groups edited properties under one name, which also serves as the display name; adding a
 * property links it back to its group.
 */
namespace Lanrovel.MotorDescriptionEditor.ViewModel.PropertyImplementations
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>A page of edited properties.</summary>
    internal class PropertyGroup : ViewModelBase
    {
        private readonly List<IProperty> properties = new List<IProperty>();

        public PropertyGroup(string name)
        {
            this.Name = name;
        }

        public string Name { get; }

        public string DisplayName => this.Name;

        public IEnumerable<IProperty> Properties => this.properties;

        public void Add(IProperty property)
        {
            property.Group = this;
            this.properties.Add(property);
        }

        /// <summary>Validates every property; true when none holds an error.</summary>
        public override bool Validate(bool notifyError = false)
        {
            // ToList runs every Validate before All checks the results, so with notifyError each
            // failing property reports its error, not only the first; properties that are not
            // ViewModelBase are skipped.
            return this.properties.OfType<ViewModelBase>().Select(p => p.Validate(notifyError)).ToList().All(valid => valid);
        }
    }
}
