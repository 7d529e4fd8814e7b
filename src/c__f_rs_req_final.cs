using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


[PBGroup("f_rs_req_final", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl")]
public class c__f_rs_req_final: Sybase.PowerBuilder.PBFunction_Object {
	[PBFunction("f_rs_req_final", PBModifier.None, PBFunctionType.Function)]
	public static c__st_rs_req_final f_rs_req_final(PBLong a_req_id) {
		// Function level variable declarations
		PBLong sqlcode;
		PBLong req_id;
		PBInt taken_hrs = PBInt.DefaultValue;
		PBInt over_hrs = PBInt.DefaultValue;
		PBInt under_hrs = PBInt.DefaultValue;
		PBInt tot_taken_hrs;
		PBInt tot_over_hrs;
		PBInt tot_under_hrs;
		PBString finalised_ind = PBString.DefaultValue;
		PBString yes;
		PBString no;
		PBString in_time_ind = PBString.DefaultValue;
		PBString escalated_ind = PBString.DefaultValue;
		PBString fin_final;
		PBString fin_in_time;
		PBString fin_escalated;
		PBString suspend;
		PBString reason_assigned = PBString.DefaultValue;
		PBDateTime fin_date = PBDateTime.DefaultValue;
		PBDateTime fin_time = PBDateTime.DefaultValue;
		PBDateTime outcome_date = PBDateTime.DefaultValue;
		PBDateTime outcome_time = PBDateTime.DefaultValue;
		PBDate today;
		PBTime now;
		
		c__st_rs_req_final lstr_req_final = (c__st_rs_req_final)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_final));
		
		DBCursor pb_db = null;
		#region Function Body
		
		req_id = a_req_id;
		
		// Null marks that no finalised row has been seen yet; the loop and the defaults after it
		// rely on this.
		fin_date.SetNull();
		fin_time.SetNull();
		
		yes = new PBString("Y");
		no = new PBString("N");
		suspend = new PBString("SUSPEND");
		
		// To retrieve the date and time that a request was completed and whether all team members were satisfied
		pb_db = new DBCursor(
			"__DBVARPrefix_c7", 
			new string[]{
				"   select outcome_date,outcome_time,finalised_ind,in_time_ind,   escalated_ind,taken_hrs,over_hrs,under_hrs,reason_assigned    from sr_assigned_to    where request_id = "," "
			}, 
			new IPBValue[]{
				req_id
			}, 
			c__traveller.GetCurrentApplication().sqlca);
		if ( pb_db == null ) {
			pb_db = new DBCursor(
				"__DBVARPrefix_c7", 
				new string[]{
					"   select outcome_date,outcome_time,finalised_ind,in_time_ind,   escalated_ind,taken_hrs,over_hrs,under_hrs,reason_assigned    from sr_assigned_to    where request_id = "," "
				}, 
				new IPBValue[]{
					req_id
				}, 
				c__traveller.GetCurrentApplication().sqlca);
		}		PBSQL.Open(PBSession.CurrentSession.rtthis, pb_db);
		// set counter to init
		// sum number of hours and mins contributed
		// set indicators to true and change if any assginee states false
		
		sqlcode = new PBLong(0);
		tot_taken_hrs = new PBInt(0);
		tot_over_hrs = new PBInt(0);
		tot_under_hrs = new PBInt(0);
		
		// These start optimistic and are only ever lowered (or, for escalation, raised) by
		// individual rows, so with no rows at all the request reports finalised, in time and not
		// escalated.
		fin_final = yes;
		fin_in_time = yes;
		fin_escalated = no;
		// Loop thru cursor

		while ((bool)(sqlcode == new PBLong(0))) {				
		
		    // The array order must match the select column order and the data types listed in the
		    // fetch.
		    IPBValue[] __DBVAR6 = new IPBValue[]{
			  outcome_date,
			  outcome_time,
			  finalised_ind,
			  in_time_ind,
			  escalated_ind,
			  taken_hrs,
			  over_hrs,
			  under_hrs,
			  reason_assigned};
		  PBSQL.Fetch(PBSession.CurrentSession.rtthis,pb_db, new DBStatement(new DBOutputVarInfo[]{
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)},DBFetchDirection.Next), new PBDataType[]{
				PBDataType.DateTime,
				PBDataType.DateTime,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.Int,
				PBDataType.Int,
				PBDataType.Int,
				PBDataType.String,}, __DBVAR6);		
		    outcome_date = __DBVAR6[0] as PBDateTime;
		    outcome_time = __DBVAR6[1] as PBDateTime;
		    finalised_ind = __DBVAR6[2] as PBString;
		    in_time_ind = __DBVAR6[3] as PBString;
		    escalated_ind = __DBVAR6[4] as PBString;
		    taken_hrs = __DBVAR6[5] as PBInt;
		    over_hrs = __DBVAR6[6] as PBInt;
		    under_hrs = __DBVAR6[7] as PBInt;
		    reason_assigned = __DBVAR6[8] as PBString;
			sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// A non-zero code means no more rows or an error; either ends the loop before the
			// fetched values are used.
			if ((bool)(sqlcode != new PBLong(0))) {
				break;
			}
			// retrieve the allotted to information
			
			// if finalised indicator is null, make no
			if ((bool)(PBSystemFunctions.IsNull(finalised_ind) | finalised_ind == new PBString(""))) {
				finalised_ind = new PBString("N");
			}
			// only if request have been finalised, sum time spent
			// initialise if it is the first time
			
			if ((bool)(finalised_ind == yes)) {
				// The first finalised row seeds the running date and time, so the comparisons
				// below compare that row with itself and leave it unchanged.
				if ((bool)PBSystemFunctions.IsNull(fin_date)) {
					fin_date = outcome_date;
				}
				if ((bool)PBSystemFunctions.IsNull(fin_time)) {
					fin_time = outcome_time;
				}
				// Latest finalised completion wins: a later date replaces both date and time,
				// while an equal date takes the later time. Example: rows of 03 at 10:00 and 03 at
				// 14:00 give 03 at 14:00, and a later row of 04 at 09:00 then gives 04 at 09:00.
				if ((bool)(fin_date > outcome_date)) {
				} else {
					if ((bool)(fin_date < outcome_date)) {
						fin_date = outcome_date;
						fin_time = outcome_time;
					} else {
						if ((bool)(fin_time > outcome_time)) {
						} else {
							fin_time = outcome_time;
						}
					}
				}
				// if state is null make yes
				// if any team member is false, that means the request was not in time
				
				if ((bool)(PBSystemFunctions.IsNull(in_time_ind) | in_time_ind == new PBString(""))) {
					in_time_ind = yes;
				}
				if ((bool)(in_time_ind == yes)) {
				} else {
					fin_in_time = no;
				}
				// if escalated_ind is null set to no
				// if escalation then it is true, otherwise unchanged
				
				if ((bool)(PBSystemFunctions.IsNull(escalated_ind) | escalated_ind == new PBString(""))) {
					escalated_ind = new PBString("N");
				}
				// Escalation is sticky: one escalated finalised row sets the result, and later
				// rows never clear it.
				if ((bool)(escalated_ind == yes)) {
					fin_escalated = yes;
				}
				// assign 0 if anything came null
				// if suspend, subtract the amount from what has been accounted for
				// if normal, just add up
				
				if ((bool)PBSystemFunctions.IsNull(taken_hrs)) {
					taken_hrs = new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull(over_hrs)) {
					over_hrs = new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull(under_hrs)) {
					under_hrs = new PBInt(0);
				}
				// Suspended entries count against the totals, so a total can go negative. Example:
				// taken hours of 5 and 3, plus a suspended 2, sum to 6.
				if ((bool)(reason_assigned == suspend)) {
					// Arithmetic is done as long and then narrowed back to int, so a total beyond
					// the int range does not survive the cast intact.
					tot_taken_hrs = (PBInt)((PBLong)tot_taken_hrs - (PBLong)taken_hrs);
					tot_over_hrs = (PBInt)((PBLong)tot_over_hrs - (PBLong)over_hrs);
					tot_under_hrs = (PBInt)((PBLong)tot_under_hrs - (PBLong)under_hrs);
				} else {
					tot_taken_hrs = (PBInt)((PBLong)tot_taken_hrs + (PBLong)taken_hrs);
					tot_over_hrs = (PBInt)((PBLong)tot_over_hrs + (PBLong)over_hrs);
					tot_under_hrs = (PBInt)((PBLong)tot_under_hrs + (PBLong)under_hrs);
				}
			} else {
				// if not finalised, mark as not completed
				fin_final = no;
			}

		}
		// Closed after the loop whichever way it ended, including on a fetch error.
		PBSQL.Close(PBSession.CurrentSession.rtthis, pb_db);
		today = PBSystemFunctions.Today();
		// initlaise if not in
		if ((bool)PBSystemFunctions.IsNull(fin_date)) {
			fin_date = PBSystemFunctions.DateTime(today);
		}
		if ((bool)PBSystemFunctions.IsNull(fin_time)) {
			now = PBSystemFunctions.Now();
			fin_time = PBSystemFunctions.DateTime(today, now);
		}
		lstr_req_final.s_final = fin_final;
		lstr_req_final.s_in_time = fin_in_time;
		lstr_req_final.s_escalate = fin_escalated;
		lstr_req_final.s_taken_hrs = (PBLong)tot_taken_hrs;
		lstr_req_final.s_over_hrs = (PBLong)tot_over_hrs;
		lstr_req_final.s_under_hrs = (PBLong)tot_under_hrs;
		lstr_req_final.s_fin_date = fin_date;
		lstr_req_final.s_fin_time = fin_time;
		#endregion
		
		return lstr_req_final;
		
	}
	public c__f_rs_req_final() {}
}
