using System;
using System.ComponentModel.Composition;
using System.Security.Cryptography;

using Lanrovel.Safety.Common;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;

namespace Lanrovel.Safety.ParameterCoder
{
    /// <summary>
    /// Provides encoding and decoding for safety parameter values.
    /// </summary>
    [Export(typeof(IParameterCoder))]
    class ParameterCoder : IParameterCoder, IDisposable
    {
        #region Fields

        private readonly RSACryptoServiceProvider cryptoServiceProvider;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the parameter value factory.
        /// </summary>
        [Import]
        internal IParameterValueFactory ParameterValueFactory { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterCoder"/> class.
        /// </summary>
        public ParameterCoder()
        {
            // A fresh provider generates its own random key pair on first use, held only by this
            // instance; values are decryptable only through the same instance that encrypted them.
            this.cryptoServiceProvider = new RSACryptoServiceProvider();
        }

        #endregion

        #region IParameterCoder Implementation

        /// <summary>
        /// Encrypt a safety parameter value.
        /// </summary>
        /// <param name="parameter">Parameter containing value to encrypt.</param>
        /// <param name="value">Raw parameter value to encrypt.</param>
        /// <returns>An <see cref="OperationResult"/> containing the encrypted value.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="parameter"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException"><paramref name="parameter"/> does not have data type specified or
        /// <paramref name="value"/> cannot be converted into a type specified by <paramref name="parameter"/>.</exception>
        public OperationResult<IParameterValue> EncryptValue(ISafetyParameter parameter, object value)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            // Every overload rejects None before any conversion, since the converter needs a
            // concrete type to build or read bytes.
            if (parameter.DataType == ParameterDataType.None)
            {
                throw new ArgumentException("Parameter data type has to be specified.");
            }

            // A null value is allowed and skips the conversion check, because null is passed
            // through unencrypted below.
            if (value != null && !Converter.CanConvert(parameter.DataType, value))
            {
                throw new ArgumentException("Value can not be converted into specified data type.");
            }

            OperationResult<IParameterValue> result;
            if (value != null)
            {
                var byteValue = Converter.ConvertToByteArray(parameter.DataType, value);

                try
                {
                    // The true flag selects OAEP padding. RSA encrypts only a single block, so the
                    // byte form must fit the key size less the padding overhead; a longer value
                    // raises a CryptographicException and comes back as an unsuccessful result.
                    var encryptedValue = this.cryptoServiceProvider.Encrypt(byteValue, true);
                    var paramValue = this.ParameterValueFactory.CreateParameterValue(parameter, encryptedValue);

                    result = new OperationResult<IParameterValue>(true, paramValue);
                }
                catch (CryptographicException exc)
                {
                    // The message goes into the result and the exception is kept as
                    // InnerException, so callers can report the crypto failure without a throw.
                    result = new OperationResult<IParameterValue>(false, null, exc.Message)
                    {
                        InnerException = exc,
                    };
                }
            }
            else
            {
                // Null input yields a successful result with no value, so callers must not treat a
                // null payload as an error.
                result = new OperationResult<IParameterValue>(true, null);
            }

            return result;
        }

        /// <summary>
        /// Encrypt a safety parameter value.
        /// </summary>
        /// <param name="parameter">Parameter containing value to encrypt.</param>
        /// <param name="value">Raw parameter value to encrypt, must be convertible to parameter type.</param>
        /// <returns>An <see cref="OperationResult"/> containing the encrypted value.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="parameter"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException"><paramref name="parameter"/>  does not have data type specified or
        /// <paramref name="value"/> cannot be converted into a type specified by <paramref name="parameter"/>.</exception>
        public OperationResult<IParameterValue> EncryptValue(ISafetyParameter parameter, string value)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            if (parameter.DataType == ParameterDataType.None)
            {
                throw new ArgumentException("Parameter data type has to be specified.");
            }

            OperationResult<IParameterValue> result;
            if (value != null)
            {
                // Text is checked here, inside the null branch, because null text is passed
                // through as a successful empty result.
                if (!Converter.CanConvert(parameter.DataType, value))
                {
                    throw new ArgumentException("Value cannot be converted into specified data type.");
                }

                var paramValue = this.ParameterValueFactory.CreateParameterValue(parameter, value);

                // The text is first turned into a typed value by the factory, then passed on as an
                // object so that the object overload runs the binary conversion and encryption;
                // the cast is what selects that overload.
                result = this.EncryptValue(parameter, (object)paramValue.Value);
            }
            else
            {
                result = new OperationResult<IParameterValue>(true, null);
            }

            return result;
        }

        /// <summary>
        /// Decrypt a safety parameter value.
        /// </summary>
        /// <param name="parameter">Parameter containing value to decrypt.</param>
        /// <param name="value">Encrypted parameter value to decrypt.</param>
        /// <returns>An <see cref="OperationResult"/> containing the decrypted value.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="parameter"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException"><paramref name="parameter"/>  does not have data type specified.</exception>
        public OperationResult<IParameterValue> DecryptValue(ISafetyParameter parameter, byte[] value)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            if (parameter.DataType == ParameterDataType.None)
            {
                throw new ArgumentException("Parameter data type has to be specified.");
            }

            OperationResult<IParameterValue> result;
            if (value != null)
            {
                try
                {
                    // Decrypt must use the same OAEP flag as Encrypt, otherwise padding checks
                    // fail and the data is reported as a failed result.
                    var decryptedValue = this.cryptoServiceProvider.Decrypt(value, true);
                    // Only CryptographicException is caught, so a failure in conversion or in the
                    // factory is thrown to the caller instead of being returned as a result.
                    var decodedValue = Converter.ConvertToObject(parameter.DataType, decryptedValue);
                    var paramValue = this.ParameterValueFactory.CreateParameterValue(parameter, decodedValue);

                    result = new OperationResult<IParameterValue>(true, paramValue);
                }
                catch (CryptographicException exc)
                {
                    result = new OperationResult<IParameterValue>(false, null, exc.Message)
                    {
                        InnerException = exc,
                    };
                }
            }
            else
            {
                // A null encrypted value decrypts to a successful result with no value, mirroring
                // EncryptValue.
                result = new OperationResult<IParameterValue>(true, null);
            }

            return result;
        }

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Suppressing finalization keeps Dispose(false) from running after the provider has
            // already been released.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing"><see langword="true"/> if explicit disposal is being performed, <see langword="false"/> otherwise.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The provider is released only on explicit disposal; the finalizer path leaves it to
            // its own cleanup.
            if (disposing && this.cryptoServiceProvider != null)
            {
                this.cryptoServiceProvider.Dispose();
            }
        }

        #endregion
    }
}
