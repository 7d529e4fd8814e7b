/*
 * Finds a usable date at or after a base date, starting from a check date. A date is usable when
 * no flag excludes it; the flags cover Saturday, Sunday, ordinary holidays and special holidays.
 * The two holiday kinds are looked up in sr_holiday_dates by their special_ind. Excluded dates are
 * stepped over one day at a time, backward when a_skip_prior is Y and forward otherwise, until a
 * date passes every check. If that date falls before the base date, it is moved forward in whole
 * weeks until it reaches or passes it.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

#region  PowerBuilder 

[PBGroup("f_sr_need_day", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_sr_need_day : Sybase.PowerBuilder.PBFunction_Object
{
	#region Function: f_sr_need_day

	[PBFunction("f_sr_need_day", PBModifier.None, PBFunctionType.GlobalFunction)]
	public static PBDate f_sr_need_day (PBDate a_base_date, PBDate a_check_date, 
		PBString a_frequency, PBString a_inc_sat, PBString a_inc_sun, PBString a_inc_hols, 
		PBString a_inc_shols, PBString a_skip_ind, PBString a_skip_next, 
		PBString a_skip_prior)
	{

		PBBoolean l_found, l_chk_yn; 
	    PBInt l_day_holder; 
	    PBDate l_base, l_check, l_new, l_ret = PBDate.DefaultValue; 
	    PBString l_holder = PBString.DefaultValue, l_frequency, l_inc_sat, l_inc_sun, l_inc_hols, 
	        l_inc_shols, l_skip_ind, l_skip_next, l_skip_prior, l_direction, 
	        l_no, l_yes; 
	    l_direction = new PBString(""); 
	    l_no = new PBString("N"); 
	    l_yes = new PBString("Y"); 
	    l_base = a_base_date; 
	    l_check = a_check_date; 
	    l_inc_sat = a_inc_sat; 
	    l_inc_sun = a_inc_sun; 
	    l_inc_hols = a_inc_hols; 
	    l_inc_shols = a_inc_shols; 
	    l_skip_ind = a_skip_ind; 
	    l_skip_next = a_skip_next; 
	    l_skip_prior = a_skip_prior; 
	    l_frequency = a_frequency; 
	    l_new = l_check; 
	    l_found = new PBBoolean(false); 
	    // Direction is P (step to earlier days) only for an exact Y; any other value, including N
	    // or empty, steps forward.
	    if ((bool) ( l_skip_prior == new PBString("Y") ))
	    {
	        l_direction = new PBString("P");
	    }
	    else
	    {
	        l_direction = new PBString("N");
	    }

	    // Each pass moves the date at most four times, once per rule, then rechecks all rules on
	    // the result; the loop ends only when a recheck passes.
	    while ((bool) (l_found == new PBBoolean(false) ))
	    {
	        // DayNumber gives 1 for Sunday and 7 for Saturday, so these two tests catch the
	        // weekend.
	        l_day_holder = PBSystemFunctions.DayNumber(l_new); 
	        if ((bool) ( l_day_holder == new PBInt(7) & l_inc_sat == l_no ))
	        {
	            if ((bool) ( l_direction == new PBString("P") ))
	            {
	                l_new = PBSystemFunctions.RelativeDate(l_new, new PBInt(-1));
	            }
	            else
	            {
	                l_new = PBSystemFunctions.RelativeDate(l_new, new PBInt(1));
	            }
	        }

	        l_day_holder = PBSystemFunctions.DayNumber(l_new); 
	        // Sunday is tested after the Saturday step. With both excluded and stepping forward, a
	        // Saturday moves to Sunday and then to Monday in one pass.
	        if ((bool) ( l_day_holder == new PBInt(1) & l_inc_sun == l_no ))
	        {
	            if ((bool) ( l_direction == new PBString("P") ))
	            {
	                l_new = PBSystemFunctions.RelativeDate(l_new, new PBInt(-1));
	            }
	            else
	            {
	                l_new = PBSystemFunctions.RelativeDate(l_new, new PBInt(1));
	            }
	        }

	        // A row with special_ind N marks an ordinary holiday. When there is no row (SQLCode
	        // 100) the date stays as it is and l_holder is not consulted.
	        if ((bool) ( l_inc_hols == l_no ))
	        {
	            {
	                IPBValue[] l_outvals_1 = new IPBValue[] {l_holder};
	                Sybase.PowerBuilder.DB.DBStatement dbstmt_1 = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select special_ind     from sr_holiday_dates    where holiday_date = " , " "}, new IPBValue[]{ l_new}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
	                // The selected special_ind comes back through the output array. The same query
	                // is repeated in each later check because l_new may have moved in between.
	                Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, dbstmt_1, new IPBValue[] { l_new}, l_outvals_1,new PBDataType[] { PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
	                l_holder = (PBString)l_outvals_1[0];
	            }
	            if ((bool) ( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0) ))
	            {
	                if ((bool) ( l_holder == l_no ))
	                {
	                    if ((bool) ( l_direction == new PBString("P") ))
	                    {
	                        l_new = PBSystemFunctions.RelativeDate(l_new, new PBInt(-1));
	                    }
	                    else
	                    {
	                        l_new = PBSystemFunctions.RelativeDate(l_new, new PBInt(1));
	                    }
	                }
	            }
	        }

	        // The same lookup with special_ind Y marks a special holiday, which is stepped over
	        // only when special holidays are excluded.
	        if ((bool) ( l_inc_shols == l_no ))
	        {
	            {
	                IPBValue[] l_outvals_2 = new IPBValue[] {l_holder};
	                Sybase.PowerBuilder.DB.DBStatement dbstmt_2 = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select special_ind     from sr_holiday_dates    where holiday_date = " , " "}, new IPBValue[]{ l_new}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
	                Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, dbstmt_2, new IPBValue[] { l_new}, l_outvals_2,new PBDataType[] { PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
	                l_holder = (PBString)l_outvals_2[0];
	            }
	            if ((bool) ( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0) ))
	            {
	                if ((bool) ( l_holder == l_yes ))
	                {
	                    if ((bool) ( l_direction == new PBString("P") ))
	                    {
	                        l_new = PBSystemFunctions.RelativeDate(l_new, new PBInt(-1));
	                    }
	                    else
	                    {
	                        l_new = PBSystemFunctions.RelativeDate(l_new, new PBInt(1));
	                    }
	                }
	            }
	        }

	        // The recheck tests the same rules without moving the date, because a step can land on
	        // another excluded day. Stepping backward from a Sunday, the Sunday rule lands on
	        // Saturday, this recheck fails, and the next pass moves the date to Friday.
	        l_chk_yn = new PBBoolean(true); 
	        l_day_holder = PBSystemFunctions.DayNumber(l_new); 
	        if ((bool) ( l_day_holder == new PBInt(7) & l_inc_sat == l_no ))
	        {
	            l_chk_yn = new PBBoolean(false);
	        }

	        l_day_holder = PBSystemFunctions.DayNumber(l_new); 
	        if ((bool) ( l_day_holder == new PBInt(1) & l_inc_sun == l_no ))
	        {
	            l_chk_yn = new PBBoolean(false);
	        }

	        if ((bool) ( l_inc_hols == l_no ))
	        {
	            {
	                IPBValue[] l_outvals_3 = new IPBValue[] {l_holder};
	                Sybase.PowerBuilder.DB.DBStatement dbstmt_3 = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select special_ind     from sr_holiday_dates    where holiday_date = " , " "}, new IPBValue[]{ l_new}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
	                Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, dbstmt_3, new IPBValue[] { l_new}, l_outvals_3,new PBDataType[] { PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
	                l_holder = (PBString)l_outvals_3[0];
	            }
	            if ((bool) ( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0) ))
	            {
	                if ((bool) ( l_holder == l_no ))
	                {
	                    l_chk_yn = new PBBoolean(false);
	                }
	            }
	        }

	        if ((bool) ( l_inc_shols == l_no ))
	        {
	            {
	                IPBValue[] l_outvals_4 = new IPBValue[] {l_holder};
	                Sybase.PowerBuilder.DB.DBStatement dbstmt_4 = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select special_ind     from sr_holiday_dates    where holiday_date = " , " "}, new IPBValue[]{ l_new}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
	                Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, dbstmt_4, new IPBValue[] { l_new}, l_outvals_4,new PBDataType[] { PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
	                l_holder = (PBString)l_outvals_4[0];
	            }
	            if ((bool) ( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0) ))
	            {
	                if ((bool) ( l_holder == l_yes ))
	                {
	                    l_chk_yn = new PBBoolean(false);
	                }
	            }
	        }

	        if ((bool) ( l_chk_yn == new PBBoolean(true) ))
	        {
	            l_found = new PBBoolean(true);
	        }
	    }

	    // A date on or after the base is returned as found; only an earlier one goes to the weekly
	    // adjustment.
	    if ((bool) ( l_new > l_base ))
	    {
	        l_ret = l_new;
	    }
	    else
	    {
	        if ((bool) ( l_new == l_base ))
	        {
	            l_ret = l_new;
	        }
	        else
	        {
	            // Adding seven days at a time keeps the weekday found above. For a base of
	            // Wednesday the 10th and a found date of Monday the 1st, the steps give the 8th,
	            // still earlier, then the 15th, which is returned. The rules are not checked again
	            // on these dates.
	            l_found = new PBBoolean(false); 
	            while ((bool) ( l_found == new PBBoolean(false) ))
	            {
	                l_new = PBSystemFunctions.RelativeDate(l_new, new PBInt(7));
	                if ((bool) ( l_new < l_base ))
	                {
	                }
	                else
	                {
	                    l_found = new PBBoolean(true);
	                }
	            }
	            l_ret = l_new;
	        }
	    }

	    // l_ret is assigned on every branch above, so PBDate.DefaultValue is never what is
	    // returned.
	    return l_ret;
	}

	#endregion
}

#endregion
