/*
 * Flag enums for how a symbol is used implicitly and what that covers; Default is Access, Assign
 * and fixed-signature instantiation combined (1|2|4 = 7), and WithMembers is Itself|Members (1|2 =
 * 3).
 */
using System;

namespace Lanrovel.Engineering.Annotations
{
    /// <summary>
    /// Kinds of implicit usage of a symbol.
    /// </summary>
    [Flags]
    internal enum ImplicitUsageKinds
    {
        Default = 7,

        Access = 1,

        Assign = 2,

        InstantiatedWithFixedConstructorSignature = 4,

        InstantiatedNoFixedConstructorSignature = 8
    }

    /// <summary>
    /// Targets of implicit usage.
    /// </summary>
    [Flags]
    internal enum ImplicitUsageTargets
    {
        Default = 1,

        Itself = 1,

        Members = 2,

        WithMembers = 3
    }
}
