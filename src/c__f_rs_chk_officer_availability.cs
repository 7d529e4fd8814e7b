/*
 * Decides whether an officer may be updated by comparing the officer's unavailability period in
 * sr_responsible with the current date and time, and keeps status_ind in line with that period.
 * After the dates and status are read and placeholder dates nulled, a status N officer is reopened
 * once a fully dated period has ended, while any other officer is set to N when the period covers
 * now. The result is false when now falls inside the period and true otherwise.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_chk_officer_availability", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_chk_officer_availability : PBFunction_Object
{
	[PBFunction("f_rs_chk_officer_availability")]
	public static PBBoolean f_rs_chk_officer_availability(PBString a_to_officer)
	{
		PBString vs_officer_code = PBString.DefaultValue;
		PBString vs_null = PBString.DefaultValue;
		PBString vs_status_ind = PBString.DefaultValue;
		PBBoolean vb_avail_ind = PBBoolean.DefaultValue;
		PBBoolean vb_allow_update = PBBoolean.DefaultValue;
		PBDateTime vdtm_unavail_from = PBDateTime.DefaultValue;
		PBDateTime vdtm_unmavbl_to = PBDateTime.DefaultValue;
		PBDateTime vdtm_now = PBDateTime.DefaultValue;
		PBLong vl_curr_count = PBLong.DefaultValue;
		IPBValue[] vv_select_into;
		vs_officer_code = a_to_officer;
		// Stays true unless a current unavailability period is found.
		vb_allow_update = new PBBoolean(true);
		// Bound as the value of both dates in the reset update, so they are written as nulls.
		vs_null.SetNull();
		if ((bool)(vs_officer_code != new PBString("") | ! (PBSystemFunctions.IsNull(vs_officer_code))))
		{
			vdtm_now = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
			vv_select_into = new IPBValue[] {
				vdtm_unavail_from,
				vdtm_unmavbl_to, vs_status_ind
				};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				"select unavail_from,unavail_to,status_ind     from sr_responsible    where responsible_code = ",
				" "}, new IPBValue[] {vs_officer_code}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {
				vs_officer_code
				}, vv_select_into, new PBDataType[] {
				PBDataType.DateTime, 
				PBDataType.DateTime, 
				PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
			vdtm_unavail_from = (PBDateTime)vv_select_into[0];
			vdtm_unmavbl_to = (PBDateTime)vv_select_into[1];
			vs_status_ind = (PBString)vv_select_into[2];
			// A stored 1900/01/01 00:00:00 is treated as no date, so the IsNull tests below see
			// that end as unset.
			if ((bool)(vdtm_unavail_from == PBSystemFunctions.DateTime(new PBString("1900/01/01 00:00:00"))))
				vdtm_unavail_from.SetNull();
			if ((bool)(vdtm_unmavbl_to == PBSystemFunctions.DateTime(new PBString("1900/01/01 00:00:00"))))
				vdtm_unmavbl_to.SetNull();
			if ((bool)(vs_status_ind == new PBString("N")))
			{
				vb_avail_ind = new PBBoolean(false);
				// Only a period with both ends set can end the unavailability. An open-ended period
				// that has already started sets the count to 1; otherwise, with either end null, the
				// count stays at its default of 0 and nothing is updated.
				if ((bool)(! PBSystemFunctions.IsNull(vdtm_unavail_from) & PBSystemFunctions.IsNull(vdtm_unmavbl_to)))
				{
					// An open-ended period counts only once now is strictly after its start.
					if ((bool)(vdtm_now > vdtm_unavail_from))
						vl_curr_count = new PBInt(1);
				}
				if ((bool)(! PBSystemFunctions.IsNull(vdtm_unavail_from) & ! PBSystemFunctions.IsNull(vdtm_unmavbl_to)))
				{
					vl_curr_count = new PBInt(0);
					// Both ends are inclusive: with from on day 1 and to on day 10, now on day 1
					// or on day 10 gives a count of 1.
					if ((bool)(vdtm_now >= vdtm_unavail_from & vdtm_now <= vdtm_unmavbl_to))
						vl_curr_count = new PBInt(1);
					// Set for any fully dated period, which is what lets the reset branch below
					// run.
					vb_avail_ind = new PBBoolean(true);
				}
				if ((bool)(vl_curr_count > new PBInt(0)))
				{
					vb_allow_update = new PBBoolean(false);
				}
				else if ((bool)(vb_avail_ind == new PBBoolean(true)))
				{
					// Here now lies outside a fully dated period; requiring now to be past both
					// ends tells an ended period from one not yet begun. With from on day 1, to on
					// day 10 and now on day 15, status goes back to Y and both dates are cleared;
					// with now on day 0 nothing changes.
					if ((bool)(vdtm_now > vdtm_unavail_from & vdtm_unmavbl_to < vdtm_now))
					{
						PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
							"update sr_responsible    Set status_ind = 'Y',unavail_from = ",
							",unavail_to = ",
							"    where responsible_code = ",
							" "}, new IPBValue[] {vs_null, vs_null, vs_officer_code
							}), new IPBValue[] {
							vs_null,
							vs_null, vs_officer_code
							}, c__traveller.GetCurrentApplication().sqlca);
					}
				}
			}
			else
			{
				vl_curr_count = new PBInt(0);
				if ((bool)(! PBSystemFunctions.IsNull(vdtm_unavail_from) & PBSystemFunctions.IsNull(vdtm_unmavbl_to)))
				{
					vl_curr_count = new PBInt(0);
					if ((bool)(vdtm_now > vdtm_unavail_from))
						vl_curr_count = new PBInt(1);
				}
				if ((bool)(! PBSystemFunctions.IsNull(vdtm_unavail_from) & ! PBSystemFunctions.IsNull(vdtm_unmavbl_to)))
				{
					vl_curr_count = new PBInt(0);
					if ((bool)(vdtm_now >= vdtm_unavail_from & vdtm_now <= vdtm_unmavbl_to))
						vl_curr_count = new PBInt(1);
				}
				if ((bool)(vl_curr_count > new PBInt(0)))
				{
					vb_allow_update = new PBBoolean(false);
					// Marks the officer N so the stored status matches the period now in force;
					// the stored dates are kept.
					PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
						"update sr_responsible    Set status_ind = 'N'    where responsible_code = ",
						" "}, new IPBValue[] {vs_officer_code}), new IPBValue[] {
						vs_officer_code
						}, c__traveller.GetCurrentApplication().sqlca);
				}
			}
		}
		return vb_allow_update;
	}
}
