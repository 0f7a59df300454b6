/*
 * Main window of the setup GUI. It applies the current culture to its own language before loading
 * its markup, and turns an attempt to close it into a published closing event instead of closing
 * directly. The event aggregator comes from the second constructor, which chains to the first.
 */
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using Lanrovel.Setup.Frame.Gui.Main.ViewModels;
using Lanrovel.Setup.Frame.Gui.Common.Events;
using Prism.Events;

namespace Lanrovel.Setup.Frame.Gui.Main.UserControls;

/// <summary>
///     Interaction logic for Shell.xaml
/// </summary>
public partial class Shell : Window
{
    private readonly IEventAggregator eventAggregator;

    public Shell()
    {
        SetCulture();
        InitializeComponent();
    }

    public Shell(ShellModel viewModel, IEventAggregator eventAggregator)
        : this()
    {
        DataContext = viewModel;
        this.eventAggregator = eventAggregator;
    }
    #region Cruise Control

    private void SetCulture()
    {
        XmlLanguage l = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.Name);
        // Sets a non-public field of the language object through reflection so the window's
        // language carries the full current culture; if the field is not found, only the language
        // tag is applied.
        FieldInfo fieldInfo = typeof(XmlLanguage).GetField("_compatibleCulture", BindingFlags.Instance | BindingFlags.NonPublic);
        fieldInfo?.SetValue(l, CultureInfo.CurrentCulture);
        Language = l;
    }


    #endregion Cruise Control

    #region Event Handling


    private void Window_Closing(object sender, CancelEventArgs e)
    {
        //ignore child windows which may call the method
        if (Equals(Application.Current?.MainWindow, this))
        {
            e.Cancel = true; //do not close here
            eventAggregator.GetEvent<GuiClosingEvent>().Publish();
        }
    }

    #endregion Event Handling
}
