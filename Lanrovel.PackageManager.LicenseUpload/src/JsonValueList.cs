/*
 * Collects key/value members and prints them as a single-line JSON object, comma-separated in the
 * order they were added; JsonObject and JsonArray both print through it.
 */
using System.Collections.Generic;
using System.Text;

namespace Lanrovel.PackageManager.LicenseUpload
{
  public class JsonValueList
  {
    private readonly List<JsonValue> values = new List<JsonValue>();

    public JsonValueList()
    {   
    }

    public JsonValueList( IEnumerable<JsonValue> jsonValues )
    {
      values.AddRange( jsonValues );
    }

    public void Add( JsonValue jsonValue )
    {
      values.Add( jsonValue );
    }

    public void Add( string key, string value )
    {
      if( value == null )
      {
        return;
      }
      values.Add( new JsonValue( key, value ) );
    }

    public void Add( string key, object value )
    {
      // A null value is dropped, so the key is left out of the output rather than printed as an
      // empty string. Registry values that do not exist arrive here as null.
      if( value == null )
      {
        return;
      }
      values.Add( new JsonValue( key, value ) );
    }

    public void Print( StringBuilder sb )
    {
      sb.Append( "{" );
      bool first = true;
      foreach( JsonValue value in values )
      {
        if( first == true )
        {
          first = false;
        }
        else
        {
          sb.Append( "," );
        }
        value.Print( sb );
      }
      sb.Append( "}" );
    }
  }
}
