/*
 * Joins the help text for a service into one string and returns it with a document name. It reads
 * the sr_serv_prov_hlp rows whose area and subarea are both 'ALL', in part_no order.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_get_prov_help", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_prov_help : PBFunction_Object
{
	
	[PBFunction("f_rs_get_prov_help", PBModifier.None, PBFunctionType.Function)]
	public static c__st_rs_help_ret f_rs_get_prov_help(PBString a_service, PBString a_area, PBString a_subarea)
	{
		PBLong ll_rtn = PBLong.DefaultValue;
		PBString ls_part = PBString.DefaultValue;
		PBString ls_return;
		PBString ls_doc = PBString.DefaultValue;
		c__st_rs_help_ret lstr_help = (c__st_rs_help_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_help_ret));
		DBCursor lc_help = null;
		ls_return = "";

		lc_help = new DBCursor("__DBVARPrefix_c1", new string[] {"   select part_text,doc_name    from sr_serv_prov_hlp    where service_code = ", "    and area_code = 'ALL'    and subarea_code = 'ALL'    order by service_code,area_code,subarea_code,part_no asc "}, new IPBValue[] {a_service}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, lc_help);
		// ll_rtn starts at its default, so the first fetch runs. Any nonzero SQLCode, such as no
		// more rows, ends the loop, and a service with no rows gives empty help text.
		while (ll_rtn == 0)
		{ 

			IPBValue[] la_fetch = new IPBValue[2];
			la_fetch[0] = ls_part;
			la_fetch[1] = ls_doc;
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_help, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String}, la_fetch);
			ls_part = (PBString) la_fetch[0];
			ls_doc = (PBString) la_fetch[1];
			ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			if (ll_rtn != 0)
			{
				break;
			}


			// A null part is blanked because appending null in PowerBuilder would make the whole
			// accumulated text null.
			if (PBSystemFunctions.IsNull(ls_part))
			{
				ls_part = "";
			}

			ls_return += ls_part;
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, lc_help);

		lstr_help.s_help_text = ls_return;
		// The doc name is whatever the final fetch left in ls_doc. With several parts it reflects
		// the last row read, not a value per part.
		lstr_help.s_doc_name = ls_doc;

		return lstr_help;
	}
}
