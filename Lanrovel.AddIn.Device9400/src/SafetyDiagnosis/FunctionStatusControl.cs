namespace Lanrovel.AddIn.Device9400.SafetyDiagnosis
{
    /// <summary>The safety diagnosis page for the status of the safety functions (blank, see <see cref="SafetyDiagnosisPage"/>).</summary>
    public class FunctionStatusControl : SafetyDiagnosisPage
    {
    }
}
