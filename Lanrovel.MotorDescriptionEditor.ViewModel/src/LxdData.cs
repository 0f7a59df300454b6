namespace Lanrovel.MotorDescriptionEditor.ViewModel
{
    using System;
    using System.IO;
    using DorsaVo;

    /// <summary>
    /// The files of one edited motor package: the LPK in its folder, and the working and
    /// temporary copies of its LDP and LXD in a folder of their own under the temporary path.
    /// </summary>
    internal class LxdData
    {
        public LXD Lxd { get; set; }

        public DirectoryInfo LpkDirectory { get; private set; }

        public FileInfo LpkFile { get; set; }

        public FileInfo TempLpkFile { get; set; }

        public FileInfo WorkingLdpFile { get; set; }

        public FileInfo TempLdpFile { get; set; }

        public FileInfo WorkingLxdFile { get; set; }

        public FileInfo TempLxdFile { get; set; }

        /// <summary>Gets the folder the package is unpacked into; it holds the temporary folder.</summary>
        public DirectoryInfo WorkingDirectory { get; private set; }

        public DirectoryInfo TempDirectory { get; private set; }

        public string LpkFileName { get; private set; }

        public string LdpFileName => Path.GetFileNameWithoutExtension(this.LpkFileName) + ".ldp";

        public string LxdFileName => Path.GetFileNameWithoutExtension(this.LpkFileName) + ".lxd";

        public Version PackageVersion { get; set; }

        public DateTime CreatedAt { get; set; }

        public DateTime LastModifiedAt { get; set; }

        /// <summary>
        /// Creates the data of the package <paramref name="packageFileName"/> in
        /// <paramref name="packageDirectory"/>; an empty name stands for a new package, named
        /// after the time of its creation, like the motors the MDXF import writes.
        /// </summary>
        public static LxdData Create(string packageDirectory, string packageFileName)
        {
            var data = new LxdData { LpkDirectory = new DirectoryInfo(packageDirectory) };
            if (string.IsNullOrWhiteSpace(packageFileName))
            {
                data.LpkFileName = "UserMotor_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss_fff") + ".lpk";
            }
            else
            {
                data.LpkFileName = packageFileName;
                data.LpkFile = new FileInfo(Path.Combine(packageDirectory, packageFileName));
            }

            data.WorkingDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "MotorDescriptionEditor", Guid.NewGuid().ToString("N")));
            data.TempDirectory = data.WorkingDirectory.CreateSubdirectory("Temp");
            return data;
        }

        /// <summary>
        /// Deletes the working and temporary files.
        /// </summary>
        public void Cleanup()
        {
            this.WorkingDirectory.Refresh();
            if (this.WorkingDirectory.Exists)
            {
                this.WorkingDirectory.Delete(true);
            }
        }
    }
}
