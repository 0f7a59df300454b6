/*
 * Reads the Windows registered organization from the local machine registry and exposes the
 * current user's name, implementing the license company reader.
 */
using Microsoft.Win32;
using System;
using Contracts = Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Gui.Common.Services
{
    public class CompanyReader : Contracts.License.ICompanyReader
    {
        #region Methods

        public string ReadCompany()
        {
            try
            {
                var regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion");
                // A missing key or value gives null, while any exception gives an empty string, so
                // callers must handle both.
                return regKey?.GetValue("RegisteredOrganization")?.ToString();
            }
            catch
            {
                return "";
            }

        }
        public string CurrentUser => Environment.UserName;

        
        #endregion
    }
}
