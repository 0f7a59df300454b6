namespace Soltano.Protocol.Gci
{
	/// <summary>
	/// This contains all types identifyer used by GCI communication
	/// </summary>
	enum GciTypes
	{
		/// <summary>
		/// Values count up from 1 in declaration order, so inserting a member shifts every later
		/// wire code. TypeError is pinned at 0xff.
		/// </summary>
		Integer8 = 1,
		Integer16,
		Integer32,
		Integer64,
		Unsigned8,
		Unsigned16,
		Unsigned32,
		Unsigned64,
		FloatingPoint,
		VisibleString,
		OctetString,
		Bitfield8,
		Bitfield16,
		Bitfield32,
		Fixpoint16,
		Fixpoint32,
		InvalidType,
		LengthType,
		FloatingPoint64,
		TypeError = 0xff
	};
}
