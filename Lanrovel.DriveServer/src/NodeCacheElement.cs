/*
 * Pairs a cached value with the time it was last updated.
 */
using System;

namespace Lanrovel.DriveServer
{
    public class NodeCacheElement
    {
        public DateTime LastUpdate { get; set; }
        public object Value { get; set; }
    }
}
