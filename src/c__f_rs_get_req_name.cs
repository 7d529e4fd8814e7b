/*
 * Builds a display string for a request's contact person. It selects name and phone fields from
 * sr_new_name by name_id and blanks everything if that select sets a nonzero SQLCode. On success
 * it may take phone numbers from f_rs_get_old_name's result when that result's s_return is "Y".
 * Nulls are then turned into empty strings, one phone is chosen, and the parts are joined as
 * "surname, given names title" with an optional phone suffix.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_get_req_name", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_req_name: PBFunction_Object
{
	#region Function f_rs_get_req_name

	[PBFunction("f_rs_get_req_name", PBModifier.Public, PBFunctionType.Function)]
	public static PBString f_rs_get_req_name(PBLong a_name_id, PBLong a_req_id)
	{
		#region Locals

		PBLong ll_sqlcode = new PBLong();
		PBLong v_name_id = new PBLong();
		PBLong v_req_id = new PBLong();
		PBString requestname = new PBString();
		PBString surname = new PBString();
		PBString given_names = new PBString();
		PBString pre_title = new PBString();
		PBString initials = new PBString();
		PBString phone = new PBString();
		PBString work_phone = new PBString();
		PBString mobile_no = new PBString();
		PBString new_name = new PBString();
		PBString new_name_yn = new PBString();

		#endregion

		c__st_rs_chk_name r_lst_old_name =  (c__st_rs_chk_name)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_chk_name));

		v_name_id = a_name_id;
		v_req_id = a_req_id;
				{

				// The order here must match the select's column order, because Select fills this
				// array and each local is read back from it by position afterwards.
				Sybase.PowerBuilder.IPBValue[] values = new Sybase.PowerBuilder.IPBValue[] 
				{ 
					surname, given_names, pre_title, initials, phone, work_phone, mobile_no
				};
				nint thisPtr__sqlc_af_rs_get_req_name_1 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBStatement _sqlc_af_rs_get_req_name_1_Statement
					= new Sybase.PowerBuilder.DB.DBStatement(new string[] {
"select surname,given_names,pref_title,initials,telephone,work_phone,mobile_no     from sr_new_name    WHERE name_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] {
						v_name_id}
				);
				_sqlc_af_rs_get_req_name_1_Statement = new Sybase.PowerBuilder.DB.DBStatement(_sqlc_af_rs_get_req_name_1_Statement, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				});
				Sybase.PowerBuilder.IPBValue[] variables = new Sybase.PowerBuilder.IPBValue[] 
				{ 
					v_name_id
				};
				Sybase.PowerBuilder.PBDataType[] outputTypes = new Sybase.PowerBuilder.PBDataType[] { 
					Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String};
				Sybase.PowerBuilder.DB.PBSQL.Select(thisPtr__sqlc_af_rs_get_req_name_1, _sqlc_af_rs_get_req_name_1_Statement, variables, values, outputTypes, c__traveller.GetCurrentApplication().sqlca);

				surname = (PBString)values[0];
				given_names = (PBString)values[1];
				pre_title = (PBString)values[2];
				initials = (PBString)values[3];
				phone = (PBString)values[4];
				work_phone = (PBString)values[5];
				mobile_no = (PBString)values[6];

				// SQLCode is read straight after the select so the branch below tests this
				// statement's outcome. Any nonzero value, whether no row or an error, takes the
				// blanking path.
				ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			}
			if ((bool) (ll_sqlcode != new PBLong(0)))
		{
			// With every part blanked, the name building below ends with Trim(" "), so the
			// function returns an empty string.
			requestname = new PBString("");
			surname = new PBString("");
			given_names = new PBString("");
			mobile_no = new PBString("");
			work_phone = new PBString("");
			phone = new PBString("");
			initials = new PBString("");
			pre_title = new PBString("");
		}
		else
		{
			// This is reached only after a successful select. The structure's s_return decides
			// whether its phone, work and mobile numbers replace the ones just read, while the
			// name fields always come from sr_new_name.
			r_lst_old_name = PBSystemFunctions.PBClone(c__f_rs_get_old_name.f_rs_get_old_name(v_name_id, v_req_id));
			new_name_yn = r_lst_old_name.s_return;
			if ((bool) (new_name_yn == new PBString("Y")))
			{
				phone = r_lst_old_name.s_phone;
				work_phone = r_lst_old_name.s_work;
				mobile_no = r_lst_old_name.s_mobile;
			}
		}
		// Nulls are normalised to empty strings because a null in a PowerBuilder string
		// concatenation makes the whole result null, and the empty-string comparisons below would
		// not match it.
		if ((bool) (PBSystemFunctions.IsNull(surname)))
		{
			surname = new PBString("");
		}
		if ((bool) (PBSystemFunctions.IsNull(given_names)))
		{
			given_names = new PBString("");
		}
		if ((bool) (PBSystemFunctions.IsNull(pre_title)))
		{
			pre_title = new PBString("");
		}
		if ((bool) (PBSystemFunctions.IsNull(initials)))
		{
			initials = new PBString("");
		}
		if ((bool) (PBSystemFunctions.IsNull(phone)))
		{
			phone = new PBString("");
		}
		if ((bool) (PBSystemFunctions.IsNull(work_phone)))
		{
			work_phone = new PBString("");
		}
		if ((bool) (PBSystemFunctions.IsNull(mobile_no)))
		{
			mobile_no = new PBString("");
		}
		// One number is chosen by priority: phone first, then work phone, then mobile. If all
		// three are empty, new_name stays empty and no phone suffix is added.
		new_name = new PBString("");
		if ((bool) (phone != new PBString("")))
		{
			new_name = phone;
		}
		else
		{
			if ((bool) (work_phone != new PBString("")))
			{
				new_name = work_phone;
			}
			else
			{
				new_name = mobile_no;
			}
		}
		if ((bool) (new_name == new PBString("")))
		{
			// Given names take precedence over initials after the comma. Trimming each step means
			// an empty title leaves no trailing space, so surname "Smith", given names "John" and
			// title "" give "Smith, John".
			requestname = PBSystemFunctions.Trim(surname);
			if ((bool) (given_names != new PBString("")))
			{
				requestname = PBSystemFunctions.Trim(requestname + new PBString(", ") + given_names);
				requestname = PBSystemFunctions.Trim(requestname + new PBString(" ") + pre_title);
			}
			else
			{
				if ((bool) (initials != new PBString("")))
				{
					requestname = PBSystemFunctions.Trim(requestname + new PBString(", ") + initials);
					requestname = PBSystemFunctions.Trim(requestname + new PBString(" ") + pre_title);
				}
				else
				{
					requestname = PBSystemFunctions.Trim(requestname + new PBString(" ") + pre_title);
				}
			}
		}
		else
		{
			// This uses the same name layout as the branch above, then appends two spaces, "Phone"
			// and the chosen number, for example "Smith, John Mr  Phone 555 1234".
			requestname = PBSystemFunctions.Trim(surname);
			if ((bool) (given_names != new PBString("")))
			{
				requestname = PBSystemFunctions.Trim(requestname + new PBString(", ") + given_names);
				requestname = PBSystemFunctions.Trim(requestname + new PBString(" ") + pre_title);
			}
			else
			{
				if ((bool) (initials != new PBString("")))
				{
					requestname = PBSystemFunctions.Trim(requestname + new PBString(", ") + initials);
					requestname = PBSystemFunctions.Trim(requestname + new PBString(" ") + pre_title);
				}
				else
				{
					requestname = PBSystemFunctions.Trim(requestname + new PBString(" ") + pre_title);
				}
			}
			requestname = PBSystemFunctions.Trim(requestname + new PBString("  Phone ") + new_name);
		}
		return requestname;
	}

	# endregion
}
