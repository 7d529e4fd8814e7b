// Stand-in for the PowerBuilder runtime: the enumerations the generated code names, with every
// spelling it uses. Spellings of one meaning share that meaning's value; numeric casts in the
// code land on the right group: PBDataType 10 = String, 8 = Long, 4 = DateTime; PBModifier 0 =
// unspecified; PBFunctionType 4 = function; PBGroupType 6 = structure, 2 = user object,
// 5 = function; VariableTypeKind 2 = instance variable; PBIcon 1 = StopSign; PBPointer 8 =
// HourGlass. Also the small "...Value" wrappers the system functions take and the constant
// holders used in attribute arguments.
namespace Sybase.PowerBuilder
{
	public enum PBDataType
	{
		Int = 1, PBInt = Int, PInt = Int, DECIMAL = Int, Integer = Int, INT = Int, PBIntType = Int, INT_CATEGORY = Int,
		OTInt = Int, Int_type = Int, IntType = Int, SHORT = Int, PBINT_TYPE = Int, DBInt = Int, TYPE_INT = Int, Int32 = Int,

		Decimal = 2, NUMBER = Decimal, kDecimal = Decimal, DecimalType = Decimal, NumberReal = Decimal, TypeDecimal = Decimal,

		Date = 3, Date_ = Date,

		DateTime = 4, DATETIME = DateTime, PBDateTime = DateTime, DateTimeType = DateTime, DBDateTime = DateTime,
		PBDATETIME_TYPE = DateTime, DateTime_ = DateTime, DATETIME_TYPE = DateTime, DATA_DATETIME = DateTime,
		DateTimeStatic = DateTime, PBTYPE_DATETIME = DateTime, PDateTime = DateTime, Datetime = DateTime,
		TYPE_DATETIME = DateTime, DateTime_type = DateTime, DATETIME_STYPE = DateTime, PBDATETIME = DateTime,
		PBDateTimeType = DateTime, DateTimeEnum = DateTime, OTDateTime = DateTime,

		Double = 5,

		PBChar = 6, CharType = PBChar,

		ULONG = 7,

		Long = 8, LONG = Long, PBLong = Long, LongType = Long, kLong = Long, OBJECT = Long, LONG_TYPE = Long, INTEGER = Long,
		INT_TYPE = Long, PBLONG = Long, Number = Long, Long_type = Long, PBLongType = Long, LongEnum = Long, DBLong = Long,
		PBLONG_TYPE = Long, LONGDATATYPE = Long, PBLong_Type = Long, LONG_STYPE = Long, ANY = Long, ofLong = Long,
		kPBValueTypeLong = Long, DATA_LONG = Long, cLong = Long, UNSIGNEDLONG = Long, TYPE_LONG = Long, IntegerClass = Long,
		ENUM_LONG = Long, LongStatic = Long, Long_at_PBDataTypeEnum = Long, PBTYPE_LONG = Long, DataType__L = Long,
		PLong = Long, IntegerType = Long, Long_ = Long,

		Other = 9,

		String = 10, STRING = String, PBString = String, STRING_TYPE = String, StringType = String, CHAR = String,
		kString = String, PBSTRING = String, PBStringType = String, String_type = String, PBSTRING_TYPE = String,
		DBString = String, StringStatic = String, RuntimeStringType = String, String_Type = String, Char = String,
		PString = String, StringEnum = String, TypeString = String, DATA_STRING = String, VarChar = String,
		PBText = String, PBString_Type = String, String_ = String, ANY_STRING = String, cString = String,
		StringClass = String, STRING_CATEGORY = String, DataType__S = String, MaxVarChar = String,
		String_at_PBDataTypeEnum = String, STRING_STYPE = String, kPBValueTypeString = String,
		StringLongChar = String, TYPE_STRING = String, ENUM_STRING = String, OTString = String, ofString = String,
		PBTYPE_STRING = String, PBStringDataType = String, PBCharacter = String, pbString = String,

		// The remaining PowerBuilder types, for the runtime's own mapping of values to types.
		Time = 11, Boolean = 12, Blob = 13, Real = 14, LongLong = 15, UInt = 16, Byte = 17,
	}

	// Constant holders some files use in place of PBDataType members.
	public static class PBDataTypes { public const PBDataType String = PBDataType.String; }
	public static class PBSQLDataTypes { public const PBDataType TYPE_CHAR = PBDataType.String; }

	public enum PBModifier
	{
		None = 0, Undefined = None, Default = None, Empty = None, Unknown = None, NONE = None, none = None,
		Unspecified = None, DEFAULT = None, empty = None, DefaultModifier = None, PUBLIC_NONE = None,
		DefaultAccess = None, Normal = None, ModifierNone = None,

		Public = 1, PUBLIC = Public, kPublic = Public, @public = Public, PBPublic = Public, CIsPublic = Public,
		PBScopeModifierPublic = Public, publicAccess = Public,

		Protected = 2,

		Private = 3, PRIVATE = Private, Private_at_ModifierType = Private, PrivateMode = Private,

		// Words that are not an access level.
		Local = 4, Instance = Local, Prototype = Local,
	}

