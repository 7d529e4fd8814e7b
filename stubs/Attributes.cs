// Stand-in for the PowerBuilder runtime: the attributes the generated code puts on its classes,
// functions, events and variables. They carry the PowerBuilder names and kinds as written; the
// runtime reads [PBEvent] to find event scripts and [PBArray] to give array variables their
// element type.
using System;

namespace Sybase.PowerBuilder
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBGroupAttribute : Attribute
	{
		public string Name, Library, Extra;
		public PBGroupType GroupType;
		public PBGroupAttribute(string name) { Name = name; }
		public PBGroupAttribute(string name, string library) { Name = name; Library = library; }
		public PBGroupAttribute(string name, PBGroupType groupType, string library) : this(name, groupType, library, null) { }
		public PBGroupAttribute(string name, PBGroupType groupType, string library, string extra)
		{
			Name = name; GroupType = groupType; Library = library; Extra = extra;
		}
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBFunctionAttribute : Attribute
	{
		public string Name { get; set; }
		public string Declaration { get; set; }
		public string Library { get; set; }
		public string TypeName { get; set; }
		public PBModifier Modifier { get; set; }
		public PBFunctionType FunctionType { get; set; }
		public PBFunctionReturnType ReturnType { get; set; }
		public int ArgumentCount { get; set; }
		public System.Type Argument1Type { get; set; }
		public string Argument1Name { get; set; }
		public PBArgumentAccessType Argument1AccessType { get; set; }

		public PBFunctionAttribute() { }
		public PBFunctionAttribute(string name) { Name = name; }
		public PBFunctionAttribute(PBModifier modifier) { Modifier = modifier; }
		public PBFunctionAttribute(string name, PBModifier modifier) { Name = name; Modifier = modifier; }
		public PBFunctionAttribute(string name, PBFunctionType functionType) { Name = name; FunctionType = functionType; }
		public PBFunctionAttribute(string name, PBModifier modifier, PBFunctionType functionType)
		{
			Name = name; Modifier = modifier; FunctionType = functionType;
		}
		// External functions name their library as the fourth argument.
		public PBFunctionAttribute(string name, PBModifier modifier, PBFunctionType functionType, string library)
			: this(name, modifier, functionType) { Library = library; }
		public PBFunctionAttribute(string name, PBModifier modifier, PBDataType returnType, string library)
			: this(name, modifier) { Library = library; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBVariableAttribute : Attribute
	{
		public VariableTypeKind PBVariableType { get; set; }
		public string PBName { get; set; }
		public string PBScript { get; set; }
		public string PBComponent { get; set; }
		public object PBValueType { get; set; }
		public Type PBOrigValueType { get; set; }
		public PBModifier PBModifer { get; set; }
		public string PBComment { get; set; }
		public string Group { get; set; }
		public string Declaration { get; set; }

		public PBVariableAttribute() { }
		public PBVariableAttribute(VariableTypeKind kind) { PBVariableType = kind; }
		public PBVariableAttribute(VariableTypeKind kind, string name) { PBVariableType = kind; PBName = name; }
		public PBVariableAttribute(VariableTypeKind kind, string name, string script, string component)
			: this(kind, name) { PBScript = script; PBComponent = component; }
		public PBVariableAttribute(VariableTypeKind kind, string name, string script, string component,
			object valueType, Type origValueType, string comment)
			: this(kind, name, script, component) { PBValueType = valueType; PBOrigValueType = origValueType; PBComment = comment; }
		public PBVariableAttribute(VariableTypeKind kind, string name, string script, string component,
			object valueType, Type origValueType, PBModifier modifier, string comment)
			: this(kind, name, script, component, valueType, origValueType, comment) { PBModifer = modifier; }
	}

	// Element type (and declared bounds) of an array variable or argument.
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBArrayAttribute : Attribute
	{
		public Type PBElementType { get; set; }
		public int[] PBArrayBoundsList { get; set; }
		public PBArrayAttribute() { }
		public PBArrayAttribute(Type elementType) { PBElementType = elementType; }
		public PBArrayAttribute(Type elementType, int lower, int upper) : this(elementType, new int[] { lower, upper }) { }
		public PBArrayAttribute(Type elementType, int[] bounds) { PBElementType = elementType; PBArrayBoundsList = bounds; }
	}

	// Marks the method that holds the script of a PowerBuilder event.
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBEventAttribute : Attribute
	{
		public string Name;
		public PBEventAttribute(string name) { Name = name; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBMemberAttribute : Attribute
	{
		public PBMemberType MemberType;
		public PBMemberAttribute(PBMemberType memberType) { MemberType = memberType; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class StringValueAttribute : Attribute
	{
		public StringValueType ValueType;
		public StringValueAttribute(StringValueType valueType) { ValueType = valueType; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBGeneratedAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class UserObjectAttribute : Attribute
	{
		public string Name, Library;
		public UserObjectAttribute(string name, string library) { Name = name; Library = library; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class LocalAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class VariableAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class AssignmentAttribute : Attribute
	{
		public string Expression, Value;
		public int Flags;
		public AssignmentAttribute(string expression, string value, int flags) { Expression = expression; Value = value; Flags = flags; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBConstantAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBReadOnlyAttribute : Attribute { }

	// Initial values of properties: name, value, type, repeated.
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBFieldInfoCollectionAttribute : Attribute
	{
		public object[] Fields;
		public PBFieldInfoCollectionAttribute(object[] fields) { Fields = fields; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBNonVisualObjectAttribute : Attribute
	{
		public string Alias { get; set; }
		public string Target { get; set; }
		public string Entry { get; set; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class DescriptionAttribute : Attribute
	{
		public string Text;
		public DescriptionAttribute() { }
		public DescriptionAttribute(string text) { Text = text; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBEventTokenAttribute : Attribute
	{
		public PBEventTokens Token;
		public PBEventTokenAttribute(PBEventTokens token) { Token = token; }
	}
}
