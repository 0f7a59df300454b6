namespace Lanrovel.Safety.VerificationsModule.Annotations
{
   using System;

   /// <summary>
   /// Indicates that the value of the marked element could never be <c>null</c>.
   /// </summary>
   [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Delegate | AttributeTargets.Field)]
   public sealed class NotNullAttribute : Attribute
   {
   }

   /// <summary>
   /// Indicates that the method raises the property changed notification for the property it is
   /// given.
   /// </summary>
   [AttributeUsage(AttributeTargets.Method)]
   public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
   {
      public NotifyPropertyChangedInvocatorAttribute()
      {
      }

      public NotifyPropertyChangedInvocatorAttribute(string parameterName)
      {
         this.ParameterName = parameterName;
      }

      public string ParameterName { get; private set; }
   }
}
