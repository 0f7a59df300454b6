/*
 * Declares the host program's services as the datalogger sees them. Its members parallel those of
 * IHostToolAdapter and IControllerAdapter, except that project files are addressed by display name
 * or file name alone, with no group name.
 */
namespace Lanrovel.Datalogger.Contracts.Services
{
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;
    using Lanrovel.Datalogger.Contracts.Model;
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    /// <summary>
    /// The host program's side of the datalogger: its window, project files, devices and default
    /// channels.
    /// </summary>
    public interface IEngineerService
    {
        Form ParentForm { get; }

        /// <summary>
        /// A property here, whereas IHostToolAdapter offers a method that takes a group name and
        /// the last configuration file name.
        /// </summary>
        ReadOnlyCollection<DataloggerFileInfo> GetDataloggerFileNamesFromProject { get; }

        XmlDocument GetComponentHierarchy { get; }

        ImageList GetVariableImageList { get; }

        Image GetComponentImage(IDeviceIdentity deviceIdentity, string componentName);

        bool ParameterListViewShowTreeView { get; set; }

        bool IsProjectFeatureSupported { get; }

        bool IsDefaultVariablesExist { get; }

        DeviceType GetDeviceType { get; }

        void SaveDataSetXmlToFile(string xmlDataSet, string directoryPath, string comments);

        /// <summary>
        /// The argument order is dataSetXml then displayName, the reverse of IHostToolAdapter's
        /// method of the same name; both are strings, so a swap still compiles.
        /// </summary>
        void SaveDataloggerDataSetXmlToProject(string dataSetXml, string displayName);

        bool IsParameterExists(IVariable variable);

        /// <summary>
        /// Spelled with a lower-case c, unlike IControllerAdapter's
        /// IsParameterExistsCurrentContext; callers must use this exact name.
        /// </summary>
        bool IsParameterExistsIncurrentContext(IVariable variable);

        void DeleteDataloggerFileFromProject(string fileName);

        string GetDataloggerFileFromProject(string fileDisplayName);

        void LoadDefaultVariables(IDataSet dataSet, short maxChannels);

        bool ShowInvisibleParameter(IChannel channel);

        bool GetDataloggerChannels(IDataSet dataSet);
    }
}
