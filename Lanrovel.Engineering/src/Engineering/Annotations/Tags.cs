using System;
namespace Lanrovel.Engineering.Annotations
{
	/// <summary>
	/// Attaches a comment to the marked element.
	/// </summary>
	[TypeUsage]
	internal sealed class CommentAttribute : Attribute
	{
		/// <summary/>
		public CommentAttribute()
		{ }

		/// <summary/>
		public CommentAttribute([NonNullMarker]string comment)
		{
			// The parameterless constructor leaves Comment null despite the non-null marker.
			Comment = comment;
		}

		/// <summary/>
		[NonNullMarker]
		public string Comment { get; private set; }
	}

	/// <summary>
	/// Indicates that the parameter is a path relative to the given base path.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	internal class BasePathAttribute : Attribute
	{
		/// <summary/>
		public BasePathAttribute()
		{ }

		/// <summary/>
		public BasePathAttribute([BasePath]string basePath)
		{
			// The base path parameter carries this same attribute, marking it as a path too.
			BasePath = basePath;
		}
		/// <summary/>
		[NonNullMarker]
		public string BasePath { get; private set; }
	}

	/// <summary>
	/// Marks a method or parameter that refers to an anonymous property.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
	internal sealed class AnonymousArgumentAttribute : Attribute
	{
		/// <summary/>
		public AnonymousArgumentAttribute()
		{}

		/// <summary/>
		public AnonymousArgumentAttribute([NonNullMarker]string anonymousProperty)
		{
			AnonymousProperty = anonymousProperty;
		}

		/// <summary/>
		[NonNullMarker]
		public string AnonymousProperty { get; private set; }
	}

	/// <summary>
	/// A <see cref="BasePathAttribute"/> for a parameter that refers to an anonymous property.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	internal sealed class AnonymousParameterAttribute : BasePathAttribute
	{
		/// <summary/>
		public AnonymousParameterAttribute()
		{ }

		/// <summary/>
		public AnonymousParameterAttribute([NonNullMarker]string anonymousProperty)
		{
			// The base constructor runs without arguments here, so BasePath stays null.
			AnonymousProperty = anonymousProperty;
		}

		/// <summary/>
		[NonNullMarker]
		public string AnonymousProperty { get; private set; }
	}
	
	/// <summary>
	/// Marks a method or parameter that refers to an anonymous member.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
	internal sealed class AnonymousMemberAttribute : Attribute
	{
		/// <summary/>
		public AnonymousMemberAttribute()
		{ }

		/// <summary/>
		public AnonymousMemberAttribute([NonNullMarker]string anonymousProperty)
		{
			AnonymousProperty = anonymousProperty;
		}

		/// <summary/>
		[NonNullMarker]
		public string AnonymousProperty { get; private set; }
	}

	/// <summary>
	/// Marks a method.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = true)]
	internal sealed class MethodMarkerAttribute : Attribute {}

	/// <summary>
	/// Specifies the name of the marked member.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, Inherited = true)]
	internal sealed class MemberNameAttribute : Attribute
	{
		/// <summary/>
		public MemberNameAttribute()
		{ }

		/// <summary/>
		public MemberNameAttribute([NonNullMarker]string name)
		{
			// The parameterless form leaves Name null.
			Name = name;
		}

		/// <summary/>
		[NonNullMarker]
		public string Name { get; private set; }
	}

	/// <summary>
	/// Specifies an alias name of the marked member.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, Inherited = true)]
	internal sealed class AliasNameAttribute : Attribute
	{
		/// <summary/>
		public AliasNameAttribute([NonNullMarker]string name)
		{
			Name = name;
		}

		/// <summary/>
		[NonNullMarker]
		public string Name { get; private set; }
	}
}
