namespace Lanrovel.Implementations.Firmware
{
    /// <summary>
    /// The target categories for the Lanrovel controllers
    /// </summary>
    public enum TargetType
    {
        /// <summary> 
        /// Target Files for the old 9300 devices <br />
        /// M-seems to be obsolete. Usually CiX00Target is used
        /// </summary>
        COldTarget, // 0

        /// <summary> Target Files for 9400 based devices </summary>
        C9400Target, // 1

        /// <summary> Target Files for 8400 based devices  <br />
        /// M-seems to be obsolete. Usually Ci400I500 or CiX00 is used
        /// </summary>
        C8400Target, // 2

        /// <summary> Target Files for 9300 and 8400 device series  </summary>
        CiX00Target, // 3

        /// <summary> Target Files for 8400 and 9400 device series <br />
        /// M-seems to be obsolete. Usually CiX00Target is used
        /// </summary>
        Ci400I500Target, // 4

        /// <summary> Target Files for i550 family</summary>
        CcX00Target, // 5

        /// <summary> Undefinded Target System </summary>
        CUndefinedTarget = 99,

        /// <summary> Target files of the drives, by the platform the extended comment is written for </summary>
        Drive8400Eds = 6,

        DriveSynco,

        DriveSynqNet,

        DriveMaster,

        DriveScAxi,

        DriveScEk3,
    }
}
