/*
 * Looks up a single property by its property number. It sends property_no with the user and system
 * ids in a SOAP request and copies the s_-prefixed tags of the reply into one c__st_rs_assno_addr.
 * There is no loop: each tag is looked for once, in a fixed order, and the struct is filled only
 * when at least one tag was found. Nothing reports failure, so the caller gets the struct as
 * created when the number is blank, when the reply is empty, or when the reply is treated as an
 * error.
 */
using Sybase.PowerBuilder;

public partial class c__nvo_zenlebex : PBNonVisualObject {

	/// <summary>
	/// property_no is required. A null or empty value skips the request and returns the struct
	/// untouched.
	/// </summary>
	[PBFunctionAttribute(@"uf_get_property_lookup", PBModifier.Public,PBFunctionType.Function)]
	public virtual c__st_rs_assno_addr uf_get_property_lookup(PBString user_id, PBString prop_sys, PBString cloud_url, PBString property_no){
		PBLong _pos_start = PBLong.DefaultValue;
		PBLong _pos_end = PBLong.DefaultValue;
		PBLong _loop_ctr = PBLong.DefaultValue;
		PBLong _order_ctr = PBLong.DefaultValue;
		PBString _url = PBString.DefaultValue;
		PBString _body = PBString.DefaultValue;
		PBString _response = PBString.DefaultValue;
		PBString _response_buf = PBString.DefaultValue;
		PBString _house_number = PBString.DefaultValue;
		PBString _house_full = PBString.DefaultValue;
		PBString _postcode = PBString.DefaultValue;
		PBString _property_no = PBString.DefaultValue;
		PBString _assess_no = PBString.DefaultValue;
		PBString _legal = PBString.DefaultValue;
		PBString _street_name = PBString.DefaultValue;
		PBString _street_type = PBString.DefaultValue;
		PBString _locality = PBString.DefaultValue;
		PBString _address_ctr = PBString.DefaultValue;
		PBString _unit_no = PBString.DefaultValue;
		PBString _street_suffix = PBString.DefaultValue;
		PBString _addr_desc = PBString.DefaultValue;
		PBBoolean _set_obj = PBBoolean.DefaultValue;
		// Created through the session and returned on every path.
		c__st_rs_assno_addr a_assno_addr = (c__st_rs_assno_addr)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_assno_addr));
		if ( !PBSystemFunctions.IsNull(property_no) && property_no != new PBString(@"")) {
			_url = cloud_url+new PBString(@"ws_merit_property.asmx"); 
			_body = new PBString(@"<?xml version=""1.0"" encoding=""utf-8""?>")+ 
				new PBString(@"<soap:Envelope xmlns:soap=")+ 
				new PBString(@"""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema""><soap:Body>")+ 
				new PBString(@"<ws_get_property_lookup xmlns=")+ 
				new PBString(@"""http://tempurl.org"">"); 
			// The system id goes in a <prop_sys> tag here, while the name and address searches
			// send it as <property_sys>. Each caller value is escaped.
			_body = _body+ 
				new PBString(@"<user_id>")+of_xml_text(user_id)+new PBString(@"</user_id> ")+ 
				new PBString(@"<prop_sys>")+of_xml_text(prop_sys)+new PBString(@"</prop_sys> ")+ 
				new PBString(@"<property_no>")+of_xml_text(property_no)+new PBString(@"</property_no> ")+ 
				new PBString(@"</ws_get_property_lookup> ")+ 
				new PBString(@"</soap:Body> ")+ 
				new PBString(@"</soap:Envelope> "); 
			// The SOAP action's last segment matches the request element name.
			_response = c__f_rs_web_service.f_rs_web_service(new PBString(@"POST"), _url, new PBString(@""), _body, new PBString(@"DORSARIX"), new PBString(@"http://tempurl.org/ws_get_property_lookup")); 
			if ( _response != new PBString(@"") ) { 
				// A reply containing "err" ahead of any result tag leaves the result untouched.
				// This function has no status field to report through.
				_pos_end = PBSystemFunctions.Pos(_response, new PBString(@"err")); 
				_pos_start = PBSystemFunctions.Pos(_response, new PBString(@"<s_")); 
				// "<s_" finds the first tag with that prefix, which marks where result data
				// begins. "err" at 50 with "<s_house_no>" at 200 takes the empty branch. A reply
				// with no "<s_" tag at all but an "err" takes it too.
				if ( _pos_end > new PBInt(0) && (_pos_start == new PBInt(0) || _pos_end < _pos_start) ) { 
				}
				else { 
					// The reply is copied so the field steps can shorten _response_buf. _pos_start
					// and _loop_ctr are reassigned or unused from here on.
					_response_buf = _response; 
					_pos_start = new PBInt(1); 
					_loop_ctr = new PBInt(1); 
					_set_obj = new PBBoolean(false); 
					// Extraction, worked: for "<s_house_no>7</s_house_no>" at position 1, the
					// 12-character tag is skipped and the tail is "7</s_house_no>". The closing
					// tag is found at 2, so Mid(tail, 1, 1) gives "7". In this method, _pos_end
					// holds that closing position within the tail.
					_pos_start = PBSystemFunctions.Pos(_response_buf, new PBString(@"<s_house_no>")); 
					if ( _pos_start > new PBInt(0) ) { 
						_house_number = new PBString(@""); 
						_house_number = PBSystemFunctions.Mid(_response_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<s_house_no>"))); 
						_pos_end = PBSystemFunctions.Pos(_house_number, new PBString(@"</s_house_no>")); 
						_house_number = PBSystemFunctions.Mid(_house_number, new PBInt(1), _pos_end-new PBInt(1)); 
						_response_buf = PBSystemFunctions.Mid(_response_buf, _pos_end+PBSystemFunctions.Len(new PBString(@"</s_house_no>"))); 
						if ( _set_obj == new PBBoolean(false) ) {
							_set_obj = new PBBoolean(true); }}
					// The tags are tried in this fixed order: s_house_no, s_house_full, s_pcode,
					// s_property_no, s_assess_no, s_legal_desc, s_street_name, s_street_type,
					// s_locality_name, s_address_ctr, s_unit_no, s_street_suffix.
					_pos_start = PBSystemFunctions.Pos(_response_buf, new PBString(@"<s_house_full>")); 
					if ( _pos_start > new PBInt(0) ) { 
						_house_full = new PBString(@""); 
						_house_full = PBSystemFunctions.Mid(_response_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<s_house_full>"))); 
						_pos_end = PBSystemFunctions.Pos(_house_full, new PBString(@"</s_house_full>")); 
						_house_full = PBSystemFunctions.Mid(_house_full, new PBInt(1), _pos_end-new PBInt(1)); 
						_response_buf = PBSystemFunctions.Mid(_response_buf, _pos_end+PBSystemFunctions.Len(new PBString(@"</s_house_full>"))); 
						if ( _set_obj == new PBBoolean(false) ) {
							_set_obj = new PBBoolean(true); }}
					// The postcode arrives in an <s_pcode> tag and is stored in s_pcode.
					_pos_start = PBSystemFunctions.Pos(_response_buf, new PBString(@"<s_pcode>")); 
					if ( _pos_start > new PBInt(0) ) { 
						_postcode = new PBString(@""); 
						_postcode = PBSystemFunctions.Mid(_response_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<s_pcode>"))); 
						_pos_end = PBSystemFunctions.Pos(_postcode, new PBString(@"</s_pcode>")); 
						_postcode = PBSystemFunctions.Mid(_postcode, new PBInt(1), _pos_end-new PBInt(1)); 
						_response_buf = PBSystemFunctions.Mid(_response_buf, _pos_end+PBSystemFunctions.Len(new PBString(@"</s_pcode>"))); 
						if ( _set_obj == new PBBoolean(false) ) {
							_set_obj = new PBBoolean(true); }}
					_pos_start = PBSystemFunctions.Pos(_response_buf, new PBString(@"<s_property_no>")); 
					if ( _pos_start > new PBInt(0) ) { 
						_property_no = new PBString(@""); 
						_property_no = PBSystemFunctions.Mid(_response_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<s_property_no>"))); 
						_pos_end = PBSystemFunctions.Pos(_property_no, new PBString(@"</s_property_no>")); 
						_property_no = PBSystemFunctions.Mid(_property_no, new PBInt(1), _pos_end-new PBInt(1)); 
						_response_buf = PBSystemFunctions.Mid(_response_buf, _pos_end+PBSystemFunctions.Len(new PBString(@"</s_property_no>"))); 
						if ( _set_obj == new PBBoolean(false) ) {
							_set_obj = new PBBoolean(true); }}
					_pos_start = PBSystemFunctions.Pos(_response_buf, new PBString(@"<s_assess_no>")); 
					if ( _pos_start > new PBInt(0) ) { 
						_assess_no = new PBString(@""); 
						_assess_no = PBSystemFunctions.Mid(_response_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<s_assess_no>"))); 
						_pos_end = PBSystemFunctions.Pos(_assess_no, new PBString(@"</s_assess_no>")); 
						_assess_no = PBSystemFunctions.Mid(_assess_no, new PBInt(1), _pos_end-new PBInt(1)); 
						_response_buf = PBSystemFunctions.Mid(_response_buf, _pos_end+PBSystemFunctions.Len(new PBString(@"</s_assess_no>"))); 
						if ( _set_obj == new PBBoolean(false) ) {
							_set_obj = new PBBoolean(true); }}
					_pos_start = PBSystemFunctions.Pos(_response_buf, new PBString(@"<s_legal_desc>")); 
					if ( _pos_start > new PBInt(0) ) { 
						_legal = new PBString(@""); 
						_legal = PBSystemFunctions.Mid(_response_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<s_legal_desc>"))); 
						_pos_end = PBSystemFunctions.Pos(_legal, new PBString(@"</s_legal_desc>")); 
						_legal = PBSystemFunctions.Mid(_legal, new PBInt(1), _pos_end-new PBInt(1)); 
						_response_buf = PBSystemFunctions.Mid(_response_buf, _pos_end+PBSystemFunctions.Len(new PBString(@"</s_legal_desc>"))); 
						if ( _set_obj == new PBBoolean(false) ) {
							_set_obj = new PBBoolean(true); }}
					_pos_start = PBSystemFunctions.Pos(_response_buf, new PBString(@"<s_street_name>")); 
					if ( _pos_start > new PBInt(0) ) { 
						_street_name = new PBString(@""); 
						_street_name = PBSystemFunctions.Mid(_response_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<s_street_name>"))); 
						_pos_end = PBSystemFunctions.Pos(_street_name, new PBString(@"</s_street_name>")); 
						_street_name = PBSystemFunctions.Mid(_street_name, new PBInt(1), _pos_end-new PBInt(1)); 
						_response_buf = PBSystemFunctions.Mid(_response_buf, _pos_end+PBSystemFunctions.Len(new PBString(@"</s_street_name>"))); 
						if ( _set_obj == new PBBoolean(false) ) {
							_set_obj = new PBBoolean(true); }}
					_pos_start = PBSystemFunctions.Pos(_response_buf, new PBString(@"<s_street_type>")); 
					if ( _pos_start > new PBInt(0) ) { 
						_street_type = new PBString(@""); 
						_street_type = PBSystemFunctions.Mid(_response_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<s_street_type>"))); 
						_pos_end = PBSystemFunctions.Pos(_street_type, new PBString(@"</s_street_type>")); 
						_street_type = PBSystemFunctions.Mid(_street_type, new PBInt(1), _pos_end-new PBInt(1)); 
						_response_buf = PBSystemFunctions.Mid(_response_buf, _pos_end+PBSystemFunctions.Len(new PBString(@"</s_street_type>"))); 
						if ( _set_obj == new PBBoolean(false) ) {
							_set_obj = new PBBoolean(true); }}
					_pos_start = PBSystemFunctions.Pos(_response_buf, new PBString(@"<s_locality_name>")); 
					if ( _pos_start > new PBInt(0) ) { 
						_locality = new PBString(@""); 
						_locality = PBSystemFunctions.Mid(_response_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<s_locality_name>"))); 
						_pos_end = PBSystemFunctions.Pos(_locality, new PBString(@"</s_locality_name>")); 
						_locality = PBSystemFunctions.Mid(_locality, new PBInt(1), _pos_end-new PBInt(1)); 
						_response_buf = PBSystemFunctions.Mid(_response_buf, _pos_end+PBSystemFunctions.Len(new PBString(@"</s_locality_name>"))); 
						if ( _set_obj == new PBBoolean(false) ) {
							_set_obj = new PBBoolean(true); }}
					// The address counter is kept as text until it is stored, where Long converts
					// it.
					_pos_start = PBSystemFunctions.Pos(_response_buf, new PBString(@"<s_address_ctr>")); 
					if ( _pos_start > new PBInt(0) ) { 
						_address_ctr = new PBString(@""); 
						_address_ctr = PBSystemFunctions.Mid(_response_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<s_address_ctr>"))); 
						_pos_end = PBSystemFunctions.Pos(_address_ctr, new PBString(@"</s_address_ctr>")); 
						_address_ctr = PBSystemFunctions.Mid(_address_ctr, new PBInt(1), _pos_end-new PBInt(1)); 
						_response_buf = PBSystemFunctions.Mid(_response_buf, _pos_end+PBSystemFunctions.Len(new PBString(@"</s_address_ctr>"))); 
						if ( _set_obj == new PBBoolean(false) ) {
							_set_obj = new PBBoolean(true); }}
					_pos_start = PBSystemFunctions.Pos(_response_buf, new PBString(@"<s_unit_no>")); 
					if ( _pos_start > new PBInt(0) ) { 
						_unit_no = new PBString(@""); 
						_unit_no = PBSystemFunctions.Mid(_response_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<s_unit_no>"))); 
						_pos_end = PBSystemFunctions.Pos(_unit_no, new PBString(@"</s_unit_no>")); 
						_unit_no = PBSystemFunctions.Mid(_unit_no, new PBInt(1), _pos_end-new PBInt(1)); 
						_response_buf = PBSystemFunctions.Mid(_response_buf, _pos_end+PBSystemFunctions.Len(new PBString(@"</s_unit_no>"))); 
						if ( _set_obj == new PBBoolean(false) ) {
							_set_obj = new PBBoolean(true); }}
					_pos_start = PBSystemFunctions.Pos(_response_buf, new PBString(@"<s_street_suffix>")); 
					if ( _pos_start > new PBInt(0) ) { 
						_street_suffix = new PBString(@""); 
						_street_suffix = PBSystemFunctions.Mid(_response_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<s_street_suffix>"))); 
						_pos_end = PBSystemFunctions.Pos(_street_suffix, new PBString(@"</s_street_suffix>")); 
						_street_suffix = PBSystemFunctions.Mid(_street_suffix, new PBInt(1), _pos_end-new PBInt(1)); 
						_response_buf = PBSystemFunctions.Mid(_response_buf, _pos_end+PBSystemFunctions.Len(new PBString(@"</s_street_suffix>"))); 
						if ( _set_obj == new PBBoolean(false) ) {
							_set_obj = new PBBoolean(true); }}
					// The struct is filled only when at least one tag was found. Each local is
					// read at most once, so a field whose tag was absent gets its variable's
					// initial default.
					if ( _set_obj == new PBBoolean(true) ) {
						_order_ctr = _order_ctr+new PBInt(1); 
						a_assno_addr.s_house_no = _house_number; 
						a_assno_addr.s_house_full = _house_full; 
						a_assno_addr.s_pcode = _postcode; 
						a_assno_addr.s_property_no = _property_no; 
						a_assno_addr.s_assess_no = _assess_no; 
						a_assno_addr.s_addr_desc = _addr_desc; 
						a_assno_addr.s_legal_desc = _legal; 
						a_assno_addr.s_street_name = _street_name; 
						a_assno_addr.s_street_type = _street_type; 
						a_assno_addr.s_locality_name = _locality; 
						// Long turns the address counter text into a number; for example, "301"
						// becomes 301.
						a_assno_addr.s_address_ctr = PBSystemFunctions.Long(_address_ctr); 
						a_assno_addr.s_unit_no = _unit_no; 
						a_assno_addr.s_street_suffix = _street_suffix; }}}}
		// The struct is returned whether or not it was filled. Callers cannot tell a failed call
		// from a property with no data.
		return a_assno_addr;
	}
}
