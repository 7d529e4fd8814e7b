/*
 * Writes a timer entry for a request when document management is turned on and the configuration
 * marks the request for a storyboard save. It reads two settings through f_rs_get_ini_value and
 * returns at once unless DocMgmt InUse is exactly Y. After that it acts only when DocMgmt System
 * is one of five recognised values. A non-blank function code with oride_ind Y in sr_request_fncts
 * makes the storyboard lookup match that exact function. Otherwise the lookup matches the
 * request-level row. Only a found storybd_save of Y leads to f_rs_write_timer_entry.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using System.ComponentModel;

[PBGroupAttribute( "f_rs_storyboard_save", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_storyboard_save:PBFunction_Object {
	[PBFunctionAttribute( "f_rs_storyboard_save", PBModifier.Public, PBFunctionType.Function)]
	public static void f_rs_storyboard_save(PBLong a_request_id, PBString a_service_code, PBString a_request_code, PBString a_function_code)
	{
		PBString lc_storyboard_ind = PBString.DefaultValue;
		PBString lc_service_code = PBString.DefaultValue;
		PBString lc_request_code = PBString.DefaultValue;
		PBString lc_function_code = PBString.DefaultValue;
		PBString lc_oride_ind = PBString.DefaultValue;
		PBString lc_null = PBString.DefaultValue;
		PBString lc_blank = PBString.DefaultValue;
		PBString lc_doc_mgmt_insuse = PBString.DefaultValue;
		PBString lc_doc_mgmt_system = PBString.DefaultValue;
		PBLong lc_request_id = PBLong.DefaultValue;
		PBDateTime ldt_start = PBDateTime.DefaultValue;
		PBDateTime ldt_end = PBDateTime.DefaultValue;
		// lc_null is an empty string, not a null value, and lc_blank is a single space. Both are
		// bound into the request-level query, so a row stored with either form of empty function
		// code is matched.
		lc_null= (new PBString("")) ;
		lc_blank= (new PBString(" ")) ;
		lc_request_id= a_request_id;
		lc_service_code= a_service_code;
		lc_request_code= a_request_code;
		lc_function_code= a_function_code;

		// Null request and function codes become empty strings, so the blank check and the bound
		// parameters below work with a string value.
		if( Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)(lc_request_code)) ) {
			lc_request_code= (new PBString("")) ;
		}
		if( Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)(lc_function_code)) ) {
			lc_function_code= (new PBString("")) ;
		}
		// The default N means a missing setting turns the whole routine off.
		lc_doc_mgmt_insuse= c__f_rs_get_ini_value.f_rs_get_ini_value((new PBString("DocMgmt")) , (new PBString("InUse")) , (new PBString("N"))) ;
		if( lc_doc_mgmt_insuse != new PBString("Y") ) {
			return ;
		}
		
		// value in ini file (Objective / Dataworks / Infovision)
		lc_doc_mgmt_system= c__f_rs_get_ini_value.f_rs_get_ini_value((new PBString("DocMgmt")) , (new PBString("System")) , (new PBString("None"))) ;
{
			// Any other System value, including the default None, ends the call without a query or
			// a timer entry.
			if( lc_doc_mgmt_system == new PBString("Infovision") || lc_doc_mgmt_system == new PBString("TrimContext6") || lc_doc_mgmt_system == new PBString("Dataworks") || lc_doc_mgmt_system == new PBString("Objective") || lc_doc_mgmt_system == new PBString("DorsaRix") ) {
				// Only a function code that is neither empty nor one space is looked up, and a
				// null code was already made empty above.
				if( !( lc_function_code == new PBString("")  || lc_function_code == new PBString(" ")) ) {
					lc_oride_ind= (new PBString("N")) ;
					
					IPBValue[] lv_out0 = new IPBValue[] {lc_oride_ind};
					// The statement text is split around each bound value, so the three parameters
					// fill the gaps after service_code, request_code and function_code, and the
					// one string result lands in lv_out0[0].
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement((new String[] {"select oride_ind " +
						"    from sr_request_fncts" +
						"    where service_code = ", 
						"    and request_code = ", 
						"    and function_code = ", 
						" "}), new IPBValue[] {lc_service_code, 
						lc_request_code, 
						lc_function_code}), new DBOutputVarInfo[] {
						new DBOutputVarInfo(false)
						}), new IPBValue[] {lc_service_code, 
						lc_request_code, 
						lc_function_code}, lv_out0, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					lc_oride_ind= (PBString)lv_out0[0];
				} else {
					lc_oride_ind= (new PBString("N")) ;
				}
				// Example: function code AB with oride_ind Y reads the sr_request_doc_save row for
				// service, request and AB. With oride_ind N, or with a blank function code, it
				// reads the row for service and request whose function code is empty, a space or
				// null.
				if( lc_oride_ind == new PBString("Y") ) {
					
					IPBValue[] lv_out1 = new IPBValue[] {lc_storyboard_ind};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement((new String[] {"select storybd_save " +
						"    from sr_request_doc_save" +
						"    where service_code = ", 
						" and    request_code = ", 
						" and    function_code = ", 
						" "}), new IPBValue[] {lc_service_code, 
						lc_request_code, 
						lc_function_code}), new DBOutputVarInfo[] {
						new DBOutputVarInfo(false)
						}), new IPBValue[] {lc_service_code, 
						lc_request_code, 
						lc_function_code}, lv_out1, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					lc_storyboard_ind= (PBString)lv_out1[0];
				} else {
					
					IPBValue[] lv_out2 = new IPBValue[] {lc_storyboard_ind};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement((new String[] {"select storybd_save " +
						"    from sr_request_doc_save" +
						"    where service_code = ", 
						" and    request_code = ", 
						" and    (function_code = ", 
						" or function_code = ", 
						" or function_code is null)"}), new IPBValue[] {lc_service_code, 
						lc_request_code, 
						lc_null, 
						lc_blank}), new DBOutputVarInfo[] {
						new DBOutputVarInfo(false)
						}), new IPBValue[] {lc_service_code, 
						lc_request_code, 
						lc_null, 
						lc_blank}, lv_out2, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					lc_storyboard_ind= (PBString)lv_out2[0];
				}
				// If no storyboard setting is found, set to N which means no
				if( c__traveller.GetCurrentApplication().sqlca.SQLCode != (new PBLong(0)) ) {
					
					lc_storyboard_ind= (new PBString("N")) ;
				}
				if( lc_storyboard_ind == new PBString("Y") ) {
					
					// The entry spans from midnight today to the current time, and ldt_start is
					// passed by reference, so the callee may change it.
					ldt_start= Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today() , Sybase.PowerBuilder.PBSystemFunctions.Time((new PBString("00:00:00")))) ;
					
					ldt_end= Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today() , Sybase.PowerBuilder.PBSystemFunctions.Now()) ;
					
					
					c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref ldt_start, ldt_end, lc_request_id, new PBLong(0), (new PBString("D")) , (new PBString("")) );
				}
			}
		}
	}
	
}
