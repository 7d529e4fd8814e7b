/*
 * Returns a business's directory details to a portal user after checking the user's credentials.
 * ws_get_business_details logs in through f_portal_login and then reads the business row joined to
 * its name row. It checks that the caller is linked to that business and fills a
 * c__business_details result. A matching row in the pending table then replaces most fields and
 * the logo, and finally the four category codes are turned into names. BusinessDirectorySql wraps
 * the embedded SQL: each select runs through the shared sqlca, and SqlSucceeded reads
 * sqlca.SQLCode afterwards, so each check must come straight after the select it judges. Success
 * or failure travels back as ws_status and ws_message inside the returned object, not as
 * exceptions.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


public partial class c__ws_merit_admin : PBNonVisualObject
{

	#region Functions

	/// <summary>
	/// Exposed as a PowerBuilder function through the attribute. It always returns a details
	/// object: ws_status 0 with the data filled in on success, -1 with a message when the name id
	/// cannot be read or is not linked to the caller, or the login's own status and message when
	/// the login fails.
	/// </summary>
	[PBFunction("ws_get_business_details", default(PBModifier), BusinessDirectorySql.ServiceFunction)]
	public virtual c__business_details ws_get_business_details(PBString user_id, PBString password, PBLong name_id)
	{
		// Each local starts at its PowerBuilder default. The string and long locals are wrapped
		// into the select arrays as output slots, and the select results then overwrite them by
		// position.
		PBLong ll_name_id = PBLong.DefaultValue;
		PBLong ll_base64_result = PBLong.DefaultValue;
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_result = PBString.DefaultValue;
		PBString ls_data = PBString.DefaultValue;
		PBString ls_po_addr_1 = PBString.DefaultValue;
		PBString ls_po_addr_2 = PBString.DefaultValue;
		PBString ls_po_suburb = PBString.DefaultValue;
		PBString ls_po_pcode = PBString.DefaultValue;
		PBString ls_web_url = PBString.DefaultValue;
		PBString ls_email_address = PBString.DefaultValue;
		PBString ls_telephone = PBString.DefaultValue;
		PBString ls_company_name = PBString.DefaultValue;
		PBString ls_service_desc = PBString.DefaultValue;
		PBString ls_company_desc = PBString.DefaultValue;
		PBString ls_category_1 = PBString.DefaultValue;
		PBString ls_category_2 = PBString.DefaultValue;
		PBString ls_category_3 = PBString.DefaultValue;
		PBString ls_category_4 = PBString.DefaultValue;
		PBString ls_cat_1_string = PBString.DefaultValue;
		PBString ls_cat_2_string = PBString.DefaultValue;
		PBString ls_cat_3_string = PBString.DefaultValue;
		PBString ls_cat_name = PBString.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_mobile_no = PBString.DefaultValue;
		PBString ls_pay_cash = PBString.DefaultValue;
		PBString ls_pay_cheque = PBString.DefaultValue;
		PBString ls_pay_eftpos = PBString.DefaultValue;
		PBString ls_pay_visa = PBString.DefaultValue;
		PBString ls_pay_master = PBString.DefaultValue;
		PBString ls_pay_amex = PBString.DefaultValue;
		PBString ls_pay_bpay = PBString.DefaultValue;
		PBString ls_pay_ppal = PBString.DefaultValue;
		PBString ls_status_ind = PBString.DefaultValue;
		PBString ls_user_id = PBString.DefaultValue;
		PBString ls_password = PBString.DefaultValue;
		PBString ls_ebulletin_ind = PBString.DefaultValue;
		PBString ls_search_string = PBString.DefaultValue;
		PBString ls_heard_about = PBString.DefaultValue;
		PBString ls_user_type = PBString.DefaultValue;
		PBString ls_portal_id = PBString.DefaultValue;
		PBBoolean lb_logon = PBBoolean.DefaultValue;
		PBBlob lblob_blob = PBBlob.DefaultValue;
		// The result object is created through the current session, so it exists even on the
		// failed-login path and can carry status and message there.
		c__business_details lds_details = (c__business_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__business_details));
		c__portal_login lstr_user = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
		
		// The login result is taken through PBClone, and its validated flag, status, message, user
		// type and portal id are copied into locals. Nothing later changes ls_message, so the
		// check at the end of the method sees the login's own message.
		lstr_user = (c__portal_login)PBSystemFunctions.PBClone((PBPowerObject)c__f_portal_login.f_portal_login(user_id, password));
		
		lb_logon = lstr_user.s_validated;
		
		ll_status = lstr_user.ws_status;
		
		ls_message = lstr_user.ws_message;
		
		ls_user_type = lstr_user.s_user_type;
		
		ls_portal_id = lstr_user.s_portal_id;
		
		// A failed login skips every database read and hands the login's status and message
		// straight back to the caller.
		if( (bool)(lb_logon == new PBBoolean(false)) )
		{
			lds_details.ws_status = lstr_user.ws_status;
			lds_details.ws_message = lstr_user.ws_message;
		}
		else
		{
			// Output buffer for the first select. Its order must match the SELECT column list
			// exactly, because values are read back by index. Index 0 is the long name_id and
			// indexes 1 to 31 are strings, which matches ColumnTypes(LongColumn, 32).
			IPBValue[] lv_details = new IPBValue[]
			{
				BusinessDirectorySql.AsValue(ll_name_id),
				BusinessDirectorySql.AsValue(ls_po_addr_1),
				BusinessDirectorySql.AsValue(ls_po_addr_2),
				BusinessDirectorySql.AsValue(ls_po_suburb),
				BusinessDirectorySql.AsValue(ls_po_pcode),
				BusinessDirectorySql.AsValue(ls_web_url),
				BusinessDirectorySql.AsValue(ls_service_desc),
				BusinessDirectorySql.AsValue(ls_company_desc),
				BusinessDirectorySql.AsValue(ls_category_1),
				BusinessDirectorySql.AsValue(ls_category_2),
				BusinessDirectorySql.AsValue(ls_category_3),
				BusinessDirectorySql.AsValue(ls_category_4),
				BusinessDirectorySql.AsValue(ls_pay_cash),
				BusinessDirectorySql.AsValue(ls_pay_cheque),
				BusinessDirectorySql.AsValue(ls_pay_eftpos),
				BusinessDirectorySql.AsValue(ls_pay_visa),
				BusinessDirectorySql.AsValue(ls_pay_master),
				BusinessDirectorySql.AsValue(ls_pay_amex),
				BusinessDirectorySql.AsValue(ls_pay_bpay),
				BusinessDirectorySql.AsValue(ls_pay_ppal),
				BusinessDirectorySql.AsValue(ls_status_ind),
				BusinessDirectorySql.AsValue(ls_user_id),
				BusinessDirectorySql.AsValue(ls_password),
				BusinessDirectorySql.AsValue(ls_ebulletin_ind),
				BusinessDirectorySql.AsValue(ls_search_string),
				BusinessDirectorySql.AsValue(ls_heard_about),
				BusinessDirectorySql.AsValue(ls_company_name),
				BusinessDirectorySql.AsValue(ls_email_address),
				BusinessDirectorySql.AsValue(ls_telephone),
				BusinessDirectorySql.AsValue(ls_surname),
				BusinessDirectorySql.AsValue(ls_given_names),
				BusinessDirectorySql.AsValue(ls_mobile_no)
			};
			// The left join keeps the business row even when sr_new_name has no match. The name
			// columns then come back null and become "" below. The key is the caller's name_id
			// argument.
			BusinessDirectorySql.SelectRow("select b.name_id,po_addr_1,po_addr_2,po_suburb,po_pcode,web_url,   service_desc,company_desc,category_1,category_2,category_3,category_4,   pay_cash,pay_cheque,pay_eftpos,pay_visa,pay_master,pay_amex,pay_bpay,pay_ppal,   status_ind,user_id,password,ebulletin_ind,search_string,heard_about,n.company_name,n.email_address,n.telephone,n.surname,n.given_names,n.mobile_no     from sr_bus_dir_dets b left join sr_new_name n on b.name_id = n.name_id    where b.name_id = ", name_id, lv_details, BusinessDirectorySql.ColumnTypes(BusinessDirectorySql.LongColumn, 32));
			// The reads follow the SELECT order; for example, index 26 is n.company_name and 31 is
			// n.mobile_no. Adding a column means changing the SQL, the array, the count passed to
			// ColumnTypes and these indexes together.
			ll_name_id = BusinessDirectorySql.LongAt(lv_details, 0);
			ls_po_addr_1 = BusinessDirectorySql.StringAt(lv_details, 1);
			ls_po_addr_2 = BusinessDirectorySql.StringAt(lv_details, 2);
			ls_po_suburb = BusinessDirectorySql.StringAt(lv_details, 3);
			ls_po_pcode = BusinessDirectorySql.StringAt(lv_details, 4);
			ls_web_url = BusinessDirectorySql.StringAt(lv_details, 5);
			ls_service_desc = BusinessDirectorySql.StringAt(lv_details, 6);
			ls_company_desc = BusinessDirectorySql.StringAt(lv_details, 7);
			ls_category_1 = BusinessDirectorySql.StringAt(lv_details, 8);
			ls_category_2 = BusinessDirectorySql.StringAt(lv_details, 9);
			ls_category_3 = BusinessDirectorySql.StringAt(lv_details, 10);
			ls_category_4 = BusinessDirectorySql.StringAt(lv_details, 11);
			ls_pay_cash = BusinessDirectorySql.StringAt(lv_details, 12);
			ls_pay_cheque = BusinessDirectorySql.StringAt(lv_details, 13);
			ls_pay_eftpos = BusinessDirectorySql.StringAt(lv_details, 14);
			ls_pay_visa = BusinessDirectorySql.StringAt(lv_details, 15);
			ls_pay_master = BusinessDirectorySql.StringAt(lv_details, 16);
			ls_pay_amex = BusinessDirectorySql.StringAt(lv_details, 17);
			ls_pay_bpay = BusinessDirectorySql.StringAt(lv_details, 18);
			ls_pay_ppal = BusinessDirectorySql.StringAt(lv_details, 19);
			ls_status_ind = BusinessDirectorySql.StringAt(lv_details, 20);
			ls_user_id = BusinessDirectorySql.StringAt(lv_details, 21);
			ls_password = BusinessDirectorySql.StringAt(lv_details, 22);
			ls_ebulletin_ind = BusinessDirectorySql.StringAt(lv_details, 23);
			ls_search_string = BusinessDirectorySql.StringAt(lv_details, 24);
			ls_heard_about = BusinessDirectorySql.StringAt(lv_details, 25);
			ls_company_name = BusinessDirectorySql.StringAt(lv_details, 26);
			ls_email_address = BusinessDirectorySql.StringAt(lv_details, 27);
			ls_telephone = BusinessDirectorySql.StringAt(lv_details, 28);
			ls_surname = BusinessDirectorySql.StringAt(lv_details, 29);
			ls_given_names = BusinessDirectorySql.StringAt(lv_details, 30);
			ls_mobile_no = BusinessDirectorySql.StringAt(lv_details, 31);
			
			// Two conditions must both hold: the select must return SQLCode 0, and
			// f_chk_portal_link must accept the login's user type and portal id for "BUSINESS" and
			// this name_id. If either fails, control goes to the "Invalid NameID supplied!"
			// branch, so a missing row and a missing link give the same answer.
			if( BusinessDirectorySql.SqlSucceeded() && c__f_chk_portal_link.f_chk_portal_link(ls_user_type, ls_portal_id, "BUSINESS", name_id) == true )
			{
				// Database nulls become "" here. The category checks further down compare against
				// "", and the result fields are always filled with strings.
				ls_po_addr_1 = BusinessDirectorySql.EmptyIfNull(ls_po_addr_1);
				ls_po_addr_2 = BusinessDirectorySql.EmptyIfNull(ls_po_addr_2);
				ls_po_suburb = BusinessDirectorySql.EmptyIfNull(ls_po_suburb);
				ls_po_pcode = BusinessDirectorySql.EmptyIfNull(ls_po_pcode);
				ls_web_url = BusinessDirectorySql.EmptyIfNull(ls_web_url);
				ls_service_desc = BusinessDirectorySql.EmptyIfNull(ls_service_desc);
				ls_company_desc = BusinessDirectorySql.EmptyIfNull(ls_company_desc);
				ls_category_1 = BusinessDirectorySql.EmptyIfNull(ls_category_1);
				ls_category_2 = BusinessDirectorySql.EmptyIfNull(ls_category_2);
				ls_category_3 = BusinessDirectorySql.EmptyIfNull(ls_category_3);
				ls_category_4 = BusinessDirectorySql.EmptyIfNull(ls_category_4);
				ls_pay_cash = BusinessDirectorySql.EmptyIfNull(ls_pay_cash);
				ls_pay_cheque = BusinessDirectorySql.EmptyIfNull(ls_pay_cheque);
				ls_pay_eftpos = BusinessDirectorySql.EmptyIfNull(ls_pay_eftpos);
				ls_pay_visa = BusinessDirectorySql.EmptyIfNull(ls_pay_visa);
				ls_pay_master = BusinessDirectorySql.EmptyIfNull(ls_pay_master);
				ls_pay_amex = BusinessDirectorySql.EmptyIfNull(ls_pay_amex);
				ls_pay_bpay = BusinessDirectorySql.EmptyIfNull(ls_pay_bpay);
				ls_pay_ppal = BusinessDirectorySql.EmptyIfNull(ls_pay_ppal);
				ls_status_ind = BusinessDirectorySql.EmptyIfNull(ls_status_ind);
				ls_user_id = BusinessDirectorySql.EmptyIfNull(ls_user_id);
				ls_password = BusinessDirectorySql.EmptyIfNull(ls_password);
				ls_ebulletin_ind = BusinessDirectorySql.EmptyIfNull(ls_ebulletin_ind);
				ls_search_string = BusinessDirectorySql.EmptyIfNull(ls_search_string);
				ls_email_address = BusinessDirectorySql.EmptyIfNull(ls_email_address);
				ls_company_name = BusinessDirectorySql.EmptyIfNull(ls_company_name);
				ls_telephone = BusinessDirectorySql.EmptyIfNull(ls_telephone);
				ls_surname = BusinessDirectorySql.EmptyIfNull(ls_surname);
				ls_given_names = BusinessDirectorySql.EmptyIfNull(ls_given_names);
				ls_mobile_no = BusinessDirectorySql.EmptyIfNull(ls_mobile_no);
				// These values come from the main table. Most of them may be overwritten by the
				// pending row below.
				lds_details.name_id = ll_name_id;
				lds_details.po_addr_1 = ls_po_addr_1;
				lds_details.po_addr_2 = ls_po_addr_2;
				lds_details.po_suburb = ls_po_suburb;
				lds_details.po_pcode = ls_po_pcode;
				lds_details.category_1 = ls_category_1;
				lds_details.category_2 = ls_category_2;
				lds_details.category_3 = ls_category_3;
				lds_details.category_4 = ls_category_4;
				lds_details.web_url = ls_web_url;
				lds_details.service_desc = ls_service_desc;
				lds_details.company_desc = ls_company_desc;
				lds_details.ebulletin_ind = ls_ebulletin_ind;
				lds_details.user_id = ls_user_id;
				lds_details.password = ls_password;
				lds_details.status_ind = ls_status_ind;
				lds_details.search_string = ls_search_string;
				lds_details.pay_cash = ls_pay_cash;
				lds_details.pay_cheque = ls_pay_cheque;
				lds_details.pay_eftpos = ls_pay_eftpos;
				lds_details.pay_visa = ls_pay_visa;
				lds_details.pay_master = ls_pay_master;
				lds_details.pay_amex = ls_pay_amex;
				lds_details.pay_bpay = ls_pay_bpay;
				lds_details.pay_ppal = ls_pay_ppal;
				lds_details.email_address = ls_email_address;
				lds_details.company_name = ls_company_name;
				lds_details.telephone = ls_telephone;
				// The logo starts empty, so it stays "" when there is no blob or the conversion
				// does not return 1.
				lds_details.business_logo = new PBString("");
				// The old_* fields keep the main-table company name, email and telephone. The
				// pending branch never touches them, so they still hold these values when a
				// pending row overrides the current ones.
				lds_details.old_company_name = ls_company_name;
				lds_details.old_email_address = ls_email_address;
				lds_details.old_telephone = ls_telephone;
				lds_details.surname = ls_surname;
				lds_details.given_names = ls_given_names;
				lds_details.mobile_no = ls_mobile_no;
				// The blob is set to null before the select. The IsNull test that follows then
				// shows whether the select produced a logo.
				lblob_blob.SetNull();
				ls_result = new PBString("");
				// SelectBlob returns the filled value from its own array, so the result must be
				// assigned back. The blob passed in is only the starting slot.
				lblob_blob = BusinessDirectorySql.SelectBlob("selectblob business_logo     from sr_bus_dir_dets    WHERE name_id = ", ll_name_id, lblob_blob);
				if( !(bool)PBSystemFunctions.IsNull((PBAny)lblob_blob) )
				{
					// The converter is called in the "E" mode, with ls_result and the blob passed
					// by reference. Only a return value of 1 is taken as success, and only then
					// does ls_result become the logo.
					ll_base64_result = c__f_rs_base64_converter.f_rs_base64_converter(new PBString("E"), ref ls_result, ref lblob_blob, ref ls_data);
					if( (bool)(ll_base64_result == (PBLong)new PBInt(1)) )
					{
						lds_details.business_logo = ls_result;
					}
				}
				
				// The pending select has 29 columns and no name columns. surname, given_names and
				// mobile_no therefore always keep the values from the main read.
				IPBValue[] lv_pending = new IPBValue[]
				{
					BusinessDirectorySql.AsValue(ll_name_id),
					BusinessDirectorySql.AsValue(ls_po_addr_1),
					BusinessDirectorySql.AsValue(ls_po_addr_2),
					BusinessDirectorySql.AsValue(ls_po_suburb),
					BusinessDirectorySql.AsValue(ls_po_pcode),
					BusinessDirectorySql.AsValue(ls_web_url),
					BusinessDirectorySql.AsValue(ls_service_desc),
					BusinessDirectorySql.AsValue(ls_company_desc),
					BusinessDirectorySql.AsValue(ls_category_1),
					BusinessDirectorySql.AsValue(ls_category_2),
					BusinessDirectorySql.AsValue(ls_category_3),
					BusinessDirectorySql.AsValue(ls_category_4),
					BusinessDirectorySql.AsValue(ls_pay_cash),
					BusinessDirectorySql.AsValue(ls_pay_cheque),
					BusinessDirectorySql.AsValue(ls_pay_eftpos),
					BusinessDirectorySql.AsValue(ls_pay_visa),
					BusinessDirectorySql.AsValue(ls_pay_master),
					BusinessDirectorySql.AsValue(ls_pay_amex),
					BusinessDirectorySql.AsValue(ls_pay_bpay),
					BusinessDirectorySql.AsValue(ls_pay_ppal),
					BusinessDirectorySql.AsValue(ls_status_ind),
					BusinessDirectorySql.AsValue(ls_user_id),
					BusinessDirectorySql.AsValue(ls_password),
					BusinessDirectorySql.AsValue(ls_ebulletin_ind),
					BusinessDirectorySql.AsValue(ls_search_string),
					BusinessDirectorySql.AsValue(ls_heard_about),
					BusinessDirectorySql.AsValue(ls_company_name),
					BusinessDirectorySql.AsValue(ls_email_address),
					BusinessDirectorySql.AsValue(ls_telephone)
				};
				// The key is ll_name_id as read from the main row, not the name_id argument.
				// ColumnTypes(LongColumn, 29) makes index 0 a long and the other 28 strings.
				BusinessDirectorySql.SelectRow("select name_id,po_addr_1,po_addr_2,po_suburb,po_pcode,web_url,   service_desc,company_desc,category_1,category_2,category_3,category_4,   pay_cash,pay_cheque,pay_eftpos,pay_visa,pay_master,pay_amex,pay_bpay,pay_ppal,   status_ind,user_id,password,ebulletin_ind,search_string,heard_about,company_name,email_address,telephone     from sr_bus_dir_dets_pending    where name_id = ", ll_name_id, lv_pending, BusinessDirectorySql.ColumnTypes(BusinessDirectorySql.LongColumn, 29));
				ll_name_id = BusinessDirectorySql.LongAt(lv_pending, 0);
				ls_po_addr_1 = BusinessDirectorySql.StringAt(lv_pending, 1);
				ls_po_addr_2 = BusinessDirectorySql.StringAt(lv_pending, 2);
				ls_po_suburb = BusinessDirectorySql.StringAt(lv_pending, 3);
				ls_po_pcode = BusinessDirectorySql.StringAt(lv_pending, 4);
				ls_web_url = BusinessDirectorySql.StringAt(lv_pending, 5);
				ls_service_desc = BusinessDirectorySql.StringAt(lv_pending, 6);
				ls_company_desc = BusinessDirectorySql.StringAt(lv_pending, 7);
				ls_category_1 = BusinessDirectorySql.StringAt(lv_pending, 8);
				ls_category_2 = BusinessDirectorySql.StringAt(lv_pending, 9);
				ls_category_3 = BusinessDirectorySql.StringAt(lv_pending, 10);
				ls_category_4 = BusinessDirectorySql.StringAt(lv_pending, 11);
				ls_pay_cash = BusinessDirectorySql.StringAt(lv_pending, 12);
				ls_pay_cheque = BusinessDirectorySql.StringAt(lv_pending, 13);
				ls_pay_eftpos = BusinessDirectorySql.StringAt(lv_pending, 14);
				ls_pay_visa = BusinessDirectorySql.StringAt(lv_pending, 15);
				ls_pay_master = BusinessDirectorySql.StringAt(lv_pending, 16);
				ls_pay_amex = BusinessDirectorySql.StringAt(lv_pending, 17);
				ls_pay_bpay = BusinessDirectorySql.StringAt(lv_pending, 18);
				ls_pay_ppal = BusinessDirectorySql.StringAt(lv_pending, 19);
				ls_status_ind = BusinessDirectorySql.StringAt(lv_pending, 20);
				ls_user_id = BusinessDirectorySql.StringAt(lv_pending, 21);
				ls_password = BusinessDirectorySql.StringAt(lv_pending, 22);
				ls_ebulletin_ind = BusinessDirectorySql.StringAt(lv_pending, 23);
				ls_search_string = BusinessDirectorySql.StringAt(lv_pending, 24);
				ls_heard_about = BusinessDirectorySql.StringAt(lv_pending, 25);
				ls_company_name = BusinessDirectorySql.StringAt(lv_pending, 26);
				ls_email_address = BusinessDirectorySql.StringAt(lv_pending, 27);
				ls_telephone = BusinessDirectorySql.StringAt(lv_pending, 28);
				
				// Only when a pending row is found (SQLCode 0) do its values replace those in the
				// result. A select that finds no row also gives a nonzero code, so the main-table
				// values then stay as they are.
				if( BusinessDirectorySql.SqlSucceeded() )
				{
					ls_po_addr_1 = BusinessDirectorySql.EmptyIfNull(ls_po_addr_1);
					ls_po_addr_2 = BusinessDirectorySql.EmptyIfNull(ls_po_addr_2);
					ls_po_suburb = BusinessDirectorySql.EmptyIfNull(ls_po_suburb);
					ls_po_pcode = BusinessDirectorySql.EmptyIfNull(ls_po_pcode);
					ls_web_url = BusinessDirectorySql.EmptyIfNull(ls_web_url);
					ls_service_desc = BusinessDirectorySql.EmptyIfNull(ls_service_desc);
					ls_company_desc = BusinessDirectorySql.EmptyIfNull(ls_company_desc);
					ls_category_1 = BusinessDirectorySql.EmptyIfNull(ls_category_1);
					ls_category_2 = BusinessDirectorySql.EmptyIfNull(ls_category_2);
					ls_category_3 = BusinessDirectorySql.EmptyIfNull(ls_category_3);
					ls_category_4 = BusinessDirectorySql.EmptyIfNull(ls_category_4);
					ls_pay_cash = BusinessDirectorySql.EmptyIfNull(ls_pay_cash);
					ls_pay_cheque = BusinessDirectorySql.EmptyIfNull(ls_pay_cheque);
					ls_pay_eftpos = BusinessDirectorySql.EmptyIfNull(ls_pay_eftpos);
					ls_pay_visa = BusinessDirectorySql.EmptyIfNull(ls_pay_visa);
					ls_pay_master = BusinessDirectorySql.EmptyIfNull(ls_pay_master);
					ls_pay_amex = BusinessDirectorySql.EmptyIfNull(ls_pay_amex);
					ls_pay_bpay = BusinessDirectorySql.EmptyIfNull(ls_pay_bpay);
					ls_pay_ppal = BusinessDirectorySql.EmptyIfNull(ls_pay_ppal);
					ls_status_ind = BusinessDirectorySql.EmptyIfNull(ls_status_ind);
					ls_user_id = BusinessDirectorySql.EmptyIfNull(ls_user_id);
					ls_password = BusinessDirectorySql.EmptyIfNull(ls_password);
					ls_ebulletin_ind = BusinessDirectorySql.EmptyIfNull(ls_ebulletin_ind);
					ls_search_string = BusinessDirectorySql.EmptyIfNull(ls_search_string);
					ls_company_name = BusinessDirectorySql.EmptyIfNull(ls_company_name);
					ls_email_address = BusinessDirectorySql.EmptyIfNull(ls_email_address);
					ls_telephone = BusinessDirectorySql.EmptyIfNull(ls_telephone);
					lds_details.name_id = ll_name_id;
					lds_details.po_addr_1 = ls_po_addr_1;
					lds_details.po_addr_2 = ls_po_addr_2;
					lds_details.po_suburb = ls_po_suburb;
					lds_details.po_pcode = ls_po_pcode;
					lds_details.category_1 = ls_category_1;
					lds_details.category_2 = ls_category_2;
					lds_details.category_3 = ls_category_3;
					lds_details.category_4 = ls_category_4;
					lds_details.web_url = ls_web_url;
					lds_details.service_desc = ls_service_desc;
					lds_details.company_desc = ls_company_desc;
					lds_details.ebulletin_ind = ls_ebulletin_ind;
					lds_details.user_id = ls_user_id;
					lds_details.password = ls_password;
					lds_details.status_ind = ls_status_ind;
					lds_details.search_string = ls_search_string;
					lds_details.pay_cash = ls_pay_cash;
					lds_details.pay_cheque = ls_pay_cheque;
					lds_details.pay_eftpos = ls_pay_eftpos;
					lds_details.pay_visa = ls_pay_visa;
					lds_details.pay_master = ls_pay_master;
					lds_details.pay_amex = ls_pay_amex;
					lds_details.pay_bpay = ls_pay_bpay;
					lds_details.pay_ppal = ls_pay_ppal;
					lds_details.email_address = ls_email_address;
					lds_details.company_name = ls_company_name;
					lds_details.telephone = ls_telephone;
					// The logo is cleared again here. When a pending row exists but has no logo,
					// the result has an empty logo, not the main table's logo.
					lds_details.business_logo = new PBString("");
					lblob_blob.SetNull();
					ls_result = new PBString("");
					lblob_blob = BusinessDirectorySql.SelectBlob("selectblob business_logo     from sr_bus_dir_dets_pending    WHERE name_id = ", ll_name_id, lblob_blob);
					if( !(bool)PBSystemFunctions.IsNull((PBAny)lblob_blob) )
					{
						ll_base64_result = c__f_rs_base64_converter.f_rs_base64_converter(new PBString("E"), ref ls_result, ref lblob_blob, ref ls_data);
						if( (bool)(ll_base64_result == (PBLong)new PBInt(1)) )
						{
							lds_details.business_logo = ls_result;
						}
					}
				}
				
				// The category lookups use the final codes, which are the pending ones when a
				// pending row exists. An empty code skips its lookup, and a failed lookup leaves
				// the matching cat_n_string unset.
				if( (bool)(lds_details.category_1 != new PBString("")) )
				{
					// The three level buffers are passed by reference and reused across all four
					// lookups. Each call overwrites whatever the previous one left in them.
					if( BusinessDirectorySql.LookupCategory(lds_details.category_1, ref ls_cat_1_string, ref ls_cat_2_string, ref ls_cat_3_string, out ls_cat_name) )
					{
						lds_details.cat_1_string = ls_cat_name;
					}
				}
				if( (bool)(lds_details.category_2 != new PBString("")) )
				{
					if( BusinessDirectorySql.LookupCategory(lds_details.category_2, ref ls_cat_1_string, ref ls_cat_2_string, ref ls_cat_3_string, out ls_cat_name) )
					{
						lds_details.cat_2_string = ls_cat_name;
					}
				}
				if( (bool)(lds_details.category_3 != new PBString("")) )
				{
					if( BusinessDirectorySql.LookupCategory(lds_details.category_3, ref ls_cat_1_string, ref ls_cat_2_string, ref ls_cat_3_string, out ls_cat_name) )
					{
						lds_details.cat_3_string = ls_cat_name;
					}
				}
				if( (bool)(lds_details.category_4 != new PBString("")) )
				{
					if( BusinessDirectorySql.LookupCategory(lds_details.category_4, ref ls_cat_1_string, ref ls_cat_2_string, ref ls_cat_3_string, out ls_cat_name) )
					{
						lds_details.cat_4_string = ls_cat_name;
					}
				}
				// Status 0 and an empty message are set only once the whole success path has run.
				lds_details.ws_status = (PBLong)new PBInt(0);
				lds_details.ws_message = new PBString("");
			}
			else
			{
				// Reached when the main select fails or the portal link check fails. The result
				// then holds only this message and status -1.
				lds_details.ws_message = new PBString("Invalid NameID supplied!");
				lds_details.ws_status = (PBLong)new PBInt(-1);
			}
		}
		
		// Pos returns 0 when "database" does not appear in the login message. In that case
		// PBSQL.Stop is called on the current session with sqlca, whichever branch ran above.
		ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
		if( (bool)(ll_pos == (PBLong)new PBInt(0)) )
		{
			PBSQL.Stop(BusinessDirectorySql.Session(), c__traveller.GetCurrentApplication().sqlca);
		}
		// The same object is returned on every path. Callers must read ws_status to tell success
		// from failure.
		return lds_details;
		
	}


	#endregion
}

/// <summary>
/// Helpers that hide the PBSQL call details. Each select sends one key value and gets back an array
/// of output values, and every call reports its outcome through the application's shared sqlca.
/// </summary>
internal static class BusinessDirectorySql
{
	/// <summary>
	/// ServiceFunction feeds the PBFunction attribute on the service method. LongColumn and
	/// StringColumn are the two column types the selects ask for.
	/// </summary>
	internal const PBFunctionType ServiceFunction = PBFunctionType.Function;
	internal const PBDataType LongColumn = PBDataType.Long;
	internal const PBDataType StringColumn = PBDataType.String;

	/// <summary>
	/// This is a plain cast, so a value that does not implement IPBValue throws
	/// InvalidCastException, as C# casts do.
	/// </summary>
	internal static IPBValue AsValue(object value)
	{
		return (IPBValue)value;
	}

	/// <summary>
	/// Reads a select output back by position. The caller must know the column type at that index,
	/// or the cast throws.
	/// </summary>
	internal static PBString StringAt(IPBValue[] values, int index)
	{
		return (PBString)(object)values[index];
	}

	internal static PBLong LongAt(IPBValue[] values, int index)
	{
		return (PBLong)(object)values[index];
	}

	/// <summary>
	/// Turns a database null into "" and returns any other value unchanged. For example, a null
	/// po_addr_2 becomes "" while "Unit 4" stays "Unit 4".
	/// </summary>
	internal static PBString EmptyIfNull(PBString value)
	{
		if( (bool)PBSystemFunctions.IsNull((PBAny)value) )
		{
			return new PBString("");
		}
		return value;
	}

	/// <summary>
	/// SQLCode 0 is the only success. A select that finds no row gives a nonzero code and so counts
	/// as failure here as well. The call must come straight after the select it checks, because
	/// sqlca is shared.
	/// </summary>
	internal static bool SqlSucceeded()
	{
		return (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0));
	}

	// The first column gets the given type, all others are strings.
	internal static PBDataType[] ColumnTypes(PBDataType first, int count)
	{
		// Every slot first gets the string type, and then slot 0 is overwritten. For example,
		// count 3 with LongColumn gives Long, String, String. count must be at least 1, because
		// index 0 is written after the loop.
		PBDataType[] types = new PBDataType[count];
		for (int index = 0; index < count; index++)
		{
			types[index] = StringColumn;
		}
		types[0] = first;
		return types;
	}

	/// <summary>
	/// Returns the runtime handle of the current web session, which every PBSQL call below expects
	/// as its first argument.
	/// </summary>
	internal static IntPtr Session()
	{
		return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
	}

	private static DBStatement Statement(string sqlText, object key, int outputCount)
	{
		// The SQL text, which ends in "= ", is paired with a blank text segment and the key value.
		// The statement is then rebuilt with one output descriptor per column to fetch.
		DBStatement statement = new DBStatement(new string[] { sqlText, " " }, new IPBValue[] { AsValue(key) });
		DBOutputVarInfo[] outputs = new DBOutputVarInfo[outputCount];
		for (int index = 0; index < outputCount; index++)
		{
			outputs[index] = new DBOutputVarInfo(false);
		}
		return new DBStatement(statement, outputs);
	}

	/// <summary>
	/// The values array serves as both the output slots and the number of output columns, so its
	/// length must equal the number of selected columns and of entries in types.
	/// </summary>
	internal static void SelectRow(string sqlText, object key, IPBValue[] values, PBDataType[] types)
	{
		IntPtr session = Session();
		DBStatement statement = Statement(sqlText, key, values.Length);
		PBSQL.Select(session, statement, new IPBValue[] { AsValue(key) }, values, types, c__traveller.GetCurrentApplication().sqlca);
	}

	/// <summary>
	/// One output slot holds the blob. The select result is read back from that slot, not from the
	/// blob argument.
	/// </summary>
	internal static PBBlob SelectBlob(string sqlText, object key, PBBlob blob)
	{
		IPBValue[] values = new IPBValue[] { AsValue(blob) };
		IntPtr session = Session();
		DBStatement statement = Statement(sqlText, key, 1);
		PBSQL.SelectBlob(session, statement, new IPBValue[] { AsValue(key) }, values, c__traveller.GetCurrentApplication().sqlca);
		return (PBBlob)(object)values[0];
	}

	// Reads the three category levels; on success the deepest non-empty level, trimmed, is returned.
	internal static bool LookupCategory(PBString category_id, ref PBString ls_cat_1_string, ref PBString ls_cat_2_string, ref PBString ls_cat_3_string, out PBString ls_cat_name)
	{
		// The caller's buffers are wrapped as the three output slots. Their old contents do not
		// matter, because the select results replace them.
		IPBValue[] lv_cats = new IPBValue[]
		{
			AsValue(ls_cat_1_string),
			AsValue(ls_cat_2_string),
			AsValue(ls_cat_3_string)
		};
		SelectRow("select category_1,category_2,category_3     from sr_bus_dir_cats    where category_id = ", category_id, lv_cats, ColumnTypes(StringColumn, 3));
		ls_cat_1_string = StringAt(lv_cats, 0);
		ls_cat_2_string = StringAt(lv_cats, 1);
		ls_cat_3_string = StringAt(lv_cats, 2);
		// ls_cat_name is set before the failure check, because an out parameter must be assigned
		// on every path, including the early return false.
		ls_cat_name = PBString.DefaultValue;
		if( !SqlSucceeded() )
		{
			return false;
		}
		ls_cat_1_string = EmptyIfNull(ls_cat_1_string);
		ls_cat_2_string = EmptyIfNull(ls_cat_2_string);
		ls_cat_3_string = EmptyIfNull(ls_cat_3_string);
		// The level is chosen before trimming. A level that holds only spaces is still picked and
		// then trims to "". For example, levels "Trades", "Plumbing" and "" give "Plumbing", while
		// levels "A", "", "" give "A".
		if( (bool)(ls_cat_3_string != new PBString("")) )
		{
			ls_cat_name = PBSystemFunctions.Trim(ls_cat_3_string);
		}
		else if( (bool)(ls_cat_2_string != new PBString("")) )
		{
			ls_cat_name = PBSystemFunctions.Trim(ls_cat_2_string);
		}
		else
		{
			ls_cat_name = PBSystemFunctions.Trim(ls_cat_1_string);
		}
		return true;
	}
}
