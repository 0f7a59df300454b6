/*
 * Collects validation error and warning messages in two lists, each paired with a counter that
 * AddError and AddWarning raise together. MergeWith folds in another result by adding only its
 * counters, so after a merge the counters can exceed the number of stored messages.
 */
using System.Collections;

namespace JalmeNia
{
    /// <summary>
    /// Simple container to store all errors and warnings during the validation process
    /// </summary>
    public class ValidationResult
    {
        public ArrayList WarningList;
        public ArrayList ErrorList;

        /// <summary>
        /// These totals are tracked apart from the list sizes, and Clear returns both lists and
        /// both totals to empty and zero.
        /// </summary>
        public int CountOfAllIncludedErrors;
        public int CountOfAllIncludedWarnings;

        public ValidationResult()
        {
            this.ErrorList = new ArrayList();
            this.WarningList = new ArrayList();
            this.CountOfAllIncludedErrors = 0;
            this.CountOfAllIncludedWarnings = 0;
        }

        public void AddError(string errorMessage)
        {
            this.ErrorList.Add(errorMessage);
            this.CountOfAllIncludedErrors++;
        }

        public void AddWarning(string warningMessage)
        {
            this.WarningList.Add(warningMessage);
            this.CountOfAllIncludedWarnings++;
        }

        /// <summary>
        /// For example, 2 errors here plus 3 in otherResult gives 5, while ErrorList still holds
        /// only 2 messages; a null otherResult throws NullReferenceException.
        /// </summary>
        public void MergeWith(ValidationResult otherResult)
        {
            this.CountOfAllIncludedErrors = this.CountOfAllIncludedErrors + otherResult.CountOfAllIncludedErrors;
            this.CountOfAllIncludedWarnings = this.CountOfAllIncludedWarnings + otherResult.CountOfAllIncludedWarnings;
        }

        public void Clear()
        {
            this.ErrorList.Clear();
            this.WarningList.Clear();
            this.CountOfAllIncludedErrors = 0;
            this.CountOfAllIncludedWarnings = 0;
        }
    }
}
