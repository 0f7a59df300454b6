/*
 * Lets the user pick a name for saving into the project's oscillogram group, or choose an external
 * file instead, as the view shown inside a popup dialog. RefreshView fills the list from the
 * project storage adapter and reads each file's XML to show its recording time. Selecting a row
 * copies its name into the text box, and every change to that text is validated. Validation sets
 * the text box colour, enables or disables the external-save button and sets the dialog's commit
 * permission. A double-click or the external-save button commits the dialog, after which callers
 * can read FileName, IsExternalFileSaveSelected and SaveAsExternalFileUntilRestart.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
	public partial class GroupedProjectFileSaveView : UserControl, IGroupedProjectFileSaveView
	{
		/// <summary>
		/// Holds the view size and the display position and width of both list columns, from
		/// CreateMemento until SetMemento.
		/// </summary>
		private sealed class GroupedProjectFileSaveViewMemento
		{
			internal int ViewHeight;
			internal int ViewWidth;
			internal int NameColumnDisplayIndex;
			internal int NameColumnWidth;
			internal int TimeStampColumnDisplayIndex;
			internal int TimeStampColumnWidth;
		}
		#region Fields

		private readonly IToolBase _toolBase;
		/// <summary>
		/// Null when the frame adapter does not implement the grouped storage interface;
		/// RefreshView then leaves the list empty.
		/// </summary>
		private readonly IGroupedProjectFileStorageFrameAdapter _projectFrame;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GroupedProjectFileSaveView"/> class.
		/// </summary>
		/// <param name="toolBase">Ein <see cref="IToolBase"/>-Objekt.</param>
		public GroupedProjectFileSaveView(IToolBase toolBase)
		{
			_toolBase = toolBase ?? throw new ArgumentNullException("toolBase");
			_projectFrame = _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter() as IGroupedProjectFileStorageFrameAdapter;
			IsExternalFileSaveSelected = false;
			// RefreshView must run after InitializeComponent because it fills FilesListView;
			// nothing is selected yet, so the delete button starts disabled.
			InitializeComponent();
			RefreshView();
			DeleteFileButton.Enabled = (FilesListView.SelectedItems.Count > 0);
		}

		#endregion Constructors

		#region Properties

		/// <inheritdoc />
		public IToolBase ToolBase { get { return _toolBase; } }

		/// <inheritdoc />
		public IPresenter Presenter { get; set; }

		/// <inheritdoc />
		public bool IsReadOnly { get; set; }

		public void RefreshView()
		{
			FilesListView.Items.Clear();

			if (_toolBase == null)
			{
				return;
			}

			if (_projectFrame == null)
			{
				return;
			}

			var culture = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;
			// Lists the files of the oscillogram group but skips the file holding the last
			// oscilloscope settings.
			foreach (var projectFile in _projectFrame.GetFileInfoFromProject(_toolBase, _toolBase.DeviceFacade.OscillogramGroupName))
			{
				if (projectFile.FileName == _toolBase.DeviceFacade.OscilloscopeLastSettingsFileName)
				{
					continue;
				}

				var item = new ListViewItem(projectFile.FileName);
				// The project's own timestamp is kept as the fallback when the XML holds no
				// recording time or cannot be read.
				string timeStamp = projectFile.TimeStamp.ToString(culture);
				try
				{
					byte[] fileData = _projectFrame.GetFileFromProject(_toolBase, projectFile);
					var currentDocument = new System.Xml.XmlDocument();
					currentDocument.Load(new MemoryStream(fileData));
					var recordingTimeText = string.Empty;
					// Three root layouts are tried in turn, and a later path is consulted only
					// while the text is still empty, so an empty UploadDateTime element falls
					// through to GDO and then to Trend.
					var node = currentDocument.SelectSingleNode("/Oscillogram/UploadDateTime");
					if (node != null)
					{
						recordingTimeText = node.InnerText;
					}
					if (string.IsNullOrEmpty(recordingTimeText))
					{
						node = currentDocument.SelectSingleNode("/GDO/RecordingDateTime");
						if (node != null)
						{
							recordingTimeText = node.InnerText;
						}
					}
					if (string.IsNullOrEmpty(recordingTimeText))
					{
						node = currentDocument.SelectSingleNode("/Trend/RecordingDateTime");
						if (node != null)
						{
							recordingTimeText = node.InnerText;
						}
					}

					if (!string.IsNullOrEmpty(recordingTimeText))
					{
						// The stored text is parsed as invariant culture and shown again in the
						// regional culture.
						timeStamp = DateTime.Parse(recordingTimeText, CultureInfo.InvariantCulture).ToString(culture);
					}
				}
				catch (Exception ex)
				{
					// Any fetch, load or parse failure is passed to ShowQuietError, and the row is
					// still added with the fallback timestamp.
					ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(ex.Message, ex);
				}

				item.SubItems.Add(timeStamp);
				// The tag carries the file info that SelectedFileInfo reads back.
				item.Tag = projectFile;
				FilesListView.Items.Add(item);
			}
		}

		/// <inheritdoc />
		public IViewContainerPopupDialog ParentDialog { get; set; }

		/// <inheritdoc />
		public bool IsReloadable
		{
			get { return false; }
		}

		#endregion Properties

		#region Methods

		/// <inheritdoc />
		public void Reload() { }

		/// <inheritdoc />
		public void SetDefaultFocus() { }

		/// <inheritdoc />
		public void Close()
		{
		}

		public string FileName
		{
			get
			{
				return FilenameTextBox.Text;
			}
			set
			{
				// Assigning Text raises TextChanged only when the text differs, so the explicit
				// call keeps validation current when the same name is set again.
				FilenameTextBox.Text = value;
				ValidateFilename();
			}
		}

		public bool IsExternalFileSaveSelected { get; private set; }

		#endregion Methods

		/// <summary>
		/// Rejects '#', '&lt;' and '&gt;' first and then matches one of two patterns. With
		/// platformIndependent false, as ValidateFilename passes it, the name must be non-empty and
		/// contain no control characters or any of \ ? * : " ; | /. It must also not be a reserved
		/// device name such as CON or LPT1, with or without an extension, and must not start with a
		/// dot. For example "trace1.xml" passes, while "CON.txt" and "" fail.
		/// </summary>
		private static bool IsValidFileName(string expression, bool platformIndependent)
		{
			// Safe filename: https://www.codeproject.com/Articles/11465/Safe-File-Names-with-Regular-Expressions
			if (expression.Contains("#"))
			{
				return false;
			}

			if (expression.Contains(">"))
			{
				return false;
			}

			if (expression.Contains("<"))
			{
				return false;
			}

			var regex = platformIndependent
				? @"^(([a-zA-Z]:|\\)\\)?(((\.)|(\.\.)|([^\\/:\*\?""\|<>\. ](([^\\/:\*\?""\|<>\. ])|([^\\/:\*\?""\|<>]*[^\\/:\*\?""\|<>\. ]))?))\\)*[^\\/:\*\?""\|<>\. ](([^\\/:\*\?""\|<>\. ])|([^\\/:\*\?""\|<>]*[^\\/:\*\?""\|<>\. ]))?$"
				: @"^(?!^(PRN|AUX|CLOCK\$|NUL|CON|COM\d|LPT\d|\..*)(\..+)?$)[^\x00-\x1f\\?*:\"";|/]+$";

			return Regex.IsMatch(expression, regex, RegexOptions.CultureInvariant);
		}

		/// <summary>
		/// An invalid name turns the box red, disables external save, clears the external-save flag
		/// and blocks commit. A valid name restores all of these except the flag, which only the
		/// external-save button sets. ParentDialog is checked for null because it may not be
		/// assigned yet.
		/// </summary>
		private void ValidateFilename()
		{
			if (!IsValidFileName(FilenameTextBox.Text,false))
			{
				FilenameTextBox.BackColor = System.Drawing.Color.Red;
				SaveExternalFileButton.Enabled = false;
				IsExternalFileSaveSelected = false;
				if (ParentDialog != null)
				{
					ParentDialog.IsCommitAllowed = false;
				}
			}
			else
			{
				FilenameTextBox.BackColor = System.Drawing.SystemColors.Window;
				SaveExternalFileButton.Enabled = true;
				if (ParentDialog != null)
				{
					ParentDialog.IsCommitAllowed = true;
				}
			}
		}

		/// <summary>
		/// Because MultiSelect is off, at most one row can be selected; the result is null when
		/// none is selected or its tag is not a file info.
		/// </summary>
		private IGroupedFileInfo SelectedFileInfo
		{
			get
			{
				if (FilesListView.SelectedItems.Count > 0)
				{
					return (FilesListView.SelectedItems[0].Tag as IGroupedFileInfo);
				}
				return null;
			}
		}

		private void FilesListView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			var selectedFile = SelectedFileInfo;
			if (selectedFile == null)
			{
				return;
			}
			// Setting FileName validates the name before the dialog commits.
			FileName = selectedFile.FileName;
			ParentDialog.Commit();
		}

		private void DeleteFileButton_Click(object sender, EventArgs e)
		{
			var selectedFile = SelectedFileInfo;
			if (selectedFile == null)
			{
				return;
			}

			// Asks for confirmation in a nested popup; only a committed answer deletes the file
			// from the project and then removes its row.
			var popupdialog = _toolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(_toolBase);
			var questionView = _toolBase.ViewFactory.CreateView<ISimpleRequestView>(_toolBase);
			questionView.RequestText = ViewResources.RequestDeleteProjectFile;
			popupdialog.View = questionView;
			popupdialog.ShowPopupDialog();

			if (!popupdialog.IsCommitted)
			{
				return;
			}
			_projectFrame.DeleteFileFromProject(_toolBase, selectedFile);

			var item = FilesListView.SelectedItems[0];
			FilesListView.Items.Remove(item);
		}

		private void FilesListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Copies the selected name into the text box; clearing the selection only disables
			// delete and leaves the typed name in place.
			DeleteFileButton.Enabled = (FilesListView.SelectedItems.Count > 0);
			var selectedFile = SelectedFileInfo;
			if (selectedFile == null)
			{
				return;
			}
			FileName = selectedFile.FileName;
		}

		private void SaveExternalFileButton_Click(object sender, EventArgs e)
		{
			// The flag is set before Commit so the caller sees an external save; the button is
			// enabled only while the name is valid.
			IsExternalFileSaveSelected = true;
			ParentDialog.Commit();
		}

		private void FilenameTextBox_TextChanged(object sender, EventArgs e)
		{
			ValidateFilename();
		}

		/// <summary>
		/// Returns null if reading the layout throws.
		/// </summary>
		public object CreateMemento()
		{
			GroupedProjectFileSaveViewMemento savedSettings = null;
			try
			{
				savedSettings = new GroupedProjectFileSaveViewMemento()
				{
					ViewWidth = Width,
					ViewHeight = Height,
					NameColumnWidth = this.NameColumnHeader.Width,
					NameColumnDisplayIndex = this.NameColumnHeader.DisplayIndex,
					TimeStampColumnWidth = this.TimeStampColumnHeader.Width,
					TimeStampColumnDisplayIndex = this.TimeStampColumnHeader.DisplayIndex,
				};
			}
			catch (Exception)
			{
				savedSettings = null;
			}
			return savedSettings;
		}

		public void SetMemento(object memento)
		{
			// Anything other than this view's memento, including null, is ignored and leaves the
			// layout as it is.
			var restoreSettings = memento as GroupedProjectFileSaveViewMemento;
			if (restoreSettings == null)
			{
				return;
			}

			Width = restoreSettings.ViewWidth;
			Height = restoreSettings.ViewHeight;

			NameColumnHeader.DisplayIndex = restoreSettings.NameColumnDisplayIndex;
			NameColumnHeader.Width = restoreSettings.NameColumnWidth;
			TimeStampColumnHeader.DisplayIndex = restoreSettings.TimeStampColumnDisplayIndex;
			TimeStampColumnHeader.Width = restoreSettings.TimeStampColumnWidth;
		}

		/// <summary>
		/// Reads and writes the check box state directly.
		/// </summary>
		public bool SaveAsExternalFileUntilRestart
		{
			get { return SaveAlwaysAsExternalFileCheckBox.Checked; }
			set { SaveAlwaysAsExternalFileCheckBox.Checked = value; }
		}

		/// <inheritdoc />
		public void CleanUp() { }

		/// <summary>
		/// Explicit interface members forward the control's current size.
		/// </summary>
		int IPopupDialogView.Width
		{
			get { return Width; }
		}

		int IPopupDialogView.Height
		{
			get { return Height; }
		}
	}
}
