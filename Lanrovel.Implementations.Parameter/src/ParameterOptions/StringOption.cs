/*
 * String option whose maximum length is taken at construction from the byte length of the
 * element's data type. ValidateValue rejects non-strings and longer inputs.
 */
using System;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using DorsaVo;

namespace Lanrovel.Implementations.Parameter.ParameterOptions
{
    internal class StringOption : ParameterOptionBase, IStringOption
    {
        #region Fields

        private readonly ITracing tracing;

        private readonly LXDElement lxdElement;

        #endregion

        #region Constructors

        public StringOption(IParameter parameter, LXDElement lxdElement) : base(parameter)
        {
            this.tracing = SystemManager.GetTracing(this);

            this.lxdElement = lxdElement;

            this.Initialize();
        }

        #endregion

        #region Private Methods

        private void Initialize()
        {
            try
            {
                LXDDataType lxdDataType = LXDServiceProvider.ResolveTemplateElement<LXDDataType>(this.lxdElement);
                this.Length = lxdDataType.GetByteLength();
            }
            catch (InvalidDataException)
            {
                // A data type whose byte length cannot be determined leaves the length effectively
                // unlimited.
                this.Length = int.MaxValue;
            }
        }

        #endregion

        #region ParameterOptionBase Implementation

        public override string ValidateValue(object value)
        {
            this.tracing.EnterMethod(value);

            // Here null throws instead of producing an error message.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            string errorMessage;
            // Any non-string value, even one that could be turned into text, gets WrongDataType.
            string stringValue = value as string;
            if (stringValue == null)
            {
                errorMessage = Resources.WrongDataType;
                this.tracing.LeaveMethod(errorMessage);
                return errorMessage;
            }

            // Compares the string's character count with Length, so an input exactly Length
            // characters long passes.
            if (stringValue.Length > this.Length)
            {
                errorMessage = Resources.InputTooLong;
                this.tracing.LeaveMethod(errorMessage);
                return errorMessage;
            }

            errorMessage = null;
            this.tracing.LeaveMethod(errorMessage);
            return errorMessage;
        }

        #endregion

        #region IStringOption Implementation

        public int Length { get; private set; }

        #endregion
    }
}
