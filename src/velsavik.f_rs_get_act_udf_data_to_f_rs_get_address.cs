//------------------------------------------------------------------
// PowerBuilder .NET Generated C# file
// Compiled from velsavik.pbl
//------------------------------------------------------------------

using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

/// <summary>
/// Builds display strings from database rows through the application's shared transaction object,
/// using three global functions that do not call one another. The first walks a cursor over comment
/// rows for an action, joined to the people responsible. It joins each row into a multi-line log.
/// The second looks up a user-defined field name, trying one action-level indicator after another
/// until a query succeeds. The third reads one address row and joins its parts into a single line.
/// Every query checks its outcome through `SQLCode` on that shared transaction, so the code reads
/// it straight after each database call.
/// </summary>
[PBGroupAttribute("f_rs_get_actn_notes", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_rs_get_actn_notes : PBFunction_Object
{
	/// <summary>
	/// Returns every matching comment as text, oldest `key_time` first, or an empty string when the
	/// cursor yields no rows.
	/// </summary>
	[PBFunctionAttribute("f_rs_get_actn_notes", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static PBString f_rs_get_actn_notes(PBLong a_act_id)
	{
		PBLong li_sqlcode = PBLong.DefaultValue;
		PBString ls_act_id = PBString.DefaultValue;
		PBString ls_comments = PBString.DefaultValue;
		PBString ls_notes = PBString.DefaultValue;
		PBString ls_responsible = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given = PBString.DefaultValue;
		PBDate ld_date = PBDate.DefaultValue;
		PBTime lt_time = PBTime.DefaultValue;
		PBDateTime ldt_date = PBDateTime.DefaultValue;
		PBDateTime ldt_time = PBDateTime.DefaultValue;
		DBCursor cursor_1 = null;
		
		// Starts empty so that appending the first fetched row gives the log without a leading
		// null.
		ls_notes=new PBString("");
		// The id is turned into a string because the cursor splices its parameters between the SQL
		// fragments that follow.
		ls_act_id = PBSystemFunctions.String(a_act_id);
		// The single parameter is placed between the two fragments. It matches `key_code` and
		// keeps only rows whose `key_class` is `Y` or `A`, ordered by `key_time` ascending.
		cursor_1 = new DBCursor("__DBVARPrefix_c1", new string[]{"   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible    where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code = ", "    and (sr_comments.key_class = 'Y' or sr_comments.key_class = 'A')   order by sr_comments.key_time asc " }, new IPBValue[]{ls_act_id}, (c__traveller.GetCurrentApplication()).sqlca);
		if (cursor_1 == null)
		{
			cursor_1 = new DBCursor("__DBVARPrefix_c1", new string[]{"   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible    where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code = ", "    and (sr_comments.key_class = 'Y' or sr_comments.key_class = 'A')   order by sr_comments.key_time asc " }, new IPBValue[]{ls_act_id}, (c__traveller.GetCurrentApplication()).sqlca);
		}
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_1);
		
		// `li_sqlcode` starts at its default of zero, so the first fetch always runs. The loop
		// stops on the first nonzero code, whether that means no more rows or an error.
		while ((bool)(li_sqlcode == (PBLong)new PBInt(0)))
		{
			// Fetch fills these six slots in column order, then they are copied back into the
			// named locals. The order must match the select list and the type array.
			IPBValue[]  __outputValues = new IPBValue[6];
			__outputValues[0] = ldt_date;
			__outputValues[1] = ldt_time;
			__outputValues[2] = ls_responsible;
			__outputValues[3] = ls_comments;
			__outputValues[4] = ls_surname;
			__outputValues[5] = ls_given;
			// `key_date` and `key_time` are both fetched as DateTime. Only the date part of the
			// first and the time part of the second are used below.
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_1, new DBStatement(new DBOutputVarInfo[6]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[6]{PBDataType.DateTime,PBDataType.DateTime,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}, __outputValues);
			ldt_date = (PBDateTime)(__outputValues[0]);
			ldt_time = (PBDateTime)(__outputValues[1]);
			ls_responsible = (PBString)(__outputValues[2]);
			ls_comments = (PBString)(__outputValues[3]);
			ls_surname = (PBString)(__outputValues[4]);
			ls_given = (PBString)(__outputValues[5]);
			// Read at once, because the next database call on the shared transaction would
			// overwrite it.
			li_sqlcode = (c__traveller.GetCurrentApplication()).sqlca.SQLCode;
			// A failed fetch leaves the slots holding stale values. Skipping here stops the last
			// row from being appended twice.
			if (!(bool)(li_sqlcode != (PBLong)new PBInt(0)))
			{
				ld_date = PBSystemFunctions.Date(ldt_date);
				// `ls_act_id` is no longer needed as the id, so it is reused as scratch space for
				// the formatted date and then the time.
				ls_act_id = PBSystemFunctions.String(ld_date, new PBString("dd-mmm-yy"));
				ls_notes = (ls_notes + ls_act_id);
				lt_time = PBSystemFunctions.Time(ldt_time);
				ls_act_id = PBSystemFunctions.String(lt_time, new PBString("hh:mm AM/PM"));
				ls_notes = (ls_notes + new PBString(" @ ") + ls_act_id);
				// In PowerBuilder, joining a null string makes the whole result null. Blanking
				// each of the three text columns keeps one missing name or comment from wiping out
				// the log.
				if ((bool)(PBSystemFunctions.IsNull(ls_surname)))
				{
					ls_surname = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_given)))
				{
					ls_given = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_comments)))
				{
					ls_comments = new PBString("");
				}
				// Each entry takes two lines: the header "date @ time by given surname", then the
				// comment text. Both lines end in CRLF.
				ls_notes = (ls_notes + new PBString(" by ") + ls_given + new PBString(" ") + ls_surname + new PBString("\r\n") + ls_comments + new PBString("\r\n"));
			}
		}
		// Closed after the loop, whichever way it ended, so that the cursor is released on the
		// shared transaction.
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_1);
		return ls_notes;
	}
}
[PBGroupAttribute("f_rs_get_act_udf_data", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_rs_get_act_udf_data : PBFunction_Object
{
	/// <summary>
	/// Returns the `udf_name` of the service field that belongs to the given action, order number,
	/// field number and type. It looks first at indicator `S`, then `R`, then `F`.
	/// </summary>
	[PBFunctionAttribute("f_rs_get_act_udf_data", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static PBString f_rs_get_act_udf_data(PBLong a_action_id, PBInt a_order_no, PBInt a_udf_no, PBString a_udf_type)
	{
		PBString ls_udf_type = PBString.DefaultValue;
		PBString ls_udf_data = PBString.DefaultValue;
		PBInt li_order_no = PBInt.DefaultValue;
		PBInt li_udf_no = PBInt.DefaultValue;
		PBLong li_action_id = PBLong.DefaultValue;
		
		li_action_id = a_action_id;
		li_order_no = a_order_no;
		li_udf_no = a_udf_no;
		ls_udf_type = a_udf_type;
		
		// The output slot is seeded with the current value. A select that finds nothing returns
		// whatever is already in the slot.
		IPBValue[]  __outputValues = new IPBValue[1];
		__outputValues[0] = ls_udf_data;
		// Four parameters fill the gaps between the five SQL fragments, in the order order_no,
		// udf_no, udf_type, action_id. The same array is passed twice, once to build the statement
		// and once to bind.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select distinct sr_serv_udf.udf_name     from sr_act_udf,sr_serv_udf    where sr_act_udf.order_no = sr_serv_udf.order_no and    sr_act_udf.udf_no = sr_serv_udf.udf_no and    sr_act_udf.udf_type = sr_serv_udf.udf_type and    sr_act_udf.act_level_ind = 'S' and    sr_act_udf.order_no = ", " and    sr_act_udf.udf_no = ", " and    sr_act_udf.udf_type = ", " and    sr_act_udf.action_id = ", " "}, new IPBValue[]{li_order_no,li_udf_no,ls_udf_type,li_action_id}), new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}), new IPBValue[]{li_order_no,li_udf_no,ls_udf_type,li_action_id}, __outputValues, new PBDataType[]{PBDataType.String}, (c__traveller.GetCurrentApplication()).sqlca);
		ls_udf_data = (PBString)(__outputValues[0]);
		// Any nonzero code moves on to the next indicator, whether it means no row or an error
		// such as a singleton select matching more than one row.
		if ((bool)((c__traveller.GetCurrentApplication()).sqlca.SQLCode != (PBLong)new PBInt(0)))
		{
			
			IPBValue[]  __outputValues2 = new IPBValue[1];
			__outputValues2[0] = ls_udf_data;
			// The same query, with indicator `R`. It runs only when the `S` lookup did not
			// succeed.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select distinct sr_serv_udf.udf_name     from sr_act_udf,sr_serv_udf    where sr_act_udf.order_no = sr_serv_udf.order_no and    sr_act_udf.udf_no = sr_serv_udf.udf_no and    sr_act_udf.udf_type = sr_serv_udf.udf_type and    sr_act_udf.act_level_ind = 'R' and    sr_act_udf.order_no = ", " and    sr_act_udf.udf_no = ", " and    sr_act_udf.udf_type = ", " and    sr_act_udf.action_id = ", " "}, new IPBValue[]{li_order_no,li_udf_no,ls_udf_type,li_action_id}), new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}), new IPBValue[]{li_order_no,li_udf_no,ls_udf_type,li_action_id}, __outputValues2, new PBDataType[]{PBDataType.String}, (c__traveller.GetCurrentApplication()).sqlca);
			ls_udf_data = (PBString)(__outputValues2[0]);
			// The `F` lookup is the last attempt. Its result is returned whatever its `SQLCode`.
			if ((bool)((c__traveller.GetCurrentApplication()).sqlca.SQLCode != (PBLong)new PBInt(0)))
			{
				
				IPBValue[]  __outputValues3 = new IPBValue[1];
				__outputValues3[0] = ls_udf_data;
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select distinct sr_serv_udf.udf_name     from sr_act_udf,sr_serv_udf    where sr_act_udf.order_no = sr_serv_udf.order_no and    sr_act_udf.udf_no = sr_serv_udf.udf_no and    sr_act_udf.udf_type = sr_serv_udf.udf_type and    sr_act_udf.act_level_ind = 'F' and    sr_act_udf.order_no = ", " and    sr_act_udf.udf_no = ", " and    sr_act_udf.udf_type = ", " and    sr_act_udf.action_id = ", " "}, new IPBValue[]{li_order_no,li_udf_no,ls_udf_type,li_action_id}), new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}), new IPBValue[]{li_order_no,li_udf_no,ls_udf_type,li_action_id}, __outputValues3, new PBDataType[]{PBDataType.String}, (c__traveller.GetCurrentApplication()).sqlca);
				ls_udf_data = (PBString)(__outputValues3[0]);
			}
		}
		// The value from whichever query ran last. Callers cannot tell a failed lookup from a
		// found name except by checking `SQLCode` themselves.
		return ls_udf_data;
	}
}
[PBGroupAttribute("f_rs_get_address", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_rs_get_address : PBFunction_Object
{
	/// <summary>
	/// Returns the address as one line: house number, street name, street type, locality and
	/// postcode, joined by single spaces.
	/// </summary>
	[PBFunctionAttribute("f_rs_get_address", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static PBString f_rs_get_address(PBLong a_address_id)
	{
		PBLong li_sqlcode = PBLong.DefaultValue;
		PBLong li_address_id = PBLong.DefaultValue;
		PBString ls_address = PBString.DefaultValue;
		PBString ls_hno = PBString.DefaultValue;
		PBString ls_hnost = PBString.DefaultValue;
		PBString ls_map = PBString.DefaultValue;
		PBString ls_ref = PBString.DefaultValue;
		PBString ls_stname = PBString.DefaultValue;
		PBString ls_ttype = PBString.DefaultValue;
		PBString ls_locname = PBString.DefaultValue;
		PBString ls_pcode = PBString.DefaultValue;
		PBString ls_brack1 = PBString.DefaultValue;
		PBString ls_brack2 = PBString.DefaultValue;
		
		// Each part starts as an empty string before it is placed in the select's output slots.
		ls_address=new PBString("");
		ls_hno=new PBString("");
		ls_hnost=new PBString("");
		ls_map=new PBString("");
		ls_ref=new PBString("");
		ls_stname=new PBString("");
		ls_ttype=new PBString("");
		ls_locname=new PBString("");
		ls_pcode=new PBString("");
		
		// Slot 2 receives `street_id` in the `li_address_id` local. That value is never used in
		// the result.
		IPBValue[]  __outputValues = new IPBValue[9];
		__outputValues[0] = ls_hno;
		__outputValues[1] = ls_hnost;
		__outputValues[2] = li_address_id;
		__outputValues[3] = ls_stname;
		__outputValues[4] = ls_ttype;
		__outputValues[5] = ls_locname;
		__outputValues[6] = ls_pcode;
		__outputValues[7] = ls_map;
		__outputValues[8] = ls_ref;
		// A singleton select keyed on `address_id`. The nine data types must stay in step with the
		// nine columns and slots.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select house_number,house_no_suffix,street_id,street_name,   type_name,locality_name,postcode,melway_map,melway_ref     from sr_new_address    where address_id = ", " "}, new IPBValue[]{a_address_id}), new DBOutputVarInfo[9]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), new IPBValue[]{a_address_id}, __outputValues, new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.Int,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}, (c__traveller.GetCurrentApplication()).sqlca);
		ls_hno = (PBString)(__outputValues[0]);
		ls_hnost = (PBString)(__outputValues[1]);
		li_address_id = (PBLong)(__outputValues[2]);
		ls_stname = (PBString)(__outputValues[3]);
		ls_ttype = (PBString)(__outputValues[4]);
		ls_locname = (PBString)(__outputValues[5]);
		ls_pcode = (PBString)(__outputValues[6]);
		ls_map = (PBString)(__outputValues[7]);
		ls_ref = (PBString)(__outputValues[8]);
		li_sqlcode = (c__traveller.GetCurrentApplication()).sqlca.SQLCode;
		// Nulls are blanked so that the joining below cannot turn into null. A missing part shows
		// up as an extra space instead.
		if ((bool)(PBSystemFunctions.IsNull(ls_hno)))
		{
			ls_hno = new PBString("");
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_hnost)))
		{
			ls_hnost = new PBString("");
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_map)))
		{
			ls_map = new PBString("");
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_ref)))
		{
			ls_ref = new PBString("");
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_stname)))
		{
			ls_stname = new PBString("");
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_ttype)))
		{
			ls_ttype = new PBString("");
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_locname)))
		{
			ls_locname = new PBString("");
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_pcode)))
		{
			ls_pcode = new PBString("");
		}
		// With no suffix, the bare house number is used. For example, `hno` "12" and an empty
		// `hnost` give "12".
		if ((bool)(ls_hnost == new PBString("")))
		{
			ls_hnost = ls_hno;
		}
		if ((bool)(ls_map == new PBString("") & ls_ref == new PBString("")))
		{
			ls_brack1 = new PBString("");
			ls_brack2 = new PBString("");
		}
		else
		{
			ls_brack1 = new PBString(" (");
			ls_brack2 = new PBString(")");
		}
		// Each part is trimmed before the spaces are added. For example, "12A ", "High", "St",
		// "Northcote", "3070" give "12A High St Northcote 3070". An empty part leaves two spaces
		// in a row.
		ls_address = (PBSystemFunctions.Trim(ls_hnost) + new PBString(" ") + PBSystemFunctions.Trim(ls_stname) + new PBString(" ") + PBSystemFunctions.Trim(ls_ttype) + new PBString(" ") + PBSystemFunctions.Trim(ls_locname) + new PBString(" ") + PBSystemFunctions.Trim(ls_pcode));
		return ls_address;
	}
}
