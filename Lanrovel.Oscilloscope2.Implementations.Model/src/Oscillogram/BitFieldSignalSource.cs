/*
 * A scalable signal source that also holds a list of member signal sources, which callers fill
 * through the collection.
 */
using System.Collections.ObjectModel;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// <see cref="IBitFieldSignalSource"/>
    /// </summary>
    internal class BitFieldSignalSource : ScalableSignalSource, IBitFieldSignalSource
    {
        public BitFieldSignalSource(string name, INumberSet numberSet, IAddress address, INumber defaultLowerLimit,
                                    INumber defaultUpperLimit, string defaultUnit)
            : base(name, numberSet, address, defaultLowerLimit, defaultUpperLimit, defaultUnit)
        {
            // Starts empty, so the property is not null after construction; with a private setter,
            // callers add members to this instance instead of replacing the collection.
            BitFieldMembers = new Collection<IBitFieldMemberSignalSource>();
        }

        public Collection<IBitFieldMemberSignalSource> BitFieldMembers { get; private set; }
    }
}
