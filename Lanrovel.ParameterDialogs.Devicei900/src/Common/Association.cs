using System;
using System.Collections.Generic;

namespace Lanrovel.ParameterDialogs.Devicei900.Common
{
    /// <summary>
    /// Entries are Association structs, so reading one from the list yields a copy, and changing an
    /// entry means storing a new value back. A null AssociationToBeUsed marks the fallback entry.
    /// </summary>
    public class Associations
    {
        /// <summary>
        /// This is the list of associations to be taken into account for conditional setting of a panel or bitmap
        /// </summary>
        public List<Association> AssociationsToBeUsed { get; set; }

    }

    /// <summary>
    /// This structure holds all data needed for conditional assignment available within GUI
    /// </summary>
    public struct Association
    {
        /// <summary>
        /// Whether it is a panel or a bitmap
        /// </summary>
        public AssociationType TypeOfAssociation { get; set; }
        /// <summary>
        /// This is the resource name of the bitmap or the typename of the panel
        /// </summary>
        public String Source { get; set; }
        /// <summary>
        /// Whether it is a BitMask or a FixedValue
        /// </summary>
        public AssociationKind Kind { get; set; }
        /// <summary>
        /// This is aa generic object to be interpreted as bitmask or as value
        /// </summary>
        public Object AssociationToBeUsed { get; set; }
    }
}
