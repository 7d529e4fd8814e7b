/*
 * Reports whether today's date is listed in sr_cal_dates for the given calendar code, returning
 * true when the lookup succeeds and false when no row is found or the query fails.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
[PBGroupAttribute("f_rs_chk_calendar", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_chk_calendar : Sybase.PowerBuilder.PBFunction_Object
{
	[PBFunctionAttribute("f_rs_chk_calendar", PBModifier.None, PBFunctionType.Subroutine)]
	public static Sybase.PowerBuilder.PBBoolean f_rs_chk_calendar(Sybase.PowerBuilder.PBString a_calendar)
	{
		Sybase.PowerBuilder.PBString l_cal = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBDate l_date = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBBoolean l_rt_val = Sybase.PowerBuilder.PBBoolean.DefaultValue;



		l_cal = a_calendar;

		// Today() gives the date at run time, so calls made on different days can return different
		// results for the same calendar.
		l_date = Sybase.PowerBuilder.PBSystemFunctions.Today();
        {
            IPBValue[] ___obj5 = new IPBValue[1]; ___obj5[0] = l_code;
            // The calendar code and today's date fill the two placeholders in order.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select cal_code     from sr_cal_dates    where cal_code = ", "    and cal_date = ", " "}, new Sybase.PowerBuilder.IPBValue[]{l_cal, l_date}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[]{l_cal, l_date}, ___obj5, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            l_code = (PBString)___obj5[0];
        }

		// SQLCode alone decides the result, and the selected cal_code is never compared. Any
		// nonzero code, whether no row or a database error, yields false.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0))
		{
			l_rt_val = new Sybase.PowerBuilder.PBBoolean(false);
		}
		else
		{
			l_rt_val = new Sybase.PowerBuilder.PBBoolean(true);
		}

		return l_rt_val;
	}
}
