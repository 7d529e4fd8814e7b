/*
 * Saves one community-directory listing from a web-service input, then optionally raises a request
 * for it. The input is copied into locals, and missing text is defaulted. The main row in
 * sr_cd_raw_det is overwritten. The child rows for languages, contacts, categories and keywords
 * are each replaced by a delete followed by fresh inserts. With autocommit off, every step ends in
 * its own commit or rollback, so a failure part-way leaves earlier steps saved. In SUBMIT mode a
 * readable summary is built from the saved values and code descriptions, and the request number
 * from uo_create_com_request is written back to the listing and returned.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_community_directory : PBNonVisualObject
{
	/// <summary>
	/// Returns a c__ws_result whose ws_message holds the new request number only when mode is
	/// "SUBMIT" and a positive number came back; in every other case the freshly created result is
	/// returned with nothing set on it. portal_user is written to the portal_id column, and name_id
	/// is passed only to uo_create_com_request.
	/// </summary>
	[PBFunction("uo_update_com_directory", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__ws_result uo_update_com_directory(c__com_directory_input a_input, PBString portal_user, PBLong name_id, PBString mode)
	{
		// ll_index drives every outer loop and ll_verified the inner keyword loop; ll_existing
		// keeps the row count from the first query and later decides whether sr_cd_list_det is
		// also moved to INPROGRESS.
		PBLong ll_index = new PBLong();
		PBLong ll_request = new PBLong();
		PBLong ll_existing = new PBLong();
		PBLong ll_verified = new PBLong();
		// Decimal with two places, starting at 0.00, so the service amount keeps cents when bound
		// to the update and when turned into text for the summary.
		PBDecimal ldc_service_amt = new PBDecimal(0.00m, 2);
		PBUnboundedStringArray lsa_keyword = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_category = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_language = new PBUnboundedStringArray();
		PBString ls_cd_guid = new PBString();
		PBString ls_organise_name = new PBString();
		PBString ls_service_name = new PBString();
		PBString ls_organise_type = new PBString();
		PBString ls_audience_type = new PBString();
		PBString ls_list_desc = new PBString();
		PBString ls_hrs_of_op = new PBString();
		PBString ls_loc_addr_txt = new PBString();
		PBString ls_locality_code = new PBString();
		PBString ls_po_addr_ind = new PBString();
		PBString ls_po_addr_txt = new PBString();
		PBString ls_meet_addr_ind = new PBString();
		PBString ls_meet_addr_txt = new PBString();
		PBString ls_website_txt = new PBString();
		PBString ls_facebook_txt = new PBString();
		PBString ls_twitter_txt = new PBString();
		PBString ls_contact_name = new PBString();
		PBString ls_position_txt = new PBString();
		PBString ls_email_addr = new PBString();
		PBString ls_phone_no = new PBString();
		PBString ls_mobile_no = new PBString();
		PBString ls_fax_no = new PBString();
		PBString ls_service_area = new PBString();
		PBString ls_free_ind = new PBString();
		PBString ls_service_cost = new PBString();
		PBString ls_referral_desc = new PBString();
		PBString ls_eligibility_desc = new PBString();
		PBString ls_waiting_list_ind = new PBString();
		PBString ls_volunteer_op_ind = new PBString();
		PBString ls_wchair_acc_ind = new PBString();
		PBString ls_pub_trans_acc_ind = new PBString();
		PBString ls_affiliate_txt = new PBString();
		PBString ls_agm_desc = new PBString();
		PBString ls_more_info_desc = new PBString();
		PBString ls_comment_txt = new PBString();
		PBString ls_cd_status = new PBString();
		PBString ls_finalised_ind = new PBString();
		PBString ls_cat_guid = new PBString();
		PBString ls_cd_category = new PBString();
		PBString ls_keyword_guid = new PBString();
		PBString ls_cd_keyword = new PBString();
		PBString ls_cd_language = new PBString();
		PBString ls_cont_guid = new PBString();
		PBString ls_contact_name2 = new PBString();
		PBString ls_position_txt2 = new PBString();
		PBString ls_email_addr2 = new PBString();
		PBString ls_phone_no2 = new PBString();
		PBString ls_mobile_no2 = new PBString();
		PBString ls_fax_no2 = new PBString();
		PBString ls_private_ind = new PBString();
		PBString ls_active_ind = new PBString();
		PBString ls_org_type = new PBString();
		PBString ls_aud_type = new PBString();
		PBString ls_loc_name = new PBString();
		PBString ls_loc_name2 = new PBString();
		PBString ls_body = new PBString();
		PBString ls_involvement = new PBString();
		// Unbounded arrays of structures filled from the input; an empty input array has an
		// UpperBound of 0, so its insert loop below is skipped entirely.
		PBUnboundedArray lda_additional_contacts = new PBUnboundedArray(typeof(c__com_directory_contacts));
		PBUnboundedArray lda_cat_key_dets = new PBUnboundedArray(typeof(c__com_directory_catkey_dets));
		// Both results are built through the current PowerBuilder session rather than with new,
		// matching how PB structures are created; lstr_output is the value finally returned and
		// lstr_response only receives the request call's reply.
		c__ws_result lstr_output = ((c__ws_result)((IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result)));
		c__ws_result lstr_response = ((c__ws_result)((IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result)));
		// Each input member is copied into a local so the defaults below can be applied without
		// changing a_input; the copied status and finalised flag are replaced further down, so the
		// caller's values for those never reach the database.
		ls_cd_guid = a_input.com_dir_guid;
		ls_organise_name = a_input.organisation_name;
		ls_service_name = a_input.service_name;
		ls_audience_type = a_input.audience_type;
		ls_organise_type = a_input.organise_type;
		ls_list_desc = a_input.list_desc;
		ls_hrs_of_op = a_input.hrs_of_op;
		ls_loc_addr_txt = a_input.loc_addr_txt;
		ls_locality_code = a_input.locality_code;
		ls_po_addr_ind = a_input.po_addr_ind;
		ls_po_addr_txt = a_input.po_addr_txt;
		ls_meet_addr_ind = a_input.meet_addr_ind;
		ls_meet_addr_txt = a_input.meet_addr_txt;
		ls_website_txt = a_input.website_txt;
		ls_facebook_txt = a_input.facebook_txt;
		ls_twitter_txt = a_input.twitter_txt;
		ls_contact_name = a_input.contact_name;
		ls_position_txt = a_input.position_txt;
		ls_email_addr = a_input.email_addr;
		ls_phone_no = a_input.phone_no;
		ls_mobile_no = a_input.mobile_no;
		ls_fax_no = a_input.fax_no;
		ls_service_area = a_input.service_area;
		ls_free_ind = a_input.free_ind;
		// AssignFrom copies the value into the existing two-place decimal instead of replacing the
		// object, keeping its declared scale.
		ldc_service_amt.AssignFrom(a_input.service_amt);
		ls_service_cost = a_input.service_cost;
		ls_referral_desc = a_input.referral_desc;
		ls_eligibility_desc = a_input.eligibility_desc;
		ls_waiting_list_ind = a_input.waiting_list_ind;
		ls_volunteer_op_ind = a_input.volunteer_op_ind;
		ls_wchair_acc_ind = a_input.wchair_acc_ind;
		ls_pub_trans_acc_ind = a_input.pub_trans_acc_ind;
		ls_affiliate_txt = a_input.affiliate_txt;
		ls_agm_desc = a_input.agm_desc;
		ls_more_info_desc = a_input.more_info_desc;
		ls_comment_txt = a_input.comment_txt;
		// The PB arrays are copied element by element with AssignFrom; only the language, contact
		// and category/keyword detail arrays are used by the SQL below.
		lsa_category.AssignFrom(a_input.category);
		lsa_language.AssignFrom(a_input.language);
		lda_additional_contacts.AssignFrom(a_input.additional_contacts);
		ls_cd_status = a_input.cd_status;
		ls_finalised_ind = a_input.finalised_ind;
		lsa_keyword.AssignFrom(a_input.keywords);
		ls_involvement = a_input.involvement;
		lda_cat_key_dets.AssignFrom(a_input.cat_key_dets);
		// Indicator defaults to "N" when the caller sent null or an empty string, so the column
		// always gets a definite flag; for example, "" becomes "N" here.
		if ((bool)(PBSystemFunctions.IsNull(ls_po_addr_ind) | (ls_po_addr_ind==new PBString(""))))
		{
			ls_po_addr_ind = new PBString("N");
		}
		// Same "N" default for the free-service indicator, applied before the generic null checks
		// so an empty value is also covered.
		if ((bool)(PBSystemFunctions.IsNull(ls_free_ind) | (ls_free_ind==new PBString(""))))
		{
			ls_free_ind = new PBString("N");
		}
		// From here each text field is turned from null into "", so that bound parameters and the
		// later string concatenation never see null; in PowerBuilder, concatenating a null makes
		// the whole summary body null.
		if ((bool)PBSystemFunctions.IsNull(ls_organise_name))
		{
			ls_organise_name = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_service_name))
		{
			ls_service_name = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_organise_type))
		{
			ls_organise_type = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_audience_type))
		{
			ls_audience_type = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_list_desc))
		{
			ls_list_desc = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_hrs_of_op))
		{
			ls_hrs_of_op = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_loc_addr_txt))
		{
			ls_loc_addr_txt = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_locality_code))
		{
			ls_locality_code = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_po_addr_ind))
		{
			ls_po_addr_ind = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_po_addr_txt))
		{
			ls_po_addr_txt = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_meet_addr_ind))
		{
			ls_meet_addr_ind = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_meet_addr_txt))
		{
			ls_meet_addr_txt = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_website_txt))
		{
			ls_website_txt = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_facebook_txt))
		{
			ls_facebook_txt = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_twitter_txt))
		{
			ls_twitter_txt = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_contact_name))
		{
			ls_contact_name = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_position_txt))
		{
			ls_position_txt = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_email_addr))
		{
			ls_email_addr = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_phone_no))
		{
			ls_phone_no = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_mobile_no))
		{
			ls_mobile_no = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_service_area))
		{
			ls_service_area = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_free_ind))
		{
			ls_free_ind = new PBString("");
		}
		// A null amount becomes 0, so the update stores zero and the summary prints a number
		// instead of a blank.
		if ((bool)PBSystemFunctions.IsNull(ldc_service_amt))
		{
			ldc_service_amt.AssignFrom(new PBDecimal(0));
		}
		if ((bool)PBSystemFunctions.IsNull(ls_service_cost))
		{
			ls_service_cost = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_referral_desc))
		{
			ls_referral_desc = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_eligibility_desc))
		{
			ls_eligibility_desc = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_waiting_list_ind))
		{
			ls_waiting_list_ind = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_volunteer_op_ind))
		{
			ls_volunteer_op_ind = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_wchair_acc_ind))
		{
			ls_wchair_acc_ind = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_pub_trans_acc_ind))
		{
			ls_pub_trans_acc_ind = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_affiliate_txt))
		{
			ls_affiliate_txt = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_agm_desc))
		{
			ls_agm_desc = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_more_info_desc))
		{
			ls_more_info_desc = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_comment_txt))
		{
			ls_comment_txt = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_involvement))
		{
			ls_involvement = new PBString("");
		}
		// PB embedded SELECT INTO works through an output array: the first slot is filled by the
		// query and then read back into ll_existing.
		IPBValue[] lva_existing = new IPBValue[] { ll_existing };
		// Counts sr_cd_list_det rows with this guid; the string fragments are joined with
		// ls_cd_guid bound between them as a host variable, not spliced in as text.
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select count (*)    from sr_cd_list_det    where cd_ldet_guid = ", " " }, new IPBValue[] { ls_cd_guid }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { ls_cd_guid }, lva_existing, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
		ll_existing = ((PBLong)lva_existing[0]);
		// No existing row means the listing is treated as NEW, while one or more rows make it
		// PENDING; for example, a count of 2 still gives PENDING.
		if ((bool)(ll_existing == new PBInt(0)))
		{
			ls_cd_status = new PBString("NEW");
		}
		else
		{
			ls_cd_status = new PBString("PENDING");
		}
		// Every save resets the finalised flag to "N", whatever the caller sent.
		ls_finalised_ind = new PBString("N");
		// Kept on the instance so the SUBMIT-mode updates further down can target the same listing
		// by istr_cd_guid.
		istr_cd_guid = ls_cd_guid;
		// Turning autocommit off groups each statement into a transaction that ends only at the
		// explicit Commit or Rollback calls below; the flag stays off on the shared transaction
		// object after this method returns.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		// Overwrites every column of the raw listing row matched by the guid, with 39 values bound
		// in the same order as the column fragments; adding a column means adding both a fragment
		// and a value at the matching position in both parameter arrays.
		Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update sr_cd_raw_det set organise_name = ", ",   service_name = ", ",   organise_type = ", ",   audience_type = ", ",   list_desc = ", ",   hrs_of_op = ", ",   loc_addr_txt = ", ",   loc_loc_code = ", ",   po_addr_ind = ", ",   po_addr_txt = ", ",   meet_addr_ind = ", ",   meet_addr_txt = ", ",   cd_status = ", ",   finalised_ind = ", ",   website_txt = ", ",   facebook_txt = ", ",   twitter_txt = ", ",   portal_id = ", ",   contact_name = ", ",   position_txt = ", ",   email_addr = ", ",   phone_no = ", ",   mobile_no = ", ",   fax_no = ", ",   service_area = ", ",   free_ind = ", ",   service_amt = ", ",   service_cost_desc = ", ",   referral_desc = ", ",   eligibility_desc = ", ",   waiting_list_ind = ", ",   volunteer_op_ind = ", ",   wchair_acc_ind = ", ",   pub_tran_acc_ind = ", ",   affiliate_txt = ", ",   agm_desc = ", ",   more_info_desc = ", ",   comment_txt = ", ",   involvement = ", "    where cd_ldet_guid = ", " " }, new IPBValue[] { ls_organise_name, ls_service_name, ls_organise_type, ls_audience_type, ls_list_desc, ls_hrs_of_op, ls_loc_addr_txt, ls_locality_code, ls_po_addr_ind, ls_po_addr_txt, ls_meet_addr_ind, ls_meet_addr_txt, ls_cd_status, ls_finalised_ind, ls_website_txt, ls_facebook_txt, ls_twitter_txt, portal_user, ls_contact_name, ls_position_txt, ls_email_addr, ls_phone_no, ls_mobile_no, ls_fax_no, ls_service_area, ls_free_ind, ldc_service_amt, ls_service_cost, ls_referral_desc, ls_eligibility_desc, ls_waiting_list_ind, ls_volunteer_op_ind, ls_wchair_acc_ind, ls_pub_trans_acc_ind, ls_affiliate_txt, ls_agm_desc, ls_more_info_desc, ls_comment_txt, ls_involvement, ls_cd_guid }), new IPBValue[] { ls_organise_name, ls_service_name, ls_organise_type, ls_audience_type, ls_list_desc, ls_hrs_of_op, ls_loc_addr_txt, ls_locality_code, ls_po_addr_ind, ls_po_addr_txt, ls_meet_addr_ind, ls_meet_addr_txt, ls_cd_status, ls_finalised_ind, ls_website_txt, ls_facebook_txt, ls_twitter_txt, portal_user, ls_contact_name, ls_position_txt, ls_email_addr, ls_phone_no, ls_mobile_no, ls_fax_no, ls_service_area, ls_free_ind, ldc_service_amt, ls_service_cost, ls_referral_desc, ls_eligibility_desc, ls_waiting_list_ind, ls_volunteer_op_ind, ls_wchair_acc_ind, ls_pub_trans_acc_ind, ls_affiliate_txt, ls_agm_desc, ls_more_info_desc, ls_comment_txt, ls_involvement, ls_cd_guid }, c__traveller.GetCurrentApplication().sqlca);
		// Everything else, including the child-table replacement and the SUBMIT step, runs only
		// when the main update returned SQLCode 0.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
		{
			// The main row is committed on its own, so later failures in child tables do not undo
			// it.
			Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			IPBValue[] lva_org_type = new IPBValue[] { ls_org_type };
			// Looks up the organisation type's description in sr_common_codes under code type
			// '57'; the text is used only in the SUBMIT summary.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select code_desc     from sr_common_codes    where code_code = ", " and code_type = '57' " }, new IPBValue[] { ls_organise_type }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { ls_organise_type }, lva_org_type, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_org_type = ((PBString)lva_org_type[0]);
			// A second null guard on the organisation name, which was already defaulted above;
			// ls_org_type itself is not defaulted here.
			if ((bool)PBSystemFunctions.IsNull(ls_organise_name))
			{
				ls_organise_name = new PBString("");
			}
			IPBValue[] lva_aud_type = new IPBValue[] { ls_aud_type };
			// Audience description comes from code type '56'; a missing code leaves the output
			// null, which is then turned into "" for the summary.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select code_desc     from sr_common_codes    where code_code = ", " and code_type = '56' " }, new IPBValue[] { ls_audience_type }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { ls_audience_type }, lva_aud_type, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_aud_type = ((PBString)lva_aud_type[0]);
			if ((bool)PBSystemFunctions.IsNull(ls_aud_type))
			{
				ls_aud_type = new PBString("");
			}
			IPBValue[] lva_loc_name = new IPBValue[] { ls_loc_name };
			// Resolves the locality code of the location address to its display name for the
			// summary.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select locality_name     from sr_locality    where locality_code = ", " " }, new IPBValue[] { ls_locality_code }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { ls_locality_code }, lva_loc_name, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_loc_name = ((PBString)lva_loc_name[0]);
			if ((bool)PBSystemFunctions.IsNull(ls_loc_name))
			{
				ls_loc_name = new PBString("");
			}
			IPBValue[] lva_loc_name2 = new IPBValue[] { ls_loc_name2 };
			// The service area is looked up in the same locality table, so it is expected to hold
			// a locality code; its name fills the "Service Area" line.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select locality_name     from sr_locality    where locality_code = ", " " }, new IPBValue[] { ls_service_area }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { ls_service_area }, lva_loc_name2, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_loc_name2 = ((PBString)lva_loc_name2[0]);
			if ((bool)PBSystemFunctions.IsNull(ls_loc_name2))
			{
				ls_loc_name2 = new PBString("");
			}
			// Existing language rows for the listing are removed first, so the inserts below
			// replace the set rather than add to it.
			Sybase.PowerBuilder.DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "delete from sr_cd_language where cd_ldet_guid = ", " " }, new IPBValue[] { ls_cd_guid }), new IPBValue[] { ls_cd_guid }, c__traveller.GetCurrentApplication().sqlca);
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
			{
				Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			else
			{
				Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// With an empty language array only the delete takes effect, leaving the listing with
			// no language rows.
			if ((bool)(PBSystemFunctions.UpperBound(lsa_language) > new PBInt(0)))
			{
				ls_cat_guid = new PBString("");
				// PowerBuilder arrays start at 1, so the loop runs from 1 up to and including
				// UpperBound.
				for (ll_index = new PBInt(1); (bool)(ll_index <= PBSystemFunctions.UpperBound(lsa_language)); ll_index++)
				{
					// A fresh guid is taken for every element, even one that is skipped for being
					// empty.
					ls_cat_guid = c__f_get_guid.f_get_guid();
					ls_cd_language = ((PBString)(((PBArray)lsa_language)[ll_index]));
					// Null or empty language entries are skipped, so no blank language_code row is
					// inserted.
					if ((bool)((PBSystemFunctions.IsNull(ls_cd_language) | (ls_cd_language == new PBString("")))==false))
					{
						Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "insert into sr_cd_language (cd_lang_guid,cd_ldet_guid,language_code)   values (", ",", ",", ")" }, new IPBValue[] { ls_cat_guid, ls_cd_guid, ls_cd_language }), new IPBValue[] { ls_cat_guid, ls_cd_guid, ls_cd_language }, c__traveller.GetCurrentApplication().sqlca);
					}
				}
				// SQLCode here belongs to the last statement run, so the single commit or rollback
				// covers all inserts made in the loop.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
				{
					Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				else
				{
					Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
			// Contacts are replaced the same way: delete all for the guid, then insert the
			// supplied list.
			Sybase.PowerBuilder.DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "delete from sr_cd_contacts where cd_ldet_guid = ", " " }, new IPBValue[] { ls_cd_guid }), new IPBValue[] { ls_cd_guid }, c__traveller.GetCurrentApplication().sqlca);
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
			{
				Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			else
			{
				Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// The primary contact fields from the input go to the main row; only the additional
			// contacts land in sr_cd_contacts.
			if ((bool)(PBSystemFunctions.UpperBound(lda_additional_contacts) > new PBInt(0)))
			{
				for (ll_index = new PBInt(1); (bool)(ll_index <= PBSystemFunctions.UpperBound(lda_additional_contacts)); ll_index++)
				{
					ls_contact_name2 = ((c__com_directory_contacts)(((PBArray)lda_additional_contacts)[ll_index])).contact_name;
					ls_position_txt2 = ((c__com_directory_contacts)(((PBArray)lda_additional_contacts)[ll_index])).position_txt;
					ls_email_addr2 = ((c__com_directory_contacts)(((PBArray)lda_additional_contacts)[ll_index])).email_addr;
					ls_phone_no2 = ((c__com_directory_contacts)(((PBArray)lda_additional_contacts)[ll_index])).phone_no;
					ls_mobile_no2 = ((c__com_directory_contacts)(((PBArray)lda_additional_contacts)[ll_index])).mobile_no;
					ls_fax_no2 = ((c__com_directory_contacts)(((PBArray)lda_additional_contacts)[ll_index])).fax_no;
					ls_private_ind = ((c__com_directory_contacts)(((PBArray)lda_additional_contacts)[ll_index])).private_ind;
					ls_active_ind = ((c__com_directory_contacts)(((PBArray)lda_additional_contacts)[ll_index])).active_ind;
					// An additional contact with no private flag is stored as not private ("N").
					if ((bool)(PBSystemFunctions.IsNull(ls_private_ind) | (ls_private_ind==new PBString(""))))
					{
						ls_private_ind = new PBString("N");
					}
					// An additional contact with no active flag is stored as active ("Y"), unlike
					// the "N" defaults used elsewhere.
					if ((bool)(PBSystemFunctions.IsNull(ls_active_ind) | (ls_active_ind==new PBString(""))))
					{
						ls_active_ind = new PBString("Y");
					}
					// Every contact row gets its own new guid as cd_cont_guid, linked to the
					// listing by cd_ldet_guid.
					ls_cont_guid = c__f_get_guid.f_get_guid();
					Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "insert into sr_cd_contacts (cd_cont_guid,   cd_ldet_guid,   contact_name,   position_txt,   email_addr,   phone_no,   mobile_no,   fax_no,   private_ind,   active_ind)   values (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")" }, new IPBValue[] { ls_cont_guid, ls_cd_guid, ls_contact_name2, ls_position_txt2, ls_email_addr2, ls_phone_no2, ls_mobile_no2, ls_fax_no2, ls_private_ind, ls_active_ind }), new IPBValue[] { ls_cont_guid, ls_cd_guid, ls_contact_name2, ls_position_txt2, ls_email_addr2, ls_phone_no2, ls_mobile_no2, ls_fax_no2, ls_private_ind, ls_active_ind }, c__traveller.GetCurrentApplication().sqlca);
				}
				// One commit or rollback after the loop, decided by the SQLCode of the last
				// contact insert.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
				{
					Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				else
				{
					Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
			// Categories and keywords are cleared together: the keyword delete runs only after the
			// category delete succeeded and was committed.
			Sybase.PowerBuilder.DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "delete from sr_cd_category where cd_ldet_guid = ", " " }, new IPBValue[] { ls_cd_guid }), new IPBValue[] { ls_cd_guid }, c__traveller.GetCurrentApplication().sqlca);
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
			{
				Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				// Keyword rows are linked through the same listing guid and are removed before the
				// category/keyword details are inserted again.
				Sybase.PowerBuilder.DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "delete from sr_cd_kword_det where cd_ldet_Guid = ", " " }, new IPBValue[] { ls_cd_guid }), new IPBValue[] { ls_cd_guid }, c__traveller.GetCurrentApplication().sqlca);
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
				{
					Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				else
				{
					Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
			else
			{
				// A failed category delete skips the keyword delete, though the insert loop below
				// still runs.
				Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// Each detail entry pairs one category code with its own array of keyword codes.
			if ((bool)(PBSystemFunctions.UpperBound(lda_cat_key_dets) > new PBInt(0)))
			{
				for (ll_index = new PBInt(1); (bool)(ll_index <= PBSystemFunctions.UpperBound(lda_cat_key_dets)); ll_index++)
				{
					ls_cd_category = ((c__com_directory_catkey_dets)(((PBArray)lda_cat_key_dets)[ll_index])).category_code;
					// Entries without a category code are skipped along with all of their
					// keywords.
					if ((bool)((PBSystemFunctions.IsNull(ls_cd_category) | (ls_cd_category == new PBString("")))==false))
					{
						// ls_cat_guid is reused here as the new category row's key; the earlier
						// language loop used it the same way.
						ls_cat_guid = c__f_get_guid.f_get_guid();
						Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "insert into sr_cd_category (cd_cat_guid,cd_ldet_guid,category_code)   values (", ",", ",", ")" }, new IPBValue[] { ls_cat_guid, ls_cd_guid, ls_cd_category }), new IPBValue[] { ls_cat_guid, ls_cd_guid, ls_cd_category }, c__traveller.GetCurrentApplication().sqlca);
						// Keywords for a category are written only once that category's row has
						// been inserted and committed.
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
						{
							Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							// Checks that the keyword array of this detail entry has at least one
							// element before looping over it.
							if ((bool)(PBSystemFunctions.UpperBound(((c__com_directory_catkey_dets)(((PBArray)lda_cat_key_dets)[lda_cat_key_dets.Extend((int)(ll_index))])).keyword_code) > new PBInt(0)))
							{
								for (ll_verified = new PBInt(1); (bool)(ll_verified <= PBSystemFunctions.UpperBound(((c__com_directory_catkey_dets)(((PBArray)lda_cat_key_dets)[ll_index])).keyword_code)); ll_verified++)
								{
									// Keywords are read from the detail entry's own keyword_code
									// array, not from the flat keyword list copied from the input.
									ls_cd_keyword = ((PBString)(((PBArray)((c__com_directory_catkey_dets)(((PBArray)lda_cat_key_dets)[ll_index])).keyword_code)[ll_verified]));
									if ((bool)((PBSystemFunctions.IsNull(ls_cd_keyword) | (ls_cd_keyword == new PBString("")))==false))
									{
										ls_keyword_guid = c__f_get_guid.f_get_guid();
										Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "insert into sr_cd_kword_det (sr_cd_kw_guid,cd_ldet_guid,cdkword_guid)   values (", ",", ",", ")" }, new IPBValue[] { ls_keyword_guid, ls_cd_guid, ls_cd_keyword }), new IPBValue[] { ls_keyword_guid, ls_cd_guid, ls_cd_keyword }, c__traveller.GetCurrentApplication().sqlca);
									}
								}
								// Commits or rolls back the keywords of one category, based on the
								// SQLCode of its last keyword insert.
								if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
								{
									Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								}
								else
								{
									Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								}
							}
						}
						else
						{
							// A failed category insert is rolled back and its keywords are not
							// attempted; the loop moves on to the next entry.
							Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
					}
				}
			}
			// For a listing that already existed, the status PENDING is also written to
			// sr_cd_ldet_list under the same guid.
			if ((bool)(ls_cd_status != new PBString("NEW")))
			{
				Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update sr_cd_ldet_list    set cd_status = ", "    where cd_ldet_guid = ", " " }, new IPBValue[] { ls_cd_status, ls_cd_guid }), new IPBValue[] { ls_cd_status, ls_cd_guid }, c__traveller.GetCurrentApplication().sqlca);
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
				{
					Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				else
				{
					Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
			// Any mode other than exactly "SUBMIT" stops after the save, and the empty result is
			// returned.
			if ((bool)(mode == new PBString("SUBMIT")))
			{
				// Builds a labelled summary with one CRLF-separated line per field, showing the
				// looked-up descriptions instead of the type and locality codes; the amount goes
				// through String() so, for example, 12.50 appears as text in the "Service Cost"
				// line.
				ls_body = new PBString("Organisation Name: ")+ls_organise_name+new PBString("\r\nService Name: ")+ls_service_name+new PBString("\r\nOrganisation Type: ")+ls_org_type+new PBString("\r\nProvide Service For: ")+ls_aud_type+new PBString("\r\nListing Description: ")+ls_list_desc+new PBString("\r\nHrs of Operation: ")+ls_hrs_of_op+new PBString("\r\nLocation Address: ")+ls_loc_addr_txt+new PBString("\r\nLocationLocality: ")+ls_loc_name+new PBString("\r\nPostal Address: ")+ls_po_addr_txt+new PBString("\r\nMeeting Venue: ")+ls_meet_addr_txt+new PBString("\r\nWebsite: ")+ls_website_txt+new PBString("\r\nFacebook: ")+ls_facebook_txt+new PBString("\r\nTwitter: ")+ls_twitter_txt+new PBString("\r\nContact Name: ")+ls_contact_name+new PBString("\r\nContact Position: ")+ls_position_txt+new PBString("\r\nEmail: ")+ls_email_addr+new PBString("\r\nTelephone: ")+ls_phone_no+new PBString("\r\nMobile: ")+ls_mobile_no+new PBString("\r\nService Area: ")+ls_loc_name2+new PBString("\r\nInvolvement/Role: ")+ls_involvement+new PBString("\r\nFree Service: ")+ls_free_ind+new PBString("\r\nService Cost: ")+PBSystemFunctions.String(ldc_service_amt)+new PBString("\r\nService Cost Description: ")+ls_service_cost+new PBString("\r\nReferral: ")+ls_referral_desc+new PBString("\r\nEligibility: ")+ls_eligibility_desc+new PBString("\r\nWaiting List: ")+ls_waiting_list_ind+new PBString("\r\nVolunteer Opportunity: ")+ls_volunteer_op_ind+new PBString("\r\nWheelchair Access: ")+ls_wchair_acc_ind+new PBString("\r\nPublic Transport Access: ")+ls_pub_trans_acc_ind+new PBString("\r\nAffiliate: ")+ls_affiliate_txt+new PBString("\r\nAnnual General Meeting: ")+ls_agm_desc+new PBString("\r\nMore Information: ")+ls_more_info_desc+new PBString("\r\nComment: ")+ls_comment_txt;
				// The reply is cloned so lstr_response is a separate copy of the structure
				// returned by uo_create_com_request.
				lstr_response = Sybase.PowerBuilder.PBSystemFunctions.PBClone(uo_create_com_request(name_id, ls_body));
				// The reply's message is read as a number; a reply of "57", for example, gives
				// request 57.
				ll_request = PBSystemFunctions.Long(lstr_response.ws_message);
				// Only a positive request number counts as success; zero or a negative value
				// leaves the listing unchanged and the output empty.
				if ((bool)(ll_request > new PBInt(0)))
				{
					// The returned message is the request number as text, for example "57".
					lstr_output.ws_message = PBSystemFunctions.String(ll_request);
					// Records the request against the raw listing row and sets its status to
					// INPROGRESS, using the guid saved on the instance.
					Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update sr_cd_raw_det    set request_id = ", ",   cd_status = 'INPROGRESS'    where cd_ldet_guid = ", " " }, new IPBValue[] { ll_request, istr_cd_guid }), new IPBValue[] { ll_request, istr_cd_guid }, c__traveller.GetCurrentApplication().sqlca);
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
					{
						Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						// The list-detail row is moved to INPROGRESS only when the count at the
						// start found it, that is, when ll_existing is greater than 0.
						if ((bool)(ll_existing > new PBInt(0)))
						{
							// Keeps the status of the existing list-detail row in step with the
							// raw row after a request is raised.
							Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update sr_cd_list_det    set cd_status = 'INPROGRESS'    where cd_ldet_guid = ", " " }, new IPBValue[] { istr_cd_guid }), new IPBValue[] { istr_cd_guid }, c__traveller.GetCurrentApplication().sqlca);
							if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
							{
								Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
							else
							{
								Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}
					}
					else
					{
						// If the request-id update fails it is rolled back, but lstr_output
						// already holds the request number and is still returned.
						Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
				}
			}
		}
		else
		{
			// A failed main update discards its transaction and skips every child-table change and
			// the request step.
			Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// The caller can detect a raised request only through ws_message; no other member of the
		// result is set here.
		return lstr_output;
	}
}
