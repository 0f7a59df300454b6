/*
 * Collects local machine, user and installed-product details into JSON text and posts it to a web
 * service. LicenseData builds a fresh JsonDocument on every read: an "OS" object from Environment,
 * then a "Products" array that the Add...Data methods fill in turn from HKLM registry keys.
 * SendLicenseData builds that text synchronously and hands it to a lazily created, shared
 * WebClient for an asynchronous POST to ServiceUri. The constants are JSON member names, and
 * several also serve as registry value names.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Lanrovel.Engineering.OEMManagement;
using Microsoft.Win32;

namespace Lanrovel.PackageManager.LicenseUpload
{
  public static class LicenseDataManager
  {
    /// <summary>
    /// ToolName is both the JSON key "Name" and, in the Add...Data methods, the registry value that
    /// is read into User.
    /// </summary>
    private const string ToolName = "Name";
    private const string ToolVersion = "Version";
    private const string ToolVariant = "Variant";
    private const string ToolLicense = "License";
    private const string Company = "Company";
    private const string User = "User";
    private const string InstallDate = "InstallDate";
    private const string UserName = "OSUserName";                   //nicht "UserName", da sonst eine Kollision mit dem Nutzer für EASY Productiv stattfindet
    private const string MachineName = "MachineName";
    private const string Domain = "Domain";
    private const string OsVersion = "OSVersion";
    /// <summary>
    /// These three are registry value names under the Licenses key, which AddLicenseData maps onto
    /// User, Company and License.
    /// </summary>
    private const string LicenseUserName = "UserName";
    private const string LicenseCompanyName = "CompanyName";
    private const string LicenseNumber = "LicenseNumber";

    /// <summary>
    /// Returns an empty string when the upload was started or skipped. Otherwise it returns the
    /// message of the exception thrown while building the data, resolving the address or starting
    /// the upload.
    /// </summary>
    public static string SendLicenseData()
    {
      try
      {
        // When OEM settings are present nothing is collected or sent, and the result looks the
        // same as a started upload.
        if( OEMSettings.HasOEMSettings )
        {
          return string.Empty;
        }

        if( webClient == null )
        {
          webClient = new WebClient();
        }
        // Only errors raised while starting the upload reach the catch below; the transfer itself
        // goes on after this method returns.
        webClient.UploadStringAsync( ServiceUri, "POST", LicenseData );
        return string.Empty;
      }
      catch( Exception e )
      {
        return e.Message;
      }
    }

    /// <summary>
    /// Each read reopens the registry and rebuilds the document, with OS data first and the
    /// products in the order of the calls below.
    /// </summary>
    public static string LicenseData
    {
      get
      {
        JsonDocument jsonDocument = new JsonDocument();
        JsonObject o = new JsonObject( "OS" );
        jsonDocument.Add( o );
        o.Values.Add( new JsonValue( UserName, Environment.UserName ) );
        o.Values.Add( new JsonValue( MachineName, Environment.MachineName ) );
        o.Values.Add( new JsonValue( Domain, Environment.UserDomainName ) );
        o.Values.Add( new JsonValue( OsVersion, Environment.OSVersion.VersionString ) );

        JsonArray products = new JsonArray( "Products" );
        jsonDocument.Add( products );

        AddEngineerData( products );
        AddEasyStarterData( products );
        AddPlcDesignerData( products );
        AddVisiWinData( products );

        AddLicenseData( products );

        return jsonDocument.ToString();
      }
    }

    /// <summary>
    /// Adds one array entry for every subkey under any of the four Engineer roots; each subkey is
    /// treated as one installation.
    /// </summary>
    private static void AddEngineerData( JsonArray jsonArray )
    {
      List<RegistryKey> regKeys = new List<RegistryKey>();
      // Both the native and WOW6432Node views are opened so that installations of either bitness
      // are found. OpenSubKey returns null for a missing root, and the loop skips it.
      regKeys.Add( Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Lanrovel\Engineer\HighLevel" ) );
      regKeys.Add( Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Lanrovel\Engineer\StateLevel" ) );
      regKeys.Add( Registry.LocalMachine.OpenSubKey( @"SOFTWARE\WOW6432Node\Lanrovel\Engineer\HighLevel" ) );
      regKeys.Add( Registry.LocalMachine.OpenSubKey( @"SOFTWARE\WOW6432Node\Lanrovel\Engineer\StateLevel" ) );

      foreach( RegistryKey regKey in regKeys )
      {
        if( regKey != null )
        {
          foreach( string subKeyName in regKey.GetSubKeyNames() )
          {
            RegistryKey subKey = regKey.OpenSubKey( subKeyName );
            if( subKey != null )
            {
              JsonValueList jsonValueList = new JsonValueList();

              jsonValueList.Add( ToolName, "Engineer" );
              // GetValue returns object, so these calls use the object overload. A missing value
              // yields null and that key is left out of this entry, while Name is always present.
              jsonValueList.Add( ToolVersion, subKey.GetValue( ToolVersion ) );
              jsonValueList.Add( ToolVariant, subKey.GetValue( ToolVariant ) );
              jsonValueList.Add( ToolLicense, subKey.GetValue( "PID" ) );
              jsonValueList.Add( Company, subKey.GetValue( Company ) );
              jsonValueList.Add( User, subKey.GetValue( ToolName ) );
              jsonValueList.Add( InstallDate, subKey.GetValue( InstallDate ) );

              jsonArray.Add( jsonValueList );
            }
          }
        }
      }
    }

    /// <summary>
    /// Follows the same pattern as AddEngineerData over the two EASYStarter roots, but the version
    /// is read from a value named "VERSION" and no Variant is written.
    /// </summary>
    private static void AddEasyStarterData( JsonArray jsonArray )
    {
      List<RegistryKey> regKeys = new List<RegistryKey>();
      regKeys.Add( Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Lanrovel\EASYStarter" ) );
      regKeys.Add( Registry.LocalMachine.OpenSubKey( @"SOFTWARE\WOW6432Node\Lanrovel\EASYStarter" ) );

      foreach( RegistryKey regKey in regKeys )
      {
        if( regKey != null )
        {
          foreach( string subKeyName in regKey.GetSubKeyNames() )
          {
            RegistryKey subKey = regKey.OpenSubKey( subKeyName );
            if( subKey != null )
            {
              JsonValueList jsonValueList = new JsonValueList();
              jsonValueList.Add( ToolName, "EASYStarter" );
              jsonValueList.Add( ToolVersion, subKey.GetValue( "VERSION" ) );
              jsonValueList.Add( ToolLicense, subKey.GetValue( "PID" ) );
              jsonValueList.Add( Company, subKey.GetValue( Company ) );
              jsonValueList.Add( User, subKey.GetValue( ToolName ) );
              jsonValueList.Add( InstallDate, subKey.GetValue( InstallDate ) );

              jsonArray.Add( jsonValueList );
            }
          }
        }
      }
    }

    /// <summary>
    /// Reads four roots, two names each in the native and WOW6432Node views, and produces one entry
    /// per subkey; like AddEasyStarterData it writes no Variant.
    /// </summary>
    private static void AddPlcDesignerData( JsonArray jsonArray )
    {
      List<RegistryKey> regKeys = new List<RegistryKey>();
      regKeys.Add( Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Lanrovel\PlcDesigner3.x" ) );               //< erster Teil Registrierungsschlüssel
      regKeys.Add( Registry.LocalMachine.OpenSubKey( @"SOFTWARE\WOW6432Node\Lanrovel\PlcDesigner3.x" ) ); //< erster Teil Registrierungsschlüssel (wenn PLC Designer 3 als 32-Bit-Anwendung installiert wird)

      regKeys.Add( Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Lanrovel\PLC Designer" ) );                //< erster Teil Registrierungsschlüssel
      regKeys.Add( Registry.LocalMachine.OpenSubKey( @"SOFTWARE\WOW6432Node\Lanrovel\PLC Designer" ) );    //< erster Teil Registrierungsschlüssel (wenn PLC Designer 3 als 32-Bit-Anwendung installiert wird)

      foreach( RegistryKey regKey in regKeys )
      {
        if( regKey != null )
        {
          foreach( string subKeyName in regKey.GetSubKeyNames() )
          {
            RegistryKey subKey = regKey.OpenSubKey( subKeyName );
            if( subKey != null )
            {
              JsonValueList jsonValueList = new JsonValueList();

              jsonValueList.Add( ToolName, "PLC Designer" );
              jsonValueList.Add( ToolVersion, subKey.GetValue( ToolVersion ) );
              jsonValueList.Add( ToolLicense, subKey.GetValue( "PID" ) );
              jsonValueList.Add( Company, subKey.GetValue( Company ) );
              jsonValueList.Add( User, subKey.GetValue( ToolName ) );
              jsonValueList.Add( InstallDate, subKey.GetValue( InstallDate ) );

              jsonArray.Add( jsonValueList );
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds an entry only for subkeys that contain a "Standard" key, and writes only Name and
    /// Version.
    /// </summary>
    private static void AddVisiWinData( JsonArray jsonArray )
    {
      List<RegistryKey> regKeys = new List<RegistryKey>();
      regKeys.Add( Registry.LocalMachine.OpenSubKey( @"SOFTWARE\INOSOFT GmbH\VisiWin" ) );
      regKeys.Add( Registry.LocalMachine.OpenSubKey( @"SOFTWARE\WOW6432Node\INOSOFT GmbH\VisiWin" ) );

      foreach( RegistryKey regKey in regKeys )
      {
        if( regKey != null )
        {
          foreach( string subKeyName in regKey.GetSubKeyNames() )
          {
            RegistryKey subKey = regKey.OpenSubKey( subKeyName );
            if( subKey != null )
            {
              RegistryKey vkStandard = subKey.OpenSubKey( "Standard" );
              if( vkStandard != null )
              {
                JsonValueList jsonValueList = new JsonValueList();
                jsonValueList.Add( ToolName, "VisiWin" );

                // Version starts empty so that it is always a string: with both values absent the
                // entry still carries Version as "", since the string Add drops only null.
                string version = "";
                object v = vkStandard.GetValue( "Version" );
                if( v != null )
                  version = v.ToString();

                // The service pack is appended directly with no separator, so Version "7" and
                // ServicePack "2" give "72".
                v = vkStandard.GetValue( "ServicePack" );
                if( v != null )
                  version += v.ToString();

                jsonValueList.Add( ToolVersion, version );

                jsonArray.Add( jsonValueList );
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds at most one entry per root, two in all, read from the values of the Licenses key itself
    /// rather than from its subkeys.
    /// </summary>
    private static void AddLicenseData( JsonArray jsonArray )
    {
      List<RegistryKey> regKeys = new List<RegistryKey>();
      regKeys.Add( Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Lanrovel\Licenses" ) );
      regKeys.Add( Registry.LocalMachine.OpenSubKey( @"SOFTWARE\WOW6432Node\Lanrovel\Licenses" ) );

      foreach( RegistryKey regKey in regKeys )
      {
        if( regKey != null )
        {
          JsonValueList jsonValueList = new JsonValueList();
          jsonValueList.Add( ToolName, "EASY License" );
          // Version and Variant are empty strings rather than null, so these keys always appear in
          // the entry with empty values.
          jsonValueList.Add( ToolVersion, string.Empty );
          jsonValueList.Add( ToolVariant, string.Empty );
          jsonValueList.Add( ToolLicense, regKey.GetValue( LicenseNumber ) );
          jsonValueList.Add( Company, regKey.GetValue( LicenseCompanyName ) );
          jsonValueList.Add( User, regKey.GetValue( LicenseUserName ) );
          jsonValueList.Add( InstallDate, regKey.GetValue( InstallDate ) );

          jsonArray.Add( jsonValueList );
        }
      }
    }

    /// <summary>
    /// Created on the first send and reused by every later call.
    /// </summary>
    private static WebClient webClient;
    /// <summary>
    /// Fallback endpoint used whenever no custom address is available.
    /// </summary>
    private static readonly Uri uri = new Uri( "https://softwareinfo.example/softwareinfo/logdata.php" );

    /// <summary>
    /// The web service's address: the custom setting "LicenseDataServiceAddress" where one is made
    /// (as "DefaultPackageServerAddress" names the package server), else the vendor's.
    /// </summary>
    private static Uri ServiceUri
    {
      get
      {
        // Settings are consulted only once SystemManager is initialized; if the service is not
        // registered, the null-conditional call gives null and the fallback is used.
        var address = Lanrovel.Engineering.SystemManager.IsInitialized
          ? Lanrovel.Engineering.SystemManager.GetService<Lanrovel.Engineering.Settings.Contracts.Service.ICustomSettings>()?.GetValue( "LicenseDataServiceAddress" )
          : null;
        // A configured address that is not a valid absolute URI makes the Uri constructor throw,
        // and SendLicenseData returns that exception's message.
        return address != null ? new Uri( address ) : uri;
      }
    }
  }
}
