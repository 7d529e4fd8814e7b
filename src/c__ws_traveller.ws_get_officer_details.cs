/*
 * Returns one officer's details for a web-service caller after checking the supplied login. It
 * runs `c__f_check_login.f_check_login` first. If that fails, only the login status and message
 * are returned. Otherwise it reads the officer's row from `sr_responsible`, fills in division,
 * department and centre names, and adds the counts of unfinalised requests and assigned actions.
 * Queries run on two transactions: a second `PBTransaction` built from the application's `sqlca`
 * settings, and `sqlca` itself. At the end `sqlca` is disconnected only when the login message
 * lacks the text "database".
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("ws_traveller", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\traveller.pbl")]
public partial class c__ws_traveller : PBNonVisualObject 
{

	#region Methods
	[PBFunctionAttribute("ws_get_officer_details", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__officer_sum ws_get_officer_details (PBString user_id, PBString password, PBString officer_code)
	{
		// variable declarations 
		PBLong ws_status=PBLong.DefaultValue; 
		// Reused twice: incremented once an officer row is found, then overwritten with the `Pos`
		// result that decides whether `sqlca` is disconnected.
		PBLong count=PBLong.DefaultValue; 
		PBLong ssperiod=PBLong.DefaultValue; 
		PBLong request_count=PBLong.DefaultValue; 
		PBLong action_count=PBLong.DefaultValue; 	
		// Each PBString local is one output column of the officer select and is copied back from
		// `officer_values` after the call.
		PBString responsible_code=PBString.DefaultValue; 
		PBString surname=PBString.DefaultValue; 
		PBString given_names=PBString.DefaultValue; 
		PBString telephone=PBString.DefaultValue; 
		PBString supervisor_code=PBString.DefaultValue; 
		PBString i_user_id=PBString.DefaultValue; 
		PBString mail_id=PBString.DefaultValue; 
		PBString group_code=PBString.DefaultValue; 
		PBString status_ind=PBString.DefaultValue; 
		PBString other_officer=PBString.DefaultValue; 
		PBString terminate_ind=PBString.DefaultValue; 
		PBString fax_no=PBString.DefaultValue; 
		PBString level_no=PBString.DefaultValue; 
		PBString div_code=PBString.DefaultValue; 
		PBString dep_code=PBString.DefaultValue; 
		PBString def_printer=PBString.DefaultValue; 
		PBString mobile_no=PBString.DefaultValue; 
		PBString location=PBString.DefaultValue; 
		PBString officer_type=PBString.DefaultValue; 
		PBString provider_no=PBString.DefaultValue; 
		PBString comments=PBString.DefaultValue; 
		PBString profile_name=PBString.DefaultValue; 
		PBString profile_password=PBString.DefaultValue; 
		PBString mail_client=PBString.DefaultValue; 
		PBString calendar_code=PBString.DefaultValue; 
		PBString user_profile=PBString.DefaultValue; 
		PBString security_group=PBString.DefaultValue; 
		PBString case_mgr=PBString.DefaultValue; 
		PBString validation=PBString.DefaultValue; 
		// Shared output slot for the division, department and centre name lookups; each value is
		// copied into `officer_det` only when its own query reports SQLCode 0, so an earlier value
		// is never reused.
		PBString lookup_name=PBString.DefaultValue; 
		PBString class_name=PBString.DefaultValue; 
		PBString centre_code=PBString.DefaultValue; 
		PBBoolean validated=PBBoolean.DefaultValue; 
		// Starts with default status and message; only the failure branches below set them
		// explicitly.
		c__officer_sum result=(c__officer_sum)CreateInstance(typeof(c__officer_sum));
		c__officer_details officer_det=(c__officer_details)CreateInstance(typeof(c__officer_details));
		c__login_result loginres=(c__login_result)CreateInstance(typeof(c__login_result));
		PBTransaction trans;
		
		//Begin code 
		
		loginres=PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated=loginres.validated;
		ws_status=loginres.ws_status;
		validation=loginres.ws_message;
		
		// On a failed login no transaction is started, and the caller gets the login's own status
		// and message.
		if ((bool)(validated == new PBBoolean(false)))
		{
			result.ws_status=ws_status;
			result.ws_message=validation;
		}
		else
		{
			// Separate transaction copied from the connection settings of `sqlca` (DBMS, database,
			// server and DBParm); the division and centre lookups run on it.
			trans = (PBTransaction)CreateInstance(typeof(PBTransaction));
			trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			// Connects `trans`; every exit path below that uses it calls `PBSQL.Stop` on it.
			PBSQL.Start(rtthis, trans, c__traveller.GetCurrentApplication().FreeDBLibraries);
			
			// Order must match the select list position by position (30 columns, 30 output infos,
			// 30 types). For example, column 19 `computer_point` lands in `provider_no`, and
			// column 23 `mail_client_type` lands in `mail_client`.
			IPBValue[] officer_values = new IPBValue[] { responsible_code, surname, given_names, telephone, supervisor_code, i_user_id, mail_id, group_code, status_ind, other_officer, terminate_ind, fax_no, level_no, div_code, dep_code, def_printer, mobile_no, location, officer_type, provider_no, comments, profile_name, profile_password, mail_client, calendar_code, user_profile, security_group, case_mgr, class_name, centre_code };
			// Runs on `sqlca` with `officer_code` bound into the where clause. The left outer
			// joins let an officer with no matching class or user options row still come back,
			// with those columns empty.
			PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[] { 
			"select responsible_code,surname,given_names,telephone,supervisor_code,sr_responsible.user_id, " + 
			"  mail_id,group_code,status_ind,other_officer,terminate_ind,fax_no, " + 
			"  level_no,div_code,dep_code,def_printer,mobile_no,location,officer_type, " + 
			"  computer_point,comments,profile_name,profile_password,mail_client_type, " + 
			"  calendar_code,user_profile,security_group,case_mgr,sr_officer_classes.class_name,centre_code   " + 
			"  from sr_responsible left outer join sr_officer_classes on sr_responsible.class_code = sr_officer_classes.class_code  " + 
			"  left outer join sr_user_options on sr_responsible.user_id = sr_user_options.user_id  " + 
			"  where responsible_code = ", 
			"    order by surname,given_names " }, new IPBValue[] { officer_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { officer_code }, officer_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			// `PBSQL.Select` writes results into the array slots, so each value is read back by
			// index; the locals themselves are not updated.
			responsible_code=(PBString)officer_values[0];
			surname=(PBString)officer_values[1];
			given_names=(PBString)officer_values[2];
			telephone=(PBString)officer_values[3];
			supervisor_code=(PBString)officer_values[4];
			i_user_id=(PBString)officer_values[5];
			mail_id=(PBString)officer_values[6];
			group_code=(PBString)officer_values[7];
			status_ind=(PBString)officer_values[8];
			other_officer=(PBString)officer_values[9];
			terminate_ind=(PBString)officer_values[10];
			fax_no=(PBString)officer_values[11];
			level_no=(PBString)officer_values[12];
			div_code=(PBString)officer_values[13];
			dep_code=(PBString)officer_values[14];
			def_printer=(PBString)officer_values[15];
			mobile_no=(PBString)officer_values[16];
			location=(PBString)officer_values[17];
			officer_type=(PBString)officer_values[18];
			provider_no=(PBString)officer_values[19];
			comments=(PBString)officer_values[20];
			profile_name=(PBString)officer_values[21];
			profile_password=(PBString)officer_values[22];
			mail_client=(PBString)officer_values[23];
			calendar_code=(PBString)officer_values[24];
			user_profile=(PBString)officer_values[25];
			security_group=(PBString)officer_values[26];
			case_mgr=(PBString)officer_values[27];
			class_name=(PBString)officer_values[28];
			centre_code=(PBString)officer_values[29];
			
			// Any nonzero SQLCode is treated as an invalid officer code. In PowerBuilder that
			// covers both 100 (no row) and -1 (error).
			if (!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
			{
				result.ws_message=new PBString("Invalid Officer Code");
				result.ws_status=new PBLong(-1);
				// This branch returns early and skips the shared disconnect at the end of the
				// method, so it stops both connections itself.
				PBSQL.Stop(rtthis, trans);
				if ((bool)(PBSystemFunctions.Pos(validation,new PBString("database")) == new PBInt(0)))
				{
					PBSQL.Stop(rtthis,c__traveller.GetCurrentApplication().sqlca);
				}
				return result;
			}
			else
			{ 
				count=count + new PBInt(1);
				officer_det.responsible_code=responsible_code;
				officer_det.surname=surname;
				officer_det.given_names=given_names;
				officer_det.telephone=telephone;
				officer_det.supervisor_code=supervisor_code;
				officer_det.user_id=i_user_id;
				officer_det.mail_id=mail_id;
				officer_det.group_code=group_code;
				officer_det.status_ind=status_ind;
				officer_det.other_officer=other_officer;
				officer_det.terminate_ind=terminate_ind;
				officer_det.fax_no=fax_no;
				officer_det.level_no=level_no;
				officer_det.div_code=div_code;
				officer_det.dep_code=dep_code;
				officer_det.default_printer=def_printer;
				officer_det.mobile_no=mobile_no;
				officer_det.location=location;
				officer_det.officer_type=officer_type;
				officer_det.provider_no=provider_no;
				officer_det.comments=comments;
				officer_det.profile_name=profile_name;
				// The stored profile password is read but never returned; the caller always gets
				// an empty string.
				officer_det.profile_password=new PBString("");
				officer_det.mail_client_type=mail_client;
				officer_det.calendar_code=calendar_code;
				officer_det.user_profile=user_profile;
				officer_det.security_group=security_group;
				officer_det.case_mgr=case_mgr;
				officer_det.class_name=class_name;
				
				// Division name is looked up only for a non-null, non-empty `div_code`; otherwise
				// `div_name` keeps its default.
				if (!(bool)((PBSystemFunctions.IsNull(div_code) || div_code == new PBString(""))))
				{
					IPBValue[] div_values = new IPBValue[] { lookup_name };
					PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[] { 
						"select div_name " + 
						"    from sr_div_codes " + 
						"   where div_code = ", 
						" " }, new IPBValue[] { div_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { div_code }, div_values, new PBDataType[] { PBDataType.String }, trans);
					lookup_name=(PBString)div_values[0];
				
					// Checks the SQLCode of `trans`, because that is the transaction this lookup
					// ran on.
					if(trans.SQLCode == new PBInt(0))
					{
						officer_det.div_name=lookup_name;
					}
				
				}
				
				// Department codes are keyed by division and department together, so both codes
				// must be non-null and non-empty before the lookup runs.
				if (!(bool)((PBSystemFunctions.IsNull(dep_code) || dep_code == new PBString("")) || (PBSystemFunctions.IsNull(div_code) || div_code == new PBString(""))))
				{
					IPBValue[] dep_values = new IPBValue[] { lookup_name };
					// Unlike the division and centre lookups, this query runs on `sqlca`, so its
					// SQLCode is read from `sqlca` below.
					PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[] { 
						"select dep_name " + 
						"    from sr_dep_codes " + 
						"   where div_code = ", 
						"    and dep_code = ", 
						" " }, new IPBValue[] { div_code, dep_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { div_code, dep_code }, dep_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					lookup_name=(PBString)dep_values[0];
				
					if(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
					{
						officer_det.dep_name=lookup_name;
					}
				
				}
				
				// Centre code is used only for this name lookup; `officer_det` receives
				// `centre_name`, not the code.
				if (!(bool)((PBSystemFunctions.IsNull(centre_code) || centre_code == new PBString(""))))
				{
					IPBValue[] centre_values = new IPBValue[] { lookup_name };
					PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[] { 
						"select centre_name " + 
						"    from sr_centre_type " + 
						"   where centre_code = ", 
						" " }, new IPBValue[] { centre_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { centre_code }, centre_values, new PBDataType[] { PBDataType.String }, trans);
					lookup_name=(PBString)centre_values[0];
				
					if(trans.SQLCode == new PBInt(0))
					{
						officer_det.centre_name=lookup_name;
					}
				
				}
				
				result.officer_det=PBSystemFunctions.PBClone(officer_det);

				// Counts open requests, meaning rows in `sr_requests` for this officer with
				// `finalised_ind = 'N'`.
				IPBValue[] request_values = new IPBValue[] { request_count };
				PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[] { 
					"select count (request_id) " + 
					"   from sr_requests " + 
					"   where responsible_code = ", 
					"    and finalised_ind = 'N' " }, new IPBValue[] { officer_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { officer_code }, request_values, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
				request_count=(PBLong)request_values[0];

				officer_det.request_count=request_count;

				// Counts open actions, meaning rows in `sr_assigned_to` for this officer with
				// `finalised_ind = 'N'`.
				IPBValue[] action_values = new IPBValue[] { action_count };
				PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[] { 
					"select count (action_id) " + 
					"   from sr_assigned_to " + 
					"   where responsible_code = ", 
					"    and finalised_ind = 'N' " }, new IPBValue[] { officer_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { officer_code }, action_values, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
				action_count=(PBLong)action_values[0];

				officer_det.action_count=action_count;
				result.officer_det=PBSystemFunctions.PBClone(officer_det);
				// Only `trans` is closed here; whether `sqlca` is closed is decided after the
				// if/else.
				PBSQL.Stop(rtthis, trans);
			}
		}
		
		// `Pos` returns 0 when "database" does not appear in the login message. For example, the
		// message "Invalid password" gives 0, so `sqlca` is stopped, while a message containing
		// "database" leaves `sqlca` untouched.
		count=PBSystemFunctions.Pos(validation,new PBString("database"));
		
		if ((bool)(count == new PBInt(0)))
		{
			PBSQL.Stop(rtthis,c__traveller.GetCurrentApplication().sqlca);
		}
		
		// Reached on a failed login or on a successful lookup; the invalid-officer case has
		// already returned.
		return result;
	
	}

	#endregion
		

}
