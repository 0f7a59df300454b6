using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Lanrovel.Datalogger.Contracts.Adapters;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.Application;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Contracts.Strategies;

namespace Lanrovel.Datalogger.Implementation.Services
{
    /// <summary>
    /// This service wraps host-tool and controller adapter calls; the file group names and file
    /// names always come from the device operation strategy.
    /// </summary>
    public class EngineerService : SystemService, IEngineerService
    {

        #region Properties



        /// <summary>
        /// gets the form instance
        /// </summary>
        public Form ParentForm
        {
            get
            {
                // The host tool's form is meant as the owner for any dialogs this component shows.
                return Session.GetAdapter<IHostToolAdapter>()
                    .ParentForm;
            }
        }

        /// <summary>
        /// Returns null, not an empty collection, when the host tool has no project feature, so
        /// callers must check for null.
        /// </summary>
        public ReadOnlyCollection<DataloggerFileInfo> GetDataloggerFileNamesFromProject
        {
            get
            {
                // The strategy supplies the group and last-configuration names used to find logger
                // files in the project.
                var toolAdapter = this.Session.GetAdapter<IHostToolAdapter>();
                var deviceOperationStrategy = this.Session.GetStrategy<IDeviceOperationStrategy>();
                if (toolAdapter.IsProjectFeatureSupported)
                {
                    // The project lookup is only done when the host supports projects; otherwise
                    // the adapter call is never made.
                    return toolAdapter.GetDataloggerFileNamesFromProject(deviceOperationStrategy.DataloggerFileGroupName, deviceOperationStrategy.DataloggerLastConfigurationFileName);
                }
                // Null here means the project feature is unsupported, not that no files exist.
                return null;
            }
        }        

        #endregion

        /// <summary>
        /// Delete the datalogger directory from project
        /// </summary>
        /// <param name="fileName">Selected configuration</param>
        public void DeleteDataloggerFileFromProject(string fileName)
        {
            // The file group name from the strategy fixes which project directory the file name is
            // resolved in.
            Session.GetAdapter<IHostToolAdapter>()
                .DeleteDataloggerDirectoryFromProject(fileName, this.Session.GetStrategy<IDeviceOperationStrategy>().DataloggerFileGroupName);
        }

        /// <summary>
        /// Save the specified xmldata set to xml file
        /// </summary>
        /// <param name="xmlDataSet">xmldata set</param>
        /// <param name="directoryPath">target directory</param>
        /// <param name="comments">comments</param>
        public void SaveDataSetXmlToFile(string xmlDataSet, string directoryPath, string comments)
        {
            // Writing the file is left to the host adapter; any error comes from there.
            Session.GetAdapter<IHostToolAdapter>()
                .SaveDataSetXmlToFile(xmlDataSet, directoryPath, comments);
        }

        /// <summary>
        /// Return Big font of the host tool
        /// </summary>
        public Font BigFont
        {
            get
            {
                // The font belongs to the host tool and is fetched from it on every access.
                return Session.GetAdapter<IHostToolAdapter>()
                    .BigFont;
            }
        }

        /// <summary>
        /// Return small font of the host tool
        /// </summary>
        public Font SmallFont
        {
            get
            {
                return Session.GetAdapter<IHostToolAdapter>()
                    .SmallFont;
            }
        }

        /// <summary>
        /// This method prints the frame with footer when frame end reconised.
        /// </summary>
        /// <param name="rectF">frame rectangle</param>
        /// <param name="graphics">the printing graphic instance of print doc</param>
        /// <param name="pages">current page count</param>
        /// <param name="footerName">print footer</param>
        public RectangleF PrintDocumentFrame(RectangleF rectF, Graphics graphics, string pages, string footerName)
        {
            // The adapter draws the frame and footer and returns the rectangle that is left for
            // page content.
            return Session.GetAdapter<IHostToolAdapter>()
                 .PrintDocumentFrame(rectF, graphics, pages, footerName);
        }

        /// <summary>
        /// Returns the bitmap image of the background/client screen
        /// </summary>
        public System.Drawing.Bitmap GetGraphBitmap(Control graphControl,bool client,bool under)
        {
            // The client and under flags are passed as given; their meaning is set by the host
            // adapter.
            return Session.GetAdapter<IHostToolAdapter>()
                .GetGraphBitmap(graphControl,client,under);
        }

