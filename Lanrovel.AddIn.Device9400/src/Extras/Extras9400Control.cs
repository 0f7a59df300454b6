namespace Lanrovel.AddIn.Device9400.Extras
{
    using System.Windows.Controls;
    using System.Windows.Data;

    /// <summary>The extras page (WPF): shows the device's communication path from its <see cref="Extras9400ViewModel"/>.</summary>
    public class Extras9400Control : UserControl
    {
        public Extras9400Control()
        {
            var communicationPath = new TextBlock { Margin = new System.Windows.Thickness(8) };
            communicationPath.SetBinding(TextBlock.TextProperty, new Binding(nameof(Extras9400ViewModel.CommunicationPath)));
            Content = communicationPath;
        }

        /// <summary>Called by the host each time the page is shown.</summary>
        public void UpdateCommunicationPath()
        {
            (DataContext as Extras9400ViewModel)?.UpdateCommunicationPath();
        }
    }
}
