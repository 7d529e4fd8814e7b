/*
 * Links an address to a service request through a web-service call and returns a status and
 * message in a c__ws_result. It first checks the caller's login, then either creates a new address
 * record (address_id of zero) or reuses an existing one. When reusing, it creates a fresh address
 * if the house or street details differ, and otherwise updates postcode, property and road type in
 * place, writing an audit entry for each change. It then inserts the request-to-address link and
 * may fill the request's blank display address and location. Every step runs against the
 * application's shared sqlca transaction, committing or rolling back on SQLCode after each write.
 */
#pragma warning disable 109
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Returns ws_status 0 on a successful link and -1 for a duplicate link or a failed insert. If
	/// address creation returns a status of zero or less, that result is passed back unchanged. If
	/// login fails, the result carries the login's own status and message.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("ws_add_request_address", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__ws_result ws_add_request_address(PBString user_id, PBString password, PBLong request_id, c__address_details address_dets)
	{
		PBLong ws_status = PBLong.DefaultValue;
		PBLong address_id = PBLong.DefaultValue;
		PBLong ll_request_address_id = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBLong street_id = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong s_l_streetno = PBLong.DefaultValue;
		PBLong location_id = PBLong.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBString description = PBString.DefaultValue;
		PBString s_responsible = PBString.DefaultValue;
		PBString house_number = PBString.DefaultValue;
		PBString house_suffix = PBString.DefaultValue;
		PBString s_search = PBString.DefaultValue;
		PBString s_segment = PBString.DefaultValue;
		PBString post_code = PBString.DefaultValue;
		PBString audit_object = PBString.DefaultValue;
		PBString audit_action = PBString.DefaultValue;
		PBString audit_field = PBString.DefaultValue;
		PBString txt_house = PBString.DefaultValue;
		PBString txt_suffix = PBString.DefaultValue;
		PBString txt_street = PBString.DefaultValue;
		PBString txt_type = PBString.DefaultValue;
		PBString txt_locality = PBString.DefaultValue;
		PBString gis_x = PBString.DefaultValue;
		PBString gis_y = PBString.DefaultValue;
		PBString s_street = PBString.DefaultValue;
		PBString s_type = PBString.DefaultValue;
		PBString s_locality = PBString.DefaultValue;
		PBString road_type_code = PBString.DefaultValue;
		PBString s_ltype = PBString.DefaultValue;
		PBString s_atype = PBString.DefaultValue;
		PBString address_type = PBString.DefaultValue;
		PBString address_desc = PBString.DefaultValue;
		PBString db_postcode = PBString.DefaultValue;
		PBString db_propertyno = PBString.DefaultValue;
		PBString db_roadtype_code = PBString.DefaultValue;
		PBString s_property_no = PBString.DefaultValue;
		PBString s_descr = PBString.DefaultValue;
		PBString new_description = PBString.DefaultValue;
		PBString old_description = PBString.DefaultValue;
		PBBoolean b_validated = PBBoolean.DefaultValue;
		PBBoolean b_updated = PBBoolean.DefaultValue;
		PBBoolean s_new_prop = PBBoolean.DefaultValue;
		// Instances are created through the current PowerBuilder session so they behave as
		// PowerBuilder objects, and ws_result is then reassigned by the create-address branches.
		c__ws_result ws_result = (c__ws_result) ( Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__ws_result)) ) ;
		c__login_result s_login = (c__login_result) ( Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result)) ) ;
		c__st_rs_code_ret s_code = (c__st_rs_code_ret) ( Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_code_ret)) ) ;
		c__st_rs_addr_help s_addr = (c__st_rs_addr_help) ( Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_addr_help)) ) ;
		c__st_rs_prop_retn ls_prop_retn = (c__st_rs_prop_retn) ( Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_prop_retn)) ) ;
		
		// The login result is cloned so later field reads do not depend on the object returned by
		// f_check_login.
		s_login = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password)) ;
		
		b_validated = s_login.validated;
		ws_status = s_login.ws_status;
		ws_message = s_login.ws_message;
		
		// Only an explicit false skips the work; on that path the login's status and message
		// become the reply, and no database work happens.
		if(b_validated == new PBBoolean(false)) {
			
			description = ws_message;
			
			ws_result.ws_status = ws_status;
			ws_result.ws_message = ws_message;
			
		} else {
			
			
			//set up additions/amendments for new records in sr_new_address
			address_id = address_dets.address_id;
			street_id = address_dets.street_id;
			house_number = address_dets.house_number;
			house_suffix = address_dets.house_suffix;
			s_street = address_dets.street_name;
			s_type = address_dets.street_type;
			s_locality = address_dets.locality;
			post_code = address_dets.postcode;
			s_property_no = address_dets.property_no;
			gis_x = address_dets.gis_x_coord;
			gis_y = address_dets.gis_y_coord;
			address_type = address_dets.address_type_code;
			address_desc = address_dets.address_desc;
			
			
			//Now for linking the new address to the request
			s_new_prop = new PBBoolean(false);
			
			
			IPBValue[] responsible_out = new IPBValue[] {s_responsible};
			// Looks up the caller's responsible code with a case-insensitive match on user_id. The
			// code is later passed by reference as the actor on audit entries.
			Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select responsible_code     from sr_responsible    where upper (user_id)= upper (", ") "}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, responsible_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			s_responsible = (PBString)responsible_out[0];
			
			
			// An address_id of zero means the caller supplied raw address fields, and a new
			// sr_new_address row must be created.
			if(address_id == (PBLong)new PBInt(0)) {
				s_addr.s_l_house_no = new PBInt(0);
				s_addr.s_house_no = PBSystemFunctions.Integer(house_number);
				s_addr.s_street = s_street;
				s_addr.s_type = s_type;
				s_addr.s_locality = s_locality;
				// Property number is taken from ls_prop_retn only when its count is exactly one.
				// Otherwise it is blanked before creation.
				if(ls_prop_retn.s_count == (PBLong)new PBInt(1)) {
					s_property_no = ls_prop_retn.s_ass_id;
				} else {
					s_property_no = new PBString("");
				}
				if(PBSystemFunctions.IsNull(s_street)) {
					s_street = new PBString("");
				}
				if(PBSystemFunctions.IsNull(s_locality)) {
					s_locality = new PBString("");
				}
				if(PBSystemFunctions.IsNull(s_type)) {
					s_type = new PBString("");
				}
				// With no street, type or locality and a house number of "0", the house number is
				// cleared. For example, all-blank fields with house "0" create an address with an
				// empty house number.
				if(s_street == new PBString("") & s_type == new PBString("") & s_locality == new PBString("") & house_number == new PBString("0")) {
					
					
					house_number = new PBString("");
					
				}
				
				
				//Street information included, call subroutine to create the address
				ws_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_create_new_address.f_create_new_address(street_id, house_number, house_suffix, s_street, s_type, s_locality, post_code, s_property_no, road_type_code, gis_x, gis_y)) ;
				
				// f_create_new_address reports the new address id through ws_status, so a positive
				// value here is the id used for linking below.
				address_id = ws_result.ws_status;
				
			} else {
				
				
				
				
				IPBValue[] count_out = new IPBValue[] {ll_count};
				// Counts existing links between this address and request so the same address is
				// never linked twice.
				Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select count (address_id)    from sr_req_addrs    where address_id = ", "    and request_id = ", " "}, new IPBValue[] {address_id,request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {address_id,request_id}, count_out, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				ll_count = (PBLong)count_out[0];
				
				
				// An existing link ends the call early with -1. The later disconnect check is not
				// reached on this path.
				if(ll_count > (PBLong)new PBInt(0)) {
					
					
					ws_result.ws_status = (PBLong)new PBInt(-1);
					ws_result.ws_message = new PBString("Error - Address is already linked to the request");
					return ws_result;
					
				}
				
				//check whether there are any changes to the address
				
				IPBValue[] address_out = new IPBValue[] {txt_house,txt_suffix,s_l_streetno,txt_street,txt_type,txt_locality,db_postcode,db_propertyno,db_roadtype_code};
				// Loads the stored address so the incoming fields can be compared with it. Column
				// order must match address_out and the type array.
				Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select house_number,house_no_suffix,street_id,street_name,type_name,   locality_name,postcode,property_no,road_type_code     from sr_new_address    where address_id = ", " "}, new IPBValue[] {address_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {address_id}, address_out, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				txt_house = (PBString)address_out[0];
				txt_suffix = (PBString)address_out[1];
				s_l_streetno = (PBLong)address_out[2];
				txt_street = (PBString)address_out[3];
				txt_type = (PBString)address_out[4];
				txt_locality = (PBString)address_out[5];
				db_postcode = (PBString)address_out[6];
				db_propertyno = (PBString)address_out[7];
				db_roadtype_code = (PBString)address_out[8];
				// The incoming street, type and locality are passed through the lookup helpers
				// before comparison, so they are compared in the same form as the stored names.
				s_street = c__f_rs_get_str_name.f_rs_get_str_name(s_street);
				s_type = c__f_rs_get_str_type.f_rs_get_str_type(s_type);
				s_locality = c__f_rs_get_str_locality.f_rs_get_str_locality(s_locality);
				// Compares house, suffix, street, type and locality case-sensitively. Any single
				// difference, such as house "12" against stored "12A", triggers a new address
				// rather than editing the shared record.
				if(house_number != txt_house | house_suffix != txt_suffix | s_street != txt_street | s_type != txt_type | s_locality != txt_locality) {
					
					//different, create new address and reset the address_id
					ws_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_create_new_address.f_create_new_address(street_id, house_number, house_suffix, s_street, s_type, s_locality, post_code, s_property_no, road_type_code, gis_x, gis_y)) ;
					
					address_id = ws_result.ws_status;
					
				} else {
					
					
					// The address id as text and segment "M" identify the record in each audit
					// entry written below.
					s_search = PBSystemFunctions.String(address_id);
					s_segment = new PBString("M");
					
					audit_object = new PBString("ADDRESS");
					audit_action = new PBString("DETAIL");
					
					
					b_updated = new PBBoolean(false);
					
					//post code change
					
					if(post_code == new PBString("")) {
						
						
						post_code = db_postcode;
						
					} else {
						
						
						if(PBSystemFunctions.Upper(post_code) != PBSystemFunctions.Upper(db_postcode)) {
							
							
							b_updated = new PBBoolean(true);
							
							audit_field = new PBString("POSTCODE");
							new_description = db_postcode;
							old_description = post_code;
							c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref s_responsible, audit_object, audit_action, audit_field, s_segment, s_search, new_description, old_description);
							
						}
						
					}
					
					
					//property change
					
					if(s_property_no == new PBString("")) {
						
						
						s_property_no = db_propertyno;
						
					} else {
						
						
						if(PBSystemFunctions.Upper(s_property_no) != PBSystemFunctions.Upper(db_propertyno)) {
							
							
							b_updated = new PBBoolean(true);
							
							audit_field = new PBString("PROPERTY NO");
							new_description = db_propertyno;
							old_description = s_property_no;
							c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref s_responsible, audit_object, audit_action, audit_field, s_segment, s_search, new_description, old_description);
							
						}
						
					}
					
					
					//road type change
					
					if(road_type_code == new PBString("")) {
						
						
						road_type_code = db_roadtype_code;
						
					} else {
						
						
						if(PBSystemFunctions.Upper(road_type_code) != PBSystemFunctions.Upper(db_roadtype_code)) {
							
							
							b_updated = new PBBoolean(true);
							
							audit_field = new PBString("ROAD TYPE");
							s_code.s_code_no = new PBInt(14);
							s_code.s_key1 = db_roadtype_code;
							s_descr = c__f_rs_get_code_desc.f_rs_get_code_desc(s_code);
							new_description = s_descr;
							s_code.s_code_no = new PBInt(14);
							s_code.s_key1 = road_type_code;
							s_descr = c__f_rs_get_code_desc.f_rs_get_code_desc(s_code);
							old_description = s_descr;
							c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref s_responsible, audit_object, audit_action, audit_field, s_segment, s_search, new_description, old_description);
							
						}
						
					}
					
					// The update writes all three fields together, and only if at least one of
					// them differed. Each field falls back to the stored value when empty, so
					// unchanged fields are rewritten as they were.
					if(b_updated == new PBBoolean(true)) {
						
						
						// With AutoCommit off, the update stays open until the explicit commit or
						// rollback chosen by SQLCode.
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
						
						
						
						Sybase.PowerBuilder.DB.PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"update sr_new_address    SET postcode = ", ",   property_no = ", ",   road_type_code = ", "    WHERE (address_id = ", ")"}, new IPBValue[] {post_code,s_property_no,road_type_code,address_id}), new IPBValue[] {post_code,s_property_no,road_type_code,address_id}, c__traveller.GetCurrentApplication().sqlca);
						
						
						
						if(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)) {
							
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							
						} else {
							
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							
						}
						
					}
					
				}
				
			}
			
			
			
			//link the address to the request
			
			if(address_id > (PBLong)new PBInt(0)) {
				
				
				
				//get the type of address
				
				IPBValue[] param_out = new IPBValue[] {s_ltype,s_atype};
				// Reads the parameter row of default address types. s_ltype is the default type
				// for the link and also the type that qualifies an address as the request's
				// location.
				Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select wb_ltype,wb_atype     from sr_parameters "}, null), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), null, param_out, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				s_ltype = (PBString)param_out[0];
				s_atype = (PBString)param_out[1];
				
				// A null or empty address type from the caller is replaced by the parameter
				// default before insertion.
				if(PBSystemFunctions.IsNull(address_type) | address_type == new PBString("")) {
					
					address_type = s_ltype;
					
				}
				
				
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				
				
				
				// The insert runs inside the manual transaction opened on the line above. The
				// SQLCode check below decides between commit and error reporting.
				Sybase.PowerBuilder.DB.PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert into sr_req_addrs (request_id,address_id,address_type,addr_description)   values (", ",", ",", ",", ")"}, new IPBValue[] {request_id,address_id,address_type,address_desc}), new IPBValue[] {request_id,address_id,address_type,address_desc}, c__traveller.GetCurrentApplication().sqlca);
				
				
				
				// On failure, no commit is issued here, and the reply becomes -1 with the database
				// error text.
				if(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)) {
					
					
					PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					
					
					ws_result.ws_status = (PBLong)new PBInt(0);
					// The success message ends with the request id. For example, request 42 gives
					// "Success -  Address is linked to the request 42".
					ws_result.ws_message = new PBString("Success -  Address is linked to the request ") + PBSystemFunctions.String(request_id);
					
					
					
					//update the request's display address if the site is blank and/or the new address is the
					//same as the defaulted site
					
					
					IPBValue[] request_out = new IPBValue[] {ll_request_address_id,location_id};
					// Reads the request's current display address and location so only blank ones
					// are filled.
					Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select address_id,location_id     from sr_requests    where request_id = ", " "}, new IPBValue[] {request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {request_id}, request_out, new PBDataType[] {PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
					ll_request_address_id = (PBLong)request_out[0];
					location_id = (PBLong)request_out[1];
					
					
					b_updated = new PBBoolean(false);
					
					
					// A null or zero display address is set to the newly linked address.
					if(PBSystemFunctions.IsNull(ll_request_address_id) | ll_request_address_id == (PBLong)new PBInt(0)) {
						
						
						ll_request_address_id = address_id;
						b_updated = new PBBoolean(true);
						
					}
					
					
					// A blank location is filled only when the link's type equals the default
					// s_ltype. For example, request 42 with null address and location 0, linked to
					// address 77 of the default type, gets both set to 77.
					if(PBSystemFunctions.IsNull(location_id) | location_id == (PBLong)new PBInt(0)) {
						
						
						if(address_type == s_ltype) {
							
							
							location_id = address_id;
							b_updated = new PBBoolean(true);
							
						}
						
					}
					
					// The request row is updated only if either value was filled. This write
					// commits or rolls back on its own, after the link has already been committed.
					if(b_updated == new PBBoolean(true)) {
						
						
						Sybase.PowerBuilder.DB.PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"update sr_requests    set address_id = ", ",   location_id = ", "    where request_id = ", " "}, new IPBValue[] {ll_request_address_id,location_id,request_id}), new IPBValue[] {ll_request_address_id,location_id,request_id}, c__traveller.GetCurrentApplication().sqlca);
						
						
						
						if(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)) {
							
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							
						} else {
							
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							
						}
						
					}
					
				} else {
					
					
					ws_result.ws_status = (PBLong)new PBInt(-1);
					ws_result.ws_message = new PBString("Error - ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					
				}
				
			}
			
			//shut down the dbms
			
			ll_pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
			
			if(ll_pos != (PBLong)new PBInt(0)) {
				
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				
			}
			
		}
		
		// A single return serves both the failed-login and the processed paths. Only the
		// duplicate-link case returns earlier.
		return ws_result;
		
	}
}
