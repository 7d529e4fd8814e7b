/*
 * Looks up the stored description of one address within one request by selecting addr_description
 * from sr_req_addrs using both ids. Any unsuccessful select or null column becomes an empty
 * string, so callers can display or concatenate the result without further checks.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_get_addr_desc", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_addr_desc : PBFunction_Object
{
	
	[PBFunctionAttribute("f_rs_get_addr_desc",PBModifier.Public,PBFunctionType.Function)]
	public static PBString f_rs_get_addr_desc(PBLong a_request_id, PBLong a_address_id)
	{
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_request_id = PBLong.DefaultValue;
		PBLong ll_address_id = PBLong.DefaultValue;
		PBString ls_addr_desc = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		
		//
		//  Function Name: f_rs_get_addr_desc
		//    Description:
		//       Gets the address description for the passed address id.  
		//
		//  Return Values:
		// 		 Success   	=	address description
		// 		Failure		=	empty string
		//

		ll_request_id = a_request_id;
		ll_address_id = a_address_id;

		// la_out is the output buffer that Select fills. The fetched value is read back from
		// la_out[0] after the call rather than relied on through ls_addr_desc.
		IPBValue[] la_out = new IPBValue[]{ ls_addr_desc };
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{ "select addr_description " + "    from sr_req_addrs " + "   where request_id = ", "    and address_id = ", " " }, new IPBValue[]{ ll_request_id, ll_address_id }), new DBOutputVarInfo[]{ new DBOutputVarInfo(false) }), new IPBValue[]{ ll_request_id, ll_address_id }, la_out, new PBDataType[]{ PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		ls_addr_desc = (PBString)la_out[0];
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// SQLCode is 0 only when the select succeeds. Both 100 (no row for this request and
		// address pair) and -1 (an error) end up as an empty string here.
		if ((bool)(ll_sqlcode != new PBInt(0)))
		{
			ls_desc = new PBString("");
		}
		else
		{
			ls_desc = ls_addr_desc;
		}


		// A row found with a null addr_description still passes the SQLCode check, so this second
		// test is what keeps null out of the return value.
		if ((bool)(PBSystemFunctions.IsNull(ls_desc)))
		{
			ls_desc = new PBString("");
		}
		return ls_desc;

	}
	
	
	public c__f_rs_get_addr_desc()
	{
	}
}
