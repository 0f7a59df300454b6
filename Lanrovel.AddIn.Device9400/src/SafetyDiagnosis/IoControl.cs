namespace Lanrovel.AddIn.Device9400.SafetyDiagnosis
{
    /// <summary>The safety diagnosis page for the safety module's inputs and outputs (blank, see <see cref="SafetyDiagnosisPage"/>).</summary>
    public class IoControl : SafetyDiagnosisPage
    {
    }
}
