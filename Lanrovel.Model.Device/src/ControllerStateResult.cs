using System;
using System.Globalization;

namespace Lanrovel.Model.Device
{
    public class ControllerStateResult : IControllerStateResult
    {
        /// <summary>
        /// HasError is derived from errorInstance alone, so a non-null error always sets it true,
        /// whatever Result holds.
        /// </summary>
        public ControllerStateResult(ControllerState result, object errorInstance = null)
        {
            this.Result = result;
            this.HasError = errorInstance != null;
            this.ErrorInstance = errorInstance;
        }

        #region Public Properties

        /// <summary>
        /// Ergebnis vom Type <see cref="Lanrovel.Model.Device.ControllerState" />.
        /// </summary>
        public ControllerState Result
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
        /// Gibt den Status-Wert des Controllerstatus des C5xx Controllers zurück
        /// </summary>
        /// <returns>Controllerstatus</returns>
        public override string ToString()
        {
            if (this.ErrorInstance == null)
            {
                // Without an error only the enum name is returned, e.g. "Enabled".
                return this.Result.ToString();
            }
            // With an error the text becomes "Result (error)", e.g. "Unknown
            // (System.TimeoutException: ...)", formatted with invariant culture.
            return string.Format(CultureInfo.InvariantCulture, "{0} ({1})", this.Result, this.ErrorInstance);
        }

        #endregion
    }
}
