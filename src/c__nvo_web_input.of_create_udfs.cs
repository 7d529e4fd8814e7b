/*
 * Copies the user-defined-field rows of one web request from sr_web_inp_udfs into sr_req_udf. For
 * picture-type fields whose value names an image file, it also records that file in sr_new_attach.
 * of_create_udfs first drains a cursor on the application's shared sqlca into five parallel arrays
 * and closes it, then walks those arrays, inserting one row at a time. It commits each successful
 * insert and rolls back a failed one. The create and destroy events wrap the base object's
 * lifecycle with the constructor and destructor events, and the explicit conversion rebuilds an
 * instance from a PowerBuilder Any value.
 */
using System;
using Sybase.PowerBuilder;
using System.ComponentModel;
using System.Runtime;
using System.Resources;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection.Emit;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography;
using System.Management;
using System.Messaging;
using System.Security.Cryptography.X509Certificates;
using Sybase.PowerBuilder.DB;

// Generated from object nvo_web_input in group UNKNOWN
[PBGroup("nvo_web_input", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_web_input : PBNonVisualObject
{
	[PBVariable(VariableTypeKind.Instance, "istr_prop_sys", null, "nvo_web_input", null, null, PBModifier.Public, "")]
	public PBString istr_prop_sys = PBString.DefaultValue;

	[PBVariable(VariableTypeKind.Instance, "proptransobj", null, "nvo_web_input", null, null, PBModifier.Public, "")]
	public PBTransaction proptransobj = null;

	public c__nvo_web_input() {
		_init();
	}

	[PBEvent("create")]
	public override void create() {
		base.create();
		// Base creation runs before the constructor event fires; destroy uses the mirror order,
		// firing the destructor event before base teardown.
		this.TriggerEvent(new PBString("constructor"));
	}

	[PBEvent("destroy")]
	public override void destroy() {
		this.TriggerEvent(new PBString("destructor"));
		base.destroy();
	}

	/// <summary>
	/// Returns an empty string on every path, so results show only as database changes and, for a
	/// failed attachment insert, a message box. request_id selects the source rows and is copied
	/// into every inserted row; resp_code becomes the officer_code of any attachment row.
	/// </summary>
	[PBFunction("of_create_udfs", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString of_create_udfs(PBLong request_id, PBString resp_code) {
		#region Method Body
		PBLong ll_cnt = PBLong.DefaultValue;
		PBLong ll_cntlist = PBLong.DefaultValue;
		PBLong ll_cntr = PBLong.DefaultValue;
		PBLong ll_add = PBLong.DefaultValue;
		PBLong li_null = PBLong.DefaultValue;
		PBInt li_ord = PBInt.DefaultValue;
		PBInt li_level = PBInt.DefaultValue;
		PBUnboundedIntArray li_ordlist = new PBUnboundedIntArray();
		PBUnboundedIntArray li_levellist = new PBUnboundedIntArray();
		PBString ls_bridge = PBString.DefaultValue;
		PBString ls_val = PBString.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBUnboundedStringArray ls_vallist = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_typelist = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_bridgelist = new PBUnboundedStringArray();
		PBString ls_ext = PBString.DefaultValue;
		PBString ls_fname = PBString.DefaultValue;
		PBString ls_shortfname = PBString.DefaultValue;
		PBString ls_filedesc = PBString.DefaultValue;
		PBString ls_filesize = PBString.DefaultValue;
		PBDate ld_today = PBDate.DefaultValue;
		PBTime lt_now = PBTime.DefaultValue;
		PBDateTime ldt_now = PBDateTime.DefaultValue;
		PBBoolean lb_sendimage = PBBoolean.DefaultValue;
		DBCursor idbcur_sendudfs = null;
		// Date and time are taken once, before any loop, so every attachment row written by this
		// call carries the same note_date and note_time.
		ld_today = PBSystemFunctions.Today();
		lt_now = PBSystemFunctions.Now();
		ldt_now = PBSystemFunctions.DateTime(ld_today, lt_now);
		ls_val = new PBString("");
		#region idbcur_sendudfs = CREATE CURSOR statement
		// Binds request_id into the select; the cursor runs on the application's sqlca, the same
		// transaction later used for the inserts and commits.
		idbcur_sendudfs = new DBCursor("__DBVARPrefix_c1", new string[] {"   select order_no,udf_level,udf_no,udf_type,data_value    from sr_web_inp_udfs    where request_id = ", " "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
		if (idbcur_sendudfs == null)
		idbcur_sendudfs = new DBCursor("__DBVARPrefix_c1", new string[] {"   select order_no,udf_level,udf_no,udf_type,data_value    from sr_web_inp_udfs    where request_id = ", " "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
		#endregion
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, idbcur_sendudfs);
		ll_cnt = new PBInt(0);
		// Fetching continues only while SQLCode is 0: it becomes 100 at the end of the rows or -1
		// on a fetch error, and either ends the read with whatever rows were already buffered.
		while (ll_cnt == new PBInt(0)) {
			IPBValue[] __ref_pbvalarray_10 = new IPBValue[]{li_ord, ls_bridge, li_level, ls_type, ls_val};
			#region FETCH Statement
			DBOutputVarInfo __temp_t_18 = new DBOutputVarInfo(false);
			DBOutputVarInfo __temp_t_19 = new DBOutputVarInfo(false);
			DBOutputVarInfo __temp_t_20 = new DBOutputVarInfo(false);
			DBOutputVarInfo __temp_t_21 = new DBOutputVarInfo(false);
			DBOutputVarInfo __temp_t_22 = new DBOutputVarInfo(false);
			DBStatement __temp_dbstmt_12 = new DBStatement(new DBOutputVarInfo[] {__temp_t_18, __temp_t_19, __temp_t_20, __temp_t_21, __temp_t_22}, DBFetchDirection.Next);
			// Columns land by position: order_no in li_ord, udf_level in ls_bridge as a string,
			// udf_no in li_level, udf_type in ls_type and data_value in ls_val, so keep this order
			// in step with the select list when editing either.
			PBDataType[] __ref_pbdatatypearray_13 = new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String};
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, idbcur_sendudfs, __temp_dbstmt_12, __ref_pbdatatypearray_13, __ref_pbvalarray_10);
			li_ord = (PBInt)__ref_pbvalarray_10[0];
			ls_bridge = (PBString)__ref_pbvalarray_10[1];
			li_level = (PBInt)__ref_pbvalarray_10[2];
			ls_type = (PBString)__ref_pbvalarray_10[3];
			ls_val = (PBString)__ref_pbvalarray_10[4];
			#endregion
			ll_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// Only a successful fetch is buffered; ll_cntr counts rows so far and each value goes
			// to index ll_cntr of its array, keeping the five arrays aligned row by row, with
			// ls_bridge stored in ls_vallist and ls_val in ls_bridgelist and read back the same
			// way below.
			if (ll_cnt == new PBInt(0)) {
				ll_cntr += new PBInt(1);
				((PBArray)li_ordlist)[li_ordlist.Extend((int)ll_cntr)] = li_ord;
				((PBArray)ls_vallist)[ls_vallist.Extend((int)ll_cntr)] = ls_bridge;
				((PBArray)li_levellist)[li_levellist.Extend((int)ll_cntr)] = li_level;
				((PBArray)ls_typelist)[ls_typelist.Extend((int)ll_cntr)] = ls_type;
				((PBArray)ls_bridgelist)[ls_bridgelist.Extend((int)ll_cntr)] = ls_val;
			}
		}
		#region CLOSE Statement
		// Closing the cursor before the insert loop means no insert, commit or rollback runs on
		// sqlca while the cursor is still open.
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, idbcur_sendudfs);
		#endregion
		// The row count comes from the buffered arrays; with no fetched rows it is 0 and the loop
		// body never runs.
		ll_cntlist = PBSystemFunctions.UpperBound((PBAny)li_levellist);
		ll_cntr = new PBInt(0);
		for (ll_cntr = new PBInt(1) ; ll_cntr <= ll_cntlist ; ll_cntr += new PBInt(1)) {
			// Reset for each row so an image flag from an earlier row cannot trigger an attachment
			// insert for this one.
			lb_sendimage = new PBBoolean(false);
			li_ord = (PBInt)((PBArray)li_ordlist)[ll_cntr];
			ls_bridge = (PBString)((PBArray)ls_vallist)[ll_cntr];
			li_level = (PBInt)((PBArray)li_levellist)[ll_cntr];
			ls_type = (PBString)((PBArray)ls_typelist)[ll_cntr];
			ls_val = (PBString)((PBArray)ls_bridgelist)[ll_cntr];
			// A null data_value is stored as an empty string.
			if (PBSystemFunctions.IsNull(ls_val)) {
				ls_val = new PBString("");
			}
			// With AutoCommit off, the explicit Commit and Rollback below decide the fate of each
			// insert.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			IPBValue[] __ref_pbvalarray_33 = new IPBValue[]{request_id, li_ord, ls_bridge, li_level, ls_type, ls_val};
			#region INSERT Statement
			// Values map straight across to the six columns in order, so sr_req_udf gets the same
			// order_no, udf_level, udf_no, udf_type and data_value as the source row.
			DBStatement __temp_dbstmt_34 = new DBStatement(new string[] {"insert INTO sr_req_udf    (request_id,   order_no,   udf_level,   udf_no,   udf_type,   data_value)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ")"}, __ref_pbvalarray_33);
			PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __temp_dbstmt_34, __ref_pbvalarray_33, c__traveller.GetCurrentApplication().sqlca);
			#endregion
			ll_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// Each row commits or rolls back on its own, and a failed row does not stop later
			// rows.
			if (ll_cnt == new PBInt(0)) {
				PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				// Only types G, P and B are checked for an image file, and only after the UDF row
				// itself has been committed.
				if (ls_type == new PBString("G") | ls_type == new PBString("P") | ls_type == new PBString("B")) {
					if ( ! (PBSystemFunctions.IsNull(ls_val) | ls_val == new PBString(""))) {
						// Reversing the path lets Pos find the last dot and last backslash. For
						// "C:\docs\photo.jpg" the reverse is "gpj.otohp\scod\:C"; the dot is at 4,
						// so ls_ext is "jpg"; ls_fname becomes "otohp\scod\:C", its backslash is
						// at 6, and ls_shortfname is "photo".
						ls_filedesc = PBSystemFunctions.Reverse(ls_val);
						ll_add = PBSystemFunctions.Pos(ls_filedesc, new PBString("."));
						if (ll_add > new PBInt(0)) {
							ls_ext = PBSystemFunctions.Reverse(PBSystemFunctions.Mid(ls_filedesc, new PBInt(1), ll_add - new PBInt(1)));
							ls_fname = PBSystemFunctions.Mid(ls_filedesc, ll_add + new PBInt(1));
							ll_add = PBSystemFunctions.Pos(ls_fname, new PBString(@"\"), new PBInt(1));
							if (ll_add > new PBInt(0)) {
								ls_shortfname = PBSystemFunctions.Reverse(PBSystemFunctions.Mid(ls_fname, new PBInt(1), ll_add - new PBInt(1)));
							}
						}
						// Upper makes the extension match case-insensitive, so "photo.JPG" and
						// "photo.jpg" both qualify.
						if (PBSystemFunctions.Upper(ls_ext) == new PBString("BMP") | PBSystemFunctions.Upper(ls_ext) == new PBString("JPG") | PBSystemFunctions.Upper(ls_ext) == new PBString("GIF") | PBSystemFunctions.Upper(ls_ext) == new PBString("TIF") | PBSystemFunctions.Upper(ls_ext) == new PBString("PNG")) {
							lb_sendimage = new PBBoolean(true);
							PBString __switch_0 = PBSystemFunctions.Upper(ls_ext);
							if ((__switch_0 == new PBString("BMP"))) {
								li_null = new PBInt(0);
							}
							else
							if ((__switch_0 == new PBString("JPG"))) {
								li_null = new PBInt(2);
							}
							else
							if ((__switch_0 == new PBString("GIF"))) {
								li_null = new PBInt(1);
							}
							else
							if ((__switch_0 == new PBString("PNG"))) {
								li_null = new PBInt(4);
							}
							else
							if ((__switch_0 == new PBString("TIF"))) {
								li_null = new PBInt(7);
							}
						}
						else {
							lb_sendimage = new PBBoolean(false);
						}
					}
					// The attachment row stores the full data_value path as doc_name, the fixed
					// text 'UDF IMAGE' as both note_code and note_desc, action_id 0, and resp_code
					// as officer_code.
					if (lb_sendimage == new PBBoolean(true)) {
						IPBValue[] __ref_pbvalarray_62 = new IPBValue[]{request_id, ld_today, ldt_now, ls_val, resp_code};
						#region INSERT Statement
						DBStatement __temp_dbstmt_63 = new DBStatement(new string[] {"insert sr_new_attach (request_id,   action_id,   note_code,   note_date,   note_time,   note_desc,   doc_name,   officer_code)   Values (", ",   0,   'UDF IMAGE',   ", ",   ", ",   'UDF IMAGE',   ", ",   ", ")"}, __ref_pbvalarray_62);
						PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __temp_dbstmt_63, __ref_pbvalarray_62, c__traveller.GetCurrentApplication().sqlca);
						#endregion
						// A failed attachment insert shows a message box and skips the commit; the
						// loop then moves on to the next row.
						if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
							Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Error attaching image"), new PBIconValue(PBIcon.Exclamation));
						}
						else {
							PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
					}
				}
			}
			else {
				// A failed UDF insert is rolled back and its image check is skipped.
				PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		return new PBString("");
		#endregion
	}

	/// <summary>
	/// An unbounded Any array is unpacked into a new instance through FromUnboundedAnyArray, giving
	/// null when that call returns 0 or less; any other value is cast directly, so a value of
	/// another type throws InvalidCastException.
	/// </summary>
	public static explicit operator c__nvo_web_input (PBAny v) {
		if (v.Value is PBUnboundedAnyArray) {
			PBUnboundedAnyArray arr = (PBUnboundedAnyArray)v.Value;
			c__nvo_web_input ret = new c__nvo_web_input();
			if (ret.FromUnboundedAnyArray(arr) > 0) return ret;
			return null;
		} else return (c__nvo_web_input)v.Value;
	}

}
