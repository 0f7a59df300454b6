using System.Collections.Generic;

namespace Lanrovel.DriveServer
{
    /// <summary>
    /// Publically and system wide consistent identification of parameter menu structure and its selectable parameters.
    /// </summary>
    public class MenuContent
    {
        /// <summary>
        /// The tree is linked in both directions: Parent holds the parent's identifier string,
        /// while SubMenus holds child objects.
        /// </summary>
        public MenuContent(string menuName, IList<string> parameterHandle, string parent, IList<MenuContent> children, bool isIpsDevice)
        {
            Parent = parent;
            SubMenus = children;
            MenuName = menuName;
            MenuItemHandles = parameterHandle;
            IsIpsDevice = isIpsDevice;
        }

        /// <summary>
        /// Fixed identifier used as the Parent value for top-level menus, so it must stay the same
        /// across the whole system.
        /// </summary>
        public const string Root = "{A6DDEFDA-2068-4955-8013-63A0DB54D8AC}";
        /// <summary>
        /// Unique identification of parent parameter menu entry.
        /// </summary>
        public string Parent { get; set; }

        /// <summary>
        /// List of all subordinated parameter menus.
        /// </summary>
        public IList<MenuContent> SubMenus { get; set; }

        /// <summary>
        /// List of all subordinated parameter menu entries. 
        /// </summary>
        public IList<string> MenuItemHandles { get; set; }

        /// <summary>
        /// Parameter menu name as displayed by the engineering software.
        /// </summary>
        public string MenuName { get; set; }

        /// <summary>
        /// Is device a part of IPS device. If device is a part of IPS device it's not offered as OPC UA Serverinstance and will not manage/ permit/ restrict its own Opc client connections.
        /// </summary>
        public bool IsIpsDevice { get; internal set; } = false;
    }
}
