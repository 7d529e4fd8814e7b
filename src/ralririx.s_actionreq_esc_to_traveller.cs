/*
 * Defines three PowerBuilder structures and the application object, running on the PowerBuilder
 * .NET runtime. The structures are the subscription list, the suspend details and the action
 * request escalation. Each one converts to and from a PBAny, either by a direct cast or by reading
 * a 1-based unbounded array whose order matches ToUnboundedAnyArray. Each also has ANSI and
 * Unicode sequential structs that mirror its scalar fields for native calls. The c__traveller
 * application object creates and destroys the session globals in its create and destroy events,
 * and wraps three Win32 calls, converting PowerBuilder values and load errors. It also logs a
 * report and halts on a system error, and InitSession sets the library list before the session
 * runs.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Reflection;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

/// <summary>
/// Structure holding a status code, a message and an unbounded array of c__subscription_det
/// entries. Each field's position in ToUnboundedAnyArray is the index the PBAny conversion reads it
/// back from.
/// </summary>
[PBGroup("subscription_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__subscription_list : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	[PBArray(typeof(c__subscription_det))]
	public PBUnboundedArray subscriptions = new PBUnboundedArray(typeof(c__subscription_det));

	public c__subscription_list() {
	}

	/// <summary>
	/// Starts from the base clone and then assigns each field. The array field gets the result of
	/// its own Clone rather than the same reference.
	/// </summary>
	public override Object Clone() {
		c__subscription_list o = (c__subscription_list)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.subscriptions = (PBUnboundedArray)this.subscriptions.Clone();
		return o;
	}

	/// <summary>
	/// Accepts either a boxed c__subscription_list or an unbounded array in the layout that
	/// ToUnboundedAnyArray produces. For an array, element 1 is the status, 2 the message and 3 the
	/// subscriptions, using 1-based indexing. A null value passes through as null, and any other
	/// boxed type makes the final cast throw InvalidCastException.
	/// </summary>
	public static explicit operator c__subscription_list(PBAny v) {
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__subscription_list r = new c__subscription_list();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			r.subscriptions = (PBUnboundedArray)(PBArray)(PBAny)o[3];
			return r;
		}
		else
			return (c__subscription_list)v.Value;
	}

	/// <summary>
	/// Packs the fields in declaration order. Changing this order needs the same change in the
	/// PBAny conversion above, which reads the fields by position.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(subscriptions));
		return arr;
	}
}

[PBGroup("traveller", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\traveller.pbl", null)]
[PBFieldInfoCollection(new object[] { "AppName", "traveller", typeof(PBString) })]
public partial class c__traveller : PBApplication {
	// Global transaction object. Like the other four globals declared here, it stays null until
	// the create event builds it through CreateInstance.
	[PBVariable(VariableTypeKind.Global, "sqlca", null, "traveller", 
		         null, null, "sqlca")]
	public PBTransaction sqlca = null;

	[PBVariable(VariableTypeKind.Global, "sqlda", null, "traveller", 
		         null, null, "sqlda")]
	public PBDynamicDescriptionArea sqlda = null;

	[PBVariable(VariableTypeKind.Global, "sqlsa", null, "traveller", 
		         null, null, "sqlsa")]
	public PBDynamicStagingArea sqlsa = null;

	[PBVariable(VariableTypeKind.Global, "error", null, "traveller", 
		         null, null, "error")]
	public PBError error = null;

	[PBVariable(VariableTypeKind.Global, "message", null, "traveller", 
		         null, null, "message")]
	public PBMessage message = null;

	// References to the application's non-visual objects. The only one this class assigns is
	// traveller, which GetCurrentApplication points at the application itself.
	public c__traveller traveller = null;
	public c__ws_traveller ws_traveller = null;
	public c__ws_portal ws_portal = null;
	public c__ws_merit_action ws_merit_action = null;
	public c__ws_merit_admin ws_merit_admin = null;
	public c__oblelix oblelix = null;
	public c__ws_merit_request ws_merit_request = null;
	public c__nvo_address_search nvo_address_search = null;
	public c__nvo_annual_allowance nvo_annual_allowance = null;
	public c__nvo_datastore nvo_datastore = null;
	public c__nvo_dataworks nvo_dataworks = null;
	public c__nvo_dorsarix nvo_dorsarix = null;
	public c__nvo_interval nvo_interval = null;
	public c__nvo_interval_attrib nvo_interval_attrib = null;
	public c__nvo_ishare nvo_ishare = null;
	public c__nvo_ecm nvo_ecm = null;
	public c__nvo_community_directory nvo_community_directory = null;
	public c__nvo_business_directory nvo_business_directory = null;
	public c__nvo_proprating_links nvo_proprating_links = null;
	public c__nvo_search nvo_search = null;
	public c__nvo_suspend_activate nvo_suspend_activate = null;
	public c__nvo_trim nvo_trim = null;
	public c__nvo_web_input nvo_web_input = null;
	public c__nvo_workflow nvo_workflow = null;
	public c__nvo_prop_rating_search nvo_prop_rating_search = null;
	public c__nvo_suspend nvo_suspend = null;
	public c__nvo_portal nvo_portal = null;
	public c__nvo_merit_view nvo_merit_view = null;
	public c__nvo_zenlebex nvo_zenlebex = null;
	public c__nvo_name_search nvo_name_search = null;
	public c__nvo_notes nvo_notes = null;
	public c__nvo_objective nvo_objective = null;
	public c__u_nvo_asset_trans_object u_nvo_asset_trans_object = null;
	public c__u_nvo_preset_dates u_nvo_preset_dates = null;
	public c__u_rs_nvo_act_process u_rs_nvo_act_process = null;
	public c__u_rs_nvo_dwsrv_output u_rs_nvo_dwsrv_output = null;
	public c__u_rs_nvo_req_process u_rs_nvo_req_process = null;
	public c__vl_cst_encryptor vl_cst_encryptor = null;
	public c__u_nvo_ci_portal u_nvo_ci_portal = null;

	public c__traveller() {
		_init();
	}

	// Returns the running application cast to this type. On first use it also sets the traveller
	// field to the same instance, so code reading that global reaches this object.
	public new static c__traveller GetCurrentApplication() {
		c__traveller appl = PBApplication.CurrentApplication as c__traveller;
		if (appl.traveller == null)
			appl.traveller = appl;
		return appl;
	}

	public override PBError Error {
		get {
			return error;
		}
	}

	public override PBMessage Message {
		get {
			return message;
		}
	}

	// Raw ANSI binding of WNetGetUser from mpr. The wrapper below marshals PowerBuilder values
	// into it and back out.
	[DllImport("mpr", EntryPoint = "WNetGetUserA", CharSet = CharSet.Ansi)]
	public static extern int __PBExternal_wnetgetuser(
		StringBuilder lpname,                       // Pointer
		StringBuilder lpusername,                   // Pointer
		ref Int32 lpnlength);                       // Pointer                                

	// Copies each string into a StringBuilder sized to the string's current length, so the caller
	// must pass strings already long enough to hold the result. For example, a name of 100 spaces
	// gives a 100-character buffer, and a null PBString passes a null buffer. After the native
	// call, the buffers and the length are copied back into the ref arguments and the raw int
	// status is returned.
	[PBFunction("wnetgetuser", PBModifier.Public, PBFunctionType.External, "mpr")]
	public static PBLong wnetgetuser(
		ref PBString lpname,                        // Pointer
		ref PBString lpusername,                    // Pointer
		ref PBLong lpnlength) {                     // Pointer
		StringBuilder i_lpname, i_lpusername; Int32 i_lpnlength;
		PBLong ls_Return; Int32 li_Return;
		try {
			i_lpname = lpname.Null ? null : new StringBuilder(lpname.Length);
			if (!lpname.Null) i_lpname.Append(lpname.Value);
			i_lpusername = lpusername.Null ? null : new StringBuilder(lpusername.Length);
			if (!lpusername.Null) i_lpusername.Append(lpusername.Value);
			i_lpnlength = lpnlength;
			li_Return = __PBExternal_wnetgetuser(i_lpname, i_lpusername, ref i_lpnlength);
			// Only non-null buffers are written back, so a null argument stays null for the
			// caller.
			if (i_lpname != null) lpname = i_lpname.ToString();
			if (i_lpusername != null) lpusername = i_lpusername.ToString();
			lpnlength = i_lpnlength;
			ls_Return = li_Return;
		}
		catch (DllNotFoundException) {
			PBRuntimeError.Throw(RuntimeErrorCode.ExternalModuleNotFound, "mpr");
			return 0;
		}
		catch (EntryPointNotFoundException) {
			PBRuntimeError.Throw(RuntimeErrorCode.ExternalEntryNotFound, "WNetGetUserA;Ansi");
			return 0;
		}
		return ls_Return;
	}

	[DllImport("advapi32.dll", EntryPoint = "LogonUserA", CharSet = CharSet.Ansi)]
	public static extern Int16 __PBExternal_logonuser(
		string lpszusername,                        // LPSTR
		string lpszdomain,                          // LPSTR
		string lpszpassword,                        // LPSTR
		UInt32 dwlogontype,                         // ulong
		UInt32 dwlogonprovider,                     // ulong
		ref UInt32 phtoken);                        // Pointer                                

	// Calls LogonUserA with the plain string forms of the user name, domain and password, plus the
	// logon type and provider. It then writes the token handle back through phtoken. Any nonzero
	// native result maps to true and zero maps to false.
	[PBFunction("logonuser", PBModifier.Public, PBFunctionType.External, "advapi32.dll")]
	public static PBBoolean logonuser(
		PBString lpszusername,                      // LPSTR
		PBString lpszdomain,                        // LPSTR
		PBString lpszpassword,                      // LPSTR
		PBULong dwlogontype,                        // ulong
		PBULong dwlogonprovider,                    // ulong
		ref PBULong phtoken) {                      // Pointer
		string i_lpszusername, i_lpszdomain, i_lpszpassword; UInt32 i_dwlogontype, i_dwlogonprovider, i_phtoken;
		PBBoolean ls_Return; Int16 li_Return;
		try {
			i_lpszusername = (string)lpszusername;
			i_lpszdomain = (string)lpszdomain;
			i_lpszpassword = (string)lpszpassword;
			i_dwlogontype = dwlogontype;
			i_dwlogonprovider = dwlogonprovider;
			// phtoken is passed both in and out, so the native side receives the caller's current
			// value before it writes the handle.
			i_phtoken = phtoken;
			li_Return = __PBExternal_logonuser(i_lpszusername, i_lpszdomain, i_lpszpassword, i_dwlogontype, i_dwlogonprovider, ref i_phtoken);
			phtoken = i_phtoken;
			ls_Return = li_Return == 0 ? PBBoolean.False : PBBoolean.True;
		}
		catch (DllNotFoundException) {
			PBRuntimeError.Throw(RuntimeErrorCode.ExternalModuleNotFound, "advapi32.dll");
			return false;
		}
		catch (EntryPointNotFoundException) {
			PBRuntimeError.Throw(RuntimeErrorCode.ExternalEntryNotFound, "LogonUserA;Ansi");
			return false;
		}
		return ls_Return;
	}

	[DllImport("kernel32.dll", EntryPoint = "CloseHandle", CharSet = CharSet.Unicode)]
	public static extern Int16 __PBExternal_closehandle(                                                 // Unicode
		UInt32 hobject);                            // ulong                                

	// Passes the handle value straight to CloseHandle and maps a nonzero result to true and zero
	// to false. Load failures are reported the same way as in the other two wrappers.
	[PBFunction("closehandle", PBModifier.Public, PBFunctionType.External, "kernel32.dll")]
	public static PBBoolean closehandle(
		PBULong hobject) {                          // ulong
		UInt32 i_hobject;
		PBBoolean ls_Return; Int16 li_Return;
		try {
			i_hobject = hobject;
			li_Return = __PBExternal_closehandle(i_hobject);
			ls_Return = li_Return == 0 ? PBBoolean.False : PBBoolean.True;
		}
		catch (DllNotFoundException) {
			PBRuntimeError.Throw(RuntimeErrorCode.ExternalModuleNotFound, "kernel32.dll");
			return false;
		}
		catch (EntryPointNotFoundException) {
			PBRuntimeError.Throw(RuntimeErrorCode.ExternalEntryNotFound, "CloseHandle");
			return false;
		}
		return ls_Return;
	}

	// Creates the session globals. They must exist before any script uses sqlca, error or message,
	// and the systemerror event below reads error.
	[PBEvent("create")]
	public override void create() {
		AppName = new PBString("traveller");
		message = (PBMessage)base.CreateInstance(typeof(PBMessage));
		sqlca = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
		sqlda = (PBDynamicDescriptionArea)base.CreateInstance(typeof(PBDynamicDescriptionArea));
		sqlsa = (PBDynamicStagingArea)base.CreateInstance(typeof(PBDynamicStagingArea));
		error = (PBError)base.CreateInstance(typeof(PBError));
	}

	// Releases, through the current session, the five globals made in create.
	[PBEvent("destroy")]
	public override void destroy() {
		PBSession.CurrentSession.DestroyObject(sqlca);
		PBSession.CurrentSession.DestroyObject(sqlda);
		PBSession.CurrentSession.DestroyObject(sqlsa);
		PBSession.CurrentSession.DestroyObject(error);
		PBSession.CurrentSession.DestroyObject(message);
	}

	// Builds a multi-line report from the error global's number, text, window or menu, object,
	// event and line, separated by tabs and CRLFs. It writes the report through
	// f_rs_write_error_log and then halts the application.
	[PBEvent("systemerror")]
	public override void systemerror() {
		PBString errlog = PBString.DefaultValue;

		errlog = " ++++++ RalriRix Application Error: " + "\r\n     PowerBuilder error number\t: " + PBSystemFunctions.String(error.Number) + "\r\n     Error Message\t\t: " + error.Text + "\r\n     Window/Menu in error\t: " + error.WindowMenu + "\r\n     Object in error\t\t: " + error.Object + "\r\n     Event in error\t\t: " + error.ObjectEvent + "\r\n     Line in error\t\t: " + PBSystemFunctions.String(error.Line);

		c__f_rs_write_error_log.f_rs_write_error_log(errlog);

		PBApplication.CurrentApplication.Halt(true);
	}

	// Sets the application name once for the type, before any instance is created.
	static c__traveller() {
		ApplicationName = "traveller";
	}

	// Sets the session's library search list in the order given, turns off PowerBuilder extensions
	// and records this assembly as the main one. Because it is static, it runs without an
	// application instance.
	public static new void InitSession() {
		PBSession.SLibraryList = "traveller.pbd;talrotec.pbd;merit_action_ws.pbd;merit_admin_ws.pbd;merit_request_ws.pbd;velsavik.pbd";

		PBSessionBase.HasPBExtensions = false;

		PBSessionBase.MainAssembly = System.Reflection.Assembly.GetExecutingAssembly();
	}
}

/// <summary>
/// Sequential, byte-packed layout of the subscription list for native calls. Its strings marshal as
/// ANSI by default.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__subscription_list_ansi {
	public Int32 ws_status;
	public string ws_message;

	/// <summary>
	/// Copies the status and message field by field in both directions. The subscriptions array has
	/// no counterpart in this struct, so converting back yields a list holding its default empty
	/// array.
	/// </summary>
	public static implicit operator c__subscription_list_ansi(c__subscription_list other) {
		c__subscription_list_ansi o = new c__subscription_list_ansi();
		o.ws_status = other.ws_status;
		o.ws_message = other.ws_message;
		return o;
	}

	public static implicit operator c__subscription_list(c__subscription_list_ansi other) {
		c__subscription_list o = new c__subscription_list();
		o.ws_status = other.ws_status;
		o.ws_message = other.ws_message;
		return o;
	}
}

/// <summary>
/// Same shape as the ANSI version, but CharSet.Unicode makes the string marshal as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__subscription_list_unicode {
	public Int32 ws_status;
	public string ws_message;

	public static implicit operator c__subscription_list_unicode(c__subscription_list other) {
		c__subscription_list_unicode o = new c__subscription_list_unicode();
		o.ws_status = other.ws_status;
		o.ws_message = other.ws_message;
		return o;
	}

	public static implicit operator c__subscription_list(c__subscription_list_unicode other) {
		c__subscription_list o = new c__subscription_list();
		o.ws_status = other.ws_status;
		o.ws_message = other.ws_message;
		return o;
	}
}
/// <summary>
/// Structure describing a suspension: from and to date-times, who suspended, an open indicator and
/// comments. Its PBAny conversion reads positions 1 to 5 in this order.
/// </summary>
[PBGroup("suspend_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__suspend_details : PBStructure {
	public PBDateTime suspend_from = PBDateTime.DefaultValue;

	public PBDateTime suspend_to = PBDateTime.DefaultValue;

	public PBString suspend_by = PBString.DefaultValue;

	public PBString open_ind = PBString.DefaultValue;

	public PBString comments = PBString.DefaultValue;

	public c__suspend_details() {
	}

	public override Object Clone() {
		c__suspend_details o = (c__suspend_details)base.Clone();
		o.suspend_from = this.suspend_from;
		o.suspend_to = this.suspend_to;
		o.suspend_by = this.suspend_by;
		o.open_ind = this.open_ind;
		o.comments = this.comments;
		return o;
	}

	/// <summary>
	/// Accepts a boxed c__suspend_details or a five-element unbounded array laid out as
	/// ToUnboundedAnyArray writes it. For example, o[1] becomes suspend_from and o[5] becomes
	/// comments.
	/// </summary>
	public static explicit operator c__suspend_details(PBAny v) {
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__suspend_details r = new c__suspend_details();
			r.suspend_from = (PBDateTime)(PBAny)o[1];
			r.suspend_to = (PBDateTime)(PBAny)o[2];
			r.suspend_by = (PBString)(PBAny)o[3];
			r.open_ind = (PBString)(PBAny)o[4];
			r.comments = (PBString)(PBAny)o[5];
			return r;
		}
		else
			return (c__suspend_details)v.Value;
	}

	/// <summary>
	/// Writes the five fields in declaration order, which must stay in step with the positional
	/// reads in the conversion above.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(suspend_from));
		arr.Add(new PBAny(suspend_to));
		arr.Add(new PBAny(suspend_by));
		arr.Add(new PBAny(open_ind));
		arr.Add(new PBAny(comments));
		return arr;
	}
}

/// <summary>
/// Native mirror of c__suspend_details, with DateTime and string fields in the same order. The
/// conversions copy all five fields both ways.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__suspend_details_ansi {
	public DateTime suspend_from;
	public DateTime suspend_to;
	public string suspend_by;
	public string open_ind;
	public string comments;

	public static implicit operator c__suspend_details_ansi(c__suspend_details other) {
		c__suspend_details_ansi o = new c__suspend_details_ansi();
		o.suspend_from = other.suspend_from;
		o.suspend_to = other.suspend_to;
		o.suspend_by = other.suspend_by;
		o.open_ind = other.open_ind;
		o.comments = other.comments;
		return o;
	}

	public static implicit operator c__suspend_details(c__suspend_details_ansi other) {
		c__suspend_details o = new c__suspend_details();
		o.suspend_from = other.suspend_from;
		o.suspend_to = other.suspend_to;
		o.suspend_by = other.suspend_by;
		o.open_ind = other.open_ind;
		o.comments = other.comments;
		return o;
	}
}

/// <summary>
/// Unicode counterpart of the struct above; only the character set used for the strings differs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__suspend_details_unicode {
	public DateTime suspend_from;
	public DateTime suspend_to;
	public string suspend_by;
	public string open_ind;
	public string comments;

	public static implicit operator c__suspend_details_unicode(c__suspend_details other) {
		c__suspend_details_unicode o = new c__suspend_details_unicode();
		o.suspend_from = other.suspend_from;
		o.suspend_to = other.suspend_to;
		o.suspend_by = other.suspend_by;
		o.open_ind = other.open_ind;
		o.comments = other.comments;
		return o;
	}

	public static implicit operator c__suspend_details(c__suspend_details_unicode other) {
		c__suspend_details o = new c__suspend_details();
		o.suspend_from = other.suspend_from;
		o.suspend_to = other.suspend_to;
		o.suspend_by = other.suspend_by;
		o.open_ind = other.open_ind;
		o.comments = other.comments;
		return o;
	}
}
/// <summary>
/// Escalation settings: overdue days and hours as PowerBuilder integers, plus an indicator and a
/// type string. Positions 1 to 4 in the PBAny conversion follow this order.
/// </summary>
[PBGroup("s_actionreq_esc", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__s_actionreq_esc : PBStructure {
	public PBInt over_days = PBInt.DefaultValue;

	public PBInt over_hrs = PBInt.DefaultValue;

	public PBString esc_ind = PBString.DefaultValue;

	public PBString esc_type = PBString.DefaultValue;

	public c__s_actionreq_esc() {
	}

	public override Object Clone() {
		c__s_actionreq_esc o = (c__s_actionreq_esc)base.Clone();
		o.over_days = this.over_days;
		o.over_hrs = this.over_hrs;
		o.esc_ind = this.esc_ind;
		o.esc_type = this.esc_type;
		return o;
	}

	/// <summary>
	/// For an unbounded array input, o[1] and o[2] are read as the day and hour counts and o[3] and
	/// o[4] as the indicator and type. Otherwise the boxed value is cast directly.
	/// </summary>
	public static explicit operator c__s_actionreq_esc(PBAny v) {
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__s_actionreq_esc r = new c__s_actionreq_esc();
			r.over_days = (PBInt)(PBAny)o[1];
			r.over_hrs = (PBInt)(PBAny)o[2];
			r.esc_ind = (PBString)(PBAny)o[3];
			r.esc_type = (PBString)(PBAny)o[4];
			return r;
		}
		else
			return (c__s_actionreq_esc)v.Value;
	}

	/// <summary>
	/// Writes the four fields in declaration order, matching the positions the conversion above
	/// reads.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(over_days));
		arr.Add(new PBAny(over_hrs));
		arr.Add(new PBAny(esc_ind));
		arr.Add(new PBAny(esc_type));
		return arr;
	}
}

/// <summary>
/// The native layout uses short for the two counts, matching the 16-bit PowerBuilder int, followed
/// by the two strings as ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__s_actionreq_esc_ansi {
	public short over_days;
	public short over_hrs;
	public string esc_ind;
	public string esc_type;

	public static implicit operator c__s_actionreq_esc_ansi(c__s_actionreq_esc other) {
		c__s_actionreq_esc_ansi o = new c__s_actionreq_esc_ansi();
		o.over_days = other.over_days;
		o.over_hrs = other.over_hrs;
		o.esc_ind = other.esc_ind;
		o.esc_type = other.esc_type;
		return o;
	}

	public static implicit operator c__s_actionreq_esc(c__s_actionreq_esc_ansi other) {
		c__s_actionreq_esc o = new c__s_actionreq_esc();
		o.over_days = other.over_days;
		o.over_hrs = other.over_hrs;
		o.esc_ind = other.esc_ind;
		o.esc_type = other.esc_type;
		return o;
	}
}

/// <summary>
/// Unicode counterpart with the same field order. Its implicit conversions copy the four fields
/// each way.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__s_actionreq_esc_unicode {
	public short over_days;
	public short over_hrs;
	public string esc_ind;
	public string esc_type;

	public static implicit operator c__s_actionreq_esc_unicode(c__s_actionreq_esc other) {
		c__s_actionreq_esc_unicode o = new c__s_actionreq_esc_unicode();
		o.over_days = other.over_days;
		o.over_hrs = other.over_hrs;
		o.esc_ind = other.esc_ind;
		o.esc_type = other.esc_type;
		return o;
	}

	public static implicit operator c__s_actionreq_esc(c__s_actionreq_esc_unicode other) {
		c__s_actionreq_esc o = new c__s_actionreq_esc();
		o.over_days = other.over_days;
		o.over_hrs = other.over_hrs;
		o.esc_ind = other.esc_ind;
		o.esc_type = other.esc_type;
		return o;
	}
}
