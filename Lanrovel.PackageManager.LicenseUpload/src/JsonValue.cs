/*
 * Holds one key and string value and prints them as a quoted JSON member.
 */
using System.Text;

namespace Lanrovel.PackageManager.LicenseUpload
{
  public class JsonValue
  {
    public JsonValue( string key, string value )
    {
      Key = key;
      Value = value;
    }

    public JsonValue( string key, object value )
    {
      Key = key;
      // A null object becomes an empty string, so Print never meets null on this path.
      if( value == null )
      {
        Value = string.Empty;
        return;
      }

      Value = value.ToString();
    }

    public string Key
    {
      get;
      private set;
    }

    public string Value
    {
      get;
      private set;
    }

    public void Print( StringBuilder sb )
    {
      string s = Value;
      // Backslashes are doubled before quotes are escaped, because the other order would double
      // the backslash just added; a"b must come out as a\"b.
      s = s.Replace( "\\", "\\\\" );
      s = s.Replace( "\"", "\\\"" );
      sb.Append( "\"" );
      sb.Append( Key );
      sb.Append( "\"" );
      sb.Append( ":\"" );
      sb.Append( s );
      sb.Append( "\"" );
    }
  }
}
