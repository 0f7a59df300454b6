/*
 * Holds the values to write, keyed by item definition, and builds the map from service parameter
 * to value that is sent. It then turns the write reply into a success flag per definition. When
 * the whole call fails, every definition gets false with the call's error. Otherwise each returned
 * entry is matched back to a definition, and its flag and error object come from that entry.
 */
using Lanrovel.Adapters.Communication.SOLTANO.ServiceReference;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using System.Collections.Generic;

namespace Lanrovel.Adapters.Communication.SOLTANO
{
  internal class WriteItemDefinitionsData
  {
    private readonly Dictionary<ItemDefinitionSoltano, object> values = new Dictionary<ItemDefinitionSoltano, object>();
    private readonly List<IResult<IItemDefinition, bool>> results = new List<IResult<IItemDefinition, bool>>();

    public WriteItemDefinitionsData()
    {
    }

    public WriteItemDefinitionsData(IDictionary<IItemDefinition, object> itemValues)
    {
      AddItemValues(itemValues);
    }

    public IEnumerable<IResult<IItemDefinition, bool>> Results => this.results;

    public void AddItemValues(IDictionary<IItemDefinition, object> itemValues)
    {
      foreach (KeyValuePair<IItemDefinition, object> itemValue in itemValues)
      {
        // A key that is not an ItemDefinitionSoltano throws InvalidCastException here.
        var itemDefinitionSoltano = (ItemDefinitionSoltano)itemValue.Key;
        // The indexer overwrites, so adding the same definition twice keeps only the last value.
        this.values[itemDefinitionSoltano] = itemValue.Value;
      }
    }

    public Dictionary<ServiceReference.Parameter, object> ServiceParameterValues
    {
      get
      {
        var parameterValues = new Dictionary<ServiceReference.Parameter, object>();

        foreach (var entry in this.values)
        {
          // Each key is a Parameter built at this moment, so the request carries the connection's
          // current handle.
          parameterValues[entry.Key.ServiceParameter] = entry.Value;
        }

        return parameterValues;
      }
    }

    public void StoreServiceResults(WriteParametersResult serviceResult)
    {
      if (CommunicationAdapterSoltano.HasError(serviceResult))
      {
        foreach (ItemDefinitionSoltano itemDefinitionSoltano in this.values.Keys)
        {
          this.results.Add(new Result<IItemDefinition, bool>(itemDefinitionSoltano, false, CommunicationAdapterSoltano.GetErrorObject(serviceResult)));
        }
        return;
      }

      // Entries that match no definition are skipped, and definitions absent from the reply get no
      // result.
      foreach (WriteParameterResult writeResult in serviceResult.WriteResults)
      {
        ItemDefinitionSoltano writeItemDefinition = GetItemDefinition(writeResult.Parameter);
        if (writeItemDefinition == null)
        {
          continue;
        }
        // for simplicity all write errors are stored within error-object
        this.results.Add(new Result<IItemDefinition, bool>(writeItemDefinition, !CommunicationAdapterSoltano.HasError(writeResult), CommunicationAdapterSoltano.GetErrorObject(writeResult)));
      }
    }

    /// <summary>
    /// Searches the dictionary keys and returns the first definition whose parameter matches.
    /// </summary>
    private ItemDefinitionSoltano GetItemDefinition(ServiceReference.Parameter parameter)
    {
      foreach (var itemDefinition in this.values.Keys)
      {
        if (itemDefinition.IsMatching(parameter))
        {
          return itemDefinition;
        }
      }

      return null;
    }
  }
}
