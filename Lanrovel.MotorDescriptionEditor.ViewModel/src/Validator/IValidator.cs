namespace Lanrovel.MotorDescriptionEditor.ViewModel.Validator
{
    /// <summary>A rule for the value of an edited property.</summary>
    internal interface IValidator
    {
        /// <summary>Returns the error for <paramref name="value"/>, or null when the value is valid.</summary>
        string Validate(string displayName, string value);
    }
}
