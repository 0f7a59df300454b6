/*
 * Download command element carrying a Name string attribute. The one-argument constructor names
 * the element DownloadCommand, while the other passes the given element name to the base
 * constructor.
 */
using System;

namespace ElviLia.Model
{
    public class LDADownloadCommand : LDAElement
    {
        public const String DownloadCommandElementName = "DownloadCommand";

        public const String NameAttributeName = "Name";

        public LDADownloadCommand(LDAElement parentLdaElement) : base(parentLdaElement)
        {
            ElementName = DownloadCommandElementName;
        }

        public LDADownloadCommand(LDAElement parentLdaElement, string name) : base(parentLdaElement, name)
        {
        }

        public string Name
        {
            get { return GetAttribute(NameAttributeName); }
            set { SetAttribute(NameAttributeName, value); }
        }
    }
}
