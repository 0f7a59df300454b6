namespace Lanrovel.AddIn.PropertyPages
{
    /// <summary>
    /// The view of an offline folder's properties; its data context is an <see cref="OfflineFolderPropertyViewModel"/>.
    /// </summary>
    public partial class OfflineFolderPropertyView
    {
        public OfflineFolderPropertyView()
        {
            InitializeComponent();
        }
    }
}
