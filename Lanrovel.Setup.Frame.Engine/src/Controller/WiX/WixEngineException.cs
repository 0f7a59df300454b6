using System;
using System.Collections.Generic;

using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Engine.Controller.WiX
{
    /// <summary>
    /// Carries all fields of an engine error event so callers can inspect them after it has been
    /// thrown.
    /// </summary>
    public class WixEngineException : ApplicationException
    {
        public WixEngineException(ErrorEventArgs e) : base(e.ErrorMessage)
        {
            ErrorType = e.ErrorType.ToString();
            PackageId = e.PackageId;
            ErrorCode = e.ErrorCode;
            ErrorMessage = e.ErrorMessage;
            UiHint = e.UIHint;
            Info = e.Data;
        }

        /// <summary>
        /// Combines the text with the package, type and code, so the log shows which package failed
        /// without reading the separate properties.
        /// </summary>
        public override string Message => $"{ErrorMessage} => Package:'{PackageId}', Type:'{ErrorType}' ErrorCode:'{ErrorCode}'";

        /// <summary>Zeigt den WiX schwerwiegenden Fehlerwert.</summary>
        /// <returns>Wert des schwerwiegenden Ereignisfehlers</returns>
        public int ErrorCode { get; }
        /// <summary>Dialogmeldung</summary>
        /// <returns>Meldungstext aus der XML-Datei</returns>
        public string ErrorMessage { get; }

        /// <summary>Textuelle Darstellung des Fehlertyps</summary>
        public string ErrorType { get; }
        /// <summary>Zusatzinformation zum Ereignis</summary>
        public IList<string> Info { get; }
        /// <summary>Gibt die Paket-ID eines Fehlerereignisses an.</summary>
        /// <returns>Die Paket-ID eines Fehlerereignisses.</returns>
        public string PackageId { get; }
        /// <summary>Verschiedene Benutzeroberflächenoptionen</summary>
        /// <returns>Benutzeroberflächenoptionen wie „Abbrechen“, „Wiederholen“, „Ignorieren“.</returns>
        public int UiHint { get; }
    }
}
