using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;

namespace Lanrovel.Implementations.Packages.Model
{
	/// <summary>
	/// Collects the result of preparing a package import: success flag, message, cancel state, the
	/// examined file supplements and per-key counters for processed and skipped files.
	/// </summary>
	class PrepareImportResult : IPrepareImportResult
	{
		public PrepareImportResult()
		{
			// A result made with no arguments counts as successful; the other constructors leave
			// Success false unless given.
			Success = true;
		}

		public PrepareImportResult(bool success, string message)
		{
			Success = success;
			Message = message;
		}

		public PrepareImportResult(IEnumerable<FileSupplement> fileSupplements, bool cancelled)
		{
			this.fileSupplements = fileSupplements;
			Canceled = cancelled;
		}

		/// <summary>
		/// Looks up the supplement whose PackageFileName equals the file's full path with an
		/// ordinal, case-sensitive match; returns null when nothing matches.
		/// </summary>
		public FileSupplementBase this[FileInfo file]
		{
			get 
			{ 
				foreach (var fileSupplementBase in fileSupplements)
				{
					if (fileSupplementBase.PackageFileName.Equals(file.FullName))
					{
						return fileSupplementBase;
					}
				}
				return null;
			}
		}

		public bool Success { get; set; }

		public string Message { get; set; }

		public bool Canceled { get; internal set; }

		public ReadOnlyCollection<IImportFileSupplement> InstallablePackages
		{
			get
			{
				var files = new List<IImportFileSupplement>();
				foreach (var fileSupplementBase in fileSupplements)
				{
					if (fileSupplementBase.IsInstallable)
					{
						// The cast assumes every installable supplement also implements
						// IImportFileSupplement; one that does not throws here.
						files.Add(fileSupplementBase);
					}
				}
				// Builds a new list on each call, so callers get a snapshot that later SetFiles
				// calls do not change.
				return new ReadOnlyCollection<IImportFileSupplement>(files);
			}
		}

		public ReadOnlyCollection<IImportFileSupplement> ProcessedFiles
		{
			get { return new ReadOnlyCollection<IImportFileSupplement>(fileSupplements); }
		}

		public ReadOnlyCollection<KeyValuePair<string, int>> NumberOfProcessedFiles
		{
			get { return new ReadOnlyCollection<KeyValuePair<string, int>>(processedFiles.ToList()); }
		}

		public int NumberOfInstallablePackages
		{
			get { return numberOfInstallablePackages; }
		}

		public ReadOnlyCollection<KeyValuePair<string, int>> NumberOfSkippedFiles
		{
			get { return new ReadOnlyCollection<KeyValuePair<string, int>>(skippedFiles.ToList()); }
		}

		public FileInfo PackageDictionaryViewFile { get; set; }

		internal void IncrementInstallablePackages()
		{
			numberOfInstallablePackages++;
		}

		internal void IncrementProcessedFiles(string extension)
		{
			if (!processedFiles.ContainsKey(extension))
			{
				processedFiles.Add(extension, 0);
			}
			// Counts per extension, e.g. three ".zip" files and one ".xml" give {".zip": 3,
			// ".xml": 1}.
			processedFiles[extension]++;
		}

		internal void IncrementSkippedFiles(string reason)
		{
			if (!skippedFiles.ContainsKey(reason))
			{
				skippedFiles.Add(reason, 0);
			}
			// Same counting scheme as for processed files, keyed by the reason text.
			skippedFiles[reason]++;
		}

		internal void SetFiles(IEnumerable<FileSupplementBase> files)
		{
			fileSupplements = files;
		}

		private IEnumerable<FileSupplementBase> fileSupplements;
		private int numberOfInstallablePackages = 0;

		private readonly Dictionary<string, int> processedFiles = new Dictionary<string, int>();
		private readonly Dictionary<string, int> skippedFiles = new Dictionary<string, int>();
	}
}
