/*
 * Works out which officer code, if any, a request action is reassigned to. It reads the active
 * reassignment row for the request and action, then checks whether that rule applies to the given
 * officer. If it does, it resolves the new responsible code, either straight from that row or
 * through a second query chosen by the reassignment code. An empty string means no reassignment.
 * It is returned when the first query fails, when the rule does not apply, when the code is
 * unrecognised, and when the result is null. Every query runs on the current application's sqlca
 * transaction.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[Sybase.PowerBuilder.PBGroupAttribute("f_chk_reassign", Sybase.PowerBuilder.PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_chk_reassign : Sybase.PowerBuilder.PBFunction_Object
{
#region "PowerBuilder Event/Function Mappings"

/// <summary>
/// Returns the new responsible code or an empty string. officer_code only matters when the
/// reassignment type is P.
/// </summary>
[Sybase.PowerBuilder.PBFunctionAttribute("f_chk_reassign", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
public static Sybase.PowerBuilder.PBString f_chk_reassign(Sybase.PowerBuilder.PBLong request_id, Sybase.PowerBuilder.PBLong action_id, Sybase.PowerBuilder.PBString officer_code)
{
Sybase.PowerBuilder.PBLong l_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
Sybase.PowerBuilder.PBLong l_action_id = Sybase.PowerBuilder.PBLong.DefaultValue;
Sybase.PowerBuilder.PBString is_new_resp = Sybase.PowerBuilder.PBString.DefaultValue;
Sybase.PowerBuilder.PBString l_reassign_type = Sybase.PowerBuilder.PBString.DefaultValue;
Sybase.PowerBuilder.PBString l_reassign_code = Sybase.PowerBuilder.PBString.DefaultValue;
Sybase.PowerBuilder.PBString l_old_responsible = Sybase.PowerBuilder.PBString.DefaultValue;
Sybase.PowerBuilder.PBString l_new_responsible = Sybase.PowerBuilder.PBString.DefaultValue;
Sybase.PowerBuilder.PBBoolean lb_responsible = Sybase.PowerBuilder.PBBoolean.DefaultValue;
// Starts as the empty result, so every early return yields "" rather than a null string.
is_new_resp = new Sybase.PowerBuilder.PBString("");
l_request_id = request_id;
l_action_id = action_id;
// These four slots receive the selected columns in query order. The results are read back from the
// array slots afterwards, not from the locals.
Sybase.PowerBuilder.IPBValue[] reassign_values = new Sybase.PowerBuilder.IPBValue[] {
					l_reassign_type, 
					l_reassign_code, 
					l_old_responsible, 
					l_new_responsible};
// request_id and action_id are bound, in that order, into the gaps between the SQL fragments. Only
// a row with active_ind = 'Y' is read.
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
				new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
				@"select reassign_type,reassign_code,old_responsible,new_responsible     from sr_new_reassign    where request_id = ", 
				"    and action_id = ", 
				"    and active_ind = 'Y' " }, 
					new Sybase.PowerBuilder.IPBValue[] {
					request_id, 
					action_id}), 
					new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), 
					new Sybase.PowerBuilder.IPBValue[] {
					request_id, 
					action_id}, 
					reassign_values, 
					new PBDataType[] {
						PBDataType.String, 
						PBDataType.String, 
						PBDataType.String, 
						PBDataType.String}, 
						c__traveller.GetCurrentApplication ().sqlca);
l_reassign_type = (Sybase.PowerBuilder.PBString)reassign_values[0];
l_reassign_code = (Sybase.PowerBuilder.PBString)reassign_values[1];
l_old_responsible = (Sybase.PowerBuilder.PBString)reassign_values[2];
l_new_responsible = (Sybase.PowerBuilder.PBString)reassign_values[3];
// Any nonzero SQLCode ends the lookup with "". In PowerBuilder this includes 100, meaning no
// active row was found.
if ((bool)(c__traveller.GetCurrentApplication ().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)))
{
return is_new_resp;
}
// Type A applies to everyone. Type P applies only when officer_code equals old_responsible. Any
// other type leaves the flag false. Example: type P, old_responsible 'X', officer_code 'Y' gives
// "".
lb_responsible = new Sybase.PowerBuilder.PBBoolean(false);
if ((bool)(l_reassign_type == new Sybase.PowerBuilder.PBString("A")))
{
lb_responsible = new Sybase.PowerBuilder.PBBoolean(true);
}
if ((bool)(l_reassign_type == new Sybase.PowerBuilder.PBString("P") & officer_code == l_old_responsible))
{
lb_responsible = new Sybase.PowerBuilder.PBBoolean(true);
}
if ((bool)(lb_responsible == new Sybase.PowerBuilder.PBBoolean(false)))
{
return is_new_resp;
}
// Code O uses new_responsible exactly as stored in the reassignment row.
if ((bool)(l_reassign_code == new Sybase.PowerBuilder.PBString("O")))
{
is_new_resp = l_new_responsible;
}
if ((bool)(l_reassign_code == new Sybase.PowerBuilder.PBString("I")))
{
Sybase.PowerBuilder.IPBValue[] received_values = new Sybase.PowerBuilder.IPBValue[] {
						l_new_responsible};
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
					new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
					@"select received_by     from sr_requests    where request_id = ", 
					@" "}, 
					new Sybase.PowerBuilder.IPBValue[] {
					l_request_id}), 
					new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), 
					new Sybase.PowerBuilder.IPBValue[] {
					l_request_id}, 
					received_values, 
					new PBDataType[] {
						PBDataType.String}, 
						c__traveller.GetCurrentApplication ().sqlca);
l_new_responsible = (Sybase.PowerBuilder.PBString)received_values[0];
is_new_resp = l_new_responsible;
}
// Code P takes responsible_code from sr_assigned_to for this action. A reassignment code can match
// only one of the three branches; any other code leaves the result empty.
if ((bool)(l_reassign_code == new Sybase.PowerBuilder.PBString("P")))
{
Sybase.PowerBuilder.IPBValue[] assigned_values = new Sybase.PowerBuilder.IPBValue[] {
						l_new_responsible};
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
					new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
					@"select responsible_code     from sr_assigned_to    where action_id = ", 
					@" "}, 
					new Sybase.PowerBuilder.IPBValue[] {
					l_action_id}), 
					new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), 
					new Sybase.PowerBuilder.IPBValue[] {
					l_action_id}, 
					assigned_values, 
					new PBDataType[] {
						PBDataType.String}, 
						c__traveller.GetCurrentApplication ().sqlca);
l_new_responsible = (Sybase.PowerBuilder.PBString)assigned_values[0];
is_new_resp = l_new_responsible;
}
// A null column value from any branch is turned into "", so callers need only test for an empty
// string.
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(is_new_resp))
{
is_new_resp = new Sybase.PowerBuilder.PBString("");
}
return is_new_resp;
}


#endregion


#region "Constructor"
public c__f_chk_reassign() {}
#endregion


}
