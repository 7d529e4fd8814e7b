/*
 * Decides whether a date is usable under four "Y"/"N" include flags, and finds the next usable
 * date after a given one. uf_get_next_day either steps forward day by day, calling uf_chk_date_ok
 * on each candidate until one passes, or hands off to uf_get_next_cal_date when a calendar code is
 * supplied. uf_chk_date_ok first filters weekends by day number. It then queries sr_special_dates
 * through the application's sqlca transaction, first for type "H" and then for type "S", and
 * rejects the date when a row exists and the matching flag is "N".
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject {

	/// <summary>
	/// Returns false as soon as one exclusion applies and true only after all four checks pass.
	/// Only the exact string "N" excludes a category; any other flag value lets that kind of day
	/// through.
	/// </summary>
	[PBFunctionAttribute("uf_chk_date_ok", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBBoolean uf_chk_date_ok(PBDate a_date, PBString a_inc_sat, PBString a_inc_sun, PBString a_inc_hol, PBString a_inc_shol) {
		PBLong ll_sqlcode = PBLong.DefaultValue ;
		PBInt li_day = PBInt.DefaultValue ;
		PBString ls_date_type1 = PBString.DefaultValue ;
		PBString ls_date_type = PBString.DefaultValue ;
		PBString ls_inc_sat = PBString.DefaultValue ;
		PBString ls_inc_sun = PBString.DefaultValue ;
		PBString ls_inc_hol = PBString.DefaultValue ;
		PBString ls_inc_shol = PBString.DefaultValue ;
		PBDate ld_date = PBDate.DefaultValue ;
		PBDateTime ldt_special_date = PBDateTime.DefaultValue ;
		PBBoolean lb_date_ok = PBBoolean.DefaultValue ;
		ld_date = a_date;
		ls_inc_sat = a_inc_sat;
		ls_inc_sun = a_inc_sun;
		ls_inc_hol = a_inc_hol;
		ls_inc_shol = a_inc_shol;
		lb_date_ok = new PBBoolean(false) ;
		// DayNumber counts Sunday as 1 and Saturday as 7, so a Saturday gives 7 and is rejected
		// here when ls_inc_sat is "N".
		li_day = PBSystemFunctions.DayNumber(ld_date) ;
		if (Convert.ToBoolean( li_day == new PBInt(7) & ls_inc_sat == new PBString("N"))== true) {
			return lb_date_ok;
		} else {
			if (Convert.ToBoolean( li_day == new PBInt(1) & ls_inc_sun == new PBString("N"))== true) {
				return lb_date_ok;
			} else {
				// The date is converted to a DateTime so it can be bound as the special_date
				// parameter of both lookups.
				ldt_special_date = PBSystemFunctions.DateTime((PBAny)(ld_date)) ;
				ls_date_type = new PBString("H") ;
				Sybase.PowerBuilder.IPBSession __sess = Sybase.PowerBuilder.Web.PBSession.CurrentSession ;
				// The text is split around two placeholders, which take ldt_special_date and
				// ls_date_type in that order.
				DBStatement dBStatementTemp0 = new DBStatement(new string[3]{"select date_type " +
					"    from sr_special_dates" +
					"    where special_date = ", 
					"    and date_type = ", 
					" "}, 

					new IPBValue[2]{ Convert.ToBoolean((IPBValue)ldt_special_date != null)?ldt_special_date   :ldt_special_date ,Convert.ToBoolean((IPBValue)ls_date_type != null)?ls_date_type   :ls_date_type });
				DBStatement dBStatementTemp1 = new DBStatement(dBStatementTemp0,new DBOutputVarInfo[1]{new DBOutputVarInfo(false)});
				IPBValue[] _In = new IPBValue[2]{ Convert.ToBoolean((IPBValue)ldt_special_date != null)?ldt_special_date   :ldt_special_date ,Convert.ToBoolean((IPBValue)ls_date_type != null)?ls_date_type   :ls_date_type };
				IPBValue[] _Out = new IPBValue[1]{ Convert.ToBoolean((IPBValue)ls_date_type1 != null)?ls_date_type1   :ls_date_type1};
				PBDataType[] _Types = new PBDataType[1]{ PBDataType.String};
				PBSQL.Select(__sess.rtthis, dBStatementTemp1, _In, _Out, _Types, c__traveller.GetCurrentApplication().sqlca);
		
				ls_date_type1 = (PBString)_Out[0];
				
				// SQLCode 0 means a matching row was found. Any other code, whether not found or
				// an error, falls through to the next check, so a failed query does not exclude
				// the date.
				ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// Only the existence of a row matters; the fetched ls_date_type1 is never
				// examined.
				if (Convert.ToBoolean( ll_sqlcode == (PBLong)new PBInt(0) & ls_inc_hol == new PBString("N"))== true) {
					return lb_date_ok;
				} else {
					// Repeats the same lookup for the same date, this time with date type "S",
					// which is checked against ls_inc_shol.
					ls_date_type = new PBString("S") ;
					Sybase.PowerBuilder.IPBSession __sess1 = Sybase.PowerBuilder.Web.PBSession.CurrentSession ;
					DBStatement dBStatementTemp2 = new DBStatement(new string[3]{"select date_type " +
						"    from sr_special_dates" +
						"    where special_date = ", 
						"    and date_type = ", 
						" "}, 

						new IPBValue[2]{ Convert.ToBoolean((IPBValue)ldt_special_date != null)?ldt_special_date   :ldt_special_date ,Convert.ToBoolean((IPBValue)ls_date_type != null)?ls_date_type   :ls_date_type });
					DBStatement dBStatementTemp3 = new DBStatement(dBStatementTemp2,new DBOutputVarInfo[1]{new DBOutputVarInfo(false)});
					IPBValue[] _In1 = new IPBValue[2]{ Convert.ToBoolean((IPBValue)ldt_special_date != null)?ldt_special_date   :ldt_special_date ,Convert.ToBoolean((IPBValue)ls_date_type != null)?ls_date_type   :ls_date_type };
					IPBValue[] _Out1 = new IPBValue[1]{ Convert.ToBoolean((IPBValue)ls_date_type1 != null)?ls_date_type1   :ls_date_type1};
					PBDataType[] _Types1 = new PBDataType[1]{ PBDataType.String};
					PBSQL.Select(__sess1.rtthis, dBStatementTemp3, _In1, _Out1, _Types1, c__traveller.GetCurrentApplication().sqlca);
			
					ls_date_type1 = (PBString)_Out1[0];
					
					ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if (Convert.ToBoolean( ll_sqlcode == (PBLong)new PBInt(0) & ls_inc_shol == new PBString("N"))== true) {
						return lb_date_ok;
					} else {
						lb_date_ok = new PBBoolean(true) ;
						return lb_date_ok;
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the first date strictly after a_current that passes the checks, or, when a_cal_code
	/// is non-empty, whatever uf_get_next_cal_date returns for that code, null included.
	/// </summary>
	[PBFunctionAttribute("uf_get_next_day", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBDate uf_get_next_day(PBDate a_current, PBString a_cal_code, PBString a_inc_sat, PBString a_inc_sun, PBString a_inc_hol, PBString a_inc_shol) {
		PBString ls_cal_code = PBString.DefaultValue ;
		PBString ls_inc_sat = PBString.DefaultValue ;
		PBString ls_inc_sun = PBString.DefaultValue ;
		PBString ls_inc_hol = PBString.DefaultValue ;
		PBString ls_inc_shol = PBString.DefaultValue ;
		PBString ls_continue = PBString.DefaultValue ;
		PBDate ld_current = PBDate.DefaultValue ;
		PBDate ld_return = PBDate.DefaultValue ;
		PBBoolean lb_date_ok = PBBoolean.DefaultValue ;
		ld_current = a_current;
		ls_cal_code = a_cal_code;
		ls_inc_sat = a_inc_sat;
		ls_inc_sun = a_inc_sun;
		ls_inc_hol = a_inc_hol;
		ls_inc_shol = a_inc_shol;
		// Starting from null means a null result from the calendar branch is returned unchanged.
		ld_return.SetNull() ;
		ls_continue = new PBString("Y") ;
		do {
			if (Convert.ToBoolean( ls_cal_code == new PBString(""))== true) {
				// For example, a Friday with Saturday excluded and Sunday allowed: Saturday fails,
				// the loop continues, and Sunday is returned.
				ld_current = PBSystemFunctions.RelativeDate(ld_current, new PBInt(1)) ;
				lb_date_ok = uf_chk_date_ok(ld_current, ls_inc_sat, ls_inc_sun, ls_inc_hol, ls_inc_shol) ;
				if (Convert.ToBoolean( lb_date_ok == new PBBoolean(true))== true) {
					ld_return = ld_current ;
					ls_continue = new PBString("N") ;
				}
			} else {
				// This branch ignores the four flags and ends the loop after a single call,
				// whether or not a date came back.
				ld_current = uf_get_next_cal_date(ls_cal_code, ld_current) ;
				if (Convert.ToBoolean( PBSystemFunctions.IsNull((PBAny)(ld_current)))== true) {
					ls_continue = new PBString("N") ;
				} else {
					ld_return = ld_current ;
					ls_continue = new PBString("N") ;
				}
			}
		} while((ls_continue == new PBString("Y")));
		return ld_return;
	}

}

