namespace Lanrovel.ApplicationLoader
{
    using System.Windows.Forms;

    /// <summary>
    /// The batch run's progress window (shown where the command file asks for it): the log's lines as they are
    /// written. Closing it ends a run that waits for it.
    /// </summary>
    internal class BatchProgressWindow : Form
    {
        private readonly ListBox lines = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };

        public BatchProgressWindow()
        {
            Text = Lanrovel.DriveServer.Resources.Texts.Main_Title;
            Width = 640;
            Height = 400;
            Controls.Add(lines);
        }

        /// <summary>
        /// Whether a line is being added.
        /// </summary>
        public bool IsBusy { get; private set; }

        public void UpdateWindow(string text)
        {
            IsBusy = true;
            lines.TopIndex = lines.Items.Add(text ?? string.Empty);
            Application.DoEvents();
            IsBusy = false;
        }
    }
}
