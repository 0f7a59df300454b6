using System;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Annotations
{
    /// <summary>
    /// Flags for the JetBrains code-analysis annotations, combined with bitwise OR.
    /// </summary>
    [Flags]
    public enum ImplicitUseKinds
    {
        /// <summary>
        /// The default covers access, assignment and fixed-signature instantiation, which is 7.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

        /// <summary>Only entity marked with attribute considered used.</summary>
        Access = 1,

        /// <summary>Indicates implicit assignment to a member.</summary>
        Assign = 2,

        /// <summary>
        ///     Indicates implicit instantiation of a type with fixed constructor signature. That means any unused constructor
        ///     parameters won't be reported as such.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 4,

        /// <summary>Indicates implicit instantiation of a type.</summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }

    /// <summary>
    ///     Specify what is considered to be used implicitly when marked with
    ///     <see cref="MeansImplicitUseAttribute" /> or <see cref="UsedImplicitlyAttribute" />.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargets
    {
        /// <summary>
        /// By default only the marked entity itself is treated as used.
        /// </summary>
        Default = Itself,

        /// <summary>
        /// The marked entity itself is considered used.
        /// </summary>
        Itself = 1,

        /// <summary>Members of entity marked with attribute are considered used.</summary>
        Members = 2,

        /// <summary>Entity marked with attribute and all its members considered used.</summary>
        WithMembers = Itself | Members,
    }
}
