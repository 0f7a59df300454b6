using System;

namespace Lanrovel.Setup.Frame.Contracts.License
{
    /// <summary>
    /// Specifies the license state.
    /// </summary>
    [Flags]
    public enum LicenseState
    {
        /// <summary>
        /// Undefined license state.
        /// </summary>
        None = 0,

        /// <summary>
        /// Named license (ok).
        /// </summary>
        Named = 0x1,

        /// <summary>
        /// License is a test license.
        /// </summary>
        Test = 0x2,

        /// <summary>
        /// License is a keyed license (ok).
        /// </summary>
        Keyed = 0x4,

        /// <summary>
        /// The names the licence access uses for the states above.
        /// </summary>
        Empty = None,
        UserCompanyDefined = Named,
        Regular = Keyed,

        // The names the setup wizard uses.
        TestVersion = Test,
        Valid = Named
    }
}
