namespace Lanrovel.Services.HelpManager
{
    /// <summary>
    /// The kind of place a help request comes from, which decides the help file it opens.
    /// </summary>
    public enum HelpTargetContext
    {
        Default,
        AddIn,
        AddInComposition,
        ApplicationsAndTools,
        CommonTools,
        CommonToolsFromProjectTree,
        DesignViewPage,
        Device,
        DiagnosisControl,
        DiagnosisPage,
        Dialog,
        DialogWindow,
        EngineeringGeneral,
        Global,
        Local,
        Module,
        NonContextSensitive,
        Plc,
        PropertyPage,
        View
    }
}
