/*
 * Reports whether an officer belongs to a group by counting rows in sr_serv_offs that match the
 * upper-cased officer code and the given group code. Any count above zero yields true, otherwise
 * false.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_chk_in_group", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_chk_in_group : PBFunction_Object
{
	[PBFunction("f_rs_chk_in_group", PBModifier.Local, PBFunctionType.Function)]
	public static PBBoolean f_rs_chk_in_group(PBString a_param, PBString a_resp_code)
	{
		// default assignments
		PBLong ll_count = PBLong.DefaultValue;
		PBString ls_param = PBString.DefaultValue;
		PBString ls_resp = PBString.DefaultValue;
		PBBoolean lb_result = PBBoolean.DefaultValue;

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

		ls_param = a_param;
		// Only the officer code is upper-cased; the group code is compared exactly as passed.
		ls_resp = PBSystemFunctions.Upper(a_resp_code);
		ll_count = new PBInt(0);

		indList = new IPBValue[1];
		indList[0] = ll_count;

		sbSQL = new string[3];
		// Officer code is bound after fragment 0 and group code after fragment 1, matching the
		// bind list order below.
		sbSQL[0] = "select Count (*)    from sr_serv_offs    where officer_code = ";
		sbSQL[1] = "    and group_code = ";
		sbSQL[2] = " ";

		// bind parameters
		bindParameterList = new IPBValue[2];
		bindParameterList[0] = ls_resp;
		bindParameterList[1] = ls_param;
		dbStatement = new DBStatement(sbSQL, bindParameterList);

		// declare output variables
		outInfoList = new DBOutputVarInfo[1];
		outInfoList[0] = new DBOutputVarInfo(false);
		dbStatement = new DBStatement(dbStatement, outInfoList);

		// bind parameters
		bindParameterList = new IPBValue[2];
		bindParameterList[0] = ls_resp;
		bindParameterList[1] = ls_param;

		// values and indicators
		varList = bindParameterList;

		// binding information
		dtList = new PBDataType[1];
		// The count is read into a long, from the single output slot, after the select.
		dtList[0] = PBDataType.Long;

		PBSQL.Select(rtThis, dbStatement, varList, indList, dtList, c__traveller.GetCurrentApplication().sqlca);
		ll_count = (PBLong)indList[0];

		// A single matching row is enough; duplicates such as a count of 3 give the same true.
		if ((bool)(ll_count > new PBInt(0)))
		{
			lb_result = new PBBoolean(true);
		}

		else
		{
			lb_result = new PBBoolean(false);
		}

		return lb_result;
	}

	public c__f_rs_chk_in_group()
	{
	}
}
