// Stand-in for the PowerBuilder runtime: external objects reached by name (PBExtObject: OLE
// objects and the DataWindow's Object) and OLEObject with ConnectToNewObject. There is no COM
// here: a ProgID is served by a small .NET replacement found in a table, and its properties and
// methods are called by name (case-insensitive, as automation is). XMLHTTP does real HTTP,
// Persits.MailSender writes each mail as a file into an outbox folder, Base64Lib.Base64 does real
// base64, PowerBuilder.Application generates GUIDs; Xceed.Hashing is not licensed here and
// refuses its licence key; the TRIM and ProLink objects are placeholders for systems that are not
// on this machine and report that. A failure inside a server, or a name it does not have, raises
// the OLE runtime error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Reflection;
using System.Text;
using Sybase.PowerBuilder.Ole;

namespace Sybase.PowerBuilder
{
	public class PBExtObject : PBNonVisualObject
	{
		// Property get/set: [name], [name, as-value flag], [name, kind, indexes(, flag)].
		public virtual PBAny this[PBString name] { get { return GetProperty(name.Value, null); } set { SetProperty(name.Value, null, value); } }
		public virtual PBAny this[PBString name, PBBoolean flag] { get { return GetProperty(name.Value, null); } set { SetProperty(name.Value, null, value); } }
		public virtual PBAny this[PBString name, PBUInt kind, PBUnboundedLongArray index]
		{
			get { return GetProperty(name.Value, index); }
			set { SetProperty(name.Value, index, value); }
		}
		public virtual PBAny this[PBString name, PBUInt kind, PBUnboundedLongArray index, PBBoolean flag]
		{
			get { return GetProperty(name.Value, index); }
			set { SetProperty(name.Value, index, value); }
		}

		// Calls a method with the arguments in args (1-based); byRef marks arguments the method may
		// change, which are written back into args.
		public virtual PBAny __invoke_method(PBString name, PBUInt argCount, PBUnboundedAnyArray args, PBBoolean flag)
		{
			return Invoke(name.Value, args, null);
		}

		public PBAny __invoke_method(PBString name, PBUInt argCount, PBUnboundedAnyArray args, PBBoolean flag, PBBoolean[] byRef)
		{
			return Invoke(name.Value, args, byRef);
		}

		protected virtual PBAny GetProperty(string name, PBUnboundedLongArray index) { throw OleError(name, "Unknown name."); }
		protected virtual void SetProperty(string name, PBUnboundedLongArray index, PBAny value) { throw OleError(name, "Unknown name."); }
		protected virtual PBAny Invoke(string name, PBUnboundedAnyArray args, PBBoolean[] byRef) { throw OleError(name, "Unknown name."); }

		protected static PBOLERuntimeErrorE OleError(string name, string description)
		{
			PBOLERuntimeError e = new PBOLERuntimeError();
			e.Text = new PBString("Error calling external object function " + name);
			e.Description = new PBString(description);
			return new PBOLERuntimeErrorE(e);
		}
	}

	public class PBOmObject : PBExtObject
	{
		static readonly Dictionary<string, Type> servers = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
		{
			{ "Msxml2.XMLHTTP", typeof(XMLHTTP) }, { "Msxml2.XMLHTTP.4.0", typeof(XMLHTTP) }, { "Microsoft.XMLHTTP", typeof(XMLHTTP) },
			{ "Persits.MailSender", typeof(MailSender) },
			{ "Base64Lib.Base64", typeof(Base64) },
			{ "Xceed.Hashing", typeof(XceedHashing) },
			{ "TRIMSDK.Database", typeof(TrimDatabase) }, { "TRIMSDK.Databases", typeof(TrimDatabases) },
			{ "TRIMSDK.PropertyDef", typeof(TrimPropertyDef) }, { "TRIMSDK.PropertyDefs", typeof(TrimPropertyDefs) },
			{ "ProLink.ExternalApplication", typeof(ProLinkExternalApplication) },
			{ "PowerBuilder.Application", typeof(PowerBuilderApplication) },
		};

		object server;

		// 0 when connected; -2 when no server has that ProgID.
		public PBInt connectToNewObject(PBString progId)
		{
			Type t;
			if (PBValue.IsNullRef(progId) || !servers.TryGetValue(progId.Value.Trim(), out t)) return new PBInt(-2);
			server = Activator.CreateInstance(t);
			return new PBInt(0);
		}

		public PBInt disconnectObject()
		{
			server = null;
			return new PBInt(0);
		}

		public override void destroy() { disconnectObject(); }

		protected override PBAny GetProperty(string name, PBUnboundedLongArray index)
		{
			return Call(name, Indexes(index), false, null);
		}

		protected override void SetProperty(string name, PBUnboundedLongArray index, PBAny value)
		{
			Call(name, Indexes(index), true, value);
		}

