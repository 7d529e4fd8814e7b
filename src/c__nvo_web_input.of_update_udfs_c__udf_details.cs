// Name         : c__nvo_web_input
// Library      : c:\devt\merit\belnenor\velsavik.pbl

using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_web_input : PBNonVisualObject
{

	/// <summary>
	/// Saves a request's submitted user-defined field values and records audited changes against
	/// held values. It reads the request's service, request and function codes from sr_web_input,
	/// clears the request's rows in sr_web_inp_udfs, then inserts one row per element of a_data,
	/// stamping each row with those codes. After each committed insert it looks up the matching
	/// held value in sr_web_hold_udfs. When the submitted value differs, it either writes a new
	/// pb_audit entry or refreshes the new_data of the single existing one. Failures are reported
	/// through ws_status and ws_message on the returned c__request_udf_list, and an empty a_data or
	/// a blank service code returns it untouched.
	/// </summary>
	[PBFunctionAttribute("of_update_udfs", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__request_udf_list of_update_udfs_c__udf_details(PBLong request_id, [PBArrayAttribute(typeof(c__udf_details))]PBUnboundedArray a_data, PBString user_id)
	{
		PBLong l_Counter = PBLong.DefaultValue ;
		PBUnboundedLongArray l_udf_nos = new PBUnboundedLongArray();
		PBUnboundedLongArray l_order_nos = new PBUnboundedLongArray();
		PBUnboundedLongArray l_udf_levels = new PBUnboundedLongArray();
		PBUnboundedLongArray l_field_size = new PBUnboundedLongArray();
		PBInt li_count = PBInt.DefaultValue ;
		PBUnboundedStringArray l_udf_names = new PBUnboundedStringArray();
		PBUnboundedStringArray l_udf_types = new PBUnboundedStringArray();
		PBUnboundedStringArray l_udf_looktypes = new PBUnboundedStringArray();
		PBUnboundedStringArray l_udf_operators = new PBUnboundedStringArray();
		PBUnboundedStringArray l_dep_values = new PBUnboundedStringArray();
		PBUnboundedStringArray l_mandat_ind = new PBUnboundedStringArray();
		PBUnboundedStringArray l_active_ind = new PBUnboundedStringArray();
		PBUnboundedStringArray l_udf_values = new PBUnboundedStringArray();
		PBUnboundedStringArray l_level = new PBUnboundedStringArray();
		PBString l_service = PBString.DefaultValue ;
		PBString l_request = PBString.DefaultValue ;
		PBString l_function = PBString.DefaultValue ;
		PBString ls_errmsg = PBString.DefaultValue ;
		PBString ls_data_value = PBString.DefaultValue ;
		PBString ls_temp = PBString.DefaultValue ;

		c__request_udf_list lnv_stat;
		// The status object is created before any checks, so every exit path, including the early
		// ones, returns an instance. It is written to only when the delete or an insert fails.
		lnv_stat = (c__request_udf_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));
		// PowerBuilder arrays are 1-based, so an upper bound of 0 means no details were sent, and
		// nothing is done, not even the delete.
		if(PBCont.cb((PBSystemFunctions.UpperBound(a_data))>(new PBInt(0))))
		{
			IPBValue[] args1 = new IPBValue[3];
			args1[0] = l_service;
			args1[1] = l_request;
			args1[2] = l_function;

			IPBValue[] params1 = new IPBValue[1];
			params1[0] = request_id;
			DBStatement stmt1 = new DBStatement(
				new DBStatement(new string[]{"select service_code,request_code,function_code     from sr_web_input    where request_id = ", " "}, params1),
				new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
			// The three codes land in args1 and are read back from it on the next lines. They are
			// later copied into every inserted row and used as part of the hold-table key.
			PBSQL.Select(PBSession.CurrentSession.rtthis, stmt1, params1, args1, new PBDataType[]{PBDataType.PBChar,PBDataType.PBChar,PBDataType.PBChar}, c__traveller.GetCurrentApplication().sqlca);
			l_service = (PBString)args1[0];
			l_request = (PBString)args1[1];
			l_function = (PBString)args1[2];
			// Null codes are turned into empty strings so that the blank-service test below, the
			// later inserts and the key comparisons all work with a plain value.
			if(PBCont.cb((PBSystemFunctions.IsNull(l_service))))
			{
				l_service = new PBString("");
			}

			if(PBCont.cb((PBSystemFunctions.IsNull(l_request))))
			{
				l_request = new PBString("");
			}

			if(PBCont.cb((PBSystemFunctions.IsNull(l_function))))
			{
				l_function = new PBString("");
			}

			// With no service code the method returns before deleting or inserting anything.
			if(PBCont.cb((l_service)==(new PBString(""))))
			{
				return lnv_stat;
			}

			// Auto-commit is turned off so the delete can be committed or rolled back as one unit.
			// It is switched back on only after a successful commit; after a rollback it stays off
			// for the rest of the loop. A delete that fails with an error returns the error status.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			IPBValue[] params2 = new IPBValue[1];
			params2[0] = request_id;
			PBSQL.Delete(PBSession.CurrentSession.rtthis,
				new DBStatement(new string[]{"delete from sr_web_inp_udfs where request_id = ", " "}, params2),
				params2, c__traveller.GetCurrentApplication().sqlca);
			// SQLCode 0 means rows were deleted, and the delete is committed. SQLCode 100 means
			// there were no rows to delete, which is not treated as an error, and the transaction
			// is simply rolled back.
			if(PBCont.cb((c__traveller.GetCurrentApplication().sqlca.SQLCode)==(new PBInt(0))))
			{
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
			}
			else if(PBCont.cb((c__traveller.GetCurrentApplication().sqlca.SQLCode)==(new PBInt(100))))
			{
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			else
			{
				// The error text is read before the rollback, so the message reports the delete's
				// own error.
				ls_errmsg = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				lnv_stat.ws_status = new PBInt(-1);
				lnv_stat.ws_message = new PBString("Error updating udf data. SQL Error: ")+ls_errmsg;
				return lnv_stat;
			}

			// The counter runs from 1 to the upper bound of a_data. The same index addresses
			// a_data and every parallel array filled below.
			l_Counter = new PBInt(1);
			while(PBCont.cb((l_Counter)<=(PBSystemFunctions.UpperBound(a_data))))
			{
				((PBArray)l_udf_nos)[l_udf_nos.Extend((int)(l_Counter))] = ((c__udf_details)((PBArray)(a_data))[l_Counter]).udf_number;
				((PBArray)l_order_nos)[l_order_nos.Extend((int)(l_Counter))] = ((c__udf_details)((PBArray)(a_data))[l_Counter]).udf_order;
				((PBArray)l_udf_names)[l_udf_names.Extend((int)(l_Counter))] = ((c__udf_details)((PBArray)(a_data))[l_Counter]).udf_name;
				((PBArray)l_udf_types)[l_udf_types.Extend((int)(l_Counter))] = ((c__udf_details)((PBArray)(a_data))[l_Counter]).udf_type;
				((PBArray)l_udf_looktypes)[l_udf_looktypes.Extend((int)(l_Counter))] = ((c__udf_details)((PBArray)(a_data))[l_Counter]).udf_looktype;
				((PBArray)l_udf_levels)[l_udf_levels.Extend((int)(l_Counter))] = ((c__udf_details)((PBArray)(a_data))[l_Counter]).udf_depends;
				((PBArray)l_udf_operators)[l_udf_operators.Extend((int)(l_Counter))] = ((c__udf_details)((PBArray)(a_data))[l_Counter]).udf_op_code;
				((PBArray)l_dep_values)[l_dep_values.Extend((int)(l_Counter))] = ((c__udf_details)((PBArray)(a_data))[l_Counter]).udf_dep_value;
				((PBArray)l_field_size)[l_field_size.Extend((int)(l_Counter))] = ((c__udf_details)((PBArray)(a_data))[l_Counter]).udf_fld_size;
				((PBArray)l_mandat_ind)[l_mandat_ind.Extend((int)(l_Counter))] = ((c__udf_details)((PBArray)(a_data))[l_Counter]).udf_mandatory_ind;
				((PBArray)l_active_ind)[l_active_ind.Extend((int)(l_Counter))] = ((c__udf_details)((PBArray)(a_data))[l_Counter]).udf_active_ind;
				((PBArray)l_udf_values)[l_udf_values.Extend((int)(l_Counter))] = ((c__udf_details)((PBArray)(a_data))[l_Counter]).udf_data;
				((PBArray)l_level)[l_level.Extend((int)(l_Counter))] = ((c__udf_details)((PBArray)(a_data))[l_Counter]).udf_level;

				// The nine parameters must stay in the order of the insert's column list:
				// request_id, order_no, udf_level, udf_no, udf_type and data_value, then the three
				// codes.
				IPBValue[] params3 = new IPBValue[9];
				params3[0] = request_id;
				params3[1] = (PBLong)((PBArray)l_order_nos)[l_order_nos.Extend((int)(l_Counter))];
				params3[2] = (PBString)((PBArray)l_level)[l_level.Extend((int)(l_Counter))];
				params3[3] = (PBLong)((PBArray)l_udf_nos)[l_udf_nos.Extend((int)(l_Counter))];
				params3[4] = (PBString)((PBArray)l_udf_types)[l_udf_types.Extend((int)(l_Counter))];
				params3[5] = (PBString)((PBArray)l_udf_values)[l_udf_values.Extend((int)(l_Counter))];
				params3[6] = l_service;
				params3[7] = l_request;
				params3[8] = l_function;
				PBSQL.Insert(PBSession.CurrentSession.rtthis,
					new DBStatement(new string[]{
						"insert into sr_web_inp_udfs (request_id,   order_no,   udf_level,   udf_no,   udf_type,   data_value,   service_code,   request_code,   function_code)   values (",
						",   ",
						",   ",
						",   ",
						",   ",
						",   ",
						",   ",
						",   ",
						",   ",
						")"}, params3),
					params3, c__traveller.GetCurrentApplication().sqlca);

				// Each insert is committed on its own, so rows inserted before a later failure
				// stay saved.
				if(PBCont.cb((c__traveller.GetCurrentApplication().sqlca.SQLCode)==(new PBInt(0))))
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

					// The audit field name is "UDF-" plus the detail's udf_name. For a udf_name of
					// COLOR and a request_id of 42, pb_audit is searched with change_field
					// UDF-COLOR and record_key "42".
					ls_temp = new PBString("UDF-")+(PBString)((PBArray)l_udf_names)[l_Counter];

					ls_data_value = PBString.DefaultValue ;
					IPBValue[] args2 = new IPBValue[1];
					args2[0] = ls_data_value;

					// The held value is found by the request, the three codes, the order number,
					// the level and the UDF number, which are the same values just inserted.
					IPBValue[] params4 = new IPBValue[7];
					params4[0] = request_id;
					params4[1] = l_service;
					params4[2] = l_request;
					params4[3] = l_function;
					params4[4] = (PBLong)((PBArray)l_order_nos)[l_order_nos.Extend((int)(l_Counter))];
					params4[5] = (PBString)((PBArray)l_level)[l_level.Extend((int)(l_Counter))];
					params4[6] = (PBLong)((PBArray)l_udf_nos)[l_udf_nos.Extend((int)(l_Counter))];
					DBStatement stmt4 = new DBStatement(
						new DBStatement(new string[]{
							"select data_value     from sr_web_hold_udfs    where request_id = ",
							"    and service_code = ",
							"    and request_code = ",
							"    and function_code = ",
							"    and order_no = ",
							"    and udf_level = ",
							"    and udf_no = ",
							" "}, params4),
						new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
					PBSQL.Select(PBSession.CurrentSession.rtthis, stmt4, params4, args2, new PBDataType[]{PBDataType.PBChar}, c__traveller.GetCurrentApplication().sqlca);
					ls_data_value = (PBString)args2[0];

					// Only a value that differs from the held one is audited. If the two match,
					// nothing is written to pb_audit for this detail.
					if(PBCont.cb(ls_data_value!=(PBString)((PBArray)l_udf_values)[l_Counter]))
					{

						IPBValue[] args3 = new IPBValue[1];
						args3[0] = li_count;

						IPBValue[] params5 = new IPBValue[2];
						params5[0] = ls_temp;
						params5[1] = PBSystemFunctions.String(request_id);
						// Counting the existing modify entries for this field and request decides
						// between adding a new audit entry and updating the one already written.
						DBStatement stmt5 = new DBStatement(
							new DBStatement(new string[]{
								"select count (*)    from pb_audit    where upper (entity)= 'REQUEST'    and upper (sub_entity)= 'ALLOCATION'    and change_field = ",
								"    and operation = 'M'    and record_key = ",
								" "}, params5),
							new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
						PBSQL.Select(PBSession.CurrentSession.rtthis, stmt5, params5, args3, new PBDataType[]{PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
						li_count = (PBInt)args3[0];

						if(PBCont.cb((li_count)==(new PBInt(0))))
						{
							// The new audit entry records the held value as the old data and the
							// submitted value as the new data, under the caller's user_id.
							c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,new PBString("REQUEST"),new PBString("ALLOCATION"),ls_temp,new PBString("M"),PBSystemFunctions.String(request_id),ls_data_value,(PBString)((PBArray)l_udf_values)[l_Counter])
;
						}
						else
						{
							// With exactly one matching entry, only its new_data is replaced, so
							// the old data it first recorded is kept. With two or more entries,
							// nothing is changed.
							if(PBCont.cb((li_count)==(new PBInt(1))))
							{
								// Auto-commit is switched off here so the update can be committed
								// or rolled back. It is not switched back on afterwards, so later
								// statements in the loop run with it off.
								c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

								IPBValue[] params6 = new IPBValue[3];
								params6[0] = (PBString)((PBArray)l_udf_values)[l_udf_values.Extend((int)(l_Counter))];
								params6[1] = ls_temp;
								params6[2] = PBSystemFunctions.String(request_id);
								PBSQL.Update(PBSession.CurrentSession.rtthis,
									new DBStatement(new string[]{
										"update pb_audit    set new_data = ",
										"    where upper (entity)= 'REQUEST'    and upper (sub_entity)= 'ALLOCATION'    and change_field = ",
										"    and operation = 'M'    and record_key = ",
										" "}, params6),
									params6, c__traveller.GetCurrentApplication().sqlca);

								// A failed audit update is rolled back without changing ws_status,
								// and the loop goes on.
								if(PBCont.cb((c__traveller.GetCurrentApplication().sqlca.SQLCode)==(new PBInt(0))))
								{
									PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								}
								else
								{
									PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								}


							}
						}
					}
				}
				else
				{
					// A failed insert is rolled back and flagged with status -1, but the loop
					// continues with the next detail. Later successes do not clear the flag, so
					// the returned message describes the last failed insert.
					ls_errmsg = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					lnv_stat.ws_status = new PBInt(-1);
					lnv_stat.ws_message = new PBString("Error updating udf data. SQL Error: ")+ls_errmsg;

				}

				l_Counter = l_Counter+1;
			}
		}

		// Reached after the loop or when a_data is empty. The status object still holds whatever a
		// failed insert set.
		return lnv_stat;
	}
}
