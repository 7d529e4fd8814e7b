/*
 * Builds a label for who an escalation was sent to by reading one sr_escalate_log row, matched on
 * request id, action id, escalation date and escalation time. The row's responsible_code is turned
 * into an officer name through f_rs_get_officer_name. Its sent_to text is wrapped in parentheses
 * and appended to that name.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_get_sent_to", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_rs_get_sent_to : PBFunction_Object
{

	[PBFunctionAttribute("f_rs_get_sent_to", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static PBString f_rs_get_sent_to( PBDecimal  a_req_id, PBDecimal  a_act_id, PBDateTime  a_date_dt, PBDateTime  a_time_dt )
	{
		PBLong il_rc = PBLong.DefaultValue;
		PBString ls_org_code = PBString.DefaultValue;
		PBString ls_org_desc = PBString.DefaultValue;
		PBString ls_ret = PBString.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		PBDateTime ldt_escalate_date = PBDateTime.DefaultValue;
		PBDateTime ldt_escalate_time = PBDateTime.DefaultValue;
		PBDecimal ll_request_id = new PBDecimal(0m, 0);
		PBDecimal ll_action_id = new PBDecimal(0m, 0);

		ll_request_id.AssignFrom(a_req_id);
		ll_action_id.AssignFrom(a_act_id);
		ldt_escalate_date = a_date_dt;
		ldt_escalate_time = a_time_dt;

		#region 'SELECT responsible_code, sent_to INTO :ls_org_code, :ls_org_desc FROM sr_escalate_log WHERE request_id = :ll_request_id AND action_id = :ll_action_id AND escalate_date = :ldt_escalate_date AND escalate_time = :ldt_escalate_time';
		IPBValue[] lpbvReturns_1;
		// The SQL text is split around four bind points, which take request id, action id, date
		// and time in that order. The same four values are passed again to PBSQL.Select.
		DBStatement dbsLocalStatement1 = new DBStatement(new string[] {
			"select responsible_code,sent_to" + "     from sr_escalate_log" + "    where request_id = ", 
			"    and action_id = ", 
			"    and escalate_date = ", 
			"    and escalate_time = ", 
			" "}
			, new IPBValue[] {
			ll_request_id,
			ll_action_id,
			ldt_escalate_date,
			ldt_escalate_time});
		// Adds two output slots, one per selected column, to match the two-element return array
		// and PBDataType list below.
		DBStatement dbsLocalStatement2 = new DBStatement(dbsLocalStatement1, new DBOutputVarInfo[] {
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false)});
		PBSQL.Select(PBSession.CurrentSession.rtthis, dbsLocalStatement2, new IPBValue[] {
			ll_request_id,
			ll_action_id,
			ldt_escalate_date,
			ldt_escalate_time}, lpbvReturns_1 = new IPBValue[] {
			ls_org_code,
			ls_org_desc}, new PBDataType[] {
			PBDataType.String, 
			PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);


		// The locals are reassigned from lpbvReturns_1 in column order, responsible_code then
		// sent_to.
		ls_org_code = (PBString)lpbvReturns_1[0];
		ls_org_desc = (PBString)lpbvReturns_1[1];
		#endregion

		il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;


		// The officer lookup runs only for a non-null, non-empty responsible code; otherwise
		// ls_name keeps its default.
		if (((bool)(!(PBSystemFunctions.IsNull(ls_org_code) || ls_org_code == new PBString(""))))) 
		{

			ls_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_org_code);
		}
		if (((bool)(PBSystemFunctions.IsNull(ls_org_desc) || ls_org_desc == new PBString("")))) 
		{

			ls_org_desc = new PBString("");
		}
		else
		{

			// Example: sent_to 'Roads' becomes '(Roads)'.
			ls_org_desc = new PBString("(") + ls_org_desc + new PBString(")");
		}

		if (((bool)(!(PBSystemFunctions.IsNull(ls_name) || ls_name == new PBString(""))))) 
		{

			// No separator is inserted, so name 'Lee' with '(Roads)' gives 'Lee(Roads)'. With no
			// name the result is just '(Roads)', and with neither part it is empty.
			ls_ret = ls_name + ls_org_desc;
		}
		else
		{

			ls_ret = ls_org_desc;
		}

		return ls_ret;
	}

}
