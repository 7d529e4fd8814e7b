/*
 * Builds text values from database rows for callers elsewhere in the application. One function
 * joins a key's user-defined field values into a "name=value, name=value" list. Two others
 * concatenate ordered text parts: help text with its document name, and request instruction text.
 * One reads a configuration value and stores the given default when no row is found. Each uses the
 * application's shared transaction, and the field-list function also opens a second connection
 * with the same settings for its inner lookups.
 */
using System;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_get_gen_udf", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_get_gen_udf : PBFunction_Object
{
	#region "PowerBuilder Functions"
	/// <summary>
	/// Returns the active fields of class a_type, in order_no order, as name=value pairs for key
	/// a_id. A field with no stored value, or a null one, shows as empty, so fields A (value x) and
	/// B (no row) give "A=x, B=".
	/// </summary>
	[PBFunction("f_rs_get_gen_udf", PBModifier.None, PBFunctionType.GlobalFunction)]
	public static PBString f_rs_get_gen_udf(PBString a_type, PBLong a_id)
	{
		#region "Initialize Local Variables"
		PBLong l_count = PBLong.DefaultValue;
		PBLong l_udf_no = PBLong.DefaultValue;
		PBLong l_order_no = PBLong.DefaultValue;
		PBString l_string = PBString.DefaultValue;
		PBString l_udf_name = PBString.DefaultValue;
		PBString l_udf_type = PBString.DefaultValue;
		PBString l_data_value = PBString.DefaultValue;
		PBTransaction l_sqlca = null;
		DBCursor c1 = null;
		IPBValue[] l_fetch;
		IPBValue[] l_out;
		#endregion

		#region "Function Body"
		// The inner select runs on this separate transaction so that its SQLCode, which is 100
		// when a field has no value, does not overwrite the application transaction's code that
		// the cursor loop tests. On the shared transaction a single missing value would end the
		// loop early.
		l_sqlca = (PBTransaction)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(PBTransaction));
		l_sqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		l_sqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		l_sqlca.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
		l_sqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		PBSQL.Start(PBSession.CurrentSession.rtthis, l_sqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);
		l_count = 0;
		// The cursor runs on the application transaction, and its SQLCode after each fetch both
		// admits the row and ends the loop at the first nonzero code.
		c1 = new DBCursor("__DBVARPrefix_c1", new string[] {"select udf_no,udf_name,udf_type,order_no from sr_gen_udf where class_code = ", " and active_ind = 'Y' order by order_no asc "}, new IPBValue[] { a_type }, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
		do
		{
			l_fetch = new IPBValue[] { l_udf_no, l_udf_name, l_udf_type, l_order_no };
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long }, l_fetch);
			l_udf_no = (PBLong)l_fetch[0];
			l_udf_name = (PBString)l_fetch[1];
			l_udf_type = (PBString)l_fetch[2];
			l_order_no = (PBLong)l_fetch[3];
			// The fetch targets are reassigned even after the final failed fetch, so only a zero
			// code lets them be used.
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
			{
				l_count = l_count + 1;
				// The output slot is seeded from this reset value rather than from the previous
				// field's value.
				l_data_value = "";
				l_out = new IPBValue[] { l_data_value };
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select data_value     from sr_data_udf    where key_id = ", "    and class_code = ", "    and udf_no = ", "    and udf_type = ", "    and order_no = ", " " }, new IPBValue[] { a_id, a_type, l_udf_no, l_udf_type, l_order_no }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { a_id, a_type, l_udf_no, l_udf_type, l_order_no }, l_out, new PBDataType[] { PBDataType.String }, l_sqlca);
				l_data_value = (PBString)l_out[0];
				if (PBSystemFunctions.IsNull(l_data_value))
				{
					l_data_value = "";
				}
				// The first pair gets no leading separator, and every later pair is prefixed with
				// ", ".
				if ((l_string == ""))
				{
					l_string = l_string + l_udf_name + "=" + l_data_value;
				}
				else
				{
					l_string = l_string + ", " + l_udf_name + "=" + l_data_value;
				}
			}
		} while ((c__traveller.GetCurrentApplication().sqlca.SQLCode == 0));
		// The cursor is closed first, then the extra transaction is disconnected and destroyed,
		// which releases the second connection opened at the start.
		PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
		PBSQL.Stop(PBSession.CurrentSession.rtthis, l_sqlca);
		((IPBSession)PBSession.CurrentSession).DestroyObject(l_sqlca);
		return l_string;
		#endregion
	}
	#endregion

}

