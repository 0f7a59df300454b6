/*
 * Checks that a text's length lies in an inclusive range, returning the formatted error message
 * when it does not and null when it does.
 */
namespace Lanrovel.MotorDescriptionEditor.ViewModel.Validator
{
    using System.Globalization;

    /// <summary>Refuses a text shorter than the minimum or longer than the maximum length.</summary>
    internal class StringLengthValidator : IValidator
    {
        private readonly int minimumLength;
        private readonly int maximumLength;

        public StringLengthValidator(int minimumLength, int maximumLength)
        {
            this.minimumLength = minimumLength;
            this.maximumLength = maximumLength;
        }

        public string Validate(string displayName, string value)
        {
            // A null text counts as length 0, so it passes only when the minimum is 0; with the
            // range 1 to 5, "abcdef" (length 6) is refused.
            int length = value?.Length ?? 0;
            if (length < this.minimumLength || length > this.maximumLength)
            {
                return string.Format(CultureInfo.CurrentCulture, Properties.Resources.StringLengthError, displayName, this.minimumLength, this.maximumLength);
            }

            // Null means the value is accepted.
            return null;
        }
    }
}
