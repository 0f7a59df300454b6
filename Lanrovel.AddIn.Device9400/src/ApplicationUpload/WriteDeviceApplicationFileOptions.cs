namespace Lanrovel.AddIn.Device9400.ApplicationUpload
{
    /// <summary>What a device application file written from a 9400's upload leaves out, and its loader password.</summary>
    public class WriteDeviceApplicationFileOptions
    {
        public bool ExcludeCommunicationParameters { get; set; }

        public bool ExcludeMotorParameters { get; set; }

        public bool ExcludeSafeParameters { get; set; }

        public string LoaderPassword { get; set; }
    }
}
