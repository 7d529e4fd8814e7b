/*
 * Looks up a person's name details for a web-service caller, keyed by an external identifier. The
 * caller's credentials are checked first. The code then counts local sr_new_name rows whose
 * name_ctr equals that identifier. If there are none, it connects to a property system, fetches
 * the name from it, and fills the details from the sr_new_name row with the returned name_id. If a
 * row already exists, it reports an error with the highest matching name_id instead.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


[PBGroupAttribute("ws_traveller", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\traveller.pbl", null)]
public partial class c__ws_traveller : PBNonVisualObject
{

	/// <summary>
	/// Returns a c__name_details whose ws_status and ws_message report the outcome. If login fails,
	/// only those two fields are set.
	/// </summary>
	[PBFunctionAttribute("ws_get_external_name", PBModifier.None, PBFunctionType.Function)]
	public virtual c__name_details ws_get_external_name(PBString user_id, PBString password, PBString external_id)
	{
		PBLong lcount = PBLong.DefaultValue;
		PBLong ll_name_ctr = PBLong.DefaultValue;
		PBLong ll_name_id = PBLong.DefaultValue;
		PBLong ws_status = PBLong.DefaultValue;
		PBLong lmaxpos = PBLong.DefaultValue;
		PBLong ll_name_ctr_3 = PBLong.DefaultValue;
		PBString surname = PBString.DefaultValue;
		PBString given_names = PBString.DefaultValue;
		PBString lstrinitials = PBString.DefaultValue;
		PBString pref_title = PBString.DefaultValue;
		PBString telephone = PBString.DefaultValue;
		PBString work_phone = PBString.DefaultValue;
		PBString lstrfax = PBString.DefaultValue;
		PBString email_address = PBString.DefaultValue;
		PBString company_name = PBString.DefaultValue;
		PBString mobile_no = PBString.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		// The response is created up front, so every branch returns an instance even when it fills
		// only some fields.
		c__name_details response = (c__name_details)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__name_details));
		c__login_result lpo_result = (c__login_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__db_connection_result lpo_result_2 = (c__db_connection_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
		// Login must succeed before any database work is done. Its status and message become the
		// defaults that the later steps report or overwrite.
		lpo_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = lpo_result.validated;
		ws_status = lpo_result.ws_status;
		ws_message = lpo_result.ws_message;
		if ((bool)(validated == new PBBoolean(false)))
		{
			response.ws_status = ws_status;
			response.ws_message = ws_message;
		}
		else
		{
			// external_id is converted to a long and used as the name_ctr to search for. For
			// example, "1234" becomes 1234.
			ll_name_ctr = PBSystemFunctions.Long(external_id);
			IPBValue[] lcount_values = new IPBValue[] {
				lcount , 
				ll_name_id
			};
			// A single query returns both the count and the maximum name_id for that name_ctr. The
			// count chooses the branch, and the maximum is reported when a record already exists.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				"select count (name_ctr),max (name_id)    from sr_new_name    where name_ctr = " , " " 
			}, new IPBValue[] {
				ll_name_ctr
			}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false) , 
				new DBOutputVarInfo(false)
			}), new IPBValue[] {
				ll_name_ctr
			}, lcount_values, new PBDataType[] {
				PBDataType.Long , 
				PBDataType.Long
			}, c__traveller.GetCurrentApplication().sqlca);
			// The output values are read back by position, so the indexes must match the order of
			// lcount_values and of the selected columns.
			lcount = (PBLong)lcount_values[0];
			ll_name_id = (PBLong)lcount_values[1];
			// Only an identifier with no local rows goes on to the property-system lookup.
			if ((bool)(lcount == (PBLong)new PBInt(0)))
			{
				// The property-system connection must report status 0 before any lookup runs.
				// Otherwise its status and message are passed into the response.
				lpo_result_2 = PBSystemFunctions.PBClone(ws_connect_prop_sys());
				ws_status = lpo_result_2.ws_status;
				if ((bool)(ws_status == (PBLong)new PBInt(0)))
				{
					// istr_property_sys picks which lookup fills the response. Any value other
					// than "P" or "G" leaves the response as it was.
					if ((bool)(istr_property_sys == new PBString("P")))
					{
						response = PBSystemFunctions.PBClone(ws_get_p_name_dets(PBSystemFunctions.Long(external_id)));
					}
					else if ((bool)(istr_property_sys == new PBString("G")))
					{
						response = PBSystemFunctions.PBClone(ws_get_propgov_name(PBSystemFunctions.Long(external_id)));
					}
				}
				else
				{
					response.ws_status = ws_status;
					response.ws_message = lpo_result_2.ws_message;
				}
				// These are read back from response even when the connection failed or
				// istr_property_sys matched neither "P" nor "G"; in that case name_id keeps its
				// default and the name query is skipped. A failed connection's status and message
				// are copied into response first.
				ll_name_id = response.name_id;
				ws_status = response.ws_status;
				ws_message = response.ws_message;
				// The detail row is read only when the lookup produced a positive name_id.
				if ((bool)(ll_name_id > (PBLong)new PBInt(0)))
				{
					IPBValue[] lname_values = new IPBValue[] {
						surname , 
						given_names , 
						lstrinitials , 
						pref_title , 
						telephone , 
						work_phone , 
						mobile_no , 
						lstrfax , 
						email_address , 
						company_name , 
						ll_name_ctr_3
					};
					// The name_id from the property lookup selects one sr_new_name row. The eleven
					// columns are mapped by position into lname_values, so the column list, the
					// value array and the type array must stay in the same order.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
						"select surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,fax_no,email_address,   company_name,name_ctr     from sr_new_name    where name_id = " , " " 
					}, new IPBValue[] {
						ll_name_id
					}), new DBOutputVarInfo[] {
						new DBOutputVarInfo(false) , 
						new DBOutputVarInfo(false) , 
						new DBOutputVarInfo(false) , 
						new DBOutputVarInfo(false) , 
						new DBOutputVarInfo(false) , 
						new DBOutputVarInfo(false) , 
						new DBOutputVarInfo(false) , 
						new DBOutputVarInfo(false) , 
						new DBOutputVarInfo(false) , 
						new DBOutputVarInfo(false) , 
						new DBOutputVarInfo(false)
					}), new IPBValue[] {
						ll_name_id
					}, lname_values, new PBDataType[] {
						PBDataType.String , 
						PBDataType.String , 
						PBDataType.String , 
						PBDataType.String , 
						PBDataType.String , 
						PBDataType.String , 
						PBDataType.String , 
						PBDataType.String , 
						PBDataType.String , 
						PBDataType.String , 
						PBDataType.Long
					}, c__traveller.GetCurrentApplication().sqlca);
					surname = (PBString)lname_values[0];
					given_names = (PBString)lname_values[1];
					lstrinitials = (PBString)lname_values[2];
					pref_title = (PBString)lname_values[3];
					telephone = (PBString)lname_values[4];
					work_phone = (PBString)lname_values[5];
					mobile_no = (PBString)lname_values[6];
					lstrfax = (PBString)lname_values[7];
					email_address = (PBString)lname_values[8];
					company_name = (PBString)lname_values[9];
					ll_name_ctr_3 = (PBLong)lname_values[10];
					// Fields are copied into the response only when the select succeeded.
					// Otherwise the response keeps whatever the lookup put there.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
					{
						// Null columns become empty strings, and a null name_ctr becomes 0, so
						// callers never receive null field values.
						if ((bool)PBSystemFunctions.IsNull(surname))
						{
							surname = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(given_names))
						{
							given_names = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(lstrinitials))
						{
							lstrinitials = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(pref_title))
						{
							pref_title = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(telephone))
						{
							telephone = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(work_phone))
						{
							work_phone = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(mobile_no))
						{
							mobile_no = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(lstrfax))
						{
							lstrfax = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(email_address))
						{
							email_address = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(company_name))
						{
							company_name = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ll_name_ctr_3))
						{
							ll_name_ctr_3 = (PBLong)new PBInt(0);
						}
						response.name_id = ll_name_id;
						response.surname = surname;
						response.given_names = given_names;
						response.initials = lstrinitials;
						response.pref_title = pref_title;
						response.telephone = telephone;
						response.work_phone = work_phone;
						response.mobile_no = mobile_no;
						response.fax_no = lstrfax;
						response.email_address = email_address;
						response.company_name = company_name;
						// name_ctr is a decimal field in the response, so the long value is
						// converted through AssignFrom.
						response.name_ctr.AssignFrom((PBDecimal)ll_name_ctr_3);
					}
				}
			}
			else
			{
				// An existing record is an error with status -1. For example, two rows with a
				// maximum name_id of 57 return status -1 and name_id 57.
				response.ws_status = (PBLong)new PBInt(- 1);
				response.ws_message = new PBString("Name ctr already exists in Merit");
				response.name_id = ll_name_id;
			}
			// Pos returns 0 when "database" does not appear in ws_message, and in that case the
			// transaction is stopped. On the existing-record path ws_message still holds the login
			// message, because the response's message is not copied back there.
			lmaxpos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
			if ((bool)(lmaxpos == (PBLong)new PBInt(0)))
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// A failed login reaches this line without running the queries or the Stop call.
		return response;
	}
}
