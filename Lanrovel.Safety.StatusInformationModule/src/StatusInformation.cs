/*
 * Prism module exported through MEF that, when initialized, registers the status information
 * control as the view for the status bar region.
 */
using System.Windows;
using Lanrovel.Safety.StatusInformationModule.Views;
using Lanrovel.Safety.View;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

namespace Lanrovel.Safety.StatusInformationModule
{
  [ModuleExport( typeof( StatusInformation ) )]
  public class StatusInformation : IModule
  {
    public void Initialize()
    {
      regionManager.RegisterViewWithRegion( RegionNames.StatusBarRegion, typeof( StatusInformationControl ) );
    }

    /// <summary>
    /// MEF sets this before Initialize runs, and the registration in Initialize depends on it being
    /// set.
    /// </summary>
    [System.ComponentModel.Composition.Import]
    private IRegionManager regionManager;
  }
}
