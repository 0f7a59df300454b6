/*
 * Keeps a list of safety errors for a view and exports it as a tab-separated text file.
 * AddErrorList replaces the list's contents, and ShowExportWindowCommand asks the imported
 * DialogService for a path, then writes a header and one row per error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows.Input;
using Lanrovel.Safety.Common;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.View;

namespace Lanrovel.Safety.ErrorTextDialog
{
    [Export]
    public class ErrorListViewModel
    {
        [Import]
        public IDialogService DialogService { get; set; }


        public List<SafetyError> ErrorList
        {
            get { return errorLists; }
        }

        /// <summary>
        /// ErrorList returns this same instance for the object's lifetime, so entries are replaced
        /// in place.
        /// </summary>
        private readonly List<SafetyError> errorLists = new List<SafetyError>();

        public ErrorListViewModel()
        {
            ShowExportWindowCommand = new RelayCommand(OpenExportWindowAndWriteToFile);
        }

        public ICommand ShowExportWindowCommand { get; private set; }


        private void OpenExportWindowAndWriteToFile(object obj)
        {
            // MEF sets DialogService through property import, so until then the command does
            // nothing.
            if (DialogService != null)
            {
                string filePath = DialogService.OpenSaveDialog("Text File (.txt) | *.txt");
                if (filePath != String.Empty)
                {
                    using (StreamWriter outputFile = new StreamWriter(filePath))
                    {
                        // first line with header
                        outputFile.WriteLine("ErrorCode" + "\t" + "Index" + "\t\t" + "SubIndex" + "\t" + "Description");

                        // Write errors
                        foreach (SafetyError s in errorLists)
                        {
                            // For example, ErrorCode 5, Index 3 and SubIndex 1 are written as 5, 3
                            // and 1 separated by double tabs, followed by the description.
                            outputFile.WriteLine(s.ErrorCode + "\t\t" + s.Index + "\t\t" + s.SubIndex + "\t\t" + s.Description);
                        }

                    }
                }
            }
        }



        public void AddErrorList(IEnumerable<SafetyError> errorTexts)
        {
            // Clearing first makes each call replace the earlier errors instead of appending to
            // them.
            errorLists.Clear();

            foreach (var errorText in errorTexts)
            {
                errorLists.Add(errorText);
            }

        }
    }
}
