/*
 * Holds the values to write, keyed by item, and builds the map of service parameters from each
 * item's definition. It then turns the write reply into a success flag per item. When the whole
 * call fails, every item is marked false with that call's error. Otherwise each returned entry is
 * matched to an item through its definition.
 */
using Lanrovel.Adapters.Communication.SOLTANO.ServiceReference;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using System.Collections.Generic;

namespace Lanrovel.Adapters.Communication.SOLTANO
{
  internal class WriteItemsData
  {
    private readonly Dictionary<ItemSoltano, object> values = new Dictionary<ItemSoltano, object>();
    private readonly List<IResult<IItem, bool>> results = new List<IResult<IItem, bool>>();

    public WriteItemsData()
    {
    }

    public WriteItemsData(IDictionary<IItem, object> itemValues)
    {
      AddItemValues(itemValues);
    }

    public IEnumerable<IResult<IItem, bool>> Results => this.results;

    public void AddItemValues(IDictionary<IItem, object> itemValues)
    {
      foreach (KeyValuePair<IItem, object> itemValue in itemValues)
      {
        // A key that is not an ItemSoltano throws InvalidCastException.
        var itemSoltano = (ItemSoltano)itemValue.Key;
        // Writing the same item again replaces its earlier value.
        this.values[itemSoltano] = itemValue.Value;
      }
    }

    public Dictionary<ServiceReference.Parameter, object> ServiceParameterValues
    {
      get
      {
        var parameterValues = new Dictionary<ServiceReference.Parameter, object>();

        foreach (var entry in this.values)
        {
          // The parameter comes from the item's definition and is built now, using the
          // connection's current handle.
          parameterValues[entry.Key.ItemDefinitionSoltano.ServiceParameter] = entry.Value;
        }

        return parameterValues;
      }
    }

    public void StoreServiceResults(WriteParametersResult serviceResult)
    {
      if (CommunicationAdapterSoltano.HasError(serviceResult))
      {
        foreach (ItemSoltano itemSoltano in this.values.Keys)
        {
          this.results.Add(new Result<IItem, bool>(itemSoltano, false, CommunicationAdapterSoltano.GetErrorObject(serviceResult)));
        }
        return;
      }

      // Unmatched entries are ignored, and items with no entry in the reply receive no result.
      foreach (WriteParameterResult writeResult in serviceResult.WriteResults)
      {
        ItemSoltano writeItem = GetItem(writeResult.Parameter);
        if (writeItem == null)
        {
          continue;
        }
        // for simplicity all write errors are stored within error-object
        this.results.Add(new Result<IItem, bool>(writeItem, !CommunicationAdapterSoltano.HasError(writeResult), CommunicationAdapterSoltano.GetErrorObject(writeResult)));
      }
    }

    /// <summary>
    /// Returns the first item whose definition matches, in dictionary key order.
    /// </summary>
    private ItemSoltano GetItem(ServiceReference.Parameter parameter)
    {
      foreach (var item in this.values.Keys)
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
