using System;
using System.Globalization;

namespace Lanrovel.Model.Device
{
    public class ApplicationStateResult : IApplicationStateResult
    {
        /// <summary>
        /// HasError is derived from errorInstance alone, so a non-null error always sets it true,
        /// whatever Result holds.
        /// </summary>
        public ApplicationStateResult(ApplicationState result)
            : this(result, null)
        {
        }

        public ApplicationStateResult(ApplicationState result, object errorInstance)
        {
            this.Result = result;
            this.HasError = errorInstance != null;
            this.ErrorInstance = errorInstance;
        }

        #region Public Properties

        /// <summary>
        /// Ergebnis vom Type <see cref="Lanrovel.Model.Device.ApplicationState" />.
        /// </summary>
        public ApplicationState Result
        {
            get;
            private set;
        }

        /// <summary>
        /// Boolscher Wert, ob ein Fehler aufgetreten ist
        /// </summary>
        public bool HasError
        {
            get;
            private set;
        }

        /// <summary>
        /// Gibt den aufgetretenen Fehler als Exception-Instanz zurück.
        /// </summary>
        public object ErrorInstance
        {
            get;
            private set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gibt den Status-Wert des Applikationsstatus des C5xx Controllers zurück
        /// </summary>
        /// <returns>Applikationsstatus</returns>
        public override string ToString()
        {
            if (this.ErrorInstance == null)
            {
                // Without an error only the enum name is returned, e.g. "Running".
                return this.Result.ToString();
            }
            // With an error the text becomes "Result (error)", e.g. "Stopped
            // (System.TimeoutException: ...)", formatted with invariant culture.
            return string.Format(CultureInfo.InvariantCulture, "{0} ({1})", this.Result, this.ErrorInstance);
        }

        #endregion
    }
}
