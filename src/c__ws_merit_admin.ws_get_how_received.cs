/*
 * Builds three lookup lists for a caller who supplies a user id and password: active how-received
 * options sorted by name, localities with postcodes, and name types with their input_add flag.
 * Each method checks the credentials with c__f_check_login.f_check_login first. On success it
 * opens a cursor on the application's sqlca transaction, fetches rows one at a time into a reused
 * details object and appends a clone of it to the list's array. On a failed login the list carries
 * the login status and message instead of rows. Every method then calls PBSQL.Stop on sqlca unless
 * the login message contains "database".
 */
using System;
using System.ComponentModel;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

	public partial class c__ws_merit_admin : Sybase.PowerBuilder.PBNonVisualObject {

		
		#region Member Functions

		/// <summary>
		/// Returns a list with one how_received_det entry per active sr_how_received row, ordered
		/// by received_name. On a failed login it returns a list with no entries whose ws_status
		/// and ws_message come from the login check. On a successful login those two fields are
		/// left unset.
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_how_received", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
		public virtual c__how_received_list ws_get_how_received(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password) {
			PBLong li_status = PBLong.DefaultValue;
			PBLong li_count = PBLong.DefaultValue;
			PBLong li_pos = PBLong.DefaultValue;
			PBString ls_how_received_code = PBString.DefaultValue;
			PBString ls_how_received_name = PBString.DefaultValue;
			PBString ls_message = PBString.DefaultValue;
			PBBoolean lb_login = PBBoolean.DefaultValue;
			c__how_received_list luo_how_received_list = (c__how_received_list) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__how_received_list));
			c__how_received_details luo_how_received_details = (c__how_received_details) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__how_received_details));
			c__login_result luo_result = (c__login_result) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

			DBCursor cursor_lo_518 = null;

			// The login result is cloned and its three fields are copied into locals. ls_message
			// is used again after the branch to decide whether to call Stop.
			luo_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			lb_login = luo_result.validated;
			li_status = luo_result.ws_status;
			ls_message = luo_result.ws_message;
			// Rows are read only when validated is true. Any other outcome skips the database and
			// copies the login status and message onto the list.
			if (lb_login != new PBBoolean(false)) {
				// The cursor uses sqlca, so the query runs on the connection that sqlca holds at
				// this point.
				cursor_lo_518 = new Sybase.PowerBuilder.DB.DBCursor(
				"__DBVARPrefix_c1",new string[]{"select received_code,received_name from sr_how_receiv"
+ "ed where active_ind = 'Y' order by received_name "},
				 null,
				 c__traveller.GetCurrentApplication().sqlca);
				if (cursor_lo_518 == null) {
					cursor_lo_518 = new Sybase.PowerBuilder.DB.DBCursor(
					"__DBVARPrefix_c1",new string[]{"select received_code,received_name from sr_how_receiv"
+ "ed where active_ind = 'Y' order by received_name "},
					 null,
					 c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_lo_518);
				// This is a do/while loop, so one fetch is always attempted. The exit test reads
				// SQLCode after each fetch. Any non-zero code, whether end of rows or an error,
				// stops the loop.
				do {
					Sybase.PowerBuilder.IPBValue[] fetch_params_lo = new Sybase.PowerBuilder.IPBValue[]{
						ls_how_received_code,
						ls_how_received_name
					};
					// The fetch writes into the elements of fetch_params_lo. The two output slots
					// and two String types must match the two selected columns in order.
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_lo_518, new DBStatement(new DBOutputVarInfo[]{
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)
					}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String,PBDataType.String}
, fetch_params_lo);
					// The values are read back from the array, not from the locals that were
					// passed in, because the fetch replaces the array elements.
					ls_how_received_code = (PBString) fetch_params_lo[0];
					ls_how_received_name = (PBString) fetch_params_lo[1];
					// A non-zero SQLCode means no row was delivered. That row is skipped, and the
					// same code ends the loop. An empty table leaves the array with no entries.
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
						li_count++;
						luo_how_received_details.how_received_code = ls_how_received_code;
						// One details object is overwritten on every row, so each stored element
						// goes through PBClone rather than storing the object itself. li_count
						// both grows the array and gives the slot: the third fetched row lands at
						// index 3.
						luo_how_received_details.how_received_name = ls_how_received_name;
						((PBArray) luo_how_received_list.how_received_det)[luo_how_received_list.how_received_det.Extend((int) li_count)] = PBSystemFunctions.PBClone(luo_how_received_details);
					}
				} while(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
				// The cursor is closed only on the logged-in path. That is the only path where it
				// was opened.
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_lo_518);
			} else {
				luo_how_received_list.ws_status = li_status;
				luo_how_received_list.ws_message = ls_message;
			}
			// Pos returns 0 when "database" is absent from the login message. In that case Stop is
			// called on sqlca.
			li_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if (li_pos == new PBInt(0)) {
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			return luo_how_received_list;
		}


		/// <summary>
		/// Works like ws_get_how_received, but reads every sr_locality row with no active filter
		/// and orders by locality_name. Each entry carries code, name and postcode.
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_localities", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
		public virtual c__locality_list ws_get_localities(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password) {
			PBLong li_status = PBLong.DefaultValue;
			PBLong li_count = PBLong.DefaultValue;
			PBLong li_pos = PBLong.DefaultValue;
			PBString ls_locality_code = PBString.DefaultValue;
			PBString ls_locality_name = PBString.DefaultValue;
			PBString ls_postcode = PBString.DefaultValue;
			PBString ls_message = PBString.DefaultValue;
			PBBoolean lb_login = PBBoolean.DefaultValue;
			c__locality_list luo_locality_list = (c__locality_list) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__locality_list));
			c__locality_details luo_locality_details = (c__locality_details) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__locality_details));
			c__login_result luo_result = (c__login_result) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

			DBCursor cursor_lo_518 = null;

			// The login status and message reach the returned list only in the else branch below.
			luo_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			lb_login = luo_result.validated;
			li_status = luo_result.ws_status;
			ls_message = luo_result.ws_message;
			if (lb_login != new PBBoolean(false)) {
				cursor_lo_518 = new Sybase.PowerBuilder.DB.DBCursor(
				"__DBVARPrefix_c1",new string[]{"select locality_code,locality_name,postcode from sr_locality order"
+ " by locality_name "},
				 null,
				 c__traveller.GetCurrentApplication().sqlca);
				if (cursor_lo_518 == null) {
					cursor_lo_518 = new Sybase.PowerBuilder.DB.DBCursor(
					"__DBVARPrefix_c1",new string[]{"select locality_code,locality_name,postcode from sr_locality order"
+ " by locality_name "},
					 null,
					 c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_lo_518);
				do {
					Sybase.PowerBuilder.IPBValue[] fetch_params_lo = new Sybase.PowerBuilder.IPBValue[]{
						ls_locality_code,
						ls_locality_name,
						ls_postcode
					};
					// Three output slots and three String types line up with locality_code,
					// locality_name and postcode in the select list.
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_lo_518, new DBStatement(new DBOutputVarInfo[]{
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)
					}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String}
, fetch_params_lo);
					ls_locality_code = (PBString) fetch_params_lo[0];
					ls_locality_name = (PBString) fetch_params_lo[1];
					ls_postcode = (PBString) fetch_params_lo[2];
					// A zero SQLCode is the only signal that a row arrived. On end of rows or an
					// error, nothing is appended and the loop exits.
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
						li_count++;
						luo_locality_details.locality_code = ls_locality_code;
						luo_locality_details.locality_name = ls_locality_name;
						// The postcode is copied as fetched. An empty string from the database is
						// stored as is.
						luo_locality_details.postcode = ls_postcode;
						((PBArray) luo_locality_list.locality_det)[luo_locality_list.locality_det.Extend((int) li_count)] = PBSystemFunctions.PBClone(luo_locality_details);
					}
				} while(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_lo_518);
			} else {
				// On a failed login the list has no locality_det entries and reports why through
				// these two fields.
				luo_locality_list.ws_status = li_status;
				luo_locality_list.ws_message = ls_message;
			}
			// The decision uses the login message even after a successful fetch, so a fetch error
			// does not affect whether Stop runs.
			li_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if (li_pos == new PBInt(0)) {
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			return luo_locality_list;
		}


		/// <summary>
		/// Works like the other two methods, but reads sr_name_type ordered by type_desc. Each
		/// entry gets the name type, its description and input_add.
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_name_types", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
		public virtual c__name_types_list ws_get_name_types(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password) {
			PBLong li_status = PBLong.DefaultValue;
			PBLong li_count = PBLong.DefaultValue;
			PBLong li_pos = PBLong.DefaultValue;
			PBString ls_name_type = PBString.DefaultValue;
			PBString ls_name_type_desc = PBString.DefaultValue;
			PBString ls_input_add = PBString.DefaultValue;
			PBString ls_message = PBString.DefaultValue;
			PBBoolean lb_login = PBBoolean.DefaultValue;
			c__name_types_list luo_name_types_list = (c__name_types_list) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_types_list));
			c__name_types_details luo_name_types_details = (c__name_types_details) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_types_details));
			c__login_result luo_result = (c__login_result) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

			DBCursor cursor_lo_518 = null;

			// The caller gets rows only when this login check returns validated as true.
			luo_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			lb_login = luo_result.validated;
			li_status = luo_result.ws_status;
			ls_message = luo_result.ws_message;
			if (lb_login != new PBBoolean(false)) {
				cursor_lo_518 = new Sybase.PowerBuilder.DB.DBCursor(
				"__DBVARPrefix_c1",new string[]{"select name_type,type_desc,input_add from sr_name_type order b"
+ "y type_desc "},
				 null,
				 c__traveller.GetCurrentApplication().sqlca);
				if (cursor_lo_518 == null) {
					cursor_lo_518 = new Sybase.PowerBuilder.DB.DBCursor(
					"__DBVARPrefix_c1",new string[]{"select name_type,type_desc,input_add from sr_name_type order b"
+ "y type_desc "},
					 null,
					 c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_lo_518);
				do {
					Sybase.PowerBuilder.IPBValue[] fetch_params_lo = new Sybase.PowerBuilder.IPBValue[]{
						ls_name_type,
						ls_name_type_desc,
						ls_input_add
					};
					// The output list order must stay name_type, type_desc, input_add. Positions 0
					// to 2 of fetch_params_lo are read back in that order.
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_lo_518, new DBStatement(new DBOutputVarInfo[]{
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)
					}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String}
, fetch_params_lo);
					ls_name_type = (PBString) fetch_params_lo[0];
					ls_name_type_desc = (PBString) fetch_params_lo[1];
					ls_input_add = (PBString) fetch_params_lo[2];
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
						li_count++;
						luo_name_types_details.name_type = ls_name_type;
						luo_name_types_details.name_type_desc = ls_name_type_desc;
						// All three fields are set on every row before cloning, so no value
						// carries over from the previous row.
						luo_name_types_details.input_add = ls_input_add;
						((PBArray) luo_name_types_list.name_types_det)[luo_name_types_list.name_types_det.Extend((int) li_count)] = PBSystemFunctions.PBClone(luo_name_types_details);
					}
				} while(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_lo_518);
			} else {
				// On a failed login, status and message pass through unchanged from the login
				// result.
				luo_name_types_list.ws_status = li_status;
				luo_name_types_list.ws_message = ls_message;
			}
			li_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if (li_pos == new PBInt(0)) {
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// Callers should tell success from failure by whether ws_status and ws_message were
			// set. An empty name_types_det array alone can also mean the table has no rows.
			return luo_name_types_list;
		}
		#endregion
	}
