namespace Lanrovel.Safety.ParameterManager
{
    using System;
    using System.ComponentModel.Composition;
    using Lanrovel.Safety.Common;
    using Lanrovel.Safety.Model;
    using Lanrovel.Safety.Services;

    /// <summary>
    /// Creates parameter values: from a value, from its text, or from the bytes the parameter
    /// coder encrypted it to. An encrypted value is kept encrypted and decrypted by the coder
    /// whenever it is read.
    /// </summary>
    [Export(typeof(IParameterValueFactory))]
    internal class ParameterValueFactory : IParameterValueFactory
    {
        [Import]
        internal Lazy<IParameterCoder> ParameterCoder { get; set; }

        public IParameterValue CreateParameterValue(ISafetyParameter parameter, object value)
        {
            return new ParameterValue(parameter, value, null);
        }

        /// <summary>Text that does not convert to the parameter's data type throws.</summary>
        public IParameterValue CreateParameterValue(ISafetyParameter parameter, string value)
        {
            return new ParameterValue(parameter, Converter.ConvertToObject(parameter.DataType, value), null);
        }

        public IParameterValue CreateParameterValue(ISafetyParameter parameter, byte[] value)
        {
            return new ParameterValue(parameter, null, () => this.ParameterCoder.Value.DecryptValue(parameter, value));
        }

        private class ParameterValue : IParameterValue
        {
            private readonly object value;
            private readonly Func<OperationResult<IParameterValue>> decrypt;

            public ParameterValue(ISafetyParameter parameter, object value, Func<OperationResult<IParameterValue>> decrypt)
            {
                this.Parameter = parameter;
                this.value = value;
                this.decrypt = decrypt;
            }

            public ISafetyParameter Parameter { get; private set; }

            /// <summary>An encrypted value that does not decrypt reads as null.</summary>
            public object Value
            {
                get
                {
                    if (this.decrypt == null)
                    {
                        return this.value;
                    }

                    var result = this.decrypt();
                    return result.Success ? result.ResultObject?.Value : null;
                }
            }

            public override string ToString() => this.Parameter?.Id + "=" + this.Value;
        }
    }
}
