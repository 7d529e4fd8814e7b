/*
 * Works out a new booked date for a request from an original booked date and a number of
 * suspension days, under day-inclusion flags taken from configuration. It first reads the
 * request's service, request and function codes from sr_requests. For a non-blank function code it
 * then reads the inclusion flags and oride_ind from sr_request_fncts. Those function-level flags
 * are kept only when that select succeeds and oride_ind is Y. Otherwise the request type's flags
 * from sr_request_types replace them. The chosen flags, the original date and the day count go to
 * f_rs_calc_resp_day, and its result is returned as is.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using System.ComponentModel;

[PBGroupAttribute( "f_rs_suspend_new_booked_date", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_suspend_new_booked_date:PBFunction_Object {
	[PBFunctionAttribute( "f_rs_suspend_new_booked_date", PBModifier.Public, PBFunctionType.Function)]
	public static PBDateTime f_rs_suspend_new_booked_date(PBLong request_id, PBLong action_id, PBLong susp_days, PBDateTime orig_book_date)
	{
		PBString lc_service_code = PBString.DefaultValue;
		PBString lc_request_code = PBString.DefaultValue;
		PBString lc_function_code = PBString.DefaultValue;
		PBString lc_include_sat = PBString.DefaultValue;
		PBString lc_include_sun = PBString.DefaultValue;
		PBString lc_include_hols = PBString.DefaultValue;
		PBString lc_include_shols = PBString.DefaultValue;
		PBString lc_weekend_ind = PBString.DefaultValue;
		PBString lc_orig_booked_ind = PBString.DefaultValue;
		PBString lc_oride_ind = PBString.DefaultValue;
		PBDateTime ldt_test_date = PBDateTime.DefaultValue;
		IPBValue[] lv_out0 = new IPBValue[] {
			lc_service_code, 
			lc_request_code, 
			lc_function_code
			};
		// The three string results map in order to lv_out0[0] to lv_out0[2], which are copied back
		// into the code variables below.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement((new String[] {"select service_code,request_code,function_code " +
			"    from sr_requests" +
			"    where request_id = ", 
			" "}), new IPBValue[] {request_id}), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false)
			}), new IPBValue[] {request_id}, lv_out0, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		lc_service_code= (PBString)lv_out0[0];
		lc_request_code= (PBString)lv_out0[1];
		lc_function_code= (PBString)lv_out0[2];
		//Set result by defaults, defaults will be overridden if configuration is set.
		lc_orig_booked_ind= (new PBString("N")) ;
		// Treat all other code Null or blank AS No Function 
		if( Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)(lc_function_code)) || lc_function_code == new PBString("")  || lc_function_code == new PBString(" ") ) {
			lc_oride_ind= (new PBString("N")) ;
		} else {
			IPBValue[] lv_out1 = new IPBValue[] {
				lc_include_sat, 
				lc_include_sun, 
				lc_include_hols, 
				lc_include_shols, 
				lc_weekend_ind, 
				lc_oride_ind
				};
			// Reads five day-inclusion flags plus oride_ind for the exact combination of service,
			// request and function.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement((new String[] {"select include_sat,include_sun,include_hols,include_shols,weekend_ind,oride_ind " +
				"    from sr_request_fncts" +
				"    where service_code = ", 
				"    and request_code = ", 
				"    and function_code = ", 
				" "}), new IPBValue[] {lc_service_code, 
				lc_request_code, 
				lc_function_code}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false)
				}), new IPBValue[] {lc_service_code, 
				lc_request_code, 
				lc_function_code}, lv_out1, new PBDataType[] {
				PBDataType.String, 
				PBDataType.String, 
				PBDataType.String, 
				PBDataType.String, 
				PBDataType.String, 
				PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
			lc_include_sat= (PBString)lv_out1[0];
			lc_include_sun= (PBString)lv_out1[1];
			lc_include_hols= (PBString)lv_out1[2];
			lc_include_shols= (PBString)lv_out1[3];
			lc_weekend_ind= (PBString)lv_out1[4];
			lc_oride_ind= (PBString)lv_out1[5];
			// The override counts only when a row was read, meaning SQLCode is 0, and a null or
			// empty oride_ind is treated as N.
			if( c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBLong(0)) ) {
				if( Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)(lc_oride_ind)) || lc_oride_ind == new PBString("")  ) {
					lc_oride_ind= (new PBString("N")) ;
				}
				if( lc_oride_ind == new PBString("Y") ) {
					
					lc_orig_booked_ind= (new PBString("Y")) ;
				}
			}
		}
		// if still not found, apply request type-level setting
		if( lc_orig_booked_ind == new PBString("N") ) {
			
			IPBValue[] lv_out2 = new IPBValue[] {
				lc_include_sat, 
				lc_include_sun, 
				lc_include_hols, 
				lc_include_shols, 
				lc_weekend_ind
				};
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement((new String[] {"select include_sat,include_sun,include_hols,include_shols,weekend_ind " +
				"    from sr_request_types" +
				"    where service_code = ", 
				"    and request_code = ", 
				" "}), new IPBValue[] {lc_service_code, 
				lc_request_code}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false)
				}), new IPBValue[] {lc_service_code, 
				lc_request_code}, lv_out2, new PBDataType[] {
				PBDataType.String, 
				PBDataType.String, 
				PBDataType.String, 
				PBDataType.String, 
				PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
			lc_include_sat= (PBString)lv_out2[0];
			lc_include_sun= (PBString)lv_out2[1];
			lc_include_hols= (PBString)lv_out2[2];
			lc_include_shols= (PBString)lv_out2[3];
			lc_weekend_ind= (PBString)lv_out2[4];
		}
		// susp_days is passed as a PBInt. The third argument is fixed at zero and the eighth at an
		// empty string, while weekend_ind goes last, from whichever level supplied the flags.
		ldt_test_date= c__f_rs_calc_resp_day.f_rs_calc_resp_day(orig_book_date, (PBInt)(susp_days), new PBInt(0), lc_include_sat, lc_include_sun, lc_include_hols, lc_include_shols, (new PBString("")) , lc_weekend_ind) ;
		
		return ldt_test_date;
	}
	
}