        /// <summary>
        /// Returns the device component hierarchy.
        /// </summary>
        public XmlDocument GetComponentHierarchy
        {
            get
            {
                // This is built by the host adapter on each access, not cached here.
                return Session.GetAdapter<IHostToolAdapter>()
               .GetComponentHierarchy;
            }
        }

        /// <summary>
        /// To get the image for corresponding component
        /// </summary>
        /// <param name="deviceIdentity">device identity</param>
        /// <param name="componentName">component name</param>
        /// <returns>image</returns>
        public System.Drawing.Image GetComponentImage(IDeviceIdentity deviceIdentity, string componentName)
        {
            // Looks up the component image from the device identity and component name.
            return Session.GetAdapter<IHostToolAdapter>()
              .GetComponentImage(deviceIdentity, componentName);
        }
       

        /// <summary>
        /// Returns the image list for variables
        /// </summary>
        public ImageList GetVariableImageList
        {
            get
            {
                // The image list comes from the host so the variable icons match the host tool's
                // icons.
                return Session.GetAdapter<IHostToolAdapter>()
                    .GetVariableImageList;
            }
        }      
      
        /// <summary>
        /// Check whether at least a Device is Selected in  EngineeringTool
        /// </summary>
        public bool IsDeviceSelected()
        {
            // This is a host-tool check and does not depend on the controller adapter.
            return Session.GetAdapter<IHostToolAdapter>()
                .IsDeviceSelected();
        }

       
        /// <summary>
        /// Loads the default Parameters
        /// </summary>
        /// <param name="dataSet">Background dataset</param>
        /// <param name="maxChannels">Maximum number of channels</param>
        public void LoadDefaultVariables(IDataSet dataSet, short maxChannels)
        {
            // Any exception while loading defaults is swallowed, so the dataset may be left partly
            // loaded with no error reported.
            try
            {
               Session.GetAdapter<IControllerAdapter>()
                .LoadDefaultVariables(dataSet, maxChannels);
            }
            catch (Exception)
            {

            }           
        }

      
        /// <summary>
        /// Checks whether the host service is having a device with the provided device reference Id
        /// </summary>
        /// <param name="deviceReferenceId">DeviceReferenceId to be checked for</param>
        /// <returns>True if the device exists with the provided id else false</returns>
        public bool IsDeviceExists(IDeviceIdentity deviceReferenceId)
        {
            // This only tests whether the host knows the device id, not whether it is connected.
            return Session.GetAdapter<IControllerAdapter>().IsDeviceExists(deviceReferenceId);
        }
        /// <summary>
        /// Check the device is connected
        /// </summary>
        /// <param name="deviceReferenceId">unique device Id</param>
        /// <returns>true - device connectd false - otherwise</returns>
        public bool IsDeviceConnected(IDeviceIdentity deviceReferenceId)
        {
            // This is different from IsDeviceExists: the device may exist in the host but be
            // offline.
            return Session.GetAdapter<IControllerAdapter>()
                .IsDeviceConnected(deviceReferenceId);
        }

        /// <summary>
        /// This method is used to get the invisible variable details
        /// </summary>      
        public bool ShowInvisibleParameter(IChannel channel)
        {
            // The adapter decides from the channel whether a hidden parameter may be shown.
            return Session.GetAdapter<IControllerAdapter>()
                .ShowInvisibleParameter(channel);
        }

        /// <summary>
        /// To update the display=no variable property
        /// </summary>
        /// <param name="channelNumber">index of channel number</param>
        /// <param name="propertyType">Property type</param>
        /// <param name="propertyValue">Property value</param>       
        public void UpdateVariableProperty(int channelNumber, string propertyType, object propertyValue)
        {
            // The property type is a string key that the adapter interprets; the value type must
            // match what it expects.
            Session.GetAdapter<IControllerAdapter>()
                .UpdateVariableProperty(channelNumber, propertyType, propertyValue);
        }       

