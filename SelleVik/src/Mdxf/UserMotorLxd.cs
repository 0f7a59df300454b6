using System;
using DorsaVo;

namespace SelleVik.Mdxf
{
    /// <summary>
    /// A user motor description converted from an MDXF file: the LXD, the time it was created
    /// (which also names the saved file) and the user package id of the MDXF Motor element.
    /// </summary>
    public class UserMotorLxd
    {
        public UserMotorLxd(LXD lxd, DateTime creation, string userPackageId)
        {
            this.Lxd = lxd;
            this.Creation = creation;
            this.UserPackageId = userPackageId;
        }

        public LXD Lxd { get; }

        public DateTime Creation { get; }

        /// <summary>The user package id, <c>null</c> or empty when the MDXF has none.</summary>
        public string UserPackageId { get; }
    }
}
