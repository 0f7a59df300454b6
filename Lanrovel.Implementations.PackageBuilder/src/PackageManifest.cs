#region using directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanrovel.Model.PackageBuilder;
using LanrovelPackage.Manifest;

#endregion

namespace Lanrovel.Implementations.PackageBuilder
{
    /// <summary>
    /// Provides access to the information contained in the package manifest.
    /// </summary>
    internal class PackageManifest : IPackageManifest
    {
        #region constructor section

        public PackageManifest(LanrovelPackage.Manifest.PackageManifest lpkPackageManifest)
        {
            this.lpkPackageManifest = lpkPackageManifest;
        }

        #endregion

        /// <summary>
        /// contains the LPK package manifest.
        /// </summary>
        readonly LanrovelPackage.Manifest.PackageManifest lpkPackageManifest;

        #region IPackageManifest Members

        /// <summary>
        /// Gets the id of the package
        /// </summary>
        public Guid Id
        {
            get
            {
                return this.lpkPackageManifest.Id;
            }
        }

        /// <summary>
        /// Gets the string representation of the package id
        /// </summary>
        public string IdString
        {
            get
            {
                return this.lpkPackageManifest.IdString;
            }
        }

        /// <summary>
        /// Gets the version of the package
        /// </summary>
        public Version Version
        {
            get
            {
                return this.lpkPackageManifest.Version;
            }
        }

        /// <summary>
        /// Gets or sets the user readable string that describes the package
        /// </summary>
        public string PackageName
        {
            get
            {
                return this.lpkPackageManifest.PackageName.Text;
            }

            set
            {
                this.lpkPackageManifest.PackageName.Text = value;
            }
        }

        /// <summary>
        /// Gets the localized user readable string that describes the package
        /// </summary>
        public string GetLocalizedPackageName(CultureInfo culture)
        {
            return this.lpkPackageManifest.PackageName.GetLocalizedText(culture);
        }

        /// <summary>
        /// Sets the localized user readable string that describes the package
        /// </summary>
        public void SetLocalizedPackageName(CultureInfo culture, string packageName)
        {
            this.lpkPackageManifest.PackageName.SetLocalizedText(culture, packageName);
        }

        /// <summary>
        /// Gets the content of the package
        /// </summary>
        public string Content
        {
            get
            {
                return this.lpkPackageManifest.Content;
            }
        }

        /// <summary>
        /// Gets the description of the package content to be displayed by package manager. 
        /// </summary>
        /// <remarks>
        /// If <see cref="ContentForView"/> is set then it returns this value, otherwise it return the value 
        /// returned by <see cref="Content"/> property.
        /// </remarks>
        public string ContentForView
        {
            get
            {
                // An unset or empty override falls back to Content, so ContentForView never
                // returns empty while Content has a value.
                if (string.IsNullOrEmpty(this.lpkPackageManifest.ContentForView))
                {
                    return this.Content;
                }

                return this.lpkPackageManifest.ContentForView;
            }
            set
            {
                this.lpkPackageManifest.ContentForView = value;
            }
        }

        /// <summary>
        /// Gets a collection of node names to be displayed for the package
        /// </summary>
        public IEnumerable<string> DisplayNodes
        {
            get
            {
                return LanrovelPackage.Manifest.PackageManifest.SplitDisplayNodes(this.lpkPackageManifest.DisplayNodesText.Text);
            }

            set
            {
                // Nodes are joined into the single stored text; a null value throws at ToArray.
                lpkPackageManifest.DisplayNodesText.Text = LanrovelPackage.Manifest.PackageManifest.JoinDisplayNodes(value.ToArray());
            }
        }

        /// <summary>
        /// Gets a collection of localized node names to be displayed for the package
        /// </summary>
        public IEnumerable<string> GetLocalizedDisplayNodes(CultureInfo culture)
        {
            return LanrovelPackage.Manifest.PackageManifest.SplitDisplayNodes(this.lpkPackageManifest.DisplayNodesText.GetLocalizedText(culture));
        }

        /// <summary>
        /// Sets the collection of localized node names to be displayed for the package
        /// </summary>
        public void SetLocalizedDisplayNodesText(CultureInfo culture, IEnumerable<string> displayNodes)
        {
            this.lpkPackageManifest.DisplayNodesText.SetLocalizedText(culture, LanrovelPackage.Manifest.PackageManifest.JoinDisplayNodes(displayNodes.ToArray()));
        }

        public string GetContentText(CultureInfo culture)
        {
            return this.lpkPackageManifest.ContentText.GetLocalizedText(culture);
        }

        public void RemoveProperty(string propertyName)
        {
            // Missing manifest, properties or key are each treated as nothing to remove instead of
            // failing.
            if (this.lpkPackageManifest == null)
            {
                return;
            }

            if (this.lpkPackageManifest.Properties == null)
            {
                return;
            }

            if (!this.lpkPackageManifest.Properties.ContainsKey(propertyName))
            {
                return;
            }

            this.lpkPackageManifest.Properties.Remove(propertyName);
        }
        
        public void ClearPackageNameLocalizations()
        {
            if (this.lpkPackageManifest == null)
            {
                return;
            }

            // A manifest without a package name is left as is; otherwise every localized name is
            // dropped and the neutral text stays.
            if (this.lpkPackageManifest.PackageName == null)
            {
                return;
            }

            this.lpkPackageManifest.PackageName.ClearLocalizations();
        }

        /// <summary>
        /// Gets the package CreatedAt date time.
        /// </summary>
        public DateTime CreatedAt
        {
            get { return this.lpkPackageManifest.PackageHistory.CreatedAt; }
        }

        /// <summary>
        /// Gets the package UpdatedAt date time.
        /// </summary>
        public DateTime UpdatedAt
        {
            get { return lpkPackageManifest.PackageHistory.UpdatedAt; }
        }

        #endregion
    }
}
