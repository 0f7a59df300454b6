/*
 * Loads a licensing implementation assembly from the executable's folder on first use and builds
 * licensing objects from it by reflection, handing them back through interfaces. Each Create
 * method asks that lazily loaded assembly for one type by full name, instantiates it with
 * Activator.CreateInstance and casts it with as. A missing DLL, a type not found, a throwing
 * constructor or a failed cast all end in null, so callers must check the result.
 */
namespace Lanrovel.Factories.LicenseManager
{
    #region Namespaces

    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    using Lanrovel.Model.Licenses;

    using Lanrovel.Services.Licenses;

    #endregion

	internal static class LicenseManagerFactory
	{
		/// <summary>
		/// Creates an instance of a LicenseManager.
		/// </summary>
		public static ILicenseManager CreateLicenseManager()
		{
			if (LicensesAssembly != null)
			{
				try
				{
					Type t = LicensesAssembly.GetType("Lanrovel.Implementations.Licenses.LicenseManager");
					if (t != null)
					{
						// The as cast yields null rather than throwing when the created type does
						// not implement the interface.
						return (Activator.CreateInstance(t) as ILicenseManager);
					}
				}
				catch (Exception)
				{
					return null;
				}
			}

			return null;
		}

		/// <summary>
		/// Creates an instance of a ProductSignature.
		/// </summary>
		public static IProductSignature CreateProductSignature()
		{
			if (LicensesAssembly != null)
			{
				try
				{
					Type t = LicensesAssembly.GetType("Lanrovel.Implementations.Licenses.ProductSignature");
					if (t != null)
					{
						return (Activator.CreateInstance(t) as IProductSignature);
					}
				}
				catch (Exception)
				{
					return null;
				}
			}

			return null;		
		}

        /// <summary>
        /// Creates an instance of a ProductSignature v2.
        /// </summary>
        public static IProductSignatureV2 CreateProductSignatureV2()
        {
            if (LicensesAssembly != null)
            {
                try
                {
                    Type t = LicensesAssembly.GetType("Lanrovel.Implementations.Licenses.ProductSignatureV2");
                    if (t != null)
                    {
                        return (Activator.CreateInstance(t) as IProductSignatureV2);
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }

            return null;
        }

		/// <summary>
		/// Creates an instance of TestLicense from given data.
		/// </summary>
		public static ITestLicense CreateTestLicense(DateTime installDate, int testPeriod, DateTime lastStartDate)
		{
			if (LicensesAssembly != null)
			{
				try
				{
					Type t = LicensesAssembly.GetType("Lanrovel.Implementations.Licenses.Model.TestLicense");
					if (t != null)
					{
						// Activator matches a constructor by the runtime types of these arguments
						// (DateTime, int, DateTime); if none matches it throws, and the catch
						// below turns that into null.
						return (Activator.CreateInstance(t, installDate, testPeriod, lastStartDate) as ITestLicense);
					}
				}
				catch (Exception)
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
				// Only a successful load is cached; if the file is absent or loading throws, the
				// field stays null and every later access checks the file again.
				if (licensesAssembly == null)
				{
					try
					{
						FileInfo assemblyLocation = new FileInfo(Application.ExecutablePath);
						// The DLL is looked up beside the running executable, not in the current
						// working directory.
						string licensesAssemblyFullName = Path.Combine(assemblyLocation.Directory.FullName, "Implementations.Licenses.dll");
						if (File.Exists(licensesAssemblyFullName))
						{
							licensesAssembly = Assembly.LoadFrom(licensesAssemblyFullName); return licensesAssembly;
						}
					}
					catch (Exception)
					{
						licensesAssembly = null;
					}
				}

				return licensesAssembly;
			}
		}

		/// <summary>
		/// Shared by all factory methods without locking.
		/// </summary>
		private static Assembly licensesAssembly;
	}
}
