/*
 * Models the tooling part of an LDA description document. A communication path, download commands
 * and monitors are its allowed children, CreateChild builds them from their element names, and the
 * properties filter the child list by type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElviLia.Model
{
    /// <summary>
    /// How the package is loaded: the communication path, the download commands and the monitors
    /// watched while loading.
    /// </summary>
    public class LDATooling : LDAElement
    {
        public const string ToolingElementName = "Tooling";

        public LDATooling(LDAElement parentLdaElement)
            : base(parentLdaElement, ToolingElementName)
        {
        }

        public LDATooling(LDAElement parentLdaElement, string elementName)
            : base(parentLdaElement, elementName)
        {
        }

        protected override bool IsAllowedChildType(Type typeOfChild)
        {
            // Monitors are checked with IsAssignableFrom, so any type derived from LDAMonitorBase
            // is accepted, not just one listed type.
            return typeOfChild == typeof(LDACommunicationPath) || typeOfChild == typeof(LDADownloadCommand) ||
                   typeof(LDAMonitorBase).IsAssignableFrom(typeOfChild);
        }

        internal override LDAElement CreateChild(string childElementName)
        {
            // By name, only the code monitor is created here; every other name, other monitor
            // kinds included, goes to the base CreateChild.
            switch (childElementName)
            {
                case LDACommunicationPath.CommunicationPathElementName:
                    return new LDACommunicationPath(this);
                case LDADownloadCommand.DownloadCommandElementName:
                    return new LDADownloadCommand(this);
                case LDACodeMonitor.CodeMonitorElementName:
                    return new LDACodeMonitor(this);
                default:
                    return base.CreateChild(childElementName);
            }
        }

        /// <summary>
        /// Null when the tooling has no communication path.
        /// </summary>
        public LDACommunicationPath CommunicationPath
        {
            get { return GetFirstChildWith(LDACommunicationPath.CommunicationPathElementName) as LDACommunicationPath; }
        }

        public ICollection<LDADownloadCommand> DownloadCommands
        {
            get { return ChildList.OfType<LDADownloadCommand>().ToList(); }
        }

        public ICollection<LDAMonitorBase> Monitors
        {
            // Filters by the base type, so every monitor kind appears, in child order, in a new
            // list.
            get { return ChildList.OfType<LDAMonitorBase>().ToList(); }
        }
    }
}
