/*
 * Declares what the datalogger needs from the host program's user interface and project. That
 * covers the parent form and fonts, the component hierarchy as XML, and datalogger files stored in
 * the project under a group name. It also covers printing, bitmap capture and device-selection
 * queries. There is no code here; implementers decide the behaviour.
 */
namespace Lanrovel.Datalogger.Contracts.Adapters
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;
    using Lanrovel.Datalogger.Contracts.Model.Application;
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    /// <summary>
    /// The host program's window, project storage, printing and device tree.
    /// </summary>
    public interface IHostToolAdapter
    {
        Form ParentForm { get; }

        Font BigFont { get; }

        Font SmallFont { get; }

        XmlDocument GetComponentHierarchy { get; }

        ImageList GetVariableImageList { get; }

        bool IsProjectFeatureSupported { get; }

        bool ParameterListViewShowTreeView { get; set; }

        bool IsDefaultVariablesExist { get; }

        int ActiveFilterBackgroundColor { get; }

        ReadOnlyCollection<DataloggerFileInfo> GetDataloggerFileNamesFromProject(string groupName, string lastConfigurationFileName);

        void DeleteDataloggerDirectoryFromProject(string displayName, string groupName);

        void SaveDataSetXmlToFile(string xmlDataSet, string directoryPath, string comments);

        /// <summary>
        /// All four arguments are strings, so the compiler cannot catch a swapped order;
        /// IEngineerService's method of the same name takes dataSetXml first and displayName
        /// second, the reverse of this one.
        /// </summary>
        void SaveDataloggerDataSetXmlToProject(string displayName, string dataSetXml, string defaultFileNameToSave, string groupName);

        string GetDataloggerFileFromProject(string fileDisplayName, string groupName, string temporaryFileName);

        RectangleF PrintDocumentFrame(RectangleF rectF, Graphics graphics, string pages, string footerName);

        Bitmap GetGraphBitmap(Control graphControl, bool client, bool under);

        Image GetComponentImage(IDeviceIdentity deviceIdentity, string componentName);

        Form GetPrintDialog(IPrintData printContent);

        bool IsDeviceSelected();

        bool ContainsAnyDevice();

        string GetDeviceFullName(IDeviceIdentity deviceIdentity);

        /// <summary>
        /// Takes a handler and the toRegister flag rather than exposing a C# event, as
        /// IControllerAdapter does for its device notifications.
        /// </summary>
        void OptionsChanged(EventHandler callback, bool toRegister);

        void IOModuleChanged(ElementEventHandler<EventArgs> callback, bool toRegister);
    }
}
