[Sybase.PowerBuilder.PBGroupAttribute("nvo_workflow", Sybase.PowerBuilder.PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_workflow : Sybase.PowerBuilder.PBNonVisualObject
{


	/// <summary>
	/// Scans il_j_ord_no from index 1 up to its upper bound and returns the index of the first
	/// element equal to a_after_pos, or 0 if nothing matches. For example, with il_j_ord_no holding
	/// {5, 9, 9} and a_after_pos 9, the loop stops at index 2 and returns 2, so later duplicates
	/// are never reported. Because found indices start at 1, a return of 0 can always be read as
	/// "no position".
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uo_get_parent_key", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBLong uo_get_parent_key(Sybase.PowerBuilder.PBLong a_after_pos)
	{
		Sybase.PowerBuilder.PBLong ll_i=Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_ret=Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_count=Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_parent_key=Sybase.PowerBuilder.PBLong.DefaultValue;

		// A key of 0 returns 0 at once without scanning, so an array element holding 0 can never
		// be matched.
		if ((bool) (a_after_pos == (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(0))))
		{
			return (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
		}
		// Each call starts ll_ret at 0, so a key that is absent still returns 0.
		ll_i=(Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
		ll_ret=(Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
		// The upper bound sets how many elements are scanned; when it is 0 the loop body never
		// runs and the method returns 0.
		ll_count=Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)il_j_ord_no);
		
		for (ll_i =(Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)); (bool)(ll_i <= ll_count); ll_i += (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)))
		{
			// The element comes out of the array as an object and is cast back to a long before it
			// is compared with the key.
			ll_parent_key=(Sybase.PowerBuilder.PBLong)((object)((Sybase.PowerBuilder.PBArray)il_j_ord_no)[ll_i]);
			if ((bool) (ll_parent_key == a_after_pos))
			{
				// Breaking on the first hit keeps the lowest matching index and skips the rest of
				// the array.
				ll_ret=ll_i;
				break ;
			}
		}

		// The result is 0 either when a_after_pos was 0 or when no element equals it, and callers
		// cannot tell these two cases apart.
		return ll_ret;
	}


	/// <summary>
	/// Appends a closing square bracket, then a closing brace, to the end of istr_json. It changes
	/// only that field, so it must run after every earlier piece has been appended, and each extra
	/// call adds another "] }".
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uo_insert_json_foot", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual void uo_insert_json_foot()
	{

		istr_json += new Sybase.PowerBuilder.PBString("] }");
	}


	/// <summary>
	/// Reads ten colour settings from one settings section and splits each into three integer
	/// fields. Each value is cut into three-character pieces starting at positions 1, 5 and 9, so
	/// the expected layout is three digits, one separator character, three digits, another
	/// separator, three digits.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uo_get_colours", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual void uo_get_colours()
	{
		// ls_colour is reused for every key, so each value must be parsed before the next read
		// replaces it.
		Sybase.PowerBuilder.PBString ls_colour=Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_section=Sybase.PowerBuilder.PBString.DefaultValue;
		// All ten keys below are read from this one section name.
		ls_section=new Sybase.PowerBuilder.PBString("Site Colour");
		// On this first call ls_colour still holds its initial default. Each later call passes in
		// the value read for the key before it.
		ls_colour=c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, new Sybase.PowerBuilder.PBString("IntrayActOpen"), ls_colour);
		// Worked example: the value "255,128,000" gives Mid(1,3) = "255", Mid(5,3) = "128" and
		// Mid(9,3) = "000", so the three fields become 255, 128 and 0. In PowerBuilder, Integer
		// returns 0 for text that is not a valid number, so a short or badly formed value gives 0
		// for the affected fields.
		ii_oatr=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		// The character at position 4 is skipped, so any single separator works there.
		ii_oatg=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		// Position 8 is skipped in the same way; anything after position 11 is ignored.
		ii_oatb=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		// This overwrites ls_colour, which is why the three IntrayActOpen fields above had to be
		// set first.
		ls_colour=c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, new Sybase.PowerBuilder.PBString("IntrayActClose"), ls_colour);
		// IntrayActClose fills ii_catr, ii_catg and ii_catb, using the same offsets 1, 5 and 9.
		ii_catr=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_catg=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_catb=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		// IntrayActODue fills ii_datr, ii_datg and ii_datb.
		ls_colour=c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, new Sybase.PowerBuilder.PBString("IntrayActODue"), ls_colour);
		ii_datr=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_datg=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_datb=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		// IntrayActEsc fills ii_eatr, ii_eatg and ii_eatb.
		ls_colour=c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, new Sybase.PowerBuilder.PBString("IntrayActEsc"), ls_colour);
		ii_eatr=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_eatg=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_eatb=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		// IntrayActSusp fills ii_satr, ii_satg and ii_satb, the last of the five Act keys.
		ls_colour=c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, new Sybase.PowerBuilder.PBString("IntrayActSusp"), ls_colour);
		ii_satr=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_satg=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_satb=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		// The five Req keys follow the same read-then-split pattern, starting with IntrayReqOpen
		// into ii_ortr, ii_ortg and ii_ortb.
		ls_colour=c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, new Sybase.PowerBuilder.PBString("IntrayReqOpen"), ls_colour);
		ii_ortr=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_ortg=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_ortb=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		// IntrayReqClose fills ii_crtr, ii_crtg and ii_crtb.
		ls_colour=c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, new Sybase.PowerBuilder.PBString("IntrayReqClose"), ls_colour);
		ii_crtr=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_crtg=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_crtb=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		// IntrayReqODue fills ii_drtr, ii_drtg and ii_drtb.
		ls_colour=c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, new Sybase.PowerBuilder.PBString("IntrayReqODue"), ls_colour);
		ii_drtr=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_drtg=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_drtb=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		// IntrayReqEsc fills ii_ertr, ii_ertg and ii_ertb.
		ls_colour=c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, new Sybase.PowerBuilder.PBString("IntrayReqEsc"), ls_colour);
		ii_ertr=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_ertg=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_ertb=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		// IntrayReqSusp is the tenth and last key; its fields ii_srtr, ii_srtg and ii_srtb are set
		// below.
		ls_colour=c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, new Sybase.PowerBuilder.PBString("IntrayReqSusp"), ls_colour);
		// Each of the thirty integer fields is assigned on every call, so calling the method again
		// rereads all ten settings.
		ii_srtr=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_srtg=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
		ii_srtb=Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3)))));
	}
}
