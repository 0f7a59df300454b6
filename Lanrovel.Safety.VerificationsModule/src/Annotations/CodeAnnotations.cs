namespace Lanrovel.Safety.VerificationsModule.Annotations
{
   using System;

   /// <summary>
   /// Indicates whether the marked element should be localized or not.
   /// </summary>
   [AttributeUsage(AttributeTargets.All)]
   public sealed class LocalizationRequiredAttribute : Attribute
   {
      /// <summary>
      /// Localization is required
      /// </summary>
      public LocalizationRequiredAttribute()
      : this(true)
      {
      }

      /// <summary>
      /// Localization requirement as specified
      /// </summary>
      /// <param name="required"></param>
      public LocalizationRequiredAttribute(bool required)
      {
         // Both constructors end here; the parameterless one passes true, so a bare
         // [LocalizationRequired] means required.
         this.Required = required;
      }

      /// <summary>
      /// Whether localization is required
      /// </summary>
      public bool Required { get; private set; }
   }

   /// <summary>
   /// Indicates that the value of the marked type (or its derivatives)
   /// cannot be compared using '==' or '!=' operators and <c>Equals()</c>
   /// should be used instead. However, using '==' or '!=' for comparison
   /// with <c>null</c> is always permitted.
   /// </summary>
   /// <example><code>
   /// [CannotApplyEqualityOperator]
   /// class NoEquality { }
   /// class UsesNoEquality {
   ///   public void Test() {
   ///     var ca1 = new NoEquality();
   ///     var ca2 = new NoEquality();
   ///     if (ca1 != null) { // OK
   ///       bool condition = ca1 == ca2; // Warning
   ///     }
   ///   }
   /// }
   /// </code></example>
   [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class | AttributeTargets.Struct)]
   public sealed class CannotApplyEqualityOperatorAttribute : Attribute
   {
   }

   /// <summary>
   /// When applied to a target attribute, specifies a requirement for any type marked
   /// with the target attribute to implement or inherit specific type or types.
   /// </summary>
   /// <example><code>
   /// [BaseTypeRequired(typeof(IComponent)] // Specify requirement
   /// public class ComponentAttribute : Attribute {}
   /// [Component] // ComponentAttribute requires implementing IComponent interface
   /// public class MyComponent : IComponent {}
   /// </code></example>
   [BaseTypeRequired(typeof(Attribute))]
   [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
   public sealed class BaseTypeRequiredAttribute : Attribute
   {
      /// <summary>
      /// Requirement of the given base type
      /// </summary>
      /// <param name="baseType"></param>
      public BaseTypeRequiredAttribute([NotNull] Type baseType)
      {
         // NotNull only informs code analysis; nothing here rejects null at run time. Applied to
         // this class itself with typeof(Attribute), it limits the attribute to attribute classes.
         this.BaseType = baseType;
      }

      /// <summary>
      /// Required base type
      /// </summary>
      [NotNull]
      public Type BaseType { get; private set; }
   }

   /// <summary>
   /// Indicates that the marked element is used implicitly (e.g. via reflection, in external library),
   /// so this is should be considered as used.
   /// </summary>
   /// <remarks>Can be applied to attribute classes that define
   /// implicit usage, or to individual members (methods, fields)</remarks>
   [AttributeUsage(AttributeTargets.All)]
   public sealed class UsedImplicitlyAttribute : Attribute
   {
      /// <summary>
      /// Default implicit use
      /// </summary>
      public UsedImplicitlyAttribute()
      : this(ImplicitUseKinds.Default, ImplicitUseTargets.Default)
      {
      }

      /// <summary>
      /// Implicit use with ability to specify kind of use
      /// </summary>
      /// <param name="useKind"></param>
      public UsedImplicitlyAttribute(ImplicitUseKinds useKind)
      : this(useKind, ImplicitUseTargets.Default)
      {
      }

        /// <summary>
        /// Implictly use member which was specified as target for another usage
        /// </summary>
        /// <param name="target"></param>
        public UsedImplicitlyAttribute(ImplicitUseTargets target)
      : this(ImplicitUseKinds.Default, target)
      {
      }

      /// <summary>
      /// Implicit use with ability to specify kind of use and more specific details
      /// </summary>
      /// <param name="useKind"></param>
      /// <param name="target"></param>
      public UsedImplicitlyAttribute(ImplicitUseKinds useKind, ImplicitUseTargets target)
      {
         // Every shorter constructor chains here and fills omitted arguments with Default. For
         // kinds that is Itself | Members | WithMembers = 1 | 2 | 4 = 7; for targets it is Itself
         // = 1.
         this.UseKind = useKind;
         this.Target = target;
      }

      /// <summary>
      /// Implicit use kind
      /// </summary>
      public ImplicitUseKinds UseKind { get; private set; }

      /// <summary>
      /// Implicit use target
      /// </summary>
      public ImplicitUseTargets Target { get; private set; }
   }

   /// <summary>
   /// Should be used on attributes and causes ReSharper
   /// to not mark symbols marked with such attributes
   /// as unused (as well as by other usage inspections)
   /// </summary>
   [AttributeUsage(AttributeTargets.Class | AttributeTargets.GenericParameter)]
   public sealed class MeansImplicitUseAttribute : Attribute
   {
      /// <summary>
      /// Default implicit use
      /// </summary>
      public MeansImplicitUseAttribute()
      : this(ImplicitUseKinds.Default, ImplicitUseTargets.Default)
      {
      }

      /// <summary>
      /// Implicit use with ability to specify kind of use
      /// </summary>
      /// <param name="useKind"></param>
      public MeansImplicitUseAttribute(ImplicitUseKinds useKind)
      : this(useKind, ImplicitUseTargets.Default)
      {
      }

      /// <summary>
      /// Implictly use member which was specified as target for another usage
      /// </summary>
      /// <param name="target"></param>
      public MeansImplicitUseAttribute(ImplicitUseTargets target)
      : this(ImplicitUseKinds.Default, target)
      {
      }

      /// <summary>
      /// Implicit use with ability to specify kind of use and more specific details
      /// </summary>
      /// <param name="useKind"></param>
      /// <param name="target"></param>
      public MeansImplicitUseAttribute(ImplicitUseKinds useKind, ImplicitUseTargets target)
      {
         // Same chaining and Default values as UsedImplicitlyAttribute: kinds 7, targets 1. An
         // attribute class marked with this makes analysis treat whatever that attribute marks as
         // used.
         this.UseKind = useKind;
         this.Target = target;
      }

      /// <summary>
      /// Implicit use kind
      /// </summary>
      [UsedImplicitly]
      public ImplicitUseKinds UseKind { get; private set; }

      /// <summary>
      /// Implicit use target
      /// </summary>
      [UsedImplicitly]
      public ImplicitUseTargets Target { get; private set; }
   }

   /// <summary>
   /// Tells code analysis engine if the parameter is completely handled when the invoked method is on stack.
   /// If the parameter is a delegate, indicates that delegate is executed while the method is executed.
   /// If the parameter is an enumerable, indicates that it is enumerated while the method is executed.
   /// </summary>
   [AttributeUsage(AttributeTargets.Parameter)]
   public sealed class InstantHandleAttribute : Attribute
   {
   }

   /// <summary>
   /// Marks a method without observable side effects, so analysis can warn when its result is
   /// ignored.
   /// </summary>
   [AttributeUsage(AttributeTargets.Method)]
   public sealed class PureAttribute : Attribute
   {
   }

   /// <summary>
   /// Marks an extension method whose body code completion inserts as a source template.
   /// </summary>
   [AttributeUsage(AttributeTargets.Method)]
   public sealed class SourceTemplateAttribute : Attribute
   {
   }

   /// <summary>
   /// ASP.NET MVC attribute. If applied to a parameter, indicates that the value of the parameter
   /// is used as master in Master Page on controller level.
   /// </summary>
   [AttributeUsage(AttributeTargets.Parameter)]
   public sealed class AspMvcMasterAttribute : Attribute
   {
   }

   /// <summary>
   /// ASP.NET MVC attribute. If applied to a parameter, indicates that the value of the parameter
   /// is used as model in Master Page on controller level.
   /// </summary>
   [AttributeUsage(AttributeTargets.Parameter)]
   public sealed class AspMvcModelTypeAttribute : Attribute
   {
   }

   /// <summary>
   /// ASP.NET MVC attribute. When applied to a parameter of an attribute, indicates that
   /// this parameter is an MVC partial view name.
   /// </summary>
   [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method)]
   public sealed class AspMvcPartialViewAttribute : Attribute
   {
   }

   /// <summary>
   /// Suppresses analysis errors about unresolved MVC views inside the marked method or class.
   /// </summary>
   [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
   public sealed class AspMvcSuppressViewErrorAttribute : Attribute
   {
   }

   /// <summary>
   /// ASP.NET MVC attribute. When applied to a parameter of an attribute,
   /// indicates that this parameter is an MVC display template name.
   /// </summary>
   [AttributeUsage(AttributeTargets.Parameter)]
   public sealed class AspMvcDisplayTemplateAttribute : Attribute
   {
   }

   /// <summary>
   /// ASP.NET MVC attribute. When applied to a parameter of an attribute,
   /// indicates that this parameter is an MVC editor template name.
   /// </summary>
   [AttributeUsage(AttributeTargets.Parameter)]
   public sealed class AspMvcEditorTemplateAttribute : Attribute
   {
   }

   /// <summary>
   /// ASP.NET MVC attribute. When applied to a parameter of an attribute,
   /// indicates that this parameter is an MVC template name.
   /// </summary>
   [AttributeUsage(AttributeTargets.Parameter)]
   public sealed class AspMvcTemplateAttribute : Attribute
   {
   }

   /// <summary>
   /// ASP.NET MVC attribute. If applied to a parameter, indicates that the value of the parameter
   /// is used as MVC view. If applied to a method, the MVC view name is calculated implicitly
   /// from the context.
   /// Use this attribute for custom wrappers similar to <c>System.Web.Mvc.Controller.View(String, String)</c>.
   /// </summary>
   [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method)]
   public sealed class AspMvcViewAttribute : Attribute
   {
   }

   /// <summary>
   /// Marks a string parameter that must hold the name of a parameter of the calling method, as the
   /// paramName of ArgumentNullException does.
   /// </summary>
   [AttributeUsage(AttributeTargets.Parameter)]
   public sealed class InvokerParameterNameAttribute : Attribute
   {
   }

   /// <summary>
   /// Enumeration of implicitly used symbols
   /// </summary>
   [Flags]
   public enum ImplicitUseKinds
   {
      /// <summary>
      /// Default kind of use
      /// </summary>
      Default = Itself | Members | WithMembers,

      /// <summary>
      /// Mean itself only
      /// </summary>
      Itself = 1,

      /// <summary>
      /// Usage candidates members
      /// </summary>
      Members = 2,

      /// <summary>
      /// Usage candidates type with all its members
      /// </summary>
      WithMembers = 4
   }

   /// <summary>
   /// Indicates the target of usage for <code>UsedImplicitlyAttribute</code>
   /// </summary>
   [Flags]
   public enum ImplicitUseTargets
   {
      /// <summary>
      /// Default target is the entity itself
      /// </summary>
      Default = Itself,

      /// <summary>
      /// Target is the entity itself
      /// </summary>
      Itself = 1,

      /// <summary>
      /// Target is the entity's members
      /// </summary>
      Members = 2,

      /// <summary>
      /// Target is the entity and all its members
      /// </summary>
      WithMembers = 4,
   }
}
