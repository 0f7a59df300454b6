/*
 * Supplies a parameter's offline value from the value stored in its parameter list under its id.
 * When nothing is stored, it falls back to the default value. Assigned values are written back
 * under the same id.
 */
namespace Lanrovel.Implementations.Parameter
{
   using Lanrovel.Engineering;
   using Lanrovel.Model.Communication;
   using Lanrovel.Model.Parameter;

   /// <seealso cref="IParameter" />
   partial class ParameterBase
   {
      /// <seealso cref="IParameter.OfflineValue" />
      public IParameterValue OfflineValue
      {
         get
         {
            var storedValue = ParameterList.GetValue(Id);
            if (storedValue == null)
            {
               return new ParameterValue(this, null, DefaultValue.DeviceValue, DefaultValue.IsVerified);
            }

            return new ParameterValue(this, storedValue, null);
         }

         set
         {
            // Only the inner Value is stored, and the getter builds a new ParameterValue wrapper
            // on each read.
            ParameterList.StoreValue(Id, value.Value);
         }
      }
   }
}
