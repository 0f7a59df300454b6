using System.Collections.Generic;

namespace DorsaVo
{
    /// <summary>
    /// Describes the WriteFirst-Element in an lxd-File. This defines the list of messages and
    /// codes to write first into a project file.
    /// </summary>
    public class LXDWriteFirst : LXDElement
    {
        #region Consts and Attribute-Names

        /// <summary>
        /// The name of the WriteFirst-Element in an LXD-File.
        /// </summary>
        public const string LXD_WRITEFIRST = "WriteFirst";

        /// <summary>
        /// Name of the Code child element containing a numeric code of the code table.
        /// </summary>
        public const string LXD_CODE = "Code";

        /// <summary>
        /// Name of the Number-Attribute containing a numerical value describing a code.
        /// @since v1.17.0
        /// </summary>
        public const string LXD_NUMBER = "Number";

        /// <summary>
        /// Name of the SubCode-Attribute containing a numerical value describing a code.
        /// </summary>
        public const string LXD_SUBCODE = "SubCode";

        #endregion

        #region Explicit / implicit lass lifecycle

        /// <summary>
        /// See also <see cref="LXDElement.IsAllowedChildType"/>.
        /// </summary>
        /// <param name="typeOfChild"></param>
        /// <returns></returns>
        protected override bool IsAllowedChildType(System.Type typeOfChild)
        {
            // Only code references may sit under WriteFirst; every other child type is refused.
            if (typeOfChild == typeof(LXDCodeRef))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates a non initialized instance of LXDWriteFirst.
        /// </summary>
        /// <param name="parentLXDElement">
        /// The parent element.<br/>
        /// Equivalent:<br/>
        /// If no superordinate lxd-element is used, <c>null</c> can be passed.
        /// </param>
        public LXDWriteFirst(LXDElement parentLXDElement)
            : base(parentLXDElement)
        {
            // The element name is fixed here so that writing always emits a WriteFirst tag,
            // whatever the parent is.
            this._elementName = LXD_WRITEFIRST;
        }

        #endregion

        #region Explicit / implicit interface implementations

        /// <summary>
        /// Creates a new Child element of a specified type.
        /// </summary>
        /// <param name="childElementName">The type of the new child.</param>
        /// <returns>A newly created LXDElement object.</returns>
        internal override LXDElement CreateChild(string childElementName)
        {
            LXDElement newChild;

            // A Code child becomes an LXDCodeRef; any other name falls back to the base class,
            // which decides what unknown names produce.
            if (childElementName == LXD_CODE)
            {
                newChild = new LXDCodeRef(this);
            }
            else
            {
                newChild = base.CreateChild(childElementName);
            }

            return newChild;
        }

        #endregion
        #region Properties

        /// <summary>
        /// A list of all LXDCodeRef of the WriteFirst element.
        /// </summary>
        public System.Collections.Generic.ICollection<LXDCodeRef> CodeRefs
        {
            get
            {
                // The result is a new list built on each call, so adding to or removing from it
                // does not change the child list of this element.
                List<LXDCodeRef> foundCodeRefs = new List<LXDCodeRef>(this._childList.Count);
                foreach (LXDElement child in this._childList)
                {
                    // Children that are not LXDCodeRef are skipped, so the count can be lower than
                    // the number of children.
                    LXDCodeRef codeRef = child as LXDCodeRef;
                    if (codeRef != null)
                    {
                        foundCodeRefs.Add(codeRef);
                    }
                }
                return foundCodeRefs;
            }
        }

        #endregion
    }
}
