using System.Collections.ObjectModel;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
    /// <summary>
    /// Contains a collection of bit-field-members.
    /// </summary>
    public interface IBitFieldSignalSource : IScalableSignalSource
    {
        /// <summary>
        /// One entry per named bit of the field; the collection can be changed, so members can be
        /// added or removed.
        /// </summary>
        Collection<IBitFieldMemberSignalSource> BitFieldMembers { get; }
    }
}
