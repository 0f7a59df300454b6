/*
 * Pairs a value to write with the definition that addresses it, and with the item it came from
 * when one was given. Parameter is rebuilt from the definition on every read, so it carries the
 * connection's current handle.
 */
using Lanrovel.Adapters.Communication.SOLTANO.ServiceReference;

namespace Lanrovel.Adapters.Communication.SOLTANO
{
  /// <summary>
  /// Pairs a value with its definition. ItemSoltano stays null when built from a definition alone.
  /// </summary>
  internal class WriteRequest
  {
    public WriteRequest(ItemDefinitionSoltano itemDefinitionSoltano, object value)
    {
      ItemSoltano = null;
      ItemDefinitionSoltano = itemDefinitionSoltano;
      Value = value;
    }

    public WriteRequest(ItemSoltano itemSoltano, object value)
    {
      ItemSoltano = itemSoltano;
      // A null itemSoltano throws NullReferenceException here.
      ItemDefinitionSoltano = itemSoltano.ItemDefinitionSoltano;
      Value = value;
    }

    public ItemSoltano ItemSoltano { get; private set; }
    public ItemDefinitionSoltano ItemDefinitionSoltano { get; private set; }
    public object Value { get; private set; }

    public ServiceReference.Parameter Parameter => ItemDefinitionSoltano.ServiceParameter;
  }
}
