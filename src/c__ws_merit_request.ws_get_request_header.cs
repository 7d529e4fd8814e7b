/*
 * Builds a request header for a web-service caller, but only after the caller's user id and
 * password pass the login check. It reads the request's service, request type and function codes,
 * then looks up their display names and joins them into one title. Unless the mode is "LINK" in
 * any letter case, it also adds the customer's name and contact details and a one-line address.
 * The header object carries either the filled fields or a status and message saying why it
 * stopped. All queries share the application's sqlca transaction, which is stopped at the end
 * unless the login message mentions "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_request : PBNonVisualObject
{

   /// <summary>
   /// Returns the same header object on every path, so callers read ws_status and ws_message to
   /// tell failure from success. On success those two fields are never set here, and only srf_name
   /// is filled for every found request. The customer and address fields depend on mode and on
   /// which ids the request row holds.
   /// </summary>
   public virtual c__request_header ws_get_request_header (PBString user_id, PBString password, PBLong request_id, PBString mode)
   {
      PBLong ws_stat=PBLong.DefaultValue;
      PBLong name_id=PBLong.DefaultValue;
      PBLong address_id=PBLong.DefaultValue;
      PBLong location_id=PBLong.DefaultValue;
      PBLong addr_id=PBLong.DefaultValue;
      PBString ws_msg=PBString.DefaultValue;
      PBString sname=PBString.DefaultValue;
      PBString rname=PBString.DefaultValue;
      PBString fname=PBString.DefaultValue;
      PBString scode=PBString.DefaultValue;
      PBString rcode=PBString.DefaultValue;
      PBString fcode=PBString.DefaultValue;
      PBString nameconc=PBString.DefaultValue;
      PBString pref_title=PBString.DefaultValue;
      PBString surname=PBString.DefaultValue;
      PBString given_names=PBString.DefaultValue;
      PBString nameemail=PBString.DefaultValue;
      PBString namephone=PBString.DefaultValue;
      PBString namemobile=PBString.DefaultValue;
      PBString custname=PBString.DefaultValue;
      PBString hsenbr=PBString.DefaultValue;
      PBString hsenbrsfx=PBString.DefaultValue;
      PBString street=PBString.DefaultValue;
      PBString type=PBString.DefaultValue;
      PBString suburb=PBString.DefaultValue;
      PBString postcode=PBString.DefaultValue;
      PBString addrfull=PBString.DefaultValue;
      PBBoolean validated=PBBoolean.DefaultValue;

      c__login_result login_result;
      c__login_result f_check_login_retval;
      // The login result is cloned into a local copy, so the later reads of validated, ws_status
      // and ws_message come from that copy and not from the returned object.
      f_check_login_retval = c__f_check_login.f_check_login(user_id, password);
      login_result = PBSystemFunctions.PBClone(f_check_login_retval);
      validated = login_result.validated;
      ws_stat = login_result.ws_status;
      ws_msg = login_result.ws_message;

      c__request_header request_hdr;
      // The header is created before the login is checked, so the failed-login path can return the
      // same type with only ws_status and ws_message set.
      request_hdr = (c__request_header) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_header));

      // A failed login returns straight away, without running any query and without reaching the
      // Stop call at the end.
      if (validated == new PBBoolean(false)) {
         request_hdr.ws_status = ws_stat;
         request_hdr.ws_message = ws_msg;
         return request_hdr;
      }

      // PBSQL.Select fills this array in place, in the same order as the selected columns, so the
      // values are copied back into the locals afterwards.
      IPBValue[] request_out = new IPBValue[] { scode, rcode, fcode, name_id, address_id, location_id };
      PBSQL.Select(
         Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
         new DBStatement(
            new DBStatement(
               new string[] {
                 "select service_code,request_code,function_code,name_id,address_id,location_id     from sr_requests    where request_id = ", " "},
               new IPBValue[] { request_id }),
            new DBOutputVarInfo[] { 
              new DBOutputVarInfo(false),
              new DBOutputVarInfo(false),
              new DBOutputVarInfo(false),
              new DBOutputVarInfo(false),
              new DBOutputVarInfo(false),
              new DBOutputVarInfo(false)}), 
         new IPBValue[] { request_id }, 
         request_out, 
         new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long }, 
         c__traveller.GetCurrentApplication().sqlca);
      scode = (PBString) request_out[0];
      rcode = (PBString) request_out[1];
      fcode = (PBString) request_out[2];
      name_id = (PBLong) request_out[3];
      address_id = (PBLong) request_out[4];
      location_id = (PBLong) request_out[5];

      // A null or empty service code is treated as a missing request. For request_id 42 the
      // message reads "Error - Request 42 doesn't exists" with status -1, and this path also skips
      // the Stop call at the end.
      if (PBSystemFunctions.IsNull(scode) | scode == new PBString("")) { 
         request_hdr.ws_status = new PBLong(-1);
         request_hdr.ws_message = new PBString("Error - Request ") + PBSystemFunctions.String(request_id) + new PBString(" doesn't exists");
         return request_hdr;
      }

      // Each name lookup below turns a null result into an empty string, so a missing type row
      // still gives a usable title piece rather than a null.
      IPBValue[] service_out = new IPBValue[] { sname };
      PBSQL.Select(
         Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
         new DBStatement(
            new DBStatement(
               new string[] {
                 "select service_name     from sr_service_types    where service_code = ", " "},
               new IPBValue[] { scode }),
            new DBOutputVarInfo[] { 
              new DBOutputVarInfo(false)}), 
         new IPBValue[] { scode }, 
         service_out, 
         new PBDataType[] { PBDataType.String }, 
         c__traveller.GetCurrentApplication().sqlca);
      sname = (PBString) service_out[0];

      if (PBSystemFunctions.IsNull(sname)) { 
         sname = new PBString(""); 
      }

      IPBValue[] request_type_out = new IPBValue[] { rname };
      // Request names are keyed by both service_code and request_code, so the same request code
      // can carry different names under different services.
      PBSQL.Select(
         Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
         new DBStatement(
            new DBStatement(
               new string[] {
                 "select request_name     from sr_request_types    where service_code = ", "    and request_code = ", " "},
               new IPBValue[] { scode, rcode }),
            new DBOutputVarInfo[] { 
              new DBOutputVarInfo(false)}), 
         new IPBValue[] { scode, rcode }, 
         request_type_out, 
         new PBDataType[] { PBDataType.String }, 
         c__traveller.GetCurrentApplication().sqlca);
      rname = (PBString) request_type_out[0];

      if (PBSystemFunctions.IsNull(rname)) { 
         rname = new PBString(""); 
      }

      IPBValue[] function_out = new IPBValue[] { fname };
      // Function names need all three codes, and when none is found the function part is left out
      // of the title.
      PBSQL.Select(
         Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
         new DBStatement(
            new DBStatement(
               new string[] {
                 "select function_name     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "},
               new IPBValue[] { scode, rcode, fcode }),
            new DBOutputVarInfo[] { 
              new DBOutputVarInfo(false)}), 
         new IPBValue[] { scode, rcode, fcode }, 
         function_out, 
         new PBDataType[] { PBDataType.String }, 
         c__traveller.GetCurrentApplication().sqlca);
      fname = (PBString) function_out[0];

      if (PBSystemFunctions.IsNull(fname)) { 
         fname = new PBString(""); 
      }

      // For example, service "Roads", request "Pothole" and no function name give "Roads -
      // Pothole". Adding function "Repair" gives "Roads - Pothole - Repair".
      nameconc = sname + new PBString(" - ") + rname;
      if (fname != new PBString("")) { 
         nameconc = nameconc + new PBString(" - ") + fname;
      }

      request_hdr.srf_name = nameconc;

      // Upper makes the check case-insensitive, so "link" or "Link" also skip the customer and
      // address lookups and leave those fields unset.
      if (PBSystemFunctions.Upper(mode) != new PBString("LINK")) { 
         // Customer details are looked up only for a positive name_id, so a zero id leaves the
         // customer fields and name_id on the header unset.
         if (name_id > new PBLong(0)) { 
            IPBValue[] name_out = new IPBValue[] { pref_title, surname, given_names, nameemail, namephone, namemobile };
            PBSQL.Select(
               Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
               new DBStatement(
                  new DBStatement(
                     new string[] {
                       "select pref_title,surname,given_names,email_address,telephone,mobile_no     from sr_new_name    where name_id = ", " "},
                     new IPBValue[] { name_id }),
                  new DBOutputVarInfo[] { 
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)}), 
               new IPBValue[] { name_id }, 
               name_out, 
               new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, 
               c__traveller.GetCurrentApplication().sqlca);
            pref_title = (PBString) name_out[0];
            surname = (PBString) name_out[1];
            given_names = (PBString) name_out[2];
            nameemail = (PBString) name_out[3];
            namephone = (PBString) name_out[4];
            namemobile = (PBString) name_out[5];

            // Only the three parts used to build the name are changed from null to empty. Email,
            // phone and mobile go to the header exactly as read, null included.
            if (PBSystemFunctions.IsNull(surname)) { 
               surname = new PBString(""); 
            }

            if (PBSystemFunctions.IsNull(given_names)) { 
               given_names = new PBString(""); 
            }

            if (PBSystemFunctions.IsNull(pref_title)) { 
               pref_title = new PBString(""); 
            }

            // Trim removes only leading and trailing spaces. No title with "Ann" and "Lee" gives
            // "Ann Lee", but title "Mr" with no given names gives "Mr  Lee" with two inner spaces.
            custname = PBSystemFunctions.Trim(pref_title + new PBString(" ") + given_names + new PBString(" ") + surname);
            request_hdr.customer_name = custname;
            request_hdr.customer_email = nameemail;
            request_hdr.customer_phone = namephone;
            request_hdr.customer_mobile = namemobile;
            request_hdr.name_id = name_id;
         }

         // location_id is preferred over address_id. Both are looked up as an address_id in
         // sr_new_address, so location 0 with address 57 uses 57.
         if (location_id > new PBLong(0)) { 
            addr_id = location_id; 
         } else { 
            if (address_id > new PBLong(0)) { 
               addr_id = address_id;
            }
         }

         // If neither id is positive, addr_id keeps its initial value and the address part is
         // skipped.
         if (addr_id > new PBLong(0)) { 
            IPBValue[] address_out = new IPBValue[] { hsenbr, hsenbrsfx, street, type, suburb, postcode };
            PBSQL.Select(
               Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
               new DBStatement(
                  new DBStatement(
                     new string[] {
                       "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode     from sr_new_address    where address_id = ", " "},
                     new IPBValue[] { addr_id }),
                  new DBOutputVarInfo[] { 
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)}), 
               new IPBValue[] { addr_id }, 
               address_out, 
               new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, 
               c__traveller.GetCurrentApplication().sqlca);
            hsenbr = (PBString) address_out[0];
            hsenbrsfx = (PBString) address_out[1];
            street = (PBString) address_out[2];
            type = (PBString) address_out[3];
            suburb = (PBString) address_out[4];
            postcode = (PBString) address_out[5];

            // Every address part is made non-null here, so the concatenation below cannot pick up
            // a null piece.
            if (PBSystemFunctions.IsNull(hsenbr)) { 
               hsenbr = new PBString(""); 
            }

            if (PBSystemFunctions.IsNull(hsenbrsfx)) { 
               hsenbrsfx = new PBString(""); 
            }

            if (PBSystemFunctions.IsNull(street)) { 
               street = new PBString(""); 
            }

            if (PBSystemFunctions.IsNull(type)) { 
               type = new PBString(""); 
            }

            if (PBSystemFunctions.IsNull(suburb)) { 
               suburb = new PBString(""); 
            }

            if (PBSystemFunctions.IsNull(postcode)) { 
               postcode = new PBString(""); 
            }

            // An empty postcode is filled from sr_locality by matching the suburb name without
            // regard to letter case. Only the first row fetched is used, and a failed match leaves
            // it empty again.
            if (postcode == new PBString("")) { 
               DBCursor postcode_cursor = new DBCursor(
                  "__DBVARPrefix_c1",
                  new string[]{ "select postcode from sr_locality where upper (locality_name)= upper (", ")" },
                  new IPBValue[]{ suburb },
                  c__traveller.GetCurrentApplication().sqlca);

               // The cursor is opened, read once and closed within this block, so no cursor stays
               // open when the method returns.
               PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, postcode_cursor);

               IPBValue[] postcode_out = new IPBValue[] { postcode };
               PBSQL.Fetch(
                  Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                  postcode_cursor,
                  new DBStatement(
                     new DBOutputVarInfo[] {
                     new DBOutputVarInfo(false)},
                     DBFetchDirection.Next),
                  new PBDataType[] { PBDataType.String },
                  postcode_out);
               postcode = (PBString) postcode_out[0];

               PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, postcode_cursor);

               if (PBSystemFunctions.IsNull(postcode)) { 
                  postcode = new PBString(""); 
               }
            }

            // When a suffix is present, it replaces the house number in the address instead of
            // being added to it.
            if (hsenbrsfx != new PBString("")) { 
               hsenbr = hsenbrsfx;
            }
            // For example, "12", "Main", "Street", "Springfield" and an empty postcode give "12
            // Main Street Springfield". Empty inner parts still leave double spaces.
            addrfull = PBSystemFunctions.Trim(hsenbr + new PBString(" ") + street + new PBString(" ") + type + new PBString(" ") + suburb + new PBString(" ") + postcode);
            request_hdr.location_address = addrfull;
            // location_id on the header gets whichever id was used for the lookup, so it can hold
            // the request's address_id when no location_id was set.
            request_hdr.location_id = addr_id;
         }
      }

      // Pos returns 0 when "database" is not found in the login message, and only then is the
      // shared sqlca transaction stopped. A message containing that word leaves the transaction
      // open.
      if (PBSystemFunctions.Pos(ws_msg, new PBString("database")) == new PBLong(0)) { 
         PBSQL.Stop(
            Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
            c__traveller.GetCurrentApplication().sqlca);
      }

      return request_hdr;
   }

}