        /// <summary>
        /// To delete the DefaultVariables
        /// </summary>
        /// <param name="channelNumber">channel number</param>
        public void DeleteDefaultVariable(int channelNumber)
        {
            // The channel number identifies the default variable to remove from the stored
            // defaults.
            Session.GetAdapter<IControllerAdapter>().DeleteDefaultVariable(channelNumber);
        }

        /// <summary>
        /// To update the default Variable file (.dfg)
        /// </summary>
        /// <param name="newChannel">New channel to be saved</param>
        public void UpdateDefaultVariable(IChannel newChannel)
        {
            // The limit is read through the device operations service, so the saved defaults
            // follow the current variant's channel count.
            int channelCount = Session.GetSystemService<IDeviceOperations>().MaximumChannels;
            // The short maximum is widened to int before it is passed with the new channel.
            Session.GetAdapter<IControllerAdapter>().UpdateDefaultVariable(newChannel, channelCount);
        }

        /// <summary>
        /// This method handles the parameter list option changes.(Shows TreeView or ListView)
        /// </summary>
        public void OptionsChanged(EventHandler callback, bool toRegister)
        {
            // The same callback must be passed with false to unsubscribe; otherwise it stays
            // registered with the host.
            Session.GetAdapter<IHostToolAdapter>()
                .OptionsChanged(callback, toRegister);
        }
       
        /// <summary>
        /// IO Module changes
        /// </summary>
        /// <param name="callback">call back function</param>
        /// <param name="toRegister">to register or unregister</param>
        public void IOModuleChanged(ElementEventHandler<System.EventArgs> callback, bool toRegister)
        {
            // Register and unregister follow the same pattern as OptionsChanged, with toRegister
            // choosing the action.
            Session.GetAdapter<IHostToolAdapter>()
                .IOModuleChanged(callback, toRegister);
        }
        
        /// <summary>
        /// To check the given parameter exists or not.
        /// </summary>        
        /// <param name="variable">variable (or) parameter</param>
        public bool IsParameterExists(IVariable variable)
        {
            // This checks whether the parameter exists at all, without regard to the current
            // context.
            return Session.GetAdapter<IControllerAdapter>()
                .IsParameterExists(variable);
        }

        /// <summary>
        /// To check the given parameter exists or not in use mode.
        /// </summary>        
        /// <param name="variable">variable (or) parameter</param>
        public bool IsParameterExistsIncurrentContext(IVariable variable)
        {
            // This check is limited to the current context and can be false where
            // IsParameterExists is true.
            return Session.GetAdapter<IControllerAdapter>().IsParameterExistsCurrentContext(variable);
        }

        /// <summary>
        /// Used to check whether at least one device present in solution or not.
        /// </summary>
        public bool ContainsAnyDevice()
        {
            // This checks the whole solution, unlike IsDeviceSelected, which checks only the
            // selection.
            return Session.GetAdapter<IHostToolAdapter>()
                .ContainsAnyDevice();
        }
        #region Engineering project

        /// <summary>
        /// To set the persistence in engineering tool
        /// </summary>
        public bool ParameterListViewShowTreeView
        {
            get
            {
                // The tree view or list view choice is stored in the host tool so it is kept
                // between sessions.
                return Session.GetAdapter<IHostToolAdapter>().ParameterListViewShowTreeView;
            }
            set
            {
                Session.GetAdapter<IHostToolAdapter>().ParameterListViewShowTreeView = value;
            }
        }

        /// <summary>
        /// Gets whether the project feature is supported
        /// </summary>
        public bool IsProjectFeatureSupported
        {
            get
            {
                // This gates every project-based call; GetDataloggerFileNamesFromProject returns
                // null when it is false.
                return Session.GetAdapter<IHostToolAdapter>()
                    .IsProjectFeatureSupported;
            }
        }

       

        /// <summary>
        /// To save the unsaved dataset in project for persistence.
        /// </summary>
        public void SaveDataloggerDataSetXmlToProject(string dataSetXml, string displayName)
        {
            // The adapter takes the display name first, in the reverse order from this method's
            // arguments.
            Session.GetAdapter<IHostToolAdapter>()
                .SaveDataloggerDataSetXmlToProject(displayName, dataSetXml, this.Session.GetStrategy<IDeviceOperationStrategy>().DataloggerTemporaryFileName, this.Session.GetStrategy<IDeviceOperationStrategy>().DataloggerFileGroupName);
        }

