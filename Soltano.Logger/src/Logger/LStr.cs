namespace Soltano.Logger
{
    #region using

    using System.Text;

    #endregion

    /// <summary>
    /// string class to process continuous appending strings 
    /// </summary>
    public class LStr
    {
        #region fields

        private readonly StringBuilder _sb;

        #endregion

        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="str">string to be assigned for processing</param>
        public LStr(string str = "")
        {
            // Passing null starts the builder empty, because StringBuilder treats a null initial
            // string as empty.
            _sb = new StringBuilder(str);
        }

        #endregion

        #region public methods

        /// <summary>
        /// add one string with a leading delimiter
        /// </summary>
        /// <param name="str">string to be appended</param>
        /// <param name="leadingDelimiter">delimiter which is prepended before the string</param>
        /// <returns></returns>
        public LStr AppendLeadingDelimited(string str = "", string leadingDelimiter = ", ")
        {
            // The delimiter is written before the text even when the text is empty, so each call
            // adds at least the delimiter. Methods return this, so calls chain and change the same
            // instance.
            _sb.Append(leadingDelimiter).Append(str);
            return this;
        }

        /// <summary>
        /// add one string with a trailing delimiter
        /// </summary>
        /// <param name="str">string to be appended</param>
        /// <param name="trailingDelimiter">delimiter which is appended after the string</param>
        /// <returns></returns>
        public LStr AppendTrailingDelimited(string str = "", string trailingDelimiter = " ")
        {
            _sb.Append(str).Append(trailingDelimiter);
            return this;
        }

        /// <summary>
        /// add one string without delimiter
        /// </summary>
        /// <param name="str">string to be appended</param>
        /// <returns></returns>
        public LStr AppendText(string str = " ")
        {
            _sb.Append(str);
            return this;
        }

        /// <summary>
        /// string converter
        /// </summary>
        /// <param name="ls"></param>
        /// <returns></returns>   
        public static implicit operator string(LStr ls)
        {
            // A null LStr throws NullReferenceException on conversion rather than yielding a null
            // string.
            return ls._sb.ToString();
        }

        /// <summary>
        /// ToString override
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return _sb.ToString();
        }
        #endregion
    }
}
