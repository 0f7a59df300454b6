/*
 * Creates licensing objects from an assembly loaded at run time from the executable's folder,
 * binding to the implementation only by type name. The LicensesAssembly property loads and caches
 * that assembly on first use. Each Create method looks up one type by full name and instantiates
 * it with Activator. A missing file, a missing type, a throwing constructor, or a type that lacks
 * the expected interface all end in a null return.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Lanrovel.Model.Licenses;
using Lanrovel.Services.Licenses;

namespace Lanrovel.Factories.LicenseManager
{
  internal static class LicenseFactory
  {
    /// <summary>
    /// Stays null until a load succeeds.
    /// </summary>
    private static Assembly licensesAssembly;

    public static ILicenseService CreateLicenseManager()
    {
      if(LicensesAssembly != null)
      {
        try
        {
          Type type = LicensesAssembly.GetType("Lanrovel.Implementations.Licenses.LicenseManager");
          if(type != null)
            return Activator.CreateInstance(type) as ILicenseService;
        }
        catch(Exception)
        {
          return null;
        }
      }
      return null;
    }

    public static IProductSignatureService CreateProductSignature()
    {
      if(LicensesAssembly != null)
      {
        try
        {
          Type type = LicensesAssembly.GetType("Lanrovel.Implementations.Licenses.ProductSignature");
          if(type != null)
            return Activator.CreateInstance(type) as IProductSignatureService;
        }
        catch(Exception)
        {
          return null;
        }
      }
      return null;
    }

    public static ISignatureRegistry CreateProductSignatureV2()
    {
      if(LicensesAssembly != null)
      {
        try
        {
          Type type = LicensesAssembly.GetType("Lanrovel.Implementations.Licenses.ProductSignatureV2");
          if(type != null)
            return Activator.CreateInstance(type) as ISignatureRegistry;
        }
        catch(Exception)
        {
          return null;
        }
      }
      return null;
    }

    public static ITestLicense CreateTestLicense(DateTime installDate, int testPeriod, DateTime lastStartDate)
    {
      if(LicensesAssembly != null)
      {
        try
        {
          Type type = LicensesAssembly.GetType("Lanrovel.Implementations.Licenses.Model.TestLicense");
          if(type != null)
            return Activator.CreateInstance(type, new object[] { installDate, testPeriod, lastStartDate }) as ITestLicense;
        }
        catch(Exception)
        {
          return null;
        }
      }
      return null;
    }

    private static Assembly LicensesAssembly
    {
      get
      {
        if(licensesAssembly == null)
        {
          try
          {
            FileInfo executable = new FileInfo(Application.ExecutablePath);
            string assemblyPath = Path.Combine(executable.Directory.FullName, "Implementations.Licenses.dll");
            // If the DLL is missing the field stays null, so the next access checks the disk again
            // instead of remembering the failure.
            if(File.Exists(assemblyPath))
              licensesAssembly = Assembly.LoadFrom(assemblyPath);
          }
          catch(Exception)
          {
            licensesAssembly = null;
          }
        }
        return licensesAssembly;
      }
    }
  }
}
