/*
 * Writes a user name and password to an OPC server as two string items, then removes those items
 * again. Authenticate keeps the first two segments of the access path, adds User and Password
 * items under it, writes both values in one call, and releases the items.
 */
namespace Lanrovel.Adapters.Communication.Opc
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using Lanrovel.Engineering;
  using Lanrovel.Model.Communication;

  public class AdsEthercatAuthentification
  {
    const string ItemIdUser = "User";
    const string ItemIdPassword = "Password";
    public static void Authenticate( IChannel channel, string accessPath, string userName, string password )
    {
      string[] parts = accessPath.Split( new char[] { '/' } );
      // Paths with fewer than two segments, such as "Plc1", are ignored without error.
      if ( parts.Length < 2 )
        return;

      // Only OpcChannel instances are handled; any other channel returns silently.
      OpcChannel opcChannel = channel as OpcChannel;
      if ( null == opcChannel )
        return;

      // For example, "Plc1/Task/Var" becomes "Plc1/Task", giving "Plc1/Task/User" and
      // "Plc1/Task/Password".
      var baseAccessPath = String.Join( "/", parts, 0, 2 );

      string userItemId = string.Format( "{0}/{1}", baseAccessPath, ItemIdUser );
      string passwordItemId = string.Format( "{0}/{1}", baseAccessPath, ItemIdPassword );

      var opcItemDefinitions = new List<OpcItemDefinition>( 2 ) {
                                                                  new OpcItemDefinition( opcChannel.GetClientHandle(), userItemId, ItemDataType.String, false ),
                                                                  new OpcItemDefinition( opcChannel.GetClientHandle(), passwordItemId, ItemDataType.String, false ),
                                                                } ;

      var res = opcChannel.AddItems( opcItemDefinitions );

      // Results are taken by position: index 0 gets the user name and index 1 the password.
      var toWrite = new Dictionary<OpcItem, object>() {
                                                        { ( OpcItem )res[0].ResultObject, userName },
                                                        { ( OpcItem )res[1].ResultObject, password },
                                                      };

      opcChannel.WriteItems( toWrite );
      opcChannel.RemoveItems( toWrite.Keys ); // not needed any more
    }
  }
}
