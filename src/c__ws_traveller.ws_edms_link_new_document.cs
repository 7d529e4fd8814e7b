/*
 * Exposes two web-service entry points that first validate the caller with f_check_login and, only
 * when login succeeds, read the DocMgmt/System setting and dispatch to the matching
 * document-management handler object. Linking uploads a base64 document against a request through
 * the DorsaRix, TrimContext6, Objective or ECM handler, while viewing goes only through
 * TrimContext6 or ECM. In both methods a failed login copies the login status and message into the
 * returned result, and an unrecognised system yields status -1. Afterwards, any login message
 * containing "database" triggers PBSQL.Stop on the application's sqlca.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
	[PBGroup("ws_traveller",PBGroupType.UserObject,@"c:\devt\merit\belnenor\traveller.pbl",null)]
	public partial class c__ws_traveller  : PBNonVisualObject
	{
		#region FunctionsAndSubroutines
		#region CommonMethods
		#region ws_edms_link_new_document
		/// <summary>
		/// Returns a c__ws_result whose status and message come from one of three places: the login
		/// check, the handler's of_link_new_document, or the default branch.
		/// </summary>
		[PBFunction("ws_edms_link_new_document", PBModifier.Public)]
		public virtual c__ws_result ws_edms_link_new_document (PBString user_id, PBString password, PBLong request_id, PBString base64_document, PBString file_name)
		{ // start of function body
			PBLong ws_status = default(PBLong);
			PBLong rtcnt = default(PBLong);
			PBString ws_message  = default(PBString);
			PBString ws_edms_system = default(PBString);
			PBString ws_edms_in_use = default(PBString);
			PBBoolean ws_edms_used = default(PBBoolean);
			// Created up front so the failed-login and default branches have an object to fill;
			// each handler branch replaces it with the result the handler returns.
			c__ws_result ws_result  = (c__ws_result) PBSession.CurrentSession.CreateInstance(typeof(c__ws_result));
			c__login_result a_login_result  = (c__login_result) PBSession.CurrentSession.CreateInstance(typeof(c__login_result));
			c__nvo_dorsarix dorsarix  = null;
			c__nvo_trim trim_context  = null;
			c__nvo_objective objective  = null;
			c__nvo_ecm ecm  = null;
			//****************************************
			//              c__ws_traveller.ws_edms_link_new_document                         
			//
			//              ARGUMENTS:        
			//              PBStringValue user_id, password
			//             PBLongValue    request_id
			//             PBStringValue  base64_document
			//             PBStringValue  file_name
			//****************************************
			a_login_result =  PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			// The validated flag gates the whole dispatch, and ws_status and ws_message keep the
			// login result's values, which are the ones the later "database" check inspects.
			ws_edms_used = a_login_result.validated;
			ws_status = a_login_result.ws_status;
			ws_message = a_login_result.ws_message;
			if(ws_edms_used == false)
			{
				ws_result.ws_status = ws_status;
				ws_result.ws_message = ws_message;
			}
			else
			{
				ws_edms_in_use = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString( "DocMgmt"), new PBString( "InUse"), new PBString( "N")); //is EDMS in use
				// When the setting is absent, the default "None" matches no case, so the call
				// falls to the default branch and returns -1 with "Integration not enabled".
				ws_edms_system = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString( "DocMgmt"), new PBString( "System"), new PBString( "None"));; // type of EDMS is it
				// Cases match by exact string, so a configured value such as "ecm" in lower case
				// falls to the default branch.
				switch(ws_edms_system)
				{
					case "DorsaRix":
							// call-- local communication 
						dorsarix = (c__nvo_dorsarix) this.CreateInstance(typeof(c__nvo_dorsarix));
						// Each handler is created on demand through this.CreateInstance and
						// receives the user id but not the password, since login has already been
						// checked above.
						ws_result = PBSystemFunctions.PBClone(dorsarix.of_link_new_document(user_id, request_id, base64_document, file_name));
						break;
					case "TrimContext6":
						trim_context = (c__nvo_trim) this.CreateInstance(typeof(c__nvo_trim));
						ws_result = PBSystemFunctions.PBClone(trim_context.of_link_new_document(user_id, request_id, base64_document, file_name));
						break;
					case "Objective":
						objective = (c__nvo_objective) this.CreateInstance(typeof(c__nvo_objective));
						ws_result = PBSystemFunctions.PBClone(objective.of_link_new_document(user_id, request_id, base64_document, file_name));
						break;
					case "ECM":
						ecm = (c__nvo_ecm) this.CreateInstance(typeof(c__nvo_ecm));
						ws_result = PBSystemFunctions.PBClone(ecm.of_link_new_document(user_id, request_id, base64_document, file_name));
						break;
					default:
						ws_result.ws_message =  "Integration not enabled";
						ws_result.ws_status =  new PBInt(-1);
						break;
				}
			}
			// mmm validate if there is an error b/c the Web Connection Component might not rollback a bad connection 
			rtcnt =  PBSystemFunctions.Pos(ws_message,  new PBString("database"));
			if(rtcnt != new PBInt(0))
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			return ws_result;
		} // end of function body
		#endregion
		#region ws_edms_view_document
		/// <summary>
		/// Returns a c__trim_view, and takes request_id as a string, unlike the link method, which
		/// takes it as a long.
		/// </summary>
		[PBFunction("ws_edms_view_document", PBModifier.Public)]
		public virtual c__trim_view ws_edms_view_document (PBString user_id, PBString password, PBString document_id, PBString request_id)
		{ // start of function body
			PBLong ws_status = default(PBLong);
			PBLong rtcnt = default(PBLong);
			PBString ws_message  = default(PBString);
			PBString ws_edms_system = default(PBString);
			PBString ws_edms_in_use = default(PBString);
			PBBoolean ws_edms_used = default(PBBoolean);
			// As in the link method, this instance is what failed-login, DorsaRix and
			// unrecognised-system calls return.
			c__trim_view ws_result  = (c__trim_view) PBSession.CurrentSession.CreateInstance(typeof(c__trim_view));
			c__login_result a_login_result  = (c__login_result) PBSession.CurrentSession.CreateInstance(typeof(c__login_result));
			c__nvo_trim trim_context  = null;
			c__nvo_ecm ecm  = null;
			//****************************************
			//              c__ws_traveller.ws_edms_view_document                         
			//
			//              ARGUMENTS:        
			//              PBStringValue user_id, password
			//             PBStringValue    document_id
			//             PBStringValue    request_id
			//****************************************
			a_login_result =  PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			ws_edms_used = a_login_result.validated;
			ws_status = a_login_result.ws_status;
			ws_message = a_login_result.ws_message;
			if(ws_edms_used == false)
			{
				ws_result.ws_status = ws_status;
				ws_result.ws_message = ws_message;
			}
			else
			{
				ws_edms_in_use = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString( "DocMgmt"), new PBString( "InUse"), new PBString( "N")); //is EDMS in use
				ws_edms_system = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString( "DocMgmt"), new PBString( "System"), new PBString( "None"));; // type of EDMS is it
				switch(ws_edms_system)
				{
					// DorsaRix has no view support here: it returns the freshly created result
					// with no status or message set, unlike the default branch, which returns -1.
					case "DorsaRix":
						break;
					case "TrimContext6":
						trim_context = (c__nvo_trim) this.CreateInstance(typeof(c__nvo_trim));
						// Long turns the request_id text into a number, for example "42" into 42,
						// before it is passed to the handler.
						ws_result = PBSystemFunctions.PBClone(trim_context.of_view_document(user_id, document_id, PBSystemFunctions.Long(request_id)));
						break;
					case "ECM":
						ecm = (c__nvo_ecm) this.CreateInstance(typeof(c__nvo_ecm));
						ws_result = PBSystemFunctions.PBClone(ecm.of_view_document(user_id, document_id, PBSystemFunctions.Long(request_id)));
						break;
					default:
						ws_result.ws_message =  "Integration not enabled";
						ws_result.ws_status =  new PBInt(-1);
						break;
				}
			}
			// mmm validate if there is an error b/c the Web Connection Component might not rollback a bad connection 
			rtcnt =  PBSystemFunctions.Pos(ws_message,  new PBString("database"));
			if(rtcnt != new PBInt(0))
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			return ws_result;
		} // end of function body
		#endregion
		#endregion
		#endregion

	} // end of type declaration 
