/*
 * Wraps an LXD description read from a description file and exposes motor details taken from its
 * Motor element. Every motor property reads through LxdMotor, which is Lxd.Motor, so all of them
 * need Lxd and its Motor to be set. A preview description can be replaced by calling
 * ResolvePreview, which reopens the description file as a package and loads the full LXD for the
 * current culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanrovel.Engineering;
using Lanrovel.Model.Motor;
using LanrovelDocumentPackage;
using DorsaVo;

namespace Lanrovel.Implementations.Motor
{
    /// <summary>
    /// Reflects a motor description.
    /// </summary>
    internal class MotorDescription : IMotorDescription
    {
        private readonly ITracing tracing;
        private readonly System.IO.FileInfo descriptionFile;

        public MotorDescription(LXD lxd, System.IO.FileInfo descriptionFile)
        {
            this.tracing = Lanrovel.Engineering.SystemManager.GetTracing(this);
            this.descriptionFile = descriptionFile;
            LXD theLxd = lxd;
            this.Lxd = theLxd;
        }
        public string DescriptionFileName
        {
            get { return this.descriptionFile.Name; }
        }

        public string MotorName
        {
            // Localized with the language from CultureSettings, which may differ from the
            // CultureInfo.CurrentCulture that ResolvePreview loads.
            get { return this.LxdMotor.MotorIdentity.ProductNameElement.GetLocalizedCDATA(CultureSettings.Language); }
        }

        public bool IsPreview
        {
            get
            {
                return this.LxdMotor.EnclosingLXD.IsPreviewOnly;
            }
        }

        /// <summary>
        /// Reloads Lxd from the package at descriptionFile, using the file name of the enclosing
        /// LXD. On any exception the previous Lxd is kept and the error is traced, and the package
        /// is closed in every case.
        /// </summary>
        public void ResolvePreview()
        {
            LDP ldp = new LDP();
            try
            {
                ldp.Open(this.descriptionFile.FullName, System.IO.FileAccess.Read);
                Lxd = ldp.GetLXD(this.LxdMotor.EnclosingLXD.FileName, new List<CultureInfo> { CultureInfo.CurrentCulture }, LDP.StringTableType.DescriptionObject);
            }
            catch (Exception e)
            {
                this.tracing.Exception("Error reading Lxd description.", e);
            }
            finally
            {
                ldp.Close();
            }
        }

        #region IMotorDescription

        /// <summary>
        /// Returns 0 when the motor identity lacks the LanrovelMotorIdC86 attribute, so callers
        /// cannot tell a missing attribute from a stored 0.
        /// </summary>
        public int LanrovelMotorIdC86
        {
            get
            {
                if (this.LxdMotor.MotorIdentity.HasAttribute("LanrovelMotorIdC86"))
                {
                    return this.LxdMotor.MotorIdentity.LanrovelMotorIdC86;
                }
                return 0;
            }
        }

        public LXD Lxd { get; private set; }

        public LXDMotor LxdMotor
        {
            get { return this.Lxd.Motor; }
        }

        #endregion
    }
}
