/*
 * Runs a general search. It sends a search type, a search parameter and an optional list of
 * property numbers, then turns each <search_details> block of the reply into an entry of a
 * c__search_list with four text fields. Parsing uses Pos and Mid. A record-count gate is read from
 * the reply's <ws_status> tag, and each field search is bounded by the current block's closing
 * tag, so a missing field cannot borrow a value from the next block.
 */
using Sybase.PowerBuilder;

public partial class c__nvo_zenlebex : PBNonVisualObject {

	/// <summary>
	/// search_param is required. A null or empty value skips the request and returns an empty list
	/// with no status. prop_nos may be empty.
	/// </summary>
	[PBFunctionAttribute(@"uf_search", PBModifier.Public,PBFunctionType.Function)]
	public virtual c__search_list uf_search(PBString user_id, PBString prop_sys, PBString cloud_url, PBString search_type, PBString search_param, [PBArrayAttribute(typeof(PBString))] PBUnboundedStringArray prop_nos){
		PBLong _pos_start = PBLong.DefaultValue;
		PBLong _pos_end = PBLong.DefaultValue;
		PBLong _endofrec_pos = PBLong.DefaultValue;
		PBLong _loop_ctr = PBLong.DefaultValue;
		PBLong _order_ctr = PBLong.DefaultValue;
		PBLong _error_pos = PBLong.DefaultValue;
		PBLong _loop_prop_ctr = PBLong.DefaultValue;
		PBString _url = PBString.DefaultValue;
		PBString _body = PBString.DefaultValue;
		PBString _response = PBString.DefaultValue;
		PBString _response_buf = PBString.DefaultValue;
		PBString _rec_ctr = PBString.DefaultValue;
		PBString _result_type = PBString.DefaultValue;
		PBString _key_id = PBString.DefaultValue;
		PBString _description = PBString.DefaultValue;
		PBString _result_code = PBString.DefaultValue;
		PBString _prop_no = PBString.DefaultValue;
		PBBoolean _set_obj = PBBoolean.DefaultValue;
		// Created through the session and returned on every path.
		c__search_list a_search_list = (c__search_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_list));
		if ( !PBSystemFunctions.IsNull(search_param) && search_param != new PBString(@"")) {
			_url = cloud_url+new PBString(@"ws_merit_property.asmx"); 
			_body = new PBString(@"<?xml version=""1.0"" encoding=""utf-8""?>")+ 
				new PBString(@"<soap:Envelope xmlns:soap=")+ 
				new PBString(@"""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema""><soap:Body>")+ 
				new PBString(@"<ws_search xmlns=")+ 
				new PBString(@"""http://tempurl.org""> "); 
			_body = _body+ 
				new PBString(@"<user_id>")+of_xml_text(user_id)+new PBString(@"</user_id> ")+ 
				new PBString(@"<prop_sys>")+of_xml_text(prop_sys)+new PBString(@"</prop_sys> ")+ 
				new PBString(@"<search_type>")+of_xml_text(search_type)+new PBString(@"</search_type> ")+ 
				new PBString(@"<search_param>")+of_xml_text(search_param)+new PBString(@"</search_param> "); 
			// Property numbers are sent as an array of <string> elements. For {"A1", "B2"}, the
			// body gets "<prop_nos><string>A1</string><string>B2</string></prop_nos>".
			if ( PBSystemFunctions.UpperBound(prop_nos) > new PBInt(0) ) {
				_body = _body+ 
				new PBString(@"<prop_nos>"); 
				_loop_prop_ctr = new PBInt(1); 
				while (_loop_prop_ctr <= PBSystemFunctions.UpperBound(prop_nos)) { 
					// The array is read from index 1 through UpperBound, and each element is
					// escaped before it is added.
					_prop_no = (PBString)prop_nos[_loop_prop_ctr]; 
					_body = _body+ 
					new PBString(@"<string>")+of_xml_text(_prop_no)+new PBString(@"</string>"); 
					_loop_prop_ctr = _loop_prop_ctr+new PBInt(1); 
				} 
				_body = _body+ 
				new PBString(@"</prop_nos>"); }
			else {
				// An empty array still sends the element, in the self-closing form <prop_nos/>.
				_body = _body+ 
				new PBString(@"<prop_nos/>"); }
			_body = _body+ 
			new PBString(@"</ws_search> ")+ 
			new PBString(@"</soap:Body> ")+ 
			new PBString(@"</soap:Envelope> "); 
			// The SOAP action's last segment matches the request element name.
			_response = c__f_rs_web_service.f_rs_web_service(new PBString(@"POST"), _url, new PBString(@""), _body, new PBString(@"DORSARIX"), new PBString(@"http://tempurl.org/ws_search")); }
		if ( _response != new PBString(@"") ) { 
			// Any "err" text before the first search_details block is treated as failure, and the reply is copied whole into ws_message.
			_pos_end = PBSystemFunctions.Pos(_response, new PBString(@"err")); 
			_pos_start = PBSystemFunctions.Pos(_response, new PBString(@"<search_details>")); 
			// Worked example: "err" at 70 with the first <search_details> at 400 fails. "err"
			// inside a description after position 400 does not.
			if ( _pos_end > new PBInt(0) && (_pos_start == new PBInt(0) || _pos_end < _pos_start) ) { 
				a_search_list.ws_status = new PBInt(-1); 
				a_search_list.ws_message = _response; }
			else { 
				// The gate value is taken from between <ws_status> and </ws_status>: the start is
				// the opening position plus 11. "<ws_status>2</ws_status>" at 30 gives start 41
				// and length 42 - 41 = 1, so "2". The value is not copied into the list's
				// ws_status.
				_pos_start = PBSystemFunctions.Pos(_response, new PBString(@"<ws_status>")); 
				_pos_end = PBSystemFunctions.Pos(_response, new PBString(@"</ws_status>")); 
				_rec_ctr = PBSystemFunctions.Mid(_response, _pos_start+PBSystemFunctions.Len(new PBString(@"<ws_status>")), _pos_end-(_pos_start+PBSystemFunctions.Len(new PBString(@"<ws_status>")))); 
				// A null or empty value becomes "0", which skips parsing.
				if ( PBSystemFunctions.IsNull(_rec_ctr) || _rec_ctr == new PBString(@"")) {
					_rec_ctr = new PBString(@"0"); }
				// The value only gates parsing. The loop itself runs until no further
				// <search_details> tag is found.
				if ( PBSystemFunctions.Long(_rec_ctr) > new PBInt(0) ) { 
					_response_buf = _response; 
					_pos_start = new PBInt(1); 
					// _pos_start is set to 1 only so the first while test passes.
					_loop_ctr = new PBInt(1); 
					while (_pos_start != new PBInt(0)) {
						_set_obj = new PBBoolean(false); 
						_pos_start = PBSystemFunctions.Pos(_response_buf, new PBString(@"<search_details>")); 
						if ( _pos_start > new PBInt(0) ) { 
							_pos_end = PBSystemFunctions.Pos(_response_buf, new PBString(@"</search_details>")); 
							// The text through the 16-character opening tag is dropped, so the
							// buffer starts inside the current block.
							_response_buf = PBSystemFunctions.Mid(_response_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<search_details>"))); 
							// The four fields are read in order. Each is cleared first, so a
							// missing field leaves that value empty.
							_result_type = new PBString(@""); 
							_key_id = new PBString(@""); 
							_description = new PBString(@""); 
							_result_code = new PBString(@""); 
							_pos_end = PBSystemFunctions.Pos(_response_buf, new PBString(@"</search_details>")); 
							// A field is taken only when its opening tag comes before the current
							// block's closing tag. With <key_id> at 300 and </search_details> at
							// 250, the tag belongs to a later block, so key_id stays empty for
							// this entry.
							_endofrec_pos = PBSystemFunctions.Pos(_response_buf, new PBString(@"<result_type>")); 
							if ( _endofrec_pos > new PBInt(0) && _endofrec_pos < _pos_end ) { 
								_result_type = new PBString(@""); 
								_result_type = PBSystemFunctions.Mid(_response_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<result_type>"))); 
								_error_pos = PBSystemFunctions.Pos(_result_type, new PBString(@"</result_type>")); 
								_result_type = PBSystemFunctions.Mid(_result_type, new PBInt(1), _error_pos-new PBInt(1)); 
								_response_buf = PBSystemFunctions.Mid(_response_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</result_type>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							// The closing position is looked up again before each field, since the
							// previous step may have shortened the buffer.
							_pos_end = PBSystemFunctions.Pos(_response_buf, new PBString(@"</search_details>")); 
							_endofrec_pos = PBSystemFunctions.Pos(_response_buf, new PBString(@"<key_id>")); 
							if ( _endofrec_pos > new PBInt(0) && _endofrec_pos < _pos_end ) { 
								_key_id = new PBString(@""); 
								_key_id = PBSystemFunctions.Mid(_response_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<key_id>"))); 
								_error_pos = PBSystemFunctions.Pos(_key_id, new PBString(@"</key_id>")); 
								_key_id = PBSystemFunctions.Mid(_key_id, new PBInt(1), _error_pos-new PBInt(1)); 
								_response_buf = PBSystemFunctions.Mid(_response_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</key_id>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							_pos_end = PBSystemFunctions.Pos(_response_buf, new PBString(@"</search_details>")); 
							_endofrec_pos = PBSystemFunctions.Pos(_response_buf, new PBString(@"<description>")); 
							if ( _endofrec_pos > new PBInt(0) && _endofrec_pos < _pos_end ) { 
								_description = new PBString(@""); 
								_description = PBSystemFunctions.Mid(_response_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<description>"))); 
								_error_pos = PBSystemFunctions.Pos(_description, new PBString(@"</description>")); 
								_description = PBSystemFunctions.Mid(_description, new PBInt(1), _error_pos-new PBInt(1)); 
								_response_buf = PBSystemFunctions.Mid(_response_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</description>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							_pos_end = PBSystemFunctions.Pos(_response_buf, new PBString(@"</search_details>")); 
							_endofrec_pos = PBSystemFunctions.Pos(_response_buf, new PBString(@"<result_code>")); 
							if ( _endofrec_pos > new PBInt(0) && _endofrec_pos < _pos_end ) { 
								_result_code = new PBString(@""); 
								_result_code = PBSystemFunctions.Mid(_response_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<result_code>"))); 
								_error_pos = PBSystemFunctions.Pos(_result_code, new PBString(@"</result_code>")); 
								_result_code = PBSystemFunctions.Mid(_result_code, new PBInt(1), _error_pos-new PBInt(1)); 
								_response_buf = PBSystemFunctions.Mid(_response_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</result_code>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							// An entry is stored only when at least one of the four fields was
							// found. All four writes use the same Extend index, so they fill one
							// entry, numbered from 1.
							if ( _set_obj == new PBBoolean(true) ) {
								_order_ctr = _order_ctr+new PBInt(1); 
								((c__search_details)a_search_list.search_dets[a_search_list.search_dets.Extend((int)_order_ctr)]).result_type = _result_type; 
								((c__search_details)a_search_list.search_dets[a_search_list.search_dets.Extend((int)_order_ctr)]).key_id = _key_id; 
								((c__search_details)a_search_list.search_dets[a_search_list.search_dets.Extend((int)_order_ctr)]).description = _description; 
								((c__search_details)a_search_list.search_dets[a_search_list.search_dets.Extend((int)_order_ctr)]).result_code = _result_code; }}
					} }}}
		// On failure the list holds ws_status -1 and the reply in ws_message. Otherwise it holds
		// one entry per block that had at least one field.
		return a_search_list;
	}
}
