/*
 * Returns a due date for a web service caller, or null when the login check fails. A validated
 * login picks an adjustment type from the weekend flag and calendar name and passes it to the
 * interval object, which fills the result by reference; a login message mentioning the database
 * triggers Stop on the application's transaction.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_merit_action", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_action_ws.pbl")]
public partial class c__ws_merit_action : PBNonVisualObject {
	[PBFunction("ws_calc_due_date", PBModifier.Public, PBFunctionType.WebServiceFunction)]
	public virtual PBDateTime ws_calc_due_date(PBString user_id, PBString password, PBDateTime assign_datetime, PBLong days, PBLong hours, PBString inc_sat, PBString inc_sun, PBString inc_holidays, PBString inc_sholidays, PBString calendar, PBString weekend) {
		c__nvo_interval nvo_interval_obj = default(c__nvo_interval);
		PBDateTime date_completed = default(PBDateTime);
		PBInt adj_type = default(PBInt);
		PBLong ll_pos = default(PBLong);
		PBString message = default(PBString);
		PBBoolean ib_valid = default(PBBoolean);
		c__login_result lstr_login_result = default(c__login_result);
		lstr_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		lstr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		ib_valid = lstr_login_result.validated;
		message = lstr_login_result.ws_message;
		if (ib_valid == false) {
			date_completed.SetNull();
		} else {
			nvo_interval_obj = (c__nvo_interval)this.CreateInstance(typeof(c__nvo_interval));
			adj_type = c__nvo_interval.daily;
			if (weekend == "Y") {
				adj_type = c__nvo_interval.incweekends;
			}
			// A non-empty calendar overrides the weekend choice, so weekend "Y" with a calendar
			// name still uses the calendar type.
			if (!(PBSystemFunctions.IsNull(calendar) || calendar == "")) {
				adj_type = c__nvo_interval.calendar;
			}
			nvo_interval_obj.of_getduedate(assign_datetime, (PBInt)days, (PBInt)hours, inc_sat, inc_sun, inc_holidays, inc_sholidays, adj_type, calendar, ref date_completed);
		}
		// Pos returns 0 when the word is absent, so Stop runs only if the message contains
		// "database", whether or not the login validated.
		ll_pos = PBSystemFunctions.Pos(message, "database");
		if (ll_pos != 0) {
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return date_completed;
	}
}
