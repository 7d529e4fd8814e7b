/*
 * Reassembles a free-text address note for a link id by reading its sr_address_note rows through a
 * cursor in ascending part_no order. Each part_test value is appended to the result with no
 * separator. Null parts count as empty, the cursor is closed before the text is returned, and no
 * matching rows give an empty string.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_get_addr_text", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_addr_text : PBFunction_Object
{
	
	[PBFunctionAttribute("f_rs_get_addr_text",PBModifier.Public,PBFunctionType.Function)]
	public static PBString f_rs_get_addr_text(PBLong a_link_id)
	{
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_link_id = PBLong.DefaultValue;
		PBString ls_part = PBString.DefaultValue;
		PBString ls_result = PBString.DefaultValue;
		DBCursor cur_1 = null;

		ll_link_id = a_link_id;
		ls_result = new PBString("");
		cur_1 = new DBCursor("__DBVARPrefix_c1", new string[]{ "   select part_test " + "   from sr_address_note " + "   where link_id = ", "    order by part_no asc " }, new IPBValue[]{ ll_link_id }, c__traveller.GetCurrentApplication().sqlca);

		PBSQL.Open(PBSession.CurrentSession.rtthis, cur_1 );
		// The loop runs only while ll_sqlcode is 0, so its starting default must be 0 for any rows
		// to be read. The fetch's own code is what ends the loop.
		while (ll_sqlcode == new PBInt(0))
		{
			IPBValue[] la_out = new IPBValue[]{ ls_part };
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_1 , new DBStatement(new DBOutputVarInfo[]{ new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[]{ PBDataType.String }, la_out);
			ls_part = (PBString)la_out[0];
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// A code of 100 after the last row, or -1 on a fetch error, leaves the loop before the
			// unfetched value is appended. For example, parts "12 Ma" and "in Rd" give "12 Main
			// Rd".
			if ((bool)(ll_sqlcode != new PBInt(0)))
			{
				break;
			}

			if ((bool)(PBSystemFunctions.IsNull(ls_part)))
			{
				ls_part = new PBString("");
			}
			ls_result += ls_part;
		}

		PBSQL.Close(PBSession.CurrentSession.rtthis, cur_1 );
		return ls_result;
	}
	
	
	public c__f_rs_get_addr_text()
	{
	}
}
