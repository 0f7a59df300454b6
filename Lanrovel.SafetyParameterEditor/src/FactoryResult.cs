/*
 * Outcome of creating a safety editor; the internal setters let only this assembly fill in the
 * editor, the flags and the message.
 */
namespace Lanrovel.SafetyParameterEditor
{
    public class FactoryResult
    {
        #region Properties

        public SafetyEditor SafetyEditor { get; internal set; }

        public bool HasError { get; internal set; }

        public bool IsUnavailable { get; internal set; }

        public string Message { get; internal set; }

        #endregion
    }
}
