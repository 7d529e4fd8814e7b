/*
 * Decides whether bookings on one date have reached a maximum, returning true when the count of
 * matching booked requests is at least the limit and false otherwise. The limit is searched from
 * the most to the least specific level: service, request, function and area in sr_service_area;
 * then either the request alone in sr_request_types or the request and function in
 * sr_request_fncts, chosen by the override flag; then the service alone in sr_service_types. The
 * first level with a non-null, non-zero max_no supplies the limit, and its count of requests uses
 * that level's key columns. l_finstd records that a limit was found, so later levels are skipped.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
[PBGroupAttribute("f_rs_chk_book_max", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_chk_book_max : Sybase.PowerBuilder.PBFunction_Object
{
	/// <summary>
	/// a_oride chooses between the request-wide limit and the per-function limit, and a_date is
	/// used as both ends of the booked_date range in every count.
	/// </summary>
	[PBFunctionAttribute("f_rs_chk_book_max", PBModifier.None, PBFunctionType.Subroutine)]
	public static Sybase.PowerBuilder.PBBoolean f_rs_chk_book_max(Sybase.PowerBuilder.PBString a_service, Sybase.PowerBuilder.PBString a_request, Sybase.PowerBuilder.PBString a_area, Sybase.PowerBuilder.PBDate a_date, Sybase.PowerBuilder.PBString a_function, Sybase.PowerBuilder.PBString a_oride)
	{
		Sybase.PowerBuilder.PBLong l_max = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_tot = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString l_service = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_request_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_fin_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_bstd = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_finstd = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_function = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_orde = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_fce = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_area = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBDate l_date = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBBoolean l_rc = Sybase.PowerBuilder.PBBoolean.DefaultValue;



		l_service = a_service;

		l_request_type = a_request;

		l_fce = a_function;

		l_area = a_area;

		l_date = a_date;

		l_orde = a_oride;

		// l_fin_ind is bound to booked_ind and l_bstd to finalised_ind in every count query, so
		// each count covers rows with booked_ind 'Y' and finalised_ind 'N'.
		l_fin_ind = new Sybase.PowerBuilder.PBString("Y");

		l_bstd = new Sybase.PowerBuilder.PBString("N");

		// l_finstd stays "N" until some level supplies a usable limit, and each later level runs
		// only while it is still "N".
		l_finstd = new Sybase.PowerBuilder.PBString("N");

		// A null or empty function forces the override to "N" and looks up the area row stored
		// under function code "*ALL*". When a function is given, an override of "N" still uses
		// "*ALL*", and any other override value uses the function itself. For example, function
		// "X1" with override "Y" gives function_code 'X1' here and the sr_request_fncts lookup
		// later.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_fce) | (l_fce == new Sybase.PowerBuilder.PBString(""))))
		{
			l_function = new Sybase.PowerBuilder.PBString("*ALL*");

			l_orde = new Sybase.PowerBuilder.PBString("N");
		}
		else
		{
			if ((bool)(l_orde == new Sybase.PowerBuilder.PBString("N")))
			{
				l_function = new Sybase.PowerBuilder.PBString("*ALL*");
			}
			else
			{
				l_function = l_fce;
			}
		}

        {
            IPBValue[] ___obj5 = new IPBValue[1]; ___obj5[0] = l_max;
            // The text fragments alternate with the bound values in order, so service, request,
            // function and area fill the four placeholders and max_no lands in the single output
            // slot.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select max_no     from sr_service_area    where service_code = ", "    and request_code = ", "    and function_code = ", "    and area_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{l_service, l_request_type, l_function, l_area}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[]{l_service, l_request_type, l_function, l_area}, ___obj5, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
            l_max = (PBLong)___obj5[0];
        }

		// Only this first lookup checks SQLCode. A failed or empty result here leaves l_finstd at
		// "N", so the next level is tried. Later lookups rely only on the null-or-zero test of
		// l_max.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
		{
			// A null or zero max_no counts as no limit at this level.
			if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_max) | (l_max == (PBLong)0)))
			{
                {
                    IPBValue[] ___obj5 = new IPBValue[1]; ___obj5[0] = l_tot;
                    // This count matches service, request and area but not function code. It
                    // passes a_date as both bounds of booked_date, so only bookings equal to that
                    // date are counted.
                    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select count (request_id)    from sr_requests    WHERE service_code = ", "    AND request_code = ", "    AND area_code = ", "    AND finalised_ind = ", "    AND booked_ind = ", "    AND booked_date >= ", "    AND booked_date <= ", " "}, new Sybase.PowerBuilder.IPBValue[]{l_service, l_request_type, l_area, l_bstd, l_fin_ind, l_date, l_date}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[]{l_service, l_request_type, l_area, l_bstd, l_fin_ind, l_date, l_date}, ___obj5, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                    l_tot = (PBLong)___obj5[0];
                }

				l_finstd = new Sybase.PowerBuilder.PBString("Y");
			}
		}

		// An override of "N" applies the request-wide limit from sr_request_types. Any other value
		// applies the per-function limit from sr_request_fncts.
		if ((bool)(l_orde == new Sybase.PowerBuilder.PBString("N")))
		{
			if ((bool)(l_finstd == new Sybase.PowerBuilder.PBString("N")))
			{
                {
                    IPBValue[] ___obj5 = new IPBValue[1]; ___obj5[0] = l_max;
                    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select max_no     from sr_request_types    WHERE service_code = ", "    AND request_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{l_service, l_request_type}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[]{l_service, l_request_type}, ___obj5, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                    l_max = (PBLong)___obj5[0];
                }

				if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_max) | (l_max == (PBLong)0)))
				{
					l_finstd = new Sybase.PowerBuilder.PBString("Y");
                    {
                        IPBValue[] ___obj5 = new IPBValue[1]; ___obj5[0] = l_tot;
                        // The request-level count spans all areas and functions for the service
                        // and request.
                        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select count (request_id)    from sr_requests    WHERE service_code = ", "    AND request_code = ", "    AND finalised_ind = ", "    AND booked_ind = ", "    AND booked_date >= ", "    AND booked_date <= ", " "}, new Sybase.PowerBuilder.IPBValue[]{l_service, l_request_type, l_bstd, l_fin_ind, l_date, l_date}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[]{l_service, l_request_type, l_bstd, l_fin_ind, l_date, l_date}, ___obj5, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                        l_tot = (PBLong)___obj5[0];
                    }
				}
			}
		}
		else
		{
			if ((bool)(l_finstd == new Sybase.PowerBuilder.PBString("N")))
			{
                {
                    IPBValue[] ___obj5 = new IPBValue[1]; ___obj5[0] = l_max;
                    // Here l_function always equals a_function, because this branch needs a
                    // non-empty function and an override other than "N".
                    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select max_no     from sr_request_fncts    WHERE service_code = ", "    AND request_code = ", "    AND function_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{l_service, l_request_type, l_function}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[]{l_service, l_request_type, l_function}, ___obj5, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                    l_max = (PBLong)___obj5[0];
                }
		
				if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_max) | (l_max == (PBLong)0)))
				{
					l_finstd = new Sybase.PowerBuilder.PBString("Y");
                    {
                        IPBValue[] ___obj5 = new IPBValue[1]; ___obj5[0] = l_tot;
                        // The function-level count includes function_code but not area_code.
                        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select count (request_id)    from sr_requests    WHERE service_code = ", "    AND request_code = ", "    AND function_code = ", "    AND finalised_ind = ", "    AND booked_ind = ", "    AND booked_date >= ", "    AND booked_date <= ", " "}, new Sybase.PowerBuilder.IPBValue[]{l_service, l_request_type, l_function, l_bstd, l_fin_ind, l_date, l_date}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[]{l_service, l_request_type, l_function, l_bstd, l_fin_ind, l_date, l_date}, ___obj5, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                        l_tot = (PBLong)___obj5[0];
                    }
				}
			}
		}

		// As the last fallback, the service-wide limit comes from sr_service_types. Its count
		// covers every request, function and area of the service on that date.
		if ((bool)(l_finstd == new Sybase.PowerBuilder.PBString("N")))
		{
            {
                IPBValue[] ___obj5 = new IPBValue[1]; ___obj5[0] = l_max;
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select max_no     from sr_service_types    WHERE service_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{l_service}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[]{l_service}, ___obj5, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                l_max = (PBLong)___obj5[0];
            }

			if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_max) | (l_max == (PBLong)0)))
			{
                {
                    IPBValue[] ___obj5 = new IPBValue[1]; ___obj5[0] = l_tot;
                    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select count (request_id)    from sr_requests    WHERE service_code = ", "    AND finalised_ind = ", "    AND booked_ind = ", "    AND booked_date >= ", "    AND booked_date <= ", " "}, new Sybase.PowerBuilder.IPBValue[]{l_service, l_bstd, l_fin_ind, l_date, l_date}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[]{l_service, l_bstd, l_fin_ind, l_date, l_date}, ___obj5, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                    l_tot = (PBLong)___obj5[0];
                }
			}
		}

		// When no level yields a limit, 999999 stands in as the maximum. If no count query ran,
		// l_tot keeps its initial default, so the result is false unless that default reaches
		// 999999.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_max) | (l_max == (PBLong)0)))
		{
			l_max = new Sybase.PowerBuilder.PBLong(999999);
		}

		// A true result means the limit is reached. For example, with max 5, a total of 5 returns
		// true and a total of 4 returns false.
		if ((bool)(l_max > l_tot))
		{
			l_rc = new Sybase.PowerBuilder.PBBoolean(false);
		}
		else
		{
			l_rc = new Sybase.PowerBuilder.PBBoolean(true);
		}

		return l_rc;
	}
}
