/*
 * Builds the install-group controls shown in the lower content stack. It creates one
 * GenericInstallControl or GenericOptionControl per controller install group, depending on the
 * group type. When nothing was built, it falls back to a single ungrouped GenericInstallControl.
 */
namespace Lanrovel.Setup.Frame.Gui
{
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Controls;
  using Lanrovel.Setup.Frame.Contracts;
  using Lanrovel.Setup.Frame.Contracts.Gui;
  using Lanrovel.Setup.Frame.Gui.Content.GenericInstall;
  using Lanrovel.Setup.Frame.Gui.Content.GenericOption;

  public class GenericInstallFactory : IGenericInstallFactory
  {
    private readonly ISetupController controller;
    private readonly IResolver resolver;

    public GenericInstallFactory(ISetupController controller, IResolver resolver)
    {
      this.controller = controller;
      this.resolver = resolver;
    }

    public UserControl[] CreateControls()
    {
      var list = new List<UserControl>();

      if (this.controller?.Content?.InstallGroups != null)
      {
        foreach (var group in this.controller.Content.InstallGroups)
        {
          this.CreateGroup(list, group);
        }
      }

      // Also reached when groups exist but none has a handled type or every resolve returned null,
      // so the stack gets an install control unless this resolve fails too.
      if (!list.Any())
      {
        var defaultGroup = this.resolver.Resolve<GenericInstallControl>();
        if (defaultGroup != null) list.Add(defaultGroup);
      }

      return list.ToArray();
    }

    private void CreateGroup(List<UserControl> list, IInstallGroup g)
    {
      // Group types other than RelaxedAccept and Option add nothing to the list.
      switch (g.GroupType)
      {
        case InstallGroupType.RelaxedAccept:
          var ctrl = this.resolver.Resolve<GenericInstallControl>();
          if (ctrl == null) return;
          ctrl.Group = g;
          list.Add(ctrl);
          return;
        case InstallGroupType.Option:
          var opt = this.resolver.Resolve<GenericOptionControl>();
          if (opt == null) return;
          opt.Group = g;
          list.Add(opt);
          return;
      }
    }
  }
}