[PBGroup("f_rs_get_help_text", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_get_help_text : PBFunction_Object
{
	#region "PowerBuilder Functions"
	/// <summary>
	/// Joins the help-text parts for a service and request in part_no order and returns them with a
	/// document name in a result structure. When no rows match, the help text stays empty.
	/// </summary>
	[PBFunction("f_rs_get_help_text", PBModifier.None, PBFunctionType.GlobalFunction)]
	public static c__st_rs_help_ret f_rs_get_help_text(PBString a_service, PBString a_request, PBString a_function)
	{
		#region "Initialize Local Variables"
		PBString l_help_text = PBString.DefaultValue;
		PBString l_doc_name = PBString.DefaultValue;
		PBString l_part_text = PBString.DefaultValue;
		PBLong l_sqlcode = PBLong.DefaultValue;
		c__st_rs_help_ret l_ret = (c__st_rs_help_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_help_ret));
		DBCursor c2 = null;
		DBCursor c1 = null;
		IPBValue[] l_fetch;
		#endregion

		#region "Function Body"
		l_help_text = "";
		// "ALL" or an empty function code selects the rows stored for all functions. Any other
		// code matches only rows with exactly that code, and there is no fallback to the generic
		// rows.
		if (((a_function == "ALL") || (a_function == "")))
		{
			c2 = new DBCursor("__DBVARPrefix_c2", new string[] {"   select part_text,doc_name    from sr_help_texts    where service_code = ", "    and request_code = ", "    and (function_code = 'ALL' or function_code = '')   order by service_code,request_code,function_code,part_no asc "}, new IPBValue[] { a_service, a_request }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, c2);
			// l_sqlcode starts at its default of zero, so the first fetch always runs. The first
			// nonzero code, whether end of rows or an error, exits before the failed fetch's
			// values are appended.
			while (l_sqlcode == 0)
			{
				l_fetch = new IPBValue[] { l_part_text, l_doc_name };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, c2, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String }, l_fetch);
				l_part_text = (PBString)l_fetch[0];
				l_doc_name = (PBString)l_fetch[1];
				l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((l_sqlcode != 0))
				{
					break;
				}
				l_help_text = l_help_text + l_part_text;
			}
			PBSQL.Close(PBSession.CurrentSession.rtthis, c2);
		}
		else
		{
			c1 = new DBCursor("__DBVARPrefix_c1", new string[] {"   select part_text,doc_name    from sr_help_texts    where service_code = ", "    and request_code = ", "    and function_code = ", "    order by service_code,request_code,function_code,part_no asc "}, new IPBValue[] { a_service, a_request, a_function }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
			while (l_sqlcode == 0)
			{
				l_fetch = new IPBValue[] { l_part_text, l_doc_name };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String }, l_fetch);
				l_part_text = (PBString)l_fetch[0];
				l_doc_name = (PBString)l_fetch[1];
				l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((l_sqlcode != 0))
				{
					break;
				}
				l_help_text = l_help_text + l_part_text;
			}
			PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
		}
		l_ret.s_help_text = l_help_text;
		// The document name is whatever the fetch loop last left in l_doc_name, not a value joined
		// across rows.
		l_ret.s_doc_name = l_doc_name;
		return l_ret;
		#endregion
	}
	#endregion

}

