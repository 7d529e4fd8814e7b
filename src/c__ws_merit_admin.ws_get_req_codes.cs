/*
 * Checks the caller's login and, if it is accepted, fills a c__request_codes object with lookup
 * lists read from the database: closure codes grouped by system type, divisions, departments,
 * how-received channels, centres, localities, standard letters and a flat list of 'QUICK' closure
 * codes. Login goes through c__f_check_login.f_check_login, and a rejected login returns the
 * object holding only its status code and message. On success the lists are read one after
 * another, each with its own cursor whose loop fetches until SQLCode leaves 0 and appends every
 * row at a running 1-based counter. The grouped closure codes use a second connection, w_trans,
 * built from the application's sqlca, so that the inner cursor's end-of-rows code does not end the
 * outer loop. The shared sqlca is disconnected at the end unless the login message contains
 * "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject
{

	/// <summary>
	/// Web-service entry point. It takes the caller's credentials and returns the filled result
	/// object on both the accepted and the rejected path.
	/// </summary>
	[PBFunctionAttribute("ws_get_req_codes",PBModifier.None,PBFunctionType.Function)]
	public virtual c__request_codes ws_get_req_codes (PBString user_id, PBString password)
	{
		PBLong p_status = new PBLong();
		PBLong v_count = new PBLong();
		PBLong v_count2 = new PBLong();
		PBLong order_no = new PBLong();
		PBLong order_no_le = new PBLong();
		PBString other_code = new PBString();
		PBString other_desc = new PBString();
		PBString security_group = new PBString();
		PBString def_datagrp = new PBString();
		PBString quick_desc = new PBString();
		PBString service_code = new PBString();
		PBString request_code = new PBString();
		PBString function_code = new PBString();
		PBString division_code = new PBString();
		PBString division_name = new PBString();
		PBString dep_code = new PBString();
		PBString dep_name = new PBString();
		PBString received_code = new PBString();
		PBString received_name = new PBString();
		PBString centre_code = new PBString();
		PBString centre_name = new PBString();
		PBString locality_code = new PBString();
		PBString locality_name = new PBString();
		PBString postcode = new PBString();
		PBString document_title = new PBString();
		PBString document_path = new PBString();
		PBString ws_status = new PBString();
		PBBoolean validated = new PBBoolean();
		// The result object is created before the login check so that a rejected login can still
		// return it, with every list left empty.
		c__request_codes w_request_codes = (c__request_codes)CreateInstance(typeof(c__request_codes));
		c__login_result strc_result = (c__login_result)CreateInstance(typeof(c__login_result));
		PBTransaction w_trans;
		DBCursor sr_closure_systype;
		DBCursor sr_closure_codes;
		DBCursor sr_div;
		DBCursor sr_dep;
		DBCursor sr_appl;
		DBCursor sr_site;
		DBCursor sr_locality;
		DBCursor std_letters;
		DBCursor closure_codes;

		// The login result supplies three values: the validated flag, a numeric status and a
		// message. The message is kept in ws_status and is checked again at the very end to decide
		// whether sqlca is disconnected.
		strc_result =(c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
		validated = strc_result.validated;
		p_status = strc_result.ws_status;
		ws_status = strc_result.ws_message;
		// A rejected login skips every query, so neither w_trans nor any cursor is touched on this
		// path.
		if ((bool)(validated == (PBBoolean)false))
		{
		    w_request_codes.ws_status = p_status;
		    w_request_codes.ws_message = ws_status;
		}
		else
		{
		    // A second transaction is built from the DBMS, Database, ServerName and DBParm of the
		    // application's sqlca. It carries only the inner closure-code cursor, which keeps that
		    // cursor's SQLCode apart from the outer cursor's SQLCode on sqlca.
		    w_trans = (PBTransaction)CreateInstance(typeof(PBTransaction));
		    w_trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		    w_trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		    w_trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
		    w_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		    // Connects w_trans. It stays connected until the grouped closure-code lists are
		    // complete and is stopped before the other lists are read.
		    PBSQL.Start(PBSession.CurrentSession.rtthis,w_trans,c__traveller.GetCurrentApplication().FreeDBLibraries);
		    IPBValue[] security_values = new IPBValue[] {security_group};
		    // The user id is matched case-insensitively, because upper() is applied to both the
		    // column and the bound value.
		    PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {@"select security_group     from sr_responsible    where upper (user_id)= upper (",@")"},new IPBValue[] {user_id}),new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),new IPBValue[] {user_id},security_values,new PBDataType[] {PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
		    security_group = (PBString)security_values[0];
		    // The second lookup runs only when a group was found that is neither null nor empty.
		    // The non-short-circuit '|' evaluates both tests either way.
		    if ((bool)!(PBSystemFunctions.IsNull((PBAny)security_group) | security_group == new PBString("")))
		    {
		        IPBValue[] datagrp_values = new IPBValue[] {def_datagrp};
		        PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {@"select wb_code     from sr_sys_funct_data    where security_group = ",@"    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' "},new IPBValue[] {security_group}),new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),new IPBValue[] {security_group},datagrp_values,new PBDataType[] {PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
		        def_datagrp = (PBString)datagrp_values[0];
		    }
		    // v_count is the 1-based position of the next system-type entry in other_stats_dets.
		    // It is reset to 0 before each list that follows.
		    v_count = (PBLong)(new PBInt(0));
		    sr_closure_systype = new DBCursor(@"__DBVARPrefix_c2",new string[] {@"select system_type,description from sr_syst_closure "},null,c__traveller.GetCurrentApplication().sqlca);
		    if ((sr_closure_systype == null))
		    {
		        sr_closure_systype = new DBCursor(@"__DBVARPrefix_c2",new string[] {@"select system_type,description from sr_syst_closure "},null,c__traveller.GetCurrentApplication().sqlca);
		    }
		    // The outer cursor runs on sqlca. Its loop keeps going while sqlca.SQLCode is 0, so
		    // nothing else may leave a non-zero code on sqlca inside this loop.
		    PBSQL.Open(PBSession.CurrentSession.rtthis,sr_closure_systype);
		    do
		    {
		        IPBValue[] systype_values = new IPBValue[] {other_code, other_desc};
		        PBSQL.Fetch(PBSession.CurrentSession.rtthis,sr_closure_systype,new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.String,PBDataType.String},systype_values);
		        other_code = (PBString)systype_values[0];
		        other_desc = (PBString)systype_values[1];
		        // After a fetch, SQLCode is 0 when a row arrives, 100 when no rows remain and
		        // negative on an error. Only 0 adds an entry, so the final fetch that ends the
		        // loop appends nothing.
		        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))
		        {
		            // v_count is incremented before the writes, so the first system type lands at
		            // position 1. The nested closure_code_dets list below is attached to this same
		            // entry.
		            v_count++;
		            ((c__other_stats_details)((PBArray)w_request_codes.other_stats_dets)[w_request_codes.other_stats_dets.Extend((int)v_count)]).other_stats_code = other_code;
		            ((c__other_stats_details)((PBArray)w_request_codes.other_stats_dets)[w_request_codes.other_stats_dets.Extend((int)v_count)]).other_stats_desc = other_desc;
		            // Both counters restart for each system type. v_count2 numbers the nested
		            // entries, and order_no_le holds the last real order number seen, starting
		            // from 0.
		            v_count2 = (PBLong)(new PBInt(0));
		            order_no_le = (PBLong)(new PBInt(0));
		            // The inner cursor is bound to w_trans and takes other_code as its parameter.
		            // Had it run on sqlca, its end-of-rows code 100 would stay in sqlca.SQLCode,
		            // and the outer loop's test would stop after the first system type.
		            sr_closure_codes = new DBCursor(@"__DBVARPrefix_c3",new string[] {@"select order_no,description,service_code,request_code,function_code    from sr_closure_codes    where system_type = ",@"    order by order_no "},new IPBValue[] {other_code},w_trans);
		            if ((sr_closure_codes == null))
		            {
		                sr_closure_codes = new DBCursor(@"__DBVARPrefix_c3",new string[] {@"select order_no,description,service_code,request_code,function_code    from sr_closure_codes    where system_type = ",@"    order by order_no "},new IPBValue[] {other_code},w_trans);
		            }
		            PBSQL.Open(PBSession.CurrentSession.rtthis,sr_closure_codes);
		            do
		            {
		                IPBValue[] code_values = new IPBValue[] {order_no, quick_desc, service_code, request_code, function_code};
		                // Rows arrive in order_no order. The first fetched value is read as a
		                // Long, and the other four are read as strings.
		                PBSQL.Fetch(PBSession.CurrentSession.rtthis,sr_closure_codes,new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String},code_values);
		                order_no = (PBLong)code_values[0];
		                quick_desc = (PBString)code_values[1];
		                service_code = (PBString)code_values[2];
		                request_code = (PBString)code_values[3];
		                function_code = (PBString)code_values[4];
		                // This loop tests w_trans.SQLCode, not sqlca, and stops at the first
		                // non-zero code, whether that is end of rows or an error.
		                if ((bool)(w_trans.SQLCode == (PBLong)(new PBInt(0))))
		                {
		                    // When order numbers skip, one placeholder entry with an empty
		                    // description is inserted at the previous number plus 1. For example,
		                    // after 2 the row numbered 5 first adds a blank entry numbered 3 and
		                    // then entry 5, so 4 is not filled. A system type whose first row is
		                    // numbered 3 gets a blank entry numbered 1.
		                    if ((bool)(order_no > (order_no_le + (PBLong)(new PBInt(1)))))
		                    {
		                        v_count2++;
		                        ((c__closure_codes_details)((PBArray)((c__other_stats_details)((PBArray)w_request_codes.other_stats_dets)[w_request_codes.other_stats_dets.Extend((int)v_count)]).closure_code_dets)[((c__other_stats_details)((PBArray)w_request_codes.other_stats_dets)[w_request_codes.other_stats_dets.Extend((int)v_count)]).closure_code_dets.Extend((int)v_count2)]).order_no = (order_no_le + (PBLong)(new PBInt(1)));
		                        ((c__closure_codes_details)((PBArray)((c__other_stats_details)((PBArray)w_request_codes.other_stats_dets)[w_request_codes.other_stats_dets.Extend((int)v_count)]).closure_code_dets)[((c__other_stats_details)((PBArray)w_request_codes.other_stats_dets)[w_request_codes.other_stats_dets.Extend((int)v_count)]).closure_code_dets.Extend((int)v_count2)]).quick_description = (new PBString(""));
		                    }
		                    // The real row is written at the next position, after any placeholder.
		                    // Rows numbered 1, 2, 5 and 6 give five entries, numbered 1, 2, 3
		                    // (blank), 5 and 6.
		                    v_count2++;
		                    ((c__closure_codes_details)((PBArray)((c__other_stats_details)((PBArray)w_request_codes.other_stats_dets)[w_request_codes.other_stats_dets.Extend((int)v_count)]).closure_code_dets)[((c__other_stats_details)((PBArray)w_request_codes.other_stats_dets)[w_request_codes.other_stats_dets.Extend((int)v_count)]).closure_code_dets.Extend((int)v_count2)]).order_no = order_no;
		                    ((c__closure_codes_details)((PBArray)((c__other_stats_details)((PBArray)w_request_codes.other_stats_dets)[w_request_codes.other_stats_dets.Extend((int)v_count)]).closure_code_dets)[((c__other_stats_details)((PBArray)w_request_codes.other_stats_dets)[w_request_codes.other_stats_dets.Extend((int)v_count)]).closure_code_dets.Extend((int)v_count2)]).quick_description = quick_desc;
		                    ((c__closure_codes_details)((PBArray)((c__other_stats_details)((PBArray)w_request_codes.other_stats_dets)[w_request_codes.other_stats_dets.Extend((int)v_count)]).closure_code_dets)[((c__other_stats_details)((PBArray)w_request_codes.other_stats_dets)[w_request_codes.other_stats_dets.Extend((int)v_count)]).closure_code_dets.Extend((int)v_count2)]).service_code = service_code;
		                    ((c__closure_codes_details)((PBArray)((c__other_stats_details)((PBArray)w_request_codes.other_stats_dets)[w_request_codes.other_stats_dets.Extend((int)v_count)]).closure_code_dets)[((c__other_stats_details)((PBArray)w_request_codes.other_stats_dets)[w_request_codes.other_stats_dets.Extend((int)v_count)]).closure_code_dets.Extend((int)v_count2)]).request_code = request_code;
		                    ((c__closure_codes_details)((PBArray)((c__other_stats_details)((PBArray)w_request_codes.other_stats_dets)[w_request_codes.other_stats_dets.Extend((int)v_count)]).closure_code_dets)[((c__other_stats_details)((PBArray)w_request_codes.other_stats_dets)[w_request_codes.other_stats_dets.Extend((int)v_count)]).closure_code_dets.Extend((int)v_count2)]).function_code = function_code;
		                    // The gap test compares against the last real order number, not
		                    // against a placeholder's number.
		                    order_no_le = order_no;
		                }
		            } while ((bool)((w_trans.SQLCode != (PBLong)(new PBInt(0)))) == false);
		            // The inner cursor is closed once per system type, before the next outer fetch
		            // runs on sqlca.
		            PBSQL.Close(PBSession.CurrentSession.rtthis,sr_closure_codes);
		        }
		    } while ((bool)((c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0)))) == false);
		    PBSQL.Close(PBSession.CurrentSession.rtthis,sr_closure_systype);
		    // w_trans is disconnected here. Every list read below uses sqlca alone.
		    PBSQL.Stop(PBSession.CurrentSession.rtthis,w_trans);
		    v_count = (PBLong)(new PBInt(0));
		    // Divisions are listed in name order, with code and name stored at consecutive
		    // positions of division_det.
		    sr_div = new DBCursor(@"__DBVARPrefix_c10",new string[] {@"select div_code,div_name from sr_div_codes order by div_name "},null,c__traveller.GetCurrentApplication().sqlca);
		    if ((sr_div == null))
		    {
		        sr_div = new DBCursor(@"__DBVARPrefix_c10",new string[] {@"select div_code,div_name from sr_div_codes order by div_name "},null,c__traveller.GetCurrentApplication().sqlca);
		    }
		    PBSQL.Open(PBSession.CurrentSession.rtthis,sr_div);
		    do
		    {
		        IPBValue[] div_values = new IPBValue[] {division_code, division_name};
		        PBSQL.Fetch(PBSession.CurrentSession.rtthis,sr_div,new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.String,PBDataType.String},div_values);
		        division_code = (PBString)div_values[0];
		        division_name = (PBString)div_values[1];
		        // The same fetch-until-non-zero pattern as above. An error on the first fetch
		        // leaves division_det empty, and the code goes on to the next list.
		        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))
		        {
		            v_count++;
		            ((c__division_details)((PBArray)w_request_codes.division_det)[w_request_codes.division_det.Extend((int)v_count)]).division_code = division_code;
		            ((c__division_details)((PBArray)w_request_codes.division_det)[w_request_codes.division_det.Extend((int)v_count)]).division_name = division_name;
		        }
		    } while ((bool)((c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0)))) == false);
		    PBSQL.Close(PBSession.CurrentSession.rtthis,sr_div);
		    v_count = (PBLong)(new PBInt(0));
		    // Departments are ordered by division code and then by name, so the departments of one
		    // division are stored next to each other.
		    sr_dep = new DBCursor(@"__DBVARPrefix_c12",new string[] {@"select div_code,dep_code,dep_name from sr_dep_codes order by div_code,dep_name "},null,c__traveller.GetCurrentApplication().sqlca);
		    if ((sr_dep == null))
		    {
		        sr_dep = new DBCursor(@"__DBVARPrefix_c12",new string[] {@"select div_code,dep_code,dep_name from sr_dep_codes order by div_code,dep_name "},null,c__traveller.GetCurrentApplication().sqlca);
		    }
		    PBSQL.Open(PBSession.CurrentSession.rtthis,sr_dep);
		    do
		    {
		        // division_code is reused here to hold each department's division. The division
		        // list above was already written, so reusing it changes nothing there.
		        IPBValue[] dep_values = new IPBValue[] {division_code, dep_code, dep_name};
		        PBSQL.Fetch(PBSession.CurrentSession.rtthis,sr_dep,new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.String,PBDataType.String,PBDataType.String},dep_values);
		        division_code = (PBString)dep_values[0];
		        dep_code = (PBString)dep_values[1];
		        dep_name = (PBString)dep_values[2];
		        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))
		        {
		            v_count++;
		            ((c__department_details)((PBArray)w_request_codes.department_det)[w_request_codes.department_det.Extend((int)v_count)]).division_code = division_code;
		            ((c__department_details)((PBArray)w_request_codes.department_det)[w_request_codes.department_det.Extend((int)v_count)]).department_code = dep_code;
		            ((c__department_details)((PBArray)w_request_codes.department_det)[w_request_codes.department_det.Extend((int)v_count)]).department_name = dep_name;
		        }
		    } while ((bool)((c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0)))) == false);
		    PBSQL.Close(PBSession.CurrentSession.rtthis,sr_dep);
		    v_count = (PBLong)(new PBInt(0));
		    // Only channels whose active_ind is 'Y' are returned, sorted by name.
		    sr_appl = new DBCursor(@"__DBVARPrefix_c13",new string[] {@"select received_code,received_name from sr_how_received where active_ind = 'Y' order by received_name "},null,c__traveller.GetCurrentApplication().sqlca);
		    if ((sr_appl == null))
		    {
		        sr_appl = new DBCursor(@"__DBVARPrefix_c13",new string[] {@"select received_code,received_name from sr_how_received where active_ind = 'Y' order by received_name "},null,c__traveller.GetCurrentApplication().sqlca);
		    }
		    PBSQL.Open(PBSession.CurrentSession.rtthis,sr_appl);
		    do
		    {
		        IPBValue[] received_values = new IPBValue[] {received_code, received_name};
		        PBSQL.Fetch(PBSession.CurrentSession.rtthis,sr_appl,new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.String,PBDataType.String},received_values);
		        received_code = (PBString)received_values[0];
		        received_name = (PBString)received_values[1];
		        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))
		        {
		            v_count++;
		            ((c__how_received_details)((PBArray)w_request_codes.how_received_det)[w_request_codes.how_received_det.Extend((int)v_count)]).how_received_code = received_code;
		            ((c__how_received_details)((PBArray)w_request_codes.how_received_det)[w_request_codes.how_received_det.Extend((int)v_count)]).how_received_name = received_name;
		        }
		    } while ((bool)((c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0)))) == false);
		    PBSQL.Close(PBSession.CurrentSession.rtthis,sr_appl);
		    v_count = (PBLong)(new PBInt(0));
		    // Centres are read from sr_centre_type and sorted by centre name.
		    sr_site = new DBCursor(@"__DBVARPrefix_c14",new string[] {@"select centre_code,centre_name from sr_centre_type order by centre_name "},null,c__traveller.GetCurrentApplication().sqlca);
		    if ((sr_site == null))
		    {
		        sr_site = new DBCursor(@"__DBVARPrefix_c14",new string[] {@"select centre_code,centre_name from sr_centre_type order by centre_name "},null,c__traveller.GetCurrentApplication().sqlca);
		    }
		    PBSQL.Open(PBSession.CurrentSession.rtthis,sr_site);
		    do
		    {
		        IPBValue[] site_values = new IPBValue[] {centre_code, centre_name};
		        PBSQL.Fetch(PBSession.CurrentSession.rtthis,sr_site,new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.String,PBDataType.String},site_values);
		        centre_code = (PBString)site_values[0];
		        centre_name = (PBString)site_values[1];
		        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))
		        {
		            v_count++;
		            ((c__centre_details)((PBArray)w_request_codes.centre_det)[w_request_codes.centre_det.Extend((int)v_count)]).centre_code = centre_code;
		            ((c__centre_details)((PBArray)w_request_codes.centre_det)[w_request_codes.centre_det.Extend((int)v_count)]).centre_name = centre_name;
		        }
		    } while ((bool)((c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0)))) == false);
		    PBSQL.Close(PBSession.CurrentSession.rtthis,sr_site);
		    v_count = (PBLong)(new PBInt(0));
		    // Each locality carries its postcode as a third field, and the list is sorted by
		    // locality name.
		    sr_locality = new DBCursor(@"__DBVARPrefix_c17",new string[] {@"select locality_code,locality_name,postcode from sr_locality order by locality_name "},null,c__traveller.GetCurrentApplication().sqlca);
		    if ((sr_locality == null))
		    {
		        sr_locality = new DBCursor(@"__DBVARPrefix_c17",new string[] {@"select locality_code,locality_name,postcode from sr_locality order by locality_name "},null,c__traveller.GetCurrentApplication().sqlca);
		    }
		    PBSQL.Open(PBSession.CurrentSession.rtthis,sr_locality);
		    do
		    {
		        IPBValue[] locality_values = new IPBValue[] {locality_code, locality_name, postcode};
		        PBSQL.Fetch(PBSession.CurrentSession.rtthis,sr_locality,new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.String,PBDataType.String,PBDataType.String},locality_values);
		        locality_code = (PBString)locality_values[0];
		        locality_name = (PBString)locality_values[1];
		        postcode = (PBString)locality_values[2];
		        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))
		        {
		            v_count++;
		            ((c__locality_details)((PBArray)w_request_codes.locality_det)[w_request_codes.locality_det.Extend((int)v_count)]).locality_code = locality_code;
		            ((c__locality_details)((PBArray)w_request_codes.locality_det)[w_request_codes.locality_det.Extend((int)v_count)]).locality_name = locality_name;
		            ((c__locality_details)((PBArray)w_request_codes.locality_det)[w_request_codes.locality_det.Extend((int)v_count)]).postcode = postcode;
		        }
		    } while ((bool)((c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0)))) == false);
		    PBSQL.Close(PBSession.CurrentSession.rtthis,sr_locality);
		    v_count = (PBLong)(new PBInt(0));
		    // The letter query is a dynamic cursor. Its text is prepared into the application's
		    // sqlsa staging area and then opened with no input parameters. Letters with code
		    // 'CASERPT' are left out.
		    std_letters = new DBCursor(@"__DBVARPrefix_lc_mycursor",c__traveller.GetCurrentApplication().sqlsa);
		    PBSQL.Prepare(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlsa,new PBString("select letter_name, doc_name from sr_std_letters where letter_code not in ('CASERPT') order by letter_name").Value,c__traveller.GetCurrentApplication().sqlca);
		    if ((std_letters == null))
		    {
		        std_letters = new DBCursor(@"__DBVARPrefix_lc_mycursor",c__traveller.GetCurrentApplication().sqlsa);
		    }
		    PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis,std_letters,new DBStatement("__DBVARPrefix_lc_mycursor"),null);
		    do
		    {
		        IPBValue[] letter_values = new IPBValue[] {document_title, document_path};
		        PBSQL.Fetch(PBSession.CurrentSession.rtthis,std_letters,new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.String,PBDataType.String},letter_values);
		        document_title = (PBString)letter_values[0];
		        document_path = (PBString)letter_values[1];
		        // Rows still stop on sqlca.SQLCode, because the statement was prepared against
		        // sqlca.
		        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))
		        {
		            // A null title is replaced by an empty string. document_path is stored as it
		            // was fetched, so it can still be null.
		            if ((bool)(PBSystemFunctions.IsNull((PBAny)document_title)))
		            {
		                document_title = new PBString("");
		            }
		            v_count++;
		            ((c__std_letters)((PBArray)w_request_codes.list)[w_request_codes.list.Extend((int)v_count)]).document_title = document_title;
		            ((c__std_letters)((PBArray)w_request_codes.list)[w_request_codes.list.Extend((int)v_count)]).document_path = document_path;
		        }
		    } while ((bool)((c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0)))) == false);
		    PBSQL.Close(PBSession.CurrentSession.rtthis,std_letters);
		    v_count = (PBLong)(new PBInt(0));
		    // system_type is compared after upper(), so 'QUICK' matches in any letter case. These
		    // rows go to the top-level closure_code_dets, not to a system-type entry, and get no
		    // placeholder for gaps in order_no.
		    closure_codes = new DBCursor(@"__DBVARPrefix_c22",new string[] {@"select order_no,description,service_code,request_code,function_code    from sr_closure_codes    where upper (system_type)= 'QUICK' order by order_no "},null,c__traveller.GetCurrentApplication().sqlca);
		    if ((closure_codes == null))
		    {
		        closure_codes = new DBCursor(@"__DBVARPrefix_c22",new string[] {@"select order_no,description,service_code,request_code,function_code    from sr_closure_codes    where upper (system_type)= 'QUICK' order by order_no "},null,c__traveller.GetCurrentApplication().sqlca);
		    }
		    PBSQL.Open(PBSession.CurrentSession.rtthis,closure_codes);
		    do
		    {
		        // The variables from the grouped loop are reused here. Each fetch overwrites all
		        // five of them before they are stored.
		        IPBValue[] quick_values = new IPBValue[] {order_no, quick_desc, service_code, request_code, function_code};
		        PBSQL.Fetch(PBSession.CurrentSession.rtthis,closure_codes,new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String},quick_values);
		        order_no = (PBLong)quick_values[0];
		        quick_desc = (PBString)quick_values[1];
		        service_code = (PBString)quick_values[2];
		        request_code = (PBString)quick_values[3];
		        function_code = (PBString)quick_values[4];
		        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))
		        {
		            v_count++;
		            ((c__closure_codes_details)((PBArray)w_request_codes.closure_code_dets)[w_request_codes.closure_code_dets.Extend((int)v_count)]).order_no = order_no;
		            ((c__closure_codes_details)((PBArray)w_request_codes.closure_code_dets)[w_request_codes.closure_code_dets.Extend((int)v_count)]).quick_description = quick_desc;
		            ((c__closure_codes_details)((PBArray)w_request_codes.closure_code_dets)[w_request_codes.closure_code_dets.Extend((int)v_count)]).service_code = service_code;
		            ((c__closure_codes_details)((PBArray)w_request_codes.closure_code_dets)[w_request_codes.closure_code_dets.Extend((int)v_count)]).request_code = request_code;
		            ((c__closure_codes_details)((PBArray)w_request_codes.closure_code_dets)[w_request_codes.closure_code_dets.Extend((int)v_count)]).function_code = function_code;
		        }
		    } while ((bool)((c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0)))) == false);
		    PBSQL.Close(PBSession.CurrentSession.rtthis,closure_codes);
		}
		// v_count2 is reused as scratch for Pos, which returns 0 when the login message does not
		// contain "database". The test is case-sensitive, and it runs on both the accepted and the
		// rejected path.
		v_count2 = PBSystemFunctions.Pos(ws_status, new PBString("database"));
		if ((bool)(v_count2 == (PBLong)(new PBInt(0))))
		{
		    // sqlca is disconnected only when the message does not contain that word. Any other
		    // outcome leaves the connection as it was.
		    PBSQL.Stop(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
		}
		// The same object is returned on both paths. On success, every list holds the rows fetched
		// before its loop ended.
		return w_request_codes;
	}

	}
