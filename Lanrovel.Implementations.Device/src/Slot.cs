/*
 * Wraps a slot element, optionally as one numbered instance of a multiple slot. Its display name,
 * Id and offset are derived from the element and that instance index.
 */
using System;
using System.Globalization;
using Lanrovel.Engineering;
using DorsaVo;
using Lanrovel.Model.Device;

namespace Lanrovel.Implementations.Device
{
    internal class Slot : ISlot
    {
        private readonly LXDSlot lxdSlot;
        /// <summary>
        /// -1 marks a single slot. Any other value is the instance index, which also replaces the
        /// element's offset.
        /// </summary>
        private readonly int dynamicOffset = -1;

        public Slot(LXDSlot lxdSlot)
        {
            this.lxdSlot = lxdSlot;
        }

        public Slot(LXDSlot lxdSlot, int offset)
        {
            this.lxdSlot = lxdSlot;
            this.dynamicOffset = offset;
        }

        public string DisplayName
        {
            get {
                string indexString ="";
                if (dynamicOffset != -1)
                {
                    // Formats the index as two digits, so index 3 becomes 03 in place of
                    // %SlotIndex%; for a single slot the placeholder is removed.
                    indexString = dynamicOffset.ToString("D2", CultureInfo.InvariantCulture);
                }
                return lxdSlot.NameElement.GetLocalizedCDATA(CultureSettings.Language).Replace("%SlotIndex%", indexString);
            }
        }

        public string Id
        {
            get {
                string indexString ="";
                if (dynamicOffset != -1)
                {
                    // The Id uses the bracketed index, e.g. [3], so instances of one slot element
                    // get distinct Ids.
                    indexString = "["+dynamicOffset.ToString()+"]";
                }
                return lxdSlot.SlotName.Replace("%SlotIndex%", indexString);
            }
        }

        public string Type
        {
            get { return lxdSlot.SlotType; }
        }

        public int Offset
        {
            get {
                if (dynamicOffset!=-1)
                {
                    return this.dynamicOffset;
                }

                return this.lxdSlot.Offset; }
        }

        public IDevice Device { get; set; }

        public IDeviceModule AssignedDeviceModule { get; set; }
        public LXDSlot Description
        {
            get { return this.lxdSlot;}
        }
    }
}
