namespace JalmeNia
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.IO;

	/// <summary>
	/// The LogWriter class is used to write all kind of messages encountered during
	/// processing of the dictionary to a LogStr file.
	/// </summary>
	public class LogWriter
	{
		/// <summary>
		/// Lower value means higher severity; LogHelp relies on this order in its '&lt;'
		/// comparisons, so new levels must keep it.
		/// </summary>
		public enum Level
		{
			Fatal,
			Error,
			Warning,
			Info,
			LogInfo,
		}

		// Level numbers under the names the segments log with; segment start and end markers
		// are logged as infos, like the markers the segments write with level 3.
		public const int ERROR = (int)Level.Error;
		public const int WARNING = (int)Level.Warning;
		public const int PHASE = (int)Level.Info;

		public LogWriter()
		{
			//Create and fill Hashtable to map loglevel symbols to readable text
			this.logLevels = new Hashtable();
			// Each prefix is 10 characters wide so the line-number column lines up in the file.
			this.logLevels.Add((int)Level.Fatal,    "FATAL   | ");
			this.logLevels.Add((int)Level.Error,	"Error   | ");
			this.logLevels.Add((int)Level.Warning,	"Warning | ");
			this.logLevels.Add((int)Level.Info,		"Info    | ");
			this.logLevels.Add((int)Level.LogInfo,	"LogInfo | ");

			//Not really necessary as this is default
			this.streamOpened = false;

			this.maxLengthOfLogMessage = 0;

			//Create ArrayList to store indices of WarningOrError messages
			//in the 'online listbox'
			this.WarningOrErrorIndexList = new ArrayList();
		}

		public void AssignMessageBox(ListBox messageBox)
		{
			this.messageBox = messageBox;
		}

		public void Open(string logFilePath, string logFileName)
		{
			this.logFilePath = logFilePath;
			this.logFileName = logFileName;

			//Create new LogStr file
			this.LogStr = new StreamWriter(logFilePath + "//" + logFileName, false, System.Text.Encoding.Unicode);

            //Reset counters (not really necessary as they should be initialized to zero already!
            this.fatalCounter = 0;
			this.errorCounter = 0;
			this.warnCounter = 0;
			this.infoCounter = 0;
	
			this.streamOpened = true;
		}

		public void EmptyLine()
		{
			this.LogStr.WriteLine();

			if (this.messageBox != null)
			{
				//Add empty line
				this.messageBox.Items.Add(" ");
				// EndUpdate is called without a matching BeginUpdate in this class.
				this.messageBox.EndUpdate();
			}		
		}

		public void Log(int level, string content)
		{
			// Blank 6-character field keeps this message in the same column as lines from the
			// overload with a line number.
			this.currentLogLine = (string)this.logLevels[level] + "      | " + content;
			this.LogHelp(level);
		}

		public void Log(int level, int lineNumber, string content)
		{
			string lineNmbStr = lineNumber.ToString();
			// Line numbers are padded to 5 characters, so 42 becomes "   42"; longer numbers push
			// the content right.
			lineNmbStr = lineNmbStr.PadLeft(5, ' ');
			this.currentLogLine = (string)this.logLevels[level] + lineNmbStr + " | " + content;
			this.LogHelp(level);
		}

		public void MessageReport()
		{
			this.LogStr.WriteLine(" ");
			this.LogStr.WriteLine(" -------------------------------------------------");
			this.LogStr.WriteLine(" messages reported in " + this.LogFilePath + "\\" + this.LogFileName + ": ");
			this.LogStr.WriteLine(" ");
			this.LogStr.WriteLine(" " + this.fatalCounter.ToString()   + " FATAL error(s)");
			this.LogStr.WriteLine(" " + this.errorCounter.ToString()   + " total error(s)");
			this.LogStr.WriteLine(" " + this.warnCounter.ToString()    + " total warning(s)");
			this.LogStr.WriteLine(" " + this.infoCounter.ToString()    + " info(s)");

			if (this.messageBox != null)
			{
				//Add empty line
				this.messageBox.Items.Add(" ");
				this.messageBox.Items.Add(" -------------------------------------------------");
				this.messageBox.Items.Add(" messages reported in " + this.LogFilePath + "\\" + this.LogFileName + ": ");
				this.messageBox.Items.Add(" ");
				this.messageBox.Items.Add(" " + this.fatalCounter.ToString()   + " FATAL ERRORS(s)");
				this.messageBox.Items.Add(" " + this.errorCounter.ToString()   + " total error(s)");
				this.messageBox.Items.Add(" " + this.warnCounter.ToString()    + " total warning(s)");
				this.messageBox.Items.Add(" " + this.infoCounter.ToString()    + " info(s)");
				this.messageBox.Items.Add(" ");
			}
		}

		public void Close()
		{
			//Report extra in LogStr files
			this.MessageReport();

			//only close if opened!
			if (streamOpened)this.LogStr.Close();
		}

		private void LogHelp(int level)
		{
			if (this.maxLengthOfLogMessage < this.currentLogLine.Length)
			{
				this.maxLengthOfLogMessage = this.currentLogLine.Length;
			}

			//Write error/warning/message to file
			this.LogStr.WriteLine(this.currentLogLine);
	
			//Handle message usually printed to LogStr only
			if (level < (int)Level.LogInfo)
			{
				//Write error/warning/message to screen
				string delimiters = "\n";
				// Multi-line messages become separate list items, at most 128 pieces; the
				// remaining text stays in the last piece.
				string[] lines = this.currentLogLine.Split(delimiters.ToCharArray(), 128);

				if (this.messageBox != null)
				{
					if (level < (int)Level.Info)
					{
						// Records the list-box position of the first line of each Fatal, Error or
						// Warning message, taken before its lines are added.
						this.WarningOrErrorIndexList.Add(this.messageBox.Items.Count);
					}

					foreach(string s in lines)
					{
						this.messageBox.Items.Add(s);
					}
					this.messageBox.EndUpdate();
				}
			}

			//Update counters based on current message level
			switch (level)
			{
				case (int)Level.Fatal:
					this.fatalCounter++;
					break;
				case (int)Level.Error:
					this.errorCounter++;
					break;
				case (int)Level.Warning:
					this.warnCounter++;
					break;
				case (int)Level.Info:
					this.infoCounter++;
					break;
				case (int)Level.LogInfo:
					this.onlyFileLogCounter++;
					break;
			}
		}

		public string LogFilePath
		{
			get
			{
				return this.logFilePath;
			}
		}

		public string LogFileName
		{
			get
			{
				return this.logFileName;
			}
		}
		
		public bool StreamOpened
		{
			get
			{
				return this.streamOpened;
			}
		}

		private StreamWriter LogStr;
		private Hashtable logLevels;
		private ListBox messageBox;
		private string currentLogLine;
		private int fatalCounter;
		private int errorCounter;
		private int warnCounter;
		private int infoCounter;
		private int onlyFileLogCounter;
		private int maxLengthOfLogMessage;
		private bool streamOpened;
		private string logFilePath;
		private string logFileName;
		public  ArrayList WarningOrErrorIndexList;
	}
}
