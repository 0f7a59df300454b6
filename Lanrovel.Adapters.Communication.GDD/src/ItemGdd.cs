/*
 * Wraps an item definition as a readable item: the id and active flag are copied from the
 * definition when the item is built, while connection and parameter are read through the
 * definition on each access. UpdateState keeps the previous read result so callers learn whether a
 * new read brought a change.
 */
using Lanrovel.Adapters.Communication.GDD.Contracts;
using System;

namespace Lanrovel.Adapters.Communication.GDD {
  /// <summary>
  /// An item references a specific source issue (e.g. a specific parameter on a specific device) retrieved by a over a specific connection.
  /// </summary>
  internal class ItemGdd : Lanrovel.Model.Communication.IItem {
    public ItemGdd(ItemDefinitionGdd itemDefinition) {
      this.ItemDefinitionGdd = itemDefinition;
      this.Id = itemDefinition.Id;
      // This is a snapshot, so setting IsActive on the definition later does not change this item.
      this.IsActive = itemDefinition.IsActive;
      this.LastReadResult = null;
    }

    //
    // IItem implementation
    //

    public string Id { get; private set; }

    public Lanrovel.Model.Communication.IConnection Connection {
      get {
        return this.ItemDefinitionGdd.ConnectionGdd;
      }
    }

    //
    // ItemGdd specific methods
    //

    public ItemDefinitionGdd ItemDefinitionGdd { get; private set; }

    public Contracts.ParameterId ParameterId {
      get {
        return this.ItemDefinitionGdd.ParameterId;
      }
    }

    public Boolean IsActive { get; private set; }

    private ReadParameterResult LastReadResult { get; set; }

    public Boolean UpdateState(ReadParameterResult readParameterResult) {
      Boolean hasStateChanged = false;

      // The first read always counts as a change.
      if (this.LastReadResult == null) {
        hasStateChanged = true;
      } else if (this.LastReadResult.ErrorObject != readParameterResult.ErrorObject) {
        hasStateChanged = true;
      } else if (this.LastReadResult.Value != readParameterResult.Value) {
        hasStateChanged = true;
      }
      // Stored on every call, so the next call compares against this read, whether or not it
      // differed.
      this.LastReadResult = readParameterResult;

      return hasStateChanged;
    }
  }
}
