/*
 * Four web-service lookups, each of which checks the caller's user id and password through
 * f_check_login and, only when that succeeds, reads one reference table into a list object that it
 * returns. Every method follows the same order: create the list, a reusable detail object and a
 * login result; validate; open a cursor on the application's shared sqlca transaction; fetch rows
 * until SQLCode is no longer 0; close the cursor. Afterwards each method calls PBSQL.Stop on that
 * same sqlca whenever the login message contains "database", whichever branch ran.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject {

	/// <summary>
	/// Returns the address-type codes and descriptions from sr_common_codes rows whose code_type is
	/// '36'. A rejected login yields a list with no entries, carrying the login's ws_status and
	/// ws_message instead.
	/// </summary>
	[PBFunctionAttribute("ws_get_address_types", PBModifier.None, PBFunctionType.Function)]

	public virtual c__address_types_list ws_get_address_types(PBString user_id, PBString password) {
		PBLong v_ws_status = PBLong.DefaultValue;
		PBLong v_cnt = PBLong.DefaultValue;
		PBLong v_pos = PBLong.DefaultValue;
		PBString v_addr_typ_code = PBString.DefaultValue;
		PBString v_addr_typ_desc = PBString.DefaultValue;
		PBString v_message = PBString.DefaultValue;
		PBBoolean v_validated = PBBoolean.DefaultValue;
		c__address_types_list v_address_list;
		c__address_types_details v_address_det;
		c__login_result v_res;


		IPBValue[] __pv__array;
		DBCursor vPBCursor = null;


		v_address_list = (c__address_types_list)(PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_types_list));
		v_address_det = (c__address_types_details)(PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_types_details));
		v_res = (c__login_result)(PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// The login result is cloned into v_res, so the instance created just above is replaced
		// and only the cloned fields are read below.
		v_res = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,  password));
		v_validated = v_res.validated; 
		v_ws_status = v_res.ws_status; 
		v_message = v_res.ws_message; 
		// Status and message are copied onto the list only on failure; the validated branch leaves
		// the list's ws_status and ws_message as CreateInstance produced them.
		if (v_validated == new PBBoolean(false)) { 
			v_address_list.ws_status = v_ws_status; 
			v_address_list.ws_message = v_message; 
		} else { 
			// The query has no ORDER BY, so entries appear in whatever order the database returns
			// them.
			vPBCursor = new DBCursor("__DBVARPrefix_c1", new string[] {"select code_code,code_desc from sr_common_codes where code_type = '36' "}, null, c__traveller.GetCurrentApplication().sqlca); if (vPBCursor == null) vPBCursor = new DBCursor("__DBVARPrefix_c1", new string[] {"select code_code,code_desc from sr_common_codes where code_type = '36' "}, null, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, vPBCursor);
			do { 
				// The array is rebuilt before each fetch because Fetch writes the columns into it,
				// and the next statement copies them back into the two locals.
				__pv__array = new IPBValue[] {v_addr_typ_code, v_addr_typ_desc};
				 PBSQL.Fetch(PBSession.CurrentSession.rtthis, vPBCursor, new DBStatement(new DBOutputVarInfo[] {
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, 
					PBDataType.String}, __pv__array); v_addr_typ_code = (PBString)__pv__array[0]; v_addr_typ_desc = (PBString)__pv__array[1]; 
				// SQLCode 0 means a row was read; any other value, such as end of data or an
				// error, skips the append and also ends the loop below, so a failed fetch simply
				// yields a shorter list.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) { 
					// v_cnt starts at 0 from PBLong.DefaultValue, so the first row becomes entry
					// 1, the second entry 2, and so on in fetch order.
					v_cnt = v_cnt + (new PBInt(1));
					v_address_det.address_type = v_addr_typ_code; 
					v_address_det.address_type_desc = v_addr_typ_desc; 
					// v_address_det is reused for every row, so the clone gives each array entry
					// its own copy of the current code and description.
					v_address_list.address_types_det[v_address_list.address_types_det.Extend((int)v_cnt)] = PBSystemFunctions.PBClone(v_address_det);
				}
			} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))); 
			PBSQL.Close(PBSession.CurrentSession.rtthis, vPBCursor);
		}
		// Pos returns 0 when the text is absent, so the stop below runs only for login messages
		// that mention "database"; errors from the fetch loop do not feed into this check.
		v_pos = PBSystemFunctions.Pos(v_message,  new PBString("database")); 
		if (v_pos != new PBInt(0)) { 
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return v_address_list;
	}


	/// <summary>
	/// Returns every centre code and name from sr_centre_type, following the same login check and
	/// cursor loop as the address-type lookup.
	/// </summary>
	[PBFunctionAttribute("ws_get_centres", PBModifier.None, PBFunctionType.Function)]

	public virtual c__centre_list ws_get_centres(PBString user_id, PBString password) {
		PBLong v_ws_status = PBLong.DefaultValue;
		PBLong v_cnt = PBLong.DefaultValue;
		PBLong v_pos = PBLong.DefaultValue;
		PBString v_code = PBString.DefaultValue;
		PBString v_name = PBString.DefaultValue;
		PBString v_message = PBString.DefaultValue;
		PBBoolean v_validated = PBBoolean.DefaultValue;
		c__centre_list v_that_list;
		c__centre_details v_that_det;
		c__login_result v_res;


		IPBValue[] __pv__array;
		DBCursor vPBCursor = null;


		v_that_list = (c__centre_list)(PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__centre_list));
		v_that_det = (c__centre_details)(PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__centre_details));
		v_res = (c__login_result)(PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		v_res = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,  password));
		v_validated = v_res.validated; 
		v_ws_status = v_res.ws_status; 
		v_message = v_res.ws_message; 
		// On a failed login the list keeps no centre entries and reports the login's status and
		// message.
		if (v_validated == new PBBoolean(false)) { 
			v_that_list.ws_status = v_ws_status; 
			v_that_list.ws_message = v_message; 
		} else { 
			// Rows are ordered by centre_name, so the returned array is alphabetical by name
			// rather than by code.
			vPBCursor = new DBCursor("__DBVARPrefix_c1", new string[] {"select centre_code,centre_name from sr_centre_type order by centre_name "}, null, c__traveller.GetCurrentApplication().sqlca); if (vPBCursor == null) vPBCursor = new DBCursor("__DBVARPrefix_c1", new string[] {"select centre_code,centre_name from sr_centre_type order by centre_name "}, null, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, vPBCursor);
			do { 
				__pv__array = new IPBValue[] {v_code, v_name};
				 PBSQL.Fetch(PBSession.CurrentSession.rtthis, vPBCursor, new DBStatement(new DBOutputVarInfo[] {
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, 
					PBDataType.String}, __pv__array); v_code = (PBString)__pv__array[0]; v_name = (PBString)__pv__array[1]; 
				// Only a successful fetch adds an entry; the final fetch that ends the loop adds
				// nothing.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) { 
					v_cnt = v_cnt + (new PBInt(1));
					v_that_det.centre_code = v_code; 
					v_that_det.centre_name = v_name; 
					// Entry n receives a clone of the shared detail object holding row n; with
					// three rows, entries 1 to 3 are filled.
					v_that_list.centre_det[v_that_list.centre_det.Extend((int)v_cnt)] = PBSystemFunctions.PBClone(v_that_det);
				}
			} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))); 
			PBSQL.Close(PBSession.CurrentSession.rtthis, vPBCursor);
		}
		// Same "database" check as the other lookups, applied to the login message only.
		v_pos = PBSystemFunctions.Pos(v_message,  new PBString("database")); 
		if (v_pos != new PBInt(0)) { 
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return v_that_list;
	}


	/// <summary>
	/// Returns every department with its division code, department code and name from sr_dep_codes,
	/// after the same login check.
	/// </summary>
	[PBFunctionAttribute("ws_get_departments", PBModifier.None, PBFunctionType.Function)]

	public virtual c__department_list ws_get_departments(PBString user_id, PBString password) {
		PBLong v_ws_status = PBLong.DefaultValue;
		PBLong v_cnt = PBLong.DefaultValue;
		PBLong v_pos = PBLong.DefaultValue;
		PBString v_div_code = PBString.DefaultValue;
		PBString v_that_code = PBString.DefaultValue;
		PBString v_name = PBString.DefaultValue;
		PBString v_message = PBString.DefaultValue;
		PBBoolean v_validated = PBBoolean.DefaultValue;
		c__department_list v_that_list;
		c__department_details v_that_det;
		c__login_result v_res;


		IPBValue[] __pv__array;
		DBCursor vPBCursor = null;


		v_that_list = (c__department_list)(PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__department_list));
		v_that_det = (c__department_details)(PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__department_details));
		v_res = (c__login_result)(PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		v_res = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,  password));
		v_validated = v_res.validated; 
		v_ws_status = v_res.ws_status; 
		v_message = v_res.ws_message; 
		if (v_validated == new PBBoolean(false)) { 
			v_that_list.ws_status = v_ws_status; 
			v_that_list.ws_message = v_message; 
		} else { 
			// Ordering by div_code and then dep_name groups departments under their division,
			// alphabetical within each group.
			vPBCursor = new DBCursor("__DBVARPrefix_c1", new string[] {"select div_code,dep_code,dep_name from sr_dep_codes order by div_code,dep_name "}, null, c__traveller.GetCurrentApplication().sqlca); if (vPBCursor == null) vPBCursor = new DBCursor("__DBVARPrefix_c1", new string[] {"select div_code,dep_code,dep_name from sr_dep_codes order by div_code,dep_name "}, null, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, vPBCursor);
			do { 
				// Three slots here, matching the three selected columns; slot order must match the
				// select list, because the values are copied back by position.
				__pv__array = new IPBValue[] {v_div_code, v_that_code, v_name};
				 PBSQL.Fetch(PBSession.CurrentSession.rtthis, vPBCursor, new DBStatement(new DBOutputVarInfo[] {
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, 
					PBDataType.String, 
					PBDataType.String}, __pv__array); v_div_code = (PBString)__pv__array[0]; v_that_code = (PBString)__pv__array[1]; v_name = (PBString)__pv__array[2]; 
				// A row is appended only when SQLCode is 0, so the loop exit and any fetch error
				// add no entry.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) { 
					v_cnt = v_cnt + (new PBInt(1));
					v_that_det.division_code = v_div_code; 
					v_that_det.department_code = v_that_code; 
					v_that_det.department_name = v_name; 
					// Each entry is a clone of v_that_det, which is overwritten on every row; the
					// first department fetched becomes entry 1.
					v_that_list.department_det[v_that_list.department_det.Extend((int)v_cnt)] = PBSystemFunctions.PBClone(v_that_det);
				}
			} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))); 
			PBSQL.Close(PBSession.CurrentSession.rtthis, vPBCursor);
		}
		v_pos = PBSystemFunctions.Pos(v_message,  new PBString("database")); 
		// A nonzero position, meaning "database" appears anywhere in the login message, triggers
		// the stop on sqlca.
		if (v_pos != new PBInt(0)) { 
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return v_that_list;
	}


	/// <summary>
	/// Returns every division code and name from sr_div_codes after the same login check, with
	/// entries in the order the cursor yields them.
	/// </summary>
	[PBFunctionAttribute("ws_get_division", PBModifier.None, PBFunctionType.Function)]

	public virtual c__division_list ws_get_division(PBString user_id, PBString password) {
		PBLong v_ws_status = PBLong.DefaultValue;
		PBLong v_cnt = PBLong.DefaultValue;
		PBLong v_pos = PBLong.DefaultValue;
		PBString v_code = PBString.DefaultValue;
		PBString v_name = PBString.DefaultValue;
		PBString v_message = PBString.DefaultValue;
		PBBoolean v_validated = PBBoolean.DefaultValue;
		c__division_list v_that_list;
		c__division_details v_that_det;
		c__login_result v_res;


		IPBValue[] __pv__array;
		DBCursor vPBCursor = null;


		v_that_list = (c__division_list)(PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__division_list));
		v_that_det = (c__division_details)(PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__division_details));
		v_res = (c__login_result)(PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		v_res = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,  password));
		v_validated = v_res.validated; 
		v_ws_status = v_res.ws_status; 
		v_message = v_res.ws_message; 
		// A rejected login returns an empty division list carrying the login's status and message.
		if (v_validated == new PBBoolean(false)) { 
			v_that_list.ws_status = v_ws_status; 
			v_that_list.ws_message = v_message; 
		} else { 
			// Ordering by div_name makes the array alphabetical by division name.
			vPBCursor = new DBCursor("__DBVARPrefix_c1", new string[] {"select div_code,div_name from sr_div_codes order by div_name "}, null, c__traveller.GetCurrentApplication().sqlca); if (vPBCursor == null) vPBCursor = new DBCursor("__DBVARPrefix_c1", new string[] {"select div_code,div_name from sr_div_codes order by div_name "}, null, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, vPBCursor);
			do { 
				__pv__array = new IPBValue[] {v_code, v_name};
				 PBSQL.Fetch(PBSession.CurrentSession.rtthis, vPBCursor, new DBStatement(new DBOutputVarInfo[] {
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, 
					PBDataType.String}, __pv__array); v_code = (PBString)__pv__array[0]; v_name = (PBString)__pv__array[1]; 
				// SQLCode 0 is the only case that appends; anything else ends the loop below.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) { 
					v_cnt = v_cnt + (new PBInt(1));
					v_that_det.division_code = v_code; 
					v_that_det.division_name = v_name; 
					// v_cnt numbers entries from 1, and each receives its own clone of the reused
					// detail object.
					v_that_list.division_det[v_that_list.division_det.Extend((int)v_cnt)] = PBSystemFunctions.PBClone(v_that_det);
				}
			} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))); 
			// The cursor is closed only in the validated branch, the only branch that opened it.
			PBSQL.Close(PBSession.CurrentSession.rtthis, vPBCursor);
		}
		v_pos = PBSystemFunctions.Pos(v_message,  new PBString("database")); 
		if (v_pos != new PBInt(0)) { 
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// The list is returned in both branches: filled with entries when validated, or carrying
		// only the login status and message when not.
		return v_that_list;
	}



}
