/*
 * Lets the user pick a file from the project's oscillogram group to load, or choose to load from
 * an external file instead, as the view shown inside a popup dialog. RefreshView fills the list
 * and shows each file's recording time, read from its XML. The list selection decides both whether
 * the delete button is enabled and whether the dialog may commit. A double-click or the
 * load-from-file button commits, after which callers read SelectedFileInfo and
 * IsExternalFileLoadSelected. CreateMemento and SetMemento save and restore the size and column
 * layout.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
	public partial class GroupedProjectFilesSelectionView : UserControl, IGroupedProjectFilesSelectionView
	{
		/// <summary>
		/// Size and column layout captured by CreateMemento and applied again by SetMemento.
		/// </summary>
		private sealed class GroupedProjectFilesSelectionViewMemento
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
		private readonly IGroupedProjectFileStorageFrameAdapter _projectFrame;
		/// <summary>
		/// Backing field for ParentDialog, whose setter also updates the commit permission.
		/// </summary>
		private IViewContainerPopupDialog _parentDialog;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GroupedProjectFilesSelectionView"/> class.
		/// </summary>
		/// <param name="toolBase">Ein <see cref="IToolBase"/>-Objekt.</param>
		public GroupedProjectFilesSelectionView(IToolBase toolBase)
		{
			_toolBase = toolBase ?? throw new ArgumentNullException("toolBase");
			_projectFrame = _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter() as IGroupedProjectFileStorageFrameAdapter;
			IsExternalFileLoadSelected = false;
			InitializeComponent();
			// The list is filled once the controls exist; with no selection yet, the delete button
			// starts disabled.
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
			// Skips the file holding the last oscilloscope settings.
			foreach (var projectFile in _projectFrame.GetFileInfoFromProject(_toolBase, _toolBase.DeviceFacade.OscillogramGroupName))
			{
				if (projectFile.FileName == _toolBase.DeviceFacade.OscilloscopeLastSettingsFileName)
				{
					continue;
				}

				var item = new ListViewItem(projectFile.FileName);
				// Unknown stays in the row when no recording time is found or reading fails.
				var timeStamp = ViewResources.Unknown;
				// The file is fetched outside the try, so an exception thrown here is not handled
				// below and ends RefreshView.
				byte[] fileData = _projectFrame.GetFileFromProject(_toolBase, projectFile);
				try
				{
					var currentDocument = new System.Xml.XmlDocument();
					var ms = new MemoryStream(fileData);
					currentDocument.Load(ms);
					var recordingTimeText = string.Empty;
					// Oscillogram, then GDO, then Trend are tried, moving on only while the text
					// is empty; the text found is parsed as invariant culture and shown in the
					// regional culture.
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
						timeStamp = DateTime.Parse(recordingTimeText, CultureInfo.InvariantCulture).ToString(culture);
					}
					ms.Dispose();
				}
				catch (Exception ex)
				{
					// The row is still added, showing Unknown.
					ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(ex.Message, ex);
				}

				item.SubItems.Add(timeStamp);
				item.Tag = projectFile;
				FilesListView.Items.Add(item);
			}
		}

		/// <inheritdoc />
		public IViewContainerPopupDialog ParentDialog
		{
			get
			{
				return _parentDialog;
			}
			set
			{
				_parentDialog = value;
				// Commit is allowed only while a row is selected, so right after construction the
				// dialog cannot commit until a file is picked.
				ParentDialog.IsCommitAllowed = (FilesListView.SelectedItems.Count > 0);
			}
		}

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

		/// <summary>
		/// Null when nothing is selected or the tag is not a file info; MultiSelect is off, so only
		/// the first selected row counts.
		/// </summary>
		public IGroupedFileInfo SelectedFileInfo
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

		public bool IsExternalFileLoadSelected { get; private set; }

		#endregion Methods

		private void LoadFromFileButton_Click(object sender, EventArgs e)
		{
			// The flag is set and commit is allowed whatever the list selection is, so the caller
			// can tell this path from a pick in the list.
			IsExternalFileLoadSelected = true;
			ParentDialog.IsCommitAllowed = true;
			ParentDialog.Commit();
		}

		private void FilesListView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Without a selected row nothing happens, which matches the commit permission set when
			// the selection changes.
			if (FilesListView.SelectedItems.Count > 0)
			{
				ParentDialog.Commit();
			}
		}

		private void DeleteFileButton_Click(object sender, EventArgs e)
		{
			var selectedFile = SelectedFileInfo;
			if (selectedFile == null)
			{
				return;
			}

			// A nested confirmation popup must be committed before the file is deleted from the
			// project and its row is removed.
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
			// Delete and commit are both tied to having a selection.
			var itemSelected = (FilesListView.SelectedItems.Count > 0);
			DeleteFileButton.Enabled = itemSelected;
			ParentDialog.IsCommitAllowed = itemSelected;
		}

		/// <summary>
		/// Returns null if reading the layout throws.
		/// </summary>
		public object CreateMemento()
		{
			GroupedProjectFilesSelectionViewMemento savedSettings = null;
			try
			{
				savedSettings = new GroupedProjectFilesSelectionViewMemento()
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
			// Other objects, including null, are ignored and leave the layout as it is.
			var restoreSettings = memento as GroupedProjectFilesSelectionViewMemento;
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
