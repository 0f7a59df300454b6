/*
 * A menu node backed by one LXD submenu: it takes its caption and sort index from that submenu
 * and, when asked, resolves the submenu's code ranges, single codes, object ranges and single
 * objects into the device's parameters. The offset given at construction shifts code numbers and
 * single object indices, so a module's menu points at that module's parameters. The parameter
 * managers are looked up on first use through lazy service injection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ParameterMenu;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Unity;

namespace Lanrovel.Implementations.ParameterMenu
{
    public class LxdMenuDescription : MenuDescriptionBase
    {
        private readonly ITracing tracing;
        private readonly LXDSubMenu lxdSubMenu;
        private ICodeParameterManager codeParameterManager;
        private IIndexParameterManager indexParameterManager;

        /// <summary>
        /// A null submenu leaves Text null and Index 0; a submenu without a NameElement leaves Text
        /// null but still sets Index.
        /// </summary>
        [CLSCompliant(false)]
        public LxdMenuDescription(LXDSubMenu lxdSubMenu, ReadOnlyCollection<IMenuDescription> subMenus, int offset)
            : base(subMenus)
        {
            tracing = SystemManager.GetTracing(this);

            this.lxdSubMenu = lxdSubMenu;
            Offset = offset;

            if (lxdSubMenu != null && lxdSubMenu.NameElement != null)
            {
                Text = lxdSubMenu.NameElement.GetLocalizedCDATA(CultureSettings.Language);
            }

            if (lxdSubMenu != null)
            {
                Index = lxdSubMenu.Index;
            }
        }

        /// <summary>
        /// When the field is still null, the getter calls InjectServices on this object and returns
        /// whatever the field then holds; if it stays null, the next read tries again.
        /// </summary>
        [Dependency]
        public ICodeParameterManager CodeParameterManager 
        {
            get
            {
                if (codeParameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return codeParameterManager;
            }
            set { codeParameterManager = value; }
        }

        /// <summary>
        /// Resolved the same way as CodeParameterManager.
        /// </summary>
        [Dependency]
        public IIndexParameterManager IndexParameterManager
        {
            get
            {
                if (indexParameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return indexParameterManager;
            }
            set { indexParameterManager = value; }
        }

        /// <summary>
        /// Set once by the constructor; GetParameters adds it to code numbers and single object
        /// indices, and CollectSubMenu passes it on to nested nodes.
        /// </summary>
        public int Offset
        {
            get;
            private set;
        }

        internal override ICollection<IParameter> GetParameters(IDevice device)
        {
            tracing.EnterMethod(device);

            // Result order: code range matches sorted by id, then single codes in list order, then
            // object range matches sorted by id, then single objects in list order; List.Contains
            // keeps a parameter from appearing twice.
            var parameters = new List<IParameter>();
            if (lxdSubMenu.CodeRanges.Count > 0)
            {
                var sortedCodeParameters = new SortedList<ParameterId, IParameter>();
                // Every code parameter of the device is tested against each range, with both
                // bounds shifted by Offset and inclusive. Example: range 100..199 with Offset 1000
                // matches codes 1100 through 1199.
                foreach (var codeParameter in CodeParameterManager.GetCodeParameters(device))
                {
                    foreach (var codeRange in lxdSubMenu.CodeRanges)
                    {
                        // A parameter matching two overlapping ranges is added only once; the
                        // Contains check guards against earlier groups, the ContainsKey check
                        // within this loop.
                        if (codeParameter.Code >= (codeRange.MinCodeNumber + Offset) &&  
                            codeParameter.Code <= (codeRange.MaxCodeNumber + Offset) && 
                            !parameters.Contains(codeParameter) &&
                            !sortedCodeParameters.ContainsKey(codeParameter.Id))
                        {
                            sortedCodeParameters.Add(codeParameter.Id, codeParameter);
                        }
                    }
                }

                parameters.AddRange(sortedCodeParameters.Values);
            }

            foreach (var codeRef in lxdSubMenu.Codes)
            {
                // The code number is shifted by Offset and the subcode is used as given; a
                // reference that resolves to null is skipped.
                var parameter = CodeParameterManager.GetCodeParameter(device, codeRef.Number + Offset, codeRef.SubCode);
                if (parameter != null && !parameters.Contains(parameter))
                {
                    parameters.Add(parameter);
                }
            }

            if (lxdSubMenu.ObjectRanges.Count > 0)
            {
                var sortedObjectParameters = new SortedList<ParameterId, IParameter>();
                // Every index parameter of the device is tested against each range with inclusive
                // bounds, and the matches are sorted by id.
                foreach (var indexParameter in IndexParameterManager.GetIndexParameters(device))
                {
                    foreach (var objectRange in lxdSubMenu.ObjectRanges)
                    {
                        if (indexParameter.Index >= objectRange.MinIndex && indexParameter.Index <= objectRange.MaxIndex && !parameters.Contains(indexParameter) && !sortedObjectParameters.ContainsKey(indexParameter.Id))
                        {
                            sortedObjectParameters.Add(indexParameter.Id, indexParameter);
                        }
                    }
                }

                parameters.AddRange(sortedObjectParameters.Values);
            }

            foreach (var objectRef in lxdSubMenu.Objects)
            {
                // Example: Index 8192 with Offset 16 looks up index 8208 at the given subindex.
                var parameter = IndexParameterManager.GetIndexParameter(device, objectRef.Index + Offset, objectRef.SubIndex);
                if (parameter != null && !parameters.Contains(parameter))
                {
                    parameters.Add(parameter);
                }
            }

            tracing.LeaveMethod(parameters);
            return parameters;
        }
    }
}
