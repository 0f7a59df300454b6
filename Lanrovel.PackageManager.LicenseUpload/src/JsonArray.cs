/*
 * Writes a keyed JSON array of JsonValueList elements; as a JsonNode it is printed by JsonDocument
 * among the top-level members.
 */
using System.Collections.Generic;
using System.Text;

namespace Lanrovel.PackageManager.LicenseUpload
{
  public class JsonArray : JsonNode
  {
    private readonly List<JsonValueList> valueLists = new List<JsonValueList>();

    public JsonArray( string key )
    {
      Key = key;
    }

    public string Key
    {
      get;
      private set;
    }

    public void Add( JsonValueList jsonValueList )
    {
      valueLists.Add( jsonValueList );
    }

    public override void Print( StringBuilder sb )
    {
      // A null key prints a bare array with no name prefix.
      if( Key != null )
      {
        sb.Append( "\"" );
        sb.Append( Key );
        sb.Append( "\":" );
      }
      sb.Append( " [" );
      bool first = true;
      foreach( JsonValueList jsonValueList in valueLists )
      {
        // The comma goes before every element but the first, and each element starts a new line,
        // so two lists print as " [", then "{a},", then "{b} ]" on separate lines.
        if( first )
        {
          first = false;
        }
        else
        {
          sb.Append( "," );
        }
        sb.AppendLine();
        jsonValueList.Print( sb );
      }

      sb.AppendLine( " ]" );
    }
  }
}
