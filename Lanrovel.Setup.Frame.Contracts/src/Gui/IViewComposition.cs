using System.Windows.Controls;

namespace Lanrovel.Setup.Frame.Contracts.Gui
{
    /// <summary>Puts the views of a wizard screen into the shell's regions.</summary>
    public interface IViewComposition
    {
        ViewCompositionType CurrentView { get; }
        void ComposeView(ViewCompositionType type);
        void MoveBack();
    }

    /// <summary>Creates the install page's controls, one per install group.</summary>
    public interface IGenericInstallFactory
    {
        UserControl[] CreateControls();
    }

    /// <summary>The level of a log line as the wizard shows it.</summary>
    public enum LogLevel { Debug, Info, Warn, Error }
}
