/*
 * Gathers items for one read, hands out their definitions' service parameters in the order added,
 * and turns the reply into results per item. When the whole call fails, every item gets the same
 * error result. Otherwise each returned entry is matched to an item through its definition and
 * yields either an error or a value converted by that definition.
 */
using Lanrovel.Adapters.Communication.SOLTANO.ServiceReference;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using System.Collections.Generic;

namespace Lanrovel.Adapters.Communication.SOLTANO
{
  internal class ReadItemsData
  {
    private readonly List<ItemSoltano> items = new List<ItemSoltano>();
    private readonly List<IResult<IItem, object>> results = new List<IResult<IItem, object>>();

    public ReadItemsData()
    {
    }

    public ReadItemsData(IEnumerable<IItem> items)
    {
      AddItems(items);
    }

    public IEnumerable<IResult<IItem, object>> Results => this.results;

    public void AddItems(IEnumerable<IItem> newItems)
    {
      foreach (var item in newItems)
      {
        // Any item that is not an ItemSoltano throws InvalidCastException.
        this.items.Add((ItemSoltano)item);
      }
    }

    public ServiceReference.Parameter[] ServiceParameters
    {
      get
      {
        var serviceParameters = new ServiceReference.Parameter[this.items.Count];

        for (int idx = 0; idx < items.Count; idx++)
        {
          // Parameters are built now, so they carry the connection handle current at this moment.
          serviceParameters[idx] = this.items[idx].ItemDefinitionSoltano.ServiceParameter;
        }

        return serviceParameters;
      }
    }

    public void StoreServiceResults(ReadParametersResult serviceResult)
    {
      if (CommunicationAdapterSoltano.HasError(serviceResult))
      {
        foreach (var itemSoltano in this.items)
        {
          this.results.Add(new Result<IItem, object>(itemSoltano, null, CommunicationAdapterSoltano.GetErrorObject(serviceResult)));
        }
        return;
      }

      // Entries with no matching item are dropped, and items absent from the reply get no result
      // at all.
      foreach (ReadParameterResult readResult in serviceResult.ReadResults)
      {
        ItemSoltano readItem = GetItem(readResult.Parameter);
        if (readItem == null)
        {
          continue;
        }

        if (CommunicationAdapterSoltano.HasError(readResult))
        {
          this.results.Add(new Result<IItem, object>(readItem, null, CommunicationAdapterSoltano.GetErrorObject(readResult)));
          continue;
        }

        this.results.Add(new Result<IItem, object>(readItem, readItem.ItemDefinitionSoltano.ConvertDataType(readResult.Value), null));
      }
    }

    /// <summary>
    /// The first match wins, so two items whose definitions describe the same parameter both
    /// resolve to the earlier one.
    /// </summary>
    private ItemSoltano GetItem(ServiceReference.Parameter parameter)
    {
      foreach (var item in this.items)
      {
        if (item.ItemDefinitionSoltano.IsMatching(parameter))
        {
          return item;
        }
      }

      return null;
    }
  }
}
