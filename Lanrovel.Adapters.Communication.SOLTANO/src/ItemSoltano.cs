/*
 * Wraps an item definition as an item. Id and both connection properties come from the definition,
 * and MonitoringHandle is a plain settable slot with no logic here.
 */
using Lanrovel.Model.Communication;

namespace Lanrovel.Adapters.Communication.SOLTANO
{
  public class ItemSoltano : IItem
  {
    public ItemSoltano(ItemDefinitionSoltano itemDefinitionSoltano)
    {
      Id = itemDefinitionSoltano.Id;
      ItemDefinitionSoltano = itemDefinitionSoltano;
    }

    #region public Properties

    public string Id { get; private set; }
    public ConnectionSoltano ConnectionSoltano => ItemDefinitionSoltano.ConnectionSoltano;
    public ItemDefinitionSoltano ItemDefinitionSoltano { get; private set; }

    #endregion

    public uint MonitoringHandle { get; set; }
    public IConnection Connection => ItemDefinitionSoltano.ConnectionSoltano;
  }
}
