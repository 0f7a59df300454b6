/*
 * Opens PDF help manuals found through the shared PdfFileReader and hands them to the shell.
 * SetProductNameForHelp stores the product name, and it must be called before the product-help
 * methods, which otherwise pass null to the lookup. Every Show method ends in ShowPDFHelp, which
 * returns false for an empty path or a file not on disk. Otherwise it starts the file with
 * UseShellExecute, so the program registered for .pdf opens it. The main help is looked up under
 * the fixed name "Help", and IsMainHelpMissing shows a message box before returning true when it
 * is absent.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Implementations.HelpManager.FileReading;
using Lanrovel.Services.HelpManager;

namespace Lanrovel.Implementations.HelpManager
{
    /// <summary>
    /// Shows the help as PDF manuals, opened with the program the system gives for them, where the
    /// branding asks for help as PDF (OEMSettings.HelpAsPDF).
    /// </summary>
    public class HelpPDFFiles
    {
        private const string MainHelpIdentificationString = "Help";

        private const string CommonToolsHelpIdentificationString = "Common_Tools";

        private string productName;

        public void SetProductNameForHelp(string productNameForHelp)
        {
            this.productName = productNameForHelp;
        }

        public bool MainHelpPDFFileExists()
        {
            return !string.IsNullOrEmpty(PdfFileReader.Instance.GetPDFFileBySoftwareProduct(MainHelpIdentificationString));
        }

        public bool ProductHelpPDFFileExists()
        {
            return !string.IsNullOrEmpty(PdfFileReader.Instance.GetPDFFileBySoftwareProduct(this.productName));
        }

        public bool IsMainHelpMissing()
        {
            if (this.MainHelpPDFFileExists())
            {
                return false;
            }

            MessageBox.Show(Properties.Resources.NoHelpFilesInstalledText.ReplaceProductNames(), Properties.Resources.NoHelpFilesInstalledCaption);
            return true;
        }

        public bool ShowMainHelp()
        {
            // The && short-circuits: when the main help is missing, the message box has already
            // been shown and ShowPDFHelp is not called.
            return !this.IsMainHelpMissing() && this.ShowPDFHelp(PdfFileReader.Instance.GetPDFFileBySoftwareProduct(MainHelpIdentificationString));
        }

        public bool ShowProductHelp()
        {
            return this.ShowPDFHelp(PdfFileReader.Instance.GetPDFFileBySoftwareProduct(this.productName));
        }

        public bool ShowSimpleHelp(string helpFile)
        {
            // Any extension on the given name is replaced, so both "Intro.chm" and "Intro" look up
            // "Intro.pdf".
            return this.ShowPDFHelp(PdfFileReader.Instance.GetHelpFileByHelpFileName(Path.ChangeExtension(helpFile, ".pdf")));
        }

        public bool ShowSimpleHelp(string[] helpFiles)
        {
            // The first of the files that is installed is shown.
            return helpFiles.Any(this.ShowSimpleHelp);
        }

        public bool ShowHelpByHelpTargetContext(HelpTargetContext helpTargetContext)
        {
            // CommonToolsFromProjectTree opens the main help, not the common tools manual. Any
            // context not listed returns false without showing anything.
            switch (helpTargetContext)
            {
                case HelpTargetContext.ApplicationsAndTools:
                    return this.ShowProductHelp();
                case HelpTargetContext.CommonTools:
                    return this.ShowPDFHelp(PdfFileReader.Instance.GetPDFFileByCommonModule(CommonToolsHelpIdentificationString));
                case HelpTargetContext.CommonToolsFromProjectTree:
                    return this.ShowMainHelp();
                default:
                    return false;
            }
        }

        public bool ShowPDFHelp(string pdfFile)
        {
            // Checking File.Exists keeps the shell from being asked to open a path that the reader
            // returned but that is no longer on disk.
            if (string.IsNullOrEmpty(pdfFile) || !File.Exists(pdfFile))
            {
                return false;
            }

            Process.Start(new ProcessStartInfo(pdfFile) { UseShellExecute = true });
            return true;
        }
    }
}
