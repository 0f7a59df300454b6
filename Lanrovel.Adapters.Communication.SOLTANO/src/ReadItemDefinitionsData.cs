/*
 * Collects item definitions for one read and supplies their service parameters in the order they
 * were added. It then turns the service reply into results per definition. Callers add
 * definitions, send ServiceParameters, then pass the reply to StoreServiceResults, which appends
 * to Results. A failed call as a whole gives an error result for every definition. Otherwise each
 * returned entry is matched back to a definition and yields either its error or its value
 * converted to that definition's type.
 */
using Lanrovel.Adapters.Communication.SOLTANO.ServiceReference;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using System.Collections.Generic;

namespace Lanrovel.Adapters.Communication.SOLTANO
{
  internal class ReadItemDefinitionsData
  {
    private readonly List<ItemDefinitionSoltano> itemDefinitions = new List<ItemDefinitionSoltano>();
    private readonly List<IResult<IItemDefinition, object>> results = new List<IResult<IItemDefinition, object>>();

    public ReadItemDefinitionsData()
    {
    }

    public ReadItemDefinitionsData(IEnumerable<IItemDefinition> itemDefinitions)
    {
      AddItems(itemDefinitions);
    }

    public IEnumerable<IResult<IItemDefinition, object>> Results => this.results;

    public void AddItems(IEnumerable<IItemDefinition> newItemDefinitions)
    {
      foreach (var itemDefinition in newItemDefinitions)
      {
        // Any definition that is not an ItemDefinitionSoltano throws InvalidCastException here.
        this.itemDefinitions.Add((ItemDefinitionSoltano)itemDefinition);
      }
    }

    public ServiceReference.Parameter[] ServiceParameters
    {
      get
      {
        // Array positions follow insertion order, and each entry is built at this moment with the
        // connection's current handle.
        var serviceParameters = new ServiceReference.Parameter[this.itemDefinitions.Count];

        for (int idx = 0; idx < itemDefinitions.Count; idx++)
        {
          serviceParameters[idx] = this.itemDefinitions[idx].ServiceParameter;
        }

        return serviceParameters;
      }
    }

    public void StoreServiceResults(ReadParametersResult serviceResult)
    {
      if (CommunicationAdapterSoltano.HasError(serviceResult))
      {
        foreach (var itemDefinitionSoltano in this.itemDefinitions)
        {
          this.results.Add(new Result<IItemDefinition, object>(itemDefinitionSoltano, null, CommunicationAdapterSoltano.GetErrorObject(serviceResult)));
        }
        return;
      }

      // Returned entries that match no definition are skipped, and definitions missing from the
      // reply get no result, so Results can be shorter than the request.
      foreach (ReadParameterResult readResult in serviceResult.ReadResults)
      {
        ItemDefinitionSoltano readItemDefinition = GetItemDefinition(readResult.Parameter);
        if (readItemDefinition == null)
        {
          continue;
        }

        if (CommunicationAdapterSoltano.HasError(readResult))
        {
          this.results.Add(new Result<IItemDefinition, object>(readItemDefinition, null, CommunicationAdapterSoltano.GetErrorObject(readResult)));
          continue;
        }

        var result = new Result<IItemDefinition, object>(readItemDefinition, readItemDefinition.ConvertDataType(readResult.Value), null);
        this.results.Add(result);
      }
    }

    /// <summary>
    /// Linear search that returns the first match, so definitions with identical parameters all
    /// resolve to the one added first.
    /// </summary>
    private ItemDefinitionSoltano GetItemDefinition(ServiceReference.Parameter parameter)
    {
      foreach (var itemDefinition in this.itemDefinitions)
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
