/*
 * Caches results from reading and writing items and from fetching files, so that later lookups can
 * reuse them. Read and write results are keyed by the Id of the item definition in each result's
 * context object. File results are keyed by the device file name given by the caller. Each
 * dictionary is locked on its own, so reads, writes and files can be accessed concurrently from
 * different threads. A later store under the same key replaces the earlier entry.
 */
using Lanrovel.Engineering;
using Lanrovel.Engineering.Infrastructure.ProgressNotification;
using Lanrovel.Model.Communication;
using System.Collections.Generic;

namespace Lanrovel.Implementations.Communication
{
    internal class OnlineIdentificationCache
    {
        private readonly Dictionary<string, IResult<IItemDefinition, object>> readCache;
        private readonly Dictionary<string, IResult<IItemDefinition, bool>> writeCache;
        private readonly Dictionary<string, FileResult> fileResultCache;

        public OnlineIdentificationCache()
        {
            readCache = new Dictionary<string, IResult<IItemDefinition, object>>();
            writeCache = new Dictionary<string, IResult<IItemDefinition, bool>>();
            fileResultCache = new Dictionary<string, FileResult>();
        }

        /// <summary>
        /// True as soon as any cached read result has no error. False when the cache is empty or
        /// every entry failed.
        /// </summary>
        public bool HasSuccessfulReads
        {
            get
            {
                lock (readCache)
                {
                    foreach (var readResult in readCache.Values)
                        if (!readResult.HasError)
                            return true;
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns null for a null definition or an uncached Id, so callers cannot tell these two
        /// cases apart.
        /// </summary>
        public IResult<IItemDefinition, object> GetReadResult(IItemDefinition itemDefinition)
        {
            if (itemDefinition == null)
                return null;
            IResult<IItemDefinition, object> result;
            lock (readCache)
            {
                if (!readCache.TryGetValue(itemDefinition.Id, out result))
                    return null;
            }
            return result;
        }

        public IResult<IItemDefinition, bool> GetWriteResult(IItemDefinition itemDefinition)
        {
            if (itemDefinition == null)
                return null;
            IResult<IItemDefinition, bool> writeResultStreamResult;
            lock (writeCache)
            {
                if (!writeCache.TryGetValue(itemDefinition.Id, out writeResultStreamResult))
                    return null;
            }
            return writeResultStreamResult;
        }

        public void StoreReadResult(IResult<IItemDefinition, object> result)
        {
            // Overwrites any earlier result for the same Id. A null result or context object
            // throws before the cache is changed.
            lock (readCache) readCache[result.ContextObject.Id] = result;
        }

        public void StoreWriteResult(IResult<IItemDefinition, bool> result)
        {
            lock (writeCache) writeCache[result.ContextObject.Id] = result;
        }

        public FileResult GetFileStream(string deviceFileName)
        {
            FileResult fileResult;

            lock (fileResultCache)
            {
                // A null deviceFileName makes the dictionary throw ArgumentNullException rather
                // than return null.
                if (!fileResultCache.TryGetValue(deviceFileName, out fileResult))
                    return null;
            }

            return fileResult;
        }

        public void StoreFileStream(string deviceFileName, FileResult fileResult)
        {
            lock (fileResultCache) fileResultCache[deviceFileName] = fileResult;
        }
    }
}
