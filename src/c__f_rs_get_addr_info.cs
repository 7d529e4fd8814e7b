/*
 * Fills a caller-supplied address structure from the sr_new_address row named by its s_address_id.
 * Seven columns are selected into an output buffer and copied back by position. On an unsuccessful
 * select the six address parts are forced to a single space, and each of those six is also set to
 * a single space when null or empty. The structure is updated in place through the ref parameter,
 * and the function returns 0 on every path, so the result does not tell callers whether the row
 * was found.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_get_addr_info", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_addr_info : PBFunction_Object
{
	
	[PBFunctionAttribute("f_rs_get_addr_info",PBModifier.Public,PBFunctionType.Function)]
	public static PBInt f_rs_get_addr_info<T0>(
		ref T0 a_st_addr) where T0 : c__st_rs_other_addr
	{
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_address_id = PBLong.DefaultValue;
		PBString ls_number = PBString.DefaultValue;
		PBString ls_numsuf = PBString.DefaultValue;
		PBString ls_strname = PBString.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBString ls_suburb = PBString.DefaultValue;
		PBString ls_post = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		PBString ls_prop = PBString.DefaultValue;

		// The structure must already carry the address id to look up; it is the only field read
		// from it.
		ll_address_id = a_st_addr.s_address_id;
		IPBValue[] la_out = new IPBValue[]{ ls_number, ls_numsuf, ls_strname, ls_type, ls_suburb, ls_post, ls_prop };
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{ "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,property_no     from sr_new_address    where address_id = ", " " }, new IPBValue[]{ ll_address_id }), new DBOutputVarInfo[]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[]{ ll_address_id }, la_out, new PBDataType[]{ PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		ls_number = (PBString)la_out[0];
		ls_numsuf = (PBString)la_out[1];
		ls_strname = (PBString)la_out[2];
		ls_type = (PBString)la_out[3];
		ls_suburb = (PBString)la_out[4];
		ls_post = (PBString)la_out[5];
		ls_prop = (PBString)la_out[6];
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// On 100 or -1 the six parts become " ", and ls_desc is given " " only here. On success
		// ls_desc keeps its initial default value, since no column is selected into it.
		if ((bool)(ll_sqlcode != new PBInt(0)))
		{
			ls_number = new PBString(" ");
			ls_numsuf = new PBString(" ");
			ls_desc = new PBString(" ");
			ls_strname = new PBString(" ");
			ls_type = new PBString(" ");
			ls_suburb = new PBString(" ");
			ls_post = new PBString(" ");
		}

		// Blanks here are a single space rather than an empty string. The non-short-circuit |
		// evaluates both tests, and either a null or "" gives " ".
		if ((bool)(PBSystemFunctions.IsNull(ls_number) | ls_number == new PBString("")))
		{
			ls_number = new PBString(" ");
		}

		if ((bool)(PBSystemFunctions.IsNull(ls_numsuf) | ls_numsuf == new PBString("")))
		{
			ls_numsuf = new PBString(" ");
		}

		if ((bool)(
			PBSystemFunctions.IsNull(ls_strname) | ls_strname == new PBString("")))
		{
			ls_strname = new PBString(" ");
		}

		if ((bool)(
			PBSystemFunctions.IsNull(ls_type) | ls_type == new PBString("")))
		{
			ls_type = new PBString(" ");
		}

		if ((bool)(
			PBSystemFunctions.IsNull(ls_suburb) | ls_suburb == new PBString("")))
		{
			ls_suburb = new PBString(" ");
		}

		if ((bool)(
			PBSystemFunctions.IsNull(ls_post) | ls_post == new PBString("")))
		{
			ls_post = new PBString(" ");
		}

		// Columns map onto the structure by position: street name goes into s_street_code, type
		// into s_type_code and locality into s_locality_code. ls_prop is copied as read, without
		// the blanking or null check the other parts receive.
		a_st_addr.s_house_number = ls_number;
		a_st_addr.s_house_no_suffix = ls_numsuf;
		a_st_addr.s_street_code = ls_strname;
		a_st_addr.s_type_code = ls_type;
		a_st_addr.s_locality_code = ls_suburb;
		a_st_addr.s_postcode = ls_post;
		a_st_addr.s_addr_description = ls_desc;
		a_st_addr.s_property_no = ls_prop;
		return new PBInt(0);
	}
	
	
	public c__f_rs_get_addr_info()
	{
	}


}
