using System;
namespace Lanrovel.Engineering.Annotations
{
	/// <summary>
	/// Indicates that the value not equal to null is returned from the method.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = false, Inherited = true)]
	internal sealed class NonNullMarkerAttribute : Attribute
	{
		/// <summary/>
		public NonNullMarkerAttribute()
		{
		}
	}

	/// <summary>
	/// Indicates that the marked method builds a string from a format pattern 
	/// passed in the named parameter.
	/// </summary>
	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
	internal sealed class FormatParameterAttribute : Attribute
	{
		/// <summary/>
		public FormatParameterAttribute(string formatParameterName)
		{
			// This holds a parameter name, not the format string itself.
			FormatParameterName = formatParameterName;
		}
		/// <summary/>
		public string FormatParameterName { get; private set; }
	}

	/// <summary>
	/// Marks a method that raises a change notification for the property named by its parameter.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
	internal sealed class PropertyNameSourceAttribute : Attribute
	{
		/// <summary/>
		public PropertyNameSourceAttribute()
		{
		}
		/// <summary/>
		public PropertyNameSourceAttribute(string parameterName)
		{
			// The parameterless constructor leaves ParameterName null.
			ParameterName = parameterName;
		}
		/// <summary/>
		public string ParameterName { get; private set; }
	}

	/// <summary>
	/// Specifies a contract for a method which returns a particular value.
	/// </summary>
	/// <remarks>
	/// The optional forceFullStates parameter forces the method to be handled as a state 
	/// changing modifier even if none of the states are activated (useful for "Init" method). 
	/// </remarks>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
	internal sealed class ContractStatesAttribute : Attribute
	{
		/// <summary/>
		public ContractStatesAttribute([NonNullMarker]string contract) : this(contract, false)
		{
		}
		/// <summary/>
		public ContractStatesAttribute([NonNullMarker]string contract, bool forceFullStates)
		{
			// The one-argument constructor defaults forceFullStates to false.
			Contract = contract;
			ForceFullStates = forceFullStates;
		}
		/// <summary/>
		public string Contract { get; private set; }
		/// <summary/>
		public bool ForceFullStates { get; private set; }
	}

	/// <summary>
	/// Marks an element as required or not required.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class RequirementAttribute : Attribute
	{
		/// <summary/>
		public RequirementAttribute() : this(true)
		{
		}
		/// <summary/>
		public RequirementAttribute(bool required)
		{
			Required = required;
		}
		/// <summary/>
		public bool Required { get; private set; }
	}

	/// <summary>
	/// When applied to a target attribute, specifies a requirement for any type marked with the target attribute to implement 
	/// or inherit a specific type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	[BaseTypeRequirement(typeof(Attribute))]
	internal sealed class BaseTypeRequirementAttribute : Attribute
	{
		/// <summary/>
		public BaseTypeRequirementAttribute([NonNullMarker]Type baseType)
		{
			// BaseTypeRequirement marks itself with typeof(Attribute), so it applies only to
			// attribute classes.
			BaseType = baseType;
		}
		/// <summary/>
		[NonNullMarker]
		public Type BaseType { get; private set; }
	}

	/// <summary>
	/// Specifies the kinds and targets of an implicit usage of the marked element.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class ElementUsageAttribute : Attribute
	{
		/// <summary/>
		public ElementUsageAttribute()
			: this(ImplicitUsageKinds.Default, ImplicitUsageTargets.Default)
		{
		}

		/// <summary/>
		public ElementUsageAttribute(ImplicitUsageKinds useKinds)
			: this(useKinds, ImplicitUsageTargets.Default)
		{
		}

		/// <summary/>
		public ElementUsageAttribute(ImplicitUsageTargets useTargets)
			: this(ImplicitUsageKinds.Default, useTargets)
		{ }

		/// <summary/>
		public ElementUsageAttribute(ImplicitUsageKinds useKinds, ImplicitUsageTargets useTargets)
		{
			// The single-argument constructors fill the missing part with the Default value of its
			// enum.
			UseKinds = useKinds;
			UseTargets = useTargets;
		}

		/// <summary/>
		public ImplicitUsageKinds UseKinds { get; private set; }
		/// <summary/>
		public ImplicitUsageTargets UseTargets { get; private set; }
	}

	/// <summary>
	/// Specifies the details of implicitly used markers. 
	/// </summary>
	/// <remarks>
	/// When applied to a class, it specifies the implicit usage of the types marked with that class.
	/// </remarks>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	internal sealed class TypeUsageAttribute : Attribute
	{
		/// <summary/>
		public TypeUsageAttribute()
			: this(ImplicitUsageKinds.Default, ImplicitUsageTargets.Default)
		{
		}

		/// <summary/>
		public TypeUsageAttribute(ImplicitUsageKinds useKinds)
			: this(useKinds, ImplicitUsageTargets.Default)
		{
		}

		/// <summary/>
		public TypeUsageAttribute(ImplicitUsageTargets useTargets)
			: this(ImplicitUsageKinds.Default, useTargets)
		{ }

		/// <summary/>
		public TypeUsageAttribute(ImplicitUsageKinds useKinds, ImplicitUsageTargets useTargets)
		{
			// These values describe how the types marked with this attribute class are used, not
			// the class itself.
			UseKinds = useKinds;
			UseTargets = useTargets;
		}

		/// <summary/>
		[ElementUsage]
		public ImplicitUsageKinds UseKinds { get; private set; }
		/// <summary/>
		[ElementUsage]
		public ImplicitUsageTargets UseTargets { get; private set; }
	}
}
