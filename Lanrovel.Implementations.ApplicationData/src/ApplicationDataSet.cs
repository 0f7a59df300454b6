/*
 * Keeps an ordered set of application data files, with each file held in two places that must stay
 * in step: a list that keeps the order files were added in, and a hashtable keyed by each file's
 * full file name for lookups and removal by name. Adding writes to the table first and only
 * touches the list if that succeeds, so a file name occurs at most once in the set. Type queries
 * walk the list in insertion order and take the first match. Extendable asks every member file
 * whether anything can still be added to this set.
 */
namespace Lanrovel.Implementations.ApplicationData
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.ApplicationData;
    using System.Collections;
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// Class with all utilities to manipulate ApplicationData sets
    /// </summary>
    public class ApplicationDataSet : IApplicationDataSet
    {
        /// <summary>
        /// Holds the files in the order they were added; this is what Content exposes and what the
        /// type queries search.
        /// </summary>
        private readonly IList<IApplicationDataFile> content = new List<IApplicationDataFile>();
        /// <summary>
        /// Maps FullFileName to the file object; it rejects duplicate and null names, which is how
        /// the set keeps names unique.
        /// </summary>
        private readonly Hashtable management = new Hashtable();

        public ApplicationDataSet()
        {
        }

        /// <summary>
        /// True only if every file in the set reports SomethingAddable for this set. An empty set
        /// gives true, and the first file that says no ends the loop.
        /// </summary>
        public bool Extendable
        {
            get
            {
                foreach (IApplicationDataFile adf in this.content)
                {
                    if (!adf.SomethingAddable(this))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Returns false and leaves the list unchanged when the hashtable refuses the entry. That
        /// happens for a null name (ArgumentNullException), a name already stored
        /// (ArgumentException), or a null file (NullReferenceException when reading its name).
        /// </summary>
        public bool AddDataFile(IApplicationDataFile applicationDataFile)
        {
            try
            {
                this.management.Add(applicationDataFile.FullFileName, applicationDataFile);
            }
            catch (ArgumentNullException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (NullReferenceException)
            {
                return false;
            }

            // Reached only after the name was stored, so the list gains no duplicates or unnamed
            // files.
            this.content.Add(applicationDataFile);

            return true;
        }

        /// <summary>
        /// A null name makes the hashtable throw ArgumentNullException, and the method returns
        /// false. For an unknown name, the indexer yields null and Remove does nothing, so the
        /// method still returns true.
        /// </summary>
        public bool RemoveDataFile(IApplicationDataFile applicationDataFile)
        {
            IApplicationDataFile storedDataFile = null;
            try
            {
                storedDataFile = this.management[applicationDataFile.FullFileName] as IApplicationDataFile;
                this.management.Remove(applicationDataFile.FullFileName);
            }
            catch (ArgumentNullException)
            {
                return false;
            }

            // List removal takes the instance stored under the same name, so a different object
            // with the same name still removes the stored file.
            this.content.Remove(storedDataFile ?? applicationDataFile);

            return true;
        }

        /// <summary>
        /// Returns false only for a null name. An unknown name removes nothing and still returns
        /// true.
        /// </summary>
        public bool RemoveDataFile(string applicationDataFileName)
        {
            IApplicationDataFile applicationDataFile = null;
            try
            {
                if (this.management.ContainsKey(applicationDataFileName))
                {
                    applicationDataFile = this.management[applicationDataFileName] as IApplicationDataFile;
                    this.management.Remove(applicationDataFileName);
                }
            }
            catch (ArgumentNullException)
            {
                return false;
            }

            if (applicationDataFile != null)
            {
                this.content.Remove(applicationDataFile);
            }

            return true;
        }

        /// <summary>
        /// Returns null when no file is stored under the name.
        /// </summary>
        public IApplicationDataFile GetDataFile(string applicationDataFileName)
        {
            IApplicationDataFile applicationDataFile = null;
            if (this.management.ContainsKey(applicationDataFileName))
            {
                applicationDataFile = this.management[applicationDataFileName] as IApplicationDataFile;
            }

            return applicationDataFile;
        }

        /// <summary>
        /// Each call wraps the internal list in a new read-only collection, so callers cannot add
        /// or remove through it.
        /// </summary>
        public Lanrovel.Engineering.IReadOnlyCollection<IApplicationDataFile> Content
        {
            get { return new ReadOnlyCollection<IApplicationDataFile>(this.content); }
        }

        /// <summary>
        /// Compares each file's DataType.Index and stops at the first match. An empty set gives
        /// false.
        /// </summary>
        public bool ContainsApplicationType(ApplicationIndexes index)
        {
            foreach (IApplicationDataFile adf in this.Content)
            {
                if (adf.DataType.Index == index)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the earliest added file of the requested type, or null if none has it.
        /// </summary>
        public IApplicationDataFile GetApplicationDataFile(ApplicationIndexes index)
        {
            IApplicationDataFile applicationDataFile = null;

            foreach (IApplicationDataFile adf in this.Content)
            {
                if (adf.DataType.Index == index)
                {
                    applicationDataFile = adf;
                    break;
                }
            }

            return applicationDataFile;
        }
    }
}
