using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace JalmeNia
{
	/// <summary>
	/// Reuses one line scanner for every read, so one instance must not parse two files at once.
	/// </summary>
	public class PDBParser
	{
		private readonly PDBLineScanner pdbLineScanner;

		private bool lastParsingSuccessful;

        private string nameOfLastLogFile;
        
        private string pathOfLastLogFile;

        private ArrayList currentWarningOrErrorIndexListOfLogWriter;

        public PDBParser()
		{
			pdbLineScanner = new PDBLineScanner(false);
		}

		private enum FileTypeEnum { PDB, FBB }




		public PDB Read(FileInfo pdbFileInfo, ListBox listBox, Label label)
		{
			// if listBox==null the messages will not be written to a message box in the GUI
			// if label==null the last parsed file name will not be written to a label in the GUI

			return Read( pdbFileInfo, listBox, label, (string)null );
		}

		// als Erweiterung des bestehenden Releases Speicherort der Logdateien übergeben zu können, ohne die Anfangsbedingungen des Loggings selbst ändern zu müssen
		public PDB Read(FileInfo pdbFileInfo,string logFileDirectory)
		{
			return Read(pdbFileInfo, (ListBox)null, (Label)null, logFileDirectory);
		}

		public PDB Read(FileInfo pdbFileInfo, ListBox listBox, Label label, string logFileDirectory)
		{
			return doRead(pdbFileInfo, listBox, label, FileTypeEnum.PDB, null, logFileDirectory) as PDB;
		}




		/// <summary>
		/// The FBB is resolved against the given PDB, which must already be read; null throws
		/// before any log file is opened.
		/// </summary>
		public FBB ReadFBB(FileInfo pdbFileInfo, ListBox listBox, Label label, PDB pdb)
		{
			return ReadFBB( pdbFileInfo, listBox, label, pdb, null);
		}

		public FBB ReadFBB(FileInfo pdbFileInfo, ListBox listBox, Label label, PDB pdb, string logFileDirectory)
		{
			// if pdb==null an exception will be thrown
			// if listBox==null the messages will not be written to a message box in the GUI
			// if label==null the last parsed file name will not be written to a label in the GUI
			if(pdb==null)
			{
				throw new ApplicationException("Reading FBB requires instance of corresponding PDB");
			}
			return doRead( pdbFileInfo, listBox, label, PDBParser.FileTypeEnum.FBB, pdb, logFileDirectory ) as FBB;
		}





		/// <summary>
		/// Shared by PDB and FBB reads. Order: open log, scan file, evaluate references, validate,
		/// close, publish results. Log file location and name, success flag and warning index list
		/// are kept for the last call only.
		/// </summary>
		private PDBSegment doRead(FileInfo pdbFileInfo, ListBox listBox, Label label, FileTypeEnum fileType, PDB pdb, string logFileDirectory)
		{
		
			FileStream fileStream = null;
			PDB thePDB = null;
			FBB theFBB = null;
			lastParsingSuccessful = false;

			bool streamIsOpened = false;
			
			LogWriter logWriter = new LogWriter();

            // allocate list of strings receiving indices (in the LinkedString in logWriter where an error message has been stored)
            currentWarningOrErrorIndexListOfLogWriter = new ArrayList();

            // parameter logFileDirectory ist als evtl. Erweiterung zu übergeben, ohne die Anfangsbedingungen zu ändern
            if (!string.IsNullOrEmpty(logFileDirectory) && Directory.Exists(logFileDirectory))
            {
                // log Verzeichnis von der Benutzersoftware aus parametrisierbar
                pathOfLastLogFile = logFileDirectory;
            }
            else
            {
                pathOfLastLogFile = System.IO.Path.GetDirectoryName(pdbFileInfo.FullName);

                // defensive playing, if the path to the PDB file is not correct for any reason, log is written to c:
                if (string.IsNullOrEmpty(pathOfLastLogFile) || !Directory.Exists(pathOfLastLogFile))
                {
                    // Fallback when neither the chosen folder nor the input's folder exists, so
                    // that Open always gets a directory.
                    pathOfLastLogFile = @"c:";
                }
            }

			// The log file takes the input's base name with ".log", so a PDB and an FBB that share
			// a base name in the same folder write to the same log file.
			nameOfLastLogFile = System.IO.Path.GetFileNameWithoutExtension(pdbFileInfo.FullName) + @".log";

			logWriter.Open(pathOfLastLogFile, nameOfLastLogFile);

			if(listBox!=null)
			{
				// if "listBox!=null" assignment is needed
				// in order to enable the LogWriter instance 
				// to write to that ListBox
				logWriter.AssignMessageBox(listBox);
			}
			
			logWriter.EmptyLine();
			logWriter.Log(3, "Parsing of " + pdbFileInfo.FullName);

			try
			{	
				fileStream = new FileStream(pdbFileInfo.FullName, FileMode.Open, FileAccess.Read);
				streamIsOpened = true;

				// Initializing the line scanner to currently needed FileStream
				pdbLineScanner.Init(fileStream,logWriter);

				// If "label!=null" name of file parsed is logged
				if(label!=null)
				{
					// show name of file parsed
					label.Text =  "Reading " + pdbFileInfo.FullName;
					// Refresh repaints right away, because parsing runs on the calling thread and
					// the label would otherwise not update until the read returns.
					label.Refresh();
				}

				if(fileType == FileTypeEnum.PDB)
				{
					// allocate PDB
					thePDB = new PDB(logWriter, pdbFileInfo);

					// Reset before each PDB read because the counter is static and would otherwise
					// carry over from the previous file; FBB reads leave it unchanged.
					PDBSegment_MenueItem.HyphenatedMenueItemCounter=0;

					// start reading PDB
					thePDB.ReadFrom(pdbLineScanner);
				}
					
				if(fileType == FileTypeEnum.FBB)
				{
					// showing name of file to parse has been done before !!!

					// allocate and re-initialize FBB
					theFBB = new FBB(logWriter, pdbFileInfo, pdb);

					// start reading FBB
					theFBB.ReadFrom(pdbLineScanner);
				}
				
				// The scanner is closed before references are evaluated, so evaluation and
				// validation work only on the parsed objects, not on the stream.
				pdbLineScanner.Close();
				logWriter.Log(3, "Reading of " + pdbFileInfo.FullName + " finished");

				logWriter.EmptyLine();
				logWriter.Log(3, "Start to evaluate references ... ");
				// Only a PDB has its references evaluated and is validated; for an FBB these
				// phases only write their log lines.
				if(fileType == FileTypeEnum.PDB)
				{
					thePDB.EvaluateReferences();
				}
				logWriter.Log(3, "Evaluation of references finished.");
				
				// start validation
				logWriter.EmptyLine();
				logWriter.Log(3, "Start validation of " + pdbFileInfo.FullName);

				// If "label!=null" name of file parsed will be displayed in GUI
				if(label!=null)
				{
					// show name of file parsed
					label.Text = "Validating " + pdbFileInfo.FullName;
					label.Refresh();
				}

				if(fileType == FileTypeEnum.PDB)
				{
					thePDB.Validate();
				}

				logWriter.Log(3, "Validation of " + pdbFileInfo.FullName + " finished.");

				// Set only when every phase ran without an exception; warnings and errors written
				// to the log do not clear it.
				lastParsingSuccessful = true;
				// finishing validation
			}

			catch(Exception ex)
			{
				// Fehlermeldung in Log-Datei und Messagebox abgelegen
				logWriter.Log(0, ex.Message + "\n \n" + ex.StackTrace);
			}





			// The input stream is only closed when it was opened; the log writer is closed either way,
			// also when opening the file threw and only its error was logged.
			if(streamIsOpened)
			{
				fileStream.Close();
				logWriter.EmptyLine();
				logWriter.Log(3, "PDB stream for " + pdbFileInfo.FullName + " closed");
			}
			logWriter.Close();
			
			if(label!=null)
			{
				// show name of file parsed
				label.Text =  "Loading of " + pdbFileInfo.FullName + " finished.";
				label.Refresh();
			}

            // save list of indices (in LinkedString in logWriter where an error message has been stored)
            currentWarningOrErrorIndexListOfLogWriter = logWriter.WarningOrErrorIndexList;


			if(fileType == FileTypeEnum.PDB)
			{
				return thePDB;
			}
				
			if(fileType == FileTypeEnum.FBB)
			{
				return theFBB;
			}

			return null;

		}

		public bool LastParsingSuccessful
		{
			  get{ return lastParsingSuccessful; }
		}

        public string PathOfLastLogFile
        {
            get { return pathOfLastLogFile; }
        }

        public string NameOfLastLogFile
        {
            get { return nameOfLastLogFile; }
        }

        public ArrayList CurrentWarningOrErrorIndexListOfLogWriter
        {
            get { return currentWarningOrErrorIndexListOfLogWriter; }
        }
    }
}
