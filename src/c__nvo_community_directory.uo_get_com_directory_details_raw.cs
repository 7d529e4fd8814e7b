/*
 * Builds one community directory record for a given guid. It reads the raw detail row, then its
 * category, keyword, language and contact rows, and returns them together in a
 * c__com_directory_details object. The main query and most cursors run on the application's shared
 * sqlca. A second transaction, copied from sqlca's settings, carries the keyword cursor that is
 * nested inside the category loop. Code lookups, yes/no texts and child lists are filled in only
 * when the main select succeeds; otherwise sqlca's error text goes into ws_message and ws_status
 * is set to -1.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_community_directory : PBNonVisualObject
{
	#region Function instance functions
	#region uo_get_com_directory_details_raw(...)
	/// <summary>
	/// Returns a details object on both paths. Callers tell failure by ws_status, which this method
	/// sets to -1 only when the main select fails, with ws_message then holding sqlca's error text.
	/// </summary>
	[PBFunctionAttribute("uo_get_com_directory_details_raw", PBModifier.None, PBFunctionType.Other)]
	public virtual c__com_directory_details uo_get_com_directory_details_raw(PBString cd_guid)
	{
		#region Local Variables
		// Receives the service_amt column, the only decimal among the 39 values the main select
		// reads; every other detail column comes back as a string.
		PBDecimal _service_amt = new PBDecimal(0, 2);
		// Shared 1-based position counter, reused in turn for categories, languages and contacts.
		// It is reset to 0 before each list and incremented before each element is written.
		PBLong _cnt = PBLong.DefaultValue;
		// Keyword position within the current category. It is reset to 0 for each category, so
		// each category's keyword arrays start at position 1.
		PBLong _cnt2 = PBLong.DefaultValue;
		PBString _organisation = PBString.DefaultValue;
		PBString _servicename = PBString.DefaultValue;
		PBString _organisetype = PBString.DefaultValue;
		PBString _audiencetype = PBString.DefaultValue;
		PBString _listdesc = PBString.DefaultValue;
		PBString _hrsofop = PBString.DefaultValue;
		PBString _locaddrtxt = PBString.DefaultValue;
		PBString _loclocode = PBString.DefaultValue;
		PBString _poaddrind = PBString.DefaultValue;
		PBString _poaddrtxt = PBString.DefaultValue;
		PBString _meetaddrind = PBString.DefaultValue;
		PBString _meetaddrtxt = PBString.DefaultValue;
		PBString _cdstatus = PBString.DefaultValue;
		PBString _finalisedind = PBString.DefaultValue;
		PBString _websitetxt = PBString.DefaultValue;
		PBString _facebooktxt = PBString.DefaultValue;
		PBString _twittertxt = PBString.DefaultValue;
		PBString _portalid = PBString.DefaultValue;
		PBString _contactname = PBString.DefaultValue;
		PBString _positiontxt = PBString.DefaultValue;
		PBString _emailaddr = PBString.DefaultValue;
		PBString _phoneno = PBString.DefaultValue;
		PBString _mobileno = PBString.DefaultValue;
		PBString _faxno = PBString.DefaultValue;
		PBString _servicearea = PBString.DefaultValue;
		PBString _freeind = PBString.DefaultValue;
		PBString _servicecost = PBString.DefaultValue;
		PBString _referraldesc = PBString.DefaultValue;
		PBString _eligibilitydesc = PBString.DefaultValue;
		PBString _waitinglistind = PBString.DefaultValue;
		PBString _volunteeropind = PBString.DefaultValue;
		PBString _wchairaccind = PBString.DefaultValue;
		PBString _pubtranaccind = PBString.DefaultValue;
		PBString _affiliatetxt = PBString.DefaultValue;
		PBString _agmdesc = PBString.DefaultValue;
		PBString _moreinfodesc = PBString.DefaultValue;
		PBString _commenttext = PBString.DefaultValue;
		PBString _involvement = PBString.DefaultValue;
		PBString _orgtypename = PBString.DefaultValue;
		PBString _audiencename = PBString.DefaultValue;
		PBString _localityname = PBString.DefaultValue;
		PBString _serareaname = PBString.DefaultValue;
		PBString _wchairtxt = PBString.DefaultValue;
		PBString _waitinglisttxt = PBString.DefaultValue;
		PBString _pubtranstxt = PBString.DefaultValue;
		PBString _volunteertxt = PBString.DefaultValue;
		PBString _categoryname = PBString.DefaultValue;
		PBString _categorycode = PBString.DefaultValue;
		PBString _keywordname = PBString.DefaultValue;
		PBString _keywordcode = PBString.DefaultValue;
		// Language descriptions and codes are gathered in this array and _langcode below, written
		// at the same position for each fetched row. Both are copied onto the result after the
		// language cursor closes.
		PBUnboundedStringArray _languages = new PBUnboundedStringArray();
		PBString _languagename = PBString.DefaultValue;
		PBString _languagecode = PBString.DefaultValue;
		// These shortened names hold one fetched row of the contacts cursor, kept apart from the
		// similarly named fields read from the main detail row.
		PBString _contactnam = PBString.DefaultValue;
		PBString _positiontx = PBString.DefaultValue;
		PBString _emailadd = PBString.DefaultValue;
		PBString _phonenum = PBString.DefaultValue;
		PBString _mobilenu = PBString.DefaultValue;
		PBString _prvtindic = PBString.DefaultValue;
		PBString ls_sqlerrtext = PBString.DefaultValue;
		PBUnboundedStringArray _langcode = new PBUnboundedStringArray();
		// Created up front so the same object is returned whether the main select succeeds or
		// fails.
		c__com_directory_details _com_directory_details = (c__com_directory_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__com_directory_details));
		// Contacts collect here first and are copied to additional_contacts in one AssignFrom
		// after their cursor closes.
		PBUnboundedArray _com_directory_contacts = new PBUnboundedArray(typeof(c__com_directory_contacts));
		PBTransaction _pb_trans;
		DBCursor _sr_cds_c;
		DBCursor _sr_cdk_c;
		DBCursor _sr_cdl_c;
		DBCursor _sr_cdc_c;
		#endregion

		// A second transaction is built from sqlca's current connection settings, so the keyword
		// cursor can run on it while the category cursor on sqlca stays open. Because of this,
		// keyword fetches set _pb_trans.SQLCode and cannot end the category loop early.
		_pb_trans = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
		_pb_trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
		_pb_trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		_pb_trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		_pb_trans.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
		_pb_trans.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
		_pb_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		// Starts the extra transaction. It is stopped and destroyed only at the end, after both
		// the success and the error branch.
		PBSQL.Start(PBSession.CurrentSession.rtthis, _pb_trans, c__traveller.GetCurrentApplication().FreeDBLibraries);
		// The select writes into this array's slots rather than into the locals, so the locals are
		// read back from it by index below. Its order must match the column list and the type list
		// in the call position for position, with the decimal at index 26.
		IPBValue[] _details_out = new IPBValue[]{_organisation, _servicename, _organisetype, _audiencetype, _listdesc, _hrsofop, _locaddrtxt, _loclocode, _poaddrind, _poaddrtxt, _meetaddrind, _meetaddrtxt, _cdstatus, _finalisedind, _websitetxt, _facebooktxt, _twittertxt, _portalid, _contactname, _positiontxt, _emailaddr, _phoneno, _mobileno, _faxno, _servicearea, _freeind, _service_amt, _servicecost, _referraldesc, _eligibilitydesc, _waitinglistind, _volunteeropind, _wchairaccind, _pubtranaccind, _affiliatetxt, _agmdesc, _moreinfodesc, _commenttext, _involvement};
		// Singleton select on cd_ldet_guid, with cd_guid bound between the two text pieces of the
		// statement. The 39 columns go to the 39 output slots in order, typed by the parallel
		// PBDataType list, in which only service_amt is Decimal.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select organise_name,   service_name,   organise_type,   audience_type,   list_desc,   hrs_of_op,   loc_addr_txt,   loc_loc_code,   po_addr_ind,   po_addr_txt,   meet_addr_ind,   meet_addr_txt,   cd_status,   finalised_ind,   website_txt,   facebook_txt,   twitter_txt,   portal_id,   contact_name,   position_txt,   email_addr,   phone_no,   mobile_no,   fax_no,   service_area,   free_ind,   service_amt,   service_cost_desc,   referral_desc,   eligibility_desc,   waiting_list_ind,   volunteer_op_ind,   wchair_acc_ind,   pub_tran_acc_ind,   affiliate_txt,   agm_desc,   more_info_desc,   comment_txt,   involvement     from sr_cd_raw_det    where cd_ldet_guid = ", " "}, new IPBValue[]{cd_guid}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{cd_guid}, _details_out, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Decimal, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		// Copies each fetched value out of its slot. Index n is the nth column of the select
		// counting from 0, so organise_name is 0 and involvement is 38.
		_organisation = (PBString)_details_out[0];
		_servicename = (PBString)_details_out[1];
		_organisetype = (PBString)_details_out[2];
		_audiencetype = (PBString)_details_out[3];
		_listdesc = (PBString)_details_out[4];
		_hrsofop = (PBString)_details_out[5];
		_locaddrtxt = (PBString)_details_out[6];
		_loclocode = (PBString)_details_out[7];
		_poaddrind = (PBString)_details_out[8];
		_poaddrtxt = (PBString)_details_out[9];
		_meetaddrind = (PBString)_details_out[10];
		_meetaddrtxt = (PBString)_details_out[11];
		_cdstatus = (PBString)_details_out[12];
		_finalisedind = (PBString)_details_out[13];
		_websitetxt = (PBString)_details_out[14];
		_facebooktxt = (PBString)_details_out[15];
		_twittertxt = (PBString)_details_out[16];
		_portalid = (PBString)_details_out[17];
		_contactname = (PBString)_details_out[18];
		_positiontxt = (PBString)_details_out[19];
		_emailaddr = (PBString)_details_out[20];
		_phoneno = (PBString)_details_out[21];
		_mobileno = (PBString)_details_out[22];
		_faxno = (PBString)_details_out[23];
		_servicearea = (PBString)_details_out[24];
		_freeind = (PBString)_details_out[25];
		// Slot 26 is cast to PBDecimal, not PBString, matching the Decimal entry at the same
		// position in the type list.
		_service_amt = (PBDecimal)_details_out[26];
		_servicecost = (PBString)_details_out[27];
		_referraldesc = (PBString)_details_out[28];
		_eligibilitydesc = (PBString)_details_out[29];
		_waitinglistind = (PBString)_details_out[30];
		_volunteeropind = (PBString)_details_out[31];
		_wchairaccind = (PBString)_details_out[32];
		_pubtranaccind = (PBString)_details_out[33];
		_affiliatetxt = (PBString)_details_out[34];
		_agmdesc = (PBString)_details_out[35];
		_moreinfodesc = (PBString)_details_out[36];
		_commenttext = (PBString)_details_out[37];
		_involvement = (PBString)_details_out[38];
		// SQLCode 0 means the detail row was read. Any other code, including the no-row result,
		// skips all lookups and child lists and takes the error branch below.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
		{
			// Most result fields take their matching column directly. loc_loc_code lands in
			// locality_code, and cd_guid itself is stored as com_dir_guid.
			_com_directory_details.organisation_name = _organisation;
			_com_directory_details.service_name = _servicename;
			_com_directory_details.audience_type = _audiencetype;
			_com_directory_details.organise_type = _organisetype;
			_com_directory_details.list_desc = _listdesc;
			_com_directory_details.hrs_of_op = _hrsofop;
			_com_directory_details.loc_addr_txt = _locaddrtxt;
			_com_directory_details.locality_code = _loclocode;
			_com_directory_details.po_addr_ind = _poaddrind;
			_com_directory_details.po_addr_txt = _poaddrtxt;
			_com_directory_details.meet_addr_ind = _meetaddrind;
			_com_directory_details.meet_addr_txt = _meetaddrtxt;
			_com_directory_details.website_txt = _websitetxt;
			_com_directory_details.facebook_txt = _facebooktxt;
			_com_directory_details.twitter_txt = _twittertxt;
			_com_directory_details.contact_name = _contactname;
			_com_directory_details.position_txt = _positiontxt;
			_com_directory_details.email_addr = _emailaddr;
			_com_directory_details.phone_no = _phoneno;
			_com_directory_details.mobile_no = _mobileno;
			_com_directory_details.fax_no = _faxno;
			_com_directory_details.service_area = _servicearea;
			_com_directory_details.free_ind = _freeind;
			// service_amt is copied with AssignFrom into the result's existing decimal, unlike the
			// string fields, whose references are replaced.
			_com_directory_details.service_amt.AssignFrom(_service_amt);
			_com_directory_details.service_cost = _servicecost;
			_com_directory_details.referral_desc = _referraldesc;
			_com_directory_details.eligibility_desc = _eligibilitydesc;
			_com_directory_details.waiting_list_ind = _waitinglistind;
			_com_directory_details.volunteer_op_ind = _volunteeropind;
			_com_directory_details.wchair_acc_ind = _wchairaccind;
			_com_directory_details.pub_trans_acc_ind = _pubtranaccind;
			_com_directory_details.affiliate_txt = _affiliatetxt;
			_com_directory_details.agm_desc = _agmdesc;
			_com_directory_details.more_info_desc = _moreinfodesc;
			_com_directory_details.comment_txt = _commenttext;
			_com_directory_details.cd_status = _cdstatus;
			_com_directory_details.finalised_ind = _finalisedind;
			_com_directory_details.involvement = _involvement;
			_com_directory_details.com_dir_guid = cd_guid;
			// Turns the organisation type code into its description from sr_common_codes, filtered
			// by the fixed code_type in the statement. The output-array read-back pattern is the
			// same as in the main select.
			IPBValue[] _orgtype_out = new IPBValue[]{_orgtypename};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '57' "}, new IPBValue[]{_organisetype}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{_organisetype}, _orgtype_out, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			_orgtypename = (PBString)_orgtype_out[0];
			_com_directory_details.org_type_name = _orgtypename;
			// Same lookup for the audience type code, using a different fixed code_type.
			IPBValue[] _audience_out = new IPBValue[]{_audiencename};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '56' "}, new IPBValue[]{_audiencetype}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{_audiencetype}, _audience_out, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			_audiencename = (PBString)_audience_out[0];
			_com_directory_details.audience_name = _audiencename;
			// Resolves the location's locality code to its name in sr_locality.
			IPBValue[] _locality_out = new IPBValue[]{_localityname};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select locality_name     from sr_locality    where locality_code = ", " "}, new IPBValue[]{_loclocode}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{_loclocode}, _locality_out, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			_localityname = (PBString)_locality_out[0];
			_com_directory_details.locality_name = _localityname;
			// The service area column is also a locality code, so it goes through the same
			// sr_locality query and the name lands in serv_area_name.
			IPBValue[] _serarea_out = new IPBValue[]{_serareaname};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select locality_name     from sr_locality    where locality_code = ", " "}, new IPBValue[]{_servicearea}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{_servicearea}, _serarea_out, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			_serareaname = (PBString)_serarea_out[0];
			_com_directory_details.serv_area_name = _serareaname;
			// Maps the one-letter indicator to display text: "N" gives "No", "Y" gives "Yes" and
			// "X" gives "NA". Any other value leaves _wchairtxt at its initial
			// PBString.DefaultValue.
			if (_wchairaccind == new PBString("N"))
			{
				_wchairtxt = new PBString("No");
			}
			else
			{
				if (_wchairaccind == new PBString("Y"))
				{
					_wchairtxt = new PBString("Yes");
				}
				else
				{
					if (_wchairaccind == new PBString("X"))
					{
						_wchairtxt = new PBString("NA");
					}
				}
			}
			_com_directory_details.wchair_txt = _wchairtxt;
			// Same mapping for the waiting list indicator; for example, a stored "X" yields "NA"
			// in waiting_list_txt.
			if (_waitinglistind == new PBString("N"))
			{
				_waitinglisttxt = new PBString("No");
			}
			else
			{
				if (_waitinglistind == new PBString("Y"))
				{
					_waitinglisttxt = new PBString("Yes");
				}
				else
				{
					if (_waitinglistind == new PBString("X"))
					{
						_waitinglisttxt = new PBString("NA");
					}
				}
			}
			_com_directory_details.waiting_list_txt = _waitinglisttxt;
			// Same mapping for the public transport indicator, stored as pub_trans_txt.
			if (_pubtranaccind == new PBString("N"))
			{
				_pubtranstxt = new PBString("No");
			}
			else
			{
				if (_pubtranaccind == new PBString("Y"))
				{
					_pubtranstxt = new PBString("Yes");
				}
				else
				{
					if (_pubtranaccind == new PBString("X"))
					{
						_pubtranstxt = new PBString("NA");
					}
				}
			}
			_com_directory_details.pub_trans_txt = _pubtranstxt;
			// Same mapping for the volunteer indicator, stored as volunteer_txt.
			if (_volunteeropind == new PBString("N"))
			{
				_volunteertxt = new PBString("No");
			}
			else
			{
				if (_volunteeropind == new PBString("Y"))
				{
					_volunteertxt = new PBString("Yes");
				}
				else
				{
					if (_volunteeropind == new PBString("X"))
					{
						_volunteertxt = new PBString("NA");
					}
				}
			}
			_com_directory_details.volunteer_txt = _volunteertxt;
			// Category cursor on sqlca. Each row joins one of the record's category codes to its
			// description in sr_common_codes.
			_sr_cds_c = new DBCursor("__DBVARPrefix_c1", new string[]{"select code_desc,code_code    from sr_cd_category join sr_common_codes on sr_cd_category.category_code = sr_common_codes.code_code    where cd_ldet_guid = ", " "}, new IPBValue[]{cd_guid}, c__traveller.GetCurrentApplication().sqlca);
			if (_sr_cds_c == null)
			{
				_sr_cds_c = new DBCursor("__DBVARPrefix_c1", new string[]{"select code_desc,code_code    from sr_cd_category join sr_common_codes on sr_cd_category.category_code = sr_common_codes.code_code    where cd_ldet_guid = ", " "}, new IPBValue[]{cd_guid}, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, _sr_cds_c);
			// In this do-while, the fetch runs before the exit test, so an empty cursor still
			// passes through once; the SQLCode guard inside then adds nothing. The loop exits on
			// the first nonzero code, whether that is end of rows or an error.
			do
			{
				IPBValue[] _category_out = new IPBValue[]{_categoryname, _categorycode};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, _sr_cds_c, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String}, _category_out);
				_categoryname = (PBString)_category_out[0];
				_categorycode = (PBString)_category_out[1];
				// Only a successful fetch adds a category. With two category rows, _cnt goes to 1
				// then 2, filling cat_key_dets positions 1 and 2; the third fetch returns a
				// nonzero code and ends the loop.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
				{
					_cnt += 1;
					((c__com_directory_catkey_dets)_com_directory_details.cat_key_dets[_com_directory_details.cat_key_dets.Extend((int)_cnt)]).category_name = _categoryname;
					((c__com_directory_catkey_dets)_com_directory_details.cat_key_dets[_com_directory_details.cat_key_dets.Extend((int)_cnt)]).category_code = _categorycode;
					// Keyword numbering restarts for every category.
					_cnt2 = new PBInt(0);
					// The keyword cursor runs on _pb_trans, not sqlca, and is opened and closed
					// once per category. It filters by both the record guid and the current
					// category code, so each keyword lands under the category it belongs to.
					_sr_cdk_c = new DBCursor("__DBVARPrefix_c3", new string[]{"select keyword,sr_cd_keywords.cdkword_guid    from sr_cd_kword_det join sr_cd_keywords on sr_cd_kword_det.cdkword_guid = sr_cd_keywords.cdkword_guid    where cd_ldet_guid = ", " and sr_cd_keywords.category_code = ", " "}, new IPBValue[]{cd_guid, _categorycode}, _pb_trans);
					if (_sr_cdk_c == null)
					{
						_sr_cdk_c = new DBCursor("__DBVARPrefix_c3", new string[]{"select keyword,sr_cd_keywords.cdkword_guid    from sr_cd_kword_det join sr_cd_keywords on sr_cd_kword_det.cdkword_guid = sr_cd_keywords.cdkword_guid    where cd_ldet_guid = ", " and sr_cd_keywords.category_code = ", " "}, new IPBValue[]{cd_guid, _categorycode}, _pb_trans);
					}
					PBSQL.Open(PBSession.CurrentSession.rtthis, _sr_cdk_c);
					// The inner loop tests only _pb_trans.SQLCode. Reaching the end of the
					// keywords therefore leaves sqlca.SQLCode at 0 from the last category fetch,
					// and the outer loop carries on to the next category.
					do
					{
						IPBValue[] _keyword_out = new IPBValue[]{_keywordname, _keywordcode};
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, _sr_cdk_c, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String}, _keyword_out);
						_keywordname = (PBString)_keyword_out[0];
						_keywordcode = (PBString)_keyword_out[1];
						// For example, the second keyword fetched for category 1 makes _cnt2 = 2
						// and is written to keyword_name and keyword_code position 2 of
						// cat_key_dets position 1.
						if (_pb_trans.SQLCode == new PBInt(0))
						{
							_cnt2 += 1;
							((c__com_directory_catkey_dets)_com_directory_details.cat_key_dets[_com_directory_details.cat_key_dets.Extend((int)_cnt)]).keyword_name[((c__com_directory_catkey_dets)_com_directory_details.cat_key_dets[_com_directory_details.cat_key_dets.Extend((int)_cnt)]).keyword_name.Extend((int)_cnt2)] = _keywordname;
							((c__com_directory_catkey_dets)_com_directory_details.cat_key_dets[_com_directory_details.cat_key_dets.Extend((int)_cnt)]).keyword_code[((c__com_directory_catkey_dets)_com_directory_details.cat_key_dets[_com_directory_details.cat_key_dets.Extend((int)_cnt)]).keyword_code.Extend((int)_cnt2)] = _keywordcode;
						}
					} while (!(_pb_trans.SQLCode != new PBInt(0)));
					// Closed before the next category fetch, because the same cursor is declared
					// and opened again on the next pass.
					PBSQL.Close(PBSession.CurrentSession.rtthis, _sr_cdk_c);
				}
			} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
			// The category cursor is closed only after all categories, and their nested keyword
			// passes, are done.
			PBSQL.Close(PBSession.CurrentSession.rtthis, _sr_cds_c);
			// Resets the shared counter so languages number from 1, whatever number of categories
			// was found.
			_cnt = new PBInt(0);
			// Language cursor on sqlca. It joins the record's language codes to their descriptions
			// in sr_common_codes.
			_sr_cdl_c = new DBCursor("__DBVARPrefix_c2", new string[]{"select code_desc,code_code    from sr_cd_language join sr_common_codes on sr_cd_language.language_code = sr_common_codes.code_code    where cd_ldet_guid = ", " "}, new IPBValue[]{cd_guid}, c__traveller.GetCurrentApplication().sqlca);
			if (_sr_cdl_c == null)
			{
				_sr_cdl_c = new DBCursor("__DBVARPrefix_c2", new string[]{"select code_desc,code_code    from sr_cd_language join sr_common_codes on sr_cd_language.language_code = sr_common_codes.code_code    where cd_ldet_guid = ", " "}, new IPBValue[]{cd_guid}, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, _sr_cdl_c);
			do
			{
				IPBValue[] _language_out = new IPBValue[]{_languagename, _languagecode};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, _sr_cdl_c, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String}, _language_out);
				_languagename = (PBString)_language_out[0];
				_languagecode = (PBString)_language_out[1];
				// A successful fetch writes name and code at the same position, so _languages[n]
				// and _langcode[n] always come from the same row.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
				{
					_cnt += 1;
					_languages[_languages.Extend((int)_cnt)] = _languagename;
					_langcode[_langcode.Extend((int)_cnt)] = _languagecode;
				}
			} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
			PBSQL.Close(PBSession.CurrentSession.rtthis, _sr_cdl_c);
			// Copies the gathered arrays onto the result after the cursor is closed; with no
			// language rows, nothing is written to either array before the copy.
			_com_directory_details.language.AssignFrom(_languages);
			_com_directory_details.language_code.AssignFrom(_langcode);
			// Resets the counter again so contacts also start at position 1.
			_cnt = new PBInt(0);
			// Contacts cursor on sqlca. It reads each extra contact stored under the record guid,
			// together with its private indicator.
			_sr_cdc_c = new DBCursor("__DBVARPrefix_c4", new string[]{"select contact_name,position_txt,email_addr,phone_no,mobile_no,private_ind    from sr_cd_contacts    where cd_ldet_guid = ", " "}, new IPBValue[]{cd_guid}, c__traveller.GetCurrentApplication().sqlca);
			if (_sr_cdc_c == null)
			{
				_sr_cdc_c = new DBCursor("__DBVARPrefix_c4", new string[]{"select contact_name,position_txt,email_addr,phone_no,mobile_no,private_ind    from sr_cd_contacts    where cd_ldet_guid = ", " "}, new IPBValue[]{cd_guid}, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, _sr_cdc_c);
			do
			{
				IPBValue[] _contact_out = new IPBValue[]{_contactnam, _positiontx, _emailadd, _phonenum, _mobilenu, _prvtindic};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, _sr_cdc_c, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, _contact_out);
				_contactnam = (PBString)_contact_out[0];
				_positiontx = (PBString)_contact_out[1];
				_emailadd = (PBString)_contact_out[2];
				_phonenum = (PBString)_contact_out[3];
				_mobilenu = (PBString)_contact_out[4];
				_prvtindic = (PBString)_contact_out[5];
				// Each successful row fills all six fields of the contact at position _cnt. The
				// final or failed fetch that ends the loop writes nothing.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
				{
					_cnt += 1;
					((c__com_directory_contacts)_com_directory_contacts[_com_directory_contacts.Extend((int)_cnt)]).contact_name = _contactnam;
					((c__com_directory_contacts)_com_directory_contacts[_com_directory_contacts.Extend((int)_cnt)]).position_txt = _positiontx;
					((c__com_directory_contacts)_com_directory_contacts[_com_directory_contacts.Extend((int)_cnt)]).email_addr = _emailadd;
					((c__com_directory_contacts)_com_directory_contacts[_com_directory_contacts.Extend((int)_cnt)]).phone_no = _phonenum;
					((c__com_directory_contacts)_com_directory_contacts[_com_directory_contacts.Extend((int)_cnt)]).mobile_no = _mobilenu;
					((c__com_directory_contacts)_com_directory_contacts[_com_directory_contacts.Extend((int)_cnt)]).private_ind = _prvtindic;
				}
			} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
			PBSQL.Close(PBSession.CurrentSession.rtthis, _sr_cdc_c);
			// additional_contacts receives the whole list in one copy after the cursor closes.
			_com_directory_details.additional_contacts.AssignFrom(_com_directory_contacts);
		}
		else
		{
			// Failure path: only ws_status and ws_message are set, and the other result fields
			// stay as CreateInstance produced them.
			ls_sqlerrtext = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			_com_directory_details.ws_status = new PBInt(-1);
			_com_directory_details.ws_message = ls_sqlerrtext;
		}
		// Runs after both branches, so the extra transaction is stopped and released before the
		// result is returned.
		PBSQL.Stop(PBSession.CurrentSession.rtthis, _pb_trans);
		this.DestroyObject(_pb_trans);
		return _com_directory_details;
	}
	#endregion
	#endregion
}
