/*
 * Routes help requests either to compiled CHM help through WinForms Help.ShowHelp or, when
 * OEMSettings.HelpAsPDF is set, to a lazily created HelpPDFFiles instance. The main and product
 * help paths are resolved through the ChmFileReader singleton and cached behind the
 * IsMainHelpFound and IsProductHelpFound flags. A CultureSettings.LanguageChanged handler clears
 * these caches and disposes the hidden form that every Help.ShowHelp call uses as its parent. Most
 * CHM display methods first call ShowMainHelpForIndex, which opens the main help or shows a "no
 * help installed" message, and only then navigate to a more specific file. A typical navigation
 * opens a file at its default topic and, when a positive topic id is known, makes a second call
 * with HelpNavigator.TopicId.
 */
using System;
using System.Globalization;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.HelpManager;
using Lanrovel.Services.HelpManager;
using Lanrovel.Implementations.HelpManager.FileReading;
using System.Windows.Forms;
using Lanrovel.Engineering.OEMManagement;

namespace Lanrovel.Implementations.HelpManager
{
    /// <summary>
    /// Class contains the methods for accessing Help chm files from Navigator.  
    /// </summary>   
    [Component]
    public class HelpChmFiles : IHelpChmFiles
    {
        /// <summary>
        /// ProductNameForHelp
        /// </summary>        
        private String ProductNameForHelp;
        #region Properties
        /// <summary>
        /// Contains the available user control container, that discribes the control for show help. 
        /// </summary>
        protected Form SingleHelpControl { get; set; }

        /// <summary>
        /// Contains the product help file name Url. 
        /// </summary>
        protected String ProductHelpNameUrl { get; set; }

        /// <summary>
        /// Contains the main help file name Url. 
        /// </summary>
        protected String MainHelpNameUrl { get; set; }

        /// <summary>
        /// Is true after the main help file is determined. 
        /// </summary>
        protected Boolean IsMainHelpFound { get; set; }

        /// <summary>
        ///  Is true after the product help file is determined. 
        /// </summary>
        protected Boolean IsProductHelpFound { get; set; }

        /// <summary>
        /// Gets an instance of HelpPDFFiles.
        /// </summary>        
        protected HelpPDFFiles HelpPdfFiles { get; set; }

        /// <summary>
        /// Is true if a device/product supports parameter hints, otherwise false.
        /// </summary>
        protected Boolean UsesParameterHints { get; set; }

        /// <summary>
        /// Saves all Chm file informations for help, to object Instance.
        /// </summary>   
        public HelpChmFiles()
        {
            IsProductHelpFound = false;
            // The main-help flag keeps its default of false. The first MainHelpFileExists or
            // IsMainHelpMissing call performs the lookup.
            Initialize();
        }

        /// <summary>
        /// Initialize all Chm file informations
        /// </summary> 
        private void Initialize()
        {
            // The handler is attached once per instance, so cached paths are reset on every
            // language switch for as long as the instance lives.
            CultureSettings.LanguageChanged += HelpManager_LanguageChanged;
        }

        /// <summary>
        /// Method to reload the help file objects after a language change. 
        /// </summary>
        /// <param name="sender">Sender is the CultureSettings.</param>
        /// <param name="e">A LanguageChanged event with the new CultureInfo.</param>
        private void HelpManager_LanguageChanged(object sender, EventArgs e)
        {
            // The readers' culture is refreshed before anything else, so the help file names
            // resolved later come from the new language.
            ChmFileReader.Instance.SetCurrentHelpFileCulture();
            // Both readers are refreshed whatever OEMSettings.HelpAsPDF says, so switching mode
            // later still finds culture-correct files.
            PdfFileReader.Instance.SetCurrentHelpFileCulture();

            // The cached main and product help paths belong to the old language, so they are
            // cleared and the product help is looked up again for the new one.
            IsMainHelpFound = false;
            MainHelpNameUrl = null;
            ProductHelpNameUrl = null;
            // Assigning the stored name runs the setter, which queries ChmFileReader again and
            // recomputes IsProductHelpFound and ProductHelpNameUrl. If no name was ever stored,
            // the setter only sets the flag to false.
            ProductName = ProductNameForHelp;

            // Nulling the form after disposal makes the HelpControl getter build a fresh hidden
            // form on the next help call.
            if (SingleHelpControl != null)
            {
                SingleHelpControl.Close();
                SingleHelpControl.Dispose();
                SingleHelpControl = null;
            }
        }

        /// <summary>
        /// Initialize opertunity for the component.
        /// </summary>
        public void StartUp()
        {
            // Dependency injection for this component happens here rather than in the constructor,
            // so it runs only when the component is started.
            SystemManager.InjectServices(this);
        }

        /// <summary>
        /// Product name.
        /// </summary>
        protected String ProductName
        {
            get { return ProductNameForHelp; }
            set
            {
                // Null or empty names are not stored. Such an assignment clears IsProductHelpFound
                // but leaves the previous name and path in place. For example, setting "A" and
                // then "" makes the getter still return "A".
                if (!String.IsNullOrEmpty(value))
                {                    
                    this.ProductNameForHelp = value;
                    ProductHelpNameUrl = ChmFileReader.Instance.GetHelpFileNameBySoftwareProduct(value);
                    // A name the reader cannot map is still stored. Only the flag records the
                    // failure, and ProductHelpNameUrl keeps whatever the reader returned.
                    IsProductHelpFound = !String.IsNullOrEmpty(ProductHelpNameUrl);
                }
                else
                {
                    IsProductHelpFound = false;
                }
            }
        }

        /// <summary>
        ///  Sets the UsesParameterHints to usesParameterHint.
        /// </summary>
        /// <param name="usesParameterHint">UsesParameterHints: True if a device/product supports parameter hints, otherwise false.</param>
        public void SetProductUsesParameterHintFeature(Boolean usesParameterHint)
        {
            // The flag is only stored here. It takes effect the next time ShowHelp(IHelpProvider)
            // handles a Parameter caller.
            UsesParameterHints = usesParameterHint;
        }
      
        /// <summary>
        /// Product name with installed version.
        /// </summary>
        /// <returns>Product name with installed version.</returns>
        public String GetProductNameForHelp()
        {
            // Returns the last non-empty name assigned, or null if none was ever set.
            return ProductName;
        }

        /// <summary>
        /// Get use of parameter hints.
        /// </summary>       
        public Boolean GetProductUsesParameterHintFeature()
        {
            return UsesParameterHints;
        }
        #endregion

        #region Find help file    

        /// <summary>
        /// Instantiates the HelpPDFFilesInstance.
        /// </summary>
        protected HelpPDFFiles HelpPDFFilesInstance
        {
            // Creates the PDF helper on first access and reuses it afterwards. Calls made in CHM
            // mode never create it.
            get { return HelpPdfFiles ?? (HelpPdfFiles = new HelpPDFFiles()); }
        }

        /// <summary>
        /// Store the Chm file product name and their local installed version.
        /// </summary>
        /// <param name="productName">ProductName and Version.</param>
        public void SetProductNameForHelp(String productName)
        {
            // The CHM-side lookup runs in both modes. In PDF mode the name is additionally
            // forwarded so the PDF helper can resolve its own product file.
            ProductName = productName;

            if (OEMSettings.HelpAsPDF)
            {
                HelpPDFFilesInstance.SetProductNameForHelp(productName);
            }
        }

        /// <summary>
        /// Main help file exists?
        /// </summary>
        /// <returns>True if main help exists.</returns>
        public Boolean MainHelpFileExists()
        {
            // In PDF mode the answer comes only from HelpPDFFiles, and the CHM cache fields are
            // not touched.
            if (OEMSettings.HelpAsPDF)
            {
                return HelpPDFFilesInstance.MainHelpPDFFileExists();
            }
            // Once the main help is found, the result is cached and the reader is not asked again.
            // Only a language change resets IsMainHelpFound.
            if (IsMainHelpFound)
            {
                return true;
            }
            // The main help is found with the same product lookup as any product, using the fixed
            // identification string "Help".
            var helpfile = ChmFileReader.Instance.GetHelpFileNameBySoftwareProduct(MainHelpIdentificationString);
            if (!String.IsNullOrEmpty(helpfile))
            {
                IsMainHelpFound = true;
                MainHelpNameUrl = helpfile;
            }
           
            return IsMainHelpFound;
        }

