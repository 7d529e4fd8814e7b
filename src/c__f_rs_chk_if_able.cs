/*
 * Looks up the rights row in sr_sys_funct_data for a security group, system and function, and
 * creates an all-'N' row and commits it when the select does not succeed. Null or empty indicators
 * are replaced with 'N', except for two WORKBENCH/WORK7 operations whose missing flag defaults to
 * 'Y'. The resolved flags and the caller's arguments are copied into a c__st_rs_set_ret structure.
 * That structure goes to the per-system checker chosen by the system code, and the checker's
 * boolean is returned; unknown systems give false.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_chk_if_able", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_chk_if_able : PBFunction_Object
{
	[PBFunction("f_rs_chk_if_able", PBModifier.Local, PBFunctionType.Function)]
	public static PBBoolean f_rs_chk_if_able(PBString a_system, PBString a_type, PBString a_op, PBString a_group)
	{
		// default assignments
		c__st_rs_set_ret rs_set = (c__st_rs_set_ret)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_set_ret));
		PBBoolean lb_ret = PBBoolean.DefaultValue;
		PBString ls_group = PBString.DefaultValue;
		PBString ls_sys = PBString.DefaultValue;
		PBString ls_funct = PBString.DefaultValue;
		PBString ls_op = PBString.DefaultValue;
		PBString ls_avail = PBString.DefaultValue;
		PBString ls_add = PBString.DefaultValue;
		PBString ls_modify = PBString.DefaultValue;
		PBString ls_delete = PBString.DefaultValue;
		PBString ls_other1 = PBString.DefaultValue;
		PBString ls_other2 = PBString.DefaultValue;
		PBString ls_other3 = PBString.DefaultValue;
		PBString ls_other4 = PBString.DefaultValue;
		PBString ls_other5 = PBString.DefaultValue;
		PBString ls_gen_code = PBString.DefaultValue;

		var rtThis = PBSession.CurrentSession.rtthis;

		// string buffer for building SQL
		string[] sbSQL;

		// values and indicators
		IPBValue[] varList;
		IPBValue[] indList;

		// binding information
		PBDataType[] dtList;

		// parameters to bind to SQL
		IPBValue[] bindParameterList;

		// output info
		DBOutputVarInfo[] outInfoList;

		// statement that operates on the result set
		DBStatement dbStatement;

		//  ~DLS===
		//  Description  : Check for rights - to see if control should be enabled - or not.
		//			  : - if options no found - allocate it to security group and default to N
		// ~ENDDLS =====

		lb_ret = new PBBoolean(false);

		// The lookup keys only on group, system and function; the operation code is used later for
		// the other4/other5 defaults and is carried in rs_set.s_op.
		ls_group = a_group;
		ls_sys = a_system;
		ls_funct = a_type;
		ls_op = a_op;

		// SQL setup

		sbSQL = new string[4];
		// Fragments and bind values alternate: fragment 0, group, fragment 1, system, fragment 2,
		// function, fragment 3.
		sbSQL[0] = "select avail_ind,add_ind,modify_ind,delete_ind,other1_ind,other2_ind,other3_ind," + "   other4_ind,other5_ind,gen_code " + "    from sr_sys_funct_data  " + "  where security_group = ";
		sbSQL[1] = "    and sys_code = ";
		sbSQL[2] = "    and function_code = ";
		sbSQL[3] = " ";
		bindParameterList = new IPBValue[3];
		bindParameterList[0] = ls_group;
		bindParameterList[1] = ls_sys;
		bindParameterList[2] = ls_funct;
		dbStatement = new DBStatement(sbSQL, bindParameterList);

		// One output descriptor for each selected column, from avail_ind through gen_code, in
		// select order.
		outInfoList = new DBOutputVarInfo[10];
		outInfoList[0] = new DBOutputVarInfo(false);
		outInfoList[1] = new DBOutputVarInfo(false);
		outInfoList[2] = new DBOutputVarInfo(false);
		outInfoList[3] = new DBOutputVarInfo(false);
		outInfoList[4] = new DBOutputVarInfo(false);
		outInfoList[5] = new DBOutputVarInfo(false);
		outInfoList[6] = new DBOutputVarInfo(false);
		outInfoList[7] = new DBOutputVarInfo(false);
		outInfoList[8] = new DBOutputVarInfo(false);
		outInfoList[9] = new DBOutputVarInfo(false);
		dbStatement = new DBStatement(dbStatement, outInfoList);

		// bind parameters
		bindParameterList = new IPBValue[3];
		bindParameterList[0] = ls_group;
		bindParameterList[1] = ls_sys;
		bindParameterList[2] = ls_funct;

		// values and indicators
		varList = bindParameterList;
		// Output slots filled by the select, in column order; the values are read back from these
		// slots after the call, so each position must stay matched to its column.
		indList = new IPBValue[10];
		indList[0] = ls_avail;
		indList[1] = ls_add;
		indList[2] = ls_modify;
		indList[3] = ls_delete;
		indList[4] = ls_other1;
		indList[5] = ls_other2;
		indList[6] = ls_other3;
		indList[7] = ls_other4;
		indList[8] = ls_other5;
		indList[9] = ls_gen_code;

		// binding information
		dtList = new PBDataType[10];
		dtList[0] = PBDataType.String;
		dtList[1] = PBDataType.String;
		dtList[2] = PBDataType.String;
		dtList[3] = PBDataType.String;
		dtList[4] = PBDataType.String;
		dtList[5] = PBDataType.String;
		dtList[6] = PBDataType.String;
		dtList[7] = PBDataType.String;
		dtList[8] = PBDataType.String;
		dtList[9] = PBDataType.String;

		// Runs against the application's sqlca, whose SQLCode decides below whether the row
		// exists.
		PBSQL.Select(rtThis, dbStatement, varList, indList, dtList, c__traveller.GetCurrentApplication().sqlca);

		ls_avail = (PBString)indList[0];
		ls_add = (PBString)indList[1];
		ls_modify = (PBString)indList[2];
		ls_delete = (PBString)indList[3];
		ls_other1 = (PBString)indList[4];
		ls_other2 = (PBString)indList[5];
		ls_other3 = (PBString)indList[6];
		ls_other4 = (PBString)indList[7];
		ls_other5 = (PBString)indList[8];
		ls_gen_code = (PBString)indList[9];

		//if not found - then create it
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)))
		{
			// SQL setup
			sbSQL = new string[4];
			// Any nonzero SQLCode, 100 for no row as well as an error, leads here and inserts a
			// row for the group, system and function with order_no 1, all nine indicators 'N' and
			// an empty gen_code.
			sbSQL[0] = "insert into sr_sys_funct_data  " + "  (security_group, " + "  sys_code, " + "  function_code, " + "  order_no, " + "  avail_ind, " + "  add_ind, " + "  modify_ind, " + "  delete_ind, " + "  other1_ind, " + "  other2_ind, " + "  other3_ind, " + "  other4_ind, " + "  other5_ind, " + "  gen_code) " + "  values (";
			sbSQL[1] = ",   ";
			sbSQL[2] = ",   ";
			sbSQL[3] = ",   1,   'N',   'N',   'N',   'N',   'N',   'N',   'N',   'N',   'N',   '')";
			bindParameterList = new IPBValue[3];
			bindParameterList[0] = ls_group;
			bindParameterList[1] = ls_sys;
			bindParameterList[2] = ls_funct;
			dbStatement = new DBStatement(sbSQL, bindParameterList);

			// bind parameters
			bindParameterList = new IPBValue[3];
			bindParameterList[0] = ls_group;
			bindParameterList[1] = ls_sys;
			bindParameterList[2] = ls_funct;

			PBSQL.Insert(rtThis, dbStatement, bindParameterList, c__traveller.GetCurrentApplication().sqlca);

			// Committing at once makes the new row visible to later calls, so they find it instead
			// of inserting again.
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

			// Mirror the inserted defaults locally so the normalising and dispatch below run
			// without reading the row back.
			ls_avail = "N";
			ls_add = "N";
			ls_modify = "N";
			ls_delete = "N";
			ls_other1 = "N";
			ls_other2 = "N";
			ls_other3 = "N";
			ls_other4 = "N";
			ls_other5 = "N";
			ls_gen_code = "";
		}

		// check to see if user has access rights set or not
		if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_avail)) | ls_avail == new PBString("")))
		{
			// A null or empty indicator counts as no right; the same rule is applied to each flag
			// through other3.
			ls_avail = "N";
		}

		rs_set.s_avail_ind = ls_avail;
		if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_add)) | ls_add == new PBString("")))
		{
			ls_add = "N";
		}

		rs_set.s_add_ind = ls_add;
		if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_modify)) | ls_modify == new PBString("")))
		{
			ls_modify = "N";
		}

		rs_set.s_modify_ind = ls_modify;
		if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_delete)) | ls_delete == new PBString("")))
		{
			ls_delete = "N";
		}

		rs_set.s_delete_ind = ls_delete;
		if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_other1)) | ls_other1 == new PBString("")))
		{
			ls_other1 = "N";
		}

		rs_set.s_other1_ind = ls_other1;
		if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_other2)) | ls_other2 == new PBString("")))
		{
			ls_other2 = "N";
		}

		rs_set.s_other2_ind = ls_other2;
		if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_other3)) | ls_other3 == new PBString("")))
		{
			ls_other3 = "N";
		}

		rs_set.s_other3_ind = ls_other3;
		if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_other4)) | ls_other4 == new PBString("")))
		{
			// Case-insensitive exception: for system "workbench", function "Work7" and operation
			// "naty", a missing other4 becomes 'Y'; for every other combination it becomes 'N'. A
			// stored value is kept as it is.
			if ((bool)(PBSystemFunctions.Upper(a_system) == new PBString("WORKBENCH") & PBSystemFunctions.Upper(a_type) == new PBString("WORK7") & PBSystemFunctions.Upper(a_op) == new PBString("NATY")))
			{
				ls_other4 = "Y";
			}
			else
			{
				ls_other4 = "N";
			}
		}

		rs_set.s_other4_ind = ls_other4;
		if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_other5)) | ls_other5 == new PBString("")))
		{
			// Same exception for other5, but only for operation PROPNO.
			if ((bool)(PBSystemFunctions.Upper(a_system) == new PBString("WORKBENCH") & PBSystemFunctions.Upper(a_type) == new PBString("WORK7") & PBSystemFunctions.Upper(a_op) == new PBString("PROPNO")))
			{
				ls_other5 = "Y";
			}
			else
			{
				ls_other5 = "N";
			}
		}

		rs_set.s_other5_ind = ls_other5;

		// The original arguments are stored, not the upper-cased forms used in the checks above.
		rs_set.s_sys = a_system;
		rs_set.s_funct = a_type;
		rs_set.s_op = a_op;
		rs_set.s_gen_code = ls_gen_code;

		// System codes are compared exactly and case-sensitively, so "enquiry" matches none of
		// these branches. The first match hands rs_set to that system's checker and returns its
		// result unchanged.
		if ((bool)(a_system == new PBString("ENQUIRY")))
		{
			lb_ret = c__f_rs_chk_enquiry.f_rs_chk_enquiry(rs_set);
			return lb_ret;
		}

		if ((bool)(a_system == new PBString("WORKBENCH")))
		{
			lb_ret = c__f_rs_chk_workbench.f_rs_chk_workbench(rs_set);
			return lb_ret;
		}

		if ((bool)(a_system == new PBString("CLIENT")))
		{
			lb_ret = c__f_rs_chk_client.f_rs_chk_client(rs_set);
			return lb_ret;
		}

		if ((bool)(a_system == new PBString("ADDRESS")))
		{
			lb_ret = c__f_rs_chk_address.f_rs_chk_address(rs_set);
			return lb_ret;
		}

		if ((bool)(a_system == new PBString("TRAVELLER")))
		{
			lb_ret = c__f_rs_chk_traveller.f_rs_chk_traveller(rs_set);
			return lb_ret;
		}

		if ((bool)(a_system == new PBString("OLOOK")))
		{
			lb_ret = c__f_rs_chk_outlook.f_rs_chk_outlook(rs_set);
			return lb_ret;
		}

		if ((bool)(a_system == new PBString("ACTGEN")))
		{
			lb_ret = c__f_rs_chk_actgen.f_rs_chk_actgen(rs_set);
			return lb_ret;
		}

		if ((bool)(a_system == new PBString("REPORT")))
		{
			lb_ret = c__f_rs_chk_report.f_rs_chk_report(rs_set);
			return lb_ret;
		}

		if ((bool)(a_system == new PBString("ACTWORK")))
		{
			lb_ret = c__f_rs_chk_actwork.f_rs_chk_actwork(rs_set);
			return lb_ret;
		}

		if ((bool)(a_system == new PBString("CORRESPOND")))
		{
			lb_ret = c__f_rs_chk_correspond.f_rs_chk_correspond(rs_set);
			return lb_ret;
		}

		if ((bool)(a_system == new PBString("MVIEW")))
		{
			lb_ret = c__f_rs_chk_mview.f_rs_chk_mview(rs_set);
			return lb_ret;
		}

		// Reached for any unlisted system code; the result is false even if a default row was just
		// inserted.
		return lb_ret;
	}

	public c__f_rs_chk_if_able()
	{
	}
}