		protected override PBAny Invoke(string name, PBUnboundedAnyArray args, PBBoolean[] byRef)
		{
			object[] a = new object[args == null ? 0 : args.UpperBound()];
			for (int i = 0; i < a.Length; i++) a[i] = args[i + 1];
			PBAny r = Call(name, a, false, null);
			for (int i = 0; byRef != null && i < byRef.Length && i < a.Length; i++)
				if (byRef[i] != null && byRef[i].Value) args[i + 1] = new PBAny(ToPB(a[i]));
			return r;
		}

		static object[] Indexes(PBUnboundedLongArray index)
		{
			object[] a = new object[index == null ? 0 : index.UpperBound()];
			for (int i = 0; i < a.Length; i++) a[i] = index[i + 1];
			return a;
		}

		// A property without arguments, else a method (or indexed property) with that many arguments.
		PBAny Call(string name, object[] args, bool set, PBAny value)
		{
			if (server == null) throw OleError(name, "The object is not connected to a server.");
			BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
			try
			{
				PropertyInfo p = args.Length == 0 ? server.GetType().GetProperty(name, flags) : null;
				if (p != null && set) { p.SetValue(server, ToNet(value, p.PropertyType)); return null; }
				if (p != null) return new PBAny(ToPB(p.GetValue(server)));
				if (!set)
					foreach (MethodInfo m in server.GetType().GetMethods(flags))
					{
						ParameterInfo[] ps = m.GetParameters();
						if (!string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase) || ps.Length != args.Length) continue;
						for (int i = 0; i < args.Length; i++) args[i] = ToNet(args[i], ps[i].ParameterType);
						return new PBAny(ToPB(m.Invoke(server, args)));
					}
			}
			catch (TargetInvocationException e) { throw OleError(name, e.InnerException.Message); }
			catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException) { throw OleError(name, "Type mismatch."); }
			throw OleError(name, "Unknown name.");
		}

		static object ToNet(object value, Type type)
		{
			object n = PBValue.Native(value);
			if (type.IsByRef) type = type.GetElementType();
			if (n is PBOmObject) n = ((PBOmObject)n).server;
			if (n == null || type == typeof(object) || type.IsInstanceOfType(n)) return n;
			return Convert.ChangeType(n, type, CultureInfo.InvariantCulture);
		}

		static object ToPB(object r)
		{
			switch (r)
			{
				case null: return null;
				case IPBValue v: return v;
				case string s: return new PBString(s);
				case bool b: return new PBBoolean(b);
				case short i: return new PBInt(i);
				case int i: return new PBLong(i);
				case long i: return new PBLongLong(i);
				case double d: return new PBDouble(d);
				case decimal d: return new PBDecimal(d);
				case DateTime d: return new PBDateTime(d);
				case byte[] b: return new PBBlob(b);
				default: PBOleObject o = new PBOleObject(); ((PBOmObject)o).server = r; return o;
			}
		}
	}

	public class PBOleObject : PBOmObject { }
}

namespace Sybase.PowerBuilder.Ole
{
	// Msxml2.XMLHTTP(.4.0), Microsoft.XMLHTTP: synchronous HTTP requests.
	public class XMLHTTP
	{
		HttpWebRequest request;
		WebHeaderCollection responseHeaders = new WebHeaderCollection();
		string charset;

		public int Status { get; private set; }
		public string StatusText { get; private set; } = "";
		public byte[] ResponseBody { get; private set; } = new byte[0];
		public string ResponseText
		{
			get
			{
				Encoding e;
				try { e = string.IsNullOrEmpty(charset) ? Encoding.UTF8 : Encoding.GetEncoding(charset); }
				catch (ArgumentException) { e = Encoding.UTF8; }
				return e.GetString(ResponseBody);
			}
		}

		public void Open(string method, string url, object async)
		{
			request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = method.ToUpperInvariant();
			request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
		}

		public void SetRequestHeader(string name, string value)
		{
			if (request == null) throw new InvalidOperationException("Unspecified error: open has not been called.");
			switch (name.ToLowerInvariant())
			{
				case "content-type": request.ContentType = value; break;
				case "content-length": case "accept-encoding": break; // set from the body; decompression is automatic
				case "connection": request.KeepAlive = !string.Equals(value, "close", StringComparison.OrdinalIgnoreCase); break;
				case "accept": request.Accept = value; break;
				case "user-agent": request.UserAgent = value; break;
				case "host": request.Host = value; break;
				default: request.Headers[name] = value; break;
			}
		}

		public void Send() { Send(null); }

		public void Send(object body)
		{
			if (request == null) throw new InvalidOperationException("Unspecified error: open has not been called.");
			byte[] data = body as byte[] ?? (body == null ? null : Encoding.UTF8.GetBytes(Convert.ToString(body, CultureInfo.InvariantCulture)));
			if (data != null && request.Method != "GET")
			{
				request.ContentLength = data.Length;
				using (Stream s = request.GetRequestStream()) s.Write(data, 0, data.Length);
			}
			HttpWebResponse response;
			try { response = (HttpWebResponse)request.GetResponse(); }
			catch (WebException e) when (e.Response is HttpWebResponse) { response = (HttpWebResponse)e.Response; }
			using (response)
			using (MemoryStream m = new MemoryStream())
			{
				response.GetResponseStream().CopyTo(m);
				Status = (int)response.StatusCode;
				StatusText = response.StatusDescription;
				responseHeaders = response.Headers;
				charset = response.CharacterSet;
				ResponseBody = m.ToArray();
			}
		}

