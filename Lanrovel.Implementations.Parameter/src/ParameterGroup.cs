namespace Lanrovel.Implementations.Parameter
{
   using System.Collections.Generic;
   using Lanrovel.Model.Device;
   using Lanrovel.Model.Parameter;
   using Lanrovel.Services.Device;
   using Lanrovel.Engineering;
   using Unity;

   /// <summary>
   /// Represents a parameter group according to the definition in the lxd file. It holds a list of contained parameters or code/index ranges.
   /// </summary>
   internal class ParameterGroup
   {
      /// <summary>
      /// parametes in this group
      /// </summary>
      private readonly List<ParameterId> parameterRefs = new List<ParameterId>();

      /// <summary>
      /// code ranges
      /// </summary>
      private readonly List<Range> codeRanges = new List<Range>();

      /// <summary>
      /// index ranges
      /// </summary>
      private readonly List<Range> indexRanges = new List<Range>();

      /// <summary>
      /// Initializes a new instance of the <see cref="ParameterGroup"/> class.
      /// </summary>
      /// <param name="device">The <see cref="IDevice"/>.</param>
      /// <param name="name">The name of this parameter group.</param>
      public ParameterGroup(IDevice device, string name)
      {
         this.Device = device;
         this.Name = name;

         // Services must be injected before the description is read, because ReadGroupDescription
         // uses LxdDescriptionManager.
         SystemManager.InjectServices(this);

         ReadGroupDescription();
      }

      /// <summary>
      /// Gets the <see cref="IDevice"/>.
      /// </summary>
      public IDevice Device { get; }

      /// <summary>
      /// Gets the name of this parameter group.
      /// </summary>
      public string Name { get; }

      /// <summary>
      /// Gets or sets the lxd description service.
      /// </summary>
      [Dependency]
      public ILxdDescriptionManager LxdDescriptionManager { get; set; }

      /// <summary>
      /// Reads the group description from the lxd file of the device.
      /// </summary>
      private void ReadGroupDescription()
      {
         var lxd = this.LxdDescriptionManager.GetLxd(this.Device);
         if (lxd == null)
         {
            // With no LXD file or no matching group, the group stays empty and matches no
            // parameter.
            return;
         }

         var lxdGroup = lxd.ParameterGroupList.GetParameterGroup(this.Name);

         if (lxdGroup == null)
         {
            return;
         }

         //// read codes
         foreach (var codeRef in lxdGroup.Codes)
         {
            // Single codes and objects share one list; membership is tested by ParameterId
            // equality, including the subcode or subindex.
            this.parameterRefs.Add(new CodeId(codeRef.Number, codeRef.SubCode));
         }

         //// read code ranges
         foreach (var codeRange in lxdGroup.CodeRanges)
         {
            // Code ranges test only the code number, so every subcode of a code in range belongs
            // to the group.
            this.codeRanges.Add(new Range(codeRange.MinCodeNumber, codeRange.MaxCodeNumber));
         }

         //// read objects
         foreach (var objRef in lxdGroup.Objects)
         {
            this.parameterRefs.Add(new IndexId(objRef.Index, objRef.SubIndex));
         }

         //// read object ranges
         foreach (var objRange in lxdGroup.ObjectRanges)
         {
            // Index ranges test only the index, so every subindex of an index in range belongs to
            // the group.
            this.indexRanges.Add(new Range(objRange.MinIndex, objRange.MaxIndex));
         }
      }

      /// <summary>
      /// Determines whether the specified parameter belongs to this group.
      /// </summary>
      /// <param name="parameter">The parameter.</param>
      /// <returns>
      ///   <c>true</c> if the specified parameter belongs to this group; otherwise, <c>false</c>.
      /// </returns>
      public bool IsParameterInGroup(IParameter parameter)
      {
         if (parameter == null)
         {
            return false;
         }

         foreach (ParameterId paramId in this.parameterRefs)
         {
            // The == operator is used, so this depends on ParameterId defining value equality
            // rather than reference equality.
            if (parameter.Id == paramId)
            {
               return true;
            }
         }

         // Code ranges apply only to CodeId parameters and index ranges only to IndexId
         // parameters, never across the two.
         var pId = parameter.Id as CodeId;
         if (pId != null)
         {
            foreach (Range range in this.codeRanges)
            {
               if (range.IsInRange(pId.Code))
               {
                  return true;
               }
            }
         }

         var iId = parameter.Id as IndexId;
         if (iId != null)
         {
            foreach (Range range in this.indexRanges)
            {
               if (range.IsInRange(iId.Index))
               {
                  return true;
               }
            }
         }

         return false;
      }

      /// <summary>
      /// Gets the group parameters.
      /// </summary>
      /// <param name="parameters">The parameters to check.</param>
      /// <returns>The parameters that are part of this group.</returns>
      public List<IParameter> GetGroupParameters(IEnumerable<IParameter> parameters)
      {
         var resultList = new List<IParameter>();
         // A null sequence throws; null entries are skipped because IsParameterInGroup returns
         // false for them.
         foreach (var param in parameters)
         {
            if (this.IsParameterInGroup(param))
            {
               resultList.Add(param);
            }
         }

         return resultList;
      }

      /// <summary>
      /// Defines a range.
      /// </summary>
      private class Range
      {
         /// <summary>
         /// Initializes a new instance of the <see cref="Range"/> class.
         /// </summary>
         /// <param name="min">The min.</param>
         /// <param name="max">The max.</param>
         public Range(int min, int max)
         {
            this.Min = min;
            this.Max = max;
         }

         /// <summary>
         /// Gets the min.
         /// </summary>
         public int Min { get; }

         /// <summary>
         /// Gets the max.
         /// </summary>
         public int Max { get; }

         /// <summary>
         /// Determines whether the specified number is in range.
         /// </summary>
         /// <param name="number">The number.</param>
         /// <returns>
         ///   <c>true</c> if the specified number is in range; otherwise, <c>false</c>.
         /// </returns>
         public bool IsInRange(int number)
         {
            // Both bounds are inclusive, e.g. Range(100, 200) contains 100 and 200; if min is
            // greater than max, the range matches nothing.
            return number >= this.Min && number <= this.Max;
         }
      }
   }
}
