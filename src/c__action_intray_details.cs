/*
 * Holds one row of action and request details as a PowerBuilder structure of 75 typed fields, and
 * converts it to and from a positional array of PBAny values. ToUnboundedAnyArray appends the
 * fields in declaration order. The explicit conversion from PBAny reads them back by position 1 to
 * 75 in that same order, so an array produced by one can be fed to the other. Clone builds an
 * independent copy field by field, cloning the two string arrays rather than sharing them. The
 * field order in Clone, the conversion, ToUnboundedAnyArray and the declarations must stay
 * aligned; adding, removing or moving a field means changing all four places together.
 */
using Sybase.PowerBuilder;


/// <summary>
/// The attribute registers this class under the group name action_intray_details with the structure
/// group type, so the PowerBuilder runtime can treat it as that structure.
/// </summary>
[PBGroupAttribute("action_intray_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__action_intray_details : PBStructure
{
	/// <summary>
	/// Returns a copy that carries every field of this instance, starting from the base structure
	/// clone and then setting each field explicitly.
	/// </summary>
	public override object Clone ()
	{
		// The base clone supplies an object of this type; the cast fails if the base returns
		// anything else, so the override depends on the base cloning the runtime type.
		c__action_intray_details temp = (c__action_intray_details) base.Clone ();
		// Scalar PB values are assigned straight across; each of the 73 non-array fields is
		// handled this way.
		temp.request_id = request_id;
		temp.action_id = action_id;
		temp.assign_date = assign_date;
		temp.assign_time = assign_time;
		temp.due_date = due_date;
		temp.due_time = due_time;
		temp.priority = priority;
		temp.assign_name = assign_name;
		temp.customer_surname = customer_surname;
		temp.customer_given_name = customer_given_name;
		temp.service_name = service_name;
		temp.request_name = request_name;
		temp.function_name = function_name;
		temp.request_date = request_date;
		temp.request_time = request_time;
		temp.provider = provider;
		temp.provider_notified = provider_notified;
		temp.officer_surname = officer_surname;
		temp.officer_given_name = officer_given_name;
		temp.division = division;
		temp.department_name = department_name;
		temp.address_id = address_id;
		temp.location_id = location_id;
		temp.refer_no = refer_no;
		temp.user_id = user_id;
		temp.in_time_ind = in_time_ind;
		temp.escalated_ind = escalated_ind;
		temp.posted_ind = posted_ind;
		temp.finalised_ind = finalised_ind;
		temp.outcome_time = outcome_time;
		temp.customer_house_no = customer_house_no;
		temp.customer_street_name = customer_street_name;
		temp.customer_street_type = customer_street_type;
		temp.customer_locality_name = customer_locality_name;
		temp.customer_gis_x_coord = customer_gis_x_coord;
		temp.customer_gis_y_coord = customer_gis_y_coord;
		temp.status = status;
		temp.location_house_no = location_house_no;
		temp.location_house_suffix = location_house_suffix;
		temp.location_street_name = location_street_name;
		temp.location_street_type = location_street_type;
		temp.location_locality_name = location_locality_name;
		temp.location_gis_x_coord = location_gis_x_coord;
		temp.location_gis_y_coord = location_gis_y_coord;
		temp.request_description = request_description;
		temp.status_code = status_code;
		temp.action_comment = action_comment;
		temp.facility_name = facility_name;
		temp.outcome_code = outcome_code;
		temp.reason_assigned = reason_assigned;
		temp.date_notified = date_notified;
		temp.status_date = status_date;
		temp.status_time = status_time;
		temp.count_only = count_only;
		temp.centre_name = centre_name;
		temp.location_name = location_name;
		temp.officer_code = officer_code;
		temp.with_action = with_action;
		temp.how_received = how_received;
		temp.facility_type = facility_type;
		temp.srf = srf;
		temp.notes_cnt = notes_cnt;
		temp.escalated_intime = escalated_intime;
		temp.location_address = location_address;
		temp.auto_edms = auto_edms;
		temp.name_id = name_id;
		temp.outcome_name = outcome_name;
		temp.service_code = service_code;
		temp.request_code = request_code;
		temp.function_code = function_code;
		temp.priority_name = priority_name;
		// The two unbounded string arrays are cloned through their own Clone instead of being
		// assigned, so the copy receives a separate array object and resizing one list does not
		// affect the other instance.
		temp.outcome_code_list = (PBUnboundedStringArray) (this.outcome_code_list).Clone ();
		temp.outcome_name_list = (PBUnboundedStringArray) (this.outcome_name_list).Clone ();
		temp.company_name = company_name;
		temp.facility_address = facility_address;
		// The returned copy has every field set, including the lists, so callers may change it
		// without going back to the original.
		return temp;
	}

	/// <summary>
	/// Accepts either a boxed instance of this structure or a positional array of its field values,
	/// which is the layout ToUnboundedAnyArray produces.
	/// </summary>
	public static explicit operator c__action_intray_details (PBAny v) 
	{
		// An array value is unpacked field by field; any other value takes the direct cast in the
		// else branch.
		if (v.Value is PBUnboundedArray) 
		{
			// The value is converted through PBArray to reach the unbounded array, and each
			// element is read through a PBArray indexer below.
			PBUnboundedArray array = (PBUnboundedArray) (PBArray) v;
			c__action_intray_details temp = new c__action_intray_details ();
			// Positions start at 1 and follow declaration order: position 1 is request_id, 22 is
			// address_id, 62 is notes_cnt and 75 is facility_address. Each element is cast through
			// PBAny to the field's type, so an element of the wrong type at a position makes that
			// cast fail rather than being skipped.
			temp.request_id = (PBLong)(PBAny) (((PBArray)array) [1]);
			temp.action_id = (PBLong)(PBAny) (((PBArray)array) [2]);
			temp.assign_date = (PBDateTime)(PBAny) (((PBArray)array) [3]);
			temp.assign_time = (PBDateTime)(PBAny) (((PBArray)array) [4]);
			temp.due_date = (PBDateTime)(PBAny) (((PBArray)array) [5]);
			temp.due_time = (PBDateTime)(PBAny) (((PBArray)array) [6]);
			temp.priority = (PBString)(PBAny) (((PBArray)array) [7]);
			temp.assign_name = (PBString)(PBAny) (((PBArray)array) [8]);
			temp.customer_surname = (PBString)(PBAny) (((PBArray)array) [9]);
			temp.customer_given_name = (PBString)(PBAny) (((PBArray)array) [10]);
			temp.service_name = (PBString)(PBAny) (((PBArray)array) [11]);
			temp.request_name = (PBString)(PBAny) (((PBArray)array) [12]);
			temp.function_name = (PBString)(PBAny) (((PBArray)array) [13]);
			// Positions 14 and 15 are both read as PBDateTime, as are the other date and time
			// pairs at 3 to 6 and 51 to 53, matching their field types.
			temp.request_date = (PBDateTime)(PBAny) (((PBArray)array) [14]);
			temp.request_time = (PBDateTime)(PBAny) (((PBArray)array) [15]);
			temp.provider = (PBString)(PBAny) (((PBArray)array) [16]);
			temp.provider_notified = (PBString)(PBAny) (((PBArray)array) [17]);
			temp.officer_surname = (PBString)(PBAny) (((PBArray)array) [18]);
			temp.officer_given_name = (PBString)(PBAny) (((PBArray)array) [19]);
			temp.division = (PBString)(PBAny) (((PBArray)array) [20]);
			temp.department_name = (PBString)(PBAny) (((PBArray)array) [21]);
			temp.address_id = (PBLong)(PBAny) (((PBArray)array) [22]);
			temp.location_id = (PBLong)(PBAny) (((PBArray)array) [23]);
			temp.refer_no = (PBString)(PBAny) (((PBArray)array) [24]);
			temp.user_id = (PBString)(PBAny) (((PBArray)array) [25]);
			temp.in_time_ind = (PBString)(PBAny) (((PBArray)array) [26]);
			temp.escalated_ind = (PBString)(PBAny) (((PBArray)array) [27]);
			temp.posted_ind = (PBString)(PBAny) (((PBArray)array) [28]);
			temp.finalised_ind = (PBString)(PBAny) (((PBArray)array) [29]);
			temp.outcome_time = (PBDateTime)(PBAny) (((PBArray)array) [30]);
			temp.customer_house_no = (PBString)(PBAny) (((PBArray)array) [31]);
			temp.customer_street_name = (PBString)(PBAny) (((PBArray)array) [32]);
			temp.customer_street_type = (PBString)(PBAny) (((PBArray)array) [33]);
			temp.customer_locality_name = (PBString)(PBAny) (((PBArray)array) [34]);
			temp.customer_gis_x_coord = (PBString)(PBAny) (((PBArray)array) [35]);
			temp.customer_gis_y_coord = (PBString)(PBAny) (((PBArray)array) [36]);
			temp.status = (PBString)(PBAny) (((PBArray)array) [37]);
			temp.location_house_no = (PBString)(PBAny) (((PBArray)array) [38]);
			temp.location_house_suffix = (PBString)(PBAny) (((PBArray)array) [39]);
			temp.location_street_name = (PBString)(PBAny) (((PBArray)array) [40]);
			temp.location_street_type = (PBString)(PBAny) (((PBArray)array) [41]);
			temp.location_locality_name = (PBString)(PBAny) (((PBArray)array) [42]);
			temp.location_gis_x_coord = (PBString)(PBAny) (((PBArray)array) [43]);
			temp.location_gis_y_coord = (PBString)(PBAny) (((PBArray)array) [44]);
			temp.request_description = (PBString)(PBAny) (((PBArray)array) [45]);
			temp.status_code = (PBString)(PBAny) (((PBArray)array) [46]);
			temp.action_comment = (PBString)(PBAny) (((PBArray)array) [47]);
			temp.facility_name = (PBString)(PBAny) (((PBArray)array) [48]);
			temp.outcome_code = (PBString)(PBAny) (((PBArray)array) [49]);
			temp.reason_assigned = (PBString)(PBAny) (((PBArray)array) [50]);
			temp.date_notified = (PBDateTime)(PBAny) (((PBArray)array) [51]);
			temp.status_date = (PBDateTime)(PBAny) (((PBArray)array) [52]);
			temp.status_time = (PBDateTime)(PBAny) (((PBArray)array) [53]);
			temp.count_only = (PBString)(PBAny) (((PBArray)array) [54]);
			temp.centre_name = (PBString)(PBAny) (((PBArray)array) [55]);
			temp.location_name = (PBString)(PBAny) (((PBArray)array) [56]);
			temp.officer_code = (PBString)(PBAny) (((PBArray)array) [57]);
			temp.with_action = (PBString)(PBAny) (((PBArray)array) [58]);
			temp.how_received = (PBString)(PBAny) (((PBArray)array) [59]);
			temp.facility_type = (PBString)(PBAny) (((PBArray)array) [60]);
			temp.srf = (PBString)(PBAny) (((PBArray)array) [61]);
			temp.notes_cnt = (PBLong)(PBAny) (((PBArray)array) [62]);
			temp.escalated_intime = (PBString)(PBAny) (((PBArray)array) [63]);
			temp.location_address = (PBString)(PBAny) (((PBArray)array) [64]);
			temp.auto_edms = (PBString)(PBAny) (((PBArray)array) [65]);
			temp.name_id = (PBLong)(PBAny) (((PBArray)array) [66]);
			temp.outcome_name = (PBString)(PBAny) (((PBArray)array) [67]);
			temp.service_code = (PBString)(PBAny) (((PBArray)array) [68]);
			temp.request_code = (PBString)(PBAny) (((PBArray)array) [69]);
			temp.function_code = (PBString)(PBAny) (((PBArray)array) [70]);
			temp.priority_name = (PBString)(PBAny) (((PBArray)array) [71]);
			// Positions 72 and 73 hold whole string arrays, so each element is cast through PBAny
			// and PBArray to the unbounded string array type instead of to a scalar.
			temp.outcome_code_list = (PBUnboundedStringArray)(PBArray)(PBAny) (((PBArray)array) [72]);
			temp.outcome_name_list = (PBUnboundedStringArray)(PBArray)(PBAny) (((PBArray)array) [73]);
			temp.company_name = (PBString)(PBAny) (((PBArray)array) [74]);
			temp.facility_address = (PBString)(PBAny) (((PBArray)array) [75]);
			// The new instance starts from the field defaults, but every one of the 75 fields is
			// then overwritten from the array, so none of the defaults remain.
			return temp;
		} 
		else 
		{
			// A non-array value is taken to be this structure already and is cast directly; a
			// value of any other type fails this cast.
			return (c__action_intray_details) v.Value;
		}
	}

	/// <summary>
	/// Flattens the structure into an unbounded array of PBAny, one element per field, in the order
	/// the explicit conversion expects.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		// A fresh array is built on each call, so the result never shares the array object with an
		// earlier call.
		PBUnboundedAnyArray array = new PBUnboundedAnyArray ();
		// Each field is wrapped in its own PBAny; the first append is read back by the conversion
		// as position 1, the second as position 2, and so on.
		array.Add (new PBAny (request_id));
		array.Add (new PBAny (action_id));
		array.Add (new PBAny (assign_date));
		array.Add (new PBAny (assign_time));
		array.Add (new PBAny (due_date));
		array.Add (new PBAny (due_time));
		array.Add (new PBAny (priority));
		array.Add (new PBAny (assign_name));
		array.Add (new PBAny (customer_surname));
		array.Add (new PBAny (customer_given_name));
		array.Add (new PBAny (service_name));
		array.Add (new PBAny (request_name));
		array.Add (new PBAny (function_name));
		array.Add (new PBAny (request_date));
		array.Add (new PBAny (request_time));
		array.Add (new PBAny (provider));
		array.Add (new PBAny (provider_notified));
		array.Add (new PBAny (officer_surname));
		array.Add (new PBAny (officer_given_name));
		array.Add (new PBAny (division));
		array.Add (new PBAny (department_name));
		array.Add (new PBAny (address_id));
		array.Add (new PBAny (location_id));
		array.Add (new PBAny (refer_no));
		array.Add (new PBAny (user_id));
		array.Add (new PBAny (in_time_ind));
		array.Add (new PBAny (escalated_ind));
		array.Add (new PBAny (posted_ind));
		array.Add (new PBAny (finalised_ind));
		array.Add (new PBAny (outcome_time));
		array.Add (new PBAny (customer_house_no));
		array.Add (new PBAny (customer_street_name));
		array.Add (new PBAny (customer_street_type));
		array.Add (new PBAny (customer_locality_name));
		array.Add (new PBAny (customer_gis_x_coord));
		array.Add (new PBAny (customer_gis_y_coord));
		array.Add (new PBAny (status));
		array.Add (new PBAny (location_house_no));
		array.Add (new PBAny (location_house_suffix));
		array.Add (new PBAny (location_street_name));
		array.Add (new PBAny (location_street_type));
		array.Add (new PBAny (location_locality_name));
		array.Add (new PBAny (location_gis_x_coord));
		array.Add (new PBAny (location_gis_y_coord));
		array.Add (new PBAny (request_description));
		array.Add (new PBAny (status_code));
		array.Add (new PBAny (action_comment));
		array.Add (new PBAny (facility_name));
		array.Add (new PBAny (outcome_code));
		array.Add (new PBAny (reason_assigned));
		array.Add (new PBAny (date_notified));
		array.Add (new PBAny (status_date));
		array.Add (new PBAny (status_time));
		array.Add (new PBAny (count_only));
		array.Add (new PBAny (centre_name));
		array.Add (new PBAny (location_name));
		array.Add (new PBAny (officer_code));
		array.Add (new PBAny (with_action));
		array.Add (new PBAny (how_received));
		array.Add (new PBAny (facility_type));
		array.Add (new PBAny (srf));
		array.Add (new PBAny (notes_cnt));
		array.Add (new PBAny (escalated_intime));
		array.Add (new PBAny (location_address));
		array.Add (new PBAny (auto_edms));
		array.Add (new PBAny (name_id));
		array.Add (new PBAny (outcome_name));
		array.Add (new PBAny (service_code));
		array.Add (new PBAny (request_code));
		array.Add (new PBAny (function_code));
		array.Add (new PBAny (priority_name));
		// The two string arrays are each wrapped as a single element, becoming the 72nd and 73rd
		// entries; they are not expanded into their individual strings.
		array.Add (new PBAny (outcome_code_list));
		array.Add (new PBAny (outcome_name_list));
		array.Add (new PBAny (company_name));
		array.Add (new PBAny (facility_address));
		// The returned array has exactly 75 elements, one for each field, with none left out.
		return array;
	}

	/// <summary>
	/// Field declarations set the positional order used by the conversion and ToUnboundedAnyArray.
	/// Scalars start at their type's DefaultValue until they are assigned.
	/// </summary>
	public PBLong request_id = PBLong.DefaultValue;
	public PBLong action_id = PBLong.DefaultValue;
	/// <summary>
	/// Date and time are held in separate PBDateTime fields, here assign_date and assign_time, and
	/// each travels as its own array position.
	/// </summary>
	public PBDateTime assign_date = PBDateTime.DefaultValue;
	public PBDateTime assign_time = PBDateTime.DefaultValue;
	public PBDateTime due_date = PBDateTime.DefaultValue;
	public PBDateTime due_time = PBDateTime.DefaultValue;
	public PBString priority = PBString.DefaultValue;
	public PBString assign_name = PBString.DefaultValue;
	public PBString customer_surname = PBString.DefaultValue;
	public PBString customer_given_name = PBString.DefaultValue;
	public PBString service_name = PBString.DefaultValue;
	public PBString request_name = PBString.DefaultValue;
	public PBString function_name = PBString.DefaultValue;
	public PBDateTime request_date = PBDateTime.DefaultValue;
	public PBDateTime request_time = PBDateTime.DefaultValue;
	public PBString provider = PBString.DefaultValue;
	public PBString provider_notified = PBString.DefaultValue;
	public PBString officer_surname = PBString.DefaultValue;
	public PBString officer_given_name = PBString.DefaultValue;
	public PBString division = PBString.DefaultValue;
	public PBString department_name = PBString.DefaultValue;
	public PBLong address_id = PBLong.DefaultValue;
	public PBLong location_id = PBLong.DefaultValue;
	public PBString refer_no = PBString.DefaultValue;
	public PBString user_id = PBString.DefaultValue;
	public PBString in_time_ind = PBString.DefaultValue;
	public PBString escalated_ind = PBString.DefaultValue;
	public PBString posted_ind = PBString.DefaultValue;
	public PBString finalised_ind = PBString.DefaultValue;
	public PBDateTime outcome_time = PBDateTime.DefaultValue;
	public PBString customer_house_no = PBString.DefaultValue;
	public PBString customer_street_name = PBString.DefaultValue;
	public PBString customer_street_type = PBString.DefaultValue;
	public PBString customer_locality_name = PBString.DefaultValue;
	public PBString customer_gis_x_coord = PBString.DefaultValue;
	public PBString customer_gis_y_coord = PBString.DefaultValue;
	public PBString status = PBString.DefaultValue;
	public PBString location_house_no = PBString.DefaultValue;
	public PBString location_house_suffix = PBString.DefaultValue;
	public PBString location_street_name = PBString.DefaultValue;
	public PBString location_street_type = PBString.DefaultValue;
	public PBString location_locality_name = PBString.DefaultValue;
	public PBString location_gis_x_coord = PBString.DefaultValue;
	public PBString location_gis_y_coord = PBString.DefaultValue;
	public PBString request_description = PBString.DefaultValue;
	public PBString status_code = PBString.DefaultValue;
	public PBString action_comment = PBString.DefaultValue;
	public PBString facility_name = PBString.DefaultValue;
	public PBString outcome_code = PBString.DefaultValue;
	public PBString reason_assigned = PBString.DefaultValue;
	public PBDateTime date_notified = PBDateTime.DefaultValue;
	public PBDateTime status_date = PBDateTime.DefaultValue;
	public PBDateTime status_time = PBDateTime.DefaultValue;
	public PBString count_only = PBString.DefaultValue;
	public PBString centre_name = PBString.DefaultValue;
	public PBString location_name = PBString.DefaultValue;
	public PBString officer_code = PBString.DefaultValue;
	public PBString with_action = PBString.DefaultValue;
	public PBString how_received = PBString.DefaultValue;
	public PBString facility_type = PBString.DefaultValue;
	public PBString srf = PBString.DefaultValue;
	/// <summary>
	/// notes_cnt is one of the six PBLong fields, sitting at position 62, and is read back with a
	/// PBLong cast.
	/// </summary>
	public PBLong notes_cnt = PBLong.DefaultValue;
	public PBString escalated_intime = PBString.DefaultValue;
	public PBString location_address = PBString.DefaultValue;
	public PBString auto_edms = PBString.DefaultValue;
	public PBLong name_id = PBLong.DefaultValue;
	public PBString outcome_name = PBString.DefaultValue;
	public PBString service_code = PBString.DefaultValue;
	public PBString request_code = PBString.DefaultValue;
	public PBString function_code = PBString.DefaultValue;
	public PBString priority_name = PBString.DefaultValue;
	/// <summary>
	/// The attribute marks the element type of the unbounded array as PBString; the field starts as
	/// a new, empty array, so it is never null before assignment.
	/// </summary>
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray outcome_code_list = new PBUnboundedStringArray ();
	/// <summary>
	/// outcome_name_list follows outcome_code_list at position 73 and, like it, starts empty and is
	/// cloned rather than shared in Clone.
	/// </summary>
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray outcome_name_list = new PBUnboundedStringArray ();
	/// <summary>
	/// company_name and facility_address come after the two lists, at positions 74 and 75, the last
	/// entries read by the conversion.
	/// </summary>
	public PBString company_name = PBString.DefaultValue;
	public PBString facility_address = PBString.DefaultValue;
}