		public string GetResponseHeader(string name) { return responseHeaders[name] ?? ""; }
	}

	// Persits.MailSender (AspEmail): Send writes the message as an .eml file into Outbox.
	public class MailSender
	{
		// The folder mail goes to: <drive root>/outbox.
		public static string Outbox { get { return Path.Combine(PBDrive.Root, "outbox"); } }

		readonly List<string> addresses = new List<string>();
		readonly List<string> attachments = new List<string>();

		public string Host { get; set; }
		public int Port { get; set; } = 25;
		public string Username { get; set; }
		public string Password { get; set; }
		public bool TLS { get; set; }
		public string From { get; set; }
		public string FromName { get; set; }
		public string Subject { get; set; }
		public string Body { get; set; }

		public void Reset()
		{
			addresses.Clear(); attachments.Clear();
			Host = Username = Password = From = FromName = Subject = Body = null;
			Port = 25; TLS = false;
		}

		public void AddAddress(string address) { addresses.Add(address); }
		public void AddAttachment(string path) { attachments.Add(PBDrive.Map(path)); }

		public void Send()
		{
			using (MailMessage message = new MailMessage())
			{
				message.From = new MailAddress(From, FromName);
				foreach (string a in addresses) message.To.Add(a);
				message.Subject = Subject ?? "";
				message.Body = Body ?? "";
				foreach (string f in attachments) message.Attachments.Add(new Attachment(f));
				string folder = Path.GetFullPath(Outbox);
				Directory.CreateDirectory(folder);
				using (SmtpClient smtp = new SmtpClient(string.IsNullOrEmpty(Host) ? "localhost" : Host, Port))
				{
					smtp.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
					smtp.PickupDirectoryLocation = folder;
					smtp.Send(message);
				}
			}
		}
	}

	// Base64Lib.Base64.
	public class Base64
	{
		public string EncodeArr(byte[] data) { return Convert.ToBase64String(data ?? new byte[0]); }
		public byte[] DecodeArr(string text) { return Convert.FromBase64String(text ?? ""); }
	}

	// Xceed.Hashing: the component is not licensed on this machine, so no key is accepted and it
	// does no work.
	public class XceedHashing
	{
		public void License(string key)
		{
			throw new InvalidOperationException("The license key is invalid: Xceed Encryption Library is not licensed on this machine.");
		}
	}

	// TRIMSDK: the TRIM records system is not available here; the database never connects and
	// says so, the database list is empty.
	public class TrimDatabase
	{
		public string Id { get; set; } = "";
		public string WorkgroupServerName { get; set; } = "";
		public int WorkgroupServerPort { get; set; }
		public string Name { get { return ""; } }
		public bool IsValid { get { return false; } }
		public bool IsConnected { get { return false; } }
		public string ErrorMessage { get { return "TRIM is not available on this machine."; } }
		public void SetAsWebService() { }
		public void ConnectAs(string user, string password) { }
		public void Disconnect() { }
	}

	public class TrimDatabases
	{
		public int Count { get { return 0; } }
		public TrimDatabase Item(int index) { throw new ArgumentOutOfRangeException("index", "No TRIM database is registered on this machine."); }
	}

	public class TrimPropertyDef { }

	public class TrimPropertyDefs
	{
		public int Count { get { return 0; } }
		public void SelectViewPaneItems(int pane) { }
		public TrimPropertyDef Item(int index) { throw new ArgumentOutOfRangeException("index", "No TRIM property is available on this machine."); }
	}

	// PowerBuilder.Application: the runtime's own automation server; GenerateGUID gives a new GUID
	// in braces through its by-reference argument and returns 1.
	public class PowerBuilderApplication
	{
		public int GenerateGUID(ref string guid) { guid = Guid.NewGuid().ToString("B").ToUpperInvariant(); return 1; }
	}

	// ProLink.ExternalApplication: the link to Proclaim. Its settings are kept; navigating needs
	// Proclaim, which is not installed here.
	public class ProLinkExternalApplication
	{
		public string Dsn { get; set; } = "";
		public string ConnectDatabase { get; set; } = "";
		public bool UseTrusted { get; set; }
		public string SqlLoginId { get; set; } = "";
		public string SqlPassword { get; set; } = "";
		public string DbName { get; set; } = "";
		public string DbPath { get; set; } = "";
		public bool DbNewInstance { get; set; }
		public string SearchCriteria { get; set; } = "";
		public string ProclaimForm { get; set; } = "";

		public void ProclaimNav() { throw new InvalidOperationException("Proclaim is not installed on this machine."); }
	}
}
