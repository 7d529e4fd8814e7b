using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[Sybase.PowerBuilder.PBGroupAttribute("ws_portal", Sybase.PowerBuilder.PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\traveller.pbl", null)]
public partial class c__ws_portal : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Returns status 0 with the request number as the message, or a negative status with an error
	/// message. If the request cannot be created, status -1 is returned with the message of the
	/// request creation.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_add_new_portal_service", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]

	public virtual c__ws_result ws_add_new_portal_service(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, c__portal_new_service_input new_service)
	{
		//**************************************************************************
		//	Description	:	This fucntion will add a new service for the portal
		//						to the system.
		//
		//	Parameters	:	1 : user_id (INPUT)
		//						Contains the user id that has been entered into
		//						the website.
		//					2 : password (INPUT)
		//						Contains the password that has been entered into
		//						the website.
		//					3 : new_service (INPUT)
		//						Structure containing the details of the service
		//						that needs to be added to the system.
		//
		//
		//	Return Values
		//		Structure	: ws_result
		//			< 0 = There was an error processing the request
		//				  Contains the error message regarding the problem.
		//			  0 = The request was created
		//				  Contains the id of the new request.
		//						RECORD STRUCTURE:
		//						long	ws_status;
		//						string	ws_message;
		//**************************************************************************
		PBLong li_status=PBLong.DefaultValue;
		PBLong li_count=PBLong.DefaultValue;
		PBLong li_request_id=PBLong.DefaultValue;
		PBLong li_pos=PBLong.DefaultValue;
		PBDecimal ld_name_id=new PBDecimal(new decimal(0), 0);//{.Precision = 10, .Scale = 0}
		// The rate amount keeps two decimal places, so its string form in the AMOUNT VALUE UDF
		// shows cents, for example 1234.50.
		PBDecimal ld_rate_amt=new PBDecimal(new decimal(0), 2);//{.Precision = 13, .Scale = 2}
		PBString lstr_type=PBString.DefaultValue;
		PBString lstr_message=PBString.DefaultValue;
		PBString lstr_session_id=PBString.DefaultValue;
		PBString lstr_user_type=PBString.DefaultValue;
		PBString lstr_portal_id=PBString.DefaultValue;
		PBString lstr_service_type=PBString.DefaultValue;
		PBString lstr_rates_no=PBString.DefaultValue;
		PBString lstr_property_address=PBString.DefaultValue;
		PBString lstr_rate_payer_name=PBString.DefaultValue;
		PBString lstr_entry_type=PBString.DefaultValue;
		PBString lstr_service_code=PBString.DefaultValue;
		PBString lstr_request_code=PBString.DefaultValue;
		PBString lstr_function_code=PBString.DefaultValue;
		PBString lstr_surname=PBString.DefaultValue;
		PBString lstr_given_name=PBString.DefaultValue;
		PBString lstr_email_address=PBString.DefaultValue;
		PBString lstr_udf_name=PBString.DefaultValue;
		PBString lstr_udf_data=PBString.DefaultValue;
		PBBoolean lb_validated=PBBoolean.DefaultValue;
		c__portal_login lstr_validation=(c__portal_login)((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
		c__ws_result lstr_return=(c__ws_result)((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__request_creation lstr_request_id=(c__request_creation)((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_creation));
		c__request_input lstr_req_data=(c__request_input)((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_input));
		c__request_udf_list luo_udf_list=(c__request_udf_list)((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));
		c__request_udf_list lstr_udfs=(c__request_udf_list)((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));
		c__oblelix lnv_addrequest=null;
		c__nvo_portal inv_portal=null;

		// The login result is cloned so that later reads use a private copy of the returned
		// structure.
		lstr_validation=PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));

		lb_validated = lstr_validation.s_validated;
		li_status = lstr_validation.ws_status;
		lstr_message = lstr_validation.ws_message;
		lstr_user_type = lstr_validation.s_user_type;
		lstr_portal_id = lstr_validation.s_portal_id;
		ld_name_id.AssignFrom(lstr_validation.s_name_id);
		// If the login is not validated, the status and message from the login check are passed
		// straight back and no request is attempted.
		if((bool)(lb_validated == new PBBoolean(false)))
		{
			lstr_return.ws_message=lstr_message;
			lstr_return.ws_status=li_status;

		}
		else
		{
			lstr_service_type=new_service.service_type;
			// The comparison is case-insensitive, so "property" or "Property" also select the
			// property path.
			if ((bool)(PBSystemFunctions.Upper(lstr_service_type) == new PBString("PROPERTY")))
			{
				lstr_rates_no=new_service.rates_no;
				lstr_property_address=new_service.property_address;
				lstr_rate_payer_name=new_service.rate_payer_name;
				ld_rate_amt.AssignFrom(new_service.rate_amt);
				lstr_type=new PBString("ADDPROPERTY");
			}
			// We need to get the type from the database
			IPBValue[] lp3_PBL_Stringarg;

			lp3_PBL_Stringarg=new IPBValue[4];
			lp3_PBL_Stringarg[0]=lstr_entry_type;
			lp3_PBL_Stringarg[1]=lstr_service_code;
			lp3_PBL_Stringarg[2]=lstr_request_code;
			lp3_PBL_Stringarg[3]=lstr_function_code;
			// The trigger type is only set for a PROPERTY service. For any other service type it
			// stays at its default, so the lookup runs with that value and the result depends on
			// what sr_portal_srf holds for it.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select entry_type,service_code,request_code,function_code " +
					"    from sr_portal_srf " + "   where trigger_type = ", " "}, 
					new IPBValue[] {lstr_type}), 
					new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), 
					new IPBValue[] {lstr_type}, 
					lp3_PBL_Stringarg, 
					new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			// The output values are read back from the argument array after the select, because
			// the select writes its results into that array and not into the original variables.
			lstr_entry_type=(PBString)lp3_PBL_Stringarg[0];
			lstr_service_code=(PBString)lp3_PBL_Stringarg[1];
			lstr_request_code=(PBString)lp3_PBL_Stringarg[2];
			lstr_function_code=(PBString)lp3_PBL_Stringarg[3];
			// If we get nothing then we cannot continue
			if((bool)(!(PBSystemFunctions.IsNull(lstr_service_code) | (lstr_service_code == new PBString(""))) & !(PBSystemFunctions.IsNull(lstr_request_code) | (lstr_request_code == new PBString("")))))
			{
				// Step 1 : Create the instance variables
				lnv_addrequest=(c__oblelix)base.CreateInstance(typeof(c__oblelix));
				inv_portal=(c__nvo_portal)base.CreateInstance(typeof(c__nvo_portal));
				// Step 2 : Setup the Request Data
				lstr_req_data.service_type=lstr_service_code;
				lstr_req_data.request_type=lstr_request_code;
				lstr_req_data.function_type=lstr_function_code;
				lstr_req_data.issue_type=new PBString("GENERAL");
				lstr_req_data.how_received=new PBString("PORTAL");
				lstr_req_data.input_by=new PBString("PORTAL");
				lstr_req_data.centre=new PBString("PORTAL");
				lstr_req_data.request_description=new PBString("Please verify the Rate payer");
				// Step 3: Get additional stuff from SR New Name
				// We only need to do this if we have a name_id
				if((bool)!(PBSystemFunctions.IsNull(ld_name_id) | (ld_name_id == new PBDecimal(0))))
				{
					// We have a valid name_id so get the customer details for the requester
					IPBValue[] lp10_PBL_Stringarg;

					lp10_PBL_Stringarg=new IPBValue[3];
					lp10_PBL_Stringarg[0]=lstr_surname;
					lp10_PBL_Stringarg[1]=lstr_given_name;
					lp10_PBL_Stringarg[2]=lstr_email_address;
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,email_address " +
					"    from sr_new_name " + "   where name_id = ", " "}, 
					new IPBValue[] {ld_name_id}), 
					new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), 
					new IPBValue[] {ld_name_id}, 
					lp10_PBL_Stringarg, 
					new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					lstr_surname=(PBString)lp10_PBL_Stringarg[0];
					lstr_given_name=(PBString)lp10_PBL_Stringarg[1];
					lstr_email_address=(PBString)lp10_PBL_Stringarg[2];
					((c__customer_name_details)((PBArray)lstr_req_data.customer_name_det)[lstr_req_data.customer_name_det.Extend(1)]).name_id=(PBLong)ld_name_id;
					((c__customer_name_details)((PBArray)lstr_req_data.customer_name_det)[lstr_req_data.customer_name_det.Extend(1)]).surname=lstr_surname;
					((c__customer_name_details)((PBArray)lstr_req_data.customer_name_det)[lstr_req_data.customer_name_det.Extend(1)]).given_names=lstr_given_name;
					((c__customer_name_details)((PBArray)lstr_req_data.customer_name_det)[lstr_req_data.customer_name_det.Extend(1)]).email_address=lstr_email_address;
				}
				// We now need to call the function that will create the request
				lstr_request_id=PBSystemFunctions.PBClone(lnv_addrequest.createrequest(lstr_req_data));
				// UDF definitions are fetched using the same service, request and function codes
				// that were used to create the request, so the field list matches that request
				// type.
				luo_udf_list=PBSystemFunctions.PBClone(inv_portal.uo_get_srf_udf(lstr_service_code, lstr_request_code, lstr_function_code, new PBString("A"), new PBString("PORTAL")));
				// Step 4 : Setup the UDF's that we have received and update the request
				li_request_id=lstr_request_id.request_id;
				// We need to make sure that the creation of the request was successful before we do anything
				if((bool)(li_request_id > 0))
				{
					// We have been successful so default the status and the message
					lstr_return.ws_status=0;
					// On success the message holds the new request number as text, for example
					// "10452".
					lstr_return.ws_message=PBSystemFunctions.String(li_request_id);
					// Now check if we have any UDF's
					if((bool)(PBSystemFunctions.UpperBound(luo_udf_list.udf_dets) > 0))
					{
						for(li_count=1; li_count <= PBSystemFunctions.UpperBound(luo_udf_list.udf_dets); li_count += 1)
						{
							lstr_udf_name=((c__udf_details)((PBArray)luo_udf_list.udf_dets)[li_count]).udf_name;
							// We are only concerned about data that is specific for the property search
							if((bool)(PBSystemFunctions.Upper(lstr_service_type) == new PBString("PROPERTY")))
							{
								lstr_udf_data=new PBString("");
								// We now need to get the information that we are interested in
								if((bool)(PBSystemFunctions.Upper(lstr_udf_name) == new PBString("NAME")))
								{
									lstr_udf_data=lstr_rate_payer_name;
								}
								else if((bool)(PBSystemFunctions.Upper(lstr_udf_name) == new PBString("PROPERTY ADDRESS")))
								{
									lstr_udf_data=lstr_property_address;
								}
								else if((bool)(PBSystemFunctions.Upper(lstr_udf_name) == new PBString("PROPERTY NUMBER")))
								{
									lstr_udf_data=lstr_rates_no;
								}
								else if((bool)(PBSystemFunctions.Upper(lstr_udf_name) == new PBString("AMOUNT VALUE")))
								{
									lstr_udf_data=PBSystemFunctions.String(ld_rate_amt);
								}
								((c__udf_details)((PBArray)luo_udf_list.udf_dets)[luo_udf_list.udf_dets.Extend((int)li_count)]).udf_data=lstr_udf_data;
							}
						}
						// We can always update the udf's for the request in all cases
						lstr_udfs=PBSystemFunctions.PBClone(inv_portal.uo_update_req_udfs(li_request_id, luo_udf_list, new PBString("PORTAL")));
					}
				}
				else
				{
					lstr_return.ws_status=-1;
					lstr_return.ws_message=lstr_request_id.ws_message;
				}
			}
			else
			{
				lstr_return.ws_status=-1;
				lstr_return.ws_message=new PBString("Error - No details setup to add ") + lstr_service_type + new PBString(" service. Please contact your council for details.");
			}
		}

		// The check only looks at the login message, never at errors from the later steps. Any
		// message containing "database" stops the transaction before returning.
		li_pos=PBSystemFunctions.Pos(lstr_message, new PBString("database"));
		if((bool)(li_pos != new PBLong(0)))
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return lstr_return;
	}
}
