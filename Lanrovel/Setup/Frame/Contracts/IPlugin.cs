namespace Lanrovel.Setup.Frame.Contracts
{
    /// <summary>
    /// A setup plug-in, loaded from a Lanrovel.Setup.Plugin.*.dll and called at each step of the setup.
    /// </summary>
    public interface IPlugin
    {
        string Name { get; }

        /// <summary>Plug-ins are called in the order of their priority, lowest first.</summary>
        int Priority { get; }

        void OnStep1PreInitialize(ISetupConfig config);
        void OnStep2Initialized(ISetupConfig config);
        void OnStep3LicenseChange(ISetupConfig config);
        void OnStep4PlanningComplete(ISetupConfig config);
        void OnStep5StartInstall(ISetupConfig config);
        void OnStep6InstallationDone(ISetupConfig config, bool success);
        void OnStep7HiddenRemoval(ISetupConfig config);
    }
}
