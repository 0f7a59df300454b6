namespace Lanrovel.Safety.Model
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>A rule of the plausibility check that a parameter set breaks.</summary>
    public class PlausibilityError
    {
        public PlausibilityError(string message)
        {
            this.Message = message;
        }

        public PlausibilityError(string message, IEnumerable<ISafetyParameter> parameters)
            : this(message)
        {
            this.Parameters = new List<ISafetyParameter>(parameters);
        }

        public string Message { get; private set; }

        /// <summary>The parameters involved; empty when the error concerns the whole set.</summary>
        public IEnumerable<ISafetyParameter> Parameters { get; private set; } = new ISafetyParameter[0];

        public override string ToString() => this.Message;
    }

    /// <summary>The errors a plausibility check found.</summary>
    public class PlausibilityErrorCollection : ReadOnlyCollection<PlausibilityError>
    {
        public PlausibilityErrorCollection()
            : base(new List<PlausibilityError>())
        {
        }

        public PlausibilityErrorCollection(IEnumerable<PlausibilityError> errors)
            : base(new List<PlausibilityError>(errors))
        {
        }
    }
}
