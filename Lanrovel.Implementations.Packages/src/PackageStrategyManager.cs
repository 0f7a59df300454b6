/*
 * Keeps a process-wide registry of strategy objects, keyed by interface type and filled on first
 * access from plug-in assemblies named PackageStrategy.*.dll beside the assembly that contains
 * PackageHelper. GetStrategies reads the registry filtered by type, and GetStrategy picks an
 * install strategy for a manifest by name, falling back to default names derived from the
 * manifest's Content. RegisterStrategy adds objects either directly or by reflection during
 * loading. IsDeviceDescription and IsMotorDescription look inside an .ldp file to classify its
 * first main document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using Lanrovel.Engineering;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;
using Lanrovel.Services.Packages.Strategies;

using LanrovelDocumentPackage;

namespace Lanrovel.Implementations.Packages
{
  [Component]
  internal class PackageStrategyManager : IPackageStrategyManager
  {

    #region IPackageStrategyManager Members

    /// \copydoc Lanrovel::Services::Packages::IPackageStrategyManager::GetStrategies()
    IEnumerable<T> IPackageStrategyManager.GetStrategies<T>()
    {
      // The explicit interface member delegates to the static method so both share the one static
      // registry.
      return PackageStrategyManager.GetStrategies<T>();
    }

    /// \copydoc Lanrovel::Services::Packages::IPackageStrategyManager::RegisterStrategy()
    public void RegisterStrategy<TStrategy>(TStrategy stragegy)
    {
      // The key is the generic argument, not the object's runtime type, so
      // RegisterStrategy<IInstallPackageStrategy>(x) files x under that interface; reading
      // Strategies here triggers plug-in loading first.
      if (Strategies.ContainsKey(typeof(TStrategy)))
      {
        Strategies[typeof(TStrategy)].Add(stragegy);
      }
      else
      {
        Strategies.Add(typeof(TStrategy), new List<object> { stragegy });
      }
    }

    /// \copydoc Lanrovel::Services::Packages::IPackageStrategyManager::IsDeviceDescription()
    public bool IsDeviceDescription(FileInfo file)
    {
      if (file == null)
      {
        throw new ArgumentNullException("file");
      }
      if (!file.Exists)
      {
        return false;
      }
      // The extension check is case-insensitive, so ".LDP" also passes.
      if (string.Compare(file.Extension, ".ldp", StringComparison.OrdinalIgnoreCase) != 0)
      {
        return false;
      }

      LDP ldp = new LDP();
      try
      {
        ldp.Open(file.FullName, FileAccess.Read);
        IList<string> mainDocumentNames = ldp.GetMainDocumentNames();
        if (mainDocumentNames.Count == 0)
        {
          return false;
        }
        // Only the first main document decides the result; any exception while opening or reading
        // gives false, and finally closes the file on every path.
        DorsaVo.LXD lxd = ldp.GetLXD(mainDocumentNames[0]);
        if (!(lxd.IsDeviceDocument || lxd.IsDeviceModuleDocument))
        {
          return false;
        }
      }
      catch (Exception)
      {
        return false;
      }
      finally
      {
        ldp.Close();
      }
      return true;
    }

    /// \copydoc Lanrovel::Services::Packages::IPackageStrategyManager::IsMotorDescription()
    public bool IsMotorDescription(FileInfo file)
    {
      if (file == null)
      {
        throw new ArgumentNullException("file");
      }
      if (!file.Exists)
      {
        return false;
      }
      if (string.Compare(file.Extension, ".ldp", StringComparison.OrdinalIgnoreCase) != 0)
      {
        return false;
      }

      LDP ldp = new LDP();
      try
      {
        ldp.Open(file.FullName, FileAccess.Read);
        IList<string> mainDocumentNames = ldp.GetMainDocumentNames();
        if (mainDocumentNames.Count == 0)
        {
          return false;
        }
        DorsaVo.LXD lxd = ldp.GetLXD(mainDocumentNames[0]);
        // Only a motor document qualifies here, unlike the device check, which also accepts device
        // module documents.
        if (!lxd.IsMotorDocument)
        {
          return false;
        }
      }
      catch (Exception)
      {
        return false;
      }
      finally
      {
        ldp.Close();
      }
      return true;
    }

    #endregion

    public static IEnumerable<T> GetStrategies<T>()
    {
      if (PackageStrategyManager.Strategies.ContainsKey(typeof(T)))
      {
        List<T> list = new List<T>();
        // A new list is returned, so callers cannot change the registry through it; objects not
        // assignable to T are left out.
        foreach (object strategy in PackageStrategyManager.Strategies[typeof(T)])
        {
          if (strategy is T)
          {
            list.Add((T)strategy);
          }
        }
        return list;
      }
      return new List<T>();
    }

    public static IInstallPackageStrategy GetStrategy(IPackageManifest packageManifest)
    {
      string strategyName = packageManifest.InstallStrategyName;
      if (string.IsNullOrEmpty(strategyName))
      {
        // The fallback applies only when the manifest names no strategy; any other Content leaves
        // the name empty and no strategy will normally match.
        if ((packageManifest.Content == "DeviceDescription") || (packageManifest.Content == "DeviceModuleDescription"))
        {
          strategyName = "DeviceDescriptionStrategy";
        }
        if (packageManifest.Content == "Firmware")
        {
          strategyName = "FirmwareStrategy";
        }
      }
      foreach (IInstallPackageStrategy strategy in GetStrategies<IInstallPackageStrategy>())
      {
        // The first registered strategy with a matching Name wins; null is returned when none
        // matches.
        if (strategy.Name == strategyName)
        {
          return strategy;
        }
      }
      return null;
    }

    public static void RegisterStrategy(Type type, Type interfaceType)
    {
      if (!type.IsClass)
      {
        return;
      }
      if (type.IsAbstract)
      {
        return;
      }
      // The interface is looked up by full name; Activator.CreateInstance needs a public
      // parameterless constructor, and a class implementing several strategy interfaces gets a
      // separate instance for each.
      if (type.GetInterface(interfaceType.FullName) != null)
      {
        object strategy = Activator.CreateInstance(type);
        if (PackageStrategyManager.Strategies.ContainsKey(interfaceType))
        {
          PackageStrategyManager.Strategies[interfaceType].Add(strategy);
        }
        else
        {
          List<object> list = new List<object> { strategy };
          PackageStrategyManager.Strategies.Add(interfaceType, list);
        }
      }
    }

    private static Dictionary<Type, List<object>> Strategies
    {
      get
      {
        // The dictionary is created lazily on first access; if no directory is found it stays
        // empty and loading is not retried.
        if (PackageStrategyManager.strategies == null)
        {
          PackageStrategyManager.LoadStrategies();
        }
        return PackageStrategyManager.strategies;
      }
    }

    private static void LoadStrategies()
    {
      // The dictionary is assigned before scanning, so the Strategies reads inside
      // RegisterStrategy see it and do not start loading again.
      PackageStrategyManager.strategies = new Dictionary<Type, List<object>>();
      Uri uri = new Uri(typeof(PackageHelper).Assembly.CodeBase);
      string directoryName = Path.GetDirectoryName(uri.LocalPath);
      if (directoryName == null)
      {
        return;
      }
      // Only the top folder of that directory is searched.
      foreach (string pluginPath in Directory.GetFiles(directoryName, "PackageStrategy.*.dll"))
      {
        // GetTypes throws for an assembly whose dependencies are missing; such an assembly is
        // skipped and the remaining plug-ins are still loaded.
        Type[] types;
        try
        {
          types = Assembly.LoadFrom(pluginPath).GetTypes();
        }
        catch (Exception)
        {
          continue;
        }
        foreach (Type type in types)
        {
          RegisterStrategy(type, typeof(IInstallPackageStrategy));
          RegisterStrategy(type, typeof(IImportModuleStrategy));
          RegisterStrategy(type, typeof(IReleasePackageStrategy));
        }
      }
    }

    /// <summary>
    /// Null until the Strategies getter first runs LoadStrategies.
    /// </summary>
    private static Dictionary<Type, List<object>> strategies;
  }
}
