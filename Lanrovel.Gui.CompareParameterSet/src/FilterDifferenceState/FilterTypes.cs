/*
 * Combinable bit flags filtering differences by takeover possibility; All is its own bit, not the
 * others' union.
 */
using System;

namespace Lanrovel.Gui.CompareParameterSet.FilterDifferenceState
{
    [Flags]
    public enum FilterTypes
    {
        All = 1,

        TakeoverIsPossible = 2,

        TakeoverIsPossibleWithWarning = 4,

        TakeoverIsNotPossible = 8,
    }
}
