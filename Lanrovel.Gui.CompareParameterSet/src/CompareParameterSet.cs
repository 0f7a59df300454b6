/*
 * Compares one parameter's actual value with a reference value, either a file value or a factory
 * setting, and exposes the result as flags and a text for one row of a comparison grid. The
 * comparison runs lazily: reading any result property or calling GetRow runs Compare the first
 * time, and setting ViewOnly re-runs it. Compare picks a single DifferenceDescriptionTypes case
 * through ordered checks, maps that case to the takeover, info-icon and equality flags, then
 * applies write-access and view-only rules on top. ActualValue and ReferenceValue must be set
 * before the first read, because their setters do not re-run the comparison.
 */
using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

using Lanrovel.Gui.CompareParameterSet.Resx;

namespace Lanrovel.Gui.CompareParameterSet
{
    public class CompareParameterSet
    {
        /// <summary>
        /// Tracing sink taken from SystemManager in the constructor; the catch block in Compare
        /// logs exceptions here.
        /// </summary>
        private readonly ITracing tracing;

        /// <summary>
        /// Marked for property injection; if nothing has set the backing field yet, the getter asks
        /// SystemManager to inject services into this instance and returns whatever that leaves in
        /// the field, which may still be null.
        /// </summary>
        [Unity.Dependency]
        public IParameterManager ParameterManager
        {
            get
            {
                if (parameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return parameterManager;
            }
            set
            {
                parameterManager = value;
            }
        }

        private IParameterManager parameterManager;
        private bool viewOnly;
        private DifferenceDescriptionTypes differenceDescription;
        /// <summary>
        /// Set to true at the start of Compare, so the lazy getters run the comparison at most once
        /// unless ViewOnly is set again.
        /// </summary>
        private bool init;
        private bool takeoverShow;
        private bool takeoverDisable;
        private bool infoIconShow;
        private bool writableParameter;
        private bool dataTypeDifferent;
        private bool valueDoesNotFit;
        /// <summary>
        /// Starts empty and equal starts true, so an object whose comparison has not run reads as
        /// having no difference.
        /// </summary>
        private string differenceText = string.Empty;
        private bool equal = true;

        /// <summary>
        /// Sets only the reference type and clears TakeoverSelected; no comparison happens here,
        /// since the values to compare are assigned later through the properties.
        /// </summary>
        public CompareParameterSet(CompareController.ReferenceType appliedReferenceType)
        {
            tracing = SystemManager.GetTracing(this);
            TakeoverSelected = false;
            this.AppliedReferenceType = appliedReferenceType;
        }

        public CompareController.ReferenceType AppliedReferenceType { get; set; }


        public IParameterValue ActualValue { get; set; }
        public IParameterValue ReferenceValue { get; set; }

        public bool TakeoverSelected { get; set; }

        /// <summary>
        /// Unlike the other inputs, setting this always re-runs Compare, which also refreshes
        /// results after the values have changed.
        /// </summary>
        public bool ViewOnly
        {
            get
            {
                return viewOnly;
            }
            set
            {
                viewOnly = value;
                Compare();
            }
        }

        /// <summary>
        /// Each result property below follows the same pattern: run Compare once if it has not run
        /// yet, then return the cached field.
        /// </summary>
        public bool TakeoverShow
        {
            get
            {
                if (!init)
                {
                    Compare();
                }
                return takeoverShow;
            }
        }

        public bool TakeoverDisable
        {
            get
            {
                if (!init)
                {
                    Compare();
                }
                return takeoverDisable;
            }
        }

        public bool InfoIconShow
        {
            get
            {
                if (!init)
                {
                    Compare();
                }
                return infoIconShow;
            }
        }

        public DifferenceDescriptionTypes DifferenceDescription
        {
            get
            {
                if (!init)
                {
                    Compare();
                }
                return differenceDescription;
            }
        }

        public bool WritableParameter
        {
            get
            {
                if (!init)
                {
                    Compare();
                }
                return writableParameter;
            }
        }

        public bool DataTypeDifferent
        {
            get
            {
                if (!init)
                {
                    Compare();
                }
                return dataTypeDifferent;
            }
        }

        public bool ValueDoesNotFit
        {
            get
            {
                if (!init)
                {
                    Compare();
                }
                return valueDoesNotFit;
            }
        }

        public bool Equal
        {
            get
            {
                if (!init)
                {
                    Compare();
                }
                return equal;
            }
        }

        public string DifferenceText
        {
            get
            {
                if (!init)
                {
                    Compare();
                }
                return differenceText;
            }
        }

        /// <summary>
        /// The members carry plain sequential numbers, so each comparison outcome is one value
        /// rather than a combination of bits.
        /// </summary>
        [Flags]
        public enum DifferenceDescriptionTypes
        {
            Unknown = 0,
            Equal = 1,
            ReferenceValueDoesNotExist1a = 2,
            FactorySettingDoesNotExist1b = 3,
            ParameterDoesNotExist2 = 4,
            DataTypesAreDifferent3 = 5,
            UnitsAreDifferent4 = 6,
            RangesAreDifferent5 = 7,
            ValueIsInvalidButThereIsAValidReferenceValue6 = 8,
            ValuesAreDifferent7 = 9,
            ReferenceValueDoesNotFitTheDevice8 = 10,
            ThisIsAReadingParameter9 = 11,
            RawValuesAreDifferent10 = 12,
            ValuesAreDifferentDifferenceIsLessThanAccuracyOfDisplay11 = 13
        }

        /// <summary>
        /// Works in four stages: ordered pre-checks on existence, write access and reference
        /// source; value checks when no pre-check matched; mapping of the chosen case to flags and
        /// text; and overrides for read-only parameters and view-only mode.
        /// </summary>
        private void Compare()
        {
            try
            {
                // no differences
                init = true;
                // Reset before the checks so a repeated run after ViewOnly changes does not keep
                // the previous case.
                equal = true;
                differenceDescription = DifferenceDescriptionTypes.Unknown;

                if (ActualValue == null || ActualValue.Parameter == null)
                {
                    differenceDescription = DifferenceDescriptionTypes.ParameterDoesNotExist2;
                }
                else if (!ActualValue.Parameter.Attributes.HasWriteAccess())
                {
                    if ((ReferenceValue == null) || (ActualValue.ValueText != ReferenceValue.ValueText))
                    {
                        differenceDescription = DifferenceDescriptionTypes.ThisIsAReadingParameter9;
                    }
                }
                else if (this.AppliedReferenceType == CompareController.ReferenceType.FactorySettings)
                {
                    if ((ReferenceValue == null) || (!ReferenceValue.Parameter.DefaultValue.IsVerified))
                    {
                        differenceDescription = DifferenceDescriptionTypes.FactorySettingDoesNotExist1b;
                    }
                }
                else if (ReferenceValue == null || !ReferenceValue.IsVerified)
                {
                    differenceDescription = DifferenceDescriptionTypes.ReferenceValueDoesNotExist1a;
                }
                else if (ReferenceValue.Parameter.ItemDataType != ActualValue.Parameter.ItemDataType)
                {
                    differenceDescription = DifferenceDescriptionTypes.DataTypesAreDifferent3;
                }

                // the same data types
                if (differenceDescription == DifferenceDescriptionTypes.Unknown)
                {
                    // Rebuilds the reference's device value using the actual parameter's
                    // definition; if the result is invalid, the reference value cannot be
                    // represented on this device.
                    var referenceValue = ParameterManager.CreateParameterValue(this.ActualValue.Parameter, null, ReferenceValue.DeviceValue);

                    // The as-casts yield null for options that are not linear values, so the range
                    // check below applies only when both parameters have linear options.
                    var actualValueLinear = this.ActualValue.Parameter.Option as ILinearValue;
                    var referenceValueLinear = this.ReferenceValue.Parameter.Option as ILinearValue;

                    if (!referenceValue.IsValid)
                    {
                        // When the reference does not fit but both texts are equal, the case stays
                        // Unknown and falls to the default branch of the switch, which reports
                        // equal with no text.
                        if (this.ActualValue.ValueText != this.ReferenceValue.ValueText)
                        {
                            differenceDescription = DifferenceDescriptionTypes.ReferenceValueDoesNotFitTheDevice8;
                        }
                    }
                    else if (this.ReferenceValue.Parameter.Unit != this.ActualValue.Parameter.Unit)
                    {
                        differenceDescription = DifferenceDescriptionTypes.UnitsAreDifferent4;
                    }
                    else if (actualValueLinear != null && referenceValueLinear != null && (actualValueLinear.HighLimit.ValueText != referenceValueLinear.HighLimit.ValueText || actualValueLinear.LowLimit.ValueText != referenceValueLinear.LowLimit.ValueText))
                    {
                        differenceDescription = DifferenceDescriptionTypes.RangesAreDifferent5;
                    }
                    else if (this.ActualValue != null && !this.ActualValue.IsValid)
                    {
                        differenceDescription = DifferenceDescriptionTypes.ValueIsInvalidButThereIsAValidReferenceValue6;
                    }
                    else if (this.ActualValue.ValueText != this.ReferenceValue.ValueText)
                    {
                        differenceDescription = DifferenceDescriptionTypes.ValuesAreDifferent7;
                    }
                    else if (ActualValue.CompareDeviceValue(ReferenceValue) != 0)
                    {
                        differenceDescription = DifferenceDescriptionTypes.RawValuesAreDifferent10;
                    }
                    else
                    {
                        differenceDescription = DifferenceDescriptionTypes.Equal;
                    }
                }

                // Maps the chosen case to what the row shows. Cases where the reference cannot be
                // applied hide and disable the takeover; cases with a usable reference show it,
                // and only unit and range differences also show the info icon.
                switch (differenceDescription)
                {
                    // Only equal and the text are set here; the takeover and icon flags keep the
                    // values they already held.
                    case DifferenceDescriptionTypes.Equal:
                        equal = true;
                        differenceText = string.Empty;
                        break;

                    case DifferenceDescriptionTypes.ReferenceValueDoesNotExist1a:
                        takeoverShow = false; // parameter do not appear in file - we cannot make takeover
                        takeoverDisable = true;
                        infoIconShow = false;
                        equal = false;
                        differenceText = Resources.ReferenceValueDoesNotExist1a;
                        break;

                    case DifferenceDescriptionTypes.FactorySettingDoesNotExist1b:
                        takeoverShow = false; // factory settings do not contain this parameter - we cannot make takeover
                        takeoverDisable = true;
                        infoIconShow = false;
                        equal = false;
                        differenceText = Resources.FactorySettingDoesNotExist1b;
                        break;

                    case DifferenceDescriptionTypes.ParameterDoesNotExist2:
                        takeoverShow = false; // parameters does not exist - we cannot make takeover
                        takeoverDisable = true;
                        infoIconShow = false;
                        equal = false;
                        differenceText = Resources.ParameterDoesNotExist2;
                        break;

                    case DifferenceDescriptionTypes.DataTypesAreDifferent3:
                        takeoverShow = false; // data types are different - we cannot make takeover
                        takeoverDisable = true;
                        infoIconShow = false;
                        equal = false;
                        differenceText = Resources.DataTypesAreDifferent3;
                        break;

                    case DifferenceDescriptionTypes.UnitsAreDifferent4:
                        takeoverShow = true; // takeover possible
                        takeoverDisable = false;
                        infoIconShow = true;
                        equal = false;
                        differenceText = Resources.UnitsAreDifferent4;
                        break;

                    case DifferenceDescriptionTypes.RangesAreDifferent5:
                        takeoverShow = true; // takeover possible
                        takeoverDisable = false;
                        infoIconShow = true;
                        equal = false;
                        differenceText = Resources.RangesAreDifferent5;
                        break;

                    case DifferenceDescriptionTypes.ValueIsInvalidButThereIsAValidReferenceValue6:
                        takeoverShow = true; // takeover possible
                        takeoverDisable = false;
                        infoIconShow = false;
                        equal = false;
                        differenceText = Resources.ValueIsInvalidButThereIsAValidReferenceValue6;
                        break;

                    case DifferenceDescriptionTypes.ValuesAreDifferent7:
                        takeoverShow = true; // takeover possible
                        takeoverDisable = false;
                        infoIconShow = false;
                        equal = false;
                        differenceText = Resources.ValuesAreDifferent7;
                        break;

                    case DifferenceDescriptionTypes.ReferenceValueDoesNotFitTheDevice8:
                        takeoverShow = false; // reference value doesn't fit - we cannot make takeover
                        takeoverDisable = true;
                        infoIconShow = false;
                        equal = false;
                        differenceText = Resources.ReferenceValueDoesNotFitTheDevice8;
                        break;

                    case DifferenceDescriptionTypes.ThisIsAReadingParameter9:
                        takeoverShow = false; // this is a reading parameter - we cannot make takeover
                        takeoverDisable = true;
                        infoIconShow = false;
                        equal = false;
                        differenceText = Resources.ThisIsAReadingParameter9;
                        break;
                    case DifferenceDescriptionTypes.RawValuesAreDifferent10:
                        takeoverShow = true; // takeover possible
                        takeoverDisable = false;
                        infoIconShow = false;
                        equal = false;
                        differenceText = Resources.RawValuesAreDifferent10;
                        break;

                    case DifferenceDescriptionTypes.ValuesAreDifferentDifferenceIsLessThanAccuracyOfDisplay11:
                        takeoverShow = true; // takeover possible
                        takeoverDisable = false;
                        infoIconShow = false;
                        equal = false;
                        differenceText = Resources.ValuesAreDifferentDifferenceIsLessThanAccuracyOfDisplay11;
                        break;

                    // Covers Unknown, for example a reference that does not fit the device but has
                    // the same text; the row then reads as equal with no takeover shown.
                    default:
                        takeoverShow = false;
                        takeoverDisable = false;
                        infoIconShow = false;
                        equal = true;
                        differenceText = string.Empty;
                        break;
                }

                // Write access overrides the switch result: for a read-only actual parameter the
                // takeover is hidden and the text is replaced by the reading-parameter
                // description, whatever case was chosen. An ActualValue whose Parameter is null
                // throws here and ends in the catch block.
                if (ActualValue != null)
                {
                    if (!ActualValue.Parameter.Attributes.HasWriteAccess())
                    {
                        takeoverShow = false;
                        writableParameter = false;
                        differenceText = Resources.DescReadingParameter;
                    }
                    else
                    {
                        writableParameter = true;
                    }
                }
                else if (ReferenceValue != null)
                {
                    if (!ReferenceValue.Parameter.Attributes.HasWriteAccess())
                    {
                        takeoverShow = false;
                        writableParameter = false;
                    }
                    else
                    {
                        writableParameter = true;
                    }
                }
            }
            catch (Exception exception)
            {
                tracing.Exception(exception.Message, exception);

                takeoverDisable = true;
                infoIconShow = false;
                writableParameter = false;
                equal = false;
            }

            // In view only mode we do not allow takeovers
            if (ViewOnly)
            {
                takeoverShow = false;
                writableParameter = false;
            }
        }

        /// <summary>
        /// Makes sure the comparison has run before wrapping this object in a new Row that points
        /// back to it.
        /// </summary>
        public Row GetRow()
        {
            if (!init)
            {
                Compare();
            }
            
            Row row = new Row();
            row.CompareParameterSet = this;
            return row;
        }
    }
}
