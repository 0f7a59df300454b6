/*
 * Creates and edits parameter sets, each an LDA XML tree. It writes device and device-module
 * identification (encoded type, version, value patterns and properties) into the Description
 * section, and reads and writes parameter values in the ParameterValues section. Each public entry
 * point casts the IParameterset to the concrete Parameterset and works on its LDAXml. The set's
 * AddressType chooses between code/subcode elements and index/subindex elements. Private helpers
 * find or create the Description, Device, DeviceModule and identification elements, so the Add
 * methods can be called on a freshly created set. Most public methods wrap their work in tracing
 * enter and leave calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Lanrovel.Engineering;
using ElviLia.Model;
using Lanrovel.Implementations.DeviceApplicationBuilder.Model;
using Lanrovel.Implementations.DeviceApplicationBuilder.Properties;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Services.DeviceApplication;

namespace Lanrovel.Implementations.DeviceApplicationBuilder
{
    /// <summary>
    /// Paramter file functionality.
    /// </summary>
    internal class ParametersetBuilder : IParametersetBuilder
    {
        /// <summary>
        /// Fetched once per instance in the constructor and shared by every method for enter and
        /// leave records.
        /// </summary>
        private readonly ITracing tracing;

        public ParametersetBuilder()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Creates a new paramter file.
        /// </summary>
        /// <param name="deviceApplication">device application the paramter file is created from</param>
        /// <param name="addressType">the paramter file address type</param>
        /// <returns>a new paramter file</returns>
        public IParameterset CreateParameterset(IDeviceApplication deviceApplication, AddressType addressType)
        {
            // Entry is traced before validation, so a call that fails the checks below still shows
            // an enter record but no leave record.
            this.tracing.EnterService(addressType);

            if (deviceApplication == null)
            {
                throw new ArgumentNullException("deviceApplication");
            }

            // Only the concrete DeviceApplication exposes Lda. Any other implementation of the
            // interface is rejected with an ArgumentException rather than a null-reference
            // failure.
            DeviceApplication deviceApplication2 = deviceApplication as DeviceApplication;
            if (deviceApplication2 == null)
            {
                throw new ArgumentException(Resources.ArgumentInvalidType, "deviceApplication");
            }

            // The new set starts from the XML that the application's Lda produces, so it carries
            // that content. The address type is fixed here and decides how later values and
            // patterns are addressed.
            IParameterset retVal = new Parameterset(deviceApplication2.Lda.CreateLDAXml(), addressType);
            
            this.tracing.LeaveService(retVal);
            return retVal;
        }

        /// <summary>
        /// Creates a new paramter file.
        /// </summary>
        /// <param name="addressType">the paramter file address type</param>
        /// <returns>a new paramter file</returns>
        public IParameterset CreateParameterset(AddressType addressType)
        {
            this.tracing.EnterService(addressType);

            // Starts from a new LDAXml tree instead of one derived from a device application.
            IParameterset retVal = new Parameterset(LDAXml.Create(), addressType);

            this.tracing.LeaveService(retVal);
            return retVal;
        }

        /// <summary>
        /// Adds the device identification to a paramter file from a initial device application.
        /// </summary>
        /// <param name="parametersetFile">paramter file into which to add the device identification</param>
        /// <param name="lxdDevice">the LXD device from which to copy the device identification</param>
        public void AddDeviceIdentification(IParameterset parametersetFile, DorsaVo.LXDDevice lxdDevice)
        {
            this.tracing.EnterService(parametersetFile, lxdDevice);
            
            if (parametersetFile == null)
            {
                throw new ArgumentNullException("parametersetFile");
            }

            if (lxdDevice == null)
            {
                throw new ArgumentNullException("lxdDevice");
            }

            Parameterset parametersetFile2 = parametersetFile as Parameterset;
            if (parametersetFile2 == null)
            {
                throw new ArgumentException(Resources.ArgumentInvalidType, "parametersetFile");
            }

            // Called before the identity check, so the Description, Device and identification
            // elements exist afterwards even when the LXD device has no identification to copy.
            LDALanrovelSoftwareIdentification deviceIdentification = GetDeviceIdentification(parametersetFile2);

            // The identity and its software identification may each be missing. In that case the
            // identification element keeps whatever it held before.
            DorsaVo.LXDLanrovelSoftwareIdentification identification =
                (lxdDevice.Identity != null) ? lxdDevice.Identity.LanrovelSoftwareIdentification : null;
            if (identification != null)
            {
                // Encoded type and version are copied unchanged, unlike the Version overload,
                // which reformats the version.
                deviceIdentification.EncodedType = identification.EncodedType;
                deviceIdentification.Version = identification.Version;
                // A null slot name routes the patterns and properties to the device element rather
                // than to a module element.
                AddIdentificationPattern(identification, parametersetFile, null);
            }

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Adds the device module identification to a paramter file from a initial device application.
        /// </summary>
        /// <param name="parametersetFile">paramter file into which to add the device module identification</param>
        /// <param name="slotName">slot name of the device module</param>
        /// <param name="lxdDeviceModule">The LXD device module from which to copy the device module identification</param>
        public void AddDeviceModuleIdentification(IParameterset parametersetFile, string slotName, DorsaVo.LXDDeviceModuleBase lxdDeviceModule)
        {
            this.tracing.EnterService(parametersetFile, slotName, lxdDeviceModule);
            
            if (parametersetFile == null)
            {
                throw new ArgumentNullException("parametersetFile");
            }

            if (lxdDeviceModule == null)
            {
                throw new ArgumentNullException("lxdDeviceModule");
            }

            Parameterset parametersetFile2 = parametersetFile as Parameterset;
            if (parametersetFile2 == null)
            {
                throw new ArgumentException(Resources.ArgumentInvalidType, "parametersetFile");
            }

            // Unlike the device variant, the module identification element is looked up or created
            // only when the module has an identification. A module without one leaves no slot
            // entry behind.
            DorsaVo.LXDLanrovelSoftwareIdentification identification =
                (lxdDeviceModule.Identity != null) ? lxdDeviceModule.Identity.LanrovelSoftwareIdentification : null;
            if (identification != null)
            {
                LDALanrovelSoftwareIdentification deviceModuleIdentification = GetDeviceModuleIdentification(parametersetFile2, slotName);
                deviceModuleIdentification.EncodedType = identification.EncodedType;
                deviceModuleIdentification.Version = identification.Version;
                // The slot name routes the copied patterns and properties to this module's
                // identification element.
                AddIdentificationPattern(identification, parametersetFile, slotName);
            }

            this.tracing.LeaveService();
        }
        
        /// <summary>
        /// Adds the device identification to a paramter file via encodedType and version.
        /// </summary>
        /// <param name="parametersetFile">paramter file into which to add the device identification</param>
        /// <param name="encodedType">encoded type</param>
        /// <param name="version">version</param>
        public void AddDeviceIdentification(IParameterset parametersetFile, string encodedType, Version version)
        {
            this.tracing.EnterService(parametersetFile, encodedType, version);
            
            if (parametersetFile == null)
            {
                throw new ArgumentNullException("parametersetFile");
            }

            Parameterset parametersetFile2 = parametersetFile as Parameterset;
            if (parametersetFile2 == null)
            {
                throw new ArgumentException(Resources.ArgumentInvalidType, "parametersetFile");
            }

            // The identification element is created even when the arguments below fail the check
            // and nothing is written into it.
            LDALanrovelSoftwareIdentification deviceIdentification = GetDeviceIdentification(parametersetFile2);
            // Both parts must be present. If either is missing, existing values stay unchanged and
            // no exception is raised.
            if (!String.IsNullOrEmpty(encodedType) && (version != null))
            {
                deviceIdentification.EncodedType = encodedType;
                deviceIdentification.Version = String.Format(CultureSettings.InvariantSettings, "{0:D2}.{1:D2}.{2:D2}.{3:D2}", version.Major, version.Minor, version.Build, version.Revision);
            }

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Adds the device module identification to a paramter file via encodedType and version.
        /// </summary>
        /// <param name="parametersetFile">paramter file into which to add the device module identification</param>
        /// <param name="slotName">slot name of the device module</param>
        /// <param name="encodedType">encoded type</param>
        /// <param name="version">version</param>
        public void AddDeviceModuleIdentification(IParameterset parametersetFile, string slotName, string encodedType, Version version)
        {
            this.tracing.EnterService(parametersetFile, slotName, encodedType, version);
            
            if (parametersetFile == null)
            {
                throw new ArgumentNullException("parametersetFile");
            }

            Parameterset parametersetFile2 = parametersetFile as Parameterset;
            if (parametersetFile2 == null)
            {
                throw new ArgumentException(Resources.ArgumentInvalidType, "parametersetFile");
            }

            // The module element is looked up or created only after the check passes, so invalid
            // input leaves the Description untouched.
            if (!String.IsNullOrEmpty(encodedType) && (version != null))
            {
                LDALanrovelSoftwareIdentification deviceModuleIdentification = GetDeviceModuleIdentification(parametersetFile2, slotName);
                deviceModuleIdentification.EncodedType = encodedType;
                deviceModuleIdentification.Version = String.Format(CultureSettings.InvariantSettings, "{0:D2}.{1:D2}.{2:D2}.{3:D2}", version.Major, version.Minor, version.Build, version.Revision);
            }

            this.tracing.LeaveService();
        }
       
        /// <summary>
        /// Adds a device identification value pattern to a paramter file given typically from a initial device application.
        /// </summary>
        /// <param name="parametersetFile">paramter file into which to add the value pattern</param>
        /// <param name="address">address of the value pattern, meaning code or index</param>
        /// <param name="subAddress">sub-address of the value pattern, meaning subcode or subindex</param>
        /// <param name="value">value to set to the value pattern</param>
        public void AddDeviceIdentificationValuePattern(IParameterset parametersetFile, int address, int subAddress, string value)
        {
            this.tracing.EnterService(parametersetFile, address, subAddress, value);
            
            if (parametersetFile == null)
            {
                throw new ArgumentNullException("parametersetFile");
            }

            Parameterset parametersetFile2 = parametersetFile as Parameterset;
            if (parametersetFile2 == null)
            {
                throw new ArgumentException(Resources.ArgumentInvalidType, "parametersetFile");
            }

            // Each call appends a new pattern child without looking for one at the same address.
            // Calling twice with the same address and sub-address adds two patterns.
            LDALanrovelSoftwareIdentification ldaDeviceIdentification = GetDeviceIdentification(parametersetFile2);
            // Binary sets get a code/subcode pattern. Every other address type falls to the object
            // pattern branch.
            if (parametersetFile2.AddressType == AddressType.Binary)
            {
                LDACodeValuePattern codeValuePattern = ldaDeviceIdentification.CreateChild<LDACodeValuePattern>();
                codeValuePattern.Code = address;
                codeValuePattern.SubCode = subAddress;
                codeValuePattern.Pattern = value;
            }
            else
            {
                LDAObjectValuePattern codeValuePattern = ldaDeviceIdentification.CreateChild<LDAObjectValuePattern>();
                codeValuePattern.Index = address;
                codeValuePattern.SubIndex = subAddress;
                codeValuePattern.Pattern = value;
            }

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Adds the program description properties and values to a paramter file.
        /// </summary>
        /// <param name="parametersetFile">paramter file into which to add the program description properties and values</param>
        /// <param name="propertyName">the property name to add</param>
        /// <param name="propertyValue">the value to set</param>
        public void AddProgramDescriptionProperty(IParameterset parametersetFile, string propertyName, string propertyValue)
        {
            this.tracing.EnterService(parametersetFile, propertyName, propertyValue);
            
            if (parametersetFile == null)
            {
                throw new ArgumentNullException("parametersetFile");
            }

            Parameterset parametersetFile2 = parametersetFile as Parameterset;
            if (parametersetFile2 == null)
            {
                throw new ArgumentException(Resources.ArgumentInvalidType, "parametersetFile");
            }

            // Description and Program are found or created. The property itself is always
            // appended, so the same name added twice gives two elements, unlike identification
            // properties, which go through SetProperty.
            LDADescription descriptionElement = parametersetFile2.LDAXml.Description ?? parametersetFile2.LDAXml.CreateChild<LDADescription>();
            LDADescriptionProgram descriptionProgramElement = descriptionElement.Program ?? descriptionElement.CreateChild<LDADescriptionProgram>();
            LDAProperty property           = descriptionProgramElement.CreateChild<LDAProperty>();
            property.Name                  = propertyName;
            property.Value                 = propertyValue;

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Gets all parameter values from a paramter file.
        /// </summary>
        /// <param name="parameterset">the paramter file from which to retreive the parameter values</param>
        /// <returns>all parameter values of the paramter file</returns>
        public IEnumerable<ParameterValue> GetParameterValues(IParameterset parameterset)
        {
            this.tracing.EnterService(parameterset);
            
            if (parameterset == null)
            {
                throw new ArgumentNullException("parameterset");
            }

            Parameterset parameterset2 = parameterset as Parameterset;
            if (parameterset2 == null)
            {
                throw new ArgumentException(Resources.ArgumentInvalidType, "parameterset");
            }

            LDAXml ldaXml = parameterset2.LDAXml;

            // Filled eagerly rather than yielded, so the argument checks above run at call time.
            var retVal = new List<ParameterValue>();
            // The section's default value type is passed to every read, so all values are
            // interpreted with one setting; a file without a parameter values section yields an
            // empty list.
            if (ldaXml.ParameterValues == null)
            {
                this.tracing.LeaveService(retVal);
                return retVal;
            }
            // Read once and passed to every value read below.
            LDAParameterValueBase.ParameterValueType valueType = ldaXml.ParameterValues.GetDefaultValueType();
            // Code values come first, then object values, each in section order. Both loops run
            // whatever the set's AddressType is.
            foreach (LDACodeValue codeValue in ldaXml.ParameterValues.CodeValues)
            {
                retVal.Add(BinaryLdaParameterValue.Read(codeValue, valueType));
            }
            foreach (LDAObjectValue objectValue in ldaXml.ParameterValues.ObjectValues)
            {
                retVal.Add(BinaryLdaParameterValue.Read(objectValue, valueType));
            }

            this.tracing.LeaveService(retVal);
            return retVal;
        }

        /// <summary>
        /// Gets one specific parameter value from a paramter file by address and sub-address, meaning code/index and subcode/subindex.
        /// </summary>
        /// <param name="parameterset">the paramter file from which to retreive the parameter value</param>
        /// <param name="address">the parameter address, meaning code or index</param>
        /// <param name="subAddress">the parameter sub-address, meaning subcode or subindex</param>
        /// <returns>the parameter value requested</returns>
        public ParameterValue GetParameterValue(IParameterset parameterset, int address, int subAddress)
        {
            // Rebuilds the full value list on each call and scans it linearly. The first match
            // wins, and null is returned when nothing matches. Validation and tracing happen
            // inside GetParameterValues.
            foreach (ParameterValue parameterValue in GetParameterValues(parameterset))
            {
                // Both parts must match: address 0x1000 with sub-address 1 does not match an entry
                // at 0x1000 with sub-address 0.
                if ((parameterValue.Address == address) && (parameterValue.SubAddress == subAddress))
                {
                    return parameterValue;
                }
            }

            return null;
        }

        /// <summary>
        /// Sets all parameter values of a paramter file.
        /// </summary>
        /// <param name="parametersetFile">the paramter file into which to set the parameter values</param>
        /// <param name="parameterValues">the parameter values to set to a paramter file</param>
        public void SetParameterValues(IParameterset parametersetFile, IEnumerable<ParameterValue> parameterValues)
        {
            this.tracing.EnterService(parametersetFile, parameterValues);            

            if (parametersetFile == null)
            {
                throw new ArgumentNullException("parametersetFile");
            }

            Parameterset parametersetFile2 = parametersetFile as Parameterset;
            if (parametersetFile2 == null)
            {
                throw new ArgumentException(Resources.ArgumentInvalidType, "parametersetFile");
            }

            LDAXml ldaXml = parametersetFile2.LDAXml;            
            // With no section yet, every input value is written. With a section present, only
            // entries already in the file are replaced. Input values at new addresses are then
            // dropped, and file entries absent from the input stay.
            if (ldaXml.ParameterValues == null)
            {
                // The section is created first, so CreateParameterValues finds it and only adds
                // the values.
                ldaXml.CreateChild<LDAParameterValues>().DefaultValueType = "Engineering";
                CreateParameterValues(parametersetFile2, parameterValues);
            }
            else
            {
                ReplaceParameterValues(parametersetFile2, parameterValues);
            }

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Sets all parameter values of a parameter file and fills up the file with everything not delivered.
        /// </summary>
        /// <param name="parametersetFile">the paramter file into which to set the parameter values</param>
        /// <param name="parameterValues">the parameter values to set to a paramter file</param>
        public void SetAndFillUpParameterValues(IParameterset parametersetFile, IEnumerable<ParameterValue> parameterValues)
        {
            this.tracing.EnterService(parametersetFile, parameterValues);            
            if (parametersetFile == null)
            {
                throw new ArgumentNullException("parametersetFile");
            }

            Parameterset parametersetFile2 = parametersetFile as Parameterset;
            if (parametersetFile2 == null)
            {
                throw new ArgumentException(Resources.ArgumentInvalidType, "parametersetFile");
            }
            LDAXml ldaXml = parametersetFile2.LDAXml;            
            if (ldaXml.ParameterValues == null)
            {
                // Same as in SetParameterValues: a missing section is created and filled with all
                // input values.
                ldaXml.CreateChild<LDAParameterValues>().DefaultValueType = "Engineering";
                CreateParameterValues(parametersetFile2, parameterValues);
            }
            else
            {
                // With a section present, all existing entries are removed before the input is
                // written. The section then holds exactly the input values.
                ReplaceAndFillupParameterValues(parametersetFile2, parameterValues);
            }
            this.tracing.LeaveService();
        }
        /// <summary>
        /// Appends one element per input value without looking for existing entries at the same
        /// address. Both callers use it only right after creating the section.
        /// </summary>
        private void CreateParameterValues(Parameterset parameterset, IEnumerable<ParameterValue> parameterValues)
        {
            this.tracing.EnterMethod(parameterset, parameterValues);
            
            LDAXml ldaXml = parameterset.LDAXml;
            if (ldaXml.ParameterValues == null)
            {
                ldaXml.CreateChild<LDAParameterValues>();
            }

            // Set unconditionally, so the section ends with "Engineering" as its default type even
            // if it already existed with another setting.
            ldaXml.ParameterValues.DefaultValueType = "Engineering";
            foreach (ParameterValue parameterValue in parameterValues)
            {
                // Every value is written with ParameterValueType.Single and the set's own address
                // type.
                BinaryLdaParameterValue.Create(ldaXml.ParameterValues, parameterValue, LDAParameterValueBase.ParameterValueType.Single, parameterset.AddressType);
            }

            this.tracing.LeaveMethod();
        }

        private void ReplaceParameterValues(Parameterset parameterset, IEnumerable<ParameterValue> parameterValues)
        {
            this.tracing.EnterMethod(parameterset, parameterValues);
            
            LDAXml ldaXml = parameterset.LDAXml;

            // Input values are indexed by Id. Dictionary.Add throws an ArgumentException if two
            // input values share an Id.
            var parameterValues2 = new Dictionary<string, Lanrovel.Model.DeviceApplication.ParameterValue>();
            foreach (Lanrovel.Model.DeviceApplication.ParameterValue parameterValue in parameterValues)
            {
                parameterValues2.Add(parameterValue.Id, parameterValue);
            }

            // Matched pairs are collected first and changed in a separate loop, so the section is
            // not modified while its CodeValues or ObjectValues are being enumerated.
            var parameterValueElements = new Dictionary<Lanrovel.Model.DeviceApplication.ParameterValue, LDAParameterValueBase>();
            // Only elements of the set's address type are considered. For example, object values
            // in a Binary set are never matched or replaced.
            if (parameterset.AddressType == AddressType.Binary)
            {
                foreach (LDACodeValue codeValue in ldaXml.ParameterValues.CodeValues)
                {
                    // The Id is built from code and subcode with the same CreateId used for input
                    // values, so file entries and input values meet on equal keys.
                    string id = Lanrovel.Model.DeviceApplication.ParameterValue.CreateId(codeValue.Code, codeValue.SubCode);
                    if (parameterValues2.ContainsKey(id))
                    {
                        // Keyed by the input value. If the file holds two elements at the same
                        // code and subcode, the second Add throws.
                        parameterValueElements.Add(parameterValues2[id], codeValue);
                    }
                }
            }
            else
            {
                foreach (LDAObjectValue objectValue in ldaXml.ParameterValues.ObjectValues)
                {
                    string id = Lanrovel.Model.DeviceApplication.ParameterValue.CreateId(objectValue.Index, objectValue.SubIndex);
                    if (parameterValues2.ContainsKey(id))
                    {
                        parameterValueElements.Add(parameterValues2[id], objectValue);
                    }
                }
            }

            foreach (KeyValuePair<Lanrovel.Model.DeviceApplication.ParameterValue, LDAParameterValueBase> pair in parameterValueElements)
            {
                // The old element is removed and a new one is built from the input value alone.
                // Nothing from the old element is passed to Create.
                ldaXml.ParameterValues.RemoveChild(pair.Value);
                BinaryLdaParameterValue.Create(ldaXml.ParameterValues, pair.Key, LDAParameterValueBase.ParameterValueType.Single, parameterset.AddressType);
            }

            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Removes children one at a time from index 0 until none are left, then writes each input
        /// value. Duplicate addresses in the input are not checked here, unlike
        /// ReplaceParameterValues.
        /// </summary>
        private void ReplaceAndFillupParameterValues(Parameterset parameterset, IEnumerable<ParameterValue> parameterValues)
        {
            this.tracing.EnterMethod(parameterset, parameterValues);
            LDAXml ldaXml = parameterset.LDAXml;
            while (ldaXml.ParameterValues.HasChilds)
            {
                ldaXml.ParameterValues.RemoveChild(0);
            }
            foreach (ParameterValue parameterValue in parameterValues)
            {
                BinaryLdaParameterValue.Create(ldaXml.ParameterValues, parameterValue, LDAParameterValueBase.ParameterValueType.Single, parameterset.AddressType);
            }
            this.tracing.LeaveMethod();
        }
        

        /// <summary>
        /// Sets a parameter value of a paramter file providing its address and sub-address, meaning code/index and subcode/subindex.
        /// </summary>
        /// <param name="parametersetFile">the paramter file into which to set the parameter value</param>
        /// <param name="address">the parameter address, meaning code or index</param>
        /// <param name="subAddress">the parameter sub-address, meaning subcode or subindex</param>
        /// <param name="parameterValue">the value of the parameter, must be one of bool, byte, sbyte, ushort, short, uint, int, ulong, long, float, double, string, byte[] or DateTime</param>
        /// <param name="valueType">equals typeof(string), typeof(byte[]) otherwise null might be given as value type</param>
        public void SetParameterValue(IParameterset parametersetFile, int address, int subAddress, Object parameterValue, Type valueType)
        {
            this.tracing.EnterService(parametersetFile, address, subAddress, parameterValue);
            
            if (parametersetFile == null)
            {
                throw new ArgumentNullException("parametersetFile");
            }

            Parameterset parametersetFile2 = parametersetFile as Parameterset;
            if (parametersetFile2 == null)
            {
                throw new ArgumentException(Resources.ArgumentInvalidType, "parametersetFile");
            }

            // Each branch below fills dataType and at most one of valueText, valueIsNull and
            // valueCdata. Those outputs decide what is written into the element.
            Object value = parameterValue;
            String dataType = null;
            String valueText = null;
            Boolean valueIsNull = false;
            String valueCdata = null;

            // Runtime type checks on the value come first, so numeric, bool and DateTime values
            // are recognised whatever valueType says. valueType matters only for string and byte
            // arrays, where a null value still needs a type. A string passed with a null valueType
            // matches no branch and throws.
            if (value is bool)
            {
                dataType = LDAParameterValueBase.DataTypeBoolean;
                // Booleans are stored as the text "1" or "0".
                valueText = "0";
                if ((bool)value)
                {
                    valueText = "1";
                }
            }
            else if (value is byte)
            {
                // Two uppercase hex digits: 10 gives "0A" and 255 gives "FF".
                dataType = LDAParameterValueBase.DataTypeByte;
                valueText = ((byte)value).ToString("X2", CultureInfo.InvariantCulture);
            }
            else if (value is sbyte)
            {
                // Hex formatting of an sbyte uses its two's-complement byte, so -1 gives "FF" and
                // 127 gives "7F".
                dataType = LDAParameterValueBase.DataTypeSByte;
                valueText = ((sbyte)value).ToString("X2", CultureInfo.InvariantCulture);
            }
            else if (value is UInt16)
            {
                // BitConverter uses the platform's byte order. On a little-endian machine, 0x1234
                // gives bytes 34 12 and the text "3412".
                Byte[] bytes  = BitConverter.GetBytes((UInt16)(value));
                dataType = LDAParameterValueBase.DataTypeUInt16;
                valueText = GetString(bytes);
            }
            else if (value is Int16)
            {
                Byte[] bytes = BitConverter.GetBytes((Int16)(value));
                dataType = LDAParameterValueBase.DataTypeInt16;
                valueText = GetString(bytes);
            }
            else if (value is UInt32)
            {
                Byte[] bytes = BitConverter.GetBytes((UInt32)(value));
                dataType = LDAParameterValueBase.DataTypeUInt32;
                valueText = GetString(bytes);
            }
            else if (value is Int32)
            {
                Byte[] bytes = BitConverter.GetBytes((Int32)(value));
                dataType = LDAParameterValueBase.DataTypeInt32;
                valueText = GetString(bytes);
            }
            else if (value is UInt64)
            {
                Byte[] bytes = BitConverter.GetBytes((UInt64)(value));
                dataType = LDAParameterValueBase.DataTypeUInt64;
                valueText = GetString(bytes);
            }
            else if (value is Int64)
            {
                Byte[] bytes = BitConverter.GetBytes((Int64)(value));
                dataType = LDAParameterValueBase.DataTypeInt64;
                valueText = GetString(bytes);
            }
            else if (value is Single)
            {
                // Raw IEEE 754 bytes. 1.0f on a little-endian machine gives bytes 00 00 80 3F and
                // the text "0000803F".
                Byte[] bytes = BitConverter.GetBytes((Single)(value));
                dataType = LDAParameterValueBase.DataTypeSingle;
                valueText = GetString(bytes);
            }
            else if (value is Double)
            {
                Byte[] bytes = BitConverter.GetBytes((Double)(value));
                dataType = LDAParameterValueBase.DataTypeDouble;
                valueText = GetString(bytes);
            }
            else if (valueType == typeof(String))
            {
                // A null string is marked IsNull. An empty string is not null, so it is written as
                // empty Cdata.
                dataType = LDAParameterValueBase.DataTypeString;
                if (value == null)
                {
                    valueIsNull = true;
                }
                else
                {
                    valueCdata = value as String;
                }
            }
            else if (valueType == typeof(Byte[]))
            {
                // A null array is marked IsNull. An empty array yields the empty hex text, which
                // is still written as Text.
                dataType = LDAParameterValueBase.DataTypeArray;
                if (value == null)
                {
                    valueIsNull = true;
                }
                else
                {
                    valueText = GetString((Byte[])value);  
                }
            }
            else if (value is DateTime)
            {
                // Stored as the 64-bit UTC file-time tick count in platform byte order.
                // ToFileTimeUtc throws for times before the file-time range.
                Byte[] bytes = BitConverter.GetBytes(((DateTime)value).ToFileTimeUtc());
                dataType = LDAParameterValueBase.DataTypeDateTime;
                valueText = GetString(bytes);
            }
            else
            {
                throw new ApplicationException("Unknown value type!");
            }
           

            // Finds or creates the element. dataType is applied only to a newly created element,
            // so an existing one keeps its DataType even when the new value has a different type.
            LDAParameterValueBase parameterValueElement = GetParameterValueElement(parametersetFile2, address, subAddress, dataType);
            // Null only when the address type is neither Binary nor Object. The value is then
            // silently not written.
            if (parameterValueElement != null)
            {
                // Only the output produced by this call is written. On an existing element, fields
                // not produced here keep their earlier values; for example, a previous IsNull is
                // not cleared by setting Text.
                if (valueText != null)
                {
                    parameterValueElement.Text = valueText; 
                }
                if (valueIsNull)
                {
                    parameterValueElement.IsNull = true;
                }
                if (valueCdata != null)
                {
                    parameterValueElement.Cdata = valueCdata;
                }
            }
            this.tracing.LeaveService();
        }

        /// <summary>
        /// Returns the identification element of the first module whose SlotName equals slotName
        /// under string equality. If no module matches, it creates the module with that slot name,
        /// then finds or creates its identification element.
        /// </summary>
        private static LDALanrovelSoftwareIdentification GetDeviceModuleIdentification(Parameterset parameterset, string slotName)
        {
            LDADescription descriptionElement = parameterset.LDAXml.Description ?? parameterset.LDAXml.CreateChild<LDADescription>();

            LDADescriptionDeviceModule deviceModuleElement = null;
            foreach (LDADescriptionDeviceModule addDeviceModuleElement in descriptionElement.DeviceModules)
            {
                if (addDeviceModuleElement.SlotName.Equals(slotName))
                {
                    deviceModuleElement = addDeviceModuleElement;
                    break;
                }
            }
            if (deviceModuleElement == null)
            {
                deviceModuleElement = descriptionElement.CreateChild<LDADescriptionDeviceModule>();
                deviceModuleElement.SlotName = slotName;
            }

            // Finding or creating the element means repeated calls for one slot reuse the same
            // identification element.
            LDALanrovelSoftwareIdentification moduleDeviceIdentification =
                deviceModuleElement.LanrovelSoftwareIdentification ??
                    deviceModuleElement.CreateChild<LDALanrovelSoftwareIdentification>();
            return moduleDeviceIdentification;
        }

        /// <summary>
        /// Find-or-create chain from Description through Device to the identification element.
        /// Repeated calls return the same element, so the device overloads accumulate into one
        /// place.
        /// </summary>
        private static LDALanrovelSoftwareIdentification GetDeviceIdentification(Parameterset parameterset)
        {
            LDADescription descriptionElement = parameterset.LDAXml.Description ?? parameterset.LDAXml.CreateChild<LDADescription>();
            LDADescriptionDevice deviceElement = descriptionElement.Device ?? descriptionElement.CreateChild<LDADescriptionDevice>();
            LDALanrovelSoftwareIdentification deviceIdentification = deviceElement.LanrovelSoftwareIdentification ??
                deviceElement.CreateChild<LDALanrovelSoftwareIdentification>();

            return deviceIdentification;
        }

        /// <summary>
        /// Updates the first property with an exactly equal name, or creates one. Repeated calls
        /// with the same name overwrite the value instead of adding elements.
        /// </summary>
        private static void SetProperty(LDALanrovelSoftwareIdentification deviceSoftwareIdentification, string propertyName, string propertyValue)
        {
            LDAProperty property = null;
            foreach (LDAProperty ldaProperty in deviceSoftwareIdentification.Properties)
            {
                if (ldaProperty.Name.Equals(propertyName))
                {
                    property = ldaProperty;
                    break;
                }
            }

            if (property == null)
            {
                property = deviceSoftwareIdentification.CreateChild<LDAProperty>();
                property.Name = propertyName;
            }

            property.Value = propertyValue;
        }

        /// <summary>
        /// Two uppercase hex digits per byte, in array order, without separators. {0x00, 0xFF,
        /// 0x10} gives "00FF10", and an empty array gives "".
        /// </summary>
        private static String GetString(byte[] byteArray)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < byteArray.Length; i++)
            {
                sb.Append(byteArray[i].ToString("X2", CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        private static LDAParameterValueBase GetParameterValueElement(Parameterset parameterset, int address, int subaddress, String dataType)
        {
            // The section is created with the "Engineering" default type if missing. This happens
            // even when the address type matches neither branch below.
            LDAParameterValues ldaParameterValues = parameterset.LDAXml.ParameterValues;
            if (ldaParameterValues == null)
            {
                ldaParameterValues = parameterset.LDAXml.CreateChild<LDAParameterValues>();
                ldaParameterValues.DefaultValueType = "Engineering";
            }

            LDAParameterValueBase parameterValue = null;
            // Binary sets use the section's GetCodeValue lookup, while object sets use the linear
            // scan below. A new element gets the given address, sub-address and data type.
            if (parameterset.AddressType == AddressType.Binary)
            {
                parameterValue = ldaParameterValues.GetCodeValue(address, subaddress);
                if (parameterValue == null)
                {
                    LDACodeValue codeValue = ldaParameterValues.CreateChild<LDACodeValue>();
                    codeValue.Code = address;
                    codeValue.SubCode = subaddress;
                    codeValue.DataType = dataType;
                    parameterValue = codeValue;
                }
            }
            else if (parameterset.AddressType == AddressType.Object)
            {
                foreach (LDAObjectValue objectValue in ldaParameterValues.ObjectValues)
                {
                    if ((objectValue.Index == address) && (objectValue.SubIndex == subaddress))
                    {
                        parameterValue = objectValue;
                        break;
                    }
                }
                // Reached when no object value has this index and sub-index; the first match found
                // above is used otherwise.
                if (parameterValue == null)
                {
                    LDAObjectValue objectValue = ldaParameterValues.CreateChild<LDAObjectValue>();
                    objectValue.Index = address;
                    objectValue.SubIndex = subaddress;
                    objectValue.DataType = dataType;
                    parameterValue = objectValue;
                }
            }
            
            return parameterValue;
        }


        #region Private Methods

        /// <summary>
        /// A null slotName sends everything to the device identification, and any other value to
        /// that slot's module. Binary sets copy only code patterns and Object sets only object
        /// patterns; patterns of the other kind are ignored. Properties are copied for any address
        /// type.
        /// </summary>
        private void AddIdentificationPattern(DorsaVo.LXDLanrovelSoftwareIdentification identification, IParameterset parametersetFile, string slotName)
        {
            if (parametersetFile.AddressType == AddressType.Binary)
            {
                foreach (DorsaVo.LXDCodeValuePattern pattern in identification.CodeValuePatterns)
                {
                    if (slotName == null)
                    {
                        AddDeviceIdentificationValuePattern(parametersetFile, pattern.Code, pattern.SubCode, pattern.Pattern);
                    }
                    else
                    {
                        AddDeviceModuleIdentificationValuePattern(parametersetFile, slotName, pattern.Code, pattern.SubCode, pattern.Pattern);
                    }
                }
            }
            else if (parametersetFile.AddressType == AddressType.Object)
            {
                foreach (DorsaVo.LXDObjectValuePattern pattern in identification.ObjectValuePatterns)
                {
                    if (slotName == null)
                    {
                        AddDeviceIdentificationValuePattern(parametersetFile, pattern.Index, pattern.SubIndex, pattern.Pattern);
                    }
                    else
                    {
                        AddDeviceModuleIdentificationValuePattern(parametersetFile, slotName, pattern.Index, pattern.SubIndex, pattern.Pattern);
                    }
                }
            }
            // Properties go through SetProperty, so a name already present on the target is
            // updated, not duplicated.
            foreach (DorsaVo.LXDProperty property in identification.Properties)
            {
                if (slotName == null)
                {
                    AddDeviceIdentificationProperty(parametersetFile, property.Name, property.Value);
                }
                else
                {
                    AddDeviceModuleIdentificationProperty(parametersetFile, slotName, property.Name, property.Value);
                }
            }
        }

        /// <summary>
        /// Module counterpart of AddDeviceIdentificationValuePattern. It appends a pattern to the
        /// slot's identification element, creating the module entry if needed.
        /// </summary>
        private void AddDeviceModuleIdentificationValuePattern(IParameterset parametersetFile, string slotName, int address, int subAddress, string value)
        {
            this.tracing.EnterService(parametersetFile, slotName, address, subAddress, value);
            
            if (parametersetFile == null)
            {
                throw new ArgumentNullException("parametersetFile");
            }

            Parameterset parametersetFile2 = parametersetFile as Parameterset;
            if (parametersetFile2 == null)
            {
                throw new ArgumentException(Resources.ArgumentInvalidType, "parametersetFile");
            }

            LDALanrovelSoftwareIdentification deviceModuleIdentification = GetDeviceModuleIdentification(parametersetFile2, slotName);
            if (parametersetFile2.AddressType == AddressType.Binary)
            {
                LDACodeValuePattern codeValuePattern = deviceModuleIdentification.CreateChild<LDACodeValuePattern>();
                codeValuePattern.Code = address;
                codeValuePattern.SubCode = subAddress;
                codeValuePattern.Pattern = value;
            }
            else
            {
                LDAObjectValuePattern codeValuePattern = deviceModuleIdentification.CreateChild<LDAObjectValuePattern>();
                codeValuePattern.Index = address;
                codeValuePattern.SubIndex = subAddress;
                codeValuePattern.Pattern = value;
            }

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Validates and casts the set, then sets the property on the device identification
        /// element, replacing the value of an existing property with that name.
        /// </summary>
        private void AddDeviceIdentificationProperty(IParameterset parametersetFile, string propertyName, string propertyValue)
        {
            this.tracing.EnterService(parametersetFile, propertyName, propertyValue);
            
            if (parametersetFile == null)
            {
                throw new ArgumentNullException("parametersetFile");
            }

            Parameterset parametersetFile2 = parametersetFile as Parameterset;
            if (parametersetFile2 == null)
            {
                throw new ArgumentException(Resources.ArgumentInvalidType, "parametersetFile");
            }

            SetProperty(GetDeviceIdentification(parametersetFile2), propertyName, propertyValue);

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Same as AddDeviceIdentificationProperty, but targets the identification element of the
        /// module with the given slot name.
        /// </summary>
        private void AddDeviceModuleIdentificationProperty(IParameterset parametersetFile, string slotName, string propertyName, string propertyValue)
        {
            this.tracing.EnterService(parametersetFile, slotName, propertyName, propertyValue);
            
            if (parametersetFile == null)
            {
                throw new ArgumentNullException("parametersetFile");
            }

            Parameterset parametersetFile2 = parametersetFile as Parameterset;
            if (parametersetFile2 == null)
            {
                throw new ArgumentException(Resources.ArgumentInvalidType, "parametersetFile");
            }

            SetProperty(GetDeviceModuleIdentification(parametersetFile2, slotName), propertyName, propertyValue);
            
            this.tracing.LeaveService();
        }

        #endregion
    }
}
