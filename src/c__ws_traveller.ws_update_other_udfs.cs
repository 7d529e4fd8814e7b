/*
 * Two web service functions that each check the caller's credentials with f_check_login and return
 * a result object whose ws_status and ws_message report the outcome. ws_update_other_udfs takes a
 * list of user-defined field values for one key and one class (Name, Address or Facility) and
 * copies them into parallel arrays. It then reads each field's stored value from sr_data_udf and
 * inserts it, updates it, or leaves it alone, committing or rolling back each write separately.
 * ws_get_edms_request_list picks a document-management integration from ini settings and hands the
 * doc_id lookup to it. Both use the application's shared sqlca transaction and may disconnect it
 * at the end, depending on the login message.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
public partial class c__ws_traveller : PBNonVisualObject    {

    #region PowerBuilder -> .NET API
	// PowerScript functions
	// PROTOTYPE:public function c__request_udf_list ws_update_other_udfs(string user_id,string password,long key_id,string udf_class,c__request_udf_list a_data)
	[PBFunction("ws_update_other_udfs", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__request_udf_list ws_update_other_udfs(PBString user_id, PBString password, PBLong key_id, PBString udf_class, c__request_udf_list a_data)
	{
		//       string (detailed error message)
		//      int - 0 = Successful,
		//            -1 = Error, 
		//            -2 = System Error, 
		//            -3 = DataSource Error
		// PowerScript local variable declarations and initializations

		PBLong ll_ret=PBLong.DefaultValue;
		PBLong li_cnt=PBLong.DefaultValue;
		PBLong li_cnt1=PBLong.DefaultValue;
		// These parallel arrays are filled from the same detail object on each pass, so index i in
		// every array describes the same field.
		PBUnboundedLongArray li_udf_number=new PBUnboundedLongArray();
		PBUnboundedLongArray li_udf_order=new PBUnboundedLongArray();
		PBUnboundedLongArray li_udf_depends=new PBUnboundedLongArray();
		PBUnboundedLongArray li_udf_fld_size=new PBUnboundedLongArray();
		PBLong ll_num_entries=PBLong.DefaultValue;
		PBLong ll_edms_id=PBLong.DefaultValue;
		PBLong ll_pos=PBLong.DefaultValue;
		PBString ls_ret_string=PBString.DefaultValue;
		PBString ls_data_value=PBString.DefaultValue;
		PBString ls_type_cd=PBString.DefaultValue;
		PBString ls_class_code=PBString.DefaultValue;
		PBString ls_ref_desc=PBString.DefaultValue;
		PBString ls_db_value=PBString.DefaultValue;
		PBUnboundedStringArray lc_udf_name=new PBUnboundedStringArray();
		PBUnboundedStringArray lc_udf_type=new PBUnboundedStringArray();
		PBUnboundedStringArray lc_udf_looktype=new PBUnboundedStringArray();
		PBUnboundedStringArray lc_udf_op_code=new PBUnboundedStringArray();
		PBUnboundedStringArray lc_udf_dep_value=new PBUnboundedStringArray();
		PBUnboundedStringArray lc_udf_mandatory_ind=new PBUnboundedStringArray();
		PBUnboundedStringArray lc_udf_active_ind=new PBUnboundedStringArray();
		PBUnboundedStringArray lc_udf_data=new PBUnboundedStringArray();
		PBString ls_db_message=PBString.DefaultValue;
		PBBoolean lb_success=PBBoolean.DefaultValue;
		PBBoolean lb_audit=PBBoolean.DefaultValue;
		
		c__login_result lnv_login=(c__login_result)this.CreateInstance(typeof(c__login_result));
		c__request_udf_list luo_request=(c__request_udf_list)this.CreateInstance(typeof(c__request_udf_list));
		c__request_udf_list lnv_ud=(c__request_udf_list)this.CreateInstance(typeof(c__request_udf_list));
		c__st_rs_event_ret ln_event=(c__st_rs_event_ret)this.CreateInstance(typeof(c__st_rs_event_ret));
		c__udf_details lnv_udf=(c__udf_details)this.CreateInstance(typeof(c__udf_details));
		
		// The login result supplies the success flag, status and message; the message is checked
		// again near the end to decide on disconnecting.
		lnv_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
		
		lb_success = lnv_login.validated;
		ll_ret = lnv_login.ws_status;
		ls_db_message = lnv_login.ws_message;
		
		// On a failed login only the login status and message are returned; no SQL runs and the
		// disconnect step further down is skipped.
		if (lb_success == (new PBBoolean(false))) 
		{
			lnv_ud.ws_message = ls_db_message;
			lnv_ud.ws_status = ll_ret;
		} 
		else 
		{
			//get udfs and if current not in list insert else update
			if (PBSystemFunctions.IsNull(udf_class)|udf_class == (new PBString("")))
			{
				// A null or empty class is rejected before any database access, with status -1.
				lnv_ud.ws_message = new PBString("Error - Please provide for which udf needs to be modified (Address, Name or Facility?)");
				lnv_ud.ws_status = new PBInt(-1);
				return lnv_ud;
			}
			luo_request = PBSystemFunctions.PBClone(a_data);
			// ll_edms_id holds the same value as key_id; the select filters on key_id, while the
			// update, insert and audit use ll_edms_id.
			ll_edms_id = key_id;
			// The class is matched after Upper, so "address" or "Address" both map to class code
			// "A" and audit description "Address"; any other text falls to the error branch below.
			if (PBSystemFunctions.Upper(udf_class) == (new PBString("NAME")))
			{
				ls_class_code = new PBString("N");
				ls_ref_desc = new PBString("Name");
			}
			else if (PBSystemFunctions.Upper(udf_class) == (new PBString("ADDRESS")))
			{
				ls_class_code = new PBString("A");
				ls_ref_desc = new PBString("Address");
			}
			else if (PBSystemFunctions.Upper(udf_class) == (new PBString("FACILITY")))
			{
				ls_class_code = new PBString("F");
				ls_ref_desc = new PBString("Facility");
			}
			else
			{
				lnv_ud.ws_message = new PBString("Error - Please provide for which udf needs to be modified (Address, Name or Facility?)");
				lnv_ud.ws_status = new PBInt(-1);
				return lnv_ud;
			}
			
			ls_type_cd = new PBString("Defined Field");
			// With zero entries both loops are skipped, so no SQL runs, but the disconnect check
			// at the end still applies.
			li_cnt1 = PBSystemFunctions.UpperBound(luo_request.udf_dets);
			// The trace string starts with the count, for example 3 entries gives "Found
			// 3entries|", and each field appends a "verb name|" segment.
			ls_db_value = ls_db_value + (new PBString("Found  ")) + PBSystemFunctions.String(li_cnt1) + (new PBString("entries|"));
			for (li_cnt = new PBLong(1); li_cnt <= li_cnt1; li_cnt += new PBLong(1))
			{
				// The loop reads from luo_request, the clone of a_data; the casts to long and
				// string in the later SQL calls rely on these arrays holding the matching types.
				lnv_udf = PBSystemFunctions.PBClone((c__udf_details)luo_request.udf_dets[li_cnt]);
				li_udf_number[li_udf_number.Extend((int)(li_cnt))] = lnv_udf.udf_number;
				li_udf_order[li_udf_order.Extend((int)(li_cnt))] = lnv_udf.udf_order;
				lc_udf_name[lc_udf_name.Extend((int)(li_cnt))] = lnv_udf.udf_name;
				lc_udf_type[lc_udf_type.Extend((int)(li_cnt))] = lnv_udf.udf_type;
				lc_udf_looktype[lc_udf_looktype.Extend((int)(li_cnt))] = lnv_udf.udf_looktype;
				li_udf_depends[li_udf_depends.Extend((int)(li_cnt))] = lnv_udf.udf_depends;
				lc_udf_op_code[lc_udf_op_code.Extend((int)(li_cnt))] = lnv_udf.udf_op_code;
				lc_udf_dep_value[lc_udf_dep_value.Extend((int)(li_cnt))] = lnv_udf.udf_dep_value;
				li_udf_fld_size[li_udf_fld_size.Extend((int)(li_cnt))] = lnv_udf.udf_fld_size;
				lc_udf_mandatory_ind[lc_udf_mandatory_ind.Extend((int)(li_cnt))] = lnv_udf.udf_mandatory_ind;
				lc_udf_active_ind[lc_udf_active_ind.Extend((int)(li_cnt))] = lnv_udf.udf_active_ind;
				lc_udf_data[lc_udf_data.Extend((int)(li_cnt))] = lnv_udf.udf_data;
			}
			
			// Each field is handled in its own select-then-write step, so earlier fields stay
			// committed even if a later one fails.
			for (li_cnt = new PBLong(1); li_cnt <= li_cnt1; li_cnt += new PBLong(1))
			{
				{
					// EXECSQL select data_value into :ls_data_value from sr_data_udf
					//				 where key_id = :key_id and
					//					( order_no = :li_udf_order[li_cnt] and
					//					  udf_no = :li_udf_number[li_cnt] and
					//					  udf_type = :lc_udf_type[li_cnt] and
					//					  class_code = :ls_class_code ); 
					IPBValue[] _31out = new IPBValue[] { ls_data_value };
					// The row is matched on key, order number, field number, field type and class
					// code; the fetched data_value is written into the _31out slot.
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
						new DBStatement(new DBStatement(new string[] {"select data_value "+
						"    from sr_data_udf "+
						"   where key_id = ",
						" and    order_no = ",
						" and    udf_no = ",
						" and    udf_type = ",
						" and    class_code = ",
						" "}, new IPBValue[] { 
						key_id,
						(PBLong)li_udf_order[li_cnt],
						(PBLong)li_udf_number[li_cnt],
						(PBString)lc_udf_type[li_cnt],
						ls_class_code}), 
						 new DBOutputVarInfo[] {
						new DBOutputVarInfo(false)}), new IPBValue[] { 
						key_id,
						(PBLong)li_udf_order[li_cnt],
						(PBLong)li_udf_number[li_cnt],
						(PBString)lc_udf_type[li_cnt],
						ls_class_code}, 
						_31out, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);

					// The value is read back from the output array because the select fills the
					// array slot rather than the local variable.
					ls_data_value = (PBString)_31out[0];
				}

				// SQLCode 0 means a row was found; any other code, including a database error,
				// goes to the insert branch.
				ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (ll_ret == new PBLong(0)) 
				{
					if (PBSystemFunctions.IsNull(ls_data_value)) 
					{
						// A stored null becomes an empty string, so a null in the table and an
						// empty incoming value count as unchanged.
						ls_data_value = new PBString("");
					}
					// Only a different value causes an update; an equal one just adds an
					// "Unchanged" trace segment.
					if (ls_data_value != (PBString)lc_udf_data[li_cnt]) 
					{
						//found update - insert
						ls_db_value = ls_db_value + (new PBString("Updating ")) + (PBString)lc_udf_name[li_cnt] + (new PBString("|"));
						{
							// EXECSQL update sr_data_udf
							//	  SET data_value = :lc_udf_data[li_cnt] 
							//   where key_id = :ll_edms_id and
							//		  ( order_no = :li_udf_order[li_cnt] and
							//		  udf_no = :li_udf_number[li_cnt] and
							//		  udf_type = :lc_udf_type[li_cnt] and
							//		  class_code = :ls_class_code ); 
							Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
								new DBStatement(new string[] {"update sr_data_udf "+
								"   SET data_value = ",
								"    where key_id = ",
								" and    order_no = ",
								" and    udf_no = ",
								" and    udf_type = ",
								" and    class_code = ",
								" "}, new IPBValue[] { 
								(PBString)lc_udf_data[li_cnt],
								ll_edms_id,
								(PBLong)li_udf_order[li_cnt],
								(PBLong)li_udf_number[li_cnt],
								(PBString)lc_udf_type[li_cnt],
								ls_class_code}), 
								new IPBValue[] { 
								(PBString)lc_udf_data[li_cnt],
								ll_edms_id,
								(PBLong)li_udf_order[li_cnt],
								(PBLong)li_udf_number[li_cnt],
								(PBString)lc_udf_type[li_cnt],
								ls_class_code}, c__traveller.GetCurrentApplication().sqlca);
						}

						ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
						// The commit runs only on success; the update leaves sqlca's AutoCommit
						// setting as it is.
						if (((ll_ret == (new PBInt(0))))) 
						{
							// EXECSQL commit;
							Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

							// The audit row records the user, class description, "Defined Field",
							// field name, "M", the key as text, and the old and new values; the
							// insert branch writes no audit row.
							c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id , ls_ref_desc , ls_type_cd , (PBString)lc_udf_name[li_cnt] , new PBString("M") , PBSystemFunctions.String(ll_edms_id) , ls_data_value , (PBString)lc_udf_data[li_cnt]);
							// lb_audit keeps the event entry to at most one per call, written
							// after the first successful update, however many fields change.
							if (lb_audit == (new PBBoolean(false))) 
							{
								// The event entry takes the key as a decimal, together with the
								// class code and a fixed type and description.
								ln_event.s_key_id = new PBDecimal(ll_edms_id);
								ln_event.s_class = ls_class_code;
								ln_event.s_type = new PBString("Modify UDF");
								ln_event.s_desc = new PBString("Modified user defined fields");
								ln_event.s_officer = ls_ret_string;
								c__f_rs_set_event_entry.f_rs_set_event_entry(ln_event);
								lb_audit = new PBBoolean(true);
							}
						} 
						else 
						{
							// Failures are added to the trace string and set an error status on
							// the result. The loop then carries on with the next field.
							ls_db_value = ls_db_value + (new PBString("failed error ")) + c__traveller.GetCurrentApplication().sqlca.SQLErrText + (new PBString("|"));
							// Status -3 stays set even if later fields succeed, and each later
							// failure overwrites the message with its own error text.
							lnv_ud.ws_status = new PBInt(-3);
							lnv_ud.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
							// EXECSQL rollback;
							Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
					} 
					else 
					{
						ls_db_value = ls_db_value + (new PBString("Unchanged ")) + (PBString)lc_udf_name[li_cnt] + (new PBString("|"));
					}
				} 
				else 
				{
					// New rows take the incoming data value as it is; no null check or comparison
					// is made here.
					ls_db_value = ls_db_value + (new PBString("Inserting ")) + (PBString)lc_udf_name[li_cnt] + (new PBString("|"));
					// AutoCommit is turned off so that the explicit commit or rollback below
					// decides the insert's outcome.
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					{
						// EXECSQL insert INTO sr_data_udf
						//    (key_id,
						//    order_no,
						//    udf_no,
						//    udf_type,
						//    data_value,
						//    class_code)
						//    VALUES (:ll_edms_id, :li_udf_order[li_cnt], :li_udf_number[li_cnt], :lc_udf_type[li_cnt], :lc_udf_data[li_cnt], :ls_class_code); 
						Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
							new DBStatement(new string[] {"insert INTO sr_data_udf "+
							"   (key_id, "+
							"  order_no, "+
							"  udf_no, "+
							"  udf_type, "+
							"  data_value, "+
							"  class_code)"+
							"   VALUES (",
							",   ",
							",   ",
							",   ",
							",   ",
							",   ",
							")"}, new IPBValue[] { 
							ll_edms_id,
							(PBLong)li_udf_order[li_cnt],
							(PBLong)li_udf_number[li_cnt],
							(PBString)lc_udf_type[li_cnt],
							(PBString)lc_udf_data[li_cnt],
							ls_class_code}), 
							new IPBValue[] { 
							ll_edms_id,
							(PBLong)li_udf_order[li_cnt],
							(PBLong)li_udf_number[li_cnt],
							(PBString)lc_udf_type[li_cnt],
							(PBString)lc_udf_data[li_cnt],
							ls_class_code}, c__traveller.GetCurrentApplication().sqlca);
					}

					ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					// A successful insert is committed; on failure the trace, status -3 and error
					// text are set as in the update branch, and then the insert is rolled back.
					if (ll_ret == (new PBInt(0))) 
					{
						// EXECSQL commit;
						Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					} 
					else 
					{
						ls_db_value = ls_db_value + (new PBString("failed error ")) + c__traveller.GetCurrentApplication().sqlca.SQLErrText + (new PBString("|"));
						lnv_ud.ws_status = new PBInt(-3);
						lnv_ud.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
						// EXECSQL rollback;
						Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					// AutoCommit is set back to true after every insert attempt, whether it
					// succeeded or failed.
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
				}
			}
			// Pos returns 0 when "database" is absent from the login message, and in that case the
			// shared connection is stopped; a message that contains it leaves the connection open.
			ll_pos = PBSystemFunctions.Pos(ls_db_message, new PBString("database"));
			if (ll_pos == (new PBInt(0))) 
			{
				// EXECSQL disconnect;
				Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// Apart from the class checks and failed writes, the login status and message are the only
		// values this method sets on the returned object.
		return lnv_ud;
	}
	// PROTOTYPE:public function c__edms_request_list ws_get_edms_request_list(string user_id,string password,string doc_id)
	[PBFunction("ws_get_edms_request_list", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__edms_request_list ws_get_edms_request_list(PBString user_id, PBString password, PBString doc_id)
	{
		//       string (detailed error message)
		//      int - 0 = Successful,
		//            -1 = Error, 
		//            -2 = System Error, 
		//            -3 = DataSource Error
		//Retrieve list of documents currently associated with the specified meritID
		// PowerScript local variable declarations and initializations

		PBLong ll_ret=PBLong.DefaultValue;
		PBLong ll_pos=PBLong.DefaultValue;
		PBString ls_docmgmt=PBString.DefaultValue;
		PBString ls_system=PBString.DefaultValue;
		PBString ls_db_message=PBString.DefaultValue;
		PBBoolean lb_success=PBBoolean.DefaultValue;
		c__nvo_trim lnv_trim=null;
		c__nvo_dataworks luo_dataworks=null;
		
		
		c__edms_request_list lo_request_list=(c__edms_request_list)this.CreateInstance(typeof(c__edms_request_list));;
		// The login check comes first, as in the update function, and its status and message are
		// returned when validation fails.
		c__login_result lnv_login=(c__login_result)this.CreateInstance(typeof(c__login_result));
		
		lnv_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
		
		lb_success = lnv_login.validated;
		ll_ret = lnv_login.ws_status;
		ls_db_message = lnv_login.ws_message;
		
		if (lb_success == (new PBBoolean(false))) 
		{
			lo_request_list.ws_status = ll_ret;
			lo_request_list.ws_message = ls_db_message;
		} 
		else 
		{
			ls_docmgmt = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"),new PBString("InUse"),new PBString("N"));
			// The integration is chosen by the DocMgmt/System ini value, with "None" as the
			// default, which matches no branch and leads to the "Integration not enabled" reply.
			ls_system = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"),new PBString("System"),new PBString("None"));
			// The "DorsaRix" and "Objective" values do nothing here, so the newly created list is
			// returned with its initial status and message.
			if (ls_system == (new PBString("DorsaRix")))
			{
			}
			else if (ls_system == (new PBString("TrimContext6")))
			{
				lnv_trim = (c__nvo_trim)base.CreateInstance(typeof(c__nvo_trim));
				// The provider's list replaces lo_request_list as a whole, so its status and
				// message come from that object.
				lo_request_list = PBSystemFunctions.PBClone(lnv_trim.of_get_edms_request_list(user_id,doc_id));
			}
			else if (ls_system == (new PBString("Dataworks")))
			{
				luo_dataworks = (c__nvo_dataworks)base.CreateInstance(typeof(c__nvo_dataworks));
				lo_request_list = PBSystemFunctions.PBClone(luo_dataworks.of_get_edms_request_list(user_id,doc_id));
			}
			else if (ls_system == (new PBString("Objective")))
			{
			}
			else
			{
				lo_request_list.ws_message = new PBString("Integration not enabled");
				// Status 0 here means no integration is configured, not that any documents were
				// found.
				lo_request_list.ws_status = new PBInt(0);
			}
			
		}
		
		// Unlike in the update function, this disconnect check runs after a failed login as well
		// as after a successful one.
		ll_pos = PBSystemFunctions.Pos(ls_db_message, new PBString("database"));
		if (ll_pos == (new PBInt(0))) 
		{
			// EXECSQL disconnect;
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return lo_request_list;
	}


#endregion
}
