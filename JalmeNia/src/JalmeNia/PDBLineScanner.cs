using System.IO;
using System.Text;

namespace JalmeNia
{
	/// <summary>
	/// Reads a PDB or FBB file line by line, trimmed, and counts the lines for the log.
	/// </summary>
	public class PDBLineScanner
	{
		private readonly bool logEachLine;
		private StreamReader reader;
		private LogWriter logWriter;
		private int currentLineNumber;

		/// <param name="logEachLine">true writes every line read to the log file</param>
		public PDBLineScanner(bool logEachLine)
		{
			this.logEachLine = logEachLine;
		}

		public void Init(Stream stream, LogWriter logWriter)
		{
			this.reader = new StreamReader(stream, Encoding.Default, true);
			this.logWriter = logWriter;
			this.currentLineNumber = 0;
		}

		/// <summary>
		/// The next line, trimmed; null at the end of the file.
		/// </summary>
		/// <param name="skipBlankLines">true passes over empty lines</param>
		public string ReadLine(bool skipBlankLines)
		{
			string line;
			do
			{
				line = reader.ReadLine();
				if (line == null)
				{
					return null;
				}
				currentLineNumber++;
				line = line.Trim();
				if (logEachLine)
				{
					logWriter.Log((int)LogWriter.Level.LogInfo, currentLineNumber, line);
				}
			}
			while (skipBlankLines && line.Length == 0);
			return line;
		}

		public void Close()
		{
			reader.Close();
		}

		public int CurrentLineNumber
		{
			get { return currentLineNumber; }
		}
	}

	/// <summary>
	/// The PDB and scanner that FBB reads resolve against; shared through PDB.Corrigendum.
	/// </summary>
	public class PDBCorrigendum
	{
		private PDB pdb;
		private PDBLineScanner pdbLineScanner;

		public void AssignPDBAndScanner(PDB pdb, PDBLineScanner pdbLineScanner)
		{
			this.pdb = pdb;
			this.pdbLineScanner = pdbLineScanner;
		}
	}
}
