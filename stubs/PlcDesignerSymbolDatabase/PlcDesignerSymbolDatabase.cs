// Stand-in for the PLC Designer symbol database reader (namespace
// Service_Tools_PlcDesignerSymbolDatabase), as the 9400 oscilloscope tool (part 121) uses it to
// list a PLC program's variables from its SDB symbol file. The SDB format belongs to the PLC
// Designer tool chain and no served package reads it, so this plain stand-in holds no variables
// and reports every symbol file as one it cannot read.
using System.Collections.Generic;
using System.IO;

namespace Service_Tools_PlcDesignerSymbolDatabase
{
    public enum SymbolDataBaseError
    {
        SDB_NONE = 0,
        SDB_FILE_NOT_FOUND = 1,
        SDB_FORMAT_NOT_SUPPORTED = 2
    }

    public class PlcDesignerSymbolDatabase
    {
        private readonly List<string> variableNames = new List<string>();

        public int CountVariables { get { return variableNames.Count; } }
        public IList<string> VariableNames { get { return variableNames; } }

        public int LoadSymbolFile(string fileName)
        {
            variableNames.Clear();
            if (!File.Exists(fileName)) return (int)SymbolDataBaseError.SDB_FILE_NOT_FOUND;
            return (int)SymbolDataBaseError.SDB_FORMAT_NOT_SUPPORTED;
        }

        public int GetDataSegment(int index) { throw new System.ArgumentOutOfRangeException(nameof(index)); }
        public int GetOffset(int index) { throw new System.ArgumentOutOfRangeException(nameof(index)); }
        public string GetVariableTypeAsName(int index) { throw new System.ArgumentOutOfRangeException(nameof(index)); }

        public void Destroy() { variableNames.Clear(); }
    }
}
