/*
 * Turns a device parameter, looked up through a parameter manager, into display text: the display
 * name split at its first colon, the whole display name or full name, its unit, the text of one
 * bit, or the label for a numeric value. It also tells whether a parameter or a listed value
 * exists. Each public method runs the same chain first: a null id, a missing manager or an unknown
 * parameter gives "???" for text or false for the checks. The manager is only read through the
 * ParameterManager property, which can fill it in on first use.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Unity;
namespace Lanrovel.Implementations.Parameter.Components
{
    [ComponentAttribute]
    internal class ParameterFormater : IParameterFormater
    {
        private readonly ITracing tracing;

       
        private IParameterManager parameterManager;

        public ParameterFormater()
        {
            tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Unity fills this property through its setter. The getter asks SystemManager to inject
        /// services when the field is still null, and then returns the field, which can still be
        /// null. Callers check for that.
        /// </summary>
        [DependencyAttribute]
        public IParameterManager ParameterManager
        {
            get
            {
                if (parameterManager == null)
                    SystemManager.InjectServices(this);
                return this.parameterManager;
            }
            set { this.parameterManager = value; }
        }
        /// <summary>
        /// gibt die Paramterbeschreibung nach dem Doppelpunkt zurück
        /// </summary>
        /// <param name="device"> Identifikation welches Device </param>
        /// <param name="parameterId">ID-Info für welchen Parameter- wenn null, gibt es ??? dafür zurück</param>
        /// <returns> Anzeigeteil nach dem Doppelpunkt</returns>
        public string GetParameterDisplayNameAfterColon (IDevice device , ParameterId parameterId)
        {
            if (parameterId == null)
                return "???";

            if (ParameterManager == null)
                return "???";

            IParameter prm = ParameterManager.GetParameter(device, parameterId);
            if (prm == null)
                return "???";

            string displayName = prm.DisplayName;

            // IndexOf gives -1 when there is no colon, so the Substring below starts at 0 and
            // returns the whole name, trimmed.
            int iPos = displayName.IndexOf(':');

            // With "Speed: Motor" the colon is at 5, so this returns "Motor".
            return displayName.Substring(iPos + 1).Trim();
        }
        /// <summary>
        /// gibt die Parameterbeschreibung vor dem Doppelpunkt zurück
        /// </summary>
        public string GetParameterDisplayNameInFrontOfColon(IDevice device, ParameterId parameterId)
        {
            if (parameterId == null)
                return "???";


            if (ParameterManager == null)
                return "???";

            IParameter prm = ParameterManager.GetParameter(device, parameterId);
            if (prm == null)
                return "???";

            string displayName = prm.DisplayName;

            int iPos = displayName.IndexOf(':');
            // A colon at index 0 or no colon gives the whole name. "Speed: Motor" gives "Speed".
            // This part is not trimmed, so "Speed : Motor" gives "Speed ".
            if(iPos > 0)
                return displayName.Substring(0, iPos);

            return displayName;

        }
        /// <summary>
        /// gibt die Bitbeschreibung zurück
        /// </summary>
        public string GetParameterBitValueName (IDevice device , ParameterId parameterId , int bitIndex)
        {
            string sRet = "???";

            if (parameterId == null)
                return sRet;

            if (this.ParameterManager == null)
                return sRet;

            IParameter prm = this.ParameterManager.GetParameter(device, parameterId);
            if (prm == null)
                return sRet;

            // Bit text only exists when the parameter's Option is a bit field. Any other option
            // gives "???".
            IBitField bitfield = prm.Option as IBitField;
            if (bitfield == null)
                return sRet;

            // bitIndex is passed on unchecked, and whatever GetBitText returns is handed back.
            sRet = bitfield.GetBitText(bitIndex);
            
            return sRet;
        }
        /// <summary>
        /// gibt die Einheit des Parameter zurück
        /// </summary>
        public string GetParameterUnit (IDevice device , ParameterId parameterId)
        {
            if (parameterId == null)
                return "???";


            if (ParameterManager == null)
                return "???";

            IParameter prm = ParameterManager.GetParameter(device, parameterId);
            if (prm == null)
                return "???";


            // The unit is returned as the parameter holds it, with no "???" substitution.
            return prm.Unit;
        }
        /// <summary>
        /// gibt den Namen des Parameterwerts aus der Werteliste zurück
        /// </summary>
        public string GetParameterValueName (IDevice device , ParameterId parameterId , int value)
        {
            string sRet = "???";

            if (parameterId == null)
                return sRet;

            if (this.ParameterManager == null)
                return sRet;

            IParameter prm = this.ParameterManager.GetParameter(device, parameterId);
            if (prm == null)
                return sRet;

            // Value labels need an allowed-value list as the Option. Other options keep the "???"
            // result.
            IAllowedValueList valuelist = prm.Option as IAllowedValueList;
            if (valuelist == null)
                return sRet;



            // Keys are compared through their text. DeviceValue is turned into a string and parsed
            // as int, so a key whose text is not an integer is skipped. The first match wins. For
            // example, a DeviceValue of 3 becomes "3", which parses to 3 and matches value 3.
            foreach (var allowedValue in valuelist.AllowedValues)  
            {
                int deviceValue;

                bool bConverted = int.TryParse(allowedValue.Key.DeviceValue.ToString(), out deviceValue);
                if (bConverted && deviceValue == value)
                {
                    sRet = allowedValue.Value;
                    break;
                }
            }

            return sRet;
        }
        /// <summary>
        /// Überprüfung ob der Wert eines Paramters als Listenvalue vorhanden ist oder nicht
        /// </summary>
        public bool ExistsParameterValue (IDevice device , ParameterId parameterId , int value)
        {
            bool bRet = false;

            if (parameterId == null)
                return bRet;

            if (this.ParameterManager == null)
                return bRet;

            IParameter prm = this.ParameterManager.GetParameter(device, parameterId);
            if (prm == null)
                return bRet;

            IAllowedValueList valuelist = prm.Option as IAllowedValueList;
            if (valuelist == null)
                return bRet;



            // This is the same matching as GetParameterValueName. So for the same parameter state
            // this gives true exactly when that method finds a label.
            foreach (var allowedValue in valuelist.AllowedValues)
            {
                int deviceValue;

                bool bConverted = int.TryParse(allowedValue.Key.DeviceValue.ToString(), out deviceValue);
                if (bConverted && deviceValue == value)
                {
                    bRet = true;
                    break;
                }
            }

            return bRet;
        }
        /// <summary>
        /// Überprüfung ob der Parameter am Geräte verfügbar ist
        /// </summary>
        public bool ExistsParameter(IDevice device, ParameterId parameterId)
        {
            if (parameterId == null)
                return false;
            
            if (this.ParameterManager == null)
                return false;

            // A parameter exists for the device when the manager returns a non-null parameter for
            // this id.
            IParameter prm = this.ParameterManager.GetParameter(device, parameterId);
            if (prm == null)
                return false;

            return true;
        }
        /// <summary>
        /// gibt den DisplayName des Parameter retour
        /// </summary>
        public string GetParameterDisplayName(IDevice device, ParameterId parameterId)
        {
            if (parameterId == null)
                return "???";


            if (ParameterManager == null)
                return "???";

            IParameter prm = ParameterManager.GetParameter(device, parameterId);
            if (prm == null)
                return "???";

            // This returns the whole display name, with both sides of any colon.
            return prm.DisplayName;
        }
        /// <summary>
        /// gibt den FullName des Parameter retour
        /// </summary>
        public string GetParameterFullName(IDevice device, ParameterId parameterId)
        {
            if (parameterId == null)
                return "???";


            if (ParameterManager == null)
                return "???";

            IParameter prm = ParameterManager.GetParameter(device, parameterId);
            if (prm == null)
                return "???";

            // FullName comes from the same parameter lookup and the same "???" fallbacks as the
            // display name.
            return prm.FullName;
        }

    }
}
