/*
 * Builds one community directory record, with its lookup names, categories, keywords, languages
 * and extra contacts, for the key passed in, and returns it as a c__com_directory_details object.
 * One select reads the main row from sr_cd_list_det through the application's sqlca transaction.
 * Only if that select sets SQLCode to 0 does the code run the four code and locality lookups, turn
 * the four indicator flags into text, and walk the category, language and contact cursors.
 * Keywords are read per category through a second transaction, keyword_trans, which copies sqlca's
 * connection settings and is started at entry and stopped just before the return. If the main
 * select fails, the object carries only ws_status -1 and the SQL error text.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_community_directory : PBNonVisualObject
{
	/// <summary>
	/// Every query takes cd_guid as the value of cd_ldet_guid, so one call gathers everything tied
	/// to one listing. The returned object is created on every path, so callers get an object and
	/// not null; they must check ws_status and ws_message to tell a failure from a result.
	/// </summary>
	[PBFunction("uo_get_com_directory_details", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__com_directory_details uo_get_com_directory_details(PBString cd_guid)
	{
		// Decimal with two places that receives the service_amt column.
		PBDecimal service_amt = new PBDecimal(0, 2);
		PBLong row_count = PBLong.DefaultValue, keyword_count = PBLong.DefaultValue;
		// Locals that take the main row's columns, one per selected column, plus the names that
		// the category and language cursors fetch.
		PBString organise_name = PBString.DefaultValue, service_name = PBString.DefaultValue, organise_type = PBString.DefaultValue, audience_type = PBString.DefaultValue, list_desc = PBString.DefaultValue, hrs_of_op = PBString.DefaultValue, loc_addr_txt = PBString.DefaultValue, loc_loc_code = PBString.DefaultValue, po_addr_ind = PBString.DefaultValue, po_addr_txt = PBString.DefaultValue, meet_addr_ind = PBString.DefaultValue, meet_addr_txt = PBString.DefaultValue, cd_status = PBString.DefaultValue, finalised_ind = PBString.DefaultValue, website_txt = PBString.DefaultValue, facebook_txt = PBString.DefaultValue, twitter_txt = PBString.DefaultValue, portal_id = PBString.DefaultValue, contact_name = PBString.DefaultValue, position_txt = PBString.DefaultValue, email_addr = PBString.DefaultValue, phone_no = PBString.DefaultValue, mobile_no = PBString.DefaultValue, fax_no = PBString.DefaultValue, service_area = PBString.DefaultValue, free_ind = PBString.DefaultValue, service_cost_desc = PBString.DefaultValue, referral_desc = PBString.DefaultValue, eligibility_desc = PBString.DefaultValue, waiting_list_ind = PBString.DefaultValue, volunteer_op_ind = PBString.DefaultValue, wchair_acc_ind = PBString.DefaultValue, pub_tran_acc_ind = PBString.DefaultValue, affiliate_txt = PBString.DefaultValue, agm_desc = PBString.DefaultValue, more_info_desc = PBString.DefaultValue, comment_txt = PBString.DefaultValue, error_text = PBString.DefaultValue, category_name = PBString.DefaultValue, language_name = PBString.DefaultValue;
		PBUnboundedStringArray languages = new PBUnboundedStringArray();
		// Fetch targets for the keyword and contact cursors, the looked-up description names, and
		// the Yes/No/NA texts built from the indicator flags.
		PBString keyword = PBString.DefaultValue, add_contact_name = PBString.DefaultValue, add_position_txt = PBString.DefaultValue, add_email_addr = PBString.DefaultValue, add_phone_no = PBString.DefaultValue, add_mobile_no = PBString.DefaultValue, add_private_ind = PBString.DefaultValue, involvement = PBString.DefaultValue, org_type_name = PBString.DefaultValue, audience_name = PBString.DefaultValue, locality_name = PBString.DefaultValue, serv_area_name = PBString.DefaultValue, wchair_txt = PBString.DefaultValue, waiting_list_txt = PBString.DefaultValue, pub_trans_txt = PBString.DefaultValue, volunteer_txt = PBString.DefaultValue, category_code = PBString.DefaultValue, language_code = PBString.DefaultValue;
		PBUnboundedStringArray language_codes = new PBUnboundedStringArray();
		PBString keyword_code = PBString.DefaultValue;
		
		// Result object, created through the current session; both branches fill it in.
		c__com_directory_details details = (c__com_directory_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__com_directory_details));
		// Collects the additional contacts before they are copied into details as one array.
		PBUnboundedArray contacts = new PBUnboundedArray(typeof(c__com_directory_contacts));
		PBTransaction keyword_trans = null;
		DBCursor category_cursor = null, keyword_cursor = null, language_cursor = null, contact_cursor = null;
		
		// A second transaction is needed because the keyword cursor stays open while the category
		// cursor on sqlca is still fetching. The inner loop reads keyword_trans.SQLCode and the
		// outer loop reads sqlca.SQLCode, so the inner loop's final failing fetch cannot end the
		// outer loop.
		keyword_trans = (PBTransaction) this.CreateInstance(typeof(PBTransaction));
		keyword_trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		keyword_trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		keyword_trans.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
		keyword_trans.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
		keyword_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		// Connects keyword_trans with the settings copied just above; the PBSQL.Stop at the end of
		// the method is its matching call.
		PBSQL.Start(PBSession.CurrentSession.rtthis, keyword_trans, c__traveller.GetCurrentApplication().FreeDBLibraries);
		
		// Output slots for the main select. Their order must match the column list and the
		// PBDataType array position by position: slot 26 is service_amt and slot 38 is
		// involvement, 39 slots in all.
		IPBValue[] detail_values = new IPBValue[] {
			organise_name, service_name, organise_type, audience_type, list_desc, hrs_of_op, loc_addr_txt, loc_loc_code, po_addr_ind, po_addr_txt, meet_addr_ind, meet_addr_txt, cd_status, finalised_ind, website_txt, facebook_txt, twitter_txt, portal_id, contact_name, position_txt, email_addr, phone_no, mobile_no, fax_no, service_area, free_ind, service_amt, service_cost_desc, referral_desc, eligibility_desc, waiting_list_ind, volunteer_op_ind, wchair_acc_ind, pub_tran_acc_ind, affiliate_txt, agm_desc, more_info_desc, comment_txt, involvement};
		// cd_guid goes between the two text fragments as the value of cd_ldet_guid. The fetched
		// values come back through detail_values on sqlca, so SQLCode on sqlca shows whether a row
		// was found.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
			"select organise_name,   service_name,   organise_type,   audience_type,   list_desc,   hrs_of_op,   loc_addr_txt,   loc_loc_code,   po_addr_ind,   po_addr_txt,   meet_addr_ind,   meet_addr_txt,   cd_status,   finalised_ind,   website_txt,   facebook_txt,   twitter_txt,   portal_id,   contact_name,   position_txt,   email_addr,   phone_no,   mobile_no,   fax_no,   service_area,   free_ind,   service_amt,   service_cost_desc,   referral_desc,   eligibility_desc,   waiting_list_ind,   volunteer_op_ind,   wchair_acc_ind,   pub_tran_acc_ind,   affiliate_txt,   agm_desc,   more_info_desc,   comment_txt,   involvement     from sr_cd_list_det    where cd_ldet_guid = ", " "}, new IPBValue[] {
			cd_guid}), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
			new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
			new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
			new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {
			cd_guid}, detail_values, new PBDataType[] {
			PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		// Each local is reassigned from its slot, because the select returns its results through
		// the array and not through the original locals.
		organise_name = ((PBString) detail_values[0]);
		service_name = ((PBString) detail_values[1]);
		organise_type = ((PBString) detail_values[2]);
		audience_type = ((PBString) detail_values[3]);
		list_desc = ((PBString) detail_values[4]);
		hrs_of_op = ((PBString) detail_values[5]);
		loc_addr_txt = ((PBString) detail_values[6]);
		loc_loc_code = ((PBString) detail_values[7]);
		po_addr_ind = ((PBString) detail_values[8]);
		po_addr_txt = ((PBString) detail_values[9]);
		meet_addr_ind = ((PBString) detail_values[10]);
		meet_addr_txt = ((PBString) detail_values[11]);
		cd_status = ((PBString) detail_values[12]);
		finalised_ind = ((PBString) detail_values[13]);
		website_txt = ((PBString) detail_values[14]);
		facebook_txt = ((PBString) detail_values[15]);
		twitter_txt = ((PBString) detail_values[16]);
		portal_id = ((PBString) detail_values[17]);
		contact_name = ((PBString) detail_values[18]);
		position_txt = ((PBString) detail_values[19]);
		email_addr = ((PBString) detail_values[20]);
		phone_no = ((PBString) detail_values[21]);
		mobile_no = ((PBString) detail_values[22]);
		fax_no = ((PBString) detail_values[23]);
		service_area = ((PBString) detail_values[24]);
		free_ind = ((PBString) detail_values[25]);
		// The only non-string slot; it is cast to PBDecimal to match service_amt's declared type.
		service_amt = ((PBDecimal) detail_values[26]);
		service_cost_desc = ((PBString) detail_values[27]);
		referral_desc = ((PBString) detail_values[28]);
		eligibility_desc = ((PBString) detail_values[29]);
		waiting_list_ind = ((PBString) detail_values[30]);
		volunteer_op_ind = ((PBString) detail_values[31]);
		wchair_acc_ind = ((PBString) detail_values[32]);
		pub_tran_acc_ind = ((PBString) detail_values[33]);
		affiliate_txt = ((PBString) detail_values[34]);
		agm_desc = ((PBString) detail_values[35]);
		more_info_desc = ((PBString) detail_values[36]);
		comment_txt = ((PBString) detail_values[37]);
		involvement = ((PBString) detail_values[38]);
		// Any SQLCode other than 0 skips all the dependent reads and takes the error branch, so
		// details are never partly filled from a failed main select.
		if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
		{
			// Some target names differ from their columns: organise_name goes to
			// organisation_name, loc_loc_code to locality_code, service_cost_desc to service_cost
			// and pub_tran_acc_ind to pub_trans_acc_ind.
			details.organisation_name = organise_name;
			details.service_name = service_name;
			details.audience_type = audience_type;
			details.organise_type = organise_type;
			details.list_desc = list_desc;
			details.hrs_of_op = hrs_of_op;
			details.loc_addr_txt = loc_addr_txt;
			details.locality_code = loc_loc_code;
			details.po_addr_ind = po_addr_ind;
			details.po_addr_txt = po_addr_txt;
			details.meet_addr_ind = meet_addr_ind;
			details.meet_addr_txt = meet_addr_txt;
			details.website_txt = website_txt;
			details.facebook_txt = facebook_txt;
			details.twitter_txt = twitter_txt;
			details.contact_name = contact_name;
			details.position_txt = position_txt;
			details.email_addr = email_addr;
			details.phone_no = phone_no;
			details.mobile_no = mobile_no;
			details.fax_no = fax_no;
			details.service_area = service_area;
			details.free_ind = free_ind;
			// Copies the value into the decimal the details object already holds, rather than
			// replacing that object with the local.
			details.service_amt.AssignFrom(service_amt);
			details.service_cost = service_cost_desc;
			details.referral_desc = referral_desc;
			details.eligibility_desc = eligibility_desc;
			details.waiting_list_ind = waiting_list_ind;
			details.volunteer_op_ind = volunteer_op_ind;
			details.wchair_acc_ind = wchair_acc_ind;
			details.pub_trans_acc_ind = pub_tran_acc_ind;
			details.affiliate_txt = affiliate_txt;
			details.agm_desc = agm_desc;
			details.more_info_desc = more_info_desc;
			details.comment_txt = comment_txt;
			details.cd_status = cd_status;
			details.finalised_ind = finalised_ind;
			details.involvement = involvement;
			// Echoes the requested key back on the result.
			details.com_dir_guid = cd_guid;
			// Turns the organisation type code into its description from sr_common_codes, filtered
			// by the code_type literal in the query text. SQLCode is not checked here, and the
			// value is assigned whatever the result.
			IPBValue[] org_type_values = new IPBValue[] {
				org_type_name};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '57' "}, new IPBValue[] {
				organise_type}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false)}), new IPBValue[] {
				organise_type}, org_type_values, new PBDataType[] {
				PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			org_type_name = ((PBString) org_type_values[0]);
			details.org_type_name = org_type_name;
			// Same lookup as above for the audience type, with a different code_type literal.
			IPBValue[] audience_values = new IPBValue[] {
				audience_name};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '56' "}, new IPBValue[] {
				audience_type}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false)}), new IPBValue[] {
				audience_type}, audience_values, new PBDataType[] {
				PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			audience_name = ((PBString) audience_values[0]);
			details.audience_name = audience_name;
			// Locality name for the listing's location code.
			IPBValue[] locality_values = new IPBValue[] {
				locality_name};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				"select locality_name     from sr_locality    where locality_code = ", " "}, new IPBValue[] {
				loc_loc_code}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false)}), new IPBValue[] {
				loc_loc_code}, locality_values, new PBDataType[] {
				PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			locality_name = ((PBString) locality_values[0]);
			details.locality_name = locality_name;
			// Reads the same sr_locality table, but keyed by service_area, so the service area is
			// stored as a locality code.
			IPBValue[] serv_area_values = new IPBValue[] {
				serv_area_name};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				"select locality_name     from sr_locality    where locality_code = ", " "}, new IPBValue[] {
				service_area}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false)}), new IPBValue[] {
				service_area}, serv_area_values, new PBDataType[] {
				PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			serv_area_name = ((PBString) serv_area_values[0]);
			details.serv_area_name = serv_area_name;
			// Maps the flag to display text: N gives No, Y gives Yes, X gives NA. Any other value,
			// null included, leaves wchair_txt at its default. The three blocks below follow the
			// same rule for their own flags.
			if ((bool) (wchair_acc_ind == new PBString("N")))
			{
				wchair_txt = new PBString("No");
			}
			else
			{
				if ((bool) (wchair_acc_ind == new PBString("Y")))
				{
					wchair_txt = new PBString("Yes");
				}
				else
				{
					if ((bool) (wchair_acc_ind == new PBString("X")))
					{
						wchair_txt = new PBString("NA");
					}
				}
			}
			details.wchair_txt = wchair_txt;
			// Waiting list flag to text, same N/Y/X rule.
			if ((bool) (waiting_list_ind == new PBString("N")))
			{
				waiting_list_txt = new PBString("No");
			}
			else
			{
				if ((bool) (waiting_list_ind == new PBString("Y")))
				{
					waiting_list_txt = new PBString("Yes");
				}
				else
				{
					if ((bool) (waiting_list_ind == new PBString("X")))
					{
						waiting_list_txt = new PBString("NA");
					}
				}
			}
			details.waiting_list_txt = waiting_list_txt;
			// Public transport flag to text, same N/Y/X rule.
			if ((bool) (pub_tran_acc_ind == new PBString("N")))
			{
				pub_trans_txt = new PBString("No");
			}
			else
			{
				if ((bool) (pub_tran_acc_ind == new PBString("Y")))
				{
					pub_trans_txt = new PBString("Yes");
				}
				else
				{
					if ((bool) (pub_tran_acc_ind == new PBString("X")))
					{
						pub_trans_txt = new PBString("NA");
					}
				}
			}
			details.pub_trans_txt = pub_trans_txt;
			// Volunteer flag to text, same N/Y/X rule.
			if ((bool) (volunteer_op_ind == new PBString("N")))
			{
				volunteer_txt = new PBString("No");
			}
			else
			{
				if ((bool) (volunteer_op_ind == new PBString("Y")))
				{
					volunteer_txt = new PBString("Yes");
				}
				else
				{
					if ((bool) (volunteer_op_ind == new PBString("X")))
					{
						volunteer_txt = new PBString("NA");
					}
				}
			}
			details.volunteer_txt = volunteer_txt;
			// Categories for the listing, joined to sr_common_codes to get each code's
			// description. This cursor runs on sqlca.
			category_cursor = new DBCursor("__DBVARPrefix_c1", new string[] {
				"select code_desc,code_code    from sr_cd_category join sr_common_codes on sr_cd_category.category_code = sr_common_codes.code_code    where cd_ldet_guid = ", " "}, new IPBValue[] {
				cd_guid}, c__traveller.GetCurrentApplication().sqlca);
			if (category_cursor == null)
			{
				category_cursor = new DBCursor("__DBVARPrefix_c1", new string[] {
					"select code_desc,code_code    from sr_cd_category join sr_common_codes on sr_cd_category.category_code = sr_common_codes.code_code    where cd_ldet_guid = ", " "}, new IPBValue[] {
					cd_guid}, c__traveller.GetCurrentApplication().sqlca);
			}
			// The cursor must be opened before the first fetch in the loop below.
			PBSQL.Open(PBSession.CurrentSession.rtthis, category_cursor);
			// Fetch first, test afterwards: the fetch that finds no more rows leaves a non-zero
			// SQLCode, which skips the body and ends the loop. With no categories the loop runs
			// once and adds nothing.
			do
			{
				IPBValue[] category_values = new IPBValue[] {
					category_name,
					category_code};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, category_cursor, new DBStatement(new DBOutputVarInfo[] {
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
					PBDataType.String,
					PBDataType.String}, category_values);
				category_name = ((PBString) category_values[0]);
				category_code = ((PBString) category_values[1]);
				// Only a successful fetch adds an entry, so the final failed fetch never creates
				// an empty category.
				if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
				{
					// row_count is the 1-based index into cat_key_dets. Example: the first
					// category fetched moves it from 0 to 1 and fills entry 1 with its name and
					// code.
					row_count++;
					((c__com_directory_catkey_dets) ((PBArray) details.cat_key_dets)[details.cat_key_dets.Extend((int) row_count)]).category_name = category_name;
					((c__com_directory_catkey_dets) ((PBArray) details.cat_key_dets)[details.cat_key_dets.Extend((int) row_count)]).category_code = category_code;
					// Restarts the keyword index for each category, so every category's keyword
					// arrays start at 1.
					keyword_count = new PBLong(0);
					// Keywords for this listing, limited to the current category_code. The cursor
					// is built anew for each category so it takes the current code, and it runs on
					// keyword_trans.
					keyword_cursor = new DBCursor("__DBVARPrefix_c3", new string[] {
						"select keyword,sr_cd_keywords.cdkword_guid    from sr_cd_kword_det join sr_cd_keywords on sr_cd_kword_det.cdkword_guid = sr_cd_keywords.cdkword_guid    where cd_ldet_guid = ", " and sr_cd_keywords.category_code = ", " "}, new IPBValue[] {
						cd_guid, category_code}, keyword_trans);
					if (keyword_cursor == null)
					{
						keyword_cursor = new DBCursor("__DBVARPrefix_c3", new string[] {
							"select keyword,sr_cd_keywords.cdkword_guid    from sr_cd_kword_det join sr_cd_keywords on sr_cd_kword_det.cdkword_guid = sr_cd_keywords.cdkword_guid    where cd_ldet_guid = ", " and sr_cd_keywords.category_code = ", " "}, new IPBValue[] {
							cd_guid, category_code}, keyword_trans);
					}
					// Opened once per category and closed after its loop, so the next category can
					// open it again.
					PBSQL.Open(PBSession.CurrentSession.rtthis, keyword_cursor);
					// Same fetch-then-test pattern as the outer loop, here driven by
					// keyword_trans.SQLCode.
					do
					{
						IPBValue[] keyword_values = new IPBValue[] {
							keyword,
							keyword_code};
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, keyword_cursor, new DBStatement(new DBOutputVarInfo[] {
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
							PBDataType.String,
							PBDataType.String}, keyword_values);
						keyword = ((PBString) keyword_values[0]);
						keyword_code = ((PBString) keyword_values[1]);
						// Tested on keyword_trans, because this cursor's fetch sets that
						// transaction's SQLCode and not sqlca's.
						if ((bool) (keyword_trans.SQLCode == new PBLong(0)))
						{
							// keyword_name and keyword_code of the current category are filled in
							// parallel at the same index. Example: three keywords in category 2
							// fill indexes 1 to 3 of entry 2's two arrays.
							keyword_count++;
							((PBArray) ((c__com_directory_catkey_dets) ((PBArray) details.cat_key_dets)[details.cat_key_dets.Extend((int) row_count)]).keyword_name)[((c__com_directory_catkey_dets) ((PBArray) details.cat_key_dets)[details.cat_key_dets.Extend((int) row_count)]).keyword_name.Extend((int) keyword_count)] = keyword;
							((PBArray) ((c__com_directory_catkey_dets) ((PBArray) details.cat_key_dets)[details.cat_key_dets.Extend((int) row_count)]).keyword_code)[((c__com_directory_catkey_dets) ((PBArray) details.cat_key_dets)[details.cat_key_dets.Extend((int) row_count)]).keyword_code.Extend((int) keyword_count)] = keyword_code;
						}
					}
					while ((bool) (keyword_trans.SQLCode == new PBLong(0)));
					// Closing here comes before the next category fetch on sqlca.
					PBSQL.Close(PBSession.CurrentSession.rtthis, keyword_cursor);
				}
			}
			while ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)));
			// Closed once all categories have been read.
			PBSQL.Close(PBSession.CurrentSession.rtthis, category_cursor);
			// row_count is reused as the language index and must start again from 0.
			row_count = new PBLong(0);
			// Languages for the listing, with descriptions from sr_common_codes, on sqlca.
			language_cursor = new DBCursor("__DBVARPrefix_c2", new string[] {
				"select code_desc,code_code    from sr_cd_language join sr_common_codes on sr_cd_language.language_code = sr_common_codes.code_code    where cd_ldet_guid = ", " "}, new IPBValue[] {
				cd_guid}, c__traveller.GetCurrentApplication().sqlca);
			if (language_cursor == null)
			{
				language_cursor = new DBCursor("__DBVARPrefix_c2", new string[] {
					"select code_desc,code_code    from sr_cd_language join sr_common_codes on sr_cd_language.language_code = sr_common_codes.code_code    where cd_ldet_guid = ", " "}, new IPBValue[] {
					cd_guid}, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, language_cursor);
			// Same fetch-then-test loop, with no language rows it adds nothing.
			do
			{
				IPBValue[] language_values = new IPBValue[] {
					language_name,
					language_code};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, language_cursor, new DBStatement(new DBOutputVarInfo[] {
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
					PBDataType.String,
					PBDataType.String}, language_values);
				language_name = ((PBString) language_values[0]);
				language_code = ((PBString) language_values[1]);
				if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
				{
					// languages and language_codes grow together, so index n in one matches index
					// n in the other.
					row_count++;
					((PBArray) languages)[languages.Extend((int) row_count)] = language_name;
					((PBArray) language_codes)[language_codes.Extend((int) row_count)] = language_code;
				}
			}
			while ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)));
			PBSQL.Close(PBSession.CurrentSession.rtthis, language_cursor);
			// The locally built arrays are copied into the details object only after the loop has
			// finished.
			details.language.AssignFrom(languages);
			details.language_code.AssignFrom(language_codes);
			// Reset again so the contacts array starts at index 1.
			row_count = new PBLong(0);
			// Additional contacts for the listing from sr_cd_contacts, including each one's
			// private_ind flag; these are separate from the primary contact fields on the main
			// row.
			contact_cursor = new DBCursor("__DBVARPrefix_c4", new string[] {
				"select contact_name,position_txt,email_addr,phone_no,mobile_no,private_ind    from sr_cd_contacts    where cd_ldet_guid = ", " "}, new IPBValue[] {
				cd_guid}, c__traveller.GetCurrentApplication().sqlca);
			if (contact_cursor == null)
			{
				contact_cursor = new DBCursor("__DBVARPrefix_c4", new string[] {
					"select contact_name,position_txt,email_addr,phone_no,mobile_no,private_ind    from sr_cd_contacts    where cd_ldet_guid = ", " "}, new IPBValue[] {
					cd_guid}, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, contact_cursor);
			// Fetch-then-test again; the final fetch fails and ends the loop without adding a
			// contact.
			do
			{
				// Six output slots, in the same order as the select's six columns.
				IPBValue[] contact_values = new IPBValue[] {
					add_contact_name,
					add_position_txt,
					add_email_addr,
					add_phone_no,
					add_mobile_no,
					add_private_ind};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, contact_cursor, new DBStatement(new DBOutputVarInfo[] {
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
					PBDataType.String,
					PBDataType.String,
					PBDataType.String,
					PBDataType.String,
					PBDataType.String,
					PBDataType.String}, contact_values);
				add_contact_name = ((PBString) contact_values[0]);
				add_position_txt = ((PBString) contact_values[1]);
				add_email_addr = ((PBString) contact_values[2]);
				add_phone_no = ((PBString) contact_values[3]);
				add_mobile_no = ((PBString) contact_values[4]);
				add_private_ind = ((PBString) contact_values[5]);
				// Only a fetched row becomes a contact, and row_count gives its 1-based place in
				// contacts.
				if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
				{
					row_count++;
					((c__com_directory_contacts) ((PBArray) contacts)[contacts.Extend((int) row_count)]).contact_name = add_contact_name;
					((c__com_directory_contacts) ((PBArray) contacts)[contacts.Extend((int) row_count)]).position_txt = add_position_txt;
					((c__com_directory_contacts) ((PBArray) contacts)[contacts.Extend((int) row_count)]).email_addr = add_email_addr;
					((c__com_directory_contacts) ((PBArray) contacts)[contacts.Extend((int) row_count)]).phone_no = add_phone_no;
					((c__com_directory_contacts) ((PBArray) contacts)[contacts.Extend((int) row_count)]).mobile_no = add_mobile_no;
					((c__com_directory_contacts) ((PBArray) contacts)[contacts.Extend((int) row_count)]).private_ind = add_private_ind;
				}
			}
			while ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)));
			// Closes the contact cursor before the collected contacts are copied.
			PBSQL.Close(PBSession.CurrentSession.rtthis, contact_cursor);
			// Copies every collected contact at once; with no rows the array is empty.
			details.additional_contacts.AssignFrom(contacts);
		}
		else
		{
			// Error branch: the SQL error text from the main select becomes the message returned
			// to the caller.
			error_text = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			// ws_status is set only here, so a successful result keeps whatever default the
			// details object has.
			details.ws_status = new PBLong(-1);
			details.ws_message = error_text;
		}
		// Runs on both branches, so the second connection opened at the start is released before
		// the method returns.
		PBSQL.Stop(PBSession.CurrentSession.rtthis, keyword_trans);
		// Returns the filled object, or on failure the object carrying the status and message.
		return details;
	}
}
