/*
 * Wraps an application element from a description document together with its package file and a
 * property bag. On resolving the preview, it replaces the application element with the one from
 * the loaded document.
 */
using System.Collections.Generic;
using System.IO;
using DorsaVo;
using Lanrovel.Model.Device;

namespace Lanrovel.Implementations.Device.Description
{
    /// <summary>
    /// Description of an application. PropertyBag is never null; a null argument is replaced with
    /// an empty dictionary.
    /// </summary>
    internal class LxdApplicationDescription : LxdDescription, IApplicationDescription
    {
        /// <summary>
        /// lxdApplication must not be null, because its EnclosingLXD is read before the constructor
        /// body runs.
        /// </summary>
        public LxdApplicationDescription(LXDApplication lxdApplication, FileInfo descriptionFile, IDictionary<string, string> propertyBag)
            : base(lxdApplication.EnclosingLXD, descriptionFile)
        {
            LxdApplication = lxdApplication;
            PropertyBag = propertyBag;

            if (propertyBag == null)
            {
                PropertyBag = new Dictionary<string, string>();
            }
        }

        public IDictionary<string, string> PropertyBag { get; private set; }

        public LXDApplication LxdApplication { get; private set; }
        
        /// <summary>
        /// RootElement follows LxdApplication, so it changes after ResolvePreview.
        /// </summary>
        public override LXDElement RootElement { get { return LxdApplication; } }

        public override void ResolvePreview()
        {
            base.ResolvePreview();
            // When Lxd is null, the existing application element is kept unchanged.
            if (Lxd != null)
            {
                LxdApplication = Lxd.Application;
            }
        }
    }
}
