using System;
using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    /// <summary>
    /// Represents a view to select a merged channel
    /// </summary>
    public partial class MergedChannelSelectionView : UserControl, IMergedChannelSelectionView, IMementoView
    {
        public MergedChannelSelectionView(IToolBase toolBase)
        {
            ToolBase = toolBase;
            InitializeComponent();

            // RefreshView only appends rows, so it runs once, here, after InitializeComponent has
            // created the grid.
            RefreshView();
        }

        #region properties

        /// <summary>
        /// Gets the TOOL base object
        /// </summary>
        public IToolBase ToolBase { get; private set; }

        /// <summary>
        /// Gets the <see cref="IPresenter"/> object for this view.
        /// </summary>
        public IPresenter Presenter { get; set; }

        /// <summary>
        /// Gets or sets the flag if the view is read-only or modifiable
        /// </summary>
        public bool IsReadOnly
        {
            get => !Enabled;
            set => Enabled = !value;
        }

        /// <summary>
        /// Refreshes all view elements
        /// </summary>
        public void RefreshView()
        {
            foreach (IOscillogram oscillogram in ToolBase.Oscillograms.Oscillograms)
            {
                // Merged recordings are not offered as merge sources. Channels without a signal
                // source are skipped as well.
                if (oscillogram is IMergedOscillogram)
                {
                    continue;
                }
                foreach (IChannel channel in oscillogram.Channels)
                {
                    if (channel.SignalSource == null)
                    {
                        continue;
                    }
                    System.Globalization.CultureInfo culture = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;
                    // The values follow the designer column order: origin, channel number, type
                    // symbol, name. The channel number is formatted with the frame's regional
                    // culture.
                    int row = dataGridView.Rows.Add(channel.ParentOscillogram.ToString(), channel.Number.ToString(culture), Common.GetChannelSymbolImage(channel), channel.SignalSource.Name);
                    // The Tag carries the channel that SelectedChannel returns.
                    dataGridView.Rows[row].Tag = channel;
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IViewContainerPopupDialog"/>
        /// </summary>
        public IViewContainerPopupDialog ParentDialog { get; set; }

        /// <summary>
        /// Gets the flag if the view element supports a reload
        /// </summary>
        public bool IsReloadable => false;

        /// <summary>
        /// Reloades the view element
        /// </summary>
        public void Reload() { /* not implemented */ }

        /// <summary>
        /// Sets the default focus to the first control of the view element
        /// </summary>
        public void SetDefaultFocus() { /* not implemented */ }

        #endregion

        public IChannel SelectedChannel
        {
            get
            {
                // MultiSelect is off, so at most one row is selected. No selection yields null.
                if (dataGridView.SelectedRows.Count == 1)
                {
                    return dataGridView.SelectedRows[0].Tag as IChannel;
                }
                return null;
            }
            set
            {
                // not implemented
            }
        }

        public object CreateMemento()
        {
            MergedChannelSelectionViewMemento memento = null;
            // Any failure while reading the sizes yields a null memento instead of an exception.
            try
            {
                memento = new MergedChannelSelectionViewMemento
                {
                    ViewWidth = Width,
                    ViewHeight = Height,
                    OriginColumnWidth = OriginColumn.Width
                };
            }
            catch (Exception)
            {
                memento = null;
            }
            return memento;
        }

        public void SetMemento(object memento)
        {
            // Only mementos of this class's private type are applied. Anything else, including
            // null, is ignored.
            MergedChannelSelectionViewMemento mergeMemento = memento as MergedChannelSelectionViewMemento;
            if (mergeMemento == null)
            {
                return;
            }
            Width = mergeMemento.ViewWidth;
            Height = mergeMemento.ViewHeight;
            OriginColumn.Width = mergeMemento.OriginColumnWidth;
        }

        /// <summary>
        /// Closes this or related view element.
        /// </summary>
        public void Close() { /* not implemented */ }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the column header. Only a double-click on a data row
            // commits the dialog.
            if (e.RowIndex < 0)
            {
                return;
            }
            ParentDialog.Commit();
        }

        public void CleanUp()
        {
            
        }

        int IPopupDialogView.Width => Width;

        int IPopupDialogView.Height => Height;

        private sealed class MergedChannelSelectionViewMemento
        {
            internal int ViewHeight;
            internal int ViewWidth;
            internal int OriginColumnWidth;
        }
    }
}
