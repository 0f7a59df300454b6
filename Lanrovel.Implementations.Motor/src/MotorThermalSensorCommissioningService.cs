using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Motor;

namespace Lanrovel.Implementations.Motor
{
    /// <summary>
    /// Spezialisierte Dienste für die Funktionalität der Motordatenbank.
    /// </summary>
    [Component]
    internal class MotorThermalSensorCommissioningService : IMotorThermalSensorCommissioningService
    {
        #region Fields

        /// <summary>
        /// Trace interface.
        /// </summary>
        private readonly ITracing tracing;

        #endregion

        #region Construction

        /// <summary>
        /// Initialisiert eine neue Instanz des Dienstes.
        /// </summary>
        public MotorThermalSensorCommissioningService()
        {
            tracing = SystemManager.GetTracing(this);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Löst eine Parameter-Scann-Vorghang aus, der alle notwendigen Parameter für eine 
        /// Wärmefühleransteuerung liest und eine Rückgabe als SortedDictionary liefert.
        /// </summary>
        /// <param name="device">Gerätemodell des Antriebstellers</param>
        /// <param name="selectableMotor">Angeklickter Motor aus der Motor-Datenbank-Tabelle</param>
        /// <returns>Falls der betreffende Antrieb eine entsprechende Parametrierung für die Wärmefühler erlaubt, TRUE, sonst FALSE</returns>
        public bool ShowThermalSensorPage(IDevice device, ISelectableMotor selectableMotor)
        {
            //// Trace messages
            tracing.EnterService(new object[] { device, selectableMotor });

            // Stays false unless every check below passes, so a missing device, motor or strategy
            // means the page is not shown.
            bool result = false;

            // Both arguments are needed below: the device picks the strategy and the motor
            // supplies the sensor name.
            if (device != null && selectableMotor != null)
            {
                //// Funktionserweiterung ThermalSensorFunctionStrategy
                IMotorThermalSensorCommissioningExtension motorThermalSensorCommissioningExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IMotorThermalSensorCommissioningExtension>(device);

                // A device with no thermal sensor strategy offers no sensor page at all.
                if (motorThermalSensorCommissioningExtension != null)
                {
                    //// die Funktionserweiterung ExtensionInformation prüfen, ob der Controller die jeweiiligen Parameter unterstützt
                    if (motorThermalSensorCommissioningExtension.DeviceSupportsThermalSensorParameterization(device))
                    {
                        //// jetzt noch den Wärmefühler des angeklickten Motors prüfen
                        if (!string.IsNullOrEmpty(selectableMotor.SensorToBeUsed) &&
                            !selectableMotor.SensorToBeUsed.Equals("No thermal sensor exists"))
                        {
                            // The page is shown only for a real sensor name that this service does
                            // not know or that the drive firmware does not accept. A known sensor
                            // that the drive supports needs no extra dialog. An empty name or "No
                            // thermal sensor exists" never reaches this check.
                            if (!ThermalSensorSettings.IsKnownSensor(selectableMotor.SensorToBeUsed) ||
                                !motorThermalSensorCommissioningExtension.DeviceSupportsThermalSensor(device, selectableMotor.SensorToBeUsed))
                            {
                                // No early return here, so the leave trace is still written with
                                // the result.
                                result = true;
                            }
                        }
                    }
                }
            }

            //// Trace messages
            tracing.LeaveService(new object[] { result });
            return result;
        }

        /// <summary>
        /// Fragt die strategieabhängigen Szenariodaten bzgl. Wärmefühlerthematik vom Controller ab.
        /// </summary>
        /// <param name="device">Gerätemodell des Antriebstellers</param>
        /// <param name="parameterOffset">Offset, der zu den Original-Parameternummer addiert werden muss, um auf die Fernwartungsparameter zugreifen zu können</param>
        /// <param name="selectableMotor">Angeklickter Motor aus der Motor-Datenbank-Tabelle</param>
        /// <returns>ThermalSensorScenarioData-Objekt, das alle Informationen für die Sidebar bzw. für die ThermalSensor-Dialoge enthält</returns>
        public ThermalSensorScenarioData GetThermalSensorScenarioData(IDevice device, int parameterOffset, ISelectableMotor selectableMotor)
        {
            //// Trace messages
            tracing.EnterService(new object[] { device, selectableMotor });

            // Stays null when the device has no strategy or the strategy returns no data. Callers
            // must handle a null return.
            ThermalSensorScenarioData thermalSensorScenarioData = null;

            //// Funktionserweiterung ThermalSensorFunctionStrategy
            IMotorThermalSensorCommissioningExtension motorThermalSensorCommissioningExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IMotorThermalSensorCommissioningExtension>(device);

            // selectableMotor is dereferenced right after this check without a null test, so
            // callers must pass a motor.
            if (motorThermalSensorCommissioningExtension != null)
            {
                //// Stragetie abfragen
                thermalSensorScenarioData = motorThermalSensorCommissioningExtension.GetThermalSensorScenarioData(device, parameterOffset, selectableMotor.ThermalSensorDescriptionData);

                // Everything below adds to the object the strategy returned. When SensorToBeUsed
                // is empty, that object is returned with no motor text and no sensor set by this
                // method.
                if (thermalSensorScenarioData != null)
                {
                    //// Grundsätzlich ist auf alle Fälle der Motortext hinzuzufügen
                    if (!string.IsNullOrEmpty(selectableMotor.SensorToBeUsed))
                    {
                        // The three candidates are filled in one pass over the name list and
                        // picked afterwards. The loop order only matters for the first-entry
                        // fallback.
                        string textForCurrentCultureInfo = string.Empty;
                        string textForFirstAlternative = string.Empty;
                        string textForCultureInfoEnUs = string.Empty;

                        //// Motor-Bezeichung lokalisieren (möglichst in dieser Reihenfolge)
                        //// 1. Aktuelle Sprache in der Software
                        //// 2. Die Motor-Bezeichung in englischer Sprache
                        //// 3. Erste Sprache, die in der IMotorDescriptionIndexEntry-Liste auftaucht
                        foreach (System.Globalization.CultureInfo cultureInfo in selectableMotor.MotorDescriptionIndexEntry.MotorNameList.Keys)
                        {
                            // Only the first non-empty name is kept as the last fallback. It
                            // depends on the key order of MotorNameList.
                            if (string.IsNullOrEmpty(textForFirstAlternative))
                            {
                                textForFirstAlternative = selectableMotor.MotorDescriptionIndexEntry.MotorNameList[cultureInfo];
                            }

                            // Matching uses CultureInfo equality, so a list keyed by a neutral
                            // culture such as "de" does not match a specific UI culture such as
                            // "de-DE".
                            if (cultureInfo.Equals(System.Globalization.CultureInfo.CurrentUICulture))
                            {
                                textForCurrentCultureInfo = selectableMotor.MotorDescriptionIndexEntry.MotorNameList[cultureInfo];
                            }

                            if (cultureInfo.Equals(DorsaVo.LXD.CiEnUs))
                            {
                                textForCultureInfoEnUs = selectableMotor.MotorDescriptionIndexEntry.MotorNameList[cultureInfo];
                            }
                        }

                        //// Motortext zuweisen (falls für die aktuelle Kultur kein Text vorhanden ist, Fallback-Lösung supporten)
                        if (string.IsNullOrEmpty(textForCurrentCultureInfo))
                        {
                            // Fallback order is current UI culture, then en-US, then the first
                            // listed name. Example: UI in fr-FR with names for de-DE and en-US
                            // gives the en-US name.
                            textForCurrentCultureInfo = textForCultureInfoEnUs;
                        }

                        if (string.IsNullOrEmpty(textForCurrentCultureInfo))
                        {
                            // If the list is empty, all three stay empty and MotorContext becomes
                            // an empty string, never null.
                            textForCurrentCultureInfo = textForFirstAlternative;
                        }

                        thermalSensorScenarioData.MotorContext = textForCurrentCultureInfo;

                        //// Jetzt kommt die Auswahl des Wärmefühlers
                        if (selectableMotor.SensorToBeUsed.Equals("No thermal sensor exists"))
                        {
                            // These two marker strings are checked before IsKnownSensor. A marker
                            // is therefore never reported as an undefined sensor.
                            thermalSensorScenarioData.ThermalSensor = ThermalSensor.NoSensor;
                        }
                        else if (selectableMotor.SensorToBeUsed.Equals("No thermal sensor parameterization"))
                        {
                            // "No thermal sensor parameterization" is shown as a sensor of unknown
                            // kind, not as no sensor.
                            thermalSensorScenarioData.ThermalSensor = ThermalSensor.UnknownKindOfSensor;
                        }
                        else if (!ThermalSensorSettings.IsKnownSensor(selectableMotor.SensorToBeUsed))
                        {
                            // A name this service does not know gets UndefinedSensor, and no
                            // firmware support state is set for it.
                            thermalSensorScenarioData.ThermalSensor = ThermalSensor.UndefinedSensor;
                        }
                        else
                        {
                            //// Den angeforderten Wärmefühler für die Tabelle setzen
                            if (selectableMotor.SensorToBeUsed.Equals("KTY83-110"))
                            {
                                // These checks are independent ifs with exact, case-sensitive
                                // matches. A known sensor outside these five names keeps whatever
                                // ThermalSensor value the strategy already set.
                                thermalSensorScenarioData.ThermalSensor = ThermalSensor.Kty83_110;
                            }

                            if (selectableMotor.SensorToBeUsed.Equals("KTY83+2xPTC"))
                            {
                                thermalSensorScenarioData.ThermalSensor = ThermalSensor.Kty83And2Ptc;
                            }

                            if (selectableMotor.SensorToBeUsed.Equals("KTY84-130"))
                            {
                                thermalSensorScenarioData.ThermalSensor = ThermalSensor.Kty84_130;
                            }

                            if (selectableMotor.SensorToBeUsed.Equals("PT1000"))
                            {
                                thermalSensorScenarioData.ThermalSensor = ThermalSensor.Pt1000;
                            }

                            if (selectableMotor.SensorToBeUsed.Equals("PT1000+2xPTC"))
                            {
                                thermalSensorScenarioData.ThermalSensor = ThermalSensor.Pt1000And2Ptc;
                            }

                            //// Gibt der Regler den Wärmefühler wieder?
                            if (motorThermalSensorCommissioningExtension.DeviceSupportsThermalSensor(device, selectableMotor.SensorToBeUsed))
                            {
                                // The support state is set only for known sensors, so the unknown
                                // branches above leave it as the strategy returned it.
                                thermalSensorScenarioData.InverterSupportsThermalSensor = InverterFirmwareSupportsThermalSensor.True;
                            }
                            else
                            {
                                // Only PT1000 and PT1000+2xPTC get a replacement characteristic
                                // here. An unsupported KTY gets False with no approximated
                                // characteristic.
                                thermalSensorScenarioData.InverterSupportsThermalSensor = InverterFirmwareSupportsThermalSensor.False;

                                //// Wenn der Wärmefühler nicht akzeptiert wird, kommt die Dialogerweiterung mit der nachzuparametrierenden
                                //// Q/Xc-Kennlinie zur Approximation des PT1000 oder PT1000+2xPTC-Wärmefühlers zum Tragen. Dazu wird die Kennlinie in 
                                //// der ThermalSensorFunctionStrategy festgelegt und hier übernommen.

                                if (thermalSensorScenarioData.ThermalSensor == ThermalSensor.Pt1000)
                                {
                                    // The characteristic comes from the device strategy, so it can
                                    // differ per drive family.
                                    thermalSensorScenarioData.ApproximatedLinearCharacteristic = motorThermalSensorCommissioningExtension.SpecificCharacteristicForPt1000;
                                }

                                if (thermalSensorScenarioData.ThermalSensor == ThermalSensor.Pt1000And2Ptc)
                                {
                                    thermalSensorScenarioData.ApproximatedLinearCharacteristic = motorThermalSensorCommissioningExtension.SpecificCharacteristicForPt1000And2Ptc;
                                }
                            }
                        }

                        //// Sonderbehandlung, falls bzgl. der vorkommenden Alternative-Einträge die Codierung vergessen worden ist
                        thermalSensorScenarioData.ThermalSensorText = ThermalSensorScenarioData.GetThermalSensorText(thermalSensorScenarioData.ThermalSensor);

                        // GetThermalSensorText returns null for the NoSensor, UnknownKindOfSensor
                        // and UndefinedSensor cases the lookup has no text for. The raw name from
                        // the motor database is shown instead.
                        if (thermalSensorScenarioData.ThermalSensorText == null)
                        {
                            // SensorToBeUsed is non-empty in this block, so this normally ends the
                            // fallback chain.
                            thermalSensorScenarioData.ThermalSensorText = selectableMotor.SensorToBeUsed;
                        }

                        if (thermalSensorScenarioData.ThermalSensorText == null)
                        {
                            // This guarantees ThermalSensorText is never null when the block runs.
                            thermalSensorScenarioData.ThermalSensorText = string.Empty;
                        }
                    }
                }
            }

            //// Trace messages
            tracing.LeaveService(new object[] { thermalSensorScenarioData });
            // May be null; see the start of this method.
            return thermalSensorScenarioData;
        }

        /// <summary>
        /// Prüft die vorhandene Parametrierung der Wärmefühler ja auch unvollständig sein kann und die anderen gelesenen Parameter
        /// mit den nicht gelesenen Parametern zu einem vollständigen Satz ergänzt werden und gibt diese revidierten Parameter zurück.
        /// </summary>
        /// <param name="device">Gerätemodell des Antriebstellers</param>
        /// <param name="parameterOffset">Offset, der zu den Original-Parameternummer addiert werden muss, um auf die Fernwartungsparameter zugreifen zu können</param>
        /// <param name="thermalSensorSettings">Wärmefühlereinstellungen</param>
        /// <param name="inputParameterValues">Übergebende unvollständige Liste der gelesenen Wärmefühlerparameter</param>
        /// <returns>Rückgabe einer vollständigen Liste mit allen Wärmefühlerparametern</returns>
        public SortedDictionary<ParameterId, IResult<string, IParameterValue>> ReviseThermalSensorParameterization(IDevice device, int parameterOffset, ThermalSensorSettings thermalSensorSettings, SortedDictionary<ParameterId, IResult<string, IParameterValue>> inputParameterValues)
        {
            //// Trace messages
            tracing.EnterService(new object[] { device, thermalSensorSettings, inputParameterValues });

            // Returned empty, not null, when the device has no strategy, so callers can always
            // enumerate it.
            SortedDictionary<ParameterId, IResult<string, IParameterValue>> answerParameterValues = new SortedDictionary<ParameterId, IResult<string, IParameterValue>>();

            //// Funktionserweiterung ThermalSensorFunctionStrategy
            IMotorThermalSensorCommissioningExtension motorThermalSensorCommissioningExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IMotorThermalSensorCommissioningExtension>(device);

            // The strategy works on object-valued results, so the string-keyed input is copied
            // into that shape and back.
            if (motorThermalSensorCommissioningExtension != null)
            {
                //// Parameterinput anpassen
                SortedDictionary<ParameterId, IResult<object, IParameterValue>> sortedDictionaryWithObject = new SortedDictionary<ParameterId, IResult<object, IParameterValue>>();

                // A null inputParameterValues throws here once a strategy exists. Without a
                // strategy it is never read.
                foreach (KeyValuePair<ParameterId, IResult<string, IParameterValue>> keyValuePair in inputParameterValues)
                {
                    // The IResult<string, …> value is added as IResult<object, …> without copying.
                    // The strategy sees the same result objects the caller passed in.
                    sortedDictionaryWithObject.Add(keyValuePair.Key, keyValuePair.Value);
                }

                //// Die Strategie abfragen
                foreach (KeyValuePair<ParameterId, IResult<object, IParameterValue>> keyValuePair in motorThermalSensorCommissioningExtension.ReviseThermalSensorParameterization(device, parameterOffset, thermalSensorSettings, sortedDictionaryWithObject))
                {
                    // ContextObject is turned back into a string with ToString, so a null context
                    // from the strategy throws here. A non-string context is stored as its
                    // ToString text.
                    answerParameterValues.Add(keyValuePair.Key, new Result<string, IParameterValue>(keyValuePair.Value.ContextObject.ToString(), keyValuePair.Value.ResultObject, keyValuePair.Value.ErrorObject));
                }
            }

            //// Trace messages
            tracing.LeaveService(new object[] { answerParameterValues });
            return answerParameterValues;
        }

        /// <summary>
        /// Prüft die vorhandene Parametrierung der Wärmefühler ja auch unvollständig sein kann und die anderen gelesenen Parameter
        /// mit den nicht gelesenen Parametern zu einem vollständigen Satz ergänzt werden und gibt diese revidierten Parameter zurück.
        /// </summary>
        /// <param name="device">Gerätemodell des Antriebstellers</param>
        /// <param name="parameterOffset">Offset, der zu den Original-Parameternummer addiert werden muss, um auf die Fernwartungsparameter zugreifen zu können</param>
        /// <param name="thermalSensorSettings">Wärmefühlereinstellungen</param>
        /// <param name="inputParameterValues">Übergebende unvollständige Liste der gelesenen Wärmefühlerparameter</param>
        /// <returns>Rückgabe einer vollständigen Liste mit allen Wärmefühlerparametern</returns>
        public IDictionary<ParameterId, IResult<object, IParameterValue>> ReviseThermalSensorParameterization(IDevice device, int parameterOffset, ThermalSensorSettings thermalSensorSettings, IDictionary<ParameterId, IResult<object, IParameterValue>> inputParameterValues)
        {
            //// Trace messages
            tracing.EnterService(new object[] { device, thermalSensorSettings, inputParameterValues });

            // Returned empty, not null, when the device has no strategy.
            Dictionary<ParameterId, IResult<object, IParameterValue>> answerParameterValues = new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            //// Funktionserweiterung ThermalSensorFunctionStrategy
            IMotorThermalSensorCommissioningExtension motorThermalSensorCommissioningExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IMotorThermalSensorCommissioningExtension>(device);

            if (motorThermalSensorCommissioningExtension != null)
            {
                //// Die Strategie abfragen
                answerParameterValues = new Dictionary<ParameterId, IResult<object, IParameterValue>>(motorThermalSensorCommissioningExtension.ReviseThermalSensorParameterization(device, parameterOffset, thermalSensorSettings, inputParameterValues));
            }

            //// Trace messages
            tracing.LeaveService(new object[] { answerParameterValues });
            return answerParameterValues;
        }

        /// <summary>
        /// Prüft die Bedingung, ob der betreffende Motor sowohl einen Wärmefühler als auch einen alten Wärmefühler
        /// zur Auswahl importiert hat.
        /// </summary>
        /// <param name="motorDescriptionIndexEntry">Object with the complete motor description information</param>
        /// <returns>TRUE wenn unterschiedliche Wärmefühler, sonst FALSE.</returns>
        public bool UserHasToSelectThermalSensor(IMotorDescriptionIndexEntry motorDescriptionIndexEntry)
        {
            // A null entry means no selection dialog, unlike CreateSelectableMotor, which throws.
            if (motorDescriptionIndexEntry == null)
            {
                return false;
            }

            // Reads the four database items. Any item that is missing or has an error becomes
            // null.
            MotorThermalSensorDescriptionData motorThermalSensorDescriptionData = new MotorThermalSensorDescriptionData()
            {
                ThermalSensor = GetSensor(motorDescriptionIndexEntry),
                ThermalSensorOld = GetSensorOld(motorDescriptionIndexEntry),
                Kennung = GetKennung(motorDescriptionIndexEntry),
                AvailableWithoutThermalSensor = GetAvailableWithoutSensor(motorDescriptionIndexEntry)
            };

            return UserHasToSelectThermalSensor(motorThermalSensorDescriptionData);
        }

        /// <summary>
        /// Prüft die Bedingung, ob der betreffende Motor sowohl einen Wärmefühler als auch einen alten Wärmefühler
        /// zur Auswahl importiert hat.
        /// </summary>
        /// <param name="motorThermalSensorDescriptionData">Object with the reduced relevant motor description information</param>
        /// <returns>TRUE wenn unterschiedliche Wärmefühler, sonst FALSE.</returns>
        public bool UserHasToSelectThermalSensor(MotorThermalSensorDescriptionData motorThermalSensorDescriptionData)
        {
            //// Falls nichts übergeben worden ist, dann wird auf den Dialog verzichtet
            if (motorThermalSensorDescriptionData == null)
            {
                return false;
            }

            //// Falls kein Wärmefühler angegeben ist, dann darf der Motor gar nicht verwendet werden. In diesem Fall wird auch kein Dialog angezeigt
            if (string.IsNullOrEmpty(motorThermalSensorDescriptionData.ThermalSensor))
            {
                // A motor with no sensor entry gets no dialog, even when the Kennung and
                // availability rules below would match.
                return false;
            }

            //// 1. Adatair-Anforderung: Unterscheidung alter KTY gegenüber PT1000
            if (SensorIsKtyAndSensorOldIsEmpty(motorThermalSensorDescriptionData.ThermalSensor, motorThermalSensorDescriptionData.ThermalSensorOld))
            {
                // The three rules match the extra entries added by ThermalSensorOptions. A dialog
                // is requested exactly when that list would hold more than one entry.
                return true;
            }

            //// 2. Adatair-Anforderung: Unterscheidung neues PT1000 gegenüber alten KTY
            if (SensorIsPt1000AndSensorOldIsKty(motorThermalSensorDescriptionData.ThermalSensor, motorThermalSensorDescriptionData.ThermalSensorOld))
            {
                return true;
            }

            //// 3. Adatair-Anforderung: Unterscheidung Motor mit/ohne Wärmefühler
            if (MotorCouldBeWithoutSensor(motorThermalSensorDescriptionData.Kennung, motorThermalSensorDescriptionData.AvailableWithoutThermalSensor))
            {
                // This rule does not look at the sensor name. Any motor with a sensor entry whose
                // Kennung does not start with "S" and whose AvailableWithoutThermalSensor is empty
                // or "1" gets the dialog.
                return true;
            }

            //// Sonst meldet dieses Interface false, da keine weitere Auswahl vorgenommen werden muss
            return false;
        }

        /// <summary>
        /// Fragt die Liste der Kombinationsmöglichkeiten eines Motors bzgl. der Wärmefühlerthematik ab, die gemäß
        /// der Adatair-Spezifikationen möglich sind:
        /// 
        /// 1. ThermalSensorOld vorhanden und die ThermalSensor ist KTY-basiert:
        ///    => Der ThermalSensor kann man stattdessen auch ohne Wärmefühler betreiben:
        ///    => Liste gibt KTY und PT1000 zur Auswahl
        /// 
        /// 2. AvailableWithoutSensor vorhanden und das erste Stelle im Motortyp ist ein S oder ein 7:
        ///    => Der ThermalSensor kann man stattdessen auch ohne Wärmefühler betreiben:
        ///    => Liste gibt den angegebenen ThermalSensor und "No thermal sensor" zur Auswahl. Falls noch der ThermalSensorOld vorhanden ist,
        ///       so wird auch dieser in die Liste zur Auswahl offeriert.
        /// </summary>
        /// <param name="motorDescriptionIndexEntry">Object with the complete motor description information</param>
        /// <returns>Liste der möglichen ThermalSensor-Auswahlmöglichkeiten</returns>
        public IList<string> ThermalSensorOptions(IMotorDescriptionIndexEntry motorDescriptionIndexEntry)
        {
            // Returns null, not an empty list, for a null entry. SelectableMotor passes that null
            // through.
            if (motorDescriptionIndexEntry == null)
            {
                return null;
            }

            MotorThermalSensorDescriptionData motorThermalSensorDescriptionData = new MotorThermalSensorDescriptionData()
            {
                ThermalSensor = GetSensor(motorDescriptionIndexEntry),
                ThermalSensorOld = GetSensorOld(motorDescriptionIndexEntry),
                Kennung = GetKennung(motorDescriptionIndexEntry),
                AvailableWithoutThermalSensor = GetAvailableWithoutSensor(motorDescriptionIndexEntry)
            };

            return ThermalSensorOptions(motorThermalSensorDescriptionData);
        }

        /// <summary>
        /// Fragt die Liste der Kombinationsmöglichkeiten eines Motors bzgl. der Wärmefühlerthematik ab, die gemäß
        /// der Adatair-Spezifikationen möglich sind:
        /// 
        /// 1. ThermalSensorOld vorhanden und die ThermalSensor ist KTY-basiert:
        ///    => Der ThermalSensor kann man stattdessen auch ohne Wärmefühler betreiben:
        ///    => Liste gibt KTY und PT1000 zur Auswahl
        /// 
        /// 2. AvailableWithoutSensor vorhanden und das erste Stelle im Motortyp ist ein S oder ein 7:
        ///    => Der ThermalSensor kann man stattdessen auch ohne Wärmefühler betreiben:
        ///    => Liste gibt den angegebenen ThermalSensor und "No thermal sensor" zur Auswahl. Falls noch der ThermalSensorOld vorhanden ist,
        ///       so wird auch dieser in die Liste zur Auswahl offeriert.
        /// </summary>
        /// <param name="motorThermalSensorDescriptionData">Object with the reduced relevant motor description information</param>
        /// <returns>Liste der möglichen ThermalSensor-Auswahlmöglichkeiten</returns>
        public IList<string> ThermalSensorOptions(MotorThermalSensorDescriptionData motorThermalSensorDescriptionData)
        {
            //// So eine Anfrage macht nur Sinn, falls auch ein ThermalSensor angegeben worden ist
            if (motorThermalSensorDescriptionData == null)
            {
                // Null and an empty ThermalSensor both give null, so callers cannot tell "no
                // options" apart from "no input".
                return null;
            }

            if (string.IsNullOrEmpty(motorThermalSensorDescriptionData.ThermalSensor))
            {
                return null;
            }

            //// Für die Adatair-Anforderung ist der vorhandene ThermalSensor (und im Besonderen auch der ThermalSensorOld) zwingend notwendig
            List<string> thermalSensorOptions = new List<string>()
            {
                motorThermalSensorDescriptionData.ThermalSensor
            };

            //// 1. Adatair-Sonderlösung: Bei KTYs kann statt mit KTY auch mit PT1000 betrieben werden
            //// ==> in die Struktur ThermalSensorOptions wird nach dem ThermalSensor noch PT1000/PT1000+2xPTC angehängt.
            if (SensorIsKtyAndSensorOldIsEmpty(motorThermalSensorDescriptionData.ThermalSensor, motorThermalSensorDescriptionData.ThermalSensorOld))
            {
                // Only the two KTY83 names qualify in SensorIsKtyAndSensorOldIsEmpty, so exactly
                // one PT1000 variant is added. KTY83-110 maps to PT1000 and KTY83+2xPTC to
                // PT1000+2xPTC.
                if (motorThermalSensorDescriptionData.ThermalSensor.Equals("KTY83-110"))
                {
                    thermalSensorOptions.Add("PT1000");
                }

                if (motorThermalSensorDescriptionData.ThermalSensor.Equals("KTY83+2xPTC"))
                {
                    thermalSensorOptions.Add("PT1000+2xPTC");
                }
            }

            //// 2. Adatair-Sonderlösung: Bei PT1000 kann statt mit PT1000 auch mit KTY betrieben werden:
            //// ==> in die Struktur ThermalSensorOptions muss mittels ThermalSensorOld der alte Typ (sprich: KTY) mit an die hinterste Stelle gesetzt werden.
            if (SensorIsPt1000AndSensorOldIsKty(motorThermalSensorDescriptionData.ThermalSensor, motorThermalSensorDescriptionData.ThermalSensorOld))
            {
                // Rules 1 and 2 exclude each other, because the sensor cannot be both KTY and
                // PT1000. At most one alternative sensor is added. Example: PT1000 with old
                // KTY83-110 gives ["PT1000", "KTY83-110"].
                thermalSensorOptions.Add(motorThermalSensorDescriptionData.ThermalSensorOld);
            }

            //// 3. Adatair-Sonderlösung: Kennung anzweifeln: das erste Zeichen im Motortyp entscheidet über die Betriebsart ohne Wärmefühler
            //// Zunächst will man den ThermalSensor, dann ggf. den ThermalSensorOld mit angeben und wenn das Anzweifeln und Zuschlagen von dem Eintrag
            //// "No thermal sensor" vorgenommen wird, so ist dieser abschliessend hinten dranzustellen.
            if (MotorCouldBeWithoutSensor(motorThermalSensorDescriptionData.Kennung, motorThermalSensorDescriptionData.AvailableWithoutThermalSensor))
            {
                // Must match the marker string that ShowThermalSensorPage and
                // GetThermalSensorScenarioData compare against. Example: KTY83-110, no old sensor,
                // Kennung "1…", availability empty gives ["KTY83-110", "PT1000", "No thermal
                // sensor exists"].
                thermalSensorOptions.Add("No thermal sensor exists");
            }

            // The list is never empty here and holds at most three entries.
            return thermalSensorOptions;
        }

        /// <summary>
        /// Erstellt das ISelectableMotor-Objekt aus dem gegebenen IMotorDescriptionIndexEntry-Objekt
        /// </summary>
        /// <param name="motorDescriptionIndexEntry">Object with the complete motor description information</param>
        /// <returns>Rückgabewert</returns>
        public ISelectableMotor CreateSelectableMotor(IMotorDescriptionIndexEntry motorDescriptionIndexEntry)
        {
            if (motorDescriptionIndexEntry == null)
            {
                // Unlike the other entry points, a null entry is an error here rather than a false
                // or null result.
                throw new System.ArgumentNullException("motorDescriptionIndexEntry");
            }

            //// Objekt für die MotorBase-Komponente bereitstellen.
            SelectableMotor motor = new SelectableMotor()
            {
                MotorDescriptionIndexEntry = motorDescriptionIndexEntry,
                ThermalSensorDescriptionData = new MotorThermalSensorDescriptionData()
            };

            //// Der im Adatair-Index abgelegte Wärmefühler-Eintrag gibt den Anfangspunkt für die Beurteilung vor.
            Lanrovel.Engineering.IResult<IMotorItem> resultSensorValue = motorDescriptionIndexEntry.GetMotorItem("ThermalSensor");

            // An item that is missing or has an error leaves the sensor null. A present item is
            // assumed to have a non-null ResultObject.
            if (resultSensorValue != null && !resultSensorValue.HasError)
            {
                motor.ThermalSensorDescriptionData.ThermalSensor = resultSensorValue.ResultObject.Value;
            }
            else
            {
                // The explicit null keeps the fields consistent with GetSensor and related
                // helpers, which also return null on error.
                motor.ThermalSensorDescriptionData.ThermalSensor = null;
            }

            //// Direkt anschließend den Sensor kopieren, der später noch modifiziert/evaluiert werden kann
            motor.SensorToBeUsed = motor.ThermalSensorDescriptionData.ThermalSensor;

            //// Zweiten Wärmefühler-Eintrag holen.
            var resultOldSensorValue = motorDescriptionIndexEntry.GetMotorItem("ThermalSensorOld");

            if (resultOldSensorValue != null && !resultOldSensorValue.HasError)
            {
                motor.ThermalSensorDescriptionData.ThermalSensorOld = resultOldSensorValue.ResultObject.Value;
            }
            else
            {
                motor.ThermalSensorDescriptionData.ThermalSensorOld = null;
            }

            //// Dritten Wärmefühler-Eintrag kann auch noch verarbeitet werden.
            var resultAvailableWithoutThermalSensor = motorDescriptionIndexEntry.GetMotorItem("AvailableWithoutThermalSensor");

            if (resultAvailableWithoutThermalSensor != null && !resultAvailableWithoutThermalSensor.HasError)
            {
                motor.ThermalSensorDescriptionData.AvailableWithoutThermalSensor = resultAvailableWithoutThermalSensor.ResultObject.Value;
            }
            else
            {
                motor.ThermalSensorDescriptionData.AvailableWithoutThermalSensor = null;
            }

            //// Vierter Wärmefühler-Eintrag kann auch noch verarbeitet werden.
            var resultKennung = motorDescriptionIndexEntry.GetMotorItem("Kennung");

            if (resultKennung != null && !resultKennung.HasError)
            {
                motor.ThermalSensorDescriptionData.Kennung = resultKennung.ResultObject.Value;
            }
            else
            {
                motor.ThermalSensorDescriptionData.Kennung = null;
            }

            // MotorDescriptionIndexEntry is set, and SelectableMotor's properties depend on it
            // being non-null.
            return motor;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// 1. Adatair-Anforderung: Unterscheidung alter KTY gegenüber PT1000
        /// 
        /// ThermalSensor gibt KTY83 an, ThermalSensorOld wurde nicht angegeben.
        /// 
        /// Fazit: Adatair-Denkweise: nur das KTY greift zu für diese Denkweise:
        /// Dann soll der Wärmefühler auswählbar sein.
        /// </summary>
        /// <param name="sensor">Wärmefühler</param>
        /// <param name="sensorOld">alter Wärmefühler</param>
        /// <returns>TRUE, falls 1. Bedingung erfüllt ist, sonst FALSE</returns>
        private static bool SensorIsKtyAndSensorOldIsEmpty(string sensor, string sensorOld)
        {
            //// 1. Adatair-Anforderung: Unterscheidung alter KTY gegenüber PT1000: Wenn der "alte" Wärmefühler nicht gesetzt ist
            bool isKty = sensor != null && (sensor.Equals("KTY83-110") || sensor.Equals("KTY83+2xPTC"));
            // An empty string counts as no old sensor, the same as a missing item.
            bool isOldSensorEmpty = string.IsNullOrEmpty(sensorOld);

            // Exact, case-sensitive names. A sensor such as KTY84-130 never triggers the PT1000
            // alternative.
            return isKty && isOldSensorEmpty;
        }

        /// <summary>
        /// 2. Adatair-Anforderung: Unterscheidung neuer PT1000 gegenüber alter KTY:
        /// 
        /// Wird der "alte" Wärmefühler KTY83 zusammen mit PT1000 ausgeliefert, so soll
        /// entweder PT1000 oder KTY jeweils gewählt werden können.
        /// 
        /// Fazit: Adatair-Denkweise: das "alte" KTY (vergangenheitsbezogen) wird
        /// zum PT1000-Wärmefühler alternativ angeboten
        /// </summary>
        /// <param name="sensor">Wärmefühler</param>
        /// <param name="sensorOld">alter Wärmefühler</param>
        /// <returns>TRUE, falls 2. Bedingung erfüllt ist, sonst FALSE</returns>
        private static bool SensorIsPt1000AndSensorOldIsKty(string sensor, string sensorOld)
        {
            //// 2. Adatair-Anforderung: Unterscheidung neuer PT1000 gegenüber alter KTY:
            bool isPt1000 = sensor != null && (sensor.Equals("PT1000") || sensor.Equals("PT1000+2xPTC"));
            // The old sensor must be one of the two KTY83 names, whichever PT1000 variant the new
            // sensor is. Example: PT1000 with old KTY83+2xPTC matches.
            bool isOldSensorKty = sensorOld != null && (sensorOld.Equals("KTY83-110") || sensorOld.Equals("KTY83+2xPTC"));

            return isPt1000 && isOldSensorKty;
        }

        /// <summary>
        /// 3. Adatair-Anforderung: Unterscheidung Motor mit/ohne Wärmefühler
        /// 
        /// Ein Motor kann ohne Wärmefühler betrieben werden, wenn der Motortyp nicht mit S beginnt (oder nicht angegeben ist)
        /// und AvailableWithoutThermalSensor leer ist oder eine 1 angibt.
        /// </summary>
        /// <param name="kennung">SYST-MotorDescription.Kennung</param>
        /// <param name="availableWithoutSensor">SYST-MotorDescription.AvailableWithoutThermalSensor</param>
        /// <returns>TRUE, falls 3. Bedingung erfüllt ist, sonst FALSE</returns>
        private static bool MotorCouldBeWithoutSensor(string kennung, string availableWithoutSensor)
        {
            // The expression is true when the Kennung is missing or does not start with "S".
            // Kennungen starting with "N" are accepted as well. The check is case-sensitive and
            // uses culture-sensitive StartsWith, and an empty Kennung also counts as accepted.
            bool couldBeWithoutSensor = kennung == null || (!kennung.StartsWith("S") && !kennung.StartsWith("N")) || kennung.StartsWith("N");
            // Only an empty value or exactly "1" allows running without a sensor. For example,
            // "0", "true" or " 1" block it.
            bool isAvailableWithoutSensorSet = string.IsNullOrEmpty(availableWithoutSensor) || availableWithoutSensor.Equals("1");

            return couldBeWithoutSensor && isAvailableWithoutSensorSet;
        }

        /// <summary>
        /// Den Wert für den entsprechenden Eintrag holen
        /// </summary>
        /// <param name="motorDescriptionIndexEntry">Object with the complete motor description information</param>
        /// <returns>entsprechender Wert</returns>
        private static string GetSensor(IMotorDescriptionIndexEntry motorDescriptionIndexEntry)
        {
            // Each helper returns null for a null entry, a missing item, or an item with an error,
            // so callers treat all three the same.
            if (motorDescriptionIndexEntry == null)
            {
                return null;
            }

            Lanrovel.Engineering.IResult<IMotorItem> resultSensorValue = motorDescriptionIndexEntry.GetMotorItem("ThermalSensor");

            if (resultSensorValue != null && !resultSensorValue.HasError)
            {
                return resultSensorValue.ResultObject.Value;
            }

            return null;
        }

        /// <summary>
        /// Den Wert für den entsprechenden Eintrag holen
        /// </summary>
        /// <param name="motorDescriptionIndexEntry">Object with the complete motor description information</param>
        /// <returns>entsprechender Wert</returns>
        private static string GetSensorOld(IMotorDescriptionIndexEntry motorDescriptionIndexEntry)
        {
            if (motorDescriptionIndexEntry == null)
            {
                return null;
            }

            Lanrovel.Engineering.IResult<IMotorItem> resultOldSensorValue = motorDescriptionIndexEntry.GetMotorItem("ThermalSensorOld");

            if (resultOldSensorValue != null && !resultOldSensorValue.HasError)
            {
                return resultOldSensorValue.ResultObject.Value;
            }

            return null;
        }

        /// <summary>
        /// Den Wert für den entsprechenden Eintrag holen
        /// </summary>
        /// <param name="motorDescriptionIndexEntry">Object with the complete motor description information</param>
        /// <returns>entsprechender Wert</returns>
        private static string GetAvailableWithoutSensor(IMotorDescriptionIndexEntry motorDescriptionIndexEntry)
        {
            if (motorDescriptionIndexEntry == null)
            {
                return null;
            }

            Lanrovel.Engineering.IResult<IMotorItem> resultAvailableWithoutThermalSensor = motorDescriptionIndexEntry.GetMotorItem("AvailableWithoutThermalSensor");

            if (resultAvailableWithoutThermalSensor != null && !resultAvailableWithoutThermalSensor.HasError)
            {
                return resultAvailableWithoutThermalSensor.ResultObject.Value;
            }

            return null;
        }

        /// <summary>
        /// Den Wert für den entsprechenden Eintrag holen
        /// </summary>
        /// <param name="motorDescriptionIndexEntry">Object with the complete motor description information</param>
        /// <returns>entsprechender Wert</returns>
        private static string GetKennung(IMotorDescriptionIndexEntry motorDescriptionIndexEntry)
        {
            if (motorDescriptionIndexEntry == null)
            {
                return null;
            }

            Lanrovel.Engineering.IResult<IMotorItem> resultKennung = motorDescriptionIndexEntry.GetMotorItem("Kennung");

            if (resultKennung != null && !resultKennung.HasError)
            {
                return resultKennung.ResultObject.Value;
            }

            return null;
        }

        #endregion
    }
}
