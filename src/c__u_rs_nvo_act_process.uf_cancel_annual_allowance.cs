/*
 * Cancels one annual allowance use for an address: it finds the latest recorded use on the given
 * allowance day, deletes that row in its own transaction, and writes an audit entry. The lookup
 * compares only day, month and two-digit year, so a use at any time on that day matches, while the
 * delete targets the exact timestamp found. An empty return means either success or that no
 * matching use existed; only a failed delete returns an error message.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject {

[Sybase.PowerBuilder.PBFunctionAttribute("uf_cancel_annual_allowance", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
public virtual PBString uf_cancel_annual_allowance (PBLong address_id, PBLong request_id, PBString service_code, PBString request_code, PBString function_code, PBDateTime allowance_date, PBString user_id)
{
	PBString ls_format;
	PBString ls_desc;
	PBString ls_upd_desc;
	PBString ls_error;
	PBDateTime ldt_date_used = PBDateTime.DefaultValue;
	DBCursor __DBVARPrefix_c1 = null;
	IPBValue[] lv_fetched;
	bool lb_fetched;
	
	ls_error = new PBString("");
	// The text layout matches SQL convert style 3 used in the cursor, so the comparison is on
	// whole days as text and ignores the time part.
	ls_format = PBSystemFunctions.String(PBSystemFunctions.Date(allowance_date), new PBString("dd/mm/yy"));
	__DBVARPrefix_c1 = new DBCursor(@"__DBVARPrefix_c1", new string[] {"select date_used    from sr_addr_allow    where service_code = ",
"    and request_code = ",
"    and function_code = ",
"    and address_id = ",
"    and convert (char (8),date_used,3)= ",
"    order by date_used desc "}, new IPBValue[] {service_code, request_code, function_code, address_id, ls_format}, c__traveller.GetCurrentApplication().sqlca);

	PBSQL.Open(PBSession.CurrentSession.rtthis, __DBVARPrefix_c1);
	lv_fetched = new IPBValue[] {ldt_date_used};
	// Only the first row is fetched; because of the descending order, that is the latest use on
	// that day.
	PBSQL.Fetch(PBSession.CurrentSession.rtthis, __DBVARPrefix_c1, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.DateTime}, lv_fetched);
	ldt_date_used = (PBDateTime) lv_fetched[0];
	lb_fetched = (bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
	PBSQL.Close(PBSession.CurrentSession.rtthis, __DBVARPrefix_c1);
	// Finding nothing to cancel is not an error, so the empty string is returned unchanged.
	if (!lb_fetched)
		return ls_error;
	
	// With autocommit off, the delete can still be rolled back below if it fails.
	c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
	// The delete matches the exact fetched timestamp, so other uses on the same day stay unless
	// they share that timestamp.
	PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"delete from sr_addr_allow where service_code = ",
"    and request_code = ",
"    and function_code = ",
"    and address_id = ",
"    and date_used = ",
" "}, new IPBValue[] {service_code, request_code, function_code, address_id, ldt_date_used}), new IPBValue[] {service_code, request_code, function_code, address_id, ldt_date_used}, c__traveller.GetCurrentApplication().sqlca);
	if (!(bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))) {
		ls_desc = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
		PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		ls_error = new PBString("Error -Cancel Annual Allowance - ") + ls_desc;
		return ls_error;
	}
	PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	// The audit is written only after the commit; its text holds the address and the removed
	// timestamp to the minute.
	ls_upd_desc = c__f_rs_get_address.f_rs_get_address(address_id) + new PBString("/ Date Used: ") + PBSystemFunctions.String(ldt_date_used, new PBString("dd-mm-yyyy hh:mm"));
	c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("Annual Allowance"), new PBString("Annual Allowance"), new PBString("D"), PBSystemFunctions.String(il_req_id), ls_upd_desc, new PBString(""));
	return ls_error;
}
}