        /// <summary>
        /// Product help file exists?
        /// </summary>
        /// <returns>True if Product help exists.</returns>
        public Boolean ProductHelpFileExists()
        {
            // Mirrors MainHelpFileExists. A positive result is cached, while a failure is looked
            // up again on every call.
            if (OEMSettings.HelpAsPDF)
            {
                return HelpPDFFilesInstance.ProductHelpPDFFileExists();
            }
            if (IsProductHelpFound)
            {
                return true;
            }
            // Passes ProductName as stored. When no name was ever set this is null, and the
            // reader's answer decides the result.
            var helpfile = ChmFileReader.Instance.GetHelpFileNameBySoftwareProduct(ProductName);
            if (!String.IsNullOrEmpty(helpfile))
            {
                IsProductHelpFound = true;
                ProductHelpNameUrl = helpfile;
            }
            
            return IsProductHelpFound;
        }

        /// <summary>
        /// Check help file with help provider values, at least on value is valid for help access.
        /// </summary>
        /// <param name="helpProvider">The judgemend criteria for help selection.</param>
        /// <param name="helpFileSearchPrecision">The precision how to find the help file.</param>
        /// <returns>True if exist the help file.</returns>
        public Boolean HelpFileExists(IHelpProvider helpProvider, HelpFileSearchPrecision helpFileSearchPrecision)
        {
            // In PDF mode only the ProductName and Help precisions are answered directly. Other
            // precisions fall through to the provider checks below.
            if (OEMSettings.HelpAsPDF)
            {
                switch (helpFileSearchPrecision)
                {
                    case HelpFileSearchPrecision.ProductName:
                        return HelpPDFFilesInstance.ProductHelpPDFFileExists();
                    case HelpFileSearchPrecision.Help:
                        return HelpPDFFilesInstance.MainHelpPDFFileExists();
                }
            }
            else
            {
                // MainHelpFileExists is evaluated before the precision test, so every CHM call may
                // resolve and cache the main help path as a side effect.
                if (MainHelpFileExists() && helpFileSearchPrecision == HelpFileSearchPrecision.Help)
                {
                    return true;
                }
                // Uses the cached flag only and does not ask the reader again, unlike
                // ProductHelpFileExists.
                if (IsProductHelpFound && helpFileSearchPrecision == HelpFileSearchPrecision.ProductName)
                {
                    return true;
                }
            }          
            // From here on, the answer depends only on the provider's own URLs and caller kind.
            if (!helpProvider.IsValid)
            {
                return false;
            }
            
            // A Parameter caller with an application URL counts as found for every precision,
            // including Help and ProductName.
            if (helpProvider.GetHelpCaller == HelpCaller.Parameter && !string.IsNullOrEmpty(helpProvider.ApplicationFileUrl))
            {
                return true; //Application has highest priority, following priority applies.
            }
            
            // Example: with precision DeviceOnly, an empty DeviceFileUrl and a set ModuleFileUrl,
            // this test fails. The ModuleAndDevice test below does not apply either, so the result
            // is false.
            if (helpFileSearchPrecision == HelpFileSearchPrecision.DeviceOnly && !string.IsNullOrEmpty(helpProvider.DeviceFileUrl))
            {
                return true;
            }  
            // With ModuleAndDevice precision, either a module URL or a device URL is enough.
            if (helpFileSearchPrecision == HelpFileSearchPrecision.ModuleAndDevice)
            {
                if (!string.IsNullOrEmpty(helpProvider.ModuleFileUrl) || !String.IsNullOrEmpty(helpProvider.DeviceFileUrl))
                {
                    return true;
                }
            }
            
            // Any precision not matched above, such as ProductName when no product help is cached,
            // ends here.
            return false;            
        }
        #endregion

        #region Show help file

        /// <summary>
        /// Show main help chm file.
        /// </summary>
        public Boolean ShowMainHelp()
        {
            if (OEMSettings.HelpAsPDF)
            {
                return HelpPDFFilesInstance.ShowMainHelp();
            }
            // IsMainHelpMissing resolves and caches MainHelpNameUrl when it can. Otherwise it
            // shows the "no help files" message and returns true, and this method reports false.
            if (IsMainHelpMissing())
            {
                return false; //Main help not found
            }
            
            Help.ShowHelp(HelpControl, MainHelpNameUrl, HelpNavigator.TableOfContents); //Initialize help.
            Help.ShowHelp(HelpControl, MainHelpNameUrl, HelpNavigator.Topic); //To avoid that full index is displayed in first help call.
            return true;            
        }