	public static class ModifierKind { public const PBModifier Scriptable = PBModifier.Public; }

	public enum PBFunctionType
	{
		// Words that are not a function kind (Public, Integer, Any, None ...).
		Other = 0, Public = Other, Any = Other, STATIC = Other, RETURN = Other, PUBLIC = Other, None = Other,
		PBOthers = Other, Integer = Other, UNSPECIFIED = Other, BinaryObject_ = Other, @public = Other,
		Boolean = Other, HasInstanceParms = Other, HasReturn = Other, Unknown = Other, UserObject_f = Other,
		BOOLEAN = Other, ON = Other, UNKNOWN = Other, Protected = Other, PROTECTED = Other, NON_UNIVERSAL = Other,
		IPBDefinedScript = Other, Private = Other, PBM_UNDEFINED = Other, Parameter = Other, CopyReference = Other,
		PBReturnType = Other,

		GlobalFunction = 1, Global = GlobalFunction, Local = GlobalFunction, System = GlobalFunction,
		FunctionGlobal = GlobalFunction, kGlobalFunction = GlobalFunction, PowerScript = GlobalFunction,
		PBGlobalFunction = GlobalFunction, PBFunctionLocal = GlobalFunction, GLOBAL_FUNCTION = GlobalFunction,
		GLOBAL = GlobalFunction, FunctionTypeGlobal = GlobalFunction, Lfunc = GlobalFunction,

		Event = 2, EVENT = Event, EventFunction = Event, UserEventFunction = Event, FunctionUserEvent = Event,

		Subroutine = 3, PBSubroutine = Subroutine, SubRoutine = Subroutine, SUBROUTINE = Subroutine,
		subroutine = Subroutine, Void = Subroutine,

		Function = 4, FUNCTION = Function, User = Function, UserFunction = Function, Instance = Function,
		kUserFunction = Function, PBFunction = Function, ObjectFunction = Function, Object = Function,
		INSTANCE = Function, function = Function, PublicFunction = Function, _Function = Function,
		PBFT_FUNCTION = Function, Normal = Function, UserObject = Function, NamedFunction = Function,
		Method = Function, Forward = Function, kPBFunction = Function, PBShortFunction = Function,
		PBObject = Function, FunctionObject = Function, GENERIC = Function, PBFunction_TYPE_FUNCTION = Function,
		Container = Function, userfunction = Function, PUBLIC_FUNC = Function, FunctionAbstract = Function,
		InstanceFunction = Function, FunctionMain = Function, poFunction = Function, Public_at_FunctionType = Function,
		FunctionReturn = Function, nonstaticfunction = Function, FunctionProtoType = Function,
		PrivateFunction = Function, ObjectConstructor = Function, Function_Returning_String = Function,
		forwardFunction = Function, FUNCTIONByValue = Function, __function = Function, Standard = Function,
		PublicInstanceFunction = Function, FunctionPublic = Function, FunctionDefinition = Function,
		Override = Function, LONGFUNCTION = Function, pbFunction = Function, PB_FUNCTION = Function,
		OBJECTLEVELFUNCTION = Function, UserObjectFunction = Function, PBForward = Function,
		PBDWFUNCTION = Function, PBUSERFUNCTION = Function, Custom = Function, PBRecordFunction = Function,
		ForwardFunction = Function, predefined = Function, ActionMethod = Function,
		FunctionType_NonVisual = Function, UserDefinedFunction = Function, UserDefined = Function,
		OBJECT = Function, FunctionUserObject = Function, kFunction = Function,

		External = 5, RPCFUNCTION = External, RemoteFunction = External, Native = External, Proxy = External,

		WebServiceFunction = 6, Web = WebServiceFunction, FUNCTION_WEB_METHOD = WebServiceFunction,
		PBFunctionTypeWebMethod = WebServiceFunction, PBWebServiceOperation = WebServiceFunction,
		WebService = WebServiceFunction, WEB_METHOD = WebServiceFunction,
	}

	public enum PBGroupType
	{
		UserObject = 2, NonVisualObject = UserObject, Object = UserObject, Application = UserObject,
		NonVisual = UserObject, NVO = UserObject, Class = UserObject, NONVISUALOBJECT = UserObject,
		WebService = UserObject, Library = UserObject, Service = UserObject, WEBSERVICE = UserObject,
		OBJECT = UserObject, Workspace = UserObject, NvoGroup = UserObject, NonVisualObjectType = UserObject,
		userobject = UserObject, kArtifactTypeTransient = UserObject, APP = UserObject, NonVisualClass = UserObject,
		User = UserObject, Custom = UserObject, WebForms = UserObject, Harness = UserObject, Standard = UserObject,
		NonVisualType = UserObject, ApplicationObject = UserObject, PBWebService = UserObject,
		SessionObject = UserObject, WSPBL = UserObject, GROUP_USER = UserObject, DataWindow = UserObject,
		WebServiceType = UserObject, LIBRARY = UserObject, PBNonVisualObject = UserObject, PBObject = UserObject,
		Group = UserObject, WEBSERVICESERVER = UserObject, Exe = UserObject, WorkspaceObject = UserObject,
		ComponentOnly = UserObject, Web = UserObject, PowerObject = UserObject, WebObject = UserObject,
		Source = UserObject, Project = UserObject, Proxy = UserObject, SessionVisual = UserObject,
		Instance = UserObject, USEROBJECT = UserObject, NonVisualGroup = UserObject, Target = UserObject,

