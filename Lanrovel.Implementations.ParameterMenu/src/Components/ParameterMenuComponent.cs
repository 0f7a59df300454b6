/*
 * Builds the parameter menu tree for a device and answers which parameters a chosen menu node
 * shows. GetParameterMenu calls CreateMenuDescription, which gathers an optional favorites node,
 * the device's own LXD submenus, one group per application submenu and one group per device
 * module. It sorts them by Index, wraps them in an unnamed root (optionally below an
 * all-parameters node) and prunes LXD nodes left with neither children nor parameters. The
 * device's IParameterMenuExtension strategy, if any, decides favorites, the extra root and whether
 * module and application menus are flattened to leaves or kept nested. GetParameters asks the node
 * itself and, when that yields nothing, gathers parameters from its whole subtree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ParameterMenu;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterMenu;
using Unity;
using Lanrovel.FunctionExtensions.ParameterMenu;

namespace Lanrovel.Implementations.ParameterMenu.Components
{
    [Component]
    [CLSCompliant(false)]
    public class ParameterMenuComponent : IParameterMenu
    {
        private readonly ITracing tracing;
        /// <summary>
        /// Orders menus by ascending Index and treats two entries as equal when either is null.
        /// List.Sort is not stable, so menus with the same Index may end up in any order relative
        /// to each other.
        /// </summary>
        internal class MenuComparer : IComparer<IMenuDescription>
        {
            #region IComparer<IMenuDescription> member

            public int Compare(IMenuDescription x, IMenuDescription y)
            {
                if (x != null && y != null)
                {
                    return x.Index.CompareTo(y.Index);
                }

                return 0;
            }

            #endregion
        }
        /// <summary>
        /// The comparer holds no state, so one shared instance serves every sort in this class.
        /// </summary>
        private static readonly MenuComparer menuComparer = new MenuComparer();

        public ParameterMenuComponent()
        {
            tracing = SystemManager.GetTracing(this);

            SystemManager.InjectServices(this);
        }

        [Dependency]
        public IDeviceModuleManager DeviceModuleManager { get; set; }

        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager { get; set; }

        [Dependency]
        public IApplicationManager ApplicationManager { get; set; }

        #region IParameterMenu

        /// <summary>
        /// Tracing starts before the null check, so a null device is traced and then rejected. Each
        /// call builds a new menu tree; nothing is cached between calls.
        /// </summary>
        public IMenuDescription GetParameterMenu(IDevice device)
        {
            tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            var menu = CreateMenuDescription(device);
            tracing.LeaveService(menu);
            return menu;
        }

        public ReadOnlyCollection<IParameter> GetParameters(IDevice device, IMenuDescription menuDescription)
        {
            tracing.EnterService(device, menuDescription);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            if (menuDescription == null)
            {
                throw new ArgumentNullException("menuDescription");
            }
            
            // Only MenuDescriptionBase nodes can answer; any other IMenuDescription implementation
            // makes this cast throw InvalidCastException.
            var parameters = ((MenuDescriptionBase)menuDescription).GetParameters(device);

            // Nodes with no parameters of their own, such as the root and the module and
            // application groups, fall back to the union of their whole subtree. Example: two
            // leaves giving A,B and B,C yield A, B and C once each, keyed by parameter id.
            if (parameters == null || parameters.Count == 0)
            {
                // All Parametermenue (0. Index aller besitzer)
                var parametersDict = new Dictionary<ParameterId, IParameter>();
                CollectParameters(device, menuDescription, parametersDict);
                parameters = parametersDict.Values;
            }

            tracing.LeaveService(parameters);
            return new ReadOnlyCollection<IParameter>(parameters);
        }

        #endregion IParameterMenu

        private IMenuDescription CreateMenuDescription(IDevice device)
        {
            tracing.EnterMethod(device);

            // Without a menu extension strategy for the device there is no favorites node and no
            // extra all-parameters root, and module and application menus are flattened to their
            // leaves.
            var isIpsDevice = false;
            var rootNodeRequired = false;
            var subMenuJalousieOptimized = true;
            IParameterMenuExtension menuExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterMenuExtension>(device);
            if (menuExtension != null)
            {
                isIpsDevice = menuExtension.IsIpsDevice;
                rootNodeRequired = menuExtension.RootNodeRequired;
                subMenuJalousieOptimized = menuExtension.SubMenuJalousieOptimized;
            }

            var menuDescriptions = new List<IMenuDescription>();
            if (isIpsDevice)
            {
                // The favorites node has Index 0, so the final sort places it ahead of any entry
                // with a higher index.
                menuDescriptions.Add(new IpsFavoritesMenuDescription());
            }

            var lxd = LxdDescriptionManager.GetLxd(device);
            if (lxd != null && lxd.Menu != null)
            {
                // The device's own LXD menu keeps its full nesting and offset 0 regardless of
                // subMenuJalousieOptimized, and a node is kept only if it or a descendant
                // references parameters.
                var subMenuDescriptions = CreateSubMenuDescriptions(lxd.Menu.SubMenus, 0);
                menuDescriptions.AddRange(subMenuDescriptions);
            }

            var application = ApplicationManager.GetApplication(device);
            if (application != null)
            {
                var applicationMenu = LxdDescriptionManager.GetLxd(application).Menu;
                if (applicationMenu != null)
                {
                    // Each top-level application submenu becomes one group that keeps that
                    // submenu's localized name and Index; only its descendants are collected, with
                    // offset 0.
                    foreach (var lxdSubMenu in applicationMenu.SubMenus)
                    {
                        var leafs = new List<IMenuDescription>();
                        if (subMenuJalousieOptimized)
                        {
                            CollectMenuLeafs(leafs, lxdSubMenu.SubMenus, 0);
                        }
                        else
                        {
                            CollectMenuWithoutLeafs(leafs, lxdSubMenu.SubMenus, 0);
                        }
                        leafs.Sort(menuComparer);
                        var emptyMenuDescription = new EmptyMenuDescription(lxdSubMenu.NameElement.GetLocalizedCDATA(CultureSettings.Language), lxdSubMenu.Index, new ReadOnlyCollection<IMenuDescription>(leafs));
                        menuDescriptions.Add(emptyMenuDescription);
                    }
                }
            }

            // 1. Index fuer Geräte-Module
            var maximumUsedIndex = GetMaximumUsedIndex(menuDescriptions) + 1;

            // Module groups are numbered after the highest index used so far, in the order the
            // modules are returned. Example: with entries at Index 0, 3 and 5, the first module
            // with a menu gets 6 and the next gets 7; modules without a menu use no number.
            foreach (var deviceModule in DeviceModuleManager.GetDeviceModules(device))
            {
                var menu = LxdDescriptionManager.GetLxd(deviceModule).Menu;
                if (menu != null)
                {
                    var offset = 0;
                    // A module in a slot has its slot's offset added to the code numbers of its
                    // menu entries; without a slot the offset stays 0.
                    var slot = DeviceModuleManager.GetSlot(deviceModule);
                    if (slot != null)
                    {
                        offset = slot.Offset;
                    }

                    var leafs = new List<IMenuDescription>();
                    if (subMenuJalousieOptimized)
                    {
                        CollectMenuLeafs(leafs, menu.SubMenus, offset);
                    }
                    else
                    {
                        CollectMenuWithoutLeafs(leafs, menu.SubMenus, offset);
                    }
                    leafs.Sort(menuComparer);
                    var emptyMenuDescription = new EmptyMenuDescription(deviceModule.DisplayName, maximumUsedIndex++, new ReadOnlyCollection<IMenuDescription>(leafs));
                    menuDescriptions.Add(emptyMenuDescription);
                }
            }

            // This sort sets the final top-level order; module groups already follow the others
            // because their indices were chosen higher.
            menuDescriptions.Sort(menuComparer);
            MenuDescriptionBase menuDescription;

            // With a required root, the sorted menus hang below an AllParametersMenuDescription,
            // which is the only child of an unnamed root with Index 0.
            if (rootNodeRequired)
            {
                // mit allen Parametern
                var allParametersMenuDescription = new AllParametersMenuDescription(new ReadOnlyCollection<IMenuDescription>(menuDescriptions));

                // leerer 'root'
                menuDescription = new EmptyMenuDescription(null, 0, new ReadOnlyCollection<IMenuDescription>(new IMenuDescription[] { allParametersMenuDescription }));
            }
            else
            {
                menuDescription = new EmptyMenuDescription(null, 0, new ReadOnlyCollection<IMenuDescription>(menuDescriptions));
            }

            // Pruning visits and recurses into LxdMenuDescription children only;
            // EmptyMenuDescription, favorites and all-parameters nodes, and everything below them,
            // are left as built.
            RemoveEmptyEntries(menuDescription, device);

            tracing.LeaveMethod(menuDescription);
            return menuDescription;
        }

        /// <summary>
        /// Builds the kept nodes of one level, recursing into children first. A submenu passes the
        /// first test if it has references or any children, but stays only if it has references or
        /// at least one child survived. Example: a submenu whose only child has neither references
        /// nor children is dropped, since that child is dropped first.
        /// </summary>
        private ReadOnlyCollection<IMenuDescription> CreateSubMenuDescriptions(IEnumerable<LXDSubMenu> lxdSubMenus, int offset)
        {
            tracing.EnterMethod(lxdSubMenus, offset);

            var menuDescriptions = new List<IMenuDescription>();
            if (lxdSubMenus != null)
            {
                foreach (var lxdSubMenu in lxdSubMenus)
                {
                    // Wenn das Menü Parameter oder ein Submenü mit Parametern beinhaltet
                    // dann anzeigen.
                    if (HasParameterReferences(lxdSubMenu) || ((lxdSubMenu.SubMenus != null) && lxdSubMenu.SubMenus.Count != 0))
                    {
                        // Erstellt unterliegende Submenüs für das aktuelle Menü
                        var lxdMenuDescription = new LxdMenuDescription(lxdSubMenu, CreateSubMenuDescriptions(lxdSubMenu.SubMenus, offset), offset);

                        //z.B: Ia Extern Sollwert Scaling Start > Submenü ist hinzugefügt worden
                        //Der Grund ist, dass im Submenü Array drin ist, jedoch kein Parameter drin.
                        if ((0 < lxdMenuDescription.SubMenus.Count) || (HasParameterReferences(lxdSubMenu)))
                        {
                            menuDescriptions.Add(lxdMenuDescription);
                        }
                    }
                }
            }

            // Siblings are returned ordered by Index.
            menuDescriptions.Sort(menuComparer);
            tracing.LeaveMethod(menuDescriptions);
            return new ReadOnlyCollection<IMenuDescription>(menuDescriptions);
        }

        /// <summary>
        /// Flattens a subtree to its leaves: a submenu with children contributes only what its
        /// descendants yield, and its own references are not used; a childless submenu with
        /// references becomes a node without children. Example: A with codes containing B with
        /// codes yields only B.
        /// </summary>
        private static void CollectMenuLeafs(ICollection<IMenuDescription> leafs, IEnumerable<LXDSubMenu> lxdSubMenus, int offset)
        {
            if (lxdSubMenus == null)
            {
                return;
            }

            foreach (var lxdSubMenu in lxdSubMenus)
            {
                // Am Ende des 'Baumes' oder Blatt des Baumes muss der Einspungspunkt bestehen, in diesem Fall das Parametermenü
                if (lxdSubMenu.SubMenus != null && 0 < lxdSubMenu.SubMenus.Count)
                {
                    // es gibt Submenüs, diese werden hier bearbeitet
                    CollectMenuLeafs(leafs, lxdSubMenu.SubMenus, offset);
                }
                else if (HasParameterReferences(lxdSubMenu))
                {
                    //es sind keine Submenüs mehr vorhanden, deswegen soll das LxdMenuDescription Objekt erstellt werden.
                    leafs.Add(new LxdMenuDescription(lxdSubMenu, new ReadOnlyCollection<IMenuDescription>(Array.Empty<IMenuDescription>()), offset));
                }
            }
        }

        /// <summary>
        /// Keeps the nesting: each qualifying submenu becomes a node and its descendants are
        /// attached in file order through CollectSubMenu. Unlike CreateSubMenuDescriptions, a node
        /// is kept even when none of its children qualify, and children are not sorted by Index.
        /// </summary>
        private static void CollectMenuWithoutLeafs(ICollection<IMenuDescription> leafs, IEnumerable<LXDSubMenu> lxdSubMenus, int offset)
        {
            if (lxdSubMenus == null)
            {
                return;
            }

            foreach (var lxdSubMenu in lxdSubMenus)
            {
                // Wenn das Menü Parameter oder ein Submenü mit Parametern beinhaltet
                // dann anzeigen.
                if (HasParameterReferences(lxdSubMenu) ||
                    (lxdSubMenu.SubMenus != null && 0 < lxdSubMenu.SubMenus.Count))
                {
                    var menuDescription = new LxdMenuDescription(lxdSubMenu, new ReadOnlyCollection<IMenuDescription>(Array.Empty<IMenuDescription>()), offset);

                    if (lxdSubMenu.SubMenus != null && 0 < lxdSubMenu.SubMenus.Count)
                    {
                        foreach (var subMenu in lxdSubMenu.SubMenus)
                        {
                            CollectSubMenu(subMenu, menuDescription);
                        }
                    }

                    leafs.Add(menuDescription);
                }
            }
        }

        private static void CollectSubMenu(LXDSubMenu lxdSubMenu, LxdMenuDescription subMenuDescription)
        {
            // Nested submenus take the slot offset of their parent, as in the flattened layout.
            if (HasParameterReferences(lxdSubMenu) || ((lxdSubMenu.SubMenus != null) && 0 < lxdSubMenu.SubMenus.Count))
            {
                var menuDescription = new LxdMenuDescription(lxdSubMenu, new ReadOnlyCollection<IMenuDescription>(Array.Empty<IMenuDescription>()), subMenuDescription.Offset);

                if (lxdSubMenu.SubMenus != null && 0 < lxdSubMenu.SubMenus.Count)
                {
                    foreach(var subMenu in lxdSubMenu.SubMenus)
                    {
                        // Grandchildren are attached to the new node before that node is added to
                        // its parent.
                        CollectSubMenu(subMenu, menuDescription);
                    }
                }

                // Children are appended in file order; skipped submenus leave no gap.
                subMenuDescription.AddSubMenu(menuDescription);
            }
        }

        /// <summary>
        /// Starts at -1, so with no entries the first module group gets Index 0.
        /// </summary>
        private static int GetMaximumUsedIndex(IEnumerable<IMenuDescription> menuDescriptions)
        {
            var result = -1;

            foreach (var menu in menuDescriptions)
            {
                result = Math.Max(result, menu.Index);
            }

            return result;
        }

        /// <summary>
        /// A null reference list counts the same as an empty one; any one of the four lists being
        /// non-empty is enough.
        /// </summary>
        private static bool HasParameterReferences(LXDSubMenu lxdSubMenu)
        {
            if (((lxdSubMenu.CodeRanges != null) && (lxdSubMenu.CodeRanges.Count > 0)) ||
                ((lxdSubMenu.Codes != null) && (lxdSubMenu.Codes.Count > 0)) ||
                ((lxdSubMenu.ObjectRanges != null) && (lxdSubMenu.ObjectRanges.Count > 0)) ||
                ((lxdSubMenu.Objects != null) && (lxdSubMenu.Objects.Count > 0)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Depth-first: each child's own subtree is pruned before the child is tested, so a node
        /// whose children were all empty becomes empty itself and is removed in the same pass.
        /// </summary>
        private void RemoveEmptyEntries(MenuDescriptionBase menuDescription, IDevice device)
        {
            var menusToRemove = new List<LxdMenuDescription>();

            foreach (var subMenu in menuDescription.SubMenus)
            {
                var lxdSubMenu = subMenu as LxdMenuDescription;
                if (lxdSubMenu != null)
                {
                    // erst in den Ästen nachsehen, evtl. wird dann der aktuell behandelte Ast schon leer
                    RemoveEmptyEntries(lxdSubMenu, device);
                    if (IsEmpty(lxdSubMenu, device))
                    {
                        menusToRemove.Add(lxdSubMenu);
                    }
                }
            }

            // Removals run after the loop, which has gone over the child collection as it was when
            // the loop began.
            foreach (var emptyMenu in menusToRemove)
            {
                menuDescription.RemoveSubMenu(emptyMenu);
            }
        }

        /// <summary>
        /// A node with any remaining child is never empty. A childless node is asked for its
        /// parameters, which queries the device's parameter managers, and counts as empty when it
        /// gets null or none.
        /// </summary>
        private bool IsEmpty(LxdMenuDescription lxdMenuDescription, IDevice device)
        {
            if (lxdMenuDescription.SubMenus.Count > 0)
            {
                return false;
            }

            var parameters = lxdMenuDescription.GetParameters(device);

            if (parameters == null)
            {
                return true;
            }

            if (parameters.Count == 0)
            {
                return true;
            }

            return false;
        }

        private void CollectParameters(IDevice device, IMenuDescription menuDescription, Dictionary<ParameterId, IParameter> parameters)
        {
            // Later duplicates overwrite earlier ones by id, so each parameter appears once. A menu whose parameters
            // cannot be read (null) adds none.
            foreach (var parameter in ((MenuDescriptionBase)menuDescription).GetParameters(device) ?? new List<IParameter>())
            {
                parameters[parameter.Id] = parameter;
            }

            // Recursion covers the whole subtree depth-first, adding each node's parameters before
            // those of its children.
            if (menuDescription.SubMenus != null)
            {
                foreach (var subMenu in menuDescription.SubMenus)
                {
                    CollectParameters(device, subMenu, parameters);
                }
            }
        }
    }
}
