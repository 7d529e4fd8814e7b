/*
 * Returns one line of comment text for a request id, with a_type choosing where the text comes
 * from. "request" takes the newest 'R' comment in sr_comments. "case" first counts 'Comment'
 * events for the case, then follows the comment_id in sr_crr_case_dets to sr_crr_comments. Any
 * other type walks a cursor over sr_crr_case_active and joins the 'L' comment of each activity
 * with spaces. All queries run on the application's sqlca transaction, and line breaks in the
 * found text are turned into spaces.
 */
using System;
using System.Data;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_merit_view : PBNonVisualObject
{
	[PBFunctionAttribute("of_get_crr_comment", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString of_get_crr_comment(PBLong a_req_id, PBString a_type)
	{
		var la_req_id = PBLong.DefaultValue;
		var ll_com_id = PBLong.DefaultValue;
		var ll_actv_id = PBLong.DefaultValue;
		var la_actv_id = new PBUnboundedLongArray();
		var ll_case_num = PBLong.DefaultValue;
		var ls_comment = PBString.DefaultValue;
		var ls_type = PBString.DefaultValue;
		var ls_dummy = PBString.DefaultValue;
		var ls_req_id = PBString.DefaultValue;
		IPBValue[] la_out = null;
		DBCursor c1 = null;

		la_req_id = a_req_id;
		ls_type = a_type;
		ls_comment = new PBString("");
		
		// key_code is bound as the string form of the id, so an id of 42 is matched as "42".
		if((bool)(ls_type == new PBString("request"))) {
			ls_req_id = PBSystemFunctions.String((PBAny)la_req_id);
			la_out = new IPBValue[] { ls_comment };
			// Ordering by key_time descending with top 1 keeps only the latest 'R' comment.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] { "select top 1 comment_txt     from sr_comments    where key_code = ", "    and key_class = 'R'    order by key_time desc " }, new IPBValue[] { ls_req_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_req_id }, la_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_comment = (PBString)la_out[0];
			// A null comment_txt becomes an empty string, so callers never get null from this
			// branch.
			if((bool)PBSystemFunctions.IsNull((PBAny)ls_comment))
			{
				ls_comment = new PBString("");
			}
			else
			{
				// Replacing each "\r\n" with a space keeps the result on one line.
				ls_comment = c__f_global_replace.f_global_replace(ls_comment, new PBString("\r\n"), new PBString(" "));
			}
			return ls_comment;
		}
		else if((bool)(ls_type == new PBString("case")))
		{
			la_out = new IPBValue[] { ll_com_id };
			// ll_com_id holds a count here, not an id. The lookups below run only when at least
			// one 'Comment' event exists for this case.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] { "select count (*)    from sr_event_det    where key_id = ", "    and key_class = 'C'    and event_type = 'Comment' " }, new IPBValue[] { la_req_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { la_req_id }, la_out, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			ll_com_id = (PBLong)la_out[0];
			if((bool)(ll_com_id > (PBLong)0))
			{
				la_out = new IPBValue[] { ll_case_num };
				// The fetched comment_id is held in ll_case_num and used as com_id in the next
				// query. If it is not positive, ls_comment stays "".
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] { "select comment_id     from sr_crr_case_dets    where request_id = ", " " }, new IPBValue[] { la_req_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { la_req_id }, la_out, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
				ll_case_num = (PBLong)la_out[0];
				if((bool)(ll_case_num > (PBLong)0))
				{
					la_out = new IPBValue[] { ls_comment };
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] { "select com_txt     from sr_crr_comments    where com_id = ", " " }, new IPBValue[] { ll_case_num }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ll_case_num }, la_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					ls_comment = (PBString)la_out[0];
					if((bool)PBSystemFunctions.IsNull((PBAny)ls_comment))
					{
						ls_comment = new PBString("");
					}
					else
					{
						ls_comment = c__f_global_replace.f_global_replace(ls_comment, new PBString("\r\n"), new PBString(" "));
					}
				}
			}
		}
		else
		{
			// This branch handles every type other than "request" and "case".
			c1 = new DBCursor("__DBVARPrefix_" + "c1", new String[] { "select actv_id from sr_crr_case_active    where request_id = ", " " }, new IPBValue[] { la_req_id }, c__traveller.GetCurrentApplication().sqlca);

			PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
			// Each fetch is kept only while SQLCode is 0. The first non-zero code, such as the end
			// of the rows, ends the loop without storing that value.
			do
			{
				la_out = new IPBValue[] { ll_actv_id };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next),
					new PBDataType[] {PBDataType.Long}, la_out);
				ll_actv_id = (PBLong)la_out[0];
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
				{
					// ll_case_num starts at 0 and serves as the row counter, so ids land at array
					// positions 1..n.
					ll_case_num++;
					la_actv_id[la_actv_id.Extend((int)ll_case_num)] = ll_actv_id;
				}
			}
			while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0));
			PBSQL.Close(PBSession.CurrentSession.rtthis, c1);

			// Without any fetched rows, ls_comment is returned as "".
			if((bool)(PBSystemFunctions.UpperBound((PBAny)la_actv_id) > (PBLong)0))
			{
				// ll_case_num is reused as a 1-based index over the collected ids.
				ll_case_num = (PBLong)1;
				while((bool)(ll_case_num <= PBSystemFunctions.UpperBound((PBAny)la_actv_id)))
				{
					ll_actv_id = (PBLong)la_actv_id[ll_case_num];
					if((bool)(ll_actv_id > (PBLong)0))
					{
						ls_dummy = PBSystemFunctions.String((PBAny)ll_actv_id);
						ls_req_id = new PBString("");
						// ls_req_id is reused to hold the activity's comment text, while ls_dummy
						// holds the id as a string for binding.
						la_out = new IPBValue[] { ls_req_id };
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] { "select comment_txt     from sr_comments    where key_code = ", "    and key_class = 'L' " }, new IPBValue[] { ls_dummy }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_dummy }, la_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
						ls_req_id = (PBString)la_out[0];
						if((bool)PBSystemFunctions.IsNull((PBAny)ls_req_id))
						{
							ls_req_id = new PBString("");
						}
					}
					// Trimming after each join drops the leading space of the first piece and the
					// trailing space left by an empty piece. For example, "" with "A" gives "A",
					// then "A" with "B" gives "A B", and "A B" with "" stays "A B".
					ls_comment = PBSystemFunctions.Trim(ls_comment + new PBString(" ") + ls_req_id);
					ll_case_num++;
				}
				// The line-break replacement runs once on the joined text, and only when something
				// was gathered.
				if((bool)(ls_comment != new PBString("")))
				{
					ls_comment = c__f_global_replace.f_global_replace(ls_comment, new PBString("\r\n"), new PBString(" "));
				}
			}
		}
		// The "case" and cursor branches return here, giving "" when nothing was found.
		return ls_comment;
	}
}
