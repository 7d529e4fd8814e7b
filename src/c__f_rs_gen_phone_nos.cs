/*
 * Gathers mobile numbers from sr_new_name, either for one name or for every name linked to a
 * request. A nonzero a_name_id needs one lookup. A zero a_name_id opens a cursor over
 * sr_req_names, buffers all name ids, closes the cursor, and then looks each id up in turn.
 * s_array receives only the non-empty numbers, and s_narray receives the buffered ids, which stay
 * empty on the single-name path.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Resources;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
[PBGroup("f_rs_gen_phone_nos", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl")]
public class c__f_rs_gen_phone_nos : PBFunction_Object
{
	[PBFunction("f_rs_gen_phone_nos", PBModifier.None, PBFunctionType.GlobalFunction)]
	public static c__st_rs_code_ret f_rs_gen_phone_nos(PBLong a_req_id, PBLong a_name_id)
	{
		PBLong ll_sqlcode = new PBLong();
		PBLong ll_req_id = new PBLong();
		PBLong ll_name_id = new PBLong();
		PBLong ll_count = new PBLong();
		PBLong ll_upper = new PBLong();
		PBUnboundedLongArray ll_name_ids = new PBUnboundedLongArray();
		PBLong ll_cur_name_id = new PBLong();
		PBLong ll_phone_count = new PBLong();
		PBString ls_mobile = new PBString();
		PBUnboundedStringArray ls_mobiles = new PBUnboundedStringArray();
		c__st_rs_code_ret lstr_ret = (c__st_rs_code_ret)(((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret)));
		DBCursor lc_names = null;
		ll_req_id = a_req_id;
		ll_name_id = a_name_id;
		// On this path a_req_id is not used and ll_name_ids stays empty.
		if ((bool)((ll_name_id != new PBInt(0))))
			{
				IPBValue[] lv_mobile_out = {ls_mobile};
				nint ll_name_handle=PBSession.CurrentSession.rtthis;
								string[] ls_name_sql={"select mobile_no     from sr_new_name    where name_id = "," "};
				IPBValue[] lv_name_args = new IPBValue[]{ll_name_id};
				DBStatement lst_name = new DBStatement(ls_name_sql,lv_name_args);
				DBOutputVarInfo[] lv_name_info = {new DBOutputVarInfo(false)};
				DBStatement lst_name_select = new DBStatement(lst_name,lv_name_info);
				lv_name_args = new IPBValue[]{ll_name_id};
				PBSQL.Select(ll_name_handle,lst_name_select,lv_name_args,lv_mobile_out,
					new PBDataType[] {PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
				ls_mobile = (PBString)(lv_mobile_out[0])

				;
				// A null or empty number adds nothing, so s_array can come back empty.
				if (!(bool)((PBSystemFunctions.IsNull(ls_mobile) | (ls_mobile == new PBString("")))))
					{
						((PBArray)ls_mobiles)[ls_mobiles.Extend((int)new PBInt(1))] = 
							ls_mobile;
					}
			}
		else
			{
				string ls_cursor_name="__DBVARPrefix_c1";
				string[] ls_cursor_sql = new string[]{"   select name_id    from sr_req_names    where request_id = "," "};
				IPBValue[] lv_cursor_args = new IPBValue[]{ll_req_id};
				lc_names = new DBCursor(ls_cursor_name,ls_cursor_sql,lv_cursor_args,c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, lc_names);
				ll_count = new PBInt(0);
				ll_sqlcode = new PBInt(0);
				// The loop runs only while SQLCode is 0. Any nonzero code, whether end of rows or
				// an error, stops it, and the value from that last fetch is not stored.
				while ((bool)((ll_sqlcode == new PBInt(0))))
					{
						IPBValue[] lv_fetch_out = {ll_cur_name_id};
						nint ll_fetch_handle=PBSession.CurrentSession.rtthis;
								DBOutputVarInfo[] lv_fetch_info={new DBOutputVarInfo(false)};
						DBStatement lst_fetch = new DBStatement(lv_fetch_info,DBFetchDirection.Next);
						PBSQL.Fetch(ll_fetch_handle,lc_names,lst_fetch,new PBDataType[] {PBDataType.Long}
							,lv_fetch_out);
						ll_cur_name_id = (PBLong)(lv_fetch_out[0])

						;
						ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
						if ((bool)((ll_sqlcode == new PBInt(0))))
							{
								// Each stored id extends the array to ll_count, so ids land at
								// indexes 1, 2, 3 in fetch order.
								ll_count += new PBInt(1);
								((PBArray)ll_name_ids)[ll_name_ids.Extend((int)ll_count)] = 
									ll_cur_name_id;
							}
					}
				// The cursor is closed before any per-name select runs, because the ids are
				// already held in ll_name_ids.
				PBSQL.Close(PBSession.CurrentSession.rtthis, lc_names);
				ll_upper = PBSystemFunctions.UpperBound(ll_name_ids);
				ll_count = new PBInt(0);
				ll_phone_count = new PBInt(0);
				// With ids 10, 11 and 12 whose mobiles are "A", empty and "B", ll_phone_count ends
				// at 2 and ls_mobiles holds "A" and "B". Its indexes therefore need not match
				// those of ll_name_ids.
				while ((bool)((ll_count < ll_upper)))
					{
						ll_count += new PBInt(1);
						ll_cur_name_id = (PBLong)(((PBArray)ll_name_ids)[ll_count]);
						// The reset keeps the previous name's number from carrying into the output
						// slot for this lookup.
						ls_mobile = new PBString("");
						IPBValue[] lv_each_out = {ls_mobile};
						nint ll_each_handle=PBSession.CurrentSession.rtthis;
								string[] ls_each_sql={"select mobile_no     from sr_new_name    where name_id = "," "};
						IPBValue[] lv_each_args = new IPBValue[]{ll_cur_name_id};
						DBStatement lst_each = new DBStatement(ls_each_sql,lv_each_args);
						DBOutputVarInfo[] lv_each_info = {new DBOutputVarInfo(false)};
						DBStatement lst_each_select = new DBStatement(lst_each,lv_each_info);
						lv_each_args = new IPBValue[]{ll_cur_name_id};
						PBSQL.Select(ll_each_handle,lst_each_select,lv_each_args,lv_each_out,new PBDataType[] {PBDataType.String},
							c__traveller.GetCurrentApplication().sqlca);
						ls_mobile = (PBString)(lv_each_out[0])

						;
						if (!(bool)((PBSystemFunctions.IsNull(ls_mobile) | (ls_mobile == new PBString("")))))
							{
								ll_phone_count += new PBInt(1);
								((PBArray)ls_mobiles)[ls_mobiles.Extend((int)ll_phone_count)] = 
									ls_mobile;
							}
					}
			}
		// Both arrays are copied into the structure only after every branch has finished filling
		// them.
		lstr_ret.s_array.AssignFrom(ls_mobiles);
		lstr_ret.s_narray.AssignFrom(ll_name_ids);
		return lstr_ret;
	}

	public c__f_rs_gen_phone_nos()
	{
		return;
	}

}
