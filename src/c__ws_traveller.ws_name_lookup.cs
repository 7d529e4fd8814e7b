using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

//  Begin Definition of ws_traveller
public partial class c__ws_traveller : PBNonVisualObject {
  [PBFunction(@"ws_name_lookup", PBModifier.Public, PBFunctionType.Function)]
  public virtual c__name_search_result ws_name_lookup(PBString user_id, PBString password, c__name_search search_param) {
	PBLong ws_status = PBLong.DefaultValue, name_id = PBLong.DefaultValue, name_wild_start = PBLong.DefaultValue;
	PBString ls_message = PBString.DefaultValue, sepa = PBString.DefaultValue, fore_name = PBString.DefaultValue, second_name = PBString.DefaultValue, initials = PBString.DefaultValue, telephone = PBString.DefaultValue, work_phone = PBString.DefaultValue, mobile_no = PBString.DefaultValue, fax_no = PBString.DefaultValue, email_address = PBString.DefaultValue, company_name = PBString.DefaultValue;
	PBBoolean validated = PBBoolean.DefaultValue, ls_chk_sr = PBBoolean.DefaultValue;
	c__nvo_name_search lnv_object = null;
	//  Begin f_check_login
	c__login_result l_query_result = (c__login_result )((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
	//  End f_check_login
	
	c__name_search_result r_query_result = (c__name_search_result )((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof(c__name_search_result));
	l_query_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
	// Only validated decides the early return below; ws_status and ws_message from the login step
	// reach the caller unchanged only when validated is false, and then no search runs.
	validated = l_query_result.validated;
	ws_status = l_query_result.ws_status;
	ls_message = l_query_result.ws_message;
	// validate user
	if(validated == false){
		// invalid user
		r_query_result.ws_status = ws_status;
		r_query_result.ws_message = ls_message;
		return r_query_result;
	}
	// IsValid is false when search_param is null or unset; the lookup is skipped with status -1,
	// but control still reaches the database-message check at the end before returning.
	if(!PBSystemFunctions.IsValid(search_param)){
		r_query_result.ws_status = new PBLong(-1);
		r_query_result.ws_message = new PBString("Error - No search parameter supplied");
	}else{
		// The search object lives only for this branch and is destroyed after either outcome of
		// the criteria check.
		lnv_object = (c__nvo_name_search)this.CreateInstance(typeof(c__nvo_name_search));
		// if user has responsible securitygroup with 
		// attribute rating < property rating 
		// dont show party/owner
		IPBValue[] outvalues1 = new IPBValue[1];
		outvalues1[0] = sepa;
		DBOutputVarInfo[] varinfo1 = new DBOutputVarInfo[1];
		varinfo1[0]=new DBOutputVarInfo(false);
		// The SQL text is split around the single bound user_id, and upper on both sides makes the
		// match case-insensitive; the one output column lands in outvalues1[0] and is then read
		// back into sepa.
		DBStatement statement1 =new DBStatement(
			new DBStatement(new String[]{@"select security_group     from sr_responsible    where upper (user_id)= upper (",@")"}, new IPBValue[]{user_id}) ,
			varinfo1);
		IPBValue[] inparms1 = new IPBValue[1];
		inparms1[0] = user_id;
		PBDataType[] datatypes1 = new PBDataType[1];
		datatypes1[0] = PBDataType.String;
		PBSQL.Select(PBSession.CurrentSession.rtthis,statement1,inparms1,outvalues1,datatypes1,c__traveller.GetCurrentApplication().sqlca);
		sepa = (PBString) outvalues1[0];
		// The boolean for the TRAVELLER, MAINT3, EXCLUDEPR check against the user's security group
		// is written into the caller's search_param, so of_name_search receives it with the other
		// criteria.
		ls_chk_sr = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT3"),new PBString("EXCLUDEPR"),sepa);
		search_param.search_property_rating = ls_chk_sr;
		// These locals serve only the emptiness test; note fore_name is loaded from surname and
		// second_name from given_names, while search_param itself is what gets passed on.
		name_id = search_param.name_id;
		fore_name = search_param.surname;
		second_name = search_param.given_names;
		initials = search_param.initials;
		telephone = search_param.telephone;
		work_phone = search_param.work_phone;
		mobile_no = search_param.mobile_no;
		fax_no = search_param.fax_no;
		email_address = search_param.email_address;
		company_name = search_param.company_name;
		// validate search criteria
		if(name_id == (PBLong)0 & fore_name == "" & second_name == ""
			& initials == ""  & telephone == "" & work_phone == ""
			 & mobile_no == "" & fax_no == "" & email_address == ""
			 & company_name == ""){
			// no parameters supplied
			r_query_result.ws_status = new PBLong(-1);
			r_query_result.ws_message = new PBString("Error -  No search parameter supplied");
		}else{
			// The whole result object is replaced, so status and message now come from
			// of_name_search rather than from the defaults set earlier.
			r_query_result = PBSystemFunctions.PBClone(lnv_object.of_name_search(search_param));
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(lnv_object) ;
	}
	// check if datawindow query failed due to database 
	// problems - if so cause service to abort
	name_wild_start = PBSystemFunctions.Pos(ls_message,"database");
	 // Pos returns a 1-based position or 0 when absent; ls_message here holds the login step's
	 // message, so "database error" gives 1 and PBSQL.Stop is called on the application's sqlca.
	 if(name_wild_start != (PBLong)0){
	 	PBSQL.Stop(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
	 }
	return r_query_result;
}

  /// <summary>
  /// Uses the same login gate as ws_name_lookup but has no parameter check; name_origin, name_id
  /// and name_ctr go straight to of_lookup_address.
  /// </summary>
  [PBFunction(@"ws_address_lookup", PBModifier.Public, PBFunctionType.Function)]
  public virtual c__address_lookup_result ws_address_lookup(PBString user_id, PBString password, PBString name_origin, PBLong name_id, PBLong name_ctr) {
	PBLong ws_status = PBLong.DefaultValue, name_wild_start = PBLong.DefaultValue;
	PBString ls_message = PBString.DefaultValue;
	PBBoolean validated = PBBoolean.DefaultValue;
	c__nvo_name_search lnv_object = null;
	//  Begin f_check_login
	c__login_result l_query_result = (c__login_result )((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
	//  End f_check_login
	
	c__address_lookup_result r_query_result = (c__address_lookup_result )((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof(c__address_lookup_result));
	l_query_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
	validated = l_query_result.validated;
	ws_status = l_query_result.ws_status;
	ls_message = l_query_result.ws_message;
	// validate user
	if(validated == false){
		// invalid user
		r_query_result.ws_status = ws_status;
		r_query_result.ws_message = ls_message;
		return r_query_result;
	}
	lnv_object = (c__nvo_name_search)this.CreateInstance(typeof(c__nvo_name_search));
	// The returned result replaces the fresh instance entirely, so its status and message are
	// whatever of_lookup_address set.
	r_query_result = PBSystemFunctions.PBClone(lnv_object.of_lookup_address(name_origin,name_id,name_ctr));
	// check if query failed due to database 
	// problems - if so cause service to abort
	name_wild_start = PBSystemFunctions.Pos(ls_message,"database");
	 // Same check as in ws_name_lookup: it searches the login message, and a nonzero position
	 // calls PBSQL.Stop before the result is returned.
	 if(name_wild_start != (PBLong)0){
	 	PBSQL.Stop(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
	 }
	return r_query_result;
}
 
}
//  End of Definition of ws_traveller
