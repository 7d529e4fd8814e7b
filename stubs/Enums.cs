// Stand-in for the PowerBuilder runtime: the enumerations the generated code names, with the
// values its numbers stood for (PBDataType 10 = String, 8 = Long, 4 = DateTime; PBGroupType
// 6 = structure, 2 = user object, 5 = function). Also the small "...Value" wrappers the system
// functions take.
namespace Sybase.PowerBuilder
{
	public enum PBDataType
	{
		Int = 1, Decimal = 2, Date = 3, DateTime = 4, Double = 5, PBChar = 6, ULONG = 7, Long = 8, Other = 9, String = 10,
		Time = 11, Boolean = 12, Blob = 13, Real = 14, LongLong = 15, UInt = 16, Byte = 17,
	}

	public enum PBModifier
	{
		None = 0, Public = 1, Protected = 2, Private = 3, Local = 4,
	}

	public enum PBFunctionType
	{
		Other = 0, GlobalFunction = 1, Event = 2, Subroutine = 3, Function = 4, External = 5, WebServiceFunction = 6,
	}

	public enum PBGroupType
	{
		UserObject = 2, Function = 5, Structure = 6,
	}

	public enum VariableTypeKind
	{
		Global = 1, Instance = 2, Structure = 3,
	}

	public enum RuntimeErrorCode
	{
		DivideByZero = 1, NullObjectReference = 2, ArrayBoundsExceeded = 3, ExternalModuleNotFound = 4, ExternalEntryNotFound = 5,
	}

	public enum PBIcon { Information = 0, StopSign = 1, Exclamation = 2, None = 4 }
	public enum PBPointer { HourGlass = 8 }
	public enum PBFileMode { LineMode = 0, StreamMode = 1 }
	public enum PBFileAccess { Write = 1 }
	public enum PBFileLock { LockWrite = 2, Shared = 3 }
	public enum PBWriteMode { Append = 0, Replace = 1 }
	public enum PBEncoding : byte { ANSI = 0, UTF8 = 1, UTF16LE = 2, UTF16BE = 3 }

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
	public enum StringValueType { Normal }
	public enum PBFunctionReturnType { PBString }
	public enum PBArgumentAccessType { Value }
	public enum PBEventTokens { PBDberror }
}
