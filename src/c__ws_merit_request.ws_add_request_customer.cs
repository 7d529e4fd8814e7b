/*
 * Links a customer name to a request after checking the caller's login. A positive name id in the
 * details is treated as an existing name and is refused if it is already linked to the request.
 * Otherwise a new name is created through f_new_customer_name, and the id it returns is used. The
 * name type is resolved before the link row is inserted under an explicit commit. If the request
 * has no main name yet, the new name also becomes its main name.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request : PBNonVisualObject
{
    /// <summary>
    /// Returns a c__ws_result whose ws_status is 0 on success. It is -1 on a duplicate link or a
    /// failed insert, and otherwise the status passed back from the login check or the
    /// name-creation step.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("ws_add_request_customer",Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__ws_result ws_add_request_customer(PBString user_id, PBString password, PBLong request_id, c__name_details name_dets, PBString name_type)
    {
        PBLong name_id = PBLong.DefaultValue;
		PBLong name_count = PBLong.DefaultValue;
		PBLong temp_name_id = PBLong.DefaultValue;
		PBLong request_name_id = PBLong.DefaultValue;
		PBLong pos = PBLong.DefaultValue;
		PBString temp_message = PBString.DefaultValue;
		PBString error_message = PBString.DefaultValue;
		PBString type_desc = PBString.DefaultValue;
		PBString responsible_code = PBString.DefaultValue;
		PBString surname = PBString.DefaultValue;
		PBString given_names = PBString.DefaultValue;
		PBString initials = PBString.DefaultValue;
		PBString pref_title = PBString.DefaultValue;
		PBString telephone = PBString.DefaultValue;
		PBString work_phone = PBString.DefaultValue;
		PBString mobile_no = PBString.DefaultValue;
		PBString fax_no = PBString.DefaultValue;
		PBString email_address = PBString.DefaultValue;
		PBString company_name = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		PBBoolean error_return = PBBoolean.DefaultValue;
        
        c__ws_result result = (c__ws_result)((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result)) ;
		c__login_result login_message = (c__login_result)((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)) ;


// name_id briefly holds the login status so it can be copied into the result on failure.
// temp_message keeps the login message for the disconnect check at the end.
login_message = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password)) ;

 validated = login_message.validated;
name_id = login_message.ws_status;
temp_message = login_message.ws_message;
 
// A failed login skips all database work, including the final disconnect check, and returns only
// the login status and message.
if(validated == new PBBoolean ( false) ) {
    
    temp_message = login_message.ws_message;
    
    result.ws_status = name_id;
    
    result.ws_message = login_message.ws_message;
    
	
	}
else 
{
	
    IPBValue[] ipbvalue0 = new IPBValue [] {responsible_code};
	// The caller's responsible_code is looked up case-insensitively by user id. It is used only
	// when a new customer name is created.
	PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select responsible_code     from sr_responsible    where upper (user_id)= upper (" ,")"}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{user_id}, ipbvalue0 , new Sybase.PowerBuilder.PBDataType [] {PBDataType.String} , c__traveller.GetCurrentApplication().sqlca); responsible_code = (PBString) ipbvalue0[0];
    
	name_id = name_dets.name_id;
    
	surname = name_dets.surname;
    
	given_names = name_dets.given_names;
    
	initials = name_dets.initials;
    
	pref_title = name_dets.pref_title;
    
	telephone = name_dets.telephone;
    
	work_phone = name_dets.work_phone;
    
	mobile_no = name_dets.mobile_no;
    
	fax_no = name_dets.fax_no;
    
	email_address = name_dets.email_address;
    
	company_name = name_dets.company_name;
	
	
	// A positive id means the name already exists and only the link must be checked. Zero, a
	// negative value or null sends the details to f_new_customer_name instead.
	if(name_id > new PBInt ( 0) ) {
        
        IPBValue[] ipbvalue1 = new IPBValue [] {name_count};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select count (name_id)    from sr_req_names    where request_id = " ,"    and name_id = "," "}, new IPBValue[]{request_id,name_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{request_id,name_id}, ipbvalue1 , new Sybase.PowerBuilder.PBDataType [] {PBDataType.Long} , c__traveller.GetCurrentApplication().sqlca); name_count = (PBLong) ipbvalue1[0];
		
		// Returning here leaves the result at -1 without inserting anything and without reaching
		// the disconnect check at the end.
		if(name_count > new PBInt ( 0) ) {
			
			result.ws_status = new PBInt ( -1) ;
			
			result.ws_message = new PBString ( "Error - Name is already linked to request ") + PBSystemFunctions.String(request_id) ;
			
			return result; 
			
		}
		
	}
	else 
	{
		
		// The creation result replaces result, and its ws_status becomes the name id. If creation
		// yields 0 or less, linking is skipped and the creation status and message are returned as
		// they are.
		result = PBSystemFunctions.PBClone(c__f_new_customer_name.f_new_customer_name(name_id,surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,fax_no,email_address,company_name,responsible_code)); name_id = result.ws_status;
		
	}
	
	
	if(name_id > new PBInt ( 0) ) {
        
        // The | operator evaluates both tests, so a null or empty type takes the default branch.
        if( PBSystemFunctions.IsNull(name_type) | name_type == new PBString ( "") ) {
            
            IPBValue[] ipbvalue2 = new IPBValue [] {type_desc};
			// The default type comes from sr_parameters. A null default becomes an empty string,
			// so the insert then stores an empty type.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select wb_ntype     from sr_parameters "}, null), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), null, ipbvalue2 , new Sybase.PowerBuilder.PBDataType [] {PBDataType.String} , c__traveller.GetCurrentApplication().sqlca); type_desc = (PBString) ipbvalue2[0];
			if(PBSystemFunctions.IsNull(type_desc) ) {
				
				type_desc = new PBString ( "") ;
				
			}
			
			name_type = type_desc;
			
		}
		else 
		{
            
            IPBValue[] ipbvalue3 = new IPBValue [] {type_desc};
			// This checks whether the given type is a known name_type code. If it is, the type is
			// kept as given.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select type_desc     from sr_name_type    where name_type = "," "}, new IPBValue[]{name_type}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{name_type}, ipbvalue3 , new Sybase.PowerBuilder.PBDataType [] {PBDataType.String} , c__traveller.GetCurrentApplication().sqlca); type_desc = (PBString) ipbvalue3[0];
			
			
			if(PBSystemFunctions.IsNull(type_desc) | type_desc == new PBString ( "") ) {
				
				IPBValue[] ipbvalue4 = new IPBValue [] {type_desc};
				// If the type is not a known code, it is treated as a description and matched
				// case-insensitively. type_desc then holds a code, not a description. For example,
				// a caller passing a description that matches a row gets that row's code. If
				// nothing matches, the type is kept unchanged.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select name_type     from sr_name_type    where upper (type_desc)= upper (" ,")"}, new IPBValue[]{name_type}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{name_type}, ipbvalue4 , new Sybase.PowerBuilder.PBDataType [] {PBDataType.String} , c__traveller.GetCurrentApplication().sqlca); type_desc = (PBString) ipbvalue4[0];
				if( !(PBSystemFunctions.IsNull(type_desc) | type_desc == new PBString ( ""))) {
                    
					name_type = type_desc;
					
				}
				
			}
			
		}
		
       
		  // With autocommit off, the insert and the later update are only made permanent by the
		  // explicit Commit calls.
		  c__traveller.GetCurrentApplication().sqlca.AutoCommit= new PBBoolean ( false) ;
		  
		  PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert sr_req_names (request_id,name_id,name_type)   values (",",",",",")"}, new IPBValue[]{request_id,name_id,name_type}), new IPBValue[]{request_id,name_id,name_type}, c__traveller.GetCurrentApplication().sqlca) ;
		 
	
			if( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt ( 0) ) {
                
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca) ;
				result.ws_status = new PBInt ( 0) ;
                result.ws_message = new PBString ( "Success -  Name is linked to request ") + PBSystemFunctions.String(request_id) ;
				
                IPBValue[] ipbvalue5 = new IPBValue [] {request_name_id};
				// The request's current main name is read after the link is committed.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select name_id     from sr_requests    where request_id = "," "}, new IPBValue[]{request_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{request_id}, ipbvalue5 , new Sybase.PowerBuilder.PBDataType [] {PBDataType.Long} , c__traveller.GetCurrentApplication().sqlca); request_name_id = (PBLong) ipbvalue5[0];
                error_return = new PBBoolean ( false) ;
                // A null or zero main name means the request has none yet. error_return is set
                // true here only to trigger the update below, and the new name becomes the main
                // name.
                if( PBSystemFunctions.IsNull(request_name_id) | request_name_id == new PBInt ( 0) ) {
                    
                    request_name_id = name_id;
                    
                    error_return = new PBBoolean ( true) ;
                    
                }
                if(error_return  == new PBBoolean (  true)) {
					PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"update sr_requests    set name_id = ","    where request_id = "," "}, new IPBValue[]{request_name_id,request_id}), new IPBValue[]{request_name_id,request_id}, c__traveller.GetCurrentApplication().sqlca) ;
					  // The update is committed or rolled back on its own. The success status and
					  // message already set stay in the result either way.
					  if(  c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt ( 0)) {

	                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca) ;
		} else {
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca) ;

		}
			
		}
			} else {
				
// The error text is read before the rollback statement runs on the same transaction object.
error_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText ;
 

	PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca) ;

	result.ws_status = new PBInt ( -1) ;
	result.ws_message = error_message ;

			}

	}
	
		// Pos returns 0 when "database" is absent from the login message. In that case the
		// transaction is disconnected; if the text is present, the connection is left open.
		pos = PBSystemFunctions.Pos(temp_message,new PBString ( "database")) ;
		if(pos  == new PBInt (  0)) {
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca) ;
		} 
	
}
 // This single return serves the failed-login, creation-failure, insert-failure and success paths.
 return result;
}
}
