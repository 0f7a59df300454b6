/*
 * Prints a named JSON object whose members come from one JsonValueList, followed by a line break.
 */
using System.Text;

namespace Lanrovel.PackageManager.LicenseUpload
{
  public class JsonObject : JsonNode
  {
    public JsonObject( string key )
    {
      Key = key;
      // Values is created here and can only be filled through the returned list, so callers add
      // members after construction.
      Values = new JsonValueList();
    }

    public string Key
    {
      get;
      private set;
    }

    public JsonValueList Values
    {
      get;
      private set;
    }

    public override void Print( StringBuilder sb )
    {
      if( Key != null )
      {
        sb.Append( "\"" );
        sb.Append( Key );
        sb.Append( "\":" );
      }
      Values.Print( sb );
      sb.AppendLine();
    }
  }
}
