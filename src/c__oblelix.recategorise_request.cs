/*
 * Recategorises a service request and prepares address records for a request. Recategorising
 * validates the input and reads the request's current service, request and function codes from
 * sr_requests. It passes those old codes to of_delete_actions for archiving, and only when that
 * returns zero does it call of_update_request with the new codes. Address handling either builds a
 * new address, looking up a property number when none is given, or compares the incoming fields
 * with the stored sr_new_address row. Where only postcode, property number or road type differ, it
 * audits each change and updates the row in place. Both methods query through the current
 * application's sqlca transaction object.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[Sybase.PowerBuilder.PBGroupAttribute("oblelix", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_request_ws.pbl", null)]
public partial class c__oblelix : Sybase.PowerBuilder.PBNonVisualObject {
	/// <summary>
	/// Returns a new c__request_recategorise whose ws_status and ws_message are set, to -1 and a
	/// message, only on failure; on success this method sets neither field, so callers see whatever
	/// the instance starts with. The archive step runs before the update, so a failure there stops
	/// this method before the request's categories are touched.
	/// </summary>
	[PBFunctionAttribute("recategorise_request", PBModifier.None, PBFunctionType.Function)]
	public virtual c__request_recategorise recategorise_request(PBLong a_request_id, PBString new_service, PBString new_request, PBString new_function, PBString comment_text, PBString officer_code, PBString email_act_officers, PBString email_resp_officer) {
		PBLong status = PBLong.DefaultValue;
		PBString message = PBString.DefaultValue;
		PBString servicecode = PBString.DefaultValue;
		PBString requestcode = PBString.DefaultValue;
		PBString functioncode = PBString.DefaultValue;
		c__request_recategorise request_cat = (c__request_recategorise)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_recategorise));
		
		// of_check_input returns an empty string when the input passes; any other text is passed
		// back unchanged as ws_message and no database work is done.
		message = this.of_check_input(a_request_id, new_service, new_request, new_function, comment_text);
	    if((bool)(message != new PBString(""))) {
			request_cat.ws_status = new PBLong(- 1);
			request_cat.ws_message = message;
		} else {
			// ** select service and request codes from the request
			IPBValue[] lv_srf = new IPBValue[3];
			// The array slots carry the three output variables into PBSQL.Select, and the selected
			// values are copied back out of the array after the call.
			lv_srf[0] = servicecode;
			lv_srf[1] = requestcode;
			lv_srf[2] = functioncode;
			// The request id is bound into the where clause, and the three selected columns map in
			// order to the three String slots.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
			"select service_code,request_code,function_code     from sr_requests    where request_id = ", //0
			" " //1
			}, new IPBValue[] {
			a_request_id}), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false)}), new IPBValue[] {
			a_request_id}, lv_srf, new PBDataType[] {
			PBDataType.String,
			PBDataType.String,
			PBDataType.String}, 
			c__traveller.GetCurrentApplication().sqlca);
			servicecode = (PBString)lv_srf[0];
			requestcode = (PBString)lv_srf[1];
			functioncode = (PBString)lv_srf[2];
			
			// ** archive existing actions for the request
			// ** and any attached address or property
			status = (PBLong)this.of_delete_actions(a_request_id, email_act_officers, officer_code, servicecode, requestcode, functioncode, comment_text);
			// The old codes just selected, not the new ones, go to of_delete_actions. Only a
			// status of exactly zero lets the update go ahead; any other value, positive or
			// negative, is reported as an archiving error.
			if((bool)(status == new PBLong(0))) {
				// ** now update request record
				status = (PBLong)this.of_update_request(a_request_id, new_service, new_request, new_function, officer_code, comment_text, email_resp_officer);
				// of_update_request is treated as failed only when it returns a negative value;
				// zero or positive leaves the result object untouched.
				if((bool)(status < new PBLong(0))) {
					request_cat.ws_status = new PBLong(- 1);
					request_cat.ws_message = new PBString("Error recategorising Request");
				}
			} else {
				// ** did not archive the existing actions properly
				request_cat.ws_status = new PBLong(- 1);
				request_cat.ws_message = new PBString("Error achiving existing actions");
			}
		}
		return request_cat;
	}
	/// <summary>
	/// Returns the address id to use. When the address is new, or its number, suffix, street, type
	/// or locality changed, this is whatever of_create_address returns; otherwise it is the id
	/// passed in. On an unchanged address, changes to postcode, property number and road type are
	/// audited and written directly to sr_new_address instead of creating a new address.
	/// </summary>
	[PBFunctionAttribute("of_new_address", PBModifier.Private, PBFunctionType.Function)]
    private PBLong of_new_address(PBLong a_addr_id, PBLong a_street_id, PBString a_house_no, PBString a_suffix, PBString a_street, PBString a_type, PBString a_locality, PBString a_pcode, PBString a_prop_no, PBString a_road_type, PBString a_x_coord, PBString a_y_coord, PBLong a_address_ctr) {
        PBLong addrid = PBLong.DefaultValue;
        PBLong streetid = PBLong.DefaultValue;
        PBLong addrctr = PBLong.DefaultValue;
        PBLong temp = PBLong.DefaultValue;
        PBString houseno = PBString.DefaultValue;
        PBString propno = PBString.DefaultValue;
        PBString street = PBString.DefaultValue;
        PBString type = PBString.DefaultValue;
        PBString locality = PBString.DefaultValue;
        PBString pcode = PBString.DefaultValue;
        PBString suffix = PBString.DefaultValue;
        PBString roadtype = PBString.DefaultValue;
        PBString xcoord = PBString.DefaultValue;
        PBString ycoord = PBString.DefaultValue;
        PBString oldhouseno = PBString.DefaultValue;
        PBString oldsuffix = PBString.DefaultValue;
        PBString oldstreet = PBString.DefaultValue;
        PBString oldtype = PBString.DefaultValue;
        PBString oldlocality = PBString.DefaultValue;
        PBString oldpcode = PBString.DefaultValue;
        PBString oldpropno = PBString.DefaultValue;
        PBString oldroadtype = PBString.DefaultValue;
        PBString officer = PBString.DefaultValue;
        PBString key1 = PBString.DefaultValue;
        PBString transaction = PBString.DefaultValue;
        PBString tablename = PBString.DefaultValue;
        PBString field = PBString.DefaultValue;
        PBString oldvalue = PBString.DefaultValue;
        PBString newvalue = PBString.DefaultValue;
        PBString desc = PBString.DefaultValue;
        PBString codedesc = PBString.DefaultValue;
        PBBoolean changed = PBBoolean.DefaultValue;
        PBBoolean db_err = PBBoolean.DefaultValue;
        c__st_rs_code_ret struct_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        c__st_rs_addr_help h_addr = (c__st_rs_addr_help)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_addr_help));
        c__st_rs_prop_retn retns = (c__st_rs_prop_retn)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_prop_retn));
        c__nvo_name_search ssuser = null;
        
        // The arguments are copied into locals because several of them, such as propno, pcode and
        // roadtype, are reassigned before use.
        addrid = a_addr_id;
        streetid = a_street_id;
        houseno = a_house_no;
        suffix = a_suffix;
        street = a_street;
        type = a_type;
        locality = a_locality;
        pcode = a_pcode;
        propno = a_prop_no;
        roadtype = a_road_type;
        xcoord = a_x_coord;
        ycoord = a_y_coord;
        addrctr = a_address_ctr;
        
        changed = new PBBoolean(false);
        // An id of zero marks an address not yet stored, so a new one is built and created.
        if((bool)(addrid == new PBLong(0))) {
            // ** new address from web save funtion
			this.of_check_cloud_settings();

			// of_check_cloud_settings runs before istr_cloud_enabled is read below. h_addr is the
			// search key for the property lookup, and its house number is the Integer conversion
			// of houseno.
			h_addr.s_l_house_no = new PBInt(0);
            h_addr.s_house_no = PBSystemFunctions.Integer((PBAny)houseno);
            h_addr.s_street = street;
            h_addr.s_type = type;
            h_addr.s_locality = locality;
            // A property number is looked up only when none is supplied, that is, when it is null
            // or empty.
            if((bool)(PBSystemFunctions.IsNull((PBAny)propno) | propno == new PBString(""))) {
				//* lookup ass_id based on address
				if((bool)(istr_cloud_enabled == new PBString("Y")))
				{
	                // ssuser starts as null in this method, so the name search object is created
	                // on every call that takes the cloud path.
	                if((bool)(PBSystemFunctions.IsValid(ssuser) == new PBBoolean(false))) {
		                ssuser = (c__nvo_name_search)base.CreateInstance(typeof(c__nvo_name_search));
					}
				
	                // With istr_cloud_enabled equal to Y the lookup goes through the name search
	                // object; otherwise it goes through this object's own of_get_property_no. Both
	                // take the same address key and istr_prop_sys.
	                retns = PBSystemFunctions.PBClone(ssuser.of_get_property_no_2(h_addr, istr_prop_sys));
				} else {
					retns = PBSystemFunctions.PBClone(of_get_property_no(h_addr, istr_prop_sys));
				}
                temp = retns.s_count;
                // Only an unambiguous match is used: a count of 1 takes s_ass_id, while 0 or, say,
                // 3 matches leave the property number empty.
                if((bool)(temp == new PBLong(1))) {
                    propno = retns.s_ass_id;
                } else {
                    propno = new PBString("");
                }
            }
            // addrid is still zero when it is passed to of_create_address here.
            addrid = this.of_create_address(addrid, streetid, houseno, suffix, street, type, locality, pcode, propno, roadtype, xcoord, ycoord, addrctr);
        } else {
            // Slot 2 receives street_id as a Long, so it is bound to the Long temp rather than to
            // a string.
            IPBValue[] lv_old_address = new IPBValue[9];
            lv_old_address[0] = oldhouseno;
            lv_old_address[1] = oldsuffix;
            lv_old_address[2] = temp;
            lv_old_address[3] = oldstreet;
            lv_old_address[4] = oldtype;
            lv_old_address[5] = oldlocality;
            lv_old_address[6] = oldpcode;
            lv_old_address[7] = oldpropno;
            lv_old_address[8] = oldroadtype;
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
            "select house_number,house_no_suffix,street_id,street_name,type_name,   locality_name,postcode,property_no,road_type_code     from sr_new_address    where address_id = ", //0
            " " //1
            }, new IPBValue[] {
            addrid}), new DBOutputVarInfo[] {
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false)}), new IPBValue[] {
            addrid}, lv_old_address, new PBDataType[] {
            PBDataType.String,
            PBDataType.String,
            PBDataType.Long,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String}, 
            c__traveller.GetCurrentApplication().sqlca);
            oldhouseno = (PBString)lv_old_address[0];
            oldsuffix = (PBString)lv_old_address[1];
            temp = (PBLong)lv_old_address[2];
            oldstreet = (PBString)lv_old_address[3];
            oldtype = (PBString)lv_old_address[4];
            oldlocality = (PBString)lv_old_address[5];
            oldpcode = (PBString)lv_old_address[6];
            oldpropno = (PBString)lv_old_address[7];
            oldroadtype = (PBString)lv_old_address[8];
            // The incoming street, type and locality are normalised through the f_rs_get_str_*
            // functions before they are compared with the stored values. House number and suffix
            // are compared exactly as given.
            street = c__f_rs_get_str_name.f_rs_get_str_name(street);
            type = c__f_rs_get_str_type.f_rs_get_str_type(type);
            locality = c__f_rs_get_str_locality.f_rs_get_str_locality(locality);
            // Any difference in these five fields goes to of_create_address with the existing id,
            // rather than to an in-place update.
            if((bool)(houseno != oldhouseno | suffix != oldsuffix | street != oldstreet | type != oldtype | locality != oldlocality)) {
                addrid = this.of_create_address(addrid, streetid, houseno, suffix, street, type, locality, pcode, propno, roadtype, xcoord, ycoord, addrctr);
            } else {
                // ** if any of number, suffix, street, type or locality is updated
                // ** then doesn't matter, as address has been updated.
                // ** otherwise postcode, property no, or road type may have been updated
                officer = istr_inp_officer;
                // The audit key is the address id as text, with table ADDRESS, description DETAIL
                // and transaction M. All three audit entries below share this key.
                key1 = PBSystemFunctions.String((PBAny)addrid);
                transaction = new PBString("M");
                tablename = new PBString("ADDRESS");
                desc = new PBString("DETAIL");
                // db_err is set true whenever one of the three fields differs and an audit entry
                // is written, and it then decides whether the update runs.
                db_err = new PBBoolean(false);
                // An empty postcode keeps the stored value, so the update below writes it back
                // unchanged. Otherwise the comparison ignores case: 3000 against 3001 is audited,
                // but ab1 against AB1 is not, though the incoming ab1 is still written if another
                // field triggers the update.
                if((bool)(pcode == new PBString(""))) {
                    pcode = oldpcode;
                } else {
                    if((bool)(PBSystemFunctions.Upper(pcode) != PBSystemFunctions.Upper(oldpcode))) {
                        db_err = new PBBoolean(true);
                        field = new PBString("POSTCODE");
                        oldvalue = oldpcode;
                        newvalue = pcode;
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref officer, tablename, desc, field, transaction, key1, oldvalue, newvalue);
                    }
                }
                // Property number follows the same rule: an empty value keeps oldpropno, and a
                // difference that ignores case is audited with its old and new values.
                if((bool)(propno == new PBString(""))) {
                    propno = oldpropno;
                } else {
                    if((bool)(PBSystemFunctions.Upper(propno) != PBSystemFunctions.Upper(oldpropno))) {
                        db_err = new PBBoolean(true);
                        field = new PBString("PROPERTY NO");
                        oldvalue = oldpropno;
                        newvalue = propno;
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref officer, tablename, desc, field, transaction, key1, oldvalue, newvalue);
                    }
                }
                if((bool)(roadtype == new PBString(""))) {
                    roadtype = oldroadtype;
                } else {
                    if((bool)(PBSystemFunctions.Upper(roadtype) != PBSystemFunctions.Upper(oldroadtype))) {
                        db_err = new PBBoolean(true);
                        field = new PBString("ROAD TYPE");
                        // Road type is audited with code descriptions rather than raw codes. Both
                        // the old and the new code are looked up under code number 14 through the
                        // shared struct_code, which is why s_code_no and s_key1 are set again
                        // before each lookup.
                        struct_code.s_code_no = new PBInt(14);
                        struct_code.s_key1 = oldroadtype;
                        codedesc = c__f_rs_get_code_desc.f_rs_get_code_desc(struct_code);
                        oldvalue = codedesc;
                        struct_code.s_code_no = new PBInt(14);
                        struct_code.s_key1 = roadtype;
                        codedesc = c__f_rs_get_code_desc.f_rs_get_code_desc(struct_code);
                        newvalue = codedesc;
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref officer, tablename, desc, field, transaction, key1, oldvalue, newvalue);
                    }
                }
                // All three columns are written together, each holding either the new value or the
                // stored one.
                if((bool)(db_err == new PBBoolean(true))) {
                    // * turn AutoCommit off
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                    // AutoCommit was turned off just before this, and no commit is issued here, so
                    // the update stays in the open transaction on sqlca.
                    PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
                    "update sr_new_address    SET postcode = ", //0
                    ",   property_no = ", //1
                    ",   road_type_code = ", //2
                    "    WHERE (address_id = ", //3
                    ")" //4
                    }, new IPBValue[] {
                    pcode,
                    propno,
                    roadtype,
                    addrid}), new IPBValue[] {
                    pcode,
                    propno,
                    roadtype,
                    addrid}, 
                    c__traveller.GetCurrentApplication().sqlca);
                    // A nonzero SQLCode clears ib_db_save, and success sets changed. Either way,
                    // addrid leaves this branch unchanged.
                    if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))) {
                        ib_db_save = new PBBoolean(false);
                    } else {
                        changed = new PBBoolean(true);
                    }
                }
            }
        }
     	// After an in-place update, or when nothing differs, this is the id that was passed in.
     	return (addrid);
	}
}
