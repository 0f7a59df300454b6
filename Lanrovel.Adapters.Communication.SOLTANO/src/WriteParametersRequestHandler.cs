using Lanrovel.Model.Communication;
using System.Collections.Generic;

namespace Lanrovel.Adapters.Communication.SOLTANO
{
  internal class WriteParametersRequestHandler : ServiceReference.WriteParametersRequest
  {
    /// <summary>
    /// Every key must be an ItemDefinitionSoltano, or the cast throws. Dictionary.Add throws if two
    /// entries yield keys that compare equal.
    /// </summary>
    internal WriteParametersRequestHandler(uint handleClient, IDictionary<IItemDefinition, object> itemValues)
    {
      HandleClient = handleClient;
      ParameterValues = new Dictionary<ServiceReference.Parameter, object>();

      foreach (var itemValue in itemValues)
      {
        var serviceParameter = ((ItemDefinitionSoltano)itemValue.Key).ServiceParameter;
        ParameterValues.Add(serviceParameter, itemValue.Value);
      }
    }
  }
}