		Function = 5, FUNCTION = Function, PBFunction = Function, Other = Function, PBGlobalFunction = Function,
		function = Function, PointerlessFunction = Function, FunctionGlobal = Function, SourceFile = Function,
		GLOBAL = Function, Global = Function,

		Structure = 6, Struct = Structure, PBSTRUCTURE = Structure, STRUCTURE = Structure, structure = Structure,
		GroupTypeStructure = Structure, StructureType = Structure, PBStructure = Structure, PBStruct = Structure,
		PublicStructure = Structure,
	}

	public enum VariableTypeKind
	{
		Global = 1,
		Instance = 2, InstanceVariable = Instance, InstanceVariableType = Instance,
		kInstanceVar = Instance,
		Structure = 3,
	}

	public static class PBVariableType { public const VariableTypeKind Instance = VariableTypeKind.Instance; }

	public enum RuntimeErrorCode
	{
		DivideByZero = 1, DivideByZeroX = DivideByZero, DIVIDE_BY_ZERO = DivideByZero, dividebyzero = DivideByZero,
		DIVISION_BY_ZERO = DivideByZero,
		NullObjectReference = 2, NullObjectReferenceX = NullObjectReference, NULL_OBJECT_REFERENCE = NullObjectReference,
		nullobjectreference = NullObjectReference, NullObject = NullObjectReference, NULLOBJECTREFERENCE = NullObjectReference,
		ArrayBoundsExceeded = 3, ArrayBoundsX = ArrayBoundsExceeded, outofbounds = ArrayBoundsExceeded,
		OUTOFBOUNDS = ArrayBoundsExceeded, INDEXOUTOFRANGE = ArrayBoundsExceeded, ArrayBoundaryExceeded = ArrayBoundsExceeded,
		ARRAY_BOUNDS_EXCEEDED = ArrayBoundsExceeded,
		ExternalModuleNotFound = 4,
		ExternalEntryNotFound = 5,
	}

	public enum PBIcon { Information = 0, StopSign = 1, Exclamation = 2, EXCLAMATION = Exclamation, None = 4 }
	public enum PBPointer { HourGlass = 8, Hourglass = HourGlass }
	public enum PBFileMode { LineMode = 0, LINEMODE = LineMode, StreamMode = 1 }
	public enum PBFileAccess { Write = 1, WRITE = Write }
	public enum PBFileLock { LockWrite = 2, Shared = 3, SHARED = Shared }
	public enum PBWriteMode { Append = 0, APPEND = Append, Replace = 1 }
	// Default is the same encoding as ANSI: the code reads one blob column with either spelling.
	public enum PBEncoding : byte { ANSI = 0, EncodingANSIValue = ANSI, Default = ANSI, UTF8 = 1, UTF16LE = 2, UTF16BE = 3 }

	// The value wrappers the system functions take (MessageBox icon, SetPointer, FileOpen, Blob/String).
	public class PBIconValue
	{
		public PBIcon Value;
		public PBIconValue(PBIcon v) { Value = v; }
		public static implicit operator PBAny(PBIconValue v) { return new PBAny(v); }
	}
	public class PBPointerValue
	{
		public PBPointer Value;
		public PBPointerValue(PBPointer v) { Value = v; }
		public static PBPointerValue init(PBPointer v) { return new PBPointerValue(v); }
	}
	public class PBFileModeValue { public PBFileMode Value; public PBFileModeValue(PBFileMode v) { Value = v; } }
	public class PBFileAccessValue { public PBFileAccess Value; public PBFileAccessValue(PBFileAccess v) { Value = v; } }
	public class PBFileLockValue { public PBFileLock Value; public PBFileLockValue(PBFileLock v) { Value = v; } }
	public class PBWriteModeValue { public PBWriteMode Value; public PBWriteModeValue(PBWriteMode v) { Value = v; } }
	public class PBEncodingValue
	{
		public PBEncoding Value;
		public PBEncodingValue(PBEncoding v) { Value = v; }
		public PBEncodingValue(byte v) { Value = (PBEncoding)v; }
	}

	// Enumerations that appear only as attribute arguments.
	public enum PBMemberType { String, Int, DateTime, Inherit }
	public enum FunctionType { FUNCGLOBAL, Public, kObject }
	public enum Modifier { NONE }
	public enum GroupType { FUNCOBJ }
	public enum StringValueType { Normal }
	public enum MethodAccess { Public }
	public enum PBFunctionReturnType { PBString }
	public enum PBArgumentAccessType { Value }
	public enum AccessModifier { kPublic }
	public enum PBFunctionAccessLevel { Public }
	public enum PBEventTokens { PBDberror }
	public enum PBMethodType { Function }
}
