/*
 * Carries a record of 79 typed PowerBuilder fields, mostly strings, and moves it between three
 * forms: the object itself, a field-by-field clone, and an untyped array of PBAny values.
 * ToUnboundedAnyArray writes the fields in declaration order. The explicit conversion from PBAny
 * reads such an array back by position, taking the first field from index 1, so the field order
 * must match in both methods and in Clone. A PBAny that already wraps a login_result object is
 * unwrapped by a plain cast instead. Every field starts at its type's DefaultValue, so a fresh
 * instance has a value everywhere before any copy or conversion fills it.
 */
using System.ComponentModel;
using Sybase.PowerBuilder;

/// <summary>
/// Marks the class for the PowerBuilder runtime as a Structure group named login_result, together
/// with the library path it belongs to.
/// </summary>
[global::Sybase.PowerBuilder.PBGroupAttribute("login_result", Sybase.PowerBuilder.PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__login_result : PBStructure
{
	/// <summary>
	/// Returns a copy whose 79 fields each hold this instance's value. The object itself comes from
	/// base.Clone, and the cast to c__login_result throws InvalidCastException if that call hands
	/// back any other type. A field added to the class needs an assignment here as well; otherwise
	/// the clone keeps only whatever base.Clone gives it for that field.
	/// </summary>
	public override object Clone()
	{
		c__login_result v_obj = (c__login_result)base.Clone();
		// Assignments follow declaration order, and each copies a field into the same field of the
		// clone, so the types on both sides always match and no conversion takes place.
		v_obj.surname = this.surname;
		v_obj.given_name = this.given_name;
		v_obj.responsible_code = this.responsible_code;
		v_obj.@class = this.@class;
		v_obj.data_group = this.data_group;
		v_obj.security_group = this.security_group;
		v_obj.validated = this.validated;
		v_obj.ws_status = this.ws_status;
		v_obj.ws_message = this.ws_message;
		v_obj.ws_major_version = this.ws_major_version;
		v_obj.ws_minor_version = this.ws_minor_version;
		v_obj.ws_build_version = this.ws_build_version;
		v_obj.initial_screen = this.initial_screen;
		v_obj.available_ind = this.available_ind;
		v_obj.avail_from = this.avail_from;
		v_obj.avail_to = this.avail_to;
		v_obj.alternate_officer = this.alternate_officer;
		v_obj.centre_code = this.centre_code;
		v_obj.how_received_code = this.how_received_code;
		v_obj.alternate_officer_name = this.alternate_officer_name;
		// The same one-to-one copy continues through the list, band and account fields below, and
		// none of the 79 is skipped.
		v_obj.notify_insurance = this.notify_insurance;
		v_obj.div_name = this.div_name;
		v_obj.dept_name = this.dept_name;
		v_obj.background_colour = this.background_colour;
		v_obj.background_colour_2 = this.background_colour_2;
		v_obj.default_role_name = this.default_role_name;
		v_obj.def_name_type = this.def_name_type;
		v_obj.def_address_type = this.def_address_type;
		v_obj.def_location_type = this.def_location_type;
		v_obj.search_prop_no = this.search_prop_no;
		v_obj.password = this.password;
		v_obj.actlist_open = this.actlist_open;
		v_obj.actlist_close = this.actlist_close;
		v_obj.actlist_odue = this.actlist_odue;
		v_obj.actlist_esc = this.actlist_esc;
		v_obj.actlist_susp = this.actlist_susp;
		v_obj.actlist_open_background = this.actlist_open_background;
		v_obj.actlist_close_background = this.actlist_close_background;
		v_obj.actlist_odue_background = this.actlist_odue_background;
		v_obj.actlist_esc_background = this.actlist_esc_background;
		v_obj.actlist_susp_background = this.actlist_susp_background;
		v_obj.reqlist_open = this.reqlist_open;
		v_obj.reqlist_close = this.reqlist_close;
		v_obj.reqlist_odue = this.reqlist_odue;
		v_obj.reqlist_esc = this.reqlist_esc;
		v_obj.reqlist_susp = this.reqlist_susp;
		v_obj.reqlist_open_background = this.reqlist_open_background;
		v_obj.reqlist_close_background = this.reqlist_close_background;
		v_obj.reqlist_odue_background = this.reqlist_odue_background;
		v_obj.reqlist_esc_background = this.reqlist_esc_background;
		v_obj.reqlist_susp_background = this.reqlist_susp_background;
		v_obj.actband_open = this.actband_open;
		v_obj.actband_close = this.actband_close;
		v_obj.actband_odue = this.actband_odue;
		v_obj.actband_susp = this.actband_susp;
		v_obj.actband_esc = this.actband_esc;
		v_obj.reqband_open = this.reqband_open;
		v_obj.reqband_close = this.reqband_close;
		v_obj.reqband_odue = this.reqband_odue;
		v_obj.reqband_susp = this.reqband_susp;
		v_obj.reqband_esc = this.reqband_esc;
		v_obj.edms_login = this.edms_login;
		v_obj.centre_name = this.centre_name;
		v_obj.how_received_name = this.how_received_name;
		v_obj.hash_password = this.hash_password;
		v_obj.portal_id = this.portal_id;
		v_obj.user_type = this.user_type;
		v_obj.user_name = this.user_name;
		v_obj.url_247 = this.url_247;
		v_obj.url_pozi = this.url_pozi;
		v_obj.user_id = this.user_id;
		v_obj.name_id = this.name_id;
		v_obj.customer_address = this.customer_address;
		v_obj.pref_title = this.pref_title;
		v_obj.mobile_no = this.mobile_no;
		v_obj.telephone = this.telephone;
		v_obj.security_question = this.security_question;
		v_obj.sec_quest_answer = this.sec_quest_answer;
		// site_name is the last declared field, so at this point every field has been assigned.
		v_obj.site_name = this.site_name;
		return v_obj;
	}

	/// <summary>
	/// Converts an untyped PBAny into a login_result in one of two ways, chosen by the runtime type
	/// of v.Value. An unbounded array is read position by position, so it must hold the fields in
	/// the order ToUnboundedAnyArray writes them. Any other value is cast straight to
	/// c__login_result. That cast yields null when Value is null and throws InvalidCastException
	/// when Value is some other type.
	/// </summary>
	public static explicit operator c__login_result(PBAny v)
	{
		// The array case applies to a value that was flattened, for example by
		// ToUnboundedAnyArray. The other branch expects the PBAny to wrap a login_result object
		// directly.
		if (v.Value is PBUnboundedArray)
		{
			// The cast is applied to v itself, through a conversion defined on PBAny, to get
			// indexed access to the elements.
			PBUnboundedArray a = (PBUnboundedArray)v;
			// A new instance starts with every field at DefaultValue. Each of the 79 lines below
			// then overwrites one field, so reading the whole array leaves no field at its
			// default.
			c__login_result v_obj = new c__login_result();
			// Indices start at 1, not 0: a[1] holds the first value appended by
			// ToUnboundedAnyArray. Each element is viewed as a PBAny and then converted to the
			// field's PB type, so the kind of value at each position must match the field it lands
			// in.
			v_obj.surname = (PBString)((PBAny)a[1]);
			v_obj.given_name = (PBString)((PBAny)a[2]);
			v_obj.responsible_code = (PBString)((PBAny)a[3]);
			v_obj.@class = (PBString)((PBAny)a[4]);
			v_obj.data_group = (PBString)((PBAny)a[5]);
			v_obj.security_group = (PBString)((PBAny)a[6]);
			// Position 7 is the only PBBoolean, so this conversion differs from the string
			// positions around it.
			v_obj.validated = (PBBoolean)((PBAny)a[7]);
			// Positions 8, 10, 11, 12, 62 and 72 are the PBLong fields. If the order ever shifts,
			// these are the lines where a string value would meet a numeric field.
			v_obj.ws_status = (PBLong)((PBAny)a[8]);
			v_obj.ws_message = (PBString)((PBAny)a[9]);
			v_obj.ws_major_version = (PBLong)((PBAny)a[10]);
			v_obj.ws_minor_version = (PBLong)((PBAny)a[11]);
			v_obj.ws_build_version = (PBLong)((PBAny)a[12]);
			v_obj.initial_screen = (PBString)((PBAny)a[13]);
			v_obj.available_ind = (PBString)((PBAny)a[14]);
			// Positions 15 and 16 are the two PBDateTime fields.
			v_obj.avail_from = (PBDateTime)((PBAny)a[15]);
			v_obj.avail_to = (PBDateTime)((PBAny)a[16]);
			v_obj.alternate_officer = (PBString)((PBAny)a[17]);
			v_obj.centre_code = (PBString)((PBAny)a[18]);
			v_obj.how_received_code = (PBString)((PBAny)a[19]);
			v_obj.alternate_officer_name = (PBString)((PBAny)a[20]);
			v_obj.notify_insurance = (PBString)((PBAny)a[21]);
			v_obj.div_name = (PBString)((PBAny)a[22]);
			v_obj.dept_name = (PBString)((PBAny)a[23]);
			v_obj.background_colour = (PBString)((PBAny)a[24]);
			v_obj.background_colour_2 = (PBString)((PBAny)a[25]);
			v_obj.default_role_name = (PBString)((PBAny)a[26]);
			v_obj.def_name_type = (PBString)((PBAny)a[27]);
			v_obj.def_address_type = (PBString)((PBAny)a[28]);
			v_obj.def_location_type = (PBString)((PBAny)a[29]);
			v_obj.search_prop_no = (PBString)((PBAny)a[30]);
			v_obj.password = (PBString)((PBAny)a[31]);
			v_obj.actlist_open = (PBString)((PBAny)a[32]);
			v_obj.actlist_close = (PBString)((PBAny)a[33]);
			v_obj.actlist_odue = (PBString)((PBAny)a[34]);
			v_obj.actlist_esc = (PBString)((PBAny)a[35]);
			v_obj.actlist_susp = (PBString)((PBAny)a[36]);
			v_obj.actlist_open_background = (PBString)((PBAny)a[37]);
			v_obj.actlist_close_background = (PBString)((PBAny)a[38]);
			v_obj.actlist_odue_background = (PBString)((PBAny)a[39]);
			v_obj.actlist_esc_background = (PBString)((PBAny)a[40]);
			v_obj.actlist_susp_background = (PBString)((PBAny)a[41]);
			v_obj.reqlist_open = (PBString)((PBAny)a[42]);
			v_obj.reqlist_close = (PBString)((PBAny)a[43]);
			v_obj.reqlist_odue = (PBString)((PBAny)a[44]);
			v_obj.reqlist_esc = (PBString)((PBAny)a[45]);
			v_obj.reqlist_susp = (PBString)((PBAny)a[46]);
			v_obj.reqlist_open_background = (PBString)((PBAny)a[47]);
			v_obj.reqlist_close_background = (PBString)((PBAny)a[48]);
			v_obj.reqlist_odue_background = (PBString)((PBAny)a[49]);
			v_obj.reqlist_esc_background = (PBString)((PBAny)a[50]);
			v_obj.reqlist_susp_background = (PBString)((PBAny)a[51]);
			v_obj.actband_open = (PBString)((PBAny)a[52]);
			v_obj.actband_close = (PBString)((PBAny)a[53]);
			v_obj.actband_odue = (PBString)((PBAny)a[54]);
			v_obj.actband_susp = (PBString)((PBAny)a[55]);
			v_obj.actband_esc = (PBString)((PBAny)a[56]);
			v_obj.reqband_open = (PBString)((PBAny)a[57]);
			v_obj.reqband_close = (PBString)((PBAny)a[58]);
			v_obj.reqband_odue = (PBString)((PBAny)a[59]);
			v_obj.reqband_susp = (PBString)((PBAny)a[60]);
			v_obj.reqband_esc = (PBString)((PBAny)a[61]);
			// Here is how the numbering traces: edms_login is the 62nd field declared and the 62nd
			// value appended in ToUnboundedAnyArray, so it is read from a[62].
			v_obj.edms_login = (PBLong)((PBAny)a[62]);
			v_obj.centre_name = (PBString)((PBAny)a[63]);
			v_obj.how_received_name = (PBString)((PBAny)a[64]);
			v_obj.hash_password = (PBString)((PBAny)a[65]);
			v_obj.portal_id = (PBString)((PBAny)a[66]);
			v_obj.user_type = (PBString)((PBAny)a[67]);
			v_obj.user_name = (PBString)((PBAny)a[68]);
			v_obj.url_247 = (PBString)((PBAny)a[69]);
			v_obj.url_pozi = (PBString)((PBAny)a[70]);
			v_obj.user_id = (PBString)((PBAny)a[71]);
			v_obj.name_id = (PBLong)((PBAny)a[72]);
			v_obj.customer_address = (PBString)((PBAny)a[73]);
			v_obj.pref_title = (PBString)((PBAny)a[74]);
			v_obj.mobile_no = (PBString)((PBAny)a[75]);
			v_obj.telephone = (PBString)((PBAny)a[76]);
			v_obj.security_question = (PBString)((PBAny)a[77]);
			v_obj.sec_quest_answer = (PBString)((PBAny)a[78]);
			// Index 79 is the last one read, so the array must hold at least 79 elements for this
			// branch to fill every field.
			v_obj.site_name = (PBString)((PBAny)a[79]);
			return v_obj;
		}
		else
			return (c__login_result)v.Value;
	}

	/// <summary>
	/// Flattens the structure into an untyped array of 79 PBAny entries, one per field, appended in
	/// declaration order. This undoes the array branch of the explicit conversion: the n-th Add
	/// here is what that branch reads from a[n]. Inserting, removing or reordering a line here
	/// therefore needs the same change there and in Clone.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// The array starts empty and every Add appends, so the order of the calls below alone
		// decides each field's position.
		PBUnboundedAnyArray v_array = new PBUnboundedAnyArray();
		// This first entry is read back as a[1] by the conversion. Each field is wrapped in a new
		// PBAny that keeps its own PB type, whether string, boolean, long or datetime.
		v_array.Add(new PBAny(this.surname));
		v_array.Add(new PBAny(this.given_name));
		v_array.Add(new PBAny(this.responsible_code));
		v_array.Add(new PBAny(this.@class));
		v_array.Add(new PBAny(this.data_group));
		v_array.Add(new PBAny(this.security_group));
		v_array.Add(new PBAny(this.validated));
		v_array.Add(new PBAny(this.ws_status));
		v_array.Add(new PBAny(this.ws_message));
		v_array.Add(new PBAny(this.ws_major_version));
		v_array.Add(new PBAny(this.ws_minor_version));
		v_array.Add(new PBAny(this.ws_build_version));
		v_array.Add(new PBAny(this.initial_screen));
		v_array.Add(new PBAny(this.available_ind));
		v_array.Add(new PBAny(this.avail_from));
		v_array.Add(new PBAny(this.avail_to));
		v_array.Add(new PBAny(this.alternate_officer));
		v_array.Add(new PBAny(this.centre_code));
		v_array.Add(new PBAny(this.how_received_code));
		v_array.Add(new PBAny(this.alternate_officer_name));
		v_array.Add(new PBAny(this.notify_insurance));
		v_array.Add(new PBAny(this.div_name));
		v_array.Add(new PBAny(this.dept_name));
		v_array.Add(new PBAny(this.background_colour));
		v_array.Add(new PBAny(this.background_colour_2));
		v_array.Add(new PBAny(this.default_role_name));
		v_array.Add(new PBAny(this.def_name_type));
		v_array.Add(new PBAny(this.def_address_type));
		v_array.Add(new PBAny(this.def_location_type));
		v_array.Add(new PBAny(this.search_prop_no));
		v_array.Add(new PBAny(this.password));
		v_array.Add(new PBAny(this.actlist_open));
		v_array.Add(new PBAny(this.actlist_close));
		v_array.Add(new PBAny(this.actlist_odue));
		v_array.Add(new PBAny(this.actlist_esc));
		v_array.Add(new PBAny(this.actlist_susp));
		v_array.Add(new PBAny(this.actlist_open_background));
		v_array.Add(new PBAny(this.actlist_close_background));
		v_array.Add(new PBAny(this.actlist_odue_background));
		v_array.Add(new PBAny(this.actlist_esc_background));
		v_array.Add(new PBAny(this.actlist_susp_background));
		v_array.Add(new PBAny(this.reqlist_open));
		v_array.Add(new PBAny(this.reqlist_close));
		v_array.Add(new PBAny(this.reqlist_odue));
		v_array.Add(new PBAny(this.reqlist_esc));
		v_array.Add(new PBAny(this.reqlist_susp));
		v_array.Add(new PBAny(this.reqlist_open_background));
		v_array.Add(new PBAny(this.reqlist_close_background));
		v_array.Add(new PBAny(this.reqlist_odue_background));
		v_array.Add(new PBAny(this.reqlist_esc_background));
		v_array.Add(new PBAny(this.reqlist_susp_background));
		v_array.Add(new PBAny(this.actband_open));
		v_array.Add(new PBAny(this.actband_close));
		v_array.Add(new PBAny(this.actband_odue));
		v_array.Add(new PBAny(this.actband_susp));
		v_array.Add(new PBAny(this.actband_esc));
		v_array.Add(new PBAny(this.reqband_open));
		v_array.Add(new PBAny(this.reqband_close));
		v_array.Add(new PBAny(this.reqband_odue));
		v_array.Add(new PBAny(this.reqband_susp));
		v_array.Add(new PBAny(this.reqband_esc));
		v_array.Add(new PBAny(this.edms_login));
		v_array.Add(new PBAny(this.centre_name));
		v_array.Add(new PBAny(this.how_received_name));
		v_array.Add(new PBAny(this.hash_password));
		v_array.Add(new PBAny(this.portal_id));
		v_array.Add(new PBAny(this.user_type));
		v_array.Add(new PBAny(this.user_name));
		v_array.Add(new PBAny(this.url_247));
		v_array.Add(new PBAny(this.url_pozi));
		v_array.Add(new PBAny(this.user_id));
		v_array.Add(new PBAny(this.name_id));
		v_array.Add(new PBAny(this.customer_address));
		v_array.Add(new PBAny(this.pref_title));
		v_array.Add(new PBAny(this.mobile_no));
		v_array.Add(new PBAny(this.telephone));
		v_array.Add(new PBAny(this.security_question));
		v_array.Add(new PBAny(this.sec_quest_answer));
		// This is the last of the 79 appends, matching the highest index the conversion reads.
		v_array.Add(new PBAny(this.site_name));
		return v_array;
	}

	/// <summary>
	/// Each field is set to its type's DefaultValue, so a new instance has a value in every field
	/// before Clone or the conversion assigns one.
	/// </summary>
	public PBString surname = PBString.DefaultValue;
	public PBString given_name = PBString.DefaultValue;
	public PBString responsible_code = PBString.DefaultValue;
	[global::Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Structure, "class", null, "login_result", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
	public PBString @class = PBString.DefaultValue;
	public PBString data_group = PBString.DefaultValue;
	public PBString security_group = PBString.DefaultValue;
	/// <summary>
	/// This is the only PBBoolean field, at position 7.
	/// </summary>
	public PBBoolean validated = PBBoolean.DefaultValue;
	/// <summary>
	/// ws_status and the three version fields below it are PBLong, at positions 8 and 10 to 12.
	/// </summary>
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public PBLong ws_major_version = PBLong.DefaultValue;
	public PBLong ws_minor_version = PBLong.DefaultValue;
	public PBLong ws_build_version = PBLong.DefaultValue;
	public PBString initial_screen = PBString.DefaultValue;
	public PBString available_ind = PBString.DefaultValue;
	/// <summary>
	/// avail_from and avail_to are the only PBDateTime fields, at positions 15 and 16.
	/// </summary>
	public PBDateTime avail_from = PBDateTime.DefaultValue;
	public PBDateTime avail_to = PBDateTime.DefaultValue;
	public PBString alternate_officer = PBString.DefaultValue;
	public PBString centre_code = PBString.DefaultValue;
	public PBString how_received_code = PBString.DefaultValue;
	public PBString alternate_officer_name = PBString.DefaultValue;
	public PBString notify_insurance = PBString.DefaultValue;
	public PBString div_name = PBString.DefaultValue;
	public PBString dept_name = PBString.DefaultValue;
	public PBString background_colour = PBString.DefaultValue;
	public PBString background_colour_2 = PBString.DefaultValue;
	public PBString default_role_name = PBString.DefaultValue;
	public PBString def_name_type = PBString.DefaultValue;
	public PBString def_address_type = PBString.DefaultValue;
	public PBString def_location_type = PBString.DefaultValue;
	public PBString search_prop_no = PBString.DefaultValue;
	public PBString password = PBString.DefaultValue;
	public PBString actlist_open = PBString.DefaultValue;
	public PBString actlist_close = PBString.DefaultValue;
	public PBString actlist_odue = PBString.DefaultValue;
	public PBString actlist_esc = PBString.DefaultValue;
	public PBString actlist_susp = PBString.DefaultValue;
	public PBString actlist_open_background = PBString.DefaultValue;
	public PBString actlist_close_background = PBString.DefaultValue;
	public PBString actlist_odue_background = PBString.DefaultValue;
	public PBString actlist_esc_background = PBString.DefaultValue;
	public PBString actlist_susp_background = PBString.DefaultValue;
	public PBString reqlist_open = PBString.DefaultValue;
	public PBString reqlist_close = PBString.DefaultValue;
	public PBString reqlist_odue = PBString.DefaultValue;
	public PBString reqlist_esc = PBString.DefaultValue;
	public PBString reqlist_susp = PBString.DefaultValue;
	public PBString reqlist_open_background = PBString.DefaultValue;
	public PBString reqlist_close_background = PBString.DefaultValue;
	public PBString reqlist_odue_background = PBString.DefaultValue;
	public PBString reqlist_esc_background = PBString.DefaultValue;
	public PBString reqlist_susp_background = PBString.DefaultValue;
	public PBString actband_open = PBString.DefaultValue;
	public PBString actband_close = PBString.DefaultValue;
	public PBString actband_odue = PBString.DefaultValue;
	public PBString actband_susp = PBString.DefaultValue;
	public PBString actband_esc = PBString.DefaultValue;
	public PBString reqband_open = PBString.DefaultValue;
	public PBString reqband_close = PBString.DefaultValue;
	public PBString reqband_odue = PBString.DefaultValue;
	public PBString reqband_susp = PBString.DefaultValue;
	public PBString reqband_esc = PBString.DefaultValue;
	/// <summary>
	/// edms_login, at position 62, is one of the six PBLong fields.
	/// </summary>
	public PBLong edms_login = PBLong.DefaultValue;
	public PBString centre_name = PBString.DefaultValue;
	public PBString how_received_name = PBString.DefaultValue;
	public PBString hash_password = PBString.DefaultValue;
	public PBString portal_id = PBString.DefaultValue;
	public PBString user_type = PBString.DefaultValue;
	public PBString user_name = PBString.DefaultValue;
	public PBString url_247 = PBString.DefaultValue;
	public PBString url_pozi = PBString.DefaultValue;
	public PBString user_id = PBString.DefaultValue;
	/// <summary>
	/// name_id, at position 72, is the last PBLong field; the fields around it are PBString.
	/// </summary>
	public PBLong name_id = PBLong.DefaultValue;
	public PBString customer_address = PBString.DefaultValue;
	public PBString pref_title = PBString.DefaultValue;
	public PBString mobile_no = PBString.DefaultValue;
	public PBString telephone = PBString.DefaultValue;
	public PBString security_question = PBString.DefaultValue;
	public PBString sec_quest_answer = PBString.DefaultValue;
	/// <summary>
	/// This is the last declared field, at position 79. A field added after it must also be copied
	/// in Clone, appended in ToUnboundedAnyArray and read from index 80 in the conversion.
	/// </summary>
	public PBString site_name = PBString.DefaultValue;


}
