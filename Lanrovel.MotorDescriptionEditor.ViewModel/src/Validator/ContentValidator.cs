namespace Lanrovel.MotorDescriptionEditor.ViewModel.Validator
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Refuses a text that contains the given content, case ignored: a user motor is not
    /// described as one of the maker's own motors.
    /// </summary>
    internal class ContentValidator : IValidator
    {
        private readonly string content;

        public ContentValidator(string content)
        {
            this.content = content;
        }

        public string Validate(string displayName, string value)
        {
            if (value != null && value.IndexOf(this.content, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ContentError, displayName, this.content);
            }

            return null;
        }
    }
}
