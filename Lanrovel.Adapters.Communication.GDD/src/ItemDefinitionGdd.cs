using System;

namespace Lanrovel.Adapters.Communication.GDD {
  /// <summary>
  /// A item definition references a specific source issue (e.g. a specific parameter on a specific device)
  /// </summary>
  internal class ItemDefinitionGdd : Lanrovel.Model.Communication.IItemDefinition {
    public ItemDefinitionGdd(ConnectionGdd connectionGdd, Contracts.ParameterId parameterId) {
      this.ConnectionGdd = connectionGdd;
      this.ParameterId = parameterId;
      // New definitions start active.
      this.IsActive = true;
    }

    public String Id {
      get {
        // The Id is the parameter's IdString, so two definitions for the same parameter have the
        // same Id.
        return this.ParameterId.IdString;
      }
    }

    public Boolean IsActive { get; set; }

    public ConnectionGdd ConnectionGdd { get; private set; }

    public Contracts.ParameterId ParameterId { get; private set; }
  }
}
