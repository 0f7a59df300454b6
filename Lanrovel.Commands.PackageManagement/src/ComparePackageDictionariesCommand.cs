/*
 * Compares two package dictionaries and reports which packages in the first are missing from the
 * second or newer than the copy there. Execute validates both file arguments, loads each
 * dictionary from the folder holding its file, and walks the first dictionary's manifests. It
 * builds one CompareInformation per difference and returns the list as the result object. Any
 * exception while loading or comparing is logged and turned into an error result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using Lanrovel.Engineering;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;

namespace Lanrovel.Commands.PackageManagement;

public class ComparePackageDictionariesCommand : Command
{
    private readonly FileInfo packageDictionary1;
    private readonly FileInfo packageDictionary2;

    private const int UpdateFailure = 2000;

    public ComparePackageDictionariesCommand(FileInfo packageDictionary1, FileInfo packageDictionary2)
    {
        this.packageDictionary1 = packageDictionary1;
        this.packageDictionary2 = packageDictionary2;
    }

    public override string DisplayName => Properties.Resources.ComparePackageDictionaries;

    public override ExecuteResult Execute()
    {
        if (packageDictionary1 == null)
        {
            return new ExecuteResult(ExecuteResult.ParameterNotDefined, "Package dictionary 1");
        }

        if (packageDictionary2 == null)
        {
            return new ExecuteResult(ExecuteResult.ParameterNotDefined, "Package dictionary 2");
        }

        if (!packageDictionary1.Exists)
        {
            return new ExecuteResult(ExecuteResult.FileNotFound, packageDictionary1.Name);
        }

        if (!packageDictionary2.Exists)
        {
            return new ExecuteResult(ExecuteResult.FileNotFound, packageDictionary2.Name);
        }

        try
        {
            var packageRepository = SystemManager.GetService<IPackageRepository>();
            // The dictionary is loaded from the file's directory, not from the file itself, so
            // each file argument only selects a folder.
            var dictionary1 = packageRepository.LoadDictionary(packageDictionary1.Directory);
            var dictionary2 = packageRepository.LoadDictionary(packageDictionary2.Directory);

            var packageCompareInformation = new List<CompareInformation>();

            // Only the first dictionary is walked, so packages present only in the second are
            // never reported.
            foreach (var packageManifest in dictionary1.PackageManifests)
            {
                var packageFileName = dictionary1.GetPackageFileInfo(packageManifest).Name;
                if (!dictionary2.ContainsPackage(packageManifest.Id))
                {
                    packageCompareInformation.Add(new CompareInformation(CompareResult.Add, packageManifest, packageFileName));
                }
                else
                {
                    // Update is reported only when the second copy is older. For example, 2.0 here
                    // against 1.5 there yields Update, while an equal or newer version there
                    // yields nothing.
                    if (dictionary2.GetPackage(packageManifest.Id).Version < packageManifest.Version)
                    {
                        packageCompareInformation.Add(new CompareInformation(CompareResult.Update, packageManifest, packageFileName));
                    }
                }
            }

            return new ExecuteResult(packageCompareInformation);
        }
        catch (Exception ex)
        {
            Logger?.WriteError("Unknown error: {0}", ex);
            // Uses error code 2000 with no error object; the exception travels along as
            // InnerException.
            return new ExecuteResult(UpdateFailure, "Update of package dictionary failed", null, ex);
        }
    }
}

/// <summary>
/// Holds a flattened, display-ready snapshot of one difference, copied from the manifest at
/// construction time.
/// </summary>
public class CompareInformation
{
    public CompareInformation(CompareResult compareResult, IPackageManifest packageManifest, string packageFileName)
    {
        Change = compareResult;
        PackageId = packageManifest.Id;
        // Prefixes the version with V, so version 1.2 becomes "V1.2".
        PackageVersion = string.Format(CultureInfo.InvariantCulture, "V{0}", packageManifest.Version);
        PackageName = packageManifest.Name;
        var displayPath = new System.Text.StringBuilder(packageManifest.Content);
        displayPath.Append("/");
        // Joins the content name and the display nodes with slashes: content Drives with nodes
        // Motors and Servo gives "Drives/Motors/Servo", and with no nodes the path ends in a bare
        // slash.
        displayPath.Append(string.Join("/", packageManifest.InvariantDisplayNodes.ToArray()));
        DisplayPath = displayPath.ToString();
        PackageFileName = packageFileName;
    }
    #region  Property
    public CompareResult Change { get; private set; }

    public Guid PackageId { get; private set; }

    public string PackageVersion { get; private set; }

    public string PackageName { get; private set; }

    public string DisplayPath { get; private set; }

    public string PackageFileName { get; private set; }
    #endregion
}
