// Stand-in for the PowerBuilder runtime: the session. One session is current for the process;
// it creates PowerBuilder objects (running their create event, as CREATE does), destroys them
// (running destroy, as DESTROY does) and finds classes by their PowerBuilder name. The web
// session class and the web application base class the generated web project names live in
// Sybase.PowerBuilder.Web.
using System;
using System.Reflection;
using Sybase.PowerBuilder.Web;

namespace Sybase.PowerBuilder
{
	public interface IPBSession
	{
		IntPtr rtthis { get; }
		object CreateInstance(Type type);
		object CreateInstance(string className);
		void DestroyObject(object o);
	}

	// Marker for the runtime handle some generated constructors take.
	public interface IPBRTThis { }

	public class PBSessionBase : IPBSession
	{
		protected static PBSession current;

		// The assembly that holds the application's classes (set by the application's InitSession).
		public static Assembly MainAssembly { get; set; }
		public static bool HasPBExtensions { get; set; }

		public static PBSessionBase CurrentSession { get { return PBSession.CurrentSession; } }
		public static PBSessionBase GetCurrentSession() { return PBSession.CurrentSession; }

		// The runtime handle the generated code hands to the embedded-SQL calls; this runtime
		// keeps no native state behind it.
		public IntPtr rtthis { get { return IntPtr.Zero; } }

		// CREATE: a new object of the class with its create event run. Creating an application
		// object makes it the current application.
		public object CreateInstance(Type type)
		{
			object o = Activator.CreateInstance(type, true);
			if (o is PBApplication)
				PBApplication.CurrentApplication = (PBApplication)o;
			PBPowerObject.RunEvent(o, "create");
			return o;
		}

		// CREATE USING: the class is found by its PowerBuilder name (class c__<name>) or its C# name.
		public object CreateInstance(string className)
		{
			return CreateInstance(FindClass(className));
		}

		// DESTROY: runs the object's destroy event; the object is no longer valid afterwards.
		public void DestroyObject(object o)
		{
			if (o == null) return;
			PBPowerObject.RunEvent(o, "destroy");
			if (o is PBPowerObject) ((PBPowerObject)o).IsDestroyed = true;
		}

		public static Type FindClass(string className)
		{
			string name = className.Trim();
			foreach (string candidate in new[] { name, "c__" + name })
			{
				if (MainAssembly != null)
					foreach (Type t in MainAssembly.GetTypes())
						if (string.Equals(t.Name, candidate, StringComparison.OrdinalIgnoreCase))
							return t;
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] types;
					try { types = a.GetTypes(); }
					catch (ReflectionTypeLoadException e) { types = e.Types; }
					foreach (Type t in types)
						if (t != null && string.Equals(t.Name, candidate, StringComparison.OrdinalIgnoreCase))
							return t;
				}
			}
			throw new TypeLoadException("Cannot create object of unknown class " + className);
		}
	}
}

namespace Sybase.PowerBuilder.Web
{
	public class PBSession : PBSessionBase
	{
		// The library list of the application (kept as given; classes are found in MainAssembly).
		public static string SLibraryList { get; set; }

		// Makes a new session the current one. The start calls this before creating the
		// application; code reaching the session before that gets one made on first use.
		public static PBSession InitSession()
		{
			current = new PBSession();
			return current;
		}

		public static new PBSession CurrentSession { get { return current ?? InitSession(); } }
		public static new PBSession GetCurrentSession() { return CurrentSession; }
	}

	// Base class of the generated web project's Global; the start does the host's work.
	public class WebGlobal : System.Web.HttpApplication { }
}