        /// <summary>
        /// Show product help chm file.
        /// </summary>
        public Boolean ShowProductHelp()
        {
            if (OEMSettings.HelpAsPDF)
            {
                return HelpPDFFilesInstance.ShowProductHelp();
            }
            // ShowMainHelpForIndex opens the main help first. If that help is missing, the user
            // has already seen the message box, and the method returns true without doing anything
            // else.
            if (!ShowMainHelpForIndex())
            {
                return true;
            }
            // Only the cached flag is consulted, so product help that becomes resolvable later is
            // not picked up until ProductName is set again.
            if (IsProductHelpFound)
            {
                Help.ShowHelp(HelpControl, ProductHelpNameUrl, HelpNavigator.Topic);
                return true;
            }
            // When no separate product file exists, the product's topic may live inside the main
            // help. A result of zero or less means that lookup failed, and the method returns
            // false.
            var topicId = ChmFileReader.Instance.GetTopicIdFromFbMap(MainHelpNameUrl, ProductName); //Possible that chm helpfile is combined.
            if (topicId > 0)
            {
                // Topic ids are formatted with the invariant culture, so the string passed to the
                // help viewer does not depend on the user's number format.
                Help.ShowHelp(HelpControl, MainHelpNameUrl, HelpNavigator.TopicId, topicId.ToString(CultureInfo.InvariantCulture).Trim());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Show index help chm file.
        /// </summary>
        /// <param name="keyword">Keyword to index in Chm file.</param>
        public Boolean ShowIndexHelp(string keyword)
        {
            // In PDF mode the keyword is ignored and only the main PDF help is opened.
            if (OEMSettings.HelpAsPDF)
            {
                return HelpPDFFilesInstance.ShowMainHelp();
            }
            if (!ShowMainHelpForIndex())
            {
                return true;
            }
                        
            // HelpNavigator.Index opens the index tab with the trimmed keyword filled in.
            Help.ShowHelp(HelpControl, MainHelpNameUrl, HelpNavigator.Index, keyword.Trim()); 
            return true;
        }

        /// <summary>
        /// Show help without keyword.
        /// </summary>
        /// <param name="helpFile">The name from helpfilename property.</param>
        public Boolean ShowSimpleHelp(string helpFile)
        {
            // In PDF mode the file name is handed to HelpPDFFiles unchanged.
            if (OEMSettings.HelpAsPDF)
            {
                return HelpPDFFilesInstance.ShowSimpleHelp(helpFile);
            }
            if (!ShowMainHelpForIndex())
            {
                return true;
            }
            // The reader maps the short help file name to a full path. An empty result means no
            // installed file matches.
            var helpfile = ChmFileReader.Instance.GetHelpFileByHelpFileName(helpFile);
            // When no file matches, the product help or the product's topic in the main help is
            // shown as a fallback. The method still returns false, so callers can tell that the
            // requested file was not found.
            if (string.IsNullOrEmpty(helpfile))
            {               
                if (IsProductHelpFound)
                {
                    Help.ShowHelp(HelpControl, ProductHelpNameUrl, HelpNavigator.Topic);
                    return false;
                }
               
                // Same combined-help lookup as in ShowProductHelp. A result of zero or less leaves
                // only the main help open.
                var topicId = ChmFileReader.Instance.GetTopicIdFromFbMap(MainHelpNameUrl, ProductName); //Possible that chm helpfile is combined.
                if (topicId > 0)
                {
                    Help.ShowHelp(HelpControl, MainHelpNameUrl, HelpNavigator.TopicId, topicId.ToString(CultureInfo.InvariantCulture).Trim());
                }

                return false;
            }
            Help.ShowHelp(HelpControl, helpfile, HelpNavigator.Topic);
            return true;
        }

        /// <summary>
        /// Show help with topicId and HelpFile name
        /// </summary>
        /// <param name="topicId">The topicId to show.</param>
        /// <param name="helpTargetContext">The target context.</param>
        public Boolean ShowTopicIdHelp(int topicId, HelpTargetContext helpTargetContext)
        {
            // In PDF mode the topic id is ignored, and only the target context selects the
            // document.
            if (OEMSettings.HelpAsPDF)
            {
                return HelpPDFFilesInstance.ShowHelpByHelpTargetContext(helpTargetContext);
            }
            if (!ShowMainHelpForIndex())
            {
                return true;
            }

            // Only three contexts are handled. The ShowHelpForDialog and ShowHelp(IHelpProvider,
            // HelpTargetContext) methods here pass only these three.
            switch (helpTargetContext)
            {
                // The product file is opened at its default topic first, and the topic id is
                // applied only if positive. Without a product file, the passed topicId is not
                // used, and the product's own topic from the main help map is shown instead.
                case HelpTargetContext.ApplicationsAndTools:
                    if (IsProductHelpFound)
                    {
                        Help.ShowHelp(HelpControl, ProductHelpNameUrl, HelpNavigator.Topic);
                        if (topicId > 0)
                        {
                            Help.ShowHelp(HelpControl, ProductHelpNameUrl, HelpNavigator.TopicId, topicId.ToString(CultureInfo.InvariantCulture));
                        }

                    }
                    else
                    {
                        var forceTopicId = ChmFileReader.Instance.GetTopicIdFromFbMap(MainHelpNameUrl, ProductName); //Possible that chm helpfile is combined.
                        if (forceTopicId > 0)
                        {
                            Help.ShowHelp(HelpControl, MainHelpNameUrl, HelpNavigator.TopicId, forceTopicId.ToString(CultureInfo.InvariantCulture).Trim());
                        }
                    }
                    return true;

                // The common tools file is found by the fixed identification string
                // "Common_Tools". If it is absent, the method returns true with only the main help
                // open.
                case HelpTargetContext.CommonTools:
                    var commonToolsHelpFile = ChmFileReader.Instance.GetHelpFileNameByCommonModule(CommonToolsHelpIdentificationString);
                    if (string.IsNullOrEmpty(commonToolsHelpFile))
                    {
                        return true;
                    }
                    Help.ShowHelp(HelpControl, commonToolsHelpFile, HelpNavigator.Topic);
                    if (topicId > 0)
                    {
                        Help.ShowHelp(HelpControl, commonToolsHelpFile, HelpNavigator.TopicId, topicId.ToString(CultureInfo.InvariantCulture));
                    }
                    return true;

                // The topic id is applied inside the main help itself. A topic id of zero or less
                // leaves the main help at the topic ShowMainHelpForIndex opened.
                case HelpTargetContext.CommonToolsFromProjectTree:
                    if (topicId > 0)
                    {                        
                        Help.ShowHelp(HelpControl, MainHelpNameUrl, HelpNavigator.TopicId, topicId.ToString(CultureInfo.InvariantCulture));
                    }
                    return true;                
            }

            // Reached for Device, Module, PropertyPage or any other context. The exception's
            // parameter name is the context's own name.
            throw new ArgumentOutOfRangeException(helpTargetContext.ToString(),
                "Selected HelpTargetContext not possible.Please call your local service.");
        }

        /// <summary>
        /// Show help with topicId and HelpFile name.
        /// </summary>
        /// <param name="topicId">The topicId to show.</param>
        /// <param name="helpFile">The help file name contains wild cards (it will be compared with 'ends with').</param>
        public Boolean ShowSimpleTopicIdHelp(int topicId, string helpFile)
        {
            // In PDF mode the topic id is ignored.
            if (OEMSettings.HelpAsPDF)
            {
                return HelpPDFFilesInstance.ShowSimpleHelp(helpFile);
            }
            if (!ShowMainHelpForIndex())
            {
                return true;
            }
            // According to the parameter description, the reader matches the name by its ending,
            // so a partial name can resolve to a full path.
            var helpfile = ChmFileReader.Instance.GetHelpFileByHelpFileName(helpFile);
            // On a miss, the product help is shown if one is cached, and false is returned even
            // though a window may be open.
            if (string.IsNullOrEmpty(helpfile))
            {
                if (IsProductHelpFound)
                {
                    Help.ShowHelp(HelpControl, ProductHelpNameUrl, HelpNavigator.Topic);
                } 
                return false;
            }
            
            // The file is opened at its default topic first. The topic id only moves to a page
            // when it is positive.
            Help.ShowHelp(HelpControl, helpfile, HelpNavigator.Topic);
            if (topicId > 0)
            {
                Help.ShowHelp(HelpControl, helpfile, HelpNavigator.TopicId, topicId.ToString(CultureInfo.InvariantCulture));
            }
            return true;
        }

        /// <summary>
        /// Show help with topic and HelpFile name
        /// </summary>
        /// <param name="topic">The topic to show.</param>        
        /// <param name="helpFile">The help file name string.</param>        
        public Boolean ShowSimpleTopicHelp(string topic, string helpFile)
        {
            if (OEMSettings.HelpAsPDF)
            {
                return HelpPDFFilesInstance.ShowSimpleHelp(helpFile);
            }
            if (!ShowMainHelpForIndex())
            {
                return true;
            }
            // Resolution and fallback work as in ShowSimpleTopicIdHelp. Only the way the target
            // page is chosen differs.
            var helpfile = ChmFileReader.Instance.GetHelpFileByHelpFileName(helpFile);
            if (string.IsNullOrEmpty(helpfile))
            {
                if (IsProductHelpFound)
                {
                    Help.ShowHelp(HelpControl, ProductHelpNameUrl, HelpNavigator.Topic);
                }
                return false;
            }
                        
            Help.ShowHelp(HelpControl, helpfile, HelpNavigator.Topic);

            // The existence check receives the original helpFile argument, not the resolved path.
            // If the topic is unknown, the file stays at its default page and the method still
            // returns true.
            if (ChmFileReader.Instance.CheckHelpTopicExists(topic, helpFile))
            { 
                // HelpNavigator.Topic with a string parameter navigates to that topic inside the
                // file.
                Help.ShowHelp(HelpControl, helpfile, HelpNavigator.Topic, topic);                
            }           
            return true;
        }

        /// <summary>
        /// Show help with topic and help file name
        /// </summary>
        /// <param name="topics">The topic array to show correspondand helpfiles.</param>        
        /// <param name="helpFiles">The help file name strings as an array of string.</param>        
        public Boolean ShowSimpleTopicHelp(string[] topics, string[] helpFiles)
        {
            // In PDF mode the topics are ignored, and the whole file list is passed on.
            if (OEMSettings.HelpAsPDF)
            {
                return HelpPDFFilesInstance.ShowSimpleHelp(helpFiles);
            }
            if (!ShowMainHelpForIndex())
            {
                return true;
            }
            // The product help is opened before the search, so it stays visible if no pair below
            // matches.
            if (IsProductHelpFound)
            {
                Help.ShowHelp(HelpControl, ProductHelpNameUrl, HelpNavigator.Topic); // In case no file name does match the main help is displayed.
            }

            // topics[i] belongs to helpFiles[i], so topics needs at least as many entries as
            // helpFiles. The first pair whose topic exists wins. Example: with files {a, b} and
            // topics {x, y}, if only y exists in b, file b opens at y and true is returned.
            for (var i = 0; i < helpFiles.Length; i++) //Help file will be searched in the list first from index 0.
            {
                if (!ChmFileReader.Instance.CheckHelpTopicExists(topics[i], helpFiles[i]))
                {
                    continue;
                }
                // helpFiles[i] is used as given. Unlike the single-file overload, it is not
                // resolved through GetHelpFileByHelpFileName.
                Help.ShowHelp(HelpControl, helpFiles[i], HelpNavigator.Topic);
                // Calling ToString with a format provider on a string returns the same text, so
                // the topic is passed unchanged.
                Help.ShowHelp(HelpControl, helpFiles[i], HelpNavigator.Topic, topics[i].ToString(CultureInfo.InvariantCulture));
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Show help with HelpProvider values.
        /// </summary>
        /// <param name="encodedTypeDevice">Encoded type of the device.</param>
        /// <param name="encodedTypeDeviceModule">Encoded type of the device module.</param>
        /// <param name="topicId">The topic id.</param>
        /// <param name="keyword">The keyword to index.</param>
        /// <param name="techApplicationId">Lanrovel Tech Application ID.</param>        
        public Boolean ShowHelp(String encodedTypeDevice, String encodedTypeDeviceModule, String topicId, String keyword, String techApplicationId)
        {
            // The pdf-prefixed variables also receive the CHM paths from ChmFileReader in the
            // non-PDF branch below.
            String pdfForLanrovelTechApplication = null;
            String pdfForDeviceModule = null;
            String pdfForDevice = null;
            String pdfForDevLib = null;


            // These flags record which file supplied a keyword-derived topic id. Each lookup after
            // the first runs only while intTopicId is still 0, so at most one flag ends up true.
            var showInDevLib = false;
            var showInDeviceModuleHelp = false;
            var showInDeviceHelp = false;
            var showInTechApplication = false;

            // The PDF branch may open up to three documents in turn: technology application,
            // module, then device. The device lookup is always attempted, and the topic id and
            // keyword are ignored.
            if (OEMSettings.HelpAsPDF)
            {
                if (!string.IsNullOrEmpty(techApplicationId))
                {
                    pdfForLanrovelTechApplication = PdfFileReader.Instance.GetPDFFileByTechApplicationId(techApplicationId);
                    if (!String.IsNullOrEmpty(pdfForLanrovelTechApplication))
                    {
                        HelpPDFFilesInstance.ShowPDFHelp(pdfForLanrovelTechApplication);
                    }
                }
                if (!string.IsNullOrEmpty(encodedTypeDeviceModule))
                {
                    pdfForDeviceModule = PdfFileReader.Instance.GetPDFFileByEncodedType(encodedTypeDeviceModule);
                    if (!String.IsNullOrEmpty(pdfForDeviceModule))
                    {
                        HelpPDFFilesInstance.ShowPDFHelp(pdfForDeviceModule);
                    }
                }
                pdfForDevice = PdfFileReader.Instance.GetPDFFileByEncodedType(encodedTypeDevice);
                HelpPDFFilesInstance.ShowPDFHelp(pdfForDevice);
                return true;
            }
            // From here on, the CHM main help is already open behind any more specific file that
            // is shown.
            if (!ShowMainHelpForIndex())
            {
                return true;
            }
            // Without a device type there is nothing to look up, so the product help is shown and
            // false is returned.
            if (string.IsNullOrEmpty(encodedTypeDevice))
            {
                ShowProductHelp();
                return false;
            }

            pdfForDevice = ChmFileReader.Instance.GetHelpFileByEncodedType(encodedTypeDevice); //this helpfile always exists.
            if (!string.IsNullOrEmpty(encodedTypeDeviceModule))
            {
                // The module and technology application paths stay null unless their identifiers
                // are given.
                pdfForDeviceModule = ChmFileReader.Instance.GetHelpFileByEncodedType(encodedTypeDeviceModule);
            }      
            
            if (!string.IsNullOrEmpty(techApplicationId))
            {
                pdfForLanrovelTechApplication = ChmFileReader.Instance.GetHelpFileByTechApplicationId(techApplicationId);
            }

            int intTopicId;
            // Examples: "57" gives a valid topic id of 57. "0", "abc" and null are all invalid.
            // "-3" parses as valid but is never navigated to, because every TopicId call below
            // requires a positive id.
            var topicIsValid = int.TryParse(topicId, out intTopicId);
            topicIsValid = topicIsValid && intTopicId != 0;
            var keywordExists = !String.IsNullOrEmpty(keyword);
            // The keyword search runs only without a usable topic id. It tries module, technology
            // application, device and then device library, and each later step runs only while no
            // topic has been found.
            if (!topicIsValid && keywordExists)
            {
                if (!String.IsNullOrEmpty(pdfForDeviceModule))
                {
                    var forceTopic = ChmFileReader.Instance.GetTopicIdFromFbMap(pdfForDeviceModule, keyword); //Possible that help file is combined.
                    if (forceTopic != 0)
                    {
                        intTopicId = forceTopic;
                        showInDeviceModuleHelp = true;
                    }
                }
                // intTopicId is 0 at this point unless the module lookup succeeded, because the
                // search starts only when the parsed id is invalid or 0.
                if (!String.IsNullOrEmpty(pdfForLanrovelTechApplication) && intTopicId == 0)
                {
                    var forceTopic = ChmFileReader.Instance.GetTopicIdFromFbMap(pdfForLanrovelTechApplication, keyword); //Possible that help file is combined.
                    if (forceTopic != 0)
                    {
                        intTopicId = forceTopic;
                        showInTechApplication = true;
                    }
                }                
                if (!String.IsNullOrEmpty(pdfForDevice) && intTopicId == 0)
                {
                    var forceTopic = ChmFileReader.Instance.GetTopicIdFromFbMap(pdfForDevice, keyword); //Possible that help file is combined.
                    if (forceTopic != 0)
                    {
                        intTopicId = forceTopic;
                        showInDeviceHelp = true;
                    }
                }
                if (intTopicId == 0)
                {
                    // The device library path is resolved only here. pdfForDevLib therefore stays
                    // null unless the keyword search got this far.
                    pdfForDevLib = ChmFileReader.Instance.GetHelpFileByDeviceLib(encodedTypeDevice);
                    if (!string.IsNullOrEmpty(pdfForDevLib))
                    {
                        var forceTopic = ChmFileReader.Instance.GetTopicIdFromFbMap(pdfForDevLib, keyword); //Possible that help file is combined.
                        if (forceTopic != 0)
                        {
                            intTopicId = forceTopic;
                            showInDevLib = true;
                        }
                    }
                }               
            }
            
            // DevLib has the highest priority, the device as Chm se the lowest priority.
            if (keywordExists && showInDevLib)
            {                
                Help.ShowHelp(HelpControl, pdfForDevLib, HelpNavigator.Topic);
                if (intTopicId > 0)
                {
                    Help.ShowHelp(HelpControl, pdfForDevLib, HelpNavigator.TopicId, intTopicId.ToString(CultureInfo.InvariantCulture));
                }
                return true;
            }
            
            // With a keyword, a file is shown only when the search above found a topic in it. The
            // files are tried in the same order the search used.
            if (keywordExists)
            {
                if (!string.IsNullOrEmpty(pdfForDeviceModule) & showInDeviceModuleHelp)
                {
                    Help.ShowHelp(HelpControl, pdfForDeviceModule, HelpNavigator.Topic);
                    if (intTopicId > 0)
                    {
                        Help.ShowHelp(HelpControl, pdfForDeviceModule, HelpNavigator.TopicId, intTopicId.ToString(CultureInfo.InvariantCulture));
                    }
                    return true;
                }
                if (!string.IsNullOrEmpty(pdfForLanrovelTechApplication) & showInTechApplication)
                {
                    Help.ShowHelp(HelpControl, pdfForLanrovelTechApplication, HelpNavigator.Topic);
                    if (intTopicId > 0)
                    {
                        Help.ShowHelp(HelpControl, pdfForLanrovelTechApplication, HelpNavigator.TopicId, intTopicId.ToString(CultureInfo.InvariantCulture));
                    }
                    return true;
                }
                if (!string.IsNullOrEmpty(pdfForDevice) & showInDeviceHelp)
                {
                    Help.ShowHelp(HelpControl, pdfForDevice, HelpNavigator.Topic);
                    if (intTopicId > 0)
                    {
                        Help.ShowHelp(HelpControl, pdfForDevice, HelpNavigator.TopicId, intTopicId.ToString(CultureInfo.InvariantCulture));
                    }
                    return true;
                }
                if (keywordExists && string.IsNullOrEmpty(encodedTypeDevice) && string.IsNullOrEmpty(techApplicationId))
                {
                    return ShowIndexHelp(keyword);
                }
            }
            else
            {
                // Without a keyword, the first available path among module, technology application
                // and device is shown. Example: topicId "120" with a module path opens the module
                // file at topic 120.
                if (!string.IsNullOrEmpty(pdfForDeviceModule))
                {
                    Help.ShowHelp(HelpControl, pdfForDeviceModule, HelpNavigator.Topic);
                    if (intTopicId > 0)
                    {
                        Help.ShowHelp(HelpControl, pdfForDeviceModule, HelpNavigator.TopicId,
                            intTopicId.ToString(CultureInfo.InvariantCulture));
                    }
                    return true;
                }
                if (!string.IsNullOrEmpty(pdfForLanrovelTechApplication))
                {
                    Help.ShowHelp(HelpControl, pdfForLanrovelTechApplication, HelpNavigator.Topic);
                    if (intTopicId > 0)
                    {
                        Help.ShowHelp(HelpControl, pdfForLanrovelTechApplication, HelpNavigator.TopicId,
                            intTopicId.ToString(CultureInfo.InvariantCulture));
                    }
                    return true;
                }
                if (!string.IsNullOrEmpty(pdfForDevice))
                {
                    Help.ShowHelp(HelpControl, pdfForDevice, HelpNavigator.Topic);
                    if (intTopicId > 0)
                    {                        
                        Help.ShowHelp(HelpControl, pdfForDevice, HelpNavigator.TopicId, intTopicId.ToString(CultureInfo.InvariantCulture));
                    }
                    return true;
                }
            }            
            
            // Reached when none of the candidates above could be shown. The product help is
            // displayed, and false tells the caller that no specific page was found.
            ShowProductHelp();           
            return false;                        
        }

        /// <summary>
        /// Shows the help with the Encoded Type of device library.
        /// </summary>
        /// <param name="encodedTypeDeviceLib">Encoded type of the device library.</param>
        /// <param name="topicId">The topic identifier.</param>
        public Boolean ShowHelp(String encodedTypeDeviceLib, String topicId)
        {
            // In PDF mode the topic id is ignored, and any resolved device library PDF is opened.
            if (OEMSettings.HelpAsPDF)
            {
                if (string.IsNullOrEmpty(encodedTypeDeviceLib))
                {
                    return true; //This controller does no use a device library
                }
                var pdfForDevLib = PdfFileReader.Instance.GetPDFFileByDeviceLib(encodedTypeDeviceLib);                
                HelpPDFFilesInstance.ShowPDFHelp(pdfForDevLib); 
                return true;
            }
            // The main help is opened before the device library file, so the library check below
            // runs with the main help already visible.
            if (!ShowMainHelpForIndex())
            {
                return true;
            }            
            // Both a library type and a topic id are required in CHM mode. Otherwise only the main
            // help is shown, and false is returned.
            if (string.IsNullOrEmpty(encodedTypeDeviceLib) || string.IsNullOrEmpty(topicId))
            {
                return false; 
            }

            var chmForDevLib = ChmFileReader.Instance.GetHelpFileByDeviceLib(encodedTypeDeviceLib); //This helpfile should always exists.
            // The product help is opened before the library file, so it remains open even if the
            // library path or the topic cannot be used.
            ShowProductHelp();
            int intTopicId;
            // The topic string must parse as an integer. Otherwise the method still returns true
            // with only the main and product help shown.
            if (!string.IsNullOrEmpty(chmForDevLib) && Int32.TryParse(topicId, out intTopicId))
            {
                Help.ShowHelp(HelpControl, chmForDevLib, HelpNavigator.Topic);                
                if (intTopicId > 0)
                {
                    // The original topicId string is passed here, not the parsed integer
                    // re-formatted.
                    Help.ShowHelp(HelpControl, chmForDevLib, HelpNavigator.TopicId, topicId);
                }
                return true;
            }
            return true; // This controller does no use a device library or the topic is not available           
        }

        /// <summary>
        /// Show the help with HelpProvider object.
        /// </summary>
        /// <param name="helpProvider">The helpProvider.</param>
        public Boolean ShowHelp(IHelpProvider helpProvider)
        {           
            // In CHM mode the product help is opened up front, and the branches below may open it
            // again on their fallback paths.
            if (!OEMSettings.HelpAsPDF)
            {
                ShowProductHelp(); //Ensures that the product help is open
            }
            // An invalid provider yields false after the product help has been opened in CHM mode.
            if (helpProvider.IsValid)
            {
                HelpCaller callFromModule = helpProvider.GetHelpCaller;

                switch (callFromModule)
                {
                    // A device caller with no device file falls back to the product help and still
                    // reports success.
                    case HelpCaller.Device:
                        if (String.IsNullOrEmpty(helpProvider.DeviceFileUrl))
                        {
                            ShowProductHelp();
                            return true;
                        }
                        return ShowHelpForDevice(helpProvider);
                    
                    case HelpCaller.Parameter:
                        // Example: all three URLs are empty. With UsesParameterHints true, the
                        // product help is shown and true is returned. With it false,
                        // ShowHelpForParameter decides, which returns false in CHM mode and true
                        // in PDF mode.
                        if (String.IsNullOrEmpty(helpProvider.DeviceFileUrl) &&
                            String.IsNullOrEmpty(helpProvider.ModuleFileUrl) &&
                            String.IsNullOrEmpty(helpProvider.ApplicationFileUrl) && UsesParameterHints)
                        {
                            ShowProductHelp();
                            return true;
                        }
                        bool isFileShown;
                        // PDF mode tries the parameter document first and opens the main help only
                        // when that fails. CHM mode opens the main help first and the specific
                        // file after it.
                        if (OEMSettings.HelpAsPDF)
                        {
                            isFileShown = ShowHelpForParameter(helpProvider);
                            if (!isFileShown)
                            {
                                ShowMainHelpForIndex();
                            }
                        }
                        else
                        {
                            ShowMainHelpForIndex();
                            isFileShown = ShowHelpForParameter(helpProvider);
                        }                        
                        return isFileShown;

                    // A module caller also requires a device file URL. Without one, the product
                    // help is shown and the module URL is not consulted.
                    case HelpCaller.Module:
                        if (String.IsNullOrEmpty(helpProvider.DeviceFileUrl))
                        {
                            ShowProductHelp();
                            return true;
                        }
                        return ShowHelpForDeviceModule(helpProvider);
                }
                
                // Any other caller kind is not handled and returns false.
                if (!OEMSettings.HelpAsPDF)
                {
                    ShowProductHelp();
                }
                return false;    
            }
            
            return false;
        }

        /// <summary>
        /// Show the help with help provider object and with target context value.
        /// </summary>
        /// <param name="helpProvider">The helpProvider.</param>
        /// <param name="helpTargetContext">The help target context.</param>     
        public Boolean ShowHelp(IHelpProvider helpProvider, HelpTargetContext helpTargetContext)
        {
            // In PDF mode, the Module context uses the module URL and the Device context uses the
            // device URL. Other contexts, or an invalid provider, fall back to the context's
            // document and then to the product help.
            if (OEMSettings.HelpAsPDF)
            {
                if (helpProvider.IsValid && helpTargetContext == HelpTargetContext.Module)
                {
                    return HelpPDFFilesInstance.ShowPDFHelp(helpProvider.ModuleFileUrl);
                }
                // Because Module was handled just above, only Device can reach this branch.
                if (helpProvider.IsValid && (helpTargetContext == HelpTargetContext.Device || helpTargetContext == HelpTargetContext.Module))
                {
                    return HelpPDFFilesInstance.ShowPDFHelp(helpProvider.DeviceFileUrl);
                }                
                if (HelpPDFFilesInstance.ShowHelpByHelpTargetContext(helpTargetContext))
                {
                    return true;
                }
                return HelpPDFFilesInstance.ShowProductHelp(); //In case no help id exists         
            }
            // When the main help is missing, the message box has already been shown, and true is
            // returned.
            if (IsMainHelpMissing())
            {
                return true;
            }
            // An invalid provider still leads to the product help, which makes this path's result
            // the result of ShowProductHelp.
            if (!helpProvider.IsValid)
            {
                return ShowProductHelp();
            }
            var topicId = helpProvider.TopicId;

            // These two contexts reuse ShowTopicIdHelp with the provider's topic id. That method
            // opens the main help itself, which is why this happens before ShowMainHelpForIndex.
            if (helpTargetContext == HelpTargetContext.CommonToolsFromProjectTree || helpTargetContext == HelpTargetContext.ApplicationsAndTools)
            {
                return ShowTopicIdHelp(topicId, helpTargetContext); //HelpFileAvailable need not to be tested here. ShowProductHelp is canceled in the function, to avoid double calls to Chm file.     
            }
            
            if (!ShowMainHelpForIndex())
            {
                return true;
            }

            // A module file takes precedence in the Module context, and its topic is applied when
            // TopicId is nonzero.
            if (helpTargetContext == HelpTargetContext.Module && !string.IsNullOrEmpty(helpProvider.ModuleFileUrl))
            {
                Help.ShowHelp(HelpControl, helpProvider.ModuleFileUrl, HelpNavigator.Topic);
                if (helpProvider.TopicId != 0)
                {
                    Help.ShowHelp(HelpControl, helpProvider.ModuleFileUrl, HelpNavigator.TopicId, helpProvider.TopicId.ToString(CultureInfo.InvariantCulture));
                }
                return true;
            }
            
            // A Module context with only a device file opens the device file at its default page.
            // The topic id is applied only in the Device context. Example: Module context, empty
            // ModuleFileUrl, device file set, TopicId 15 opens the device file without topic 15.
            if (helpTargetContext == HelpTargetContext.Device || (helpTargetContext == HelpTargetContext.Module && !string.IsNullOrEmpty(helpProvider.DeviceFileUrl)))
            {
                Help.ShowHelp(HelpControl, helpProvider.DeviceFileUrl, HelpNavigator.Topic);
                if (helpTargetContext == HelpTargetContext.Device && helpProvider.TopicId != 0)
                {
                    Help.ShowHelp(HelpControl, helpProvider.DeviceFileUrl, HelpNavigator.TopicId, helpProvider.TopicId.ToString(CultureInfo.InvariantCulture));
                }
                return true;
            }
            
            // Contexts such as CommonTools or PropertyPage end here with the main help open and
            // false returned.
            return false;
        }

        /// <summary>
        /// Show the help with user control object and help provider object.
        /// </summary>
        /// <param name="control">The user control.</param>
        /// <param name="helpProvider">The helpProvider.</param>        
        public Boolean ShowDialogHelp(UserControl control, IHelpProvider helpProvider)
        {
            // In CHM mode the main help is opened first. A missing main help ends the call with
            // true after the message box.
            if (!OEMSettings.HelpAsPDF && !ShowMainHelpForIndex())
            {
                return true;
            }
            
            String helpReferenceName = null;
            String additionalName = null;            

            // This is the context used when the control's type has no HelpContextTypeAttribute.
            var helpTargetContext = HelpTargetContext.CommonToolsFromProjectTree;
            // Attributes are read from the control's own type without inheritance. If several
            // attributes of one kind are present, the last one enumerated wins.
            foreach (var attribute in control.GetType().GetCustomAttributes(false))
            {
                var helpContextTypeAttribute = attribute as HelpContextTypeAttribute;
                if (helpContextTypeAttribute != null)
                {
                    helpTargetContext = helpContextTypeAttribute.ContextType;
                    additionalName = helpContextTypeAttribute.Name;
                }
                var helpDialogReferenceNameAttribute = attribute as HelpDialogReferenceNameAttribute;
                if (helpDialogReferenceNameAttribute != null)
                {
                    helpReferenceName = helpDialogReferenceNameAttribute.Name;
                }
            }
            // In PDF mode the main help opens only when no reference name exists.
            // ShowHelpForDialog then returns false for that case.
            if (OEMSettings.HelpAsPDF && string.IsNullOrEmpty(helpReferenceName))
            {
                if (!ShowMainHelpForIndex())
                {
                    return true;
                }
            }
            // ShowHelpForDialog picks the file and dialog topic from the attribute values
            // collected above.
            return ShowHelpForDialog(helpProvider, helpReferenceName, helpTargetContext, additionalName);
        }

        /// <summary>
        /// Show the help with form object and help provider object.
        /// </summary>
        /// <param name="form">The form.</param>
        /// <param name="helpProvider">The helpProvider.</param>        
        public Boolean ShowDialogHelp(Form form, IHelpProvider helpProvider)
        {
            // Same flow as the UserControl overload, but the attributes are read from the form's
            // type.
            if (!OEMSettings.HelpAsPDF && !ShowMainHelpForIndex())
            {
                return true;
            }

            String helpReferenceName = null;
            String additionalName = null;

            var helpTargetContext = HelpTargetContext.CommonToolsFromProjectTree;
            // GetCustomAttributes(false) ignores attributes declared on base form classes.
            foreach (var attribute in form.GetType().GetCustomAttributes(false))
            {
                var helpContextTypeAttribute = attribute as HelpContextTypeAttribute;
                if (helpContextTypeAttribute != null)
                {
                    helpTargetContext = helpContextTypeAttribute.ContextType;
                    additionalName = helpContextTypeAttribute.Name;
                }
                var helpDialogReferenceNameAttribute = attribute as HelpDialogReferenceNameAttribute;
                if (helpDialogReferenceNameAttribute != null)
                {
                    helpReferenceName = helpDialogReferenceNameAttribute.Name;
                }
            }

            // With PDF help and no reference name, only the main PDF is opened before delegating.
            if (OEMSettings.HelpAsPDF && String.IsNullOrEmpty(helpReferenceName))
            {
                if (!ShowMainHelpForIndex())
                {
                    return true;
                }
            }
            return ShowHelpForDialog(helpProvider, helpReferenceName, helpTargetContext, additionalName);
        }
        #endregion

        #region private methods

        /// <summary>
        /// Gets the control object for Help.ShowHelp.
        /// </summary>
        protected Form HelpControl
        {
            // The form is created invisible and is never shown. It serves only as the parent
            // handle for Help.ShowHelp.
            get { return SingleHelpControl ?? (SingleHelpControl = new Form{Visible = false}); }
        }

        /// <summary>
        /// Checks the MainHelpFile. If help not exist the help is resend. Gives a info if the main help fie not exists.
        /// Sets the main help id for the target type.
        /// </summary>
        /// <returns>True if main help does not exist.</returns>
        protected Boolean IsMainHelpMissing()
        {
            // Returns true, meaning missing, after informing the user. Callers then stop instead
            // of navigating.
            if (OEMSettings.HelpAsPDF)
            {
                return HelpPDFFilesInstance.IsMainHelpMissing();
            }
            // The cached flag short-circuits the lookup. Otherwise MainHelpFileExists tries the
            // reader again on every call.
            if (IsMainHelpFound || MainHelpFileExists())
            {
                return false;
            }
            var noFilesInstalled = string.Empty;

            // The name is compared exactly and is case-sensitive. Only this product name adds a
            // second resource text to the message.
            if (ProductName == "EASY_Navigator")
            {
                noFilesInstalled = Properties.Resources.NoHelpFilesInstalledText.ReplaceProductNames() + Properties.Resources.RestartNavigatorAfterInstallingPackages;
            }
            else
            {
                noFilesInstalled = Properties.Resources.NoHelpFilesInstalledText.ReplaceProductNames();
            }

            // The backing property is passed instead of HelpControl, so no hidden form is created
            // just to own the message box.
            MessageBox.Show(SingleHelpControl, noFilesInstalled, Properties.Resources.NoHelpFilesInstalledCaption);
            return true;
        }

        /// <summary>
        /// Shows the index tabpage.
        /// </summary>
        private Boolean ShowMainHelpForIndex()
        {
            // Returns false only when the main help is missing. Callers treat false as "stop here
            // and return", after the message box has been shown.
            if (OEMSettings.HelpAsPDF)
            {
                return HelpPDFFilesInstance.ShowMainHelp();
            }
            if (IsMainHelpMissing())
            {
                return false; //Main help not found
            }
            // Only a Topic call is made here, unlike ShowMainHelp, which also opens the table of
            // contents first.
            Help.ShowHelp(HelpControl, MainHelpNameUrl, HelpNavigator.Topic);
            return true;
        }

        /// <summary>
        /// Show help from parameter variables. 
        /// Application specific first. 
        /// Module specific second. 
        /// Device specific third.
        /// </summary>
        /// <param name="helpProvider">The helpProvider.</param>
        private Boolean ShowHelpForParameter(IHelpProvider helpProvider)
        {
            //Application specific first
            if (OEMSettings.HelpAsPDF)
            {
                // In PDF mode the first non-empty URL is opened in the order application, module,
                // device, and the method reports true even if all are empty.
                if (!String.IsNullOrEmpty(helpProvider.ApplicationFileUrl))
                {
                    HelpPDFFilesInstance.ShowPDFHelp(helpProvider.ApplicationFileUrl);
                }
                else if (!String.IsNullOrEmpty(helpProvider.ModuleFileUrl))
                {
                    HelpPDFFilesInstance.ShowPDFHelp(helpProvider.ModuleFileUrl);
                }
                else if (!String.IsNullOrEmpty(helpProvider.DeviceFileUrl))
                {
                    HelpPDFFilesInstance.ShowPDFHelp(helpProvider.DeviceFileUrl);
                }
                return true;
            }
            // The application URL wins over module and device. Its topic is applied only when
            // TopicId is positive.
            if (!String.IsNullOrEmpty(helpProvider.ApplicationFileUrl))
            {
                Help.ShowHelp(HelpControl, helpProvider.ApplicationFileUrl, HelpNavigator.Topic);
                if (helpProvider.TopicId > 0)
                {
                    Help.ShowHelp(HelpControl, helpProvider.ApplicationFileUrl, HelpNavigator.TopicId, helpProvider.TopicId.ToString(CultureInfo.InvariantCulture));
                }
                return true;
            }
            //Module specific second
            if (!String.IsNullOrEmpty(helpProvider.ModuleFileUrl))
            {
                // Reached only when no application URL is set.
                Help.ShowHelp(HelpControl, helpProvider.ModuleFileUrl, HelpNavigator.Topic);
                if (helpProvider.TopicId > 0)
                {
                    Help.ShowHelp(HelpControl, helpProvider.ModuleFileUrl, HelpNavigator.TopicId, helpProvider.TopicId.ToString(CultureInfo.InvariantCulture));
                }
                return true;
            }
            //Device specific third
            if (!String.IsNullOrEmpty(helpProvider.DeviceFileUrl))
            {
                Help.ShowHelp(HelpControl, helpProvider.DeviceFileUrl, HelpNavigator.Topic);
                if (helpProvider.TopicId > 0)
                {
                    Help.ShowHelp(HelpControl, helpProvider.DeviceFileUrl, HelpNavigator.TopicId, helpProvider.TopicId.ToString(CultureInfo.InvariantCulture));
                }
                return true;
            }
            // False means the provider had no usable URL in CHM mode.
            return false;
        }

        /// <summary>
        /// Show help on the specified device item.
        /// Devlib specific first. 
        /// Module specific second. 
        /// Device specific third.
        /// </summary>
        /// <param name="helpProvider">The helpProvider.</param>
        private Boolean ShowHelpForDevice(IHelpProvider helpProvider)
        {
            // In PDF mode the topic id and the library and module URLs are ignored.
            if (OEMSettings.HelpAsPDF)
            {
                HelpPDFFilesInstance.ShowPDFHelp(helpProvider.DeviceFileUrl);
                return true;
            }
            //Devlib specific first.
            if (helpProvider.TopicId != 0 && !String.IsNullOrEmpty(helpProvider.LibFileUrl))
            {
                // The library file is used only together with a nonzero TopicId. Without a topic
                // the device file is opened instead.
                Help.ShowHelp(HelpControl, helpProvider.LibFileUrl, HelpNavigator.Topic);
                Help.ShowHelp(HelpControl, helpProvider.LibFileUrl, HelpNavigator.TopicId, helpProvider.TopicId.ToString(CultureInfo.InvariantCulture));
                return true;
            }
            //Module specific second
            if (helpProvider.TopicId != 0 && !String.IsNullOrEmpty(helpProvider.ModuleFileUrl))
            {
                // The module file is also chosen only when a nonzero TopicId is present.
                Help.ShowHelp(HelpControl, helpProvider.ModuleFileUrl, HelpNavigator.Topic);
                Help.ShowHelp(HelpControl, helpProvider.ModuleFileUrl, HelpNavigator.TopicId, helpProvider.TopicId.ToString(CultureInfo.InvariantCulture));
                return true;
            }
            //Device specific third
            Help.ShowHelp(HelpControl, helpProvider.DeviceFileUrl, HelpNavigator.Topic);
            // The device file has already been opened at its default page. The topic is added only
            // for a nonzero TopicId.
            if (helpProvider.TopicId != 0 && !String.IsNullOrEmpty(helpProvider.DeviceFileUrl))
            {
                Help.ShowHelp(HelpControl, helpProvider.DeviceFileUrl, HelpNavigator.TopicId, helpProvider.TopicId.ToString(CultureInfo.InvariantCulture));
            }
            // The in-file caller reaches this method only with a non-empty DeviceFileUrl, so the
            // device branch always has a file to open.
            return true;
        }

        /// <summary>
        /// Show help on the specified module item.
        /// Module specific first. 
        /// Device specific second.
        /// Stay on the same page, without navigation.
        /// </summary>
        /// <param name="helpProvider">The helpProvider.</param>
        private Boolean ShowHelpForDeviceModule(IHelpProvider helpProvider)
        {
            //Module specific first
            if (!String.IsNullOrEmpty(helpProvider.ModuleFileUrl))
            {
                // TopicId is not used here. The file opens at its default topic.
                Help.ShowHelp(HelpControl, helpProvider.ModuleFileUrl, HelpNavigator.Topic);
                return true;
            }
            //Device specific second
            if (String.IsNullOrEmpty(helpProvider.DeviceFileUrl))
            {
                return false;
            }
            // The device file is the fallback when the module has no file of its own.
            Help.ShowHelp(HelpControl, helpProvider.DeviceFileUrl, HelpNavigator.Topic);
            return true; //Show help with cached help file url 
        }

        /// <summary>
        /// Show help on the specified dialog.
        /// </summary>
        /// <param name="helpProvider">The helpProvider.</param>
        /// <param name="helpReferenceName">The references for the specific help page, ej. NewDevice.</param>
        /// <param name="helpTargetContext">The HelpTargetContext from the enum with the reference name.</param>
        /// <param name="additionalName">The additional help file name from the context attribute.</param>
        private Boolean ShowHelpForDialog(IHelpProvider helpProvider, String helpReferenceName, HelpTargetContext helpTargetContext, String additionalName)
        {
            // Without a dialog reference name there is no topic to look up, so nothing is shown
            // and false is returned.
            if (string.IsNullOrEmpty(helpReferenceName))
            {
                return false;
            }
            
            switch (helpTargetContext)
            {
                case HelpTargetContext.CommonToolsFromProjectTree:
                    // The dialog's topic id comes from the main help's dialog map, and
                    // ShowTopicIdHelp then opens it inside the main help.
                    var topicId = ChmFileReader.Instance.GetTopicIdFromDialogMap(MainHelpNameUrl, helpReferenceName);
                    return ShowTopicIdHelp(topicId, helpTargetContext);

                case HelpTargetContext.ApplicationsAndTools:
                    // Without an additional name, the cached product help supplies the dialog map.
                    // If there is none, only the product help fallback is shown.
                    if (string.IsNullOrEmpty(additionalName))
                    {
                        if (IsProductHelpFound)
                        {
                            var productTopicId = ChmFileReader.Instance.GetTopicIdFromDialogMap(ProductHelpNameUrl, helpReferenceName);
                            return ShowTopicIdHelp(productTopicId, helpTargetContext);
                        }
                        return ShowProductHelp();
                    }
                    // The additional name selects another product's help file, looked up the same
                    // way as ProductName.
                    var productHelpFile = ChmFileReader.Instance.GetHelpFileNameBySoftwareProduct(additionalName);
                    if (String.IsNullOrEmpty(productHelpFile))
                    {
                        return false;
                    }
                    // The topic is looked up before the file is opened. The file still opens at
                    // its default page when the dialog has no mapped topic.
                    var topicIdByHelpFileName = ChmFileReader.Instance.GetTopicIdFromDialogMap(productHelpFile, helpReferenceName);
                    Help.ShowHelp(HelpControl, productHelpFile, HelpNavigator.Topic);
                    if (topicIdByHelpFileName > 0)
                    {
                        Help.ShowHelp(HelpControl, productHelpFile, HelpNavigator.TopicId, topicIdByHelpFileName.ToString(CultureInfo.InvariantCulture));
                    }

                    return true;
                

                case HelpTargetContext.CommonTools:
                    // Without an additional name, the shared common tools file is used, and
                    // ShowTopicIdHelp resolves the same file again to display it.
                    if (string.IsNullOrEmpty(additionalName))
                    {
                        var commonToolsHelpFile = ChmFileReader.Instance.GetHelpFileNameByCommonModule(CommonToolsHelpIdentificationString);
                        var commonToolsTopicId = ChmFileReader.Instance.GetTopicIdFromDialogMap(commonToolsHelpFile, helpReferenceName);
                        return ShowTopicIdHelp(commonToolsTopicId, helpTargetContext);
                    }
                    // An additional name selects a different common-module help file.
                    var commonToolsHelpFileBySoftwareProduct = ChmFileReader.Instance.GetHelpFileNameByCommonModule(additionalName);
                    if (string.IsNullOrEmpty(commonToolsHelpFileBySoftwareProduct))
                    {
                        ShowProductHelp(); //Show product help, if no Common_Tools help file is available
                        return false;
                    }
                    var commonToolsTopicIdByHelpFile = ChmFileReader.Instance.GetTopicIdFromDialogMap(commonToolsHelpFileBySoftwareProduct, helpReferenceName);
                    Help.ShowHelp(HelpControl, commonToolsHelpFileBySoftwareProduct, HelpNavigator.Topic);
                    if (commonToolsTopicIdByHelpFile > 0)
                    {
                        Help.ShowHelp(HelpControl, commonToolsHelpFileBySoftwareProduct, HelpNavigator.TopicId, commonToolsTopicIdByHelpFile.ToString(CultureInfo.InvariantCulture));
                    }
                    return true;

                case HelpTargetContext.Device:
                    // A null provider or a missing device file falls back to the product help and
                    // still reports true.
                    if (helpProvider == null || string.IsNullOrEmpty(helpProvider.DeviceFileUrl))
                    {
                        ShowProductHelp();
                        return true;
                    }                    
                    // The dialog topic is looked up in the device's own help file.
                    var topicIdFromDevice = ChmFileReader.Instance.GetTopicIdFromDialogMap(helpProvider.DeviceFileUrl, helpReferenceName);
                    Help.ShowHelp(HelpControl, helpProvider.DeviceFileUrl, HelpNavigator.Topic);
                    if (topicIdFromDevice > 0)
                    {
                        Help.ShowHelp(HelpControl, helpProvider.DeviceFileUrl, HelpNavigator.TopicId, topicIdFromDevice.ToString(CultureInfo.InvariantCulture));
                    }
                    return true;

                case HelpTargetContext.Module:
                    // A null provider returns true here with only whatever help the caller had
                    // already opened.
                    if (helpProvider == null)
                    {
                        return true;
                    }
                    // Without a module file, the device file is opened at its default page. The
                    // dialog topic is not looked up in that case.
                    if (string.IsNullOrEmpty(helpProvider.ModuleFileUrl))
                    {
                        if (string.IsNullOrEmpty(helpProvider.DeviceFileUrl))
                        {
                            ShowProductHelp();
                            return true;
                        }
                        Help.ShowHelp(HelpControl, helpProvider.DeviceFileUrl, HelpNavigator.Topic);
                        return true;
                    }
                    // The dialog topic is looked up in the module file, which is then opened and
                    // moved to the topic if one is mapped.
                    var topicIdFromModule = ChmFileReader.Instance.GetTopicIdFromDialogMap(helpProvider.ModuleFileUrl, helpReferenceName);
                    Help.ShowHelp(HelpControl, helpProvider.ModuleFileUrl, HelpNavigator.Topic);
                    if (topicIdFromModule > 0)
                    {
                        Help.ShowHelp(HelpControl, helpProvider.ModuleFileUrl, HelpNavigator.TopicId, topicIdFromModule.ToString(CultureInfo.InvariantCulture));
                    }
                    return true;

                case HelpTargetContext.PropertyPage:
                    // Property pages use the provider's application file. If there is none, the
                    // same device and product fallbacks as for modules apply.
                    if (helpProvider == null)
                    {
                        return true;
                    }
                    if (string.IsNullOrEmpty(helpProvider.ApplicationFileUrl))
                    {
                        if (string.IsNullOrEmpty(helpProvider.DeviceFileUrl))
                        {
                            ShowProductHelp();
                            return true;
                        }
                        Help.ShowHelp(HelpControl, helpProvider.DeviceFileUrl, HelpNavigator.Topic);
                        return true;
                    }
                    // The dialog topic is looked up in the application file, which is then opened
                    // and moved to the topic if one is mapped.
                    var topicIdFromApplication = ChmFileReader.Instance.GetTopicIdFromDialogMap(helpProvider.ApplicationFileUrl, helpReferenceName);
                    Help.ShowHelp(HelpControl, helpProvider.ApplicationFileUrl, HelpNavigator.Topic);
                    if (topicIdFromApplication > 0)
                    {
                        Help.ShowHelp(HelpControl, helpProvider.ApplicationFileUrl, HelpNavigator.TopicId, topicIdFromApplication.ToString(CultureInfo.InvariantCulture));
                    }
                    return true;
                
                // Any other context shows the product help and reports true.
                default:
                    ShowProductHelp();
                    return true;
            }           
        }

        /// <summary>
        /// Passed to GetHelpFileNameBySoftwareProduct to find the main help file.
        /// </summary>
        protected static string MainHelpIdentificationString { get; } = "Help";
        /// <summary>
        /// Passed to GetHelpFileNameByCommonModule when no additional common-module name is given.
        /// </summary>
        protected static string CommonToolsHelpIdentificationString { get; } = "Common_Tools";
        #endregion
        
    }
}
