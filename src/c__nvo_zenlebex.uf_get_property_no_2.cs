/*
 * Resolves address details to an assessment id. It posts the filled-in parts of a
 * c__st_rs_addr_help, reads <s_count> and <s_ass_id> from the reply, and stores them on a
 * c__prop_rating_list without adding any entries to its array. The id is kept both as text in
 * s_ass_id and as a number in s_ass_int_id.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__nvo_zenlebex : PBNonVisualObject {

	/// <summary>
	/// a_addr_help must not be null. With no filled-in part, no request is sent and the list is
	/// returned untouched.
	/// </summary>
	[PBFunctionAttribute(@"uf_get_property_no_2", PBModifier.Public,PBFunctionType.Function)]
	public virtual c__prop_rating_list uf_get_property_no_2(PBString user_id, PBString prop_sys, PBString cloud_url, PBString proc_exclude_ra, PBString proc_exclude_pt, c__st_rs_addr_help a_addr_help){
		PBLong _pos_start = PBLong.DefaultValue;
		PBLong _pos_end = PBLong.DefaultValue;
		PBLong _loop_ctr = PBLong.DefaultValue;
		PBLong _order_ctr = PBLong.DefaultValue;
		PBLong _count = PBLong.DefaultValue;
		PBString _url = PBString.DefaultValue;
		PBString _body = PBString.DefaultValue;
		PBString _response = PBString.DefaultValue;
		PBString _addr_help = PBString.DefaultValue;
		PBString _response_buf = PBString.DefaultValue;
		PBString _assno_buf = PBString.DefaultValue;
		PBString _count_buf = PBString.DefaultValue;
		PBBoolean _set_obj = PBBoolean.DefaultValue;
		c__prop_rating_list a_prop_rating_list = (c__prop_rating_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__prop_rating_list));
		_url = cloud_url+new PBString(@"ws_merit_property.asmx"); 
		_body = new PBString(@"<?xml version=""1.0"" encoding=""utf-8""?>")+ 
			new PBString(@"<soap:Envelope xmlns:soap=")+ 
			new PBString(@"""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema""><soap:Body>")+ 
			new PBString(@"<ws_get_property_no_2 xmlns=")+ 
			new PBString(@"""http://tempurl.org"">"); 
		_body = _body+ 
			new PBString(@"<user_id>")+of_xml_text(user_id)+new PBString(@"</user_id> ")+ 
			new PBString(@"<prop_sys>")+of_xml_text(prop_sys)+new PBString(@"</prop_sys> ")+ 
			new PBString(@"<proc_exclude_ra>")+of_xml_text(proc_exclude_ra)+new PBString(@"</proc_exclude_ra> ")+ 
			new PBString(@"<proc_exclude_pt>")+of_xml_text(proc_exclude_pt)+new PBString(@"</proc_exclude_pt> "); 
		_addr_help = new PBString(@""); 
		// Same inclusion rules as the property details request: house numbers when non-null and
		// non-zero, rendered with String(); text parts when non-null and non-empty, escaped.
		if ( !PBSystemFunctions.IsNull(a_addr_help.s_house_no) && a_addr_help.s_house_no != new PBInt(0)) {
			_addr_help = _addr_help+ 
			new PBString(@"<s_house_no>")+PBSystemFunctions.String(a_addr_help.s_house_no)+new PBString(@"</s_house_no>"); }
		if ( !PBSystemFunctions.IsNull(a_addr_help.s_street) && a_addr_help.s_street != new PBString(@"")) {
			_addr_help = _addr_help+ 
			new PBString(@"<s_street>")+of_xml_text(a_addr_help.s_street)+new PBString(@"</s_street>"); }
		if ( !PBSystemFunctions.IsNull(a_addr_help.s_type) && a_addr_help.s_type != new PBString(@"")) {
			_addr_help = _addr_help+ 
			new PBString(@"<s_type>")+of_xml_text(a_addr_help.s_type)+new PBString(@"</s_type>"); }
		if ( !PBSystemFunctions.IsNull(a_addr_help.s_locality) && a_addr_help.s_locality != new PBString(@"")) {
			_addr_help = _addr_help+ 
			new PBString(@"<s_locality>")+of_xml_text(a_addr_help.s_locality)+new PBString(@"</s_locality>"); }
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
		// The envelope is closed and sent only when at least one part was added.
		if ( _addr_help != new PBString(@"") ) {
			_body = _body+ 
			new PBString(@"<a_addr_help>")+_addr_help+new PBString(@"</a_addr_help>")+ 
			new PBString(@"</ws_get_property_no_2> ")+ 
			new PBString(@"</soap:Body> ")+ 
			new PBString(@"</soap:Envelope> "); 
			_response = c__f_rs_web_service.f_rs_web_service(new PBString(@"POST"), _url, new PBString(@""), _body, new PBString(@"DORSARIX"), new PBString(@"http://tempurl.org/ws_get_property_no_2")); }
		if ( _response != new PBString(@"") ) { 
			// Unlike the other parsers, any "err" anywhere in the reply counts as failure, with no
			// comparison to a result tag's position. "err" at 500 after <s_count> at 100 still
			// sets ws_status to -1.
			_pos_end = PBSystemFunctions.Pos(_response, new PBString(@"err")); 
			if ( _pos_end > new PBInt(0) ) { 
				a_prop_rating_list.ws_status = new PBInt(-1); 
				a_prop_rating_list.ws_message = _response; }
			else { 
				_response_buf = _response; 
				_pos_start = new PBInt(1); 
				_loop_ctr = new PBInt(1); 
				_set_obj = new PBBoolean(false); 
				// Count extraction, worked: for "<s_count>3</s_count>", the 9-character tag is
				// skipped, the tail "3</s_count>" has its closing tag at 2, and Mid gives "3",
				// which Long turns into 3.
				_pos_start = PBSystemFunctions.Pos(_response_buf, new PBString(@"<s_count>")); 
				if ( _pos_start > new PBInt(0) ) { 
					_count_buf = new PBString(@""); 
					_count_buf = PBSystemFunctions.Mid(_response_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<s_count>"))); 
					_pos_end = PBSystemFunctions.Pos(_count_buf, new PBString(@"</s_count>")); 
					_count_buf = PBSystemFunctions.Mid(_count_buf, new PBInt(1), _pos_end-new PBInt(1)); 
					_response_buf = PBSystemFunctions.Mid(_response_buf, _pos_end+PBSystemFunctions.Len(new PBString(@"</s_count>"))); 
					if ( _set_obj == new PBBoolean(false) ) {
						_set_obj = new PBBoolean(true); }
					_count = PBSystemFunctions.Long(_count_buf); }
				// s_ass_id is searched after s_count, in the buffer as the count step left it.
				_pos_start = PBSystemFunctions.Pos(_response_buf, new PBString(@"<s_ass_id>")); 
				if ( _pos_start > new PBInt(0) ) { 
					_assno_buf = new PBString(@""); 
					_assno_buf = PBSystemFunctions.Mid(_response_buf, _pos_start+PBSystemFunctions.Len(new PBString(@"<s_ass_id>"))); 
					_pos_end = PBSystemFunctions.Pos(_assno_buf, new PBString(@"</s_ass_id>")); 
					_assno_buf = PBSystemFunctions.Mid(_assno_buf, new PBInt(1), _pos_end-new PBInt(1)); 
					_response_buf = PBSystemFunctions.Mid(_response_buf, _pos_end+PBSystemFunctions.Len(new PBString(@"</s_ass_id>"))); 
					if ( _set_obj == new PBBoolean(false) ) {
						_set_obj = new PBBoolean(true); }}
				// The values are stored when either tag was found. An id of "4711" gives s_ass_id
				// "4711" and s_ass_int_id 4711.
				if (_set_obj == new PBBoolean(true)) {
					_order_ctr = _order_ctr+new PBInt(1); 
					a_prop_rating_list.s_ass_int_id = PBSystemFunctions.Long(_assno_buf); 
					a_prop_rating_list.s_count = _count; 
					a_prop_rating_list.s_ass_id = _assno_buf; }}}
		// On failure ws_status is -1 with the reply in ws_message. Otherwise only the count and id
		// fields may be set.
		return a_prop_rating_list;
	}
}
