/*
 * Looks up a schedule for a report type, report number and user by joining sr_schedule to
 * sr_timer_tasks, and builds a text describing the next run. When the select returns a row, the
 * date part of timer_date and the time part of timer_time are formatted into a "Next Scheduled"
 * message. Any nonzero SQLCode gives an empty string.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_chk_if_scheduled", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_chk_if_scheduled : PBFunction_Object
{
	[PBFunction("f_rs_chk_if_scheduled", PBModifier.Local, PBFunctionType.Function)]
	public static PBString f_rs_chk_if_scheduled(PBString a_rpt_type, PBString a_rpt_code, PBString user_id)
	{
		// default assignments
		PBLong ll_code = PBLong.DefaultValue;
		PBLong rpt_no = PBLong.DefaultValue;
		PBString ls_code = PBString.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBString ls_no = PBString.DefaultValue;
		PBString ls_freq = PBString.DefaultValue;
		PBDate ldt_date = PBDate.DefaultValue;
		PBTime ldt_time = PBTime.DefaultValue;
		PBDateTime ldt_from = PBDateTime.DefaultValue;
		PBDateTime ldt_to = PBDateTime.DefaultValue;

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
		//  Description  : Checks if a schedule has been setup for this report
		//			  : - if there is one - then returns a message describing the next run
		// ~ENDDLS=====
		ls_type = a_rpt_type;
		ls_no = a_rpt_code;
		// The report code arrives as a string but report_no is bound as a long, so it is converted
		// first.
		rpt_no = PBSystemFunctions.Long((PBAny)(ls_no));

		// Output slots for timer_date, timer_time and frequency, in select order; their values are
		// read back after the select.
		indList = new IPBValue[3];
		indList[0] = ldt_from;
		indList[1] = ldt_to;
		indList[2] = ls_freq;

		// SQL setup
		sbSQL = new string[4];
		// Fragments and bind values alternate: report type after fragment 0, report number after
		// fragment 1, user id after fragment 2.
		sbSQL[0] = "select sr_timer_tasks.timer_date,sr_timer_tasks.timer_time," + "sr_schedule.frequency " + "    from sr_schedule,sr_timer_tasks  " + "  where sr_schedule.schedule_id = sr_timer_tasks.request_id  " + "  and sr_schedule.report_type = ";
		sbSQL[1] = "    and sr_schedule.report_no = ";
		sbSQL[2] = "    and sr_schedule.user_id = ";
		sbSQL[3] = " ";
		bindParameterList = new IPBValue[3];
		bindParameterList[0] = ls_type;
		bindParameterList[1] = rpt_no;
		bindParameterList[2] = user_id;
		dbStatement = new DBStatement(sbSQL, bindParameterList);

		// declare output variables
		outInfoList = new DBOutputVarInfo[3];
		outInfoList[0] = new DBOutputVarInfo(false);
		outInfoList[1] = new DBOutputVarInfo(false);
		outInfoList[2] = new DBOutputVarInfo(false);
		dbStatement = new DBStatement(dbStatement, outInfoList);

		// bind parameters
		bindParameterList = new IPBValue[3];
		bindParameterList[0] = ls_type;
		bindParameterList[1] = rpt_no;
		bindParameterList[2] = user_id;

		// values and indicators
		varList = bindParameterList;

		// binding information
		dtList = new PBDataType[3];
		dtList[0] = PBDataType.DateTime;
		dtList[1] = PBDataType.DateTime;
		dtList[2] = PBDataType.String;

		PBSQL.Select(rtThis, dbStatement, varList, indList, dtList, c__traveller.GetCurrentApplication().sqlca);
		ldt_from = (PBDateTime)indList[0];
		ldt_to = (PBDateTime)indList[1];
		ls_freq = (PBString)indList[2];

		// hold sql code
		ll_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		if ((bool)(ll_code == new PBInt(0)))
		{
			// The date comes from timer_date and the time from timer_time; together they give the
			// next run moment.
			ldt_date = PBSystemFunctions.Date((PBAny)(ldt_from));
			ldt_time = PBSystemFunctions.Time((PBAny)(ldt_to));

			ls_code = "";
			// Translates the frequency code: O, D, W, M and Q give their labels, and any other
			// code leaves the label empty.
			if ((bool)(ls_freq == new PBString("O")))
			{
				ls_code = "Once Only";
			}

			if ((bool)(ls_freq == new PBString("D")))
			{
				ls_code = "Daily";
			}

			if ((bool)(ls_freq == new PBString("W")))
			{
				ls_code = "Weekly";
			}

			if ((bool)(ls_freq == new PBString("M")))
			{
				ls_code = "Monthly";
			}

			if ((bool)(ls_freq == new PBString("Q")))
			{
				ls_code = "Quarterly";
			}

			// Produces "Next Scheduled ", then a weekday abbreviation and a dd-mmm-yy date, then
			// "@ " with no space before it, then a 12-hour time with am/pm.
			ls_message = new PBString("Next Scheduled ") + PBSystemFunctions.String((PBAny)(ldt_date), new PBString("ddd dd-mmm-yy")) + new PBString("@ ") + PBSystemFunctions.String((PBAny)(ldt_time), new PBString("hh:mm am/pm"));

		}

		else
		{
			// An empty string tells the caller that no schedule row was found or the select
			// failed.
			ls_message = "";
		}

		return ls_message;
	}

	public c__f_rs_chk_if_scheduled()
	{
	}
}
