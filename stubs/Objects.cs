// Stand-in for the PowerBuilder runtime: the object classes the generated code derives from or
// creates (PowerObject, NonVisualObject, structures, global-function holders, the application,
// Error, Message, the dynamic SQL areas) and the runtime errors with the exceptions that carry
// them. Events are found by [PBEvent] name or method name; instance variables get their
// PowerBuilder initial values from _init().
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

namespace Sybase.PowerBuilder
{
	public class PBPowerObject
	{
		// Set by DESTROY; IsValid is false afterwards.
		public bool IsDestroyed { get; internal set; }

		// A copy of the object's variables; structures extend it to copy their arrays and nested values.
		public virtual object Clone() { return MemberwiseClone(); }

		// An object that comes back inside an any (OLE results) cast to an object type.
		public static explicit operator PBPowerObject(PBAny v) { return (PBPowerObject)v.Value; }

		// The initial values PowerBuilder gives instance variables that have none: a value type its
		// default, an array an empty array of its element type, a structure a new structure.
		protected void _init()
		{
			foreach (FieldInfo f in Variables(GetType()))
			{
				if (f.GetValue(this) != null) continue;
				Type t = f.FieldType;
				PBArrayAttribute array = (PBArrayAttribute)Attribute.GetCustomAttribute(f, typeof(PBArrayAttribute));
				if (t == typeof(PBUnboundedArray) || t == typeof(PBArray))
					f.SetValue(this, new PBUnboundedArray(array?.PBElementType ?? typeof(PBAny)));
				else if ((typeof(PBValue).IsAssignableFrom(t) || typeof(PBArray).IsAssignableFrom(t) || typeof(PBStructure).IsAssignableFrom(t))
					&& !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(this, Activator.CreateInstance(t));
			}
		}

		// Fills the variables in declaration order from an any array (as ToUnboundedAnyArray makes
		// it); returns how many were set.
		public int FromUnboundedAnyArray(PBUnboundedAnyArray values)
		{
			List<FieldInfo> fields = Variables(GetType());
			int n = 0;
			for (; n < fields.Count && n < values.UpperBound(); n++)
			{
				object v = values[n + 1];
				if (v is PBAny) v = ((PBAny)v).Value;
				Type t = fields[n].FieldType;
				if (v != null && !t.IsInstanceOfType(v) && typeof(IPBValue).IsAssignableFrom(t))
					v = PBValue.FromNative(t, v);
				fields[n].SetValue(this, v);
			}
			return n;
		}

		// The instance variables of the generated classes (not those of this runtime), base class first.
		internal static List<FieldInfo> Variables(Type type)
		{
			List<FieldInfo> fields = new List<FieldInfo>();
			for (Type t = type; t != null && !(t.Assembly == typeof(PBPowerObject).Assembly && (t.Namespace ?? "").StartsWith("Sybase.PowerBuilder")); t = t.BaseType)
				fields.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			return fields;
		}

		// Runs the script of the named event ([PBEvent("name")] or a method of that name without
		// arguments); false when the object has no such event.
		internal static bool RunEvent(object o, string name)
		{
			foreach (MethodInfo m in o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (m.GetParameters().Length != 0) continue;
				bool match = string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase);
				foreach (PBEventAttribute a in m.GetCustomAttributes(typeof(PBEventAttribute), true))
					match |= string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase);
				if (!match) continue;
				try { m.Invoke(o, null); }
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
				return true;
			}
			return false;
		}
	}

	public class PBNonVisualObject : PBPowerObject
	{
		public PBNonVisualObject() { }
		public PBNonVisualObject(IPBRTThis rt) { }

		[PBEvent("create")]
		public virtual void create() { }

		[PBEvent("destroy")]
		public virtual void destroy() { }

		public IntPtr rtthis { get { return PBSession.CurrentSession.rtthis; } }

		public static IPBSession GetCurrentSession() { return PBSession.CurrentSession; }
		public IPBSession GetSession() { return PBSession.CurrentSession; }
		public PBApplication GetApplication() { return PBApplication.CurrentApplication; }

		public object CreateInstance(Type type) { return PBSession.CurrentSession.CreateInstance(type); }
		public object CreateInstance(string className) { return PBSession.CurrentSession.CreateInstance(className); }
		public T CreateInstance<T>() { return (T)CreateInstance(typeof(T)); }
		public void DestroyObject(object o) { PBSession.CurrentSession.DestroyObject(o); }

		// TriggerEvent: 1 when the object has the event and its script ran, -1 when it has none.
		public int TriggerEvent(string name) { return RunEvent(this, name) ? 1 : -1; }
		public int TriggerEvent(PBString name) { return TriggerEvent(name.Value); }

		protected static PBBoolean IsNull(object value) { return new PBBoolean(PBValue.IsNullRef(value)); }
		protected static PBBoolean IsNull<T>(ref T value) { return IsNull((object)value); }

		// ---- embedded SQL written as calls, on the default transaction (SQLCA) unless one is named ----

		// SELECT with `?` markers for the inputs, INTO the ref variables.
		protected static void SQL<T1>(object self, string sql, object[] inputs, ref T1 v1) where T1 : IPBValue
		{
			IPBValue[] o = SelectInto(sql, inputs, v1);
			v1 = (T1)o[0];
		}

		protected static void SQL<T1, T2>(object self, string sql, object[] inputs, ref T1 v1, ref T2 v2)
			where T1 : IPBValue where T2 : IPBValue
		{
			IPBValue[] o = SelectInto(sql, inputs, v1, v2);
			v1 = (T1)o[0]; v2 = (T2)o[1];
		}

		protected static void SQL<T1, T2, T3, T4, T5, T6, T7, T8>(object self, string sql, object[] inputs,
			ref T1 v1, ref T2 v2, ref T3 v3, ref T4 v4, ref T5 v5, ref T6 v6, ref T7 v7, ref T8 v8)
			where T1 : IPBValue where T2 : IPBValue where T3 : IPBValue where T4 : IPBValue
			where T5 : IPBValue where T6 : IPBValue where T7 : IPBValue where T8 : IPBValue
		{
			IPBValue[] o = SelectInto(sql, inputs, v1, v2, v3, v4, v5, v6, v7, v8);
			v1 = (T1)o[0]; v2 = (T2)o[1]; v3 = (T3)o[2]; v4 = (T4)o[3]; v5 = (T5)o[4]; v6 = (T6)o[5]; v7 = (T7)o[6]; v8 = (T8)o[7];
		}

		protected static void SQL<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21>(
			object self, string sql, object[] inputs, ref T1 v1, ref T2 v2, ref T3 v3, ref T4 v4, ref T5 v5, ref T6 v6, ref T7 v7,
			ref T8 v8, ref T9 v9, ref T10 v10, ref T11 v11, ref T12 v12, ref T13 v13, ref T14 v14, ref T15 v15, ref T16 v16,
			ref T17 v17, ref T18 v18, ref T19 v19, ref T20 v20, ref T21 v21)
			where T1 : IPBValue where T2 : IPBValue where T3 : IPBValue where T4 : IPBValue where T5 : IPBValue where T6 : IPBValue
			where T7 : IPBValue where T8 : IPBValue where T9 : IPBValue where T10 : IPBValue where T11 : IPBValue where T12 : IPBValue
			where T13 : IPBValue where T14 : IPBValue where T15 : IPBValue where T16 : IPBValue where T17 : IPBValue where T18 : IPBValue
			where T19 : IPBValue where T20 : IPBValue where T21 : IPBValue
		{
			IPBValue[] o = SelectInto(sql, inputs, v1, v2, v3, v4, v5, v6, v7, v8, v9, v10, v11, v12, v13, v14, v15, v16, v17, v18, v19, v20, v21);
			v1 = (T1)o[0]; v2 = (T2)o[1]; v3 = (T3)o[2]; v4 = (T4)o[3]; v5 = (T5)o[4]; v6 = (T6)o[5]; v7 = (T7)o[6];
			v8 = (T8)o[7]; v9 = (T9)o[8]; v10 = (T10)o[9]; v11 = (T11)o[10]; v12 = (T12)o[11]; v13 = (T13)o[12]; v14 = (T14)o[13];
			v15 = (T15)o[14]; v16 = (T16)o[15]; v17 = (T17)o[16]; v18 = (T18)o[17]; v19 = (T19)o[18]; v20 = (T20)o[19]; v21 = (T21)o[20];
		}

		static IPBValue[] SelectInto(string sql, object[] inputs, params IPBValue[] outputs)
		{
			IPBValue[] values = Array.ConvertAll(inputs ?? new object[0], i => i as IPBValue ?? new PBAny(i));
			PBSQL.Select(IntPtr.Zero, new DBStatement(new DBStatement(new[] { sql }, values), Outputs(outputs.Length)), values, outputs, TypesOf(outputs), null);
			return outputs;
		}

		// INSERT with `?` markers for the inputs.
		protected static void Insert(object self, string sql, params IPBValue[] inputs)
		{
			PBSQL.Insert(IntPtr.Zero, new DBStatement(new[] { sql }, inputs), inputs, null);
		}

		protected static void Commit(object self) { PBSQL.Commit(IntPtr.Zero, null); }

		// DISCONNECT.
		protected static void Stop(object self) { PBSQL.Stop(IntPtr.Zero, null); }

		// SELECT with `@name` markers, one input for each in order, INTO one value.
		protected static void SqlSelect(object self, string sql, out PBLong result, IPBTransaction transaction)
		{
			result = (PBLong)SelectAt(sql, new IPBValue[0], new PBLong(), transaction);
		}

		protected static void SqlSelect(object self, string sql, IPBValue p1, out PBLong result, IPBTransaction transaction)
		{
			result = (PBLong)SelectAt(sql, new[] { p1 }, new PBLong(), transaction);
		}

		protected static void SqlSelect(object self, string sql, IPBValue p1, IPBValue p2, out PBLong result, IPBTransaction transaction)
		{
			result = (PBLong)SelectAt(sql, new[] { p1, p2 }, new PBLong(), transaction);
		}

		protected static void SqlSelect(object self, string sql, IPBValue p1, IPBValue p2, IPBValue p3, IPBValue p4, out PBLong result, IPBTransaction transaction)
		{
			result = (PBLong)SelectAt(sql, new[] { p1, p2, p3, p4 }, new PBLong(), transaction);
		}

		static IPBValue SelectAt(string sql, IPBValue[] inputs, IPBValue output, IPBTransaction transaction)
		{
			IPBValue[] outputs = { output };
			PBSQL.Select(IntPtr.Zero, new DBStatement(new DBStatement(Regex.Split(sql, @"@\w+"), inputs), Outputs(1)), inputs, outputs, TypesOf(outputs), transaction);
			return outputs[0];
		}

		// SELECT(text, new PBValue(var), text ...).INTO(vars).USING(transaction), and
		// SQLSelect(text pieces).Into(vars)...Using(transaction).Execute(inputs): the variables are
		// given the selected values in place.
		protected static EmbeddedSelect SELECT(params object[] parts) { return new EmbeddedSelect(parts); }
		protected static EmbeddedSelect SQLSelect(params string[] pieces) { return new EmbeddedSelect(pieces); }

		// The default transaction (the application's sqlca).
		protected static PBTransaction SQLCA { get { return PBTransactionBase.Default as PBTransaction; } }

		// DECLARE c CURSOR FOR (text, new PBValue(var), text ...) on the default transaction.
		protected static void DECLARE(out DBCursor cursor, params object[] parts)
		{
			EmbeddedSelect s = new EmbeddedSelect(parts);
			cursor = new DBCursor("cursor", s.Pieces, s.Inputs, null);
		}

		protected static void OPEN(DBCursor cursor) { PBSQL.Open(IntPtr.Zero, cursor); }
		protected static void CLOSE(DBCursor cursor) { PBSQL.Close(IntPtr.Zero, cursor); }
		protected static EmbeddedFetch FETCH(DBCursor cursor) { return new EmbeddedFetch(cursor); }

		public class EmbeddedSelect
		{
			internal string[] Pieces;
			internal IPBValue[] Inputs;
			readonly List<IPBValue> into = new List<IPBValue>();
			IPBTransaction transaction;

			internal EmbeddedSelect(string[] pieces) { Pieces = pieces; Inputs = new IPBValue[0]; }

			internal EmbeddedSelect(object[] parts)
			{
				List<string> pieces = new List<string> { "" };
				List<IPBValue> inputs = new List<IPBValue>();
				foreach (object p in parts)
					if (p is string) pieces[pieces.Count - 1] += (string)p;
					else { inputs.Add(p is PBValue && ((PBValue)p).Wrapped != null ? ((PBValue)p).Wrapped : (IPBValue)p); pieces.Add(""); }
				Pieces = pieces.ToArray();
				Inputs = inputs.ToArray();
			}

			public EmbeddedSelect INTO(params IPBValue[] variables) { return Into(variables); }
			public void USING(IPBTransaction transaction) { Using(transaction).Execute(Inputs); }

			public EmbeddedSelect Into(params IPBValue[] variables) { into.AddRange(variables); return this; }
			public EmbeddedSelect Using(IPBTransaction transaction) { this.transaction = transaction; return this; }

			public void Execute(params IPBValue[] inputs)
			{
				IPBValue[] outputs = into.ToArray();
				PBSQL.Select(IntPtr.Zero, new DBStatement(new DBStatement(Pieces, inputs), Outputs(outputs.Length)), inputs, outputs, TypesOf(outputs), transaction);
				PBValue.AssignEach(into.ToArray(), outputs);
			}
		}

		public class EmbeddedFetch
		{
			readonly DBCursor cursor;
			internal EmbeddedFetch(DBCursor cursor) { this.cursor = cursor; }

			public void INTO(params IPBValue[] variables)
			{
				IPBValue[] outputs = (IPBValue[])variables.Clone();
				PBSQL.Fetch(IntPtr.Zero, cursor, new DBStatement(Outputs(outputs.Length), DBFetchDirection.Next), TypesOf(outputs), outputs);
				PBValue.AssignEach(variables, outputs);
			}
		}

		static DBOutputVarInfo[] Outputs(int n)
		{
			DBOutputVarInfo[] o = new DBOutputVarInfo[n];
			for (int i = 0; i < n; i++) o[i] = new DBOutputVarInfo(false);
			return o;
		}

		static PBDataType[] TypesOf(IPBValue[] values)
		{
			return Array.ConvertAll(values, v => v is PBValue ? ((PBValue)v).PBType : PBDataType.String);
		}
	}

	// Holder class of a global function (the function is a static method of the derived class).
	public class PBFunction_Object : PBPowerObject { }

	public class PBStructure : PBPowerObject
	{
		// The fields in declaration order, each as an any; the generated structures give their own.
		public virtual PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray a = new PBUnboundedAnyArray();
			foreach (FieldInfo f in Variables(GetType()))
				a.Add(new PBAny(f.GetValue(this)));
			return a;
		}
	}

	// Thrown by Halt to stop the application; the start catches it.
	public class PBHaltException : Exception
	{
		public PBHaltException() : base("The application halted.") { }
	}

	public class PBApplication : PBPowerObject
	{
		// The application object created through the session.
		public static PBApplication CurrentApplication { get; set; }
		public static PBApplication GetCurrentApplication() { return CurrentApplication; }
		public static string ApplicationName { get; set; }

		public PBString AppName { get; set; }
		// The default transaction SQLCA (the application class's own sqlca variable).
		public PBTransaction sqlca { get { return PBTransactionBase.Default as PBTransaction; } }
		// Whether PBSQL.Start unloads the database driver at disconnect (never here).
		public bool FreeDBLibraries { get; set; }

		public virtual PBError Error { get { return null; } }
		public virtual PBMessage Message { get { return null; } }

		[PBEvent("create")]
		public virtual void create() { }

		[PBEvent("destroy")]
		public virtual void destroy() { }

		[PBEvent("systemerror")]
		public virtual void systemerror() { }

		// HALT (CLOSE): with close, the close event runs first; then the application stops.
		public void Halt(bool close)
		{
			if (close) RunEvent(this, "close");
			throw new PBHaltException();
		}

		protected object CreateInstance(Type type) { return PBSession.CurrentSession.CreateInstance(type); }
	}

	public class PBError : PBNonVisualObject
	{
		public PBInt Number = new PBInt(0);
		public PBString Text = new PBString("");
		public PBString WindowMenu = new PBString("");
		public PBString Object = new PBString("");
		public PBString ObjectEvent = new PBString("");
		public PBInt Line = new PBInt(0);
	}

	public class PBMessage : PBNonVisualObject
	{
		public PBPowerObject PowerObjectParm;
	}

	// SQLDA and SQLSA of dynamic SQL; PBSQL keeps what is prepared on them.
	public class PBDynamicDescriptionArea : PBNonVisualObject { }
	public class PBDynamicStagingArea : PBNonVisualObject { }

	// ---- errors and exceptions: a PowerBuilder error object travels in a .NET exception (its E) ----

	public class PBThrowable : PBNonVisualObject
	{
		public PBString Text = new PBString("");
		public PBString GetMessage() { return Text; }
	}

	public class PBException : PBThrowable { }

	public class PBRuntimeError : PBThrowable
	{
		public PBInt Number = new PBInt(0);
		public PBInt Line = new PBInt(0);
		public PBString ObjectName = new PBString("");
		public PBString RoutineName = new PBString("");

		// Raises the runtime error of that code as its exception.
		public static void Throw(RuntimeErrorCode code) { Throw(code, null); }

		public static void Throw(RuntimeErrorCode code, string detail)
		{
			switch (code)
			{
				case RuntimeErrorCode.DivideByZero:
					throw new PBDivideByZeroErrorE(Make(new PBDivideByZeroError(), code, "Divide by zero"));
				case RuntimeErrorCode.NullObjectReference:
					throw new PBNullObjectErrorE(Make(new PBNullObjectError(), code, "Null object reference"));
				case RuntimeErrorCode.ArrayBoundsExceeded:
					throw new PBRuntimeErrorE(Make(new PBRuntimeError(), code, "Array boundary exceeded"));
				case RuntimeErrorCode.ExternalModuleNotFound:
					throw new PBRuntimeErrorE(Make(new PBRuntimeError(), code, "Error opening DLL library " + detail + " for external function"));
				default:
					throw new PBRuntimeErrorE(Make(new PBRuntimeError(), code, "Error calling external function " + detail));
			}
		}

		static T Make<T>(T e, RuntimeErrorCode code, string text) where T : PBRuntimeError
		{
			e.Number = new PBInt((int)code);
			e.Text = new PBString(text);
			return e;
		}
	}

	public class PBDivideByZeroError : PBRuntimeError { }
	public class PBNullObjectError : PBRuntimeError { }
	public class PBDWRuntimeError : PBRuntimeError { }
	public class PBCORBASystemException : PBRuntimeError { }

	public class PBOLERuntimeError : PBRuntimeError
	{
		// The description the OLE server gave.
		public PBString Description = new PBString("");
	}

	public class PBExceptionE : Exception
	{
		public readonly PBException E;
		public PBExceptionE(PBException e) : base(e.Text.Value) { E = e; }
	}

	public class PBRuntimeErrorE : Exception
	{
		public readonly PBRuntimeError E;
		public PBRuntimeErrorE(PBRuntimeError e) : base(e.Text.Value) { E = e; }
	}

	public class PBDivideByZeroErrorE : PBRuntimeErrorE
	{
		public PBDivideByZeroErrorE(PBDivideByZeroError e) : base(e) { }
		public new PBDivideByZeroError E { get { return (PBDivideByZeroError)base.E; } }
	}

	public class PBNullObjectErrorE : PBRuntimeErrorE
	{
		public PBNullObjectErrorE(PBNullObjectError e) : base(e) { }
		public new PBNullObjectError E { get { return (PBNullObjectError)base.E; } }
	}

	public class PBDWRuntimeErrorE : PBRuntimeErrorE
	{
		public PBDWRuntimeErrorE(PBDWRuntimeError e) : base(e) { }
		public new PBDWRuntimeError E { get { return (PBDWRuntimeError)base.E; } }
	}

	public class PBCORBASystemExceptionE : PBRuntimeErrorE
	{
		public PBCORBASystemExceptionE(PBCORBASystemException e) : base(e) { }
		public new PBCORBASystemException E { get { return (PBCORBASystemException)base.E; } }
	}

	public class PBOLERuntimeErrorE : PBRuntimeErrorE
	{
		public PBOLERuntimeErrorE(PBOLERuntimeError e) : base(e) { }
		public new PBOLERuntimeError E { get { return (PBOLERuntimeError)base.E; } }
	}
}
