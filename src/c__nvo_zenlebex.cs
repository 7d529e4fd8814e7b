/*
 * Looks up property records linked to a name counter. It posts a SOAP request built from the
 * caller's values to a web service and turns the XML reply into a c__prop_rating_list. The reply
 * is read by plain text searching with Pos and Mid, not by an XML parser. An "err" check decides
 * failure, a record count decides whether to parse, and then each <prop_rating_details> block is
 * cut out in turn and its fields are read in a fixed order. of_xml_text escapes the caller text
 * placed in the request and is shared by the other search methods of this class. The create and
 * destroy handlers fire the constructor and destructor events around the base calls, and an
 * explicit cast rebuilds an instance from a PBAny.
 */
using System;
using Sybase.PowerBuilder;

[PBGroup(@"nvo_zenlebex", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_zenlebex : PBNonVisualObject {

	/// <summary>
	/// The request is sent only when name_ctr is above zero. Otherwise the list comes back exactly
	/// as created, with no entries and no status set. A new list is built on every call, and
	/// entries are numbered from 1 in the order their blocks appear in the reply.
	/// </summary>
	[PBFunctionAttribute(@"uf_get_prop_rating_address", PBModifier.Public,PBFunctionType.Function)]
	public virtual c__prop_rating_list uf_get_prop_rating_address(PBLong name_ctr, PBString prop_sys, PBString cloud_url, PBString user_id, PBString proc_exclude_ra, PBString proc_exclude_pt, PBString site){
		PBLong _pos_start = PBLong.DefaultValue;
		PBLong _pos_end = PBLong.DefaultValue;
		PBLong _endofrec_pos = PBLong.DefaultValue;
		PBLong _loop_ctr = PBLong.DefaultValue;
		// _order_ctr starts at the long default of 0 and is raised by one just before each entry
		// is stored, so the first entry goes to index 1, the second to 2, and so on.
		PBLong _order_ctr = PBLong.DefaultValue;
		PBLong _error_pos = PBLong.DefaultValue;
		PBString _url = PBString.DefaultValue;
		PBString _body = PBString.DefaultValue;
		PBString _response = PBString.DefaultValue;
		PBString _rec_buf = PBString.DefaultValue;
		PBString _rest_buf = PBString.DefaultValue;
		PBString _house_number = PBString.DefaultValue;
		PBString _house_suffix = PBString.DefaultValue;
		PBString _street_name = PBString.DefaultValue;
		PBString _street_type = PBString.DefaultValue;
		PBString _locality_name = PBString.DefaultValue;
		PBString _postcode = PBString.DefaultValue;
		PBString _address_ctr = PBString.DefaultValue;
		PBString _property_no = PBString.DefaultValue;
		PBString _name_origin_code = PBString.DefaultValue;
		PBString _name_origin = PBString.DefaultValue;
		// _set_obj records whether the current block gave at least one field. It is reset at the
		// top of every pass, so a block with no recognised tag adds no entry.
		PBBoolean _set_obj = PBBoolean.DefaultValue;
		// The result comes from the current session's CreateInstance and is returned on every
		// path, including when no request is sent.
		c__prop_rating_list a_prop_rating_list = (c__prop_rating_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__prop_rating_list));
		if ( name_ctr > new PBInt(0) ) { 
			// The service page name is appended to cloud_url with no separator, so cloud_url must
			// already end with one.
			_url = cloud_url+new PBString(@"ws_merit_property.asmx"); 
			_body = new PBString(@"<?xml version=""1.0"" encoding=""utf-8""?>")+ 
				new PBString(@"<soap:Envelope xmlns:soap=")+ 
				new PBString(@"""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema""><soap:Body>")+ 
				new PBString(@"<ws_prop_address_search xmlns=")+ 
				new PBString(@"""http://tempurl.org""> "); 
				// Caller strings pass through of_xml_text so characters such as & or < cannot
				// break the envelope; for example, a user_id of a<b is sent as a&lt;b. name_ctr is
				// a number, so String() is enough for it.
				_body = _body+ 
				new PBString(@"<user_id>")+of_xml_text(user_id)+new PBString(@"</user_id> ")+ 
				new PBString(@"<property_sys>")+of_xml_text(prop_sys)+new PBString(@"</property_sys> ")+ 
				new PBString(@"<proc_exclude_ra>")+of_xml_text(proc_exclude_ra)+new PBString(@"</proc_exclude_ra> ")+ 
				new PBString(@"<proc_exclude_pt>")+of_xml_text(proc_exclude_pt)+new PBString(@"</proc_exclude_pt> ")+ 
				new PBString(@"<name_ctr> ")+PBSystemFunctions.String(name_ctr)+new PBString(@"</name_ctr> ")+ 
				new PBString(@"</ws_prop_address_search> ")+ 
				new PBString(@"</soap:Body> ")+ 
				new PBString(@"</soap:Envelope> "); 
				// f_rs_web_service receives the verb, the endpoint, an empty third argument, the
				// body, a fixed string and the SOAP action, whose last segment matches the request
				// element's name. Its return value is the only reply data this method reads.
				_response = c__f_rs_web_service.f_rs_web_service(new PBString(@"POST"), _url, new PBString(@""), _body, new PBString(@"DORSARIX"), new PBString(@"http://tempurl.org/ws_prop_address_search")); }
		// An empty reply means there is nothing to parse, and the list is returned with no entries
		// and ws_status unset. This is also the path taken when name_ctr was not above zero and no
		// request was sent.
		if ( _response != new PBString(@"") ) { 
			// Any occurrence of the letters "err" in the reply before the first record sends it
			// down the failure path. The whole reply is kept as the message.
			_pos_end = PBSystemFunctions.Pos(_response, new PBString(@"err")); 
			_pos_start = PBSystemFunctions.Pos(_response, new PBString(@"<prop_rating_details>")); 
			// Worked example: "err" at 120 and the first record tag at 80 give 120 < 80, which is
			// false, so the reply is parsed. "err" at 30 with the record tag at 80, or "err" with
			// no record tag at all, sets ws_status to -1.
			if ( _pos_end > new PBInt(0) && (_pos_start == new PBInt(0) || _pos_end < _pos_start) ) { 
				a_prop_rating_list.ws_status = new PBInt(-1); 
				a_prop_rating_list.ws_message = _response; }
			else { 
				// The count is cut out between <record_num> and </record_num>. The start is the
				// opening tag's position plus its 12 characters, and the length is the closing
				// position minus that start. For "<record_num>3</record_num>" beginning at 40, the
				// start is 52 and the length is 53 - 52 = 1, which gives "3".
				_pos_start = PBSystemFunctions.Pos(_response, new PBString(@"<record_num>")); 
				_pos_end = PBSystemFunctions.Pos(_response, new PBString(@"</record_num>")); 
				_rec_buf = PBSystemFunctions.Mid(_response, _pos_start+PBSystemFunctions.Len(new PBString(@"<record_num>")), _pos_end-(_pos_start+PBSystemFunctions.Len(new PBString(@"<record_num>")))); 
				// A null or empty count becomes "0", so Long below gets a digit string and the
				// reply is treated as holding no records.
				if ( PBSystemFunctions.IsNull(_rec_buf) || _rec_buf == new PBString(@"")) {
					_rec_buf = new PBString(@"0"); }
				// The count only decides whether parsing happens at all. It is not a loop limit;
				// the loop runs until no further <prop_rating_details> tag is found in the buffer.
				if ( PBSystemFunctions.Long(_rec_buf) > new PBInt(0) ) { 
					_rec_buf = _response; 
					// _pos_start is set to 1 only so the while test passes the first time. Each
					// pass then sets it from Pos, and a result of 0 ends the loop.
					_pos_start = new PBInt(1); 
					_loop_ctr = new PBInt(1); 
					while (_pos_start != new PBInt(0)) {
						_set_obj = new PBBoolean(false); 
						_pos_start = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<prop_rating_details>")); 
						if ( _pos_start > new PBInt(0) ) { 
							_pos_end = PBSystemFunctions.Pos(_rec_buf, new PBString(@"</prop_rating_details>")); 
							// Everything up to and including the 21-character opening tag is
							// dropped. With the tag at 100, the buffer now begins at character
							// 121, the first character of the block's contents.
							_rec_buf = PBSystemFunctions.Mid(_rec_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<prop_rating_details>"))); 
							// Fields are read only from this record; the rest is kept for the next pass.
							_pos_end = PBSystemFunctions.Pos(_rec_buf, new PBString(@"</prop_rating_details>")); 
							if ( _pos_end > new PBInt(0) ) { 
								// _rest_buf keeps the text from the closing tag onward, and
								// _rec_buf is cut to the block's contents, so the field searches
								// below cannot reach the next record. When the closing tag is
								// missing, neither buffer is split here and the field searches run
								// over the whole remainder.
								_rest_buf = PBSystemFunctions.Mid(_rec_buf, _pos_end); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, new PBInt(1), _pos_end-new PBInt(1)); }
							_house_number = new PBString(@""); 
							_house_suffix = new PBString(@""); 
							_street_name = new PBString(@""); 
							_street_type = new PBString(@""); 
							_locality_name = new PBString(@""); 
							_postcode = new PBString(@""); 
							_property_no = new PBString(@""); 
							_address_ctr = new PBString(@""); 
							_name_origin_code = new PBString(@""); 
							_name_origin = new PBString(@""); 
							// Each field follows one pattern: find the opening tag, take the text
							// after it, find the closing tag in that text, and keep the characters
							// before it. For "<house_number>12</house_number>" at position 1, the
							// text after the 14-character tag starts "12</house_number>". The
							// closing tag is found at 3, and Mid(…, 1, 2) yields "12".
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<house_number>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								// Every field is cleared at the start of the record, so a record
								// without it leaves that value empty.
								_house_number = new PBString(@""); 
								_house_number = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<house_number>"))); 
								_error_pos = PBSystemFunctions.Pos(_house_number, new PBString(@"</house_number>")); 
								_house_number = PBSystemFunctions.Mid(_house_number, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</house_number>"))); 
								// Finding any single field is enough to mark the block as an
								// entry; later fields only set the flag again.
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							// Each tag is searched in the buffer as the previous field step left
							// it, in the fixed order house_number, house_suffix, street_name,
							// street_type, locality_name, postcode, property_no, address_ctr,
							// name_origin_code, name_origin.
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<house_suffix>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_house_suffix = new PBString(@""); 
								_house_suffix = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<house_suffix>"))); 
								_error_pos = PBSystemFunctions.Pos(_house_suffix, new PBString(@"</house_suffix>")); 
								_house_suffix = PBSystemFunctions.Mid(_house_suffix, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</house_suffix>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<street_name>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_street_name = new PBString(@""); 
								_street_name = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<street_name>"))); 
								_error_pos = PBSystemFunctions.Pos(_street_name, new PBString(@"</street_name>")); 
								_street_name = PBSystemFunctions.Mid(_street_name, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</street_name>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<street_type>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_street_type = new PBString(@""); 
								_street_type = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<street_type>"))); 
								_error_pos = PBSystemFunctions.Pos(_street_type, new PBString(@"</street_type>")); 
								_street_type = PBSystemFunctions.Mid(_street_type, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</street_type>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<locality_name>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_locality_name = new PBString(@""); 
								_locality_name = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<locality_name>"))); 
								_error_pos = PBSystemFunctions.Pos(_locality_name, new PBString(@"</locality_name>")); 
								_locality_name = PBSystemFunctions.Mid(_locality_name, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</locality_name>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<postcode>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_postcode = new PBString(@""); 
								_postcode = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<postcode>"))); 
								_error_pos = PBSystemFunctions.Pos(_postcode, new PBString(@"</postcode>")); 
								_postcode = PBSystemFunctions.Mid(_postcode, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</postcode>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							// property_no and address_ctr are both held as text here. Only
							// address_ctr is converted to a number, when the entry is stored.
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<property_no>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_property_no = new PBString(@""); 
								_property_no = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<property_no>"))); 
								_error_pos = PBSystemFunctions.Pos(_property_no, new PBString(@"</property_no>")); 
								_property_no = PBSystemFunctions.Mid(_property_no, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</property_no>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							_endofrec_pos = PBSystemFunctions.Pos(_rec_buf, new PBString(@"<address_ctr>")); 
							if ( _endofrec_pos > new PBInt(0) ) { 
								_address_ctr = new PBString(@""); 
								_address_ctr = PBSystemFunctions.Mid(_rec_buf, _endofrec_pos+PBSystemFunctions.Len(new PBString(@"<address_ctr>"))); 
								_error_pos = PBSystemFunctions.Pos(_address_ctr, new PBString(@"</address_ctr>")); 
								_address_ctr = PBSystemFunctions.Mid(_address_ctr, new PBInt(1), _error_pos-new PBInt(1)); 
								_rec_buf = PBSystemFunctions.Mid(_rec_buf, _error_pos+PBSystemFunctions.Len(new PBString(@"</address_ctr>"))); 
								if ( _set_obj == new PBBoolean(false) ) {
									_set_obj = new PBBoolean(true); }}
							// name_origin_code is searched before name_origin. "<name_origin>"
							// ends in ">" right after "origin", so Pos cannot match it inside
							// "<name_origin_code>", and the two tags stay apart.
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
							if ( _set_obj == new PBBoolean(true) ) {
								// Every field write below calls Extend with _order_ctr and indexes
								// with its result, so all eleven fields land on the same entry.
								// address_ctr is converted with Long, so the text "57" becomes 57.
								// order_no is set to 2 on every entry this method stores.
								_order_ctr = _order_ctr+new PBInt(1); 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).house_number = _house_number; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).house_suffix = _house_suffix; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).street_name = _street_name; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).street_type = _street_type; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).locality_name = _locality_name; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).postcode = _postcode; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).property_no = _property_no; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).address_ctr = PBSystemFunctions.Long(_address_ctr); 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).order_no = new PBInt(2); 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).name_origin_code = _name_origin_code; 
								((c__prop_rating_details)a_prop_rating_list.prop_rating_dets[a_prop_rating_list.prop_rating_dets.Extend((int)_order_ctr)]).name_origin = _name_origin; 
								}
							// When the block had a closing tag, the buffer moves on to the saved
							// text that starts at that tag, and the next opening tag is searched
							// there. Without a closing tag, the buffer stays as the field steps
							// left it.
							if ( _pos_end > new PBInt(0) ) { 
								_rec_buf = _rest_buf; }}
					} }}}
		// On failure the list holds ws_status -1 and the raw reply in ws_message. Otherwise it
		// holds zero or more entries and no status.
		return a_prop_rating_list;
	}

	/// <summary>
	/// Builds an escaped copy one character at a time. It replaces &amp;, &lt;, &gt;, the double
	/// quote and the apostrophe with their XML entity forms and copies every other character as is.
	/// Null input is returned unchanged. Each character is examined once, so text that already
	/// contains "&amp;amp;" comes out as "&amp;amp;amp;". Example: O'Neil &amp; Co becomes
	/// O&amp;apos;Neil &amp;amp; Co.
	/// </summary>
	private PBString of_xml_text(PBString value){
		PBString _result = new PBString(@"");
		PBString _char = PBString.DefaultValue;
		PBLong _idx = PBLong.DefaultValue;
		if ( PBSystemFunctions.IsNull(value) ) {
			return value; }
		_idx = new PBInt(1);
		// Positions are 1-based and Len is evaluated again on each test, so the loop visits
		// characters 1 through the length inclusive; an empty input skips the loop and returns "".
		while (_idx <= PBSystemFunctions.Len(value)) {
			_char = PBSystemFunctions.Mid(value, _idx, new PBInt(1));
			if ( _char == new PBString(@"&") ) {
				_result = _result+new PBString(@"&amp;"); }
			else if ( _char == new PBString(@"<") ) {
				_result = _result+new PBString(@"&lt;"); }
			else if ( _char == new PBString(@">") ) {
				_result = _result+new PBString(@"&gt;"); }
			else if ( _char == new PBString(@"""") ) {
				_result = _result+new PBString(@"&quot;"); }
			else if ( _char == new PBString(@"'") ) {
				_result = _result+new PBString(@"&apos;"); }
			else {
				_result = _result+_char; }
			_idx = _idx+new PBInt(1);
		}
		return _result;
	}

	/// <summary>
	/// The base create runs first, then the constructor event fires on the already created object.
	/// </summary>
	[PBEventAttribute("create")]
	public override void create(){
		base.create();
		this.TriggerEvent(new PBString(@"constructor"));
	}

	/// <summary>
	/// The reverse order of create: the destructor event fires while the object is still whole, and
	/// only then does the base teardown run.
	/// </summary>
	[PBEventAttribute("destroy")]
	public override void destroy(){
		this.TriggerEvent(new PBString(@"destructor"));
		base.destroy();
	}

	/// <summary>
	/// The C# constructor only calls _init; it does not trigger the create event, and so does not
	/// fire the constructor event.
	/// </summary>
	public c__nvo_zenlebex(){
		_init();
	}

	/// <summary>
	/// When the PBAny wraps an unbounded any array, a new instance is filled from that array, and
	/// null is returned if FromUnboundedAnyArray reports 0 or less. Any other value is cast
	/// directly. That cast throws InvalidCastException when the value is of another type, and gives
	/// null when the value is null.
	/// </summary>
	public static explicit operator c__nvo_zenlebex(PBAny v){
		PBUnboundedAnyArray any_array;
		c__nvo_zenlebex result;
		if ( v.Value is PBUnboundedAnyArray ) {
			any_array = (PBUnboundedAnyArray)v.Value;
			result = new c__nvo_zenlebex();
			if ( result.FromUnboundedAnyArray(any_array) > 0 ) {
				return result; }
			else {
				return null; }}
		else {
			return (c__nvo_zenlebex)v.Value; }
	}
}
