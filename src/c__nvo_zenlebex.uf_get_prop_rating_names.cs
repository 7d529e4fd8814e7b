/*
 * Searches property records by person or company details. It builds a SOAP request from the
 * non-empty fields of a c__name_search plus fixed caller values, posts it only when at least one
 * search field is filled in, and parses the reply into a c__prop_rating_list of name details.
 * Parsing uses the same Pos and Mid text scanning as the address search: an "err" check, a
 * record-count gate, then one pass per <prop_rating_details> block with fields read in a fixed
 * order. Caller text is escaped with of_xml_text before it goes into the request.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__nvo_zenlebex : PBNonVisualObject {

	/// <summary>
	/// a_params must not be null, because its fields are read directly. search_limit and site are
	/// always sent. When every search field is blank, no request is made and an empty list with no
	/// status is returned.
	/// </summary>
	[PBFunctionAttribute(@"uf_get_prop_rating_names", PBModifier.Public,PBFunctionType.Function)]
	public virtual c__prop_rating_list uf_get_prop_rating_names(c__name_search a_params, PBString prop_sys, PBLong search_limit, PBString cloud_url, PBString user_id, PBString proc_exclude_ra, PBString proc_exclude_pt, PBString site){
		PBLong _pos_start = PBLong.DefaultValue;
		PBLong _pos_end = PBLong.DefaultValue;
		PBLong _endofrec_pos = PBLong.DefaultValue;
		PBLong _loop_ctr = PBLong.DefaultValue;
		PBLong _order_ctr = PBLong.DefaultValue;
		PBLong _error_pos = PBLong.DefaultValue;
		PBString _url = PBString.DefaultValue;
		PBString _body = PBString.DefaultValue;
		// _params_buf collects the optional search tags. Only filled-in fields add to it, and it
		// decides below whether the request is sent at all.
		PBString _params_buf = PBString.DefaultValue;
		PBString _response = PBString.DefaultValue;
		PBString _rec_buf = PBString.DefaultValue;
		PBString _rest_buf = PBString.DefaultValue;
		PBString _surname = PBString.DefaultValue;
		PBString _given_names = PBString.DefaultValue;
		PBString _title = PBString.DefaultValue;
		PBString _initials = PBString.DefaultValue;
		PBString _telephone = PBString.DefaultValue;
		PBString _work_phone = PBString.DefaultValue;
		PBString _mobile_phone = PBString.DefaultValue;
		PBString _fax_no = PBString.DefaultValue;
		PBString _email = PBString.DefaultValue;
		PBString _company_name = PBString.DefaultValue;
		PBString _name_ctr = PBString.DefaultValue;
		PBString _name_origin_code = PBString.DefaultValue;
		PBString _name_origin = PBString.DefaultValue;
		PBBoolean _set_obj = PBBoolean.DefaultValue;
		// The list comes from the session's CreateInstance and is returned on every path, whether
		// or not a request is sent.
		c__prop_rating_list a_prop_rating_list = (c__prop_rating_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__prop_rating_list));
		// The service page name is appended to cloud_url directly, so cloud_url must end with a
		// separator.
		_url = cloud_url+new PBString(@"ws_merit_property.asmx"); 
		_body = new PBString(@"<?xml version=""1.0"" encoding=""utf-8""?>")+ 
			new PBString(@"<soap:Envelope xmlns:soap=")+ 
			new PBString(@"""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema""><soap:Body>")+ 
			new PBString(@"<ws_prop_name_search xmlns=")+ 
			new PBString(@"""http://tempurl.org""> "); 
		// This is the fixed part of the request. Caller strings are escaped and search_limit is
		// rendered with String(). The envelope is left open here, because the closing tags are
		// added only once the filters are known.
		_body = _body+ 
			new PBString(@"<user_id>")+of_xml_text(user_id)+new PBString(@"</user_id> ")+ 
			new PBString(@"<property_sys>")+of_xml_text(prop_sys)+new PBString(@"</property_sys> ")+ 
			new PBString(@"<proc_exclude_ra>")+of_xml_text(proc_exclude_ra)+new PBString(@"</proc_exclude_ra> ")+ 
			new PBString(@"<proc_exclude_pt>")+of_xml_text(proc_exclude_pt)+new PBString(@"</proc_exclude_pt> ")+ 
			new PBString(@"<search_limit> ")+PBSystemFunctions.String(search_limit)+new PBString(@"</search_limit> ")+ 
			new PBString(@"<site> ")+of_xml_text(site)+new PBString(@"</site> "); 
		// A filter is added only when it is neither null nor empty, so a blank field means no
		// filter on that value rather than a match on blank. Example: surname Smith with every
		// other field empty gives the single tag "<surname>Smith</surname> ".
		if ( !PBSystemFunctions.IsNull(a_params.surname) && a_params.surname != new PBString(@"")) {
			_params_buf = _params_buf+ 
			new PBString(@"<surname>")+of_xml_text(a_params.surname)+new PBString(@"</surname> "); }
		if ( !PBSystemFunctions.IsNull(a_params.given_names) && a_params.given_names != new PBString(@"")) {
			_params_buf = _params_buf+ 
			new PBString(@"<given_names>")+of_xml_text(a_params.given_names)+new PBString(@"</given_names> "); }
		if ( !PBSystemFunctions.IsNull(a_params.pref_title) && a_params.pref_title != new PBString(@"")) {
			_params_buf = _params_buf+ 
			new PBString(@"<pref_title>")+of_xml_text(a_params.pref_title)+new PBString(@"</pref_title> "); }
		if ( !PBSystemFunctions.IsNull(a_params.telephone) && a_params.telephone != new PBString(@"")) {
			_params_buf = _params_buf+ 
			new PBString(@"<telephone>")+of_xml_text(a_params.telephone)+new PBString(@"</telephone> "); }
		if ( !PBSystemFunctions.IsNull(a_params.telephone) && a_params.telephone != new PBString(@"")) {
			_params_buf = _params_buf+ 
			new PBString(@"<telephone>")+of_xml_text(a_params.telephone)+new PBString(@"</telephone> "); }
		if ( !PBSystemFunctions.IsNull(a_params.work_phone) && a_params.work_phone != new PBString(@"")) {
			_params_buf = _params_buf+ 
			new PBString(@"<work_phone>")+of_xml_text(a_params.work_phone)+new PBString(@"</work_phone> "); }
		if ( !PBSystemFunctions.IsNull(a_params.mobile_no) && a_params.mobile_no != new PBString(@"")) {
			_params_buf = _params_buf+ 
			new PBString(@"<mobile_no>")+of_xml_text(a_params.mobile_no)+new PBString(@"</mobile_no> "); }
		if ( !PBSystemFunctions.IsNull(a_params.mobile_no) && a_params.mobile_no != new PBString(@"")) {
			_params_buf = _params_buf+ 
			new PBString(@"<mobile_no>")+of_xml_text(a_params.mobile_no)+new PBString(@"</mobile_no> "); }
		if ( !PBSystemFunctions.IsNull(a_params.fax_no) && a_params.fax_no != new PBString(@"")) {
			_params_buf = _params_buf+ 
			new PBString(@"<fax_no>")+of_xml_text(a_params.fax_no)+new PBString(@"</fax_no> "); }
		if ( !PBSystemFunctions.IsNull(a_params.email_address) && a_params.email_address != new PBString(@"")) {
			_params_buf = _params_buf+ 
			new PBString(@"<email_address>")+of_xml_text(a_params.email_address)+new PBString(@"</email_address> "); }
		if ( !PBSystemFunctions.IsNull(a_params.email_address) && a_params.email_address != new PBString(@"")) {
			_params_buf = _params_buf+ 
			new PBString(@"<email_address>")+of_xml_text(a_params.email_address)+new PBString(@"</email_address> "); }
		if ( !PBSystemFunctions.IsNull(a_params.company_name) && a_params.company_name != new PBString(@"")) {
			_params_buf = _params_buf+ 
			new PBString(@"<company_name>")+of_xml_text(a_params.company_name)+new PBString(@"</company_name> "); }
		// With no filter at all, the envelope is never closed and nothing is sent. _response then
		// keeps its initial value and the parse step below is skipped.
		if ( _params_buf != new PBString(@"") ) {
			_body = _body+ 
			new PBString(@"<search_params>")+_params_buf+new PBString(@"</search_params> ")+ 
			new PBString(@"</ws_prop_name_search> ")+ 
			new PBString(@"</soap:Body> ")+ 
			new PBString(@"</soap:Envelope> "); 
			// The last argument is the SOAP action, whose final segment matches the request
			// element name. The reply string is all that this method parses.
			_response = c__f_rs_web_service.f_rs_web_service(new PBString(@"POST"), _url, new PBString(@""), _body, new PBString(@"DORSARIX"), new PBString(@"http://tempurl.org/ws_prop_name_search")); }
		if ( _response != new PBString(@"") ) { 
			// Any "err" text in the reply before the first record is treated as failure. The
			// full reply is stored in ws_message.
			_pos_end = PBSystemFunctions.Pos(_response, new PBString(@"err")); 
			_pos_start = PBSystemFunctions.Pos(_response, new PBString(@"<prop_rating_details>")); 
			// Worked example: "err" at 45 with the first record tag at 200 counts as failure. A
			// reply whose records contain "err" somewhere after position 200 is parsed normally,
			// because 45-style positions before the first record are the only ones that matter.
			if ( _pos_end > new PBInt(0) && (_pos_start == new PBInt(0) || _pos_end < _pos_start) ) { 
				a_prop_rating_list.ws_status = new PBInt(-1); 
				a_prop_rating_list.ws_message = _response; }
			else { 
				// The count lies between <record_num> and </record_num>. The start is the opening
				// position plus 12, and the length is the closing position minus that start. With
				// the opening tag at 60 and "5" inside, the start is 72 and the length is 73 - 72
				// = 1.
				_pos_start = PBSystemFunctions.Pos(_response, new PBString(@"<record_num>")); 
				_pos_end = PBSystemFunctions.Pos(_response, new PBString(@"</record_num>")); 
				_rec_buf = PBSystemFunctions.Mid(_response, _pos_start+PBSystemFunctions.Len(new PBString(@"<record_num>")), _pos_end-(_pos_start+PBSystemFunctions.Len(new PBString(@"<record_num>")))); 
				// A null or empty count is replaced by "0", which makes the gate below skip
				// parsing.
				if ( PBSystemFunctions.IsNull(_rec_buf) || _rec_buf == new PBString(@"")) {
					_rec_buf = new PBString(@"0"); }
				// The count only gates parsing and does not limit the loop. Blocks are read until
				// Pos finds no further opening tag.
				if ( PBSystemFunctions.Long(_rec_buf) > new PBInt(0) ) { 
					_rec_buf = _response; 
					// _pos_start is set to 1 only so the first while test passes. Each pass then
					// reassigns it, and 0 ends the loop.
					_pos_start = new PBInt(1); 
					_loop_ctr = new PBInt(1); 
					while (_pos_start != new PBInt(0)) {
						_set_obj = new PBBoolean(false); 
						_pos_start = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<prop_rating_details>")); 
						if ( _pos_start > new PBInt(0) ) { 
							_pos_end = PBSystemFunctions.Pos(_rec_buf, new PBString(@"</prop_rating_datetails>")); 
							// Drops the text through the 21-character opening tag, so the buffer
							// starts at the block's contents.
							_rec_buf = PBSystemFunctions.Mid(_rec_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<prop_rating_details>"))); 
							// Fields are read only from this record; the rest is kept for the next pass.
							_pos_end = PBSystemFunctions.Pos(_rec_buf, new PBString(@"</prop_rating_details>")); 
							if ( _pos_end > new PBInt(0) ) { 
								// _rest_buf keeps the text from the closing tag on for the next
								// pass, and _rec_buf is cut to this block's contents. If there is
								// no closing tag, nothing is split here.
								_rest_buf = PBSystemFunctions.Mid(_rec_buf, _pos_end); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, new PBInt(1), _pos_end-new PBInt(1)); }
							_surname = new PBString(@""); 
							_given_names = new PBString(@""); 
							_title = new PBString(@""); 
							_initials = new PBString(@""); 
							_telephone = new PBString(@""); 
							_work_phone = new PBString(@""); 
							_mobile_phone = new PBString(@""); 
							_fax_no = new PBString(@""); 
							_email = new PBString(@""); 
							_company_name = new PBString(@""); 
							_name_ctr = new PBString(@""); 
							_name_origin_code = new PBString(@""); 
							_name_origin = new PBString(@""); 
							// Fields are matched in this fixed order within this record.
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<surname>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								// Every field is cleared at the start of the record, so a record
								// without it leaves that value empty.
								_surname = new PBString(@""); 
								// Example of the extraction pattern: for "<surname>Lee</surname>"
								// at position 1, the 9-character tag is skipped and the tail
								// starts "Lee</surname>". The closing tag is found at 4, and
								// Mid(tail, 1, 3) gives "Lee".
								_surname = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<surname>"))); 
								_error_pos = PBSystemFunctions.Pos(_surname, new PBString(@"</surname>")); 
								_surname = PBSystemFunctions.Mid(_surname, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</surname>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							// Given names are read from a <given_name> tag and later stored in the
							// entry's given_name field.
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<given_name>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_given_names = new PBString(@""); 
								_given_names = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<given_name>"))); 
								_error_pos = PBSystemFunctions.Pos(_given_names, new PBString(@"</given_name>")); 
								_given_names = PBSystemFunctions.Mid(_given_names, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</given_name>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<title>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_title = new PBString(@""); 
								_title = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<title>"))); 
								_error_pos = PBSystemFunctions.Pos(_title, new PBString(@"</title>")); 
								_title = PBSystemFunctions.Mid(_title, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</title>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<initials>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_initials = new PBString(@""); 
								_initials = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<initials>"))); 
								_error_pos = PBSystemFunctions.Pos(_initials, new PBString(@"</initials>")); 
								_initials = PBSystemFunctions.Mid(_initials, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</initials>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							// The reply tags here are telephone, work_phone, mobile_phone, fax_no
							// and email, while the request used mobile_no and email_address for
							// the matching filters.
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<telephone>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_telephone = new PBString(@""); 
								_telephone = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<telephone>"))); 
								_error_pos = PBSystemFunctions.Pos(_telephone, new PBString(@"</telephone>")); 
								_telephone = PBSystemFunctions.Mid(_telephone, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</telephone>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<work_phone>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_work_phone = new PBString(@""); 
								_work_phone = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<work_phone>"))); 
								_error_pos = PBSystemFunctions.Pos(_work_phone, new PBString(@"</work_phone>")); 
								_work_phone = PBSystemFunctions.Mid(_work_phone, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</telephone>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<mobile_phone>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_mobile_phone = new PBString(@""); 
								_mobile_phone = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<mobile_phone>"))); 
								_error_pos = PBSystemFunctions.Pos(_mobile_phone, new PBString(@"</mobile_phone>")); 
								_mobile_phone = PBSystemFunctions.Mid(_mobile_phone, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</mobile_phone>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<fax_no>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_fax_no = new PBString(@""); 
								_fax_no = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<fax_no>"))); 
								_error_pos = PBSystemFunctions.Pos(_fax_no, new PBString(@"</fax_no>")); 
								_fax_no = PBSystemFunctions.Mid(_fax_no, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</fax_no>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<email>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_email = new PBString(@""); 
								_email = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<email>"))); 
								_error_pos = PBSystemFunctions.Pos(_email, new PBString(@"</email>")); 
								_email = PBSystemFunctions.Mid(_email, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</email>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<company_name>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_company_name = new PBString(@""); 
								_company_name = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<company_name>"))); 
								_error_pos = PBSystemFunctions.Pos(_company_name, new PBString(@"</company_name>")); 
								_company_name = PBSystemFunctions.Mid(_company_name, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</company_name>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							// name_ctr is kept as text until the entry is stored, where Long turns
							// "1042" into 1042.
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<name_ctr>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_name_ctr = new PBString(@""); 
								_name_ctr = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<name_ctr>"))); 
								_error_pos = PBSystemFunctions.Pos(_name_ctr, new PBString(@"</name_ctr>")); 
								_name_ctr = PBSystemFunctions.Mid(_name_ctr, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</name_ctr>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							// name_origin_code is searched before name_origin. "<name_origin>"
							// cannot match inside "<name_origin_code>", because the character
							// after "origin" differs.
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<name_origin_code>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_name_origin_code = new PBString(@""); 
								_name_origin_code = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<name_origin_code>"))); 
								_error_pos = PBSystemFunctions.Pos(_name_origin_code, new PBString(@"</name_origin_code>")); 
								_name_origin_code = PBSystemFunctions.Mid(_name_origin_code, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</name_origin_code>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<name_origin>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_name_origin = new PBString(@""); 
								_name_origin = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<name_origin>"))); 
								_error_pos = PBSystemFunctions.Pos(_name_origin, new PBString(@"</name_origin>")); 
								_name_origin = PBSystemFunctions.Mid(_name_origin, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</name_origin>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							// An entry is stored only when at least one tag was found in the
							// block. Fields whose tag was absent keep the empty value they were
							// given at the start of the block.
							if ( _set_obj == new PBBoolean(true) ) {
								// All fourteen writes below call Extend with the same _order_ctr,
								// so they fill one entry at indexes 1, 2, 3 in block order.
								// order_no is set to 2, as in the address search.
								_order_ctr = _order_ctr+new PBInt(1); 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).surname = _surname; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).given_name = _given_names; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).title = _title; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).initials = _initials; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).telephone = _telephone; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).work_phone = _work_phone; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).mobile_phone = _mobile_phone; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).fax_no = _fax_no; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).email = _email; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).company_name = _company_name; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).name_ctr = PBSystemFunctions.Long(_name_ctr); 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).order_no = new PBInt(2); 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).name_origin_code = _name_origin_code; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).name_origin = _name_origin; 
								}
							// After a block with a closing tag, parsing resumes from the saved
							// text, which starts at that tag, so the next Pos finds the following
							// block.
							if ( _pos_end > new PBInt(0) ) { 
								_rec_buf = _rest_buf; }}
					} }}}
		// On failure the list carries ws_status -1 and the whole reply in ws_message. Otherwise it
		// carries the parsed entries and no status.
		return a_prop_rating_list;
	}
}
