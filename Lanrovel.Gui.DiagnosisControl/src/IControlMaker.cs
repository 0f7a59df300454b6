/*
 * Produces a titled diagnosis monitor control for a given context object.
 */
namespace Lanrovel.Gui.DiagnosisControl
{
    public interface IControlMaker
    {
        IDiagnosisMonitorControl GetControl(object context);

        string Title { get; }
    }
}
