/*
 * Supplies the update overview with a header line and one row model per package from the setup
 * controller's content, sorted by display name. The rows are built on the first read of Packages
 * through a Lazy that calls the overridable GetPackages, so a subclass can replace the source
 * without touching the controller. The mockup subclass does this: it passes null for both
 * dependencies and returns a fixed list of sample packages with a fixed header.
 */
using Lanrovel.Setup.Frame.Contracts;
using System;
using System.Linq;
using Prism.Mvvm;

namespace Lanrovel.Setup.Frame.Gui.Content.UpdateInfo;

public class UpdateInfoViewModel : BindableBase
{
    private readonly ISetupController controller;
    /// <summary>
    /// Created in the constructor but filled on first access. With the default Lazy mode the array
    /// is built once even if several threads read it, and later changes to the controller's package
    /// list are not picked up.
    /// </summary>
    private readonly Lazy<PackageInfoViewModel[]> packages;
    private readonly IVersionHelper versionHelper;

    public UpdateInfoViewModel(ISetupController controller, IVersionHelper versionHelper)
    {
        this.controller = controller;
        this.versionHelper = versionHelper;
        packages = new Lazy<PackageInfoViewModel[]>(GetPackages);
    }

    /// <summary>
    /// If versionHelper is null the whole argument is null, and string.Format puts an empty string
    /// in its place.
    /// </summary>
    public virtual string Header => string.Format(
        TextData.Header, versionHelper?.GetDisplayVersion(controller).Long);

    public PackageInfoViewModel[] Packages => packages.Value;

    //main content load method
    protected virtual PackageInfoViewModel[] GetPackages() => 
        controller.Content.Packages
            .OrderBy(c => c.DisplayName)
            .Select(c => new PackageInfoViewModel(c))
            .ToArray();
}

public class UpdateInfoViewModelMockup : UpdateInfoViewModel
{
    public UpdateInfoViewModelMockup()
        : base(null, null)
    {
    }

    public override string Header => "Update to version 234234";

    /// <summary>
    /// Unlike the base method, this list keeps its listed order and is not sorted by name.
    /// </summary>
    protected override PackageInfoViewModel[] GetPackages()
    {
        Contracts.IPackage[] packages = new Contracts.IPackage[] {
        new Contracts.Mockup.MockupPackage("EASY Starter"){RelatedVersion = "1.24.3.4", RelatedOperation = RelatedOperationType.Lower, RequestedState = RequestStateType.Undefined },
        new Contracts.Mockup.MockupPackage("Package manager IP Connection Manager and Friends"){RelatedVersion = "1.32.3.4asdasd", RelatedOperation = RelatedOperationType.Install, RequestedState = RequestStateType.Present},
        new Contracts.Mockup.MockupPackage("p1"){RelatedVersion = "1334.2.3.4", RelatedOperation = RelatedOperationType.Major, RequestedState = RequestStateType.Absent},
        new Contracts.Mockup.MockupPackage("p2"){RelatedVersion = "1.2.356.4", RelatedOperation = RelatedOperationType.Minor},
        new Contracts.Mockup.MockupPackage("p2"){RelatedVersion = "1.2.356.4", RelatedOperation = RelatedOperationType.Undefined},
        new Contracts.Mockup.MockupPackage("p2"){RelatedVersion = "1.2.356.4", RelatedOperation = RelatedOperationType.Remove},
        new Contracts.Mockup.MockupPackage("p2"){RelatedVersion = "1.2.356.4", RelatedOperation = RelatedOperationType.Repair},
        new Contracts.Mockup.MockupPackage("p2 the last one is the longest sentence"){RelatedVersion = "1.2.356.4"},
    };
        return packages.Select(c => new PackageInfoViewModel(c)).ToArray();
    }
}
