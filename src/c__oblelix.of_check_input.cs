/*
 * Checks whether a stored request may be moved to a new service, request and function, and returns
 * a message for the first check that fails. It first reads the request's current codes from
 * sr_requests and rejects a move to the same combination. It then checks the new codes against
 * sr_service_types, sr_request_types and sr_request_fncts. Next it works out the count-only and
 * mail-notify settings, from the function row or from the request type depending on its oride_ind
 * flag, and unless the result is count-only it requires at least one sr_req_profile row. Along the
 * way it sets the instance fields istr_email_type, istr_count_only and istr_finalised, and it
 * checks for a comment last. Every query runs through the sqlca transaction of the current
 * application object.
 */
using System;
using Sybase.PowerBuilder;

	public partial class c__oblelix : Sybase.PowerBuilder.PBNonVisualObject
	{
		/// <summary>
		/// Returns the first failure message it meets, so callers see one problem at a time, in the
		/// order of the checks below. When every check passes, it returns ls_srf_ret unchanged from
		/// its starting value.
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute("of_check_input", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
		public virtual Sybase.PowerBuilder.PBString of_check_input(Sybase.PowerBuilder.PBLong a_request_id, Sybase.PowerBuilder.PBString service_code, Sybase.PowerBuilder.PBString request_code, Sybase.PowerBuilder.PBString function_code, Sybase.PowerBuilder.PBString comment_text)
		{
			// Holds the two existence counts in turn: first the service check, then the function
			// check.
			Sybase.PowerBuilder.PBLong ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_profile_count = Sybase.PowerBuilder.PBLong.DefaultValue;
			// Receives request_code from the sr_request_types select at first, but both branches
			// after the function check overwrite it with the count_only column before it is read.
			Sybase.PowerBuilder.PBString l_fnct_count_only = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString l_count_only = Sybase.PowerBuilder.PBString.DefaultValue;
			// Decides where the count-only and mail settings come from: "N" means from the request
			// type, any other value means from the function row.
			Sybase.PowerBuilder.PBString l_oride_ind = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString l_mail_notify = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_srf_ret = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString l_need_function = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString l_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString l_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString l_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString l_new_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
			// Set to true only on full success, just before the return, and not read anywhere in
			// this method.
			Sybase.PowerBuilder.PBBoolean ls_recategorised = Sybase.PowerBuilder.PBBoolean.DefaultValue;
			ls_srf_ret = new Sybase.PowerBuilder.PBString("");
			ls_recategorised = new Sybase.PowerBuilder.PBBoolean(false);
			// PBSQL.Select fills the output array rather than the locals, so each value is copied
			// back out of the array after the call.
			Sybase.PowerBuilder.IPBValue [] out_request={l_service_code,l_request_code,l_function_code};
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			                                    new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select service_code,request_code,function_code " +
                    " from sr_requests " +
                    "where request_id = ", 
                    " " }, new Sybase.PowerBuilder.IPBValue[] { a_request_id }),new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
			                                    new Sybase.PowerBuilder.IPBValue[] { a_request_id }, out_request, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String },
			                                    ((c__traveller)(Sybase.PowerBuilder.PBApplication.GetCurrentApplication())).sqlca);
			l_service_code=(Sybase.PowerBuilder.PBString)out_request[0];
			l_request_code=(Sybase.PowerBuilder.PBString)out_request[1];
			l_function_code=(Sybase.PowerBuilder.PBString)out_request[2];
			// The incoming function code is copied and its null turned into "" below, so the
			// same-SRF test compares like with like against the stored value, which is also
			// defaulted to "".
			l_new_function_code = function_code;
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_new_function_code))) 
			{
				l_new_function_code = new Sybase.PowerBuilder.PBString("");

			}
			else
			{
			}
			// The stored codes are defaulted to "" when null, so a request with no function stored
			// compares equal to an empty new function.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_service_code))) 
			{
				l_service_code = new Sybase.PowerBuilder.PBString("");

			}
			else
			{
			}
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_request_code))) 
			{
				l_request_code = new Sybase.PowerBuilder.PBString("");

			}
			else
			{
			}
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_function_code))) 
			{
				l_function_code = new Sybase.PowerBuilder.PBString("");

			}
			else
			{
			}
			// Rejects a move that changes nothing. For example, stored ("IT","ACC",null) against
			// new ("IT","ACC",null) becomes ("IT","ACC","") on both sides, so this returns the
			// same-SRF message. Only the function is null-defaulted on the input side; the service
			// and request inputs are compared as passed.
			if ((bool)(l_service_code == service_code & l_request_code == request_code & l_function_code == l_new_function_code)) 
			{
				ls_srf_ret = new Sybase.PowerBuilder.PBString("Cannot Assign to the same SRF");
				return ls_srf_ret;

			}
			else
			{
			}
			// The service must be given before its existence is checked; null and "" both fail
			// here.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(service_code) | service_code == new Sybase.PowerBuilder.PBString(""))) 
			{
				ls_srf_ret = new Sybase.PowerBuilder.PBString("Please check service");
				return ls_srf_ret;

			}
			else
			{
			}
			Sybase.PowerBuilder.IPBValue [] out_service_count={ll_count};
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			                                    new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select count (service_code) " +
                   " from sr_service_types " +
                   "where service_code = ", 
                    " " }, new Sybase.PowerBuilder.IPBValue[] { service_code }),new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
			                                    new Sybase.PowerBuilder.IPBValue[] { service_code }, out_service_count, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long },
			                                    ((c__traveller)(Sybase.PowerBuilder.PBApplication.GetCurrentApplication())).sqlca);
			ll_count = (Sybase.PowerBuilder.PBLong)out_service_count[0];
			// A count of zero means no sr_service_types row has this code, so the service is
			// rejected before the request is looked at.
			if ((bool)(ll_count == new Sybase.PowerBuilder.PBInt(0))) 
			{
				ls_srf_ret = new Sybase.PowerBuilder.PBString("Please select a correct Service");
				return ls_srf_ret;

			}
			else
			{
			}
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(request_code) | request_code == new Sybase.PowerBuilder.PBString(""))) 
			{
				ls_srf_ret = new Sybase.PowerBuilder.PBString("Please select a Request");
				return ls_srf_ret;

			}
			else
			{
			}
			Sybase.PowerBuilder.IPBValue [] out_request_type={l_fnct_count_only,l_need_function};
			// Loads need_function for the chosen service and request. The same query also serves
			// as the request existence check, through SQLCode below.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			                                    new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select request_code," +
                   "need_function " +
                   " from sr_request_types " +
                   "where service_code = ", 
                   " " +
                   "and request_code = ", 
                   " " }, new Sybase.PowerBuilder.IPBValue[] { service_code, request_code }),new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
			                                    new Sybase.PowerBuilder.IPBValue[] { service_code, request_code }, out_request_type, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String },
			                                    ((c__traveller)(Sybase.PowerBuilder.PBApplication.GetCurrentApplication())).sqlca);
			l_fnct_count_only=(Sybase.PowerBuilder.PBString)out_request_type[0];
			l_need_function=(Sybase.PowerBuilder.PBString)out_request_type[1];
			// A nonzero SQLCode means no row came back or the select failed, and either case is
			// reported as a wrong request. This check must stay straight after the select, before
			// any other statement resets sqlca.
			if ((bool)(((c__traveller)(Sybase.PowerBuilder.PBApplication.GetCurrentApplication())).sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0))) 
			{
				ls_srf_ret = new Sybase.PowerBuilder.PBString("Please select a correct Request");
				return ls_srf_ret;

			}
			else
			{
			}
			// An empty function is an error only when the request type says need_function is "Y".
			// Otherwise it is allowed and the request-level settings are used further down.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(function_code) | function_code == new Sybase.PowerBuilder.PBString(""))) 
			{
				if ((bool)(l_need_function == new Sybase.PowerBuilder.PBString("Y"))) 
				{
					ls_srf_ret = new Sybase.PowerBuilder.PBString("Please select a Function");
					return ls_srf_ret;

				}
				else
				{
				}

			}
			else
			{
			}
			// A given function must exist under this exact service and request pair in
			// sr_request_fncts. ll_count is reused here, since the service count is no longer
			// needed.
			if ((bool)(function_code != new Sybase.PowerBuilder.PBString(""))) 
			{
				Sybase.PowerBuilder.IPBValue [] out_function_count={ll_count};
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				                                    new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select count (function_code) " +
                       " from sr_request_fncts " +
                       "where service_code = ", 
                       " " +
                       "and request_code = ", 
                       " " +
                       "and function_code = ", 
                       " " }, new Sybase.PowerBuilder.IPBValue[] { service_code, request_code, function_code }),new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
				                                    new Sybase.PowerBuilder.IPBValue[] { service_code, request_code, function_code }, out_function_count, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long },
				                                    ((c__traveller)(Sybase.PowerBuilder.PBApplication.GetCurrentApplication())).sqlca);
				ll_count = (Sybase.PowerBuilder.PBLong)out_function_count[0];
				if ((bool)(ll_count == new Sybase.PowerBuilder.PBInt(0))) 
				{
					ls_srf_ret = new Sybase.PowerBuilder.PBString("Please select a correct Function");
					return ls_srf_ret;

				}
				else
				{
				}

			}
			else
			{
			}
			// With a function, oride_ind, count_only and mail_notify come from the function row.
			// Without one, oride_ind is forced to "N" and the settings come from the request type.
			if ((bool)(function_code != new Sybase.PowerBuilder.PBString(""))) 
			{
				{
					// The function's count_only goes into l_fnct_count_only, not l_count_only. It
					// is only used when oride_ind is not "N".
					Sybase.PowerBuilder.IPBValue [] out_function={l_oride_ind,l_fnct_count_only,l_mail_notify};
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					                                    new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select oride_ind," +
                           "count_only," +
                           "mail_notify " +
                           " from sr_request_fncts " +
                           "Where service_code = ", 
                           " " +
                           "and request_code = ", 
                           " " +
                           "and function_code = ", 
                           " " }, new Sybase.PowerBuilder.IPBValue[] { service_code, request_code, function_code }),new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
					                                    new Sybase.PowerBuilder.IPBValue[] { service_code, request_code, function_code }, out_function, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String },
					                                    ((c__traveller)(Sybase.PowerBuilder.PBApplication.GetCurrentApplication())).sqlca);
					l_oride_ind=(Sybase.PowerBuilder.PBString)out_function[0];
					l_fnct_count_only=(Sybase.PowerBuilder.PBString)out_function[1];
					l_mail_notify=(Sybase.PowerBuilder.PBString)out_function[2];
				}

			}
			else
			{
				{
					// Forcing "N" sends the no-function case down the request-type default path
					// below and the request-level profile check later.
					l_oride_ind = new Sybase.PowerBuilder.PBString("N");
					Sybase.PowerBuilder.IPBValue [] out_type={l_fnct_count_only,l_mail_notify};
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					                                    new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select count_only," +
                           "mail_notify " +
                           " from sr_request_types " +
                           "Where service_code = ", 
                           " " +
                           "and request_code = ", 
                           " " }, new Sybase.PowerBuilder.IPBValue[] { service_code, request_code }),new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
					                                    new Sybase.PowerBuilder.IPBValue[] { service_code, request_code }, out_type, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String },
					                                    ((c__traveller)(Sybase.PowerBuilder.PBApplication.GetCurrentApplication())).sqlca);
					l_fnct_count_only=(Sybase.PowerBuilder.PBString)out_type[0];
					l_mail_notify=(Sybase.PowerBuilder.PBString)out_type[1];
				}

			}
			// When oride_ind is "N", count_only and mail_notify are read again from
			// sr_request_types, replacing any function-level mail_notify. For example, with a
			// function whose oride_ind is "N" and mail_notify "Y", the request type's mail_notify
			// still wins.
			if ((bool)(l_oride_ind == new Sybase.PowerBuilder.PBString("N"))) 
			{
				{
					Sybase.PowerBuilder.IPBValue [] out_type_defaults={l_count_only,l_mail_notify};
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					                                    new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select count_only," +
                           "mail_notify " +
                           " from sr_request_types " +
                           " where service_code = ", 
                           " " +
                           "and request_code = ", 
                           " " }, new Sybase.PowerBuilder.IPBValue[] { service_code, request_code }),new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
					                                    new Sybase.PowerBuilder.IPBValue[] { service_code, request_code },
					                                    out_type_defaults, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String },
					                                    ((c__traveller)(Sybase.PowerBuilder.PBApplication.GetCurrentApplication())).sqlca);
					l_count_only=(Sybase.PowerBuilder.PBString)out_type_defaults[0];
					l_mail_notify=(Sybase.PowerBuilder.PBString)out_type_defaults[1];
				}

			}
			else
			{
				{
					// Any oride_ind other than "N" keeps the function's own count_only value.
					l_count_only = l_fnct_count_only;
				}

			}
			// Stored on the instance before the remaining checks, so it is already set even when a
			// later check returns an error.
			this.istr_email_type = l_mail_notify;
			// A null count_only becomes "", which then counts as not "Y" and leads to the profile
			// check.
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_count_only)) 
			{
				{
					l_count_only = new Sybase.PowerBuilder.PBString("");
				}

			}
			else
			{
			}
			// A request that is not count-only must have at least one profile row; count-only
			// requests skip this check.
			if ((bool)(l_count_only != new Sybase.PowerBuilder.PBString("Y"))) 
			{
				// With oride_ind "N", only the request-level profiles are counted, those whose
				// function_code is the literal ''. Otherwise the profiles for the chosen function
				// are counted.
				if ((bool)(l_oride_ind == new Sybase.PowerBuilder.PBString("N"))) 
				{
					Sybase.PowerBuilder.IPBValue [] out_profile_count={ll_profile_count};
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					                                    new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select count (*) " +
                            " from sr_req_profile " +
                            "where service_code = ", 
                            " " +
                            "and request_code = ", 
                            " " +
                            "and function_code = '' " }, new Sybase.PowerBuilder.IPBValue[] { service_code, request_code }),new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
					                                    new Sybase.PowerBuilder.IPBValue[] { service_code, request_code }, out_profile_count, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long },
					                                    ((c__traveller)(Sybase.PowerBuilder.PBApplication.GetCurrentApplication())).sqlca);
					ll_profile_count = (Sybase.PowerBuilder.PBLong)out_profile_count[0];
				}
				else
				{
					Sybase.PowerBuilder.IPBValue [] out_fnct_profile_count={ll_profile_count};
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					                                    new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select count (*) " +
                            " from sr_req_profile " +
                            "where service_code = ", 
                            " " +
                            "and request_code = ", 
                            " " +
                            "and function_code = ", 
                            " " }, new Sybase.PowerBuilder.IPBValue[] { service_code, request_code, function_code }),new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
					                                    new Sybase.PowerBuilder.IPBValue[] { service_code, request_code, function_code }, out_fnct_profile_count, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long },
					                                    ((c__traveller)(Sybase.PowerBuilder.PBApplication.GetCurrentApplication())).sqlca);
					ll_profile_count = (Sybase.PowerBuilder.PBLong)out_fnct_profile_count[0];
				}
				// Zero profile rows blocks the save, since there would be no action for the
				// request.
				if ((bool)(ll_profile_count == new Sybase.PowerBuilder.PBInt(0))) 
				{
					ls_srf_ret = (new Sybase.PowerBuilder.PBString("A Request must have at least one action before it can be saved. " + "You must either create a manual action or create a profile"));
					return ls_srf_ret;

				}
				else
				{
				}

			}
			else
			{
			}
			// istr_count_only and istr_finalised always move together: both "Y" for a count-only
			// request, both "N" otherwise.
			if ((bool)(l_count_only == new Sybase.PowerBuilder.PBString("Y"))) 
			{
				{
					istr_count_only = new Sybase.PowerBuilder.PBString("Y");
					istr_finalised = new Sybase.PowerBuilder.PBString("Y");
				}

			}
			else
			{
				{
					istr_count_only = new Sybase.PowerBuilder.PBString("N");
					istr_finalised = new Sybase.PowerBuilder.PBString("N");
				}

			}
			// The comment is checked last, after the instance fields have been set. A missing
			// reason therefore returns this message but leaves istr_email_type, istr_count_only
			// and istr_finalised already updated.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(comment_text) | comment_text == new Sybase.PowerBuilder.PBString(""))) 
			{
				ls_srf_ret = new Sybase.PowerBuilder.PBString("Please enter a reason for this recategorise.");
				return ls_srf_ret;

			}
			else
			{
			}
			// Reached only when every check has passed. The return value is still the empty string
			// assigned at the start, while each failure path above returns a non-empty message.
			ls_recategorised = new Sybase.PowerBuilder.PBBoolean(true);
			return ls_srf_ret;
		}
	}
