using System.Runtime.CompilerServices;

// The application loader (022) writes its log with the drive server's log file and its texts.
[assembly: InternalsVisibleTo("Lanrovel.ApplicationLoader")]
