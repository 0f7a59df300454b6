using System.Globalization;

namespace Lanrovel.Model.Motor
{
    /// <summary>
    /// Encapsulates a localized text item of a motor description of a motor with a certain name
    /// </summary>
    public class IndexTextItem
    {
        #region IndexTextItem constructor

        /// <summary>
        /// Constructor for IndexTextItem
        /// </summary>
        /// <param name="name">Name of the text item</param>
        /// <param name="culture">Language of the text item</param>
        /// <param name="text">Text of the text item</param>
        public IndexTextItem(string name, CultureInfo culture, string text)
        {
            // The arguments are stored unchecked, so any of them may be null and readers of Name,
            // Culture or Text must allow for that.
            Name = name;
            Culture = culture;
            Text = text;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Name of the IndexTextItem
        /// </summary>
        public string Name
        {
            // The private setter makes the item immutable after construction from outside the
            // class.
            get;
            private set;
        }

        /// <summary>
        /// Culture used with the text
        /// </summary>
        public CultureInfo Culture
        {
            get;
            private set;
        }

        /// <summary>
        /// Value of the text item
        /// </summary>
        public string Text
        {
            get;
            private set;
        }
        #endregion
    }
}
