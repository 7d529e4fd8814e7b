public partial class c__nvo_merit_view : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Works out from the view's saved filter and output fields whether the view lists actions or
	/// requests, and returns "action" or "request". Along the way it sets ib_only_act_com, ib_crr
	/// and ib_crr_only, which are left unchanged on paths that skip them. Every query reads the
	/// shared application transaction and is keyed by istr_view_id. ib_crr must be set here before
	/// of_set_raw_data runs.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_get_filter_cnt", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBString of_get_filter_cnt()
	{
		Sybase.PowerBuilder.PBLong cfield_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong lcnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong lret = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_reason = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong lcnt2 = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.IPBValue[] lv_out;
		// Select writes its single result into lv_out[0], so the array is rebuilt around the
		// target variable before each query and the value is read back with a cast afterwards.
		lv_out = new Sybase.PowerBuilder.IPBValue[]{cfield_count};
		// First check counts the view's filter rows whose field belongs to the sr_assigned_to
		// table. istr_view_id is passed as the value placed between the two SQL text fragments.
		Sybase.PowerBuilder.DB.PBSQL.Select((Sybase.PowerBuilder.PBSessionBase.CurrentSession as Sybase.PowerBuilder.Web.PBSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select count (*) " + "   from sr_mview_filter a,sr_mview_fields b " + "   where a.field_id = b.field_id " + "   and a.view_id = ", 
		" " + "   and b.table_name = 'sr_assigned_to' "}, new Sybase.PowerBuilder.IPBValue[]{istr_view_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{istr_view_id}, lv_out, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
		cfield_count = (Sybase.PowerBuilder.PBLong)lv_out[0];
		// The four counts form a fallback chain: each later query runs only when every earlier one
		// returned 0. cfield_count therefore ends as the first nonzero count, or 0 if all four are
		// zero.
		if ((bool)(cfield_count == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
		lv_out = new Sybase.PowerBuilder.IPBValue[]{cfield_count};
		// Second check counts filter rows for field_id '02' on this view, whatever table that
		// field maps to.
		Sybase.PowerBuilder.DB.PBSQL.Select((Sybase.PowerBuilder.PBSessionBase.CurrentSession as Sybase.PowerBuilder.Web.PBSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select count (*) " + "   from sr_mview_filter " + "   where field_id = '02' " + "   and view_id = ", " "}, new Sybase.PowerBuilder.IPBValue[]{istr_view_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{istr_view_id}, lv_out, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
		cfield_count = (Sybase.PowerBuilder.PBLong)lv_out[0];
		if ((bool)(cfield_count == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
		lv_out = new Sybase.PowerBuilder.IPBValue[]{cfield_count};
		// Third check looks at the output (displayed) fields instead of the filter, again for
		// sr_assigned_to fields.
		Sybase.PowerBuilder.DB.PBSQL.Select((Sybase.PowerBuilder.PBSessionBase.CurrentSession as Sybase.PowerBuilder.Web.PBSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select count (*) " + "   from sr_mview_output a,sr_mview_fields b " + "   where a.field_id = b.field_id " + "   and a.view_id = ", 
		" " + "   and b.table_name = 'sr_assigned_to' "}, new Sybase.PowerBuilder.IPBValue[]{istr_view_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{istr_view_id}, lv_out, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
		cfield_count = (Sybase.PowerBuilder.PBLong)lv_out[0];
		if ((bool)(cfield_count == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
		lv_out = new Sybase.PowerBuilder.IPBValue[]{cfield_count};
		// Last fallback counts output rows with field_id '02'.
		Sybase.PowerBuilder.DB.PBSQL.Select((Sybase.PowerBuilder.PBSessionBase.CurrentSession as Sybase.PowerBuilder.Web.PBSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select count (*) " + "   from sr_mview_output " + "   where field_id = '02' " + "   and view_id = ", 
		" "}, new Sybase.PowerBuilder.IPBValue[]{istr_view_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{istr_view_id}, lv_out, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
		cfield_count = (Sybase.PowerBuilder.PBLong)lv_out[0];
		}
		}
		}
		// lret keeps the real count from the chain, because cfield_count can be forced to 1 just
		// below. For example, if all four counts are 0 and istr_datetype is "5", cfield_count
		// becomes 1 but lret stays 0.
		lret = cfield_count;
		if ((bool)(cfield_count == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
		// When no assigned-to field is used, date types "4", "5" or "6" still force the action
		// level. Any other value, including an empty one, leaves the count at 0 and the result
		// becomes "request".
		if ((bool)(istr_datetype == new Sybase.PowerBuilder.PBString("4") | istr_datetype == new Sybase.PowerBuilder.PBString("5") | istr_datetype == new Sybase.PowerBuilder.PBString("6")))
		cfield_count = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
		}
		if ((bool)(cfield_count > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
		ls_reason = new Sybase.PowerBuilder.PBString("action");
		// ib_only_act_com is only set when the winning count in the chain was exactly 1. This
		// holds whichever of the four queries supplied that count, so a single filter row also
		// qualifies. On any other count, including the forced-to-1 case where lret is 0, the flag
		// keeps its prior value.
		if ((bool)(lret == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))
		{
		lv_out = new Sybase.PowerBuilder.IPBValue[]{lcnt};
		// Reads the field_id of the one sr_assigned_to output field as an integer. If the view has
		// more than one such row, the query returns several rows rather than a single value.
		Sybase.PowerBuilder.DB.PBSQL.Select((Sybase.PowerBuilder.PBSessionBase.CurrentSession as Sybase.PowerBuilder.Web.PBSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select a.field_id " + "    from sr_mview_output a,sr_mview_fields b " + "   where a.field_id = b.field_id " + "   and a.view_id = ", 
		" " + "   and b.table_name = 'sr_assigned_to' "}, new Sybase.PowerBuilder.IPBValue[]{istr_view_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{istr_view_id}, lv_out, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
		lcnt = (Sybase.PowerBuilder.PBLong)lv_out[0];
		// The flag is true only when that single assigned-to output field has id 15.
		if ((bool)(lcnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(15)))
		ib_only_act_com = new Sybase.PowerBuilder.PBBoolean(true);
		else
		ib_only_act_com = new Sybase.PowerBuilder.PBBoolean(false);
		}
		}
		else
		{
		ls_reason = new Sybase.PowerBuilder.PBString("request");
		}
		// Independently of the action/request choice, the rest of the method checks whether the
		// output uses sr_crr_case_dets fields. cfield_count is reused for this check.
		lv_out = new Sybase.PowerBuilder.IPBValue[]{cfield_count};
		Sybase.PowerBuilder.DB.PBSQL.Select((Sybase.PowerBuilder.PBSessionBase.CurrentSession as Sybase.PowerBuilder.Web.PBSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select count (*) " + "   from sr_mview_output a,sr_mview_fields b " + "   where a.field_id = b.field_id " + "   and a.view_id = ", 
		" " + "   and b.table_name = 'sr_crr_case_dets' "}, new Sybase.PowerBuilder.IPBValue[]{istr_view_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{istr_view_id}, lv_out, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
		cfield_count = (Sybase.PowerBuilder.PBLong)lv_out[0];
		if ((bool)(cfield_count > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
		// ib_crr makes of_set_raw_data join sr_crr_case_dets and add rc.* to its select list.
		ib_crr = new Sybase.PowerBuilder.PBBoolean(true);
		lv_out = new Sybase.PowerBuilder.IPBValue[]{cfield_count};
		// Counts output fields from any other table, to decide whether the view shows only CRR
		// case details.
		Sybase.PowerBuilder.DB.PBSQL.Select((Sybase.PowerBuilder.PBSessionBase.CurrentSession as Sybase.PowerBuilder.Web.PBSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select count (*) " + "   from sr_mview_output a,sr_mview_fields b " + "   where a.field_id = b.field_id " + "   and a.view_id = ", 
		" " + "   and b.table_name <> 'sr_crr_case_dets' "}, new Sybase.PowerBuilder.IPBValue[]{istr_view_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{istr_view_id}, lv_out, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
		cfield_count = (Sybase.PowerBuilder.PBLong)lv_out[0];
		if ((bool)(cfield_count > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
		lv_out = new Sybase.PowerBuilder.IPBValue[]{lcnt2};
		// A case_id output field is treated as compatible with a CRR-only view. If one is present,
		// the count of other-table fields is zeroed below, so ib_crr_only can still be true.
		Sybase.PowerBuilder.DB.PBSQL.Select((Sybase.PowerBuilder.PBSessionBase.CurrentSession as Sybase.PowerBuilder.Web.PBSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select count (*) " + "   from sr_mview_output a,sr_mview_fields b " + "   where a.field_id = b.field_id " + "   and a.view_id = ", 
		" " + "   and b.field_name = 'case_id' "}, new Sybase.PowerBuilder.IPBValue[]{istr_view_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{istr_view_id}, lv_out, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
		lcnt2 = (Sybase.PowerBuilder.PBLong)lv_out[0];
		if ((bool)(lcnt2 > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		cfield_count = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		}
		// ib_crr_only is true when no output field comes from another table, or when case_id is
		// among the output fields. For example, two CRR fields plus case_id gives other-count 1
		// and lcnt2 1, so the count is reset to 0 and the flag is true.
		if ((bool)(cfield_count == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		ib_crr_only = new Sybase.PowerBuilder.PBBoolean(true);
		else
		ib_crr_only = new Sybase.PowerBuilder.PBBoolean(false);
		}
		else
		{
		// Without CRR output fields only ib_crr is cleared; ib_crr_only keeps whatever value it
		// had before.
		ib_crr = new Sybase.PowerBuilder.PBBoolean(false);
		}
		return ls_reason;
	}
	/// <summary>
	/// Builds the raw-data SQL for the view and creates dw_list from it as a grid DataWindow. It
	/// reports failure through the returned c__ws_result. a_level is compared with "action", the
	/// value of_get_filter_cnt returns, and the CRR join depends on ib_crr, which that method sets.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_set_raw_data", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__ws_result of_set_raw_data(Sybase.PowerBuilder.PBString a_level)
	{
		Sybase.PowerBuilder.PBString sql_syntax = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString my_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_error = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_err = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_where = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_temp = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_new_where = Sybase.PowerBuilder.PBString.DefaultValue;
		// result is created through the current session. It is returned unchanged on success, so
		// its status and message keep whatever defaults the instance starts with.
		c__ws_result result = (c__ws_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		ls_temp = a_level;
		// Turns AutoCommit off on the shared application transaction object. The setting is not
		// restored before this method returns.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
		// Chooses one of four select statements. The "action" level adds the sr_assigned_to join
		// with a.*, and ib_crr adds the sr_crr_case_dets join with rc.*. A value other than
		// exactly "action", including empty, gets the request-level statement.
		if ((bool)(ib_crr == new Sybase.PowerBuilder.PBBoolean(true)))
		{
		// All variants are LEFT OUTER JOINs from sr_requests, so requests without an address, name
		// or other matching row are still returned. The action variants can return one row per
		// assignment of a request. sr_data_service d is comma-joined last and restricted by the
		// WHERE clause built below.
		if ((bool)(ls_temp == new Sybase.PowerBuilder.PBString("action")))
		my_sql = new Sybase.PowerBuilder.PBString("select r.*,  ad.*, adl.*, n.name_id, n.surname, n.given_names, n.initials, n.pref_title, n.telephone, ") + new Sybase.PowerBuilder.PBString("n.work_phone, n.mobile_no, n.fax_no, n.email_address, n.company_name, n.name_ctr, a.*, rt.language_code, rc.*,rp.* ") + new Sybase.PowerBuilder.PBString("FROM   sr_requests r  LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_assigned_to a ON a.request_id = r.request_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_new_address ad ON r.address_id = ad.address_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_new_address adl ON r.location_id = adl.address_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_new_name n ON r.name_id = n.name_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_req_ufields rt ON r.request_id = rt.request_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_crr_case_dets rc ON r.request_id = rc.request_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_req_points rp ON r.request_id = rp.request_id, ") + new Sybase.PowerBuilder.PBString("sr_data_service d ");
		else
		my_sql = new Sybase.PowerBuilder.PBString("select r.*,  ad.*, adl.*, n.name_id, n.surname, n.given_names, n.initials, n.pref_title, n.telephone, ") + new Sybase.PowerBuilder.PBString("n.work_phone, n.mobile_no, n.fax_no, n.email_address, n.company_name, n.name_ctr, rt.language_code, rc.*, rp.* ") + new Sybase.PowerBuilder.PBString("FROM   sr_requests r  LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_new_address ad ON r.address_id = ad.address_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_new_address adl ON r.location_id = adl.address_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_new_name n ON r.name_id = n.name_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_req_ufields rt ON r.request_id = rt.request_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_crr_case_dets rc ON r.request_id = rc.request_id LEFT OUTER JOIN  ") + new Sybase.PowerBuilder.PBString("sr_req_points rp ON r.request_id = rp.request_id, ") + new Sybase.PowerBuilder.PBString("sr_data_service d ");
		}
		else
		{
		// Non-CRR variants omit sr_crr_case_dets, so neither a join nor rc columns appear in the
		// result set.
		if ((bool)(ls_temp == new Sybase.PowerBuilder.PBString("action")))
		my_sql = new Sybase.PowerBuilder.PBString("select r.*,  ad.*, adl.*, n.name_id, n.surname, n.given_names, n.initials, n.pref_title,n.telephone, ") + new Sybase.PowerBuilder.PBString("n.work_phone, n.mobile_no, n.fax_no, n.email_address, n.company_name, n.name_ctr, a.*, rt.language_code, rp.* ") + new Sybase.PowerBuilder.PBString("FROM   sr_requests r  LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_assigned_to a ON a.request_id = r.request_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_new_address ad ON r.address_id = ad.address_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_new_address adl ON r.location_id = adl.address_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_new_name n ON r.name_id = n.name_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_req_ufields rt ON r.request_id = rt.request_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_req_points rp ON r.request_id = rp.request_id, ") + new Sybase.PowerBuilder.PBString("sr_data_service d ");
		else
		my_sql = new Sybase.PowerBuilder.PBString("select r.*,  ad.*, adl.*, n.name_id, n.surname, n.given_names, n.initials, n.pref_title, n.telephone, ") + new Sybase.PowerBuilder.PBString("n.work_phone, n.mobile_no, n.fax_no, n.email_address, n.company_name, n.name_ctr, rt.language_code, rp.* ") + new Sybase.PowerBuilder.PBString("FROM   sr_requests r  LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_new_address ad ON r.address_id = ad.address_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_new_address adl ON r.location_id = adl.address_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_new_name n ON r.name_id = n.name_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_req_ufields rt ON r.request_id = rt.request_id LEFT OUTER JOIN ") + new Sybase.PowerBuilder.PBString("sr_req_points rp ON r.request_id = rp.request_id, ") + new Sybase.PowerBuilder.PBString("sr_data_service d ");
		}
		// The base WHERE links each request to its sr_data_service row by service_code and
		// request_code. Its trailing space separates it from the appended view conditions.
		ls_where = new Sybase.PowerBuilder.PBString("WHERE (d.service_code = r.service_code) ") + new Sybase.PowerBuilder.PBString("and (d.request_code = r.request_code) ");
		// The view-specific conditions from of_get_new_where are appended directly after the base
		// clause and before ORDER BY. Ordering by request_id keeps the rows for one request
		// together.
		ls_new_where = ls_where + of_get_new_where();
		ls_new_where += new Sybase.PowerBuilder.PBString(" ORDER BY r.request_id");
		my_sql += ls_new_where;
		// SyntaxFromSQL turns the SQL into DataWindow source with a grid style and reports
		// problems through ls_error. A non-empty error string is the only failure test used.
		sql_syntax = c__traveller.GetCurrentApplication().sqlca.SyntaxFromSQL(my_sql, new Sybase.PowerBuilder.PBString("Style(Type=GRID)"), ref ls_error);
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Len(ls_error) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
		// Status -1 with the error text signals failure to the caller. dw_list is not touched on
		// this path.
		result.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
		result.ws_message = ls_error;
		return result;
		}
		else
		{
		// Replaces dw_list's definition with the generated syntax. Failure is detected only by a
		// non-empty ls_err, and the message is passed back with status -1.
		dw_list.Create(sql_syntax, ref ls_err);
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Len(ls_err) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
		result.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
		result.ws_message = ls_err;
		return result;
		}
		else
		return result;
		}
	}
}