        /// <summary>
        /// This method checks project has defaultvariables xml file or not.
        /// </summary>
        public bool IsDefaultVariablesExist
        {
            get
            {
                // This is the host tool's answer on whether the project holds a default variables
                // file.
                return Session.GetAdapter<IHostToolAdapter>()
                    .IsDefaultVariablesExist;
            }
        }

        /// <summary>
        /// This method to get the specified file from the engineering project.
        /// </summary>
        /// <param name="fileDisplayName">file display name</param>
        /// <returns>path appended fileName.</returns>
        public string GetDataloggerFileFromProject(string fileDisplayName)
        {
            // The group and temporary file names from the strategy are passed together so the
            // temporary file can also be found.
            var deviceOperationStrategy = this.Session.GetStrategy<IDeviceOperationStrategy>();
            return Session.GetAdapter<IHostToolAdapter>()
                .GetDataloggerFileFromProject(fileDisplayName, deviceOperationStrategy.DataloggerFileGroupName, deviceOperationStrategy.DataloggerTemporaryFileName);
        }

        #endregion Engineering project
        /// <summary>
        /// The dataset is filled by the adapter; the returned flag is the adapter's result.
        /// </summary>
        public bool GetDataloggerChannels(IDataSet dataSet)
        {
            return Session.GetAdapter<IControllerAdapter>()
                .GetDataloggerChannels(dataSet);
        }

        /// <summary>
        /// To get the print dialog for Non Custom Print.
        /// </summary>
        /// <param name="printContent">print Content</param>
        public Form GetPrintDialog(IPrintData printContent)
        {
            // The host builds the print dialog; the caller owns the returned form.
            return Session.GetAdapter<IHostToolAdapter>()
                .GetPrintDialog(printContent);
        }

        #region Device Changes

        /// <summary>
        /// To get the device type from hostservice
        /// </summary>
        public DeviceType GetDeviceType
        {
            get
            {
                // The type is read from the controller adapter on every access.
                return Session.GetAdapter<IControllerAdapter>()
                .GetDeviceType;
            }
        }
        /// <summary>
        /// Notify the device connection changes
        /// </summary>
        /// <param name="callback">Callback function</param>
        /// <param name="toRegister">True - subscribe; False - unsubscribe</param>
        public void DeviceConnectionChanged(EventHandler<DeviceEventArgs> callback, bool toRegister)
        {
            // Pass false with the same callback to unsubscribe, or it keeps receiving connection
            // events.
            Session.GetAdapter<IControllerAdapter>()
                .DeviceConnectionChanged(callback, toRegister);
        }

        /// <summary>
        /// Notify the device disconnect changes
        /// </summary>
        /// <param name="callback">Callback function</param>
        /// <param name="toRegister">True - subscribe; False - unsubscribe</param>
        public void DeviceDeleted(EventHandler<DeviceDeletedEventArgs> callback, bool toRegister)
        {
            // Subscribers should unregister on dispose, since the adapter holds the callback.
            Session.GetAdapter<IControllerAdapter>()
                .DeviceDeleted(callback, toRegister);
        }

        /// <summary>
        /// Returns the Full name of the device
        /// </summary>
        /// <param name="deviceIdentity">Device identity</param>
        /// <returns>Full name of the device</returns>
        public string GetDeviceFullName(IDeviceIdentity deviceIdentity)
        {
            // The full name comes from the host tool, not from the controller adapter.
            return Session.GetAdapter<IHostToolAdapter>()
                .GetDeviceFullName(deviceIdentity);
        }
        #endregion
        
        /// <summary>
        /// Gets the device connection status from system
        /// </summary>
        /// <param name="deviceReferenceId">unique device Id</param>
        /// <returns>indicate whether device is connected to system or not</returns>
        public DLConnectionState GetDeviceConnectionState(IDeviceIdentity deviceReferenceId)
        {            
            // This returns a connection state rather than the yes or no of IsDeviceConnected.
            return Session.GetAdapter<IControllerAdapter>()
                .GetConnectionState(deviceReferenceId);
        }

       
    }
}
