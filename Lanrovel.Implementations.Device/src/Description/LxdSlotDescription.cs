/*
 * Wraps an LXDSlot as a slot description, optionally with a dynamic offset that overrides the
 * slot's own offset and fills the index placeholder in its name.
 */
using System;

using Lanrovel.Model.Device;

namespace Lanrovel.Implementations.Device.Description
{
    internal class LxdSlotDescription : ISlotDescription
    {
        /// <summary>
        /// -1 means no dynamic offset, so passing -1 to the second constructor acts like the first.
        /// </summary>
        private readonly int dynamicOffset = -1;

        public LxdSlotDescription(DorsaVo.LXDSlot lxdSlot)
        {
            LxdSlot = lxdSlot;
        }

        public LxdSlotDescription(DorsaVo.LXDSlot lxdSlot, int offset)
        {
            LxdSlot = lxdSlot;
            dynamicOffset = offset;
        }

        public DorsaVo.LXDSlot LxdSlot { get; private set; }

        public string Id
        {
            get
            {
                var slotIndexText = "";

                if (dynamicOffset != -1)
                {
                    // For SlotName "Slot%SlotIndex%" and offset 2 this gives "Slot[2]"; without an
                    // offset the placeholder is removed, giving "Slot".
                    slotIndexText = "[" + dynamicOffset + "]";
                }

                return LxdSlot.SlotName.Replace("%SlotIndex%", slotIndexText);
            }
        }

        public string SlotType
        {
            get
            {
                return LxdSlot.SlotType;
            }
        }

        public int Offset
        {
            get
            {
                if (dynamicOffset != -1)
                {
                    return dynamicOffset;
                }
                else
                {
                    return LxdSlot.Offset;
                }
            }
        }
    }
}
