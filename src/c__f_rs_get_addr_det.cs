/*
 * Builds a one-line street address for an address id from its sr_new_address row. The six selected
 * columns are copied out of the output buffer, blanked on an unsuccessful select and null-checked
 * one by one, so every part is a non-null string. The house number and suffix are then reconciled
 * so the number is not printed twice, and the trimmed parts are joined with single spaces. Empty
 * parts still keep their separating space, so the result is never an empty string: a missing row
 * yields four spaces.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_get_addr_det", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_addr_det : PBFunction_Object
{
	
	[PBFunctionAttribute("f_rs_get_addr_det",PBModifier.Public,PBFunctionType.Function)]
	public static PBString f_rs_get_addr_det(PBLong a_address_id)
	{
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_address_id = PBLong.DefaultValue;
		PBString ls_house_num = PBString.DefaultValue;
		PBString ls_house_num_suffix = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_type_name = PBString.DefaultValue;
		PBString ls_locality = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		
		ll_address_id = a_address_id;

		// The buffer order must match the column order in the select list, since values are read
		// back by position from la_out[0] through la_out[5].
		IPBValue[] la_out = new IPBValue[]{ ls_house_num, ls_house_num_suffix, ls_street_name, ls_type_name, ls_locality, ls_postcode };
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{ "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode " + "    from sr_new_address " + "   where address_id = ", " " }, new IPBValue[]{ ll_address_id }), new DBOutputVarInfo[]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[]{ ll_address_id }, la_out, new PBDataType[]{ PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		ls_house_num = (PBString)la_out[0];
		ls_house_num_suffix = (PBString)la_out[1];
		ls_street_name = (PBString)la_out[2];
		ls_type_name = (PBString)la_out[3];
		ls_locality = (PBString)la_out[4];
		ls_postcode = (PBString)la_out[5];
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// Any non-zero code blanks all six parts rather than leaving whatever the buffer held.
		// That covers both 100 for no matching address and -1 for an error.
		if ((bool)(ll_sqlcode != new PBInt(0)))
		{
			ls_house_num = new PBString("");
			ls_house_num_suffix = new PBString("");
			ls_street_name = new PBString("");
			ls_type_name = new PBString("");
			ls_locality = new PBString("");
			ls_postcode = new PBString("");
		}

		if ((bool)(PBSystemFunctions.IsNull(ls_house_num)))
		{
			ls_house_num = new PBString("");
		}

		if ((bool)(PBSystemFunctions.IsNull(ls_house_num_suffix)))
		{
			ls_house_num_suffix = new PBString("");
		}

		if ((bool)(PBSystemFunctions.IsNull(ls_street_name)))
		{
			ls_street_name = new PBString("");
		}

		if ((bool)(PBSystemFunctions.IsNull(ls_type_name)))
		{
			ls_type_name = new PBString("");
		}

		if ((bool)(PBSystemFunctions.IsNull(ls_locality)))
		{
			ls_locality = new PBString("");
		}

		if ((bool)(PBSystemFunctions.IsNull(ls_postcode)))
		{
			ls_postcode = new PBString("");
		}

		// An empty suffix is replaced with the house number so the next comparison routes it to
		// the single-number format. For example, number "12" with suffix "" gives "12 Main Rd Town
		// 3000".
		if ((bool)(ls_house_num_suffix == new PBString("")))
		{
			ls_house_num_suffix = ls_house_num;
		}
		// This also catches a row whose suffix column already equals the house number. Only one
		// copy is printed, taken from the suffix variable.
		if ((bool)(ls_house_num_suffix == ls_house_num))
		{
			ls_desc = PBSystemFunctions.Trim(ls_house_num_suffix) + new PBString(" ") + PBSystemFunctions.Trim(ls_street_name) + new PBString(" ") + PBSystemFunctions.Trim(ls_type_name) + new PBString(" ") + PBSystemFunctions.Trim(ls_locality) + new PBString(" ") + PBSystemFunctions.Trim(ls_postcode);
		}
		else
		{
			// A number and suffix that differ are both printed, separated by a space, so "12" and
			// "A" give "12 A Main Rd Town 3000". An empty type or locality still leaves two spaces
			// in a row.
			ls_desc = PBSystemFunctions.Trim(ls_house_num) + new PBString(" ") + PBSystemFunctions.Trim(ls_house_num_suffix) + new PBString(" ") + PBSystemFunctions.Trim(ls_street_name) + new PBString(" ") + PBSystemFunctions.Trim(ls_type_name) + new PBString(" ") + PBSystemFunctions.Trim(ls_locality) + new PBString(" ") + PBSystemFunctions.Trim(ls_postcode);
		}

		return ls_desc;
	}
	
	
	public c__f_rs_get_addr_det()
	{
	}
}
