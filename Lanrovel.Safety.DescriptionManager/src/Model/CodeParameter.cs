using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.DescriptionManager.Model
{
    /// <summary>
    /// Defines a <see cref="ICodeParameter"/>.
    /// </summary>
    internal class CodeParameter : ICodeParameter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CodeParameter"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="subCode">The sub code.</param>
        /// <param name="dataLength">Length of the data.</param>
        public CodeParameter(int code, int subCode, int dataLength)
        {
            // Values are stored unchecked; range checks happen only in the parser that builds this
            // object.
            Code = code;
            SubCode = subCode;
            DataLength = dataLength;
        }

        #region ICodeParameter Members

        /// <summary>
        /// Gets the code.
        /// </summary>
        /// <value>The code.</value>
        public int Code { get; private set; }

        /// <summary>
        /// Gets the sub code.
        /// </summary>
        /// <value>The sub code.</value>
        public int SubCode { get; private set; }

        /// <summary>
        /// Gets the length of the data.
        /// </summary>
        /// <value>The length of the data.</value>
        public int DataLength { get; private set; }

        #endregion ICodeParameter Members
    }
}
