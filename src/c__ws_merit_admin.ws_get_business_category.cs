/*
 * Answers a business-category lookup: it checks the caller's login, then fills a category list
 * from sr_bus_dir_cats. With no category code it returns every top-level category. With a code it
 * reads that category's three level names and returns either that one category (when current_only
 * is "Y") or the rows one level below it. Each row is written into one reused detail object,
 * cloned and appended at index ix. Only one of the three cursors runs per call. On exit,
 * PBSQL.Stop is called on sqlca unless the error message contains "database"; the early return
 * hands that message to stop_unless_database instead.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
public partial class c__ws_merit_admin : Sybase.PowerBuilder.PBNonVisualObject {
public virtual c__bus_category_list ws_get_business_category (PBString user_id, PBString password, PBString business_category_code, PBString current_only) {
PBString sl_bus_cat_code = PBString.DefaultValue;
PBString sl_category = PBString.DefaultValue;
PBString active_ind = PBString.DefaultValue;
PBString sl_bus_cat_level1 = PBString.DefaultValue;
PBString sl_bus_cat_level2 = PBString.DefaultValue;
PBString sl_bus_cat_level3 = PBString.DefaultValue;
PBString l_bus_cat_code = PBString.DefaultValue;
PBString ls_error_msg = PBString.DefaultValue;
PBLong i_post_check = PBLong.DefaultValue;
PBLong ix = PBLong.DefaultValue;
PBLong li_check_login = PBLong.DefaultValue;
PBLong pos = PBLong.DefaultValue;
PBBoolean validated = PBBoolean.DefaultValue;
// ls_bus_cat_det is a scratch record that is overwritten for each row. Cloning it on append keeps
// the earlier entries from changing when the next row is written.
var ls_bus_cat_det = (c__bus_category_det)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__bus_category_det)));
var ls_bus_cat_list = (c__bus_category_list)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__bus_category_list)));
var ls_login_result = (c__login_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)));
DBCursor cur_bus_l1=null;
DBCursor cur_bus_l2=null;
DBCursor cur_bus_l3=null;
// The login result is cloned, and its validated flag, status and message are copied out. The
// message is kept for the "database" check at the end even when the login succeeds.
ls_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
validated = ls_login_result.validated;
li_check_login = ls_login_result.ws_status;
ls_error_msg = ls_login_result.ws_message;
// On a failed login the list carries the login status and message and no categories, and no query
// is run.
if((bool)(validated == new PBBoolean(false))) {
ls_bus_cat_list.ws_status = li_check_login;
ls_bus_cat_list.ws_message = ls_error_msg;
} else {
// An empty code means the caller wants the top level. Top-level rows are those whose category_2
// and category_3 are both empty or null.
if((bool)(business_category_code == new PBString(""))) {
cur_bus_l1 = new DBCursor("__DBVARPrefix_c1",new string[] {"select category_id,category_1,active_ind    from sr_bus_dir_cats    where (category_2 = '' or category_2 is null)and (category_3 = '' or category_3 is null)   order by category_1 "},null,c__traveller.GetCurrentApplication().sqlca);
if(cur_bus_l1 == null) {
cur_bus_l1 = new DBCursor("__DBVARPrefix_c1",new string[] {"select category_id,category_1,active_ind    from sr_bus_dir_cats    where (category_2 = '' or category_2 is null)and (category_3 = '' or category_3 is null)   order by category_1 "},null,c__traveller.GetCurrentApplication().sqlca);
}
PBSQL.Open(PBSession.CurrentSession.rtthis, cur_bus_l1);
// i_post_check starts at 0 and turns to 1 when a fetch sets a nonzero SQLCode, which ends the
// loop. That happens at the end of the rows or on an error. ix starts at 0, so three fetched rows
// are stored as entries 1, 2 and 3.
while((bool)(i_post_check == new PBLong(0))) {
IPBValue[] fetch_values = new IPBValue[] {sl_bus_cat_code, sl_category, active_ind};
PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_bus_l1, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String},fetch_values);
sl_bus_cat_code = (PBString)(fetch_values[0]);sl_category = (PBString)(fetch_values[1]);active_ind = (PBString)(fetch_values[2]);
// The fetched values are copied back before SQLCode is tested. On the final, failing fetch they
// are not stored.
if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))) {
i_post_check = new PBLong(1);
} else {
ix = ix + 1;
ls_bus_cat_det.bus_cat_code = sl_bus_cat_code;
ls_bus_cat_det.bus_cat_level1 = sl_category;
ls_bus_cat_det.active_ind = active_ind;
((PBArray)ls_bus_cat_list.bus_categories)[ls_bus_cat_list.bus_categories.Extend((int)(ix))] = PBSystemFunctions.PBClone(ls_bus_cat_det);
}
}
PBSQL.Close(PBSession.CurrentSession.rtthis, cur_bus_l1);
} else {
// The code is bound as a parameter to the category_id lookup. The select fills the three level
// names and active_ind through select_values, which are then read back.
l_bus_cat_code = business_category_code;
IPBValue[] select_values = new IPBValue[] {sl_bus_cat_level1, sl_bus_cat_level2, sl_bus_cat_level3, active_ind};
PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select category_1,category_2,category_3,active_ind     from sr_bus_dir_cats    where category_id = ", " "},new IPBValue[] {l_bus_cat_code}),new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),new IPBValue[] {l_bus_cat_code},select_values,new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
sl_bus_cat_level1 = (PBString)(select_values[0]);sl_bus_cat_level2 = (PBString)(select_values[1]);sl_bus_cat_level3 = (PBString)(select_values[2]);active_ind = (PBString)(select_values[3]);
// If no row matches or the select fails, none of the branches below runs. The list comes back
// empty with status 0.
if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))) {
// Null levels become empty strings so the level tests below can compare with "". For example, a
// level-1 category reads as ("A", null, null) and becomes ("A", "", "").
if((bool)(PBSystemFunctions.IsNull(sl_bus_cat_level1))) {
sl_bus_cat_level1 = new PBString("");
}
if((bool)(PBSystemFunctions.IsNull(sl_bus_cat_level2))) {
sl_bus_cat_level2 = new PBString("");
}
if((bool)(PBSystemFunctions.IsNull(sl_bus_cat_level3))) {
sl_bus_cat_level3 = new PBString("");
}
// active_ind is read by the select above together with the level names.
if((bool)(current_only == new PBString("Y"))) {
// With current_only "Y", only the requested category is returned, as a single entry with all three
// levels filled.
ix = ix + 1;
ls_bus_cat_det.bus_cat_code = l_bus_cat_code;
ls_bus_cat_det.bus_cat_level1 = sl_bus_cat_level1;
ls_bus_cat_det.bus_cat_level2 = sl_bus_cat_level2;
ls_bus_cat_det.bus_cat_level3 = sl_bus_cat_level3;
ls_bus_cat_det.active_ind = active_ind;
((PBArray)ls_bus_cat_list.bus_categories)[ls_bus_cat_list.bus_categories.Extend((int)(ix))] = PBSystemFunctions.PBClone(ls_bus_cat_det);
ls_bus_cat_list.ws_status = new PBLong(0);
ls_bus_cat_list.ws_message = new PBString("");
// This path returns early, so the PBSQL.Stop check at the end does not run. The message is passed
// to stop_unless_database instead.
stop_unless_database(ls_error_msg);
return ls_bus_cat_list;
}
// Only a level-1 category, with levels 2 and 3 empty, takes this branch. It lists the rows under
// that category_1 that have a level 2 but no level 3, ordered by category_2.
if((bool)(sl_bus_cat_level1 != new PBString("") & sl_bus_cat_level2 == new PBString("") & sl_bus_cat_level3 == new PBString(""))) {
cur_bus_l2 = new DBCursor("__DBVARPrefix_c2",new string[] {"select category_id,category_2,active_ind    from sr_bus_dir_cats    where (category_1 = ", ")and (category_2 is not null and category_2 <> '')and (category_3 = '' or category_3 is null)   order by category_2 "},new IPBValue[] {sl_bus_cat_level1},c__traveller.GetCurrentApplication().sqlca);
if(cur_bus_l2 == null) {
cur_bus_l2 = new DBCursor("__DBVARPrefix_c2",new string[] {"select category_id,category_2,active_ind    from sr_bus_dir_cats    where (category_1 = ", ")and (category_2 is not null and category_2 <> '')and (category_3 = '' or category_3 is null)   order by category_2 "},new IPBValue[] {sl_bus_cat_level1},c__traveller.GetCurrentApplication().sqlca);
}
PBSQL.Open(PBSession.CurrentSession.rtthis, cur_bus_l2);
while((bool)(i_post_check == new PBLong(0))) {
IPBValue[] fetch_values = new IPBValue[] {sl_bus_cat_code, sl_category, active_ind};
PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_bus_l2, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String},fetch_values);
sl_bus_cat_code = (PBString)(fetch_values[0]);sl_category = (PBString)(fetch_values[1]);active_ind = (PBString)(fetch_values[2]);
if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))) {
i_post_check = new PBLong(1);
} else {
ix = ix + 1;
ls_bus_cat_det.bus_cat_code = sl_bus_cat_code;
// Level 1 comes from the requested category and level 2 from the fetched row. bus_cat_level3 is
// never set in this branch, so it keeps its default.
ls_bus_cat_det.bus_cat_level1 = sl_bus_cat_level1;
ls_bus_cat_det.bus_cat_level2 = sl_category;
ls_bus_cat_det.active_ind = active_ind;
((PBArray)ls_bus_cat_list.bus_categories)[ls_bus_cat_list.bus_categories.Extend((int)(ix))] = PBSystemFunctions.PBClone(ls_bus_cat_det);
}
}
PBSQL.Close(PBSession.CurrentSession.rtthis, cur_bus_l2);
}
// Only a level-2 category takes this branch. It lists the level-3 rows sharing both parent names.
// The level-2 test differs from the branch above, so at most one of the two runs. A level-3
// category matches neither and returns an empty list.
if((bool)(sl_bus_cat_level1 != new PBString("") & sl_bus_cat_level2 != new PBString("") & sl_bus_cat_level3 == new PBString(""))) {
cur_bus_l3 = new DBCursor("__DBVARPrefix_c3",new string[] {"select category_id,category_3,active_ind    from sr_bus_dir_cats    where (category_1 = ", ")and (category_2 = ", ")and (category_3 is not null and category_3 <> '')   order by category_3 "},new IPBValue[] {sl_bus_cat_level1, sl_bus_cat_level2},c__traveller.GetCurrentApplication().sqlca);
if(cur_bus_l3 == null) {
cur_bus_l3 = new DBCursor("__DBVARPrefix_c3",new string[] {"select category_id,category_3,active_ind    from sr_bus_dir_cats    where (category_1 = ", ")and (category_2 = ", ")and (category_3 is not null and category_3 <> '')   order by category_3 "},new IPBValue[] {sl_bus_cat_level1, sl_bus_cat_level2},c__traveller.GetCurrentApplication().sqlca);
}
PBSQL.Open(PBSession.CurrentSession.rtthis, cur_bus_l3);
while((bool)(i_post_check == new PBLong(0))) {
IPBValue[] fetch_values = new IPBValue[] {sl_bus_cat_code, sl_category, active_ind};
PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_bus_l3, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String},fetch_values);
sl_bus_cat_code = (PBString)(fetch_values[0]);sl_category = (PBString)(fetch_values[1]);active_ind = (PBString)(fetch_values[2]);
if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))) {
i_post_check = new PBLong(1);
} else {
ix = ix + 1;
ls_bus_cat_det.bus_cat_code = sl_bus_cat_code;
ls_bus_cat_det.bus_cat_level1 = sl_bus_cat_level1;
ls_bus_cat_det.bus_cat_level2 = sl_bus_cat_level2;
ls_bus_cat_det.bus_cat_level3 = sl_category;
ls_bus_cat_det.active_ind = active_ind;
((PBArray)ls_bus_cat_list.bus_categories)[ls_bus_cat_list.bus_categories.Extend((int)(ix))] = PBSystemFunctions.PBClone(ls_bus_cat_det);
}
}
PBSQL.Close(PBSession.CurrentSession.rtthis, cur_bus_l3);
}
}
}
// Status 0 and an empty message are set for every validated call, including calls where the select
// found nothing.
ls_bus_cat_list.ws_status = new PBLong(0);
ls_bus_cat_list.ws_message = new PBString("");
}
// Pos returns 0 when "database" does not occur in the message. In that case PBSQL.Stop is called
// on sqlca, and a message containing the word skips the call.
pos = PBSystemFunctions.Pos(ls_error_msg, new PBString("database"));
if((bool)(pos == new PBInt(0))) {
PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
}
return ls_bus_cat_list;
}
}
