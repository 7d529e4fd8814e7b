/*
 * Finds the street_id in sr_street_detail whose house-number range covers the unit number given in
 * a_ref, using the odd or even range according to that number's parity. Rows are matched on street
 * code, and type and locality act as filters only when they are non-empty. A cursor fetches rows
 * until a covering range is found or a fetch returns a nonzero SQLCode. The result is 0 when the
 * street is empty or no row covers the unit.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_get_street_id", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_rs_get_street_id : PBFunction_Object
{

	[PBFunctionAttribute("f_rs_get_street_id", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static PBLong f_rs_get_street_id( PBString  a_street, PBString  a_type, PBString  a_locality, PBString  a_map, PBString  a_ref )
	{
		PBLong il_rc = PBLong.DefaultValue;
		PBLong ll_ret = PBLong.DefaultValue;
		PBLong ll_id = PBLong.DefaultValue;
		PBInt li_unit = PBInt.DefaultValue;
		PBInt li_odd_lo = PBInt.DefaultValue;
		PBInt li_odd_hi = PBInt.DefaultValue;
		PBInt li_even_lo = PBInt.DefaultValue;
		PBInt li_even_hi = PBInt.DefaultValue;
		PBInt li_one = PBInt.DefaultValue;
		PBInt li_two = PBInt.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		// 0 is the result when no row matches or the street argument is null or empty.
		ll_ret = new PBInt(0);
		// 'Y' selects the odd range; it changes to 'N' only for an even unit of 1 or more. A unit
		// below 1 stays 'Y'.
		ls_type = new PBString("Y");
		li_unit = PBSystemFunctions.Integer(a_ref);

		if (((bool)(!(li_unit < new PBInt(1))))) 
		{

			// Parity is tested by halving and doubling. For unit 7, 7/2 = 3.5 becomes 3 or 4 as an
			// integer, and doubling gives 6 or 8, never 7, so 7 stays odd. For 8, 4*2 = 8, so the
			// type becomes 'N'.
			li_one = (PBInt)((PBDouble)li_unit / (PBDouble)new PBInt(2));
			li_two = li_one * new PBInt(2);

			if (((bool)(li_two == li_unit))) 
			{

				ls_type = new PBString("N");
			}
		}

		if (((bool)(!(PBSystemFunctions.IsNull(a_street) || a_street == new PBString(""))))) 
		{

			#region 'DECLARE lc_get_street_id CURSOR FOR SELECT street_id, range_odd_low, range_odd_high, range_even_low, range_even_high FROM sr_street_detail w WHERE ...';
			// a_type and a_locality are each bound twice, once against the column and once against
			// '', so an empty argument lets any type or locality match.
			DBCursor lc_get_street_id = new DBCursor("__DBVARPrefix_c1", new string[] {
				"   select street_id,range_odd_low,range_odd_high,range_even_low,range_even_high" + "    from sr_street_detail w" + "    where w.street_code = ", 
				"    and ((w.type_code = ", 
				")OR (", 
				" = ''))" + "   and ((w.locality_code = ", 
				")OR (", 
				" = ''))"}
				, new IPBValue[] {
				a_street,
				a_type,
				a_type,
				a_locality,
				a_locality}, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, lc_get_street_id);
			#endregion

			// il_rc works as the loop control: 0 keeps fetching, a nonzero SQLCode breaks out, and
			// 1 marks a match.
			il_rc = new PBInt(0);

			while (((bool)(il_rc == new PBInt(0))))
			{

				#region 'FETCH lc_get_street_id INTO :ll_id,:li_odd_lo,:li_odd_hi,:li_even_lo,:li_even_hi';
				IPBValue[] lpbvReturns_3;
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_get_street_id, new DBStatement(new DBOutputVarInfo[] {
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
					PBDataType.Long, 
					PBDataType.Int, 
					PBDataType.Int, 
					PBDataType.Int, 
					PBDataType.Int}, lpbvReturns_3 = new IPBValue[] {
					ll_id,
					li_odd_lo,
					li_odd_hi,
					li_even_lo,
					li_even_hi}
				);


				ll_id = (PBLong)lpbvReturns_3[0];
				li_odd_lo = (PBInt)lpbvReturns_3[1];
				li_odd_hi = (PBInt)lpbvReturns_3[2];
				li_even_lo = (PBInt)lpbvReturns_3[3];
				li_even_hi = (PBInt)lpbvReturns_3[4];
				#endregion

				il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;


				// A nonzero SQLCode after a fetch, such as no more rows, ends the loop before the
				// range test and leaves ll_ret unchanged.
				if (((bool)(il_rc != new PBInt(0))))
					break;


				if (((bool)(ls_type == new PBString("Y")))) 
				{

					// Both ends of the range are inclusive, so unit 7 fits odd range 1–15 but not
					// 9–15.
					if (((bool)(!(li_unit < li_odd_lo || li_unit > li_odd_hi)))) 
					{

						ll_ret = ll_id;
						// Setting il_rc to 1 stops the loop, so the first covering row in fetch
						// order is returned.
						il_rc = new PBInt(1);
					}
				}
				else
				{

					if (((bool)(!(li_unit < li_even_lo || li_unit > li_even_hi)))) 
					{

						ll_ret = ll_id;
						il_rc = new PBInt(1);
					}
				}
			}

			#region 'CLOSE lc_get_street_id';

			// Both ways out of the loop lead here, so the cursor is closed whether or not a match
			// was found.
			PBSQL.Close(PBSession.CurrentSession.rtthis, lc_get_street_id);
			#endregion

		}
		return ll_ret;
	}

}
