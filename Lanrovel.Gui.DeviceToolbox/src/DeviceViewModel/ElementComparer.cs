/*
 * Orders tree elements for sorted views: unidentified devices last, folders before devices,
 * folders by Text, and devices by Text then DeviceType, all case-insensitive ordinal. For folder
 * "b", device "a" and an unidentified device, the order is folder "b", device "a", then the
 * unidentified device.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Lanrovel.Gui.DeviceToolbox.DeviceViewModel
{
    internal class ElementComparer : IComparer
    {
        public int Compare(object element1, object element2)
        {
            // List unidentified devices always last
            if (element1 is UnidentifiedDevice)
            {
                // Two unidentified devices compare as equal, so their Text plays no part here.
                return element2 is UnidentifiedDevice ? 0 : 1;
            }

            // List unidentified devices always last
            if (element2 is UnidentifiedDevice)
            {
                return -1;
            }

            var folder1 = element1 as Folder;
            var folder2 = element2 as Folder;
            var device1 = element1 as Device;
            var device2 = element2 as Device;

            if (folder1 != null && folder2 != null)
            {
                return string.Compare(folder1.Text, folder2.Text, StringComparison.OrdinalIgnoreCase);
            }

            if (device1 != null && device2 != null)
            {
                var nameResult = string.Compare(device1.Text, device2.Text, StringComparison.OrdinalIgnoreCase);
                if (nameResult != 0)
                {
                    return nameResult;
                }
                return string.Compare(device1.DeviceType, device2.DeviceType, StringComparison.OrdinalIgnoreCase);
            }
            if (folder1 != null)
            {
                return -1;
            }
            if (folder2 != null)
            {
                return 1;
            }

            // Any other pair, such as two elements that are neither folders nor devices, counts as
            // equal.
            return 0;
        }
    }
}
