/*
 * Returns the function types set up for one service code and request code, filtered by the
 * caller's data group. It checks the login first, and a failed login returns only a status and
 * message. After a good login it works out the caller's role, security group and data group from
 * the application's shared transaction. It then opens a second transaction with the same
 * connection settings and walks a cursor over the request functions. Each row it keeps is
 * normalised, given notification templates, ad hoc officer positions and a notification count, and
 * appended to the returned list.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject
{
	/// <summary>
	/// The list's ws_status and ws_message are assigned only on the failed-login path; on the
	/// validated path only its function_types_det array is filled. The role argument may be
	/// replaced inside the method before it is used as a filter.
	/// </summary>
	[PBFunction("ws_get_wb_function_types_v5", PBModifier.None, PBFunctionType.Function)]
	public virtual c__function_types_list ws_get_wb_function_types_v5(PBString user_id, PBString password, PBString role, PBString service_code, PBString request_code)
	{
		// These are aliases for the column types passed to each Select and Fetch. Each type array
		// must match its output value array position by position, or values land in the wrong
		// variables.
		const PBDataType typeString = PBDataType.String;
		const PBDataType typeLong = PBDataType.Long;
		const PBDataType typeInt = PBDataType.ULONG;
		const PBDataType typeDateTime = PBDataType.DateTime;
		const DBFetchDirection fetchNext = DBFetchDirection.Next;
		// wsStatus and wsMessage come from the login check. wsMessage is also searched at the end
		// to decide whether the shared transaction is disconnected.
		PBLong wsStatus = PBLong.DefaultValue;
		// Counts the rows kept so far and also serves as the 1-based index where the next detail
		// is stored. Because skipped rows do not increment it, the list stays contiguous: with
		// four fetched rows and the second excluded, entries land at 1, 2 and 3.
		PBLong functionCount = PBLong.DefaultValue;
		PBLong maxNo = PBLong.DefaultValue;
		PBLong responseDays = PBLong.DefaultValue;
		PBLong responseHrs = PBLong.DefaultValue;
		PBLong responseMins = PBLong.DefaultValue;
		PBLong messagePos = PBLong.DefaultValue;
		// Holds the position numbers read from the profile cursor for the current function, at the
		// same 1-based indexes as the officer entries. It is read again when counting customer
		// notifications.
		PBUnboundedLongArray positions = new PBUnboundedLongArray();
		PBLong allowNo = PBLong.DefaultValue;
		PBLong allowDay = PBLong.DefaultValue;
		PBLong allowMonth = PBLong.DefaultValue;
		PBLong row = PBLong.DefaultValue;
		PBLong notifyCount = PBLong.DefaultValue;
		// emptyPositions is only ever used as the source for AssignFrom, which resets positions
		// before each function's profile rows are read.
		PBUnboundedLongArray emptyPositions = new PBUnboundedLongArray();
		PBInt positionNo = PBInt.DefaultValue;
		PBString fnServiceCode = PBString.DefaultValue;
		PBString fnRequestCode = PBString.DefaultValue;
		PBString functionCode = PBString.DefaultValue;
		PBString functionName = PBString.DefaultValue;
		PBString countOnly = PBString.DefaultValue;
		PBString priorityCode = PBString.DefaultValue;
		PBString includeSat = PBString.DefaultValue;
		PBString includeSun = PBString.DefaultValue;
		PBString includeHols = PBString.DefaultValue;
		PBString includeShols = PBString.DefaultValue;
		PBString notifyClient = PBString.DefaultValue;
		PBString acknowledgeCode = PBString.DefaultValue;
		PBString functionNote = PBString.DefaultValue;
		PBString responsibleCode = PBString.DefaultValue;
		PBString mailNotify = PBString.DefaultValue;
		PBString internalInd = PBString.DefaultValue;
		PBString nameType = PBString.DefaultValue;
		PBString countInd = PBString.DefaultValue;
		PBString needProvider = PBString.DefaultValue;
		PBString needFunction = PBString.DefaultValue;
		PBString escNotify = PBString.DefaultValue;
		PBString escOfficer = PBString.DefaultValue;
		PBString activeInd = PBString.DefaultValue;
		PBString respFromActns = PBString.DefaultValue;
		PBString setInOutInd = PBString.DefaultValue;
		PBString setEscInd = PBString.DefaultValue;
		PBString wsMessage = PBString.DefaultValue;
		PBString securityGroup = PBString.DefaultValue;
		PBString dataGroup = PBString.DefaultValue;
		PBString orideInd = PBString.DefaultValue;
		PBString calCode = PBString.DefaultValue;
		PBString weekendInd = PBString.DefaultValue;
		PBString excludeCountOnly = PBString.DefaultValue;
		PBString autoHelpInd = PBString.DefaultValue;
		PBString defaultNameType = PBString.DefaultValue;
		PBString emailInd = PBString.DefaultValue;
		PBString smsInd = PBString.DefaultValue;
		PBString customerNotify = PBString.DefaultValue;
		PBString attachSave = PBString.DefaultValue;
		PBString assignCode = PBString.DefaultValue;
		PBString edmsLink = PBString.DefaultValue;
		PBString emailMsg = PBString.DefaultValue;
		PBString emailSubject = PBString.DefaultValue;
		PBString emailDoc = PBString.DefaultValue;
		PBString smsMsg = PBString.DefaultValue;
		PBString emailEdit = PBString.DefaultValue;
		PBString smsEdit = PBString.DefaultValue;
		PBString defaultSubject = PBString.DefaultValue;
		PBString defaultMsg = PBString.DefaultValue;
		PBString defaultDoc = PBString.DefaultValue;
		PBString defaultSms = PBString.DefaultValue;
		PBString typeDesc = PBString.DefaultValue;
		PBString ocEmailInd = PBString.DefaultValue;
		PBString ocSmsInd = PBString.DefaultValue;
		PBString notifyType = PBString.DefaultValue;
		PBDateTime onDate = PBDateTime.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		PBBoolean excluded = PBBoolean.DefaultValue;
		// trans is connected only for the function cursor. Every single-row select and the profile
		// cursor go through the application's sqlca instead, so the inner queries run while the
		// outer cursor stays open on its own connection.
		PBTransaction trans = null;
		// details is created up front and recreated for every kept row, so each list entry starts
		// from a fresh instance.
		c__function_types_details details = (c__function_types_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__function_types_details));
		c__function_types_list list = (c__function_types_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__function_types_list));
		c__login_result loginResult = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor functionCursor = null;
		DBCursor profileCursor = null;
		// The login check result is cloned, and its validated flag, status and message drive the
		// rest of the method.
		loginResult = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
		validated = loginResult.validated;
		wsStatus = loginResult.ws_status;
		wsMessage = loginResult.ws_message;
		// On a failed login no database work is done; the status and message are copied onto the
		// otherwise empty list.
		if ((bool)(validated == new PBBoolean(false)))
		{
			list.ws_status = wsStatus;
			list.ws_message = wsMessage;
		}
		else
		{
			// The new transaction copies DBMS, Database, ServerName and DBParm from the
			// application transaction. It therefore reaches the same database without sharing
			// cursor state with sqlca.
			trans = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
			trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			PBSQL.Start(PBSession.CurrentSession.rtthis, trans, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// If the user does not hold the requested role, role is blanked so that the lookup
			// below supplies one from the user's own record.
			if ((bool)(c__f_chk_officer_role.f_chk_officer_role(user_id, role) == new PBBoolean(false)))
			{
				role = new PBString("");
			}
			// When no role survives, the user's security group is read with a case-insensitive
			// match on user_id.
			if ((bool)(PBSystemFunctions.IsNull((PBAny)role) | role == new PBString("")))
			{
				IPBValue[] groupOut = new IPBValue[]
				{
					(IPBValue)(object)securityGroup
				};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
				{
					"select security_group     from sr_responsible    where upper (user_id)= upper (",
					")"
				}, new IPBValue[]
				{
					(IPBValue)(object)user_id
				}), new DBOutputVarInfo[]
				{
					new DBOutputVarInfo(false)
				}), new IPBValue[]
				{
					(IPBValue)(object)user_id
				}, groupOut, new PBDataType[]
				{
					typeString
				}, c__traveller.GetCurrentApplication().sqlca);
				securityGroup = (PBString)(object)groupOut[0];
				// Role takes the looked-up group only when the select succeeds. Otherwise role
				// stays empty, and the data-group lookup below is skipped, which leads to an empty
				// list.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
				{
					role = securityGroup;
				}
			}
			else
			{
				// A role that passed the officer check is used directly as the security group.
				securityGroup = role;
			}
			// The data group is the wb_code stored for this security group under sys_code SECURITY
			// and function_code DATAGRP. It is the value that limits which request functions the
			// cursor returns.
			if (!(bool)(PBSystemFunctions.IsNull((PBAny)role) | role == new PBString("")))
			{
				IPBValue[] dataGroupOut = new IPBValue[]
				{
					(IPBValue)(object)dataGroup
				};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
				{
					"select wb_code     from sr_sys_funct_data    where security_group = ",
					"    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' "
				}, new IPBValue[]
				{
					(IPBValue)(object)role
				}), new DBOutputVarInfo[]
				{
					new DBOutputVarInfo(false)
				}), new IPBValue[]
				{
					(IPBValue)(object)role
				}, dataGroupOut, new PBDataType[]
				{
					typeString
				}, c__traveller.GetCurrentApplication().sqlca);
				dataGroup = (PBString)(object)dataGroupOut[0];
			}
			// When the security group is allowed the TRAVELLER/MAINT/EXCLUDE ability, functions
			// marked count_only 'Y' are dropped from the result further down.
			excluded = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("EXCLUDE"), securityGroup);
			if ((bool)(excluded == new PBBoolean(true)))
			{
				excludeCountOnly = new PBString("Y");
			}
			else
			{
				excludeCountOnly = new PBString("N");
			}
			IPBValue[] nameTypeOut = new IPBValue[]
			{
				(IPBValue)(object)defaultNameType
			};
			// This select has no filter, so it reads sr_parameters as a single row. Its wb_ntype
			// is the fallback name type for functions that have none.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
			{
				"select wb_ntype     from sr_parameters "
			}, null), new DBOutputVarInfo[]
			{
				new DBOutputVarInfo(false)
			}), null, nameTypeOut, new PBDataType[]
			{
				typeString
			}, c__traveller.GetCurrentApplication().sqlca);
			defaultNameType = (PBString)(object)nameTypeOut[0];
			// Without a data group no cursor is opened and the list is returned with no entries.
			if (!(bool)(PBSystemFunctions.IsNull((PBAny)dataGroup) | dataGroup == new PBString("")))
			{
				// The rows are functions of this service and request whose service pair belongs to
				// the data group. A row is kept when count_ind is Y, N or null, or when count_ind
				// is E or D and on_date is today or later; AND binds tighter than OR.
				// Notification, attachment and name-type columns come from left joins, so they are
				// null when no matching row exists.
				functionCursor = new DBCursor("__DBVARPrefix_c1", new string[]
				{
					"select a.service_code,a.request_code,a.function_code,function_name,count_only,priority_code,   normal_response,normal_hours,normal_mins,include_sat,include_sun,   include_hols,include_shols,notify_client,acknowledge_code,function_note,   responsible_code,mail_notify,internal_ind,on_date,max_no,a.name_type,   count_ind,need_provider,need_function,esc_notify,esc_officer,   a.active_ind,resp_from_actns,set_in_out_ind,set_esc_ind,oride_ind,   cal_code,weekend_ind,auto_help_ind,allow_no,allow_day,allow_mth,   oi_email_ind,oi_sms_ind,oi_email_msg,oi_email_subject,oi_email_doc,oi_sms_msg,oi_email_edit,oi_sms_edit,   oc_email_ind,oc_sms_ind,rwb_attach_save,edms_srf_link,type_desc    from sr_request_fncts a    join sr_data_service b on a.service_code = b.service_code and a.request_code = b.request_code    left outer join sr_request_doc_save on a.service_code = sr_request_doc_save.service_code    and a.request_code = sr_request_doc_save.request_code    and a.function_code = sr_request_doc_save.function_code    left outer join sr_notify_cust on a.service_code = sr_notify_cust.service_code    and a.request_code = sr_notify_cust.request_code    and a.function_code = sr_notify_cust.function_code    left outer join sr_name_type on a.name_type = sr_name_type.name_type    where data_group = ",
					"    and ((count_ind in ('Y','N')OR count_ind is null)OR count_ind in ('E','D')AND on_date >= GETDATE ())   and a.service_code = ",
					"    and a.request_code = ",
					"    order by a.service_code,a.request_code,a.function_name "
				}, new IPBValue[]
				{
					(IPBValue)(object)dataGroup,
					(IPBValue)(object)service_code,
					(IPBValue)(object)request_code
				}, trans);
				// If construction returns null, the cursor is built once more with identical
				// arguments before it is opened.
				if (functionCursor == null)
				{
					functionCursor = new DBCursor("__DBVARPrefix_c1", new string[]
					{
						"select a.service_code,a.request_code,a.function_code,function_name,count_only,priority_code,   normal_response,normal_hours,normal_mins,include_sat,include_sun,   include_hols,include_shols,notify_client,acknowledge_code,function_note,   responsible_code,mail_notify,internal_ind,on_date,max_no,a.name_type,   count_ind,need_provider,need_function,esc_notify,esc_officer,   a.active_ind,resp_from_actns,set_in_out_ind,set_esc_ind,oride_ind,   cal_code,weekend_ind,auto_help_ind,allow_no,allow_day,allow_mth,   oi_email_ind,oi_sms_ind,oi_email_msg,oi_email_subject,oi_email_doc,oi_sms_msg,oi_email_edit,oi_sms_edit,   oc_email_ind,oc_sms_ind,rwb_attach_save,edms_srf_link,type_desc    from sr_request_fncts a    join sr_data_service b on a.service_code = b.service_code and a.request_code = b.request_code    left outer join sr_request_doc_save on a.service_code = sr_request_doc_save.service_code    and a.request_code = sr_request_doc_save.request_code    and a.function_code = sr_request_doc_save.function_code    left outer join sr_notify_cust on a.service_code = sr_notify_cust.service_code    and a.request_code = sr_notify_cust.request_code    and a.function_code = sr_notify_cust.function_code    left outer join sr_name_type on a.name_type = sr_name_type.name_type    where data_group = ",
						"    and ((count_ind in ('Y','N')OR count_ind is null)OR count_ind in ('E','D')AND on_date >= GETDATE ())   and a.service_code = ",
						"    and a.request_code = ",
						"    order by a.service_code,a.request_code,a.function_name "
					}, new IPBValue[]
					{
						(IPBValue)(object)dataGroup,
						(IPBValue)(object)service_code,
						(IPBValue)(object)request_code
					}, trans);
				}
				// The do-while loop below processes a row only when the fetch succeeded. It keeps
				// going while trans.SQLCode is 0, so the fetch that reports end of data (or an
				// error) is skipped and ends the loop.
				PBSQL.Open(PBSession.CurrentSession.rtthis, functionCursor);
				do
				{
					// These defaults are set before every fetch. emailInd and smsInd are
					// overwritten by the fetch itself, and customerNotify is recomputed for every
					// kept row.
					emailInd = new PBString("");
					smsInd = new PBString("");
					customerNotify = new PBString("N");
					// There are 51 output slots in exactly the order of the select list. Adding or
					// moving a column needs matching changes here, in the DBOutputVarInfo list,
					// the type list and the read-back below. Slot 6 (normal_response) feeds
					// responseDays, and slots 7 and 8 feed the hours and minutes.
					IPBValue[] fetchOut = new IPBValue[]
					{
						(IPBValue)(object)fnServiceCode,
						(IPBValue)(object)fnRequestCode,
						(IPBValue)(object)functionCode,
						(IPBValue)(object)functionName,
						(IPBValue)(object)countOnly,
						(IPBValue)(object)priorityCode,
						(IPBValue)(object)responseDays,
						(IPBValue)(object)responseHrs,
						(IPBValue)(object)responseMins,
						(IPBValue)(object)includeSat,
						(IPBValue)(object)includeSun,
						(IPBValue)(object)includeHols,
						(IPBValue)(object)includeShols,
						(IPBValue)(object)notifyClient,
						(IPBValue)(object)acknowledgeCode,
						(IPBValue)(object)functionNote,
						(IPBValue)(object)responsibleCode,
						(IPBValue)(object)mailNotify,
						(IPBValue)(object)internalInd,
						(IPBValue)(object)onDate,
						(IPBValue)(object)maxNo,
						(IPBValue)(object)nameType,
						(IPBValue)(object)countInd,
						(IPBValue)(object)needProvider,
						(IPBValue)(object)needFunction,
						(IPBValue)(object)escNotify,
						(IPBValue)(object)escOfficer,
						(IPBValue)(object)activeInd,
						(IPBValue)(object)respFromActns,
						(IPBValue)(object)setInOutInd,
						(IPBValue)(object)setEscInd,
						(IPBValue)(object)orideInd,
						(IPBValue)(object)calCode,
						(IPBValue)(object)weekendInd,
						(IPBValue)(object)autoHelpInd,
						(IPBValue)(object)allowNo,
						(IPBValue)(object)allowDay,
						(IPBValue)(object)allowMonth,
						(IPBValue)(object)emailInd,
						(IPBValue)(object)smsInd,
						(IPBValue)(object)emailMsg,
						(IPBValue)(object)emailSubject,
						(IPBValue)(object)emailDoc,
						(IPBValue)(object)smsMsg,
						(IPBValue)(object)emailEdit,
						(IPBValue)(object)smsEdit,
						(IPBValue)(object)ocEmailInd,
						(IPBValue)(object)ocSmsInd,
						(IPBValue)(object)attachSave,
						(IPBValue)(object)edmsLink,
						(IPBValue)(object)typeDesc
					};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, functionCursor, new DBStatement(new DBOutputVarInfo[]
					{
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)
					}, fetchNext), new PBDataType[]
					{
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeLong,
						typeLong,
						typeLong,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeDateTime,
						typeLong,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeLong,
						typeLong,
						typeLong,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString,
						typeString
					}, fetchOut);
					// Fetch writes into the array, so every value has to be copied back out of its
					// slot into the named variable.
					fnServiceCode = (PBString)(object)fetchOut[0];
					fnRequestCode = (PBString)(object)fetchOut[1];
					functionCode = (PBString)(object)fetchOut[2];
					functionName = (PBString)(object)fetchOut[3];
					countOnly = (PBString)(object)fetchOut[4];
					priorityCode = (PBString)(object)fetchOut[5];
					responseDays = (PBLong)(object)fetchOut[6];
					responseHrs = (PBLong)(object)fetchOut[7];
					responseMins = (PBLong)(object)fetchOut[8];
					includeSat = (PBString)(object)fetchOut[9];
					includeSun = (PBString)(object)fetchOut[10];
					includeHols = (PBString)(object)fetchOut[11];
					includeShols = (PBString)(object)fetchOut[12];
					notifyClient = (PBString)(object)fetchOut[13];
					acknowledgeCode = (PBString)(object)fetchOut[14];
					functionNote = (PBString)(object)fetchOut[15];
					responsibleCode = (PBString)(object)fetchOut[16];
					mailNotify = (PBString)(object)fetchOut[17];
					internalInd = (PBString)(object)fetchOut[18];
					onDate = (PBDateTime)(object)fetchOut[19];
					maxNo = (PBLong)(object)fetchOut[20];
					nameType = (PBString)(object)fetchOut[21];
					countInd = (PBString)(object)fetchOut[22];
					needProvider = (PBString)(object)fetchOut[23];
					needFunction = (PBString)(object)fetchOut[24];
					escNotify = (PBString)(object)fetchOut[25];
					escOfficer = (PBString)(object)fetchOut[26];
					activeInd = (PBString)(object)fetchOut[27];
					respFromActns = (PBString)(object)fetchOut[28];
					setInOutInd = (PBString)(object)fetchOut[29];
					setEscInd = (PBString)(object)fetchOut[30];
					orideInd = (PBString)(object)fetchOut[31];
					calCode = (PBString)(object)fetchOut[32];
					weekendInd = (PBString)(object)fetchOut[33];
					autoHelpInd = (PBString)(object)fetchOut[34];
					allowNo = (PBLong)(object)fetchOut[35];
					allowDay = (PBLong)(object)fetchOut[36];
					allowMonth = (PBLong)(object)fetchOut[37];
					emailInd = (PBString)(object)fetchOut[38];
					smsInd = (PBString)(object)fetchOut[39];
					emailMsg = (PBString)(object)fetchOut[40];
					emailSubject = (PBString)(object)fetchOut[41];
					emailDoc = (PBString)(object)fetchOut[42];
					smsMsg = (PBString)(object)fetchOut[43];
					emailEdit = (PBString)(object)fetchOut[44];
					smsEdit = (PBString)(object)fetchOut[45];
					ocEmailInd = (PBString)(object)fetchOut[46];
					ocSmsInd = (PBString)(object)fetchOut[47];
					attachSave = (PBString)(object)fetchOut[48];
					edmsLink = (PBString)(object)fetchOut[49];
					typeDesc = (PBString)(object)fetchOut[50];
					// The fetch status is read from trans, not sqlca, because the cursor was
					// declared on trans.
					if ((bool)(trans.SQLCode == (PBLong)new PBInt(0)))
					{
						// A null count_only becomes an empty string so the exclusion test below
						// compares a real value.
						if ((bool)PBSystemFunctions.IsNull((PBAny)countOnly))
						{
							countOnly = new PBString("");
						}
						// A row is dropped only when both values are Y. For example,
						// excludeCountOnly Y with countOnly '' keeps the row, and excludeCountOnly
						// N keeps every row.
						if (!(bool)(excludeCountOnly == new PBString("Y") & countOnly == new PBString("Y")))
						{
							functionCount++;
							details = (c__function_types_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__function_types_details));
							details.service_code = fnServiceCode;
							details.request_code = fnRequestCode;
							details.function_code = functionCode;
							details.function_name = functionName;
							details.count_only = countOnly;
							details.priority = priorityCode;
							details.response_days = responseDays;
							details.response_hrs = responseHrs;
							details.response_mins = responseMins;
							details.include_sat = includeSat;
							details.include_sun = includeSun;
							details.include_holiday = includeHols;
							details.include_sholiday = includeShols;
							details.notify_client = notifyClient;
							// Some columns go to fields with other names: acknowledge_code to
							// provider and internal_ind to assign_to_input_officer.
							details.provider = acknowledgeCode;
							details.function_note = functionNote;
							details.responsible_code = responsibleCode;
							details.mail_notify = mailNotify;
							details.assign_to_input_officer = internalInd;
							details.on_date = onDate;
							details.max_no = maxNo;
							details.count_ind = countInd;
							details.need_provider = needProvider;
							details.need_function = needFunction;
							details.esc_notify = escNotify;
							details.esc_officer = escOfficer;
							details.active_ind = activeInd;
							details.resp_from_actns = respFromActns;
							details.set_in_out_ind = setInOutInd;
							details.set_esc_ind = setEscInd;
							details.oride_ind = orideInd;
							details.cal_code = calCode;
							details.weekend_ind = weekendInd;
							// A missing auto-help indicator is reported as N.
							if ((bool)(PBSystemFunctions.IsNull((PBAny)autoHelpInd) | autoHelpInd == new PBString("")))
							{
								autoHelpInd = new PBString("N");
							}
							details.function_auto_help_notes = autoHelpInd;
							details.allowance_no = allowNo;
							details.allowance_day = allowDay;
							details.allowance_month = allowMonth;
							// A null or empty name type falls back to the default read from
							// sr_parameters.
							if ((bool)PBSystemFunctions.IsNull((PBAny)nameType))
							{
								nameType = new PBString("");
							}
							if ((bool)(nameType == new PBString("")))
							{
								nameType = defaultNameType;
							}
							details.name_type = nameType;
							// The description comes from the name-type join. When that join found
							// nothing, the name type code itself is reported as the description.
							if (!(bool)(PBSystemFunctions.IsNull((PBAny)typeDesc) | typeDesc == new PBString("")))
							{
								details.name_type_desc = typeDesc;
							}
							else
							{
								details.name_type_desc = nameType;
							}
							// Null message texts become empty strings so the template test below
							// can detect them by comparing with "".
							if ((bool)PBSystemFunctions.IsNull((PBAny)emailMsg))
							{
								emailMsg = new PBString("");
							}
							if ((bool)PBSystemFunctions.IsNull((PBAny)emailSubject))
							{
								emailSubject = new PBString("");
							}
							if ((bool)PBSystemFunctions.IsNull((PBAny)smsMsg))
							{
								smsMsg = new PBString("");
							}
							// Null or empty channel indicators become N. customerNotify is then Y
							// when either the email or the SMS indicator is Y.
							if ((bool)(PBSystemFunctions.IsNull((PBAny)emailInd) | emailInd == new PBString("")))
							{
								emailInd = new PBString("N");
							}
							if ((bool)(PBSystemFunctions.IsNull((PBAny)smsInd) | smsInd == new PBString("")))
							{
								smsInd = new PBString("N");
							}
							if ((bool)(emailInd == new PBString("Y") | smsInd == new PBString("Y")))
							{
								customerNotify = new PBString("Y");
							}
							else
							{
								customerNotify = new PBString("N");
							}
							// Only null edit flags become N; an empty string is passed through as
							// it is.
							if ((bool)PBSystemFunctions.IsNull((PBAny)emailEdit))
							{
								emailEdit = new PBString("N");
							}
							if ((bool)PBSystemFunctions.IsNull((PBAny)smsEdit))
							{
								smsEdit = new PBString("N");
							}
							// Default templates are read only when customer notification is on and
							// at least one of the email or SMS messages is empty.
							if ((bool)(customerNotify == new PBString("Y") & (emailMsg == new PBString("") | smsMsg == new PBString(""))))
							{
								IPBValue[] defaultsOut = new IPBValue[]
								{
									(IPBValue)(object)defaultSubject,
									(IPBValue)(object)defaultMsg,
									(IPBValue)(object)defaultDoc,
									(IPBValue)(object)defaultSms
								};
								// The defaults are the sr_notify_cust row whose service, request
								// and function codes are all empty strings.
								PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
								{
									"select oi_email_subject,oi_email_msg,oi_email_doc,oi_sms_msg     from sr_notify_cust    where service_code = ''    and request_code = ''    and function_code = '' "
								}, null), new DBOutputVarInfo[]
								{
									new DBOutputVarInfo(false),
									new DBOutputVarInfo(false),
									new DBOutputVarInfo(false),
									new DBOutputVarInfo(false)
								}), null, defaultsOut, new PBDataType[]
								{
									typeString,
									typeString,
									typeString,
									typeString
								}, c__traveller.GetCurrentApplication().sqlca);
								defaultSubject = (PBString)(object)defaultsOut[0];
								defaultMsg = (PBString)(object)defaultsOut[1];
								defaultDoc = (PBString)(object)defaultsOut[2];
								defaultSms = (PBString)(object)defaultsOut[3];
								// An empty email message replaces the message, the subject and the
								// document together, even when a subject was set. For example,
								// subject "A" with an empty message ends up with the default
								// subject. The SMS text is replaced on its own.
								if ((bool)(emailMsg == new PBString("")))
								{
									emailMsg = defaultMsg;
									emailSubject = defaultSubject;
									emailDoc = defaultDoc;
								}
								if ((bool)(smsMsg == new PBString("")))
								{
									smsMsg = defaultSms;
								}
							}
							details.customer_notify = customerNotify;
							details.edit_cust_notify = emailEdit;
							details.edit_sms_notify = smsEdit;
							// The four template texts are Base64-encoded before they are placed on
							// the detail.
							details.email_notify_message = c__f_encode_base64_string.f_encode_base64_string(emailMsg);
							details.email_notify_subject = c__f_encode_base64_string.f_encode_base64_string(emailSubject);
							details.email_notify_doc = c__f_encode_base64_string.f_encode_base64_string(emailDoc);
							details.sms_notify_message = c__f_encode_base64_string.f_encode_base64_string(smsMsg);
							// A missing attachment-save flag is reported as N.
							if ((bool)(PBSystemFunctions.IsNull((PBAny)attachSave) | attachSave == new PBString("")))
							{
								attachSave = new PBString("N");
							}
							details.edms_autosave_attach = attachSave;
							// Only whether a link is present is returned: any non-empty
							// edms_srf_link becomes Y, and anything else becomes N.
							if (!(bool)(PBSystemFunctions.IsNull((PBAny)edmsLink) | edmsLink == new PBString("")))
							{
								edmsLink = new PBString("Y");
							}
							else
							{
								edmsLink = new PBString("N");
							}
							details.edms_link = edmsLink;
							// row and positions are reset for each function, so officer and
							// position indexes restart at 1.
							row = (PBLong)new PBInt(0);
							positions.AssignFrom(emptyPositions);
							// This cursor reads the function's profile steps that have
							// after_pos_no 0 and weekend_ind 'K', using the application
							// transaction.
							profileCursor = new DBCursor("__DBVARPrefix_c2", new string[]
							{
								"select position_no,assign_code from sr_req_profile    where after_pos_no = 0    and weekend_ind = 'K'    and service_code = ",
								"    and request_code = ",
								"    and function_code = ",
								" "
							}, new IPBValue[]
							{
								(IPBValue)(object)fnServiceCode,
								(IPBValue)(object)fnRequestCode,
								(IPBValue)(object)functionCode
							}, c__traveller.GetCurrentApplication().sqlca);
							if (profileCursor == null)
							{
								profileCursor = new DBCursor("__DBVARPrefix_c2", new string[]
								{
									"select position_no,assign_code from sr_req_profile    where after_pos_no = 0    and weekend_ind = 'K'    and service_code = ",
									"    and request_code = ",
									"    and function_code = ",
									" "
								}, new IPBValue[]
								{
									(IPBValue)(object)fnServiceCode,
									(IPBValue)(object)fnRequestCode,
									(IPBValue)(object)functionCode
								}, c__traveller.GetCurrentApplication().sqlca);
							}
							PBSQL.Open(PBSession.CurrentSession.rtthis, profileCursor);
							// As with the outer loop, a row is used only after a successful fetch,
							// and the loop ends on the first non-zero SQLCode from sqlca.
							do
							{
								IPBValue[] profileOut = new IPBValue[]
								{
									(IPBValue)(object)positionNo,
									(IPBValue)(object)assignCode
								};
								PBSQL.Fetch(PBSession.CurrentSession.rtthis, profileCursor, new DBStatement(new DBOutputVarInfo[]
								{
									new DBOutputVarInfo(false),
									new DBOutputVarInfo(false)
								}, fetchNext), new PBDataType[]
								{
									typeInt,
									typeString
								}, profileOut);
								positionNo = (PBInt)(object)profileOut[0];
								assignCode = (PBString)(object)profileOut[1];
								if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
								{
									// Extend grows each array to at least index row before it is
									// written. The officer entry at row and positions[row]
									// therefore always describe the same profile step.
									row++;
									((c__adhoc_officer_det)((PBArray)details.adhoc_officers)[details.adhoc_officers.Extend((int)row)]).position_no = (PBLong)positionNo;
									((c__adhoc_officer_det)((PBArray)details.adhoc_officers)[details.adhoc_officers.Extend((int)row)]).action_reqd = assignCode;
									((PBArray)positions)[positions.Extend((int)row)] = (PBLong)positionNo;
								}
							}
							while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
							PBSQL.Close(PBSession.CurrentSession.rtthis, profileCursor);
							// notifyCount adds one for the input-officer channels (email or SMS
							// Y), one for the customer channels (oc email or SMS Y), and one for
							// each profile position whose oi_notify_type is Y. For example,
							// emailInd Y, ocSmsInd Y and positions 3 and 7 with types Y and null
							// give 3.
							notifyCount = (PBLong)new PBInt(0);
							if ((bool)(emailInd == new PBString("Y") | smsInd == new PBString("Y")))
							{
								notifyCount++;
							}
							if ((bool)(ocEmailInd == new PBString("Y") | ocSmsInd == new PBString("Y")))
							{
								notifyCount++;
							}
							// Without profile positions only the two channel checks contribute to
							// the count.
							if ((bool)(PBSystemFunctions.UpperBound((PBAny)positions) > (PBLong)new PBInt(0)))
							{
								row = (PBLong)new PBInt(1);
								while ((bool)(row <= PBSystemFunctions.UpperBound((PBAny)positions)))
								{
									// Each stored position number is read back to key the
									// per-position notification lookup.
									positionNo = (PBInt)(PBLong)((PBArray)positions)[row];
									IPBValue[] notifyOut = new IPBValue[]
									{
										(IPBValue)(object)notifyType
									};
									PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
									{
										"select oi_notify_type     from sr_cust_notify    where service_code = ",
										"    and request_code = ",
										"    and function_code = ",
										"    and position_no = ",
										" "
									}, new IPBValue[]
									{
										(IPBValue)(object)fnServiceCode,
										(IPBValue)(object)fnRequestCode,
										(IPBValue)(object)functionCode,
										(IPBValue)(object)positionNo
									}), new DBOutputVarInfo[]
									{
										new DBOutputVarInfo(false)
									}), new IPBValue[]
									{
										(IPBValue)(object)fnServiceCode,
										(IPBValue)(object)fnRequestCode,
										(IPBValue)(object)functionCode,
										(IPBValue)(object)positionNo
									}, notifyOut, new PBDataType[]
									{
										typeString
									}, c__traveller.GetCurrentApplication().sqlca);
									notifyType = (PBString)(object)notifyOut[0];
									// A missing notification row or a null type counts as N and
									// adds nothing.
									if ((bool)PBSystemFunctions.IsNull((PBAny)notifyType))
									{
										notifyType = new PBString("N");
									}
									if ((bool)(notifyType == new PBString("Y")))
									{
										notifyCount++;
									}
									row += (PBLong)1;
								}
							}
							// The count is set, then a clone of details is stored at index
							// functionCount, which grows the list by one.
							details.notify_cnt = notifyCount;
							((PBArray)list.function_types_det)[list.function_types_det.Extend((int)functionCount)] = (c__function_types_details)PBSystemFunctions.PBClone((PBPowerObject)details);
						}
					}
				}
				while ((bool)!(trans.SQLCode != (PBLong)new PBInt(0)));
				// The cursor is closed once the loop has seen a non-zero status.
				PBSQL.Close(PBSession.CurrentSession.rtthis, functionCursor);
			}
			// The extra transaction is disconnected at the end of the validated branch, whether or
			// not a cursor was opened.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, trans);
		}
		// Pos returns 0 when "database" does not appear in the login message. In that case the
		// application transaction is disconnected, and this runs after both the failed and the
		// validated path.
		messagePos = PBSystemFunctions.Pos(wsMessage, new PBString("database"));
		if ((bool)(messagePos == (PBLong)new PBInt(0)))
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return list;
	}
}
