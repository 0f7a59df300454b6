// Stand-in for the OPC UA SDK's trace (namespace Opc.Ua): the drive server (part 194) logs
// node-manager failures through it; written to System.Diagnostics.Trace.
namespace Opc.Ua
{
    public enum TraceLevels
    {
        Error
    }

    public enum TraceMasks
    {
        Operation
    }

    public class Trace
    {
        public static Trace Instance { get; } = new Trace();

        public void Log(TraceLevels level, TraceMasks mask, string source, string text)
        {
            System.Diagnostics.Trace.WriteLine(string.Format("{0} {1} {2}: {3}", level, mask, source, text));
        }
    }
}