[PBGroup("f_rs_get_ini_value", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_get_ini_value : PBFunction_Object
{
	#region "PowerBuilder Functions"
	/// <summary>
	/// Looks up a configuration value by group and name without regard to case. When none is stored
	/// it returns a_default and saves it so later calls find it, and a null result becomes an empty
	/// string.
	/// </summary>
	[PBFunction("f_rs_get_ini_value", PBModifier.None, PBFunctionType.GlobalFunction)]
	public static PBString f_rs_get_ini_value(PBString a_group, PBString a_name, PBString a_default)
	{
		#region "Initialize Local Variables"
		PBLong l_sqlcode = PBLong.DefaultValue;
		PBString l_ini_data = PBString.DefaultValue;
		PBString l_group_l = PBString.DefaultValue;
		PBString l_name_l = PBString.DefaultValue;
		PBString l_default_l = PBString.DefaultValue;
		IPBValue[] l_out;
		#endregion

		#region "Function Body"
		// Keys are uppercased and compared with uppercased columns, so "Print"/"copies" finds a
		// row stored as "PRINT"/"COPIES", and an inserted row is stored in upper case.
		l_group_l = PBSystemFunctions.Upper(a_group);
		l_name_l = PBSystemFunctions.Upper(a_name);
		l_default_l = a_default;
		l_out = new IPBValue[] { l_ini_data };
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select ini_data     from sr_merit_ini    WHERE Upper (ini_group)= ", "    and Upper (ini_name)= ", " " }, new IPBValue[] { l_group_l, l_name_l }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { l_group_l, l_name_l }, l_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		l_ini_data = (PBString)l_out[0];
		l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// Any nonzero code, not only a missing row, takes the default and attempts the insert.
		if ((l_sqlcode != 0))
		{
			l_ini_data = l_default_l;
			// AutoCommit is turned off for the insert and the explicit commit, then set to true
			// afterwards whatever its earlier value was.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
			PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_merit_ini    (ini_group,   ini_name,   ini_data)   VALUES (", ",   ", ",   ", ")" }, new IPBValue[] { l_group_l, l_name_l, l_ini_data }), new IPBValue[] { l_group_l, l_name_l, l_ini_data }, c__traveller.GetCurrentApplication().sqlca);
			l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
		}
		// Covers a null default as well as a null stored value.
		if (PBSystemFunctions.IsNull(l_ini_data))
		{
			l_ini_data = "";
		}
		return l_ini_data;
		#endregion
	}
	#endregion

}

[PBGroup("f_rs_get_inst_text", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_get_inst_text : PBFunction_Object
{
	#region "PowerBuilder Functions"
	/// <summary>
	/// Joins the instruction text parts for request a_req_id in part_no order. Null parts count as
	/// empty, and a request with no parts gives an empty string.
	/// </summary>
	[PBFunction("f_rs_get_inst_text", PBModifier.None, PBFunctionType.GlobalFunction)]
	public static PBString f_rs_get_inst_text(PBLong a_req_id)
	{
		#region "Initialize Local Variables"
		PBString l_part_text = PBString.DefaultValue;
		PBString l_instruction_text = PBString.DefaultValue;
		PBLong l_sqlcode = PBLong.DefaultValue;
		DBCursor c1 = null;
		IPBValue[] l_fetch;
		#endregion

		#region "Function Body"
		l_instruction_text = "";
		c1 = new DBCursor("__DBVARPrefix_c1", new string[] { "   select part_text    from sr_req_inst_texts    where request_id = ", "    order by request_id,part_no asc " }, new IPBValue[] { a_req_id }, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
		// l_sqlcode starts at zero, so the loop is entered, and it stops at the first nonzero
		// fetch code, whether end of rows or an error.
		while (l_sqlcode == 0)
		{
			l_fetch = new IPBValue[] { l_part_text };
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String }, l_fetch);
			l_part_text = (PBString)l_fetch[0];
			l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((l_sqlcode != 0))
			{
				break;
			}
			// Replacing null with an empty string keeps one null part from turning the whole
			// joined text null.
			if (PBSystemFunctions.IsNull(l_part_text))
			{
				l_part_text = "";
			}
			l_instruction_text = l_instruction_text + l_part_text;
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
		return l_instruction_text;
		#endregion
	}
	#endregion

}
