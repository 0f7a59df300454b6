/*
 * Builds the outermost JSON object by printing each added JsonNode in insertion order between
 * braces, with a comma line between members.
 */
using System.Collections.Generic;
using System.Text;

namespace Lanrovel.PackageManager.LicenseUpload
{
  public class JsonDocument
  {
    public void Add( JsonNode jsonNode )
    {
      nodes.Add( jsonNode );
    }

    /// <summary>
    /// The text is rebuilt from the nodes on every call; with no nodes it is just the two brace
    /// lines.
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      sb.AppendLine( "{" );
      bool first = true;
      foreach( JsonNode node in nodes )
      {
        if( first )
        {
          first = false;
        }
        else
        {
          sb.AppendLine( "," );
        }
        node.Print( sb );
      }

      sb.AppendLine( "}" );

      return sb.ToString();
    }

    private readonly List<JsonNode> nodes = new List<JsonNode>();
  }
}
