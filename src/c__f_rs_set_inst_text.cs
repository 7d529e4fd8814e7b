/*
 * Replaces the instruction text of a request in sr_req_inst_texts. Existing rows for the request
 * are deleted and committed, then the trimmed text is cut into pieces of at most 250 characters,
 * stored as parts numbered from 1. Each part is committed as soon as its insert succeeds. The
 * first failed insert stops the loop and returns "Error - " plus the database error text, leaving
 * earlier parts committed; otherwise the result is an empty string.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


[PBGroup("f_rs_set_inst_text", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_set_inst_text : PBFunction_Object
{
	[PBFunction("f_rs_set_inst_text", PBModifier.Private, PBFunctionType.Function)]
	public static PBString f_rs_set_inst_text(PBLong a_req_id, PBString a_text)
	{
		
		
		
		PBLong ll_request_id = PBLong.DefaultValue;
		PBLong ll_sql_code = PBLong.DefaultValue;
		
		PBInt li_part_no = PBInt.DefaultValue;
		PBInt li_start = PBInt.DefaultValue;
		PBInt li_end = PBInt.DefaultValue;
		PBInt li_length = PBInt.DefaultValue;
		PBString ls_txt = PBString.DefaultValue;
		PBString ls_str = PBString.DefaultValue;
		PBString ls_contd = PBString.DefaultValue;
		PBString ls_part = PBString.DefaultValue;
		PBString ls_ret = PBString.DefaultValue;
		
		
		ls_txt = a_text;
		ll_request_id = a_req_id;
		
		
		
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		
		// The delete is committed on its own, so the old text is gone even when no new text is
		// written.
		DBStatement __statement__1 = new DBStatement(new System.String[]{ "delete from sr_req_inst_texts WHERE (request_id = " , ")" }, new IPBValue[]{ll_request_id});
		PBSQL.Delete(PBSession.CurrentSession.rtthis, __statement__1, new IPBValue[]{ll_request_id}, c__traveller.GetCurrentApplication().sqlca);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		
		PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		
		ls_str = PBSystemFunctions.Trim(ls_txt);
		
		li_length = (PBInt) (PBSystemFunctions.Len(ls_str));
		
		// Null or all-blank text returns here, after the delete, with no parts inserted.
		if ((bool) ( li_length >= new PBInt(1) & !PBSystemFunctions.IsNull(ls_txt) ))
		{
		}
		else
		{
			return ls_ret;
		}
		
		
		
		ls_ret = new PBString("");
		
		li_part_no = new PBInt(0);
		
		li_start = new PBInt(1);
		
		ls_contd = new PBString("Y");
		while((bool)(ls_contd == new PBString("Y")))
		{
			// li_end first holds the last position a full piece would reach, then is replaced by
			// the length of the piece to take. For 600 characters: start 1 takes 250, start 251
			// takes 250, and start 501 reaches 750, past 600, so it takes 600 - 501 + 1 = 100 and
			// ends the loop.
			li_end = (li_start + new PBInt(249));
			
			if ((bool) ( li_end > li_length ))
			{
				li_end = (li_length - li_start + new PBInt(1));
				
				ls_contd = new PBString("N");
			}
			else
			{
				li_end = new PBInt(250);
				
			}
			
			
			ls_part = PBSystemFunctions.Mid(ls_str, li_start, li_end);
			
			
			
			li_part_no = (li_part_no + new PBInt(1));
			
			// The start moves just past the piece taken, so the next Mid continues where this one
			// ended.
			li_start = (li_start + li_end);
			
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			
			DBStatement __statement__3 = new DBStatement(new System.String[]{ "insert INTO sr_req_inst_texts\t(request_id,\t part_no,  \t part_text) \t VALUES (" , ",\t " , ",  \t " , ")" }, new IPBValue[]{ll_request_id, li_part_no, ls_part});
			PBSQL.Insert(PBSession.CurrentSession.rtthis, __statement__3, new IPBValue[]{ll_request_id, li_part_no, ls_part}, c__traveller.GetCurrentApplication().sqlca);
			ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			if ((bool) ( ll_sql_code == new PBInt(0) ))
			{
				
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			else
			{
				ls_ret = new PBString("Error - ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				break;
			}
			
			
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		}
		
		return ls_ret;
	}
	
	public c__f_rs_set_inst_text()
	{
	}
}
