namespace Lanrovel.AddIn.Device9400.SafetyDiagnosis
{
    /// <summary>The safety diagnosis page for the safety module's logbook (blank, see <see cref="SafetyDiagnosisPage"/>).</summary>
    public class LogbookControl : SafetyDiagnosisPage
    {
    }
}
