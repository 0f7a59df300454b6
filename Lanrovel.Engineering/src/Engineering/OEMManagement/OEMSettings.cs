/*
 * Loads branding settings from a zip archive next to the assembly and exposes them as static state
 * whose getters fall back to built-in product and company names. Initialize finds the file, and
 * Read resets state through Clear, parses OEMSettings.xml and fills titles, images, package
 * manager and export settings, connection rules, offline package patterns and function add/remove
 * sets. Functions merges the global, package manager and installed-customer function sets on each
 * call. The extension methods swap placeholder tokens in text for the loaded titles, and
 * ReplaceProductNames applies them across a whole control tree.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Globalization;
using System.Windows.Forms;

namespace Lanrovel.Engineering.OEMManagement {
  internal class CsvFormatSettings {

    /// <summary>
    /// Gets a value indicating whether the CSV export should not export a header with the porduct name.
    /// </summary>
    /// <value>
    ///   <c>true</c> if the CSV export should not export a header with the porduct name; otherwise, <c>false</c>.
    /// </value>
    public bool ReduceHeader { get; internal set; }
  }

  internal class Customer {
    public Customer(Guid id, string name) {
      Id = id;
      Name = name;
    }

    public Guid Id {
      get;
      set;
    }

    public string Name {
      get;
      set;
    }

    public FunctionSet Functions {
      get;
      set;
    }
  }

  /// <summary>
  /// Holds customers keyed by Id; enumeration yields the dictionary's values.
  /// </summary>
  internal class CustomerCollection : IEnumerable<Customer> {
    private readonly Dictionary<Guid, Customer> customers = new Dictionary<Guid, Customer>();

    internal static CustomerCollection Read(XmlElement parentElement) {
      var collection = new CustomerCollection();

      if (parentElement == null)
        return collection;

      var customersElement = parentElement["Customers"];
      if (customersElement == null)
        return collection;

      foreach (var customer in ReadCustomers(customersElement)) {
        // Dictionary.Add throws on a repeated Key, which makes OEMSettings.Read fail as a whole
        // and return false.
        collection.customers.Add(customer.Id, customer);
      }

      return collection;
    }

    private static IEnumerable<Customer> ReadCustomers(XmlElement parentElement) {
      var customers = new List<Customer>();

      // Only direct Customer children are read; entries whose Key is not a parseable Guid are
      // skipped silently.
      var children = parentElement.SelectNodes("Customer");
      if (children != null) {
        foreach (XmlElement element in children) {
          var attribute = element.GetAttribute("Key");
          Guid id;
          if (Guid.TryParse(attribute, out id)) {
            var name = element.GetAttribute("Name");
            var customer = new Customer(id, name) {
              Functions = FunctionSet.Read(element)
            };
            customers.Add(customer);
          }
        }
      }

      return customers;
    }

    public IEnumerator<Customer> GetEnumerator() {
      return customers.Values.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }
  }

  internal class ExportFormatSettings {
    public CsvFormatSettings CsvExportSettings { get; private set; }

    internal static ExportFormatSettings Read(XmlElement parentElement) {
      var collection = new ExportFormatSettings();

      // The parent element is not null-checked here; CsvExportSettings stays null when there is no
      // CSV element.
      var exportFormatsNode = parentElement.SelectSingleNode("ExportFormats");
      if (exportFormatsNode != null) {
        var csvNode = exportFormatsNode["CSV"];
        if (csvNode != null) {
          collection.CsvExportSettings = new CsvFormatSettings() {
            ReduceHeader = csvNode["ReduceHeader"] != null
          };
        }
      }

      return collection;
    }
  }

  internal class FunctionEntry {
    public FunctionEntry(string name) {
      Name = name;
    }

    public string Name { get; private set; }

    /// <summary>
    /// A single entry can carry both flags when its name appears in both the Remove and Add lists.
    /// </summary>
    public bool IsAdded { get; internal set; }

    public bool IsRemoved { get; internal set; }
  }

  internal class FunctionSet {
    private readonly Dictionary<string, FunctionEntry> functions = new Dictionary<string, FunctionEntry>();

    public bool IsFunctionAdded(string name) {
      // An unknown name reports false rather than throwing; a null name throws from ContainsKey.
      if (functions.ContainsKey(name))
        return functions[name].IsAdded;

      return false;
    }

    public bool IsFunctionRemoved(string name) {
      if (functions.ContainsKey(name))
        return functions[name].IsRemoved;

      return false;
    }

    /// <summary>
    /// Remove is read before Add, so a shared name ends as one entry marked both ways. Example:
    /// Remove {A, B}, Add {B, C} gives A removed, B removed and added, C added.
    /// </summary>
    internal static FunctionSet Read(XmlElement parentElement) {
      var collection = new FunctionSet();

      if (parentElement == null)
        return collection;

      var functionsNode = parentElement["Functions"];
      if (functionsNode == null)
        return collection;

      var removeFunctionsNode = functionsNode["Remove"];
      if (removeFunctionsNode != null) {
        var remove = ReadFunctions(removeFunctionsNode);
        foreach (var function in remove) {
          function.IsRemoved = true;
          // A name repeated inside Remove throws from Dictionary.Add; a name repeated inside Add
          // only sets IsAdded again.
          collection.functions.Add(function.Name, function);
        }
      }

      var addFunctionsNode = functionsNode["Add"];
      if (addFunctionsNode != null) {
        var add = ReadFunctions(addFunctionsNode);
        foreach (var function in add) {
          if (collection.functions.ContainsKey(function.Name)) {
            var removedFunction = collection.functions[function.Name];
            removedFunction.IsAdded = true;
          }
          else {
            function.IsAdded = true;
            collection.functions.Add(function.Name, function);
          }
        }
      }

      return collection;
    }

    /// <summary>
    /// Merges by name, and the first set merged wins. Entries are shared by reference, not copied,
    /// so a name already present keeps its flags from the earlier source.
    /// </summary>
    internal void Add(FunctionSet funcs) {
      if (funcs == null)
        return;

      foreach (var function in funcs.functions) {
        if (!functions.ContainsKey(function.Key))
          functions.Add(function.Key, function.Value);
      }
    }

    private static IEnumerable<FunctionEntry> ReadFunctions(XmlElement parentElement) {
      var functions = new List<FunctionEntry>();

      var children = parentElement.SelectNodes("Function");
      if (children != null) {
        foreach (XmlElement element in children) {
          // A Function element without a Name attribute yields an entry with an empty name.
          var name = element.GetAttribute("Name");
          functions.Add(new FunctionEntry(name));
        }
      }

      return functions;
    }
  }

  internal static class OEMSettings {
    #region "Constants..."

    internal const string ProductNameEASYStarter = "EASY Starter";
    internal const string ProductNamePackageManager = "EASY Package Manager";
    internal const string ProductNameApplicationLoader = "EASY Starter (Application Loader)";
    internal const string ProductNameFirmwareLoader = "EASY Starter (Firmware Loader)";
    private const string ConfigurationFileName = "brand.cfg";

    #endregion

    /// <summary>
    /// Set only when the settings name a Resources bundle; GetConnectionText depends on it.
    /// </summary>
    private static System.Resources.ResourceManager resourceManager;
    /// <summary>
    /// Each entry is a regular expression pattern that IsOfflinePackage tests package names
    /// against.
    /// </summary>
    private static readonly List<string> OfflinePackageNames = new List<string>();

    /// <summary>
    /// Null when no Connections element was loaded, which IsConnectionVisible treats as everything
    /// visible.
    /// </summary>
    private static XmlElement connectionsElement;
    private static CustomerCollection customers;
    private static FunctionSet functions;

    private static string applicationLoaderTitle;
    private static string firmwareLoaderTitle;
    private static string title;

    public static bool Initialize() {
      // CodeBase is a URI, so it is converted to a local path before taking its directory.
      string assemblyFile = new Uri(typeof(OEMSettings).Assembly.CodeBase).LocalPath;
      string libraryDir = Path.GetDirectoryName(assemblyFile);

      if (libraryDir != null) {
        var file = new FileInfo(Path.Combine(libraryDir, ConfigurationFileName));
        // A missing file leaves the defaults in place and reports false.
        if (!file.Exists)
          return false;

        return Read(file);
      }

      return false;
    }

    public static bool HasOEMSettings { get; private set; }

    public static string CurrentApplicationTitle { get; set; }

    public static string Title {
      get {
        if (string.IsNullOrEmpty(title))
          return ProductNameEASYStarter;

        return title;
      }

      private set {
        title = value;
      }
    }

    public static string FirmwareLoaderTitle {
      get {
        if (string.IsNullOrEmpty(firmwareLoaderTitle))
          return ProductNameFirmwareLoader;

        return firmwareLoaderTitle;
      }

      private set {
        firmwareLoaderTitle = value;
      }
    }

    public static string ApplicationLoaderTitle {
      get {
        if (string.IsNullOrEmpty(applicationLoaderTitle))
          return ProductNameApplicationLoader;

        return applicationLoaderTitle;
      }

      private set {
        applicationLoaderTitle = value;
      }
    }

    public static System.Drawing.Image SplashScreen { get; private set; }

    public static System.Drawing.Image ReportHeader { get; private set; }

    public static string CompanyName { get; private set; }

    /// <summary>
    /// Replaces each character outside the allowed set with an underscore, e.g. "Acme/Co: Ltd"
    /// becomes "Acme_Co_ Ltd". The result feeds registry and application data paths through
    /// CompanyPath.
    /// </summary>
    public static string CompanyNameKey {
      get {
        if (HasOEMSettings && !string.IsNullOrEmpty(CompanyName)) {
          var re = new System.Text.RegularExpressions.Regex(@"[^~()0-9 a-zA-Z._-]");
          return re.Replace(CompanyName, "_");
        }

        return "Lanrovel";
      }
    }

    /// <summary>
    /// Gets a value indicating whether help is deliverd as PDF.
    /// </summary>
    /// <value>
    ///   <c>true</c> if help is deliverd as PDF; otherwise, <c>false</c>.
    /// </value>
    public static bool HelpAsPDF { get; private set; }

    /// <summary>
    /// Builds a fresh set on each call. Precedence on duplicate names runs global set, then package
    /// manager set, then customers whose add-on is installed; a null set is ignored by
    /// FunctionSet.Add.
    /// </summary>
    public static FunctionSet Functions {
      get {
        var allFunctions = new FunctionSet();
        allFunctions.Add(OEMSettings.functions);
        allFunctions.Add(PackageManagerSettings.Functions);

        if (OEMSettings.customers != null) {
          foreach (var customer in OEMSettings.customers) {
            if (!AddOns.AddOnRegistry.IsInstalled(customer.Id))
              continue;
            allFunctions.Add(customer.Functions);
          }
        }

        return allFunctions;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the licensed functions should be removed.
    /// </summary>
    /// <value>
    ///   <c>true</c> if the licensed functions are removed; otherwise, <c>false</c>.
    /// </value>
    public static bool RemoveLicensedFunctions { get; private set; }

    public static PackageManagerConfiguration PackageManagerSettings { get; private set; }

    public static ExportFormatSettings ExportFormatsSettings { get; private set; }

    /// <summary>
    /// Resets titles, images, company name, help flag, offline patterns and package manager
    /// settings. The function sets, customers, connection rules, resource manager, export settings
    /// and RemoveLicensedFunctions are not touched here.
    /// </summary>
    public static void Clear() {
      OfflinePackageNames.Clear();
      HasOEMSettings = false;
      Title = null;
      ApplicationLoaderTitle = null;
      FirmwareLoaderTitle = null;
      SplashScreen = null;
      ReportHeader = null;
      CompanyName = null;
      HelpAsPDF = false;
      PackageManagerSettings = new PackageManagerConfiguration();
    }

    public static bool IsOfflinePackage(string packageName) {
      foreach (var offlinePackageName in OfflinePackageNames) {
        // Patterns are unanchored, so "Demo" matches "MyDemoPackage"; an invalid pattern throws
        // out to the caller.
        var regex = new System.Text.RegularExpressions.Regex(offlinePackageName);
        if (regex.IsMatch(packageName))
          return true;
      }

      return false;
    }

    /// <summary>
    /// No Connections element means visible. An unlisted id uses the VisibleDefault attribute. A
    /// missing or non-boolean attribute makes bool.Parse throw, which yields false.
    /// </summary>
    public static bool IsConnectionVisible(string connectionId) {
      try {
        if(connectionsElement == null)
          return true;

        // The id is placed inside double quotes in the XPath, so an id containing a double quote
        // makes the query throw and the result false.
        var query = string.Format(CultureInfo.InvariantCulture, "Connection[@Id=\"{0}\"]", connectionId);
        var connection = connectionsElement.SelectSingleNode(query) as XmlElement;
        if(connection == null)
          return bool.Parse(connectionsElement.GetAttribute("VisibleDefault"));

        return bool.Parse(connection.GetAttribute("Visible"));
      }
      catch(Exception) {
        return false;
      }
    }

    /// <summary>
    /// Returns null when there are no connection rules, no matching Connection, no RID, or any
    /// exception, including a missing resource manager.
    /// </summary>
    public static string GetConnectionText(string connectionId) {
      try {
        if(connectionsElement == null)
          return null;

        var query = string.Format(CultureInfo.InvariantCulture, "Connection[@Id=\"{0}\"]", connectionId);
        var connection = connectionsElement.SelectSingleNode(query) as XmlElement;
        if(connection == null)
          return null;

        var rid = connection.GetAttribute("RID");
        if(string.IsNullOrEmpty(rid))
          return null;

        return resourceManager.GetString(rid);

      }
      catch(Exception) {
        return null;
      }
    }

    /// <summary>
    /// Walks the control tree depth-first. One exception stops the remaining children at that level
    /// but leaves earlier replacements in place.
    /// </summary>
    public static void ReplaceProductNames(Control control) {
      if (control == null)
        return;

      try {
        control.Text = control.Text.ReplaceProductNames();

        if (control.HasChildren) {
          foreach (Control child in control.Controls) {
            ReplaceProductNames(child);
          }
        }
      }
      catch (Exception) {
        // ignored
      }
    }
       
    /// <summary>
    /// Clear runs first so values from a previous load do not leak. Opening the archive sits
    /// outside the try, so failures there propagate to the caller.
    /// </summary>
    private static bool Read(FileInfo configurationFile) {
      Clear();

      Xceed.Zip.Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";
      var diskFile = new Xceed.FileSystem.DiskFile(configurationFile.FullName);
      var zip = new Xceed.Zip.ZipArchive(diskFile) {
        DefaultDecryptionPassword = "YOUR-ARCHIVE-PASSWORD"
      };

      // The archive must contain OEMSettings.xml at its root; otherwise the load reports false
      // with only the cleared state.
      var settingsFile = zip.GetFile("OEMSettings.xml");
      if (settingsFile == null || !settingsFile.Exists) {
        return false;
      }

      try {
        var settingsDoc = new XmlDocument();
        settingsDoc.Load(settingsFile.OpenRead());
        var brandingNode = settingsDoc.DocumentElement;

        if (brandingNode == null)
          return false;

        var useOemSettings = GetNodeContent(brandingNode, "UseOemSettings");
        // Without UseOemSettings the branding stays at defaults, but the function sets and
        // customers are still loaded and the result is true.
        if (string.IsNullOrEmpty(useOemSettings)) {
          HasOEMSettings = false;

          functions = FunctionSet.Read(brandingNode);
          customers = CustomerCollection.Read(brandingNode);
          PackageManagerSettings = new PackageManagerConfiguration();
          return true;
        }

        var resources = GetNodeContent(brandingNode, "Resources");
        if (!string.IsNullOrEmpty(resources))
        {
          // Resources names an embedded resource bundle in this assembly under the OEMResources
          // prefix.
          var str = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Lanrovel.Engineering.OEMResources.{0}", resources);
          resourceManager = new System.Resources.ResourceManager(str, typeof(OEMSettings).Assembly);
        }

        Title = GetNodeContent(brandingNode, "Title");

        // Load splash screen
        var splashScreen = GetNodeContent(brandingNode, "SplashScreenFile");
        if (!string.IsNullOrEmpty(splashScreen)) {
          // Image paths are looked up inside the same archive; a missing file or an unreadable
          // image simply leaves the image null.
          var splashScreenFile = zip.GetFile(splashScreen);
          if (splashScreenFile != null && splashScreenFile.Exists) {
            try {
              SplashScreen = System.Drawing.Image.FromStream(splashScreenFile.OpenRead());
            }
            catch {
              SplashScreen = null;
            }
          }
        }

        ApplicationLoaderTitle = GetNodeContent(brandingNode, "ApplicationLoaderTitle");
        FirmwareLoaderTitle = GetNodeContent(brandingNode, "FirmwareLoaderTitle");

        // Load report header
        var reportHeader = GetNodeContent(brandingNode, "ReportHeaderFile");
        if (!string.IsNullOrEmpty(reportHeader)) {
          var reportHeaderFile = zip.GetFile(reportHeader);
          if (reportHeaderFile != null && reportHeaderFile.Exists) {
            try {
              ReportHeader = System.Drawing.Image.FromStream(reportHeaderFile.OpenRead());
            }
            catch {
              ReportHeader = null;
            }
          }
        }

        // Package Manager settings
        PackageManagerSettings = PackageManagerConfiguration.Read(brandingNode);

        // File exports settings
        ExportFormatsSettings = ExportFormatSettings.Read(brandingNode);

        // Company name
        CompanyName = GetNodeContent(brandingNode, "CompanyName");

        var helpAsPDF = GetNodeContent(brandingNode, "HelpAsPDF");
        if (string.IsNullOrEmpty(helpAsPDF)) {
          HelpAsPDF = false;
        }
        else {
          // Accepts "true" in any letter case; any other text gives false.
          HelpAsPDF = helpAsPDF.ToLowerInvariant() == "true";
        }

        var nodes = brandingNode.SelectNodes("OfflinePackageNames/PackageName");
        if (nodes != null) {
          foreach (XmlElement e in nodes)
            if (!string.IsNullOrWhiteSpace(e.InnerText)) OfflinePackageNames.Add(e.InnerText);
        }

        connectionsElement = brandingNode.SelectSingleNode("Connections") as XmlElement;

        functions = FunctionSet.Read(brandingNode);

        // Presence of the element turns the flag on, whatever its content.
        RemoveLicensedFunctions = brandingNode["RemoveLicensedFunctions"] != null;
      }
      catch {
        return false;
      }

      // Set only once every step succeeded. After an exception, fields already assigned keep their
      // values while HasOEMSettings stays false.
      HasOEMSettings = true;

      return true;
    }

    public static Microsoft.Win32.RegistryKey GetRegistryKeyFromToolRegistration() {
      // The key path is Software\ followed by CompanyPath, so branding changes where registration
      // is looked up.
      var query = string.Format(CultureInfo.InvariantCulture, @"Software\{0}", CompanyPath);
      return RegistryReader.GetKeyFromLocalMachine(query, false, true);
    }

    public static Microsoft.Win32.RegistryKey GetRegistryKeyFromToolRegistration(string path) {
      var query = string.Format(CultureInfo.InvariantCulture, @"Software\{0}\{1}", CompanyPath, path);
      return RegistryReader.GetKeyFromLocalMachine(query, false, true);
    }

    public static string ApplicationDataPath {
      get {
        // With default branding this resolves to the roaming application data folder plus
        // Lanrovel\EASY Starter.
        var lanrovelSoftwareData = string.Format(CultureInfo.InvariantCulture, @"{0}\EASY Starter", CompanyPath);
        return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), lanrovelSoftwareData);
      }
    }

    public static string CommonApplicationDataPath {
      get {
        var lanrovelSoftwareData = string.Format(CultureInfo.InvariantCulture, @"{0}\EASY Starter", CompanyPath);
        return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), lanrovelSoftwareData);
      }
    }

    private static string CompanyPath {
      get {
        var companyPath = @"Lanrovel";

        // CompanyNameKey already returns "Lanrovel" when no branding is loaded, so both branches
        // agree in that case.
        if (HasOEMSettings && !string.IsNullOrEmpty(CompanyNameKey))
          companyPath = CompanyNameKey;

        return companyPath;
      }
    }

    private static string GetNodeContent(System.Xml.XmlNode parentNode, string xpath) {
      // Returning null for missing or empty nodes lets the title getters fall back to their
      // built-in names.
      var foundNode = parentNode.SelectSingleNode(xpath);
      if (foundNode != null && !string.IsNullOrEmpty(foundNode.InnerText))
        return foundNode.InnerText;

      return null;
    }
  }

  internal class PackageManagerConfiguration {
    private string title;

    public static PackageManagerConfiguration Read(XmlElement parentElement) {
      var collection = new PackageManagerConfiguration();

      if (parentElement != null) {
        var packageManagementNode = parentElement.SelectSingleNode("PackageManagement");
        if (packageManagementNode != null) {
          var titleElement = packageManagementNode["PackageManagerTitle"];
          if (titleElement != null)
            collection.Title = titleElement.InnerText;

          var addressElement = packageManagementNode["PackageServerAddress"];
          if (addressElement != null) {
            collection.PackageServerAddress = addressElement.InnerText;

            var enabledAttribute = addressElement.GetAttribute("IsEditable");
            bool editable;
            // A missing or non-boolean IsEditable attribute leaves the address editable.
            if (!bool.TryParse(enabledAttribute, out editable))
              editable = true;
            collection.IsAddressEditable = editable;
          }

          // Without a PackageManagement element, Functions stays null; OEMSettings.Functions
          // tolerates that.
          collection.Functions = FunctionSet.Read(packageManagementNode as XmlElement);
        }
      }

      return collection;
    }

    public string Title {
      get {
        if (string.IsNullOrEmpty(title))
          return OEMSettings.ProductNamePackageManager;

        return title;
      }

      private set {
        title = value;
      }
    }

    public string PackageServerAddress { get; private set; }

    public FunctionSet Functions { get; private set; }

    public bool IsAddressEditable {
      get {
        return isAddressEditable;
      }

      private set {
        isAddressEditable = value;
      }
    }
    /// <summary>
    /// Defaults to true so a configuration without PackageServerAddress leaves the address
    /// editable.
    /// </summary>
    private bool isAddressEditable = true;
  }

  internal static class ExtensionMethods {
    public static string ReplaceProductNames(this string value) {
      if (string.IsNullOrEmpty(value))
        return value;

      var result = value;

      // The title getters never return empty because they fall back to built-in names, so these
      // tokens are replaced even without branding. {PAC_MAN} stays only while
      // PackageManagerSettings is null, before any Clear or Read.
      if (!string.IsNullOrEmpty(OEMSettings.Title))
        result = result.Replace("{EASY_STARTER}", OEMSettings.Title);

      if (OEMSettings.PackageManagerSettings != null && !string.IsNullOrEmpty(OEMSettings.PackageManagerSettings.Title))
        result = result.Replace("{PAC_MAN}", OEMSettings.PackageManagerSettings.Title);

      if (!string.IsNullOrEmpty(OEMSettings.ApplicationLoaderTitle))
        result = result.Replace("{APP_LOAD}", OEMSettings.ApplicationLoaderTitle);

      if (!string.IsNullOrEmpty(OEMSettings.FirmwareLoaderTitle))
        result = result.Replace("{FIRM_LOAD}", OEMSettings.FirmwareLoaderTitle);

      return result;
    }

    public static string ReplaceCompanyName(this string value) {
      if (string.IsNullOrEmpty(value))
        return value;

      // Unlike CompanyNameKey, this ignores HasOEMSettings and uses CompanyName whenever it is
      // set.
      return value.Replace("{OEM_COMPANY}", string.IsNullOrEmpty(OEMSettings.CompanyName) ? "Lanrovel" : OEMSettings.CompanyName);
    }
  }
}
