/*
 * Fetches property details for an address. It builds a SOAP request whose <a_addr_help> element
 * holds only the filled-in parts of a c__st_rs_addr_help, posts it when at least one part is
 * present, and turns each <property_details> block of the reply into an entry of a
 * c__property_list. Unlike the name and address searches, it reads no record count: every block
 * found is parsed. The buffer moves past each block using the text saved after its closing tag.
 * Fields missing from a block stay empty, and a block with no recognised field adds nothing.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__nvo_zenlebex : PBNonVisualObject {

	/// <summary>
	/// a_addr_help must not be null, since its fields are read directly. If none of its parts is
	/// filled in, no request is sent and an empty list with no status is returned.
	/// </summary>
	[PBFunctionAttribute(@"uf_get_property", PBModifier.Public,PBFunctionType.Function)]
	public virtual c__property_list uf_get_property(PBString user_id, PBString prop_sys, PBString cloud_url, PBString proc_exclude_ra, PBString proc_exclude_pt, c__st_rs_addr_help a_addr_help){
		PBLong _pos_start = PBLong.DefaultValue;
		PBLong _pos_end = PBLong.DefaultValue;
		PBLong _endofrec_pos = PBLong.DefaultValue;
		PBLong _loop_ctr = PBLong.DefaultValue;
		PBLong _order_ctr = PBLong.DefaultValue;
		PBLong _error_pos = PBLong.DefaultValue;
		PBString _url = PBString.DefaultValue;
		PBString _body = PBString.DefaultValue;
		PBString _response = PBString.DefaultValue;
		PBString _response_buf = PBString.DefaultValue;
		PBString _rest_buf = PBString.DefaultValue;
		PBString _house_number = PBString.DefaultValue;
		PBString _house_suffix = PBString.DefaultValue;
		PBString _street_name = PBString.DefaultValue;
		PBString _street_type = PBString.DefaultValue;
		PBString _locality = PBString.DefaultValue;
		PBString _postcode = PBString.DefaultValue;
		PBString _address_ctr = PBString.DefaultValue;
		PBString _property_no = PBString.DefaultValue;
		PBString _legal = PBString.DefaultValue;
		PBString _assessment_no = PBString.DefaultValue;
		PBString _rate_analysis = PBString.DefaultValue;
		PBString _status = PBString.DefaultValue;
		PBString _prop_type = PBString.DefaultValue;
		PBString _addr_help = PBString.DefaultValue;
		PBBoolean _set_obj = PBBoolean.DefaultValue;
		// Created through the session and returned on every path.
		c__property_list a_property_list = (c__property_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__property_list));
		// cloud_url must end with a separator, because the service page name is appended with
		// none.
		_url = cloud_url+new PBString(@"ws_merit_property.asmx"); 
		_body = new PBString(@"<?xml version=""1.0"" encoding=""utf-8""?>")+ 
			new PBString(@"<soap:Envelope xmlns:soap=")+ 
			new PBString(@"""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema""><soap:Body>")+ 
			new PBString(@"<ws_get_property xmlns=")+ 
			new PBString(@"""http://tempurl.org"">"); 
		// Only the four caller strings are sent in the fixed part, each escaped; the address parts
		// follow inside <a_addr_help>.
		_body = _body+ 
			new PBString(@"<user_id>")+of_xml_text(user_id)+new PBString(@"</user_id> ")+ 
			new PBString(@"<property_sys>")+of_xml_text(prop_sys)+new PBString(@"</property_sys> ")+ 
			new PBString(@"<proc_exclude_ra>")+of_xml_text(proc_exclude_ra)+new PBString(@"</proc_exclude_ra> ")+ 
			new PBString(@"<proc_exclude_pt>")+of_xml_text(proc_exclude_pt)+new PBString(@"</proc_exclude_pt> "); 
		// _addr_help is set to "" here so the emptiness test below compares against a known start
		// value.
		_addr_help = new PBString(@""); 
		// House numbers are numeric, so they are rendered with String() and not escaped. They are
		// included only when non-null and not 0, which means 0 is treated as not given. Example:
		// s_house_no 14 adds "<s_house_no>14</s_house_no>".
		if ( !PBSystemFunctions.IsNull(a_addr_help.s_house_no) && a_addr_help.s_house_no != new PBInt(0)) {
			_addr_help = _addr_help+ 
			new PBString(@"<s_house_no>")+PBSystemFunctions.String(a_addr_help.s_house_no)+new PBString(@"</s_house_no>"); }
		// Text parts are included only when non-null and non-empty, and they are escaped first.
		// The s_l_ parts follow the same rules as the s_ parts.
		if ( !PBSystemFunctions.IsNull(a_addr_help.s_street) && a_addr_help.s_street != new PBString(@"")) {
			_addr_help = _addr_help+ 
			new PBString(@"<s_street>")+of_xml_text(a_addr_help.s_street)+new PBString(@"</s_street>"); }
		if ( !PBSystemFunctions.IsNull(a_addr_help.s_type) && a_addr_help.s_type != new PBString(@"")) {
			_addr_help = _addr_help+ 
			new PBString(@"<s_type>")+of_xml_text(a_addr_help.s_type)+new PBString(@"</s_type>"); }
		if ( !PBSystemFunctions.IsNull(a_addr_help.s_locality) && a_addr_help.s_locality != new PBString(@"")) {
			_addr_help = _addr_help+ 
			new PBString(@"<s_locality>")+of_xml_text(a_addr_help.s_locality)+new PBString(@"</s_locality>"); }
		// Same rule as s_house_no: a zero or null value leaves the tag out entirely.
		if ( !PBSystemFunctions.IsNull(a_addr_help.s_l_house_no) && a_addr_help.s_l_house_no != new PBInt(0)) {
			_addr_help = _addr_help+ 
			new PBString(@"<s_l_house_no>")+PBSystemFunctions.String(a_addr_help.s_l_house_no)+new PBString(@"</s_l_house_no>"); }
		if ( !PBSystemFunctions.IsNull(a_addr_help.s_l_street) && a_addr_help.s_l_street != new PBString(@"")) {
			_addr_help = _addr_help+ 
			new PBString(@"<s_l_street>")+of_xml_text(a_addr_help.s_l_street)+new PBString(@"</s_l_street>"); }
		if ( !PBSystemFunctions.IsNull(a_addr_help.s_l_type) && a_addr_help.s_l_type != new PBString(@"")) {
			_addr_help = _addr_help+ 
			new PBString(@"<s_l_type>")+of_xml_text(a_addr_help.s_l_type)+new PBString(@"</s_l_type>"); }
		if ( !PBSystemFunctions.IsNull(a_addr_help.s_l_locality) && a_addr_help.s_l_locality != new PBString(@"")) {
			_addr_help = _addr_help+ 
			new PBString(@"<s_l_locality>")+of_xml_text(a_addr_help.s_l_locality)+new PBString(@"</s_l_locality>"); }
		// The envelope is closed and the request is sent only when at least one part was added.
		// Otherwise _response stays at its initial value and parsing is skipped.
		if ( _addr_help != new PBString(@"") ) {
			_body = _body+ 
			new PBString(@"<a_addr_help>")+_addr_help+new PBString(@"</a_addr_help>")+ 
			new PBString(@"</ws_get_property> ")+ 
			new PBString(@"</soap:Body> ")+ 
			new PBString(@"</soap:Envelope> "); 
			// The final argument is the SOAP action, whose last segment matches the request
			// element name.
			_response = c__f_rs_web_service.f_rs_web_service(new PBString(@"POST"), _url, new PBString(@""), _body, new PBString(@"DORSARIX"), new PBString(@"http://tempurl.org/ws_get_property")); }
		if ( _response != new PBString(@"") ) { 
			// Any "err" text before the first property_details block is treated as a failure response.
			_pos_end = PBSystemFunctions.Pos(_response, new PBString(@"err")); 
			_pos_start = PBSystemFunctions.Pos(_response, new PBString(@"<property_details>")); 
			// Worked example: "err" at 40 with the first block at 300 sets ws_status -1 and copies
			// the reply. "err" first appearing at 900, inside a block that starts at 300, does
			// not.
			if ( _pos_end > new PBInt(0) && (_pos_start == new PBInt(0) || _pos_end < _pos_start) ) { 
				a_property_list.ws_status = new PBInt(-1); 
				a_property_list.ws_message = _response; }
			else { 
				// The reply is copied so _response keeps the full text while _response_buf is cut
				// down. _pos_start is set to 1 only so the first loop test passes.
				_response_buf = _response; 
				_pos_start = new PBInt(1); 
				_loop_ctr = new PBInt(1); 
				// Each pass handles one block, and the loop ends when Pos finds no further
				// <property_details> tag.
				while (_pos_start != new PBInt(0)) {
					_set_obj = new PBBoolean(false); 
					_pos_start = PBSystemFunctions.Pos(_response_buf, new PBString(@"<property_details>")); 
					if ( _pos_start > new PBInt(0) ) { 
						_pos_end = PBSystemFunctions.Pos(_response_buf, new PBString(@"</property_details>")); 
						// Keeps only this block's contents; the text after it is kept for the next pass.
						_rest_buf = PBSystemFunctions.Mid(_response_buf, _pos_end+PBSystemFunctions.Len(new PBString(@"</property_details>"))); 
						// Block bounds, worked: with the 18-character opening tag at 10 and the
						// closing tag at 60, the rest begins at 60 + 19 = 79. The contents start
						// at 28 with length 60 - 10 - 18 = 32, covering characters 28 to 59.
						_response_buf = PBSystemFunctions.Mid(_response_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<property_details>")), _pos_end-_pos_start-PBSystemFunctions.Len(new PBString(@"<property_details>"))); 
						_house_number = new PBString(@""); 
						_house_suffix = new PBString(@""); 
						_street_name = new PBString(@""); 
						_street_type = new PBString(@""); 
						_locality = new PBString(@""); 
						_postcode = new PBString(@""); 
						_property_no = new PBString(@""); 
						_address_ctr = new PBString(@""); 
						_legal = new PBString(@""); 
						_assessment_no = new PBString(@""); 
						_rate_analysis = new PBString(@""); 
						_prop_type = new PBString(@""); 
						_status = new PBString(@""); 
						// Fields are read in this fixed order. Each is optional and searched in
						// the rest of the block.
						_endofrec_pos = PBSystemFunctions.Pos(_response_buf, new PBString(@"<house_number>")); 
						if ( _endofrec_pos > new PBInt(0) ) { 
							// Every field is cleared at the start of the block, so a record
							// without it leaves that value empty.
							_house_number = new PBString(@""); 
							// Extraction pattern: the text after the opening tag is taken, the
							// closing tag is found in it, and the characters before that are kept.
							// For "<house_number>8</house_number>", this leaves "8".
							_house_number = PBSystemFunctions.Mid(_response_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<house_number>"))); 
							_error_pos = PBSystemFunctions.Pos(_house_number, new PBString(@"</house_number>")); 
							_house_number = PBSystemFunctions.Mid(_house_number, new PBInt(1), _error_pos-new PBInt(1)); 
							_response_buf = PBSystemFunctions.Mid(_response_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</house_number>"))); 
							if ( _set_obj == new PBBoolean(false) ) {
								_set_obj = new PBBoolean(true); }}
						_endofrec_pos = PBSystemFunctions.Pos(_response_buf, new PBString(@"<house_suffix>")); 
						if ( _endofrec_pos > new PBInt(0) ) { 
							_house_suffix = new PBString(@""); 
							_house_suffix = PBSystemFunctions.Mid(_response_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<house_suffix>"))); 
							_error_pos = PBSystemFunctions.Pos(_house_suffix, new PBString(@"</house_suffix>")); 
							_house_suffix = PBSystemFunctions.Mid(_house_suffix, new PBInt(1), _error_pos-new PBInt(1)); 
							_response_buf = PBSystemFunctions.Mid(_response_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</house_suffix>"))); 
							if ( _set_obj == new PBBoolean(false) ) {
								_set_obj = new PBBoolean(true); }}
						_endofrec_pos = PBSystemFunctions.Pos(_response_buf, new PBString(@"<street_name>")); 
						if ( _endofrec_pos > new PBInt(0) ) { 
							_street_name = new PBString(@""); 
							_street_name = PBSystemFunctions.Mid(_response_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<street_name>"))); 
							_error_pos = PBSystemFunctions.Pos(_street_name, new PBString(@"</street_name>")); 
							_street_name = PBSystemFunctions.Mid(_street_name, new PBInt(1), _error_pos-new PBInt(1)); 
							_response_buf = PBSystemFunctions.Mid(_response_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</street_name>"))); 
							if ( _set_obj == new PBBoolean(false) ) {
								_set_obj = new PBBoolean(true); }}
						_endofrec_pos = PBSystemFunctions.Pos(_response_buf, new PBString(@"<street_type>")); 
						if ( _endofrec_pos > new PBInt(0) ) { 
							_street_type = new PBString(@""); 
							_street_type = PBSystemFunctions.Mid(_response_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<street_type>"))); 
							_error_pos = PBSystemFunctions.Pos(_street_type, new PBString(@"</street_type>")); 
							_street_type = PBSystemFunctions.Mid(_street_type, new PBInt(1), _error_pos-new PBInt(1)); 
							_response_buf = PBSystemFunctions.Mid(_response_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</street_type>"))); 
							if ( _set_obj == new PBBoolean(false) ) {
								_set_obj = new PBBoolean(true); }}
						// Locality comes from a <locality_name> tag and is stored in the entry's
						// locality field.
						_endofrec_pos = PBSystemFunctions.Pos(_response_buf, new PBString(@"<locality_name>")); 
						if ( _endofrec_pos > new PBInt(0) ) { 
							_locality = new PBString(@""); 
							_locality = PBSystemFunctions.Mid(_response_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<locality_name>"))); 
							_error_pos = PBSystemFunctions.Pos(_locality, new PBString(@"</locality_name>")); 
							_locality = PBSystemFunctions.Mid(_locality, new PBInt(1), _error_pos-new PBInt(1)); 
							_response_buf = PBSystemFunctions.Mid(_response_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</locality_name>"))); 
							if ( _set_obj == new PBBoolean(false) ) {
								_set_obj = new PBBoolean(true); }}
						_endofrec_pos = PBSystemFunctions.Pos(_response_buf, new PBString(@"<postcode>")); 
						if ( _endofrec_pos > new PBInt(0) ) { 
							_postcode = new PBString(@""); 
							_postcode = PBSystemFunctions.Mid(_response_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<postcode>"))); 
							_error_pos = PBSystemFunctions.Pos(_postcode, new PBString(@"</postcode>")); 
							_postcode = PBSystemFunctions.Mid(_postcode, new PBInt(1), _error_pos-new PBInt(1)); 
							_response_buf = PBSystemFunctions.Mid(_response_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</postcode>"))); 
							if ( _set_obj == new PBBoolean(false) ) {
								_set_obj = new PBBoolean(true); }}
						_endofrec_pos = PBSystemFunctions.Pos(_response_buf, new PBString(@"<property_no>")); 
						if ( _endofrec_pos > new PBInt(0) ) { 
							_property_no = new PBString(@""); 
							_property_no = PBSystemFunctions.Mid(_response_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<property_no>"))); 
							_error_pos = PBSystemFunctions.Pos(_property_no, new PBString(@"</property_no>")); 
							_property_no = PBSystemFunctions.Mid(_property_no, new PBInt(1), _error_pos-new PBInt(1)); 
							_response_buf = PBSystemFunctions.Mid(_response_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</property_no>"))); 
							if ( _set_obj == new PBBoolean(false) ) {
								_set_obj = new PBBoolean(true); }}
						_endofrec_pos = PBSystemFunctions.Pos(_response_buf, new PBString(@"<address_ctr>")); 
						if ( _endofrec_pos > new PBInt(0) ) { 
							_address_ctr = new PBString(@""); 
							_address_ctr = PBSystemFunctions.Mid(_response_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<address_ctr>"))); 
							_error_pos = PBSystemFunctions.Pos(_address_ctr, new PBString(@"</address_ctr>")); 
							_address_ctr = PBSystemFunctions.Mid(_address_ctr, new PBInt(1), _error_pos-new PBInt(1)); 
							_response_buf = PBSystemFunctions.Mid(_response_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</address_ctr>"))); 
							if ( _set_obj == new PBBoolean(false) ) {
								_set_obj = new PBBoolean(true); }}
						// The legal description is read from <legal_description> into _legal and
						// stored as legal_description.
						_endofrec_pos = PBSystemFunctions.Pos(_response_buf, new PBString(@"<legal_description>")); 
						if ( _endofrec_pos > new PBInt(0) ) { 
							_legal = new PBString(@""); 
							_legal = PBSystemFunctions.Mid(_response_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<legal_description>"))); 
							_error_pos = PBSystemFunctions.Pos(_legal, new PBString(@"</legal_description>")); 
							_legal = PBSystemFunctions.Mid(_legal, new PBInt(1), _error_pos-new PBInt(1)); 
							_response_buf = PBSystemFunctions.Mid(_response_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</legal_description>"))); 
							if ( _set_obj == new PBBoolean(false) ) {
								_set_obj = new PBBoolean(true); }}
						// assessment_no and rate_analysis are read as text and stored unchanged;
						// neither is converted.
						_endofrec_pos = PBSystemFunctions.Pos(_response_buf, new PBString(@"<assessment_no>")); 
						if ( _endofrec_pos > new PBInt(0) ) { 
							_assessment_no = new PBString(@""); 
							_assessment_no = PBSystemFunctions.Mid(_response_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<assessment_no>"))); 
							_error_pos = PBSystemFunctions.Pos(_assessment_no, new PBString(@"</assessment_no>")); 
							_assessment_no = PBSystemFunctions.Mid(_assessment_no, new PBInt(1), _error_pos-new PBInt(1)); 
							_response_buf = PBSystemFunctions.Mid(_response_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</assessment_no>"))); 
							if ( _set_obj == new PBBoolean(false) ) {
								_set_obj = new PBBoolean(true); }}
						_endofrec_pos = PBSystemFunctions.Pos(_response_buf, new PBString(@"<rate_analysis>")); 
						if ( _endofrec_pos > new PBInt(0) ) { 
							_rate_analysis = new PBString(@""); 
							_rate_analysis = PBSystemFunctions.Mid(_response_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<rate_analysis>"))); 
							_error_pos = PBSystemFunctions.Pos(_rate_analysis, new PBString(@"</rate_analysis>")); 
							_rate_analysis = PBSystemFunctions.Mid(_rate_analysis, new PBInt(1), _error_pos-new PBInt(1)); 
							_response_buf = PBSystemFunctions.Mid(_response_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</rate_analysis>"))); 
							if ( _set_obj == new PBBoolean(false) ) {
								_set_obj = new PBBoolean(true); }}
						_endofrec_pos = PBSystemFunctions.Pos(_response_buf, new PBString(@"<prop_type>")); 
						if ( _endofrec_pos > new PBInt(0) ) { 
							_prop_type = new PBString(@""); 
							_prop_type = PBSystemFunctions.Mid(_response_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<prop_type>"))); 
							_error_pos = PBSystemFunctions.Pos(_prop_type, new PBString(@"</prop_type>")); 
							_prop_type = PBSystemFunctions.Mid(_prop_type, new PBInt(1), _error_pos-new PBInt(1)); 
							_response_buf = PBSystemFunctions.Mid(_response_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</prop_type>"))); 
							if ( _set_obj == new PBBoolean(false) ) {
								_set_obj = new PBBoolean(true); }}
						// <status> belongs to each property entry and is separate from the list's
						// ws_status, which only this method's failure path sets.
						_endofrec_pos = PBSystemFunctions.Pos(_response_buf, new PBString(@"<status>")); 
						if ( _endofrec_pos > new PBInt(0) ) { 
							_status = new PBString(@""); 
							_status = PBSystemFunctions.Mid(_response_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<status>"))); 
							_error_pos = PBSystemFunctions.Pos(_status, new PBString(@"</status>")); 
							_status = PBSystemFunctions.Mid(_status, new PBInt(1), _error_pos-new PBInt(1)); 
							_response_buf = PBSystemFunctions.Mid(_response_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</status>"))); 
							if ( _set_obj == new PBBoolean(false) ) {
								_set_obj = new PBBoolean(true); }}
						// An entry is stored only when at least one tag was found in the block.
						// All thirteen writes go through Extend with the same _order_ctr, so they
						// fill one entry. address_ctr is converted with Long, so "57" becomes 57.
						// No order_no is set here.
						if (_set_obj == new PBBoolean(true)) {
							_order_ctr = _order_ctr+new PBInt(1); 
							((c__property_details)a_property_list.property_dets[a_property_list.property_dets.Extend((int)_order_ctr)]).house_number = _house_number; 
							((c__property_details)a_property_list.property_dets[a_property_list.property_dets.Extend((int)_order_ctr)]).house_suffix = _house_suffix; 
							((c__property_details)a_property_list.property_dets[a_property_list.property_dets.Extend((int)_order_ctr)]).street_name = _street_name; 
							((c__property_details)a_property_list.property_dets[a_property_list.property_dets.Extend((int)_order_ctr)]).street_type = _street_type; 
							((c__property_details)a_property_list.property_dets[a_property_list.property_dets.Extend((int)_order_ctr)]).locality = _locality; 
							((c__property_details)a_property_list.property_dets[a_property_list.property_dets.Extend((int)_order_ctr)]).postcode = _postcode; 
							((c__property_details)a_property_list.property_dets[a_property_list.property_dets.Extend((int)_order_ctr)]).property_no = _property_no; 
							((c__property_details)a_property_list.property_dets[a_property_list.property_dets.Extend((int)_order_ctr)]).address_ctr = PBSystemFunctions.Long(_address_ctr); 
							((c__property_details)a_property_list.property_dets[a_property_list.property_dets.Extend((int)_order_ctr)]).legal_description = _legal; 
							((c__property_details)a_property_list.property_dets[a_property_list.property_dets.Extend((int)_order_ctr)]).assessment_no = _assessment_no; 
							((c__property_details)a_property_list.property_dets[a_property_list.property_dets.Extend((int)_order_ctr)]).rate_analysis = _rate_analysis; 
							((c__property_details)a_property_list.property_dets[a_property_list.property_dets.Extend((int)_order_ctr)]).status = _status; 
							((c__property_details)a_property_list.property_dets[a_property_list.property_dets.Extend((int)_order_ctr)]).prop_type = _prop_type; }
						// The buffer moves on to the text after the closing tag whether or not an
						// entry was stored, so a block with no recognised field is simply skipped.
						_response_buf = _rest_buf; }
				} }}
		// On failure, ws_status is -1 and ws_message holds the reply. Otherwise the list holds one
		// entry per block that had at least one field.
		return a_property_list;
	}
}
