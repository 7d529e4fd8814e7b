/*
 * Maps one address record and its related detail lists between .NET code and a PowerBuilder
 * structure, holding scalar values, typed arrays of nested structures and one nested property
 * structure. An instance can be built from a PBAny in two ways: directly from a boxed structure,
 * or from a positional array. ToUnboundedAnyArray produces that positional form, and the explicit
 * operator reads it back. Clone, the explicit operator and ToUnboundedAnyArray each list all 63
 * members in the same order. Adding, removing or reordering a field means editing all three
 * together, or values land in the wrong member.
 */
using Sybase.PowerBuilder;

/// <summary>
/// This binds the class to the PowerBuilder structure address_summary in talrotec.pbl, and
/// PowerBuilder matches it by that name. Renaming the structure here breaks the mapping.
/// </summary>
[PBGroup("address_summary", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__address_summary : PBStructure
{
    /// <summary>
    /// Builds the copy from base.Clone, then assigns every member again. Scalar values are assigned
    /// straight across. Each array and the nested property_dets structure instead takes the result
    /// of its own Clone call, so the copy does not hold the same container objects as the original.
    /// A field left out here keeps whatever base.Clone gave it, so every new field needs an entry.
    /// </summary>
    public override object Clone() { var _v = (c__address_summary)base.Clone(); _v.address_id = address_id; _v.house_number = house_number; _v.house_suffix = house_suffix; _v.street_name = street_name; _v.street_type = street_type; _v.locality = locality; _v.postcode = postcode; _v.property_no = property_no; _v.gis_x_coord = gis_x_coord; _v.gis_y_coord = gis_y_coord; _v.address_ctr = address_ctr; _v.melway_map = melway_map; _v.melway_ref = melway_ref; _v.address_type = address_type; _v.address_desc = address_desc; _v.address_type_code = address_type_code; _v.ws_status = ws_status; _v.ws_message = ws_message; _v.confidential = confidential; _v.area_group = area_group; _v.area_name = area_name; _v.municipality = municipality; _v.road_type = road_type; _v.road_responsibility = road_responsibility; _v.name_dets = (PBUnboundedArray)(name_dets).Clone(); _v.req_dets = (PBUnboundedArray)(req_dets).Clone(); _v.animal_dets = (PBUnboundedArray)(animal_dets).Clone(); _v.fac_dets = (PBUnboundedArray)(fac_dets).Clone(); _v.audit_dets = (PBUnboundedArray)(audit_dets).Clone(); _v.street_id = street_id; _v.facility_id = facility_id; _v.address_notes = address_notes; _v.mapkey = mapkey; _v.assoc_cnt = assoc_cnt; _v.alias_cnt = alias_cnt; _v.attrib_cnt = attrib_cnt; _v.property_count = property_count; _v.addr_line_1 = addr_line_1; _v.addr_line_2 = addr_line_2; _v.assessment_no = assessment_no; _v.customer_name = customer_name; _v.name_id = name_id; _v.request_ids = (PBUnboundedLongArray)(request_ids).Clone(); _v.req_completed = (PBUnboundedStringArray)(req_completed).Clone(); _v.req_recvd_date = (PBUnboundedDateTimeArray)(req_recvd_date).Clone(); _v.req_due_date = (PBUnboundedDateTimeArray)(req_due_date).Clone(); _v.req_srf = (PBUnboundedStringArray)(req_srf).Clone(); _v.req_names = (PBUnboundedStringArray)(req_names).Clone(); _v.req_officer_name = (PBUnboundedStringArray)(req_officer_name).Clone(); _v.req_officer_code = (PBUnboundedStringArray)(req_officer_code).Clone(); _v.req_intime = (PBUnboundedStringArray)(req_intime).Clone(); _v.req_addr_type = (PBUnboundedStringArray)(req_addr_type).Clone(); _v.udf_cnt = udf_cnt; _v.notes_dets = (PBUnboundedArray)(notes_dets).Clone(); _v.notes_cnt = notes_cnt; _v.udf_dets = (PBUnboundedArray)(udf_dets).Clone(); _v.alias_dets = (PBUnboundedArray)(alias_dets).Clone(); _v.notice_dets = (PBUnboundedArray)(notice_dets).Clone(); _v.property_dets = (c__st_proprating_property)(property_dets).Clone(); _v.audit_cnt = audit_cnt; _v.request_cnt = request_cnt; _v.prop_db_status = prop_db_status; _v.prop_db_message = prop_db_message; return _v; }
    /// <summary>
    /// Field initializers supply every default, including a session-created property_dets. The
    /// explicit operator's object initializer depends on this constructor and then overwrites each
    /// member.
    /// </summary>
    public c__address_summary() {}
    /// <summary>
    /// If the PBAny holds a PBUnboundedArray, each member is read from a fixed 1-based position: 1
    /// is address_id, 25 is name_dets, 59 is property_dets and 63 is prop_db_message. Those
    /// positions follow the declaration order used in ToUnboundedAnyArray. Any other content is
    /// cast straight to c__address_summary, so a value of an unrelated type fails at that cast.
    /// Constructing the new object still runs the field initializers, so a session instance for
    /// property_dets is created before element 59 replaces it.
    /// </summary>
    public static explicit operator c__address_summary(PBAny v) { if (v.Value is PBUnboundedArray) { var _v = (PBUnboundedArray)(PBArray)(v); return new c__address_summary(){ address_id = (PBLong)(PBAny)((PBArray)_v)[1], house_number = (PBString)(PBAny)((PBArray)_v)[2], house_suffix = (PBString)(PBAny)((PBArray)_v)[3], street_name = (PBString)(PBAny)((PBArray)_v)[4], street_type = (PBString)(PBAny)((PBArray)_v)[5], locality = (PBString)(PBAny)((PBArray)_v)[6], postcode = (PBString)(PBAny)((PBArray)_v)[7], property_no = (PBString)(PBAny)((PBArray)_v)[8], gis_x_coord = (PBString)(PBAny)((PBArray)_v)[9], gis_y_coord = (PBString)(PBAny)((PBArray)_v)[10], address_ctr = (PBLong)(PBAny)((PBArray)_v)[11], melway_map = (PBString)(PBAny)((PBArray)_v)[12], melway_ref = (PBString)(PBAny)((PBArray)_v)[13], address_type = (PBString)(PBAny)((PBArray)_v)[14], address_desc = (PBString)(PBAny)((PBArray)_v)[15], address_type_code = (PBString)(PBAny)((PBArray)_v)[16], ws_status = (PBLong)(PBAny)((PBArray)_v)[17], ws_message = (PBString)(PBAny)((PBArray)_v)[18], confidential = (PBString)(PBAny)((PBArray)_v)[19], area_group = (PBString)(PBAny)((PBArray)_v)[20], area_name = (PBString)(PBAny)((PBArray)_v)[21], municipality = (PBString)(PBAny)((PBArray)_v)[22], road_type = (PBString)(PBAny)((PBArray)_v)[23], road_responsibility = (PBString)(PBAny)((PBArray)_v)[24], name_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)_v)[25], req_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)_v)[26], animal_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)_v)[27], fac_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)_v)[28], audit_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)_v)[29], street_id = (PBLong)(PBAny)((PBArray)_v)[30], facility_id = (PBLong)(PBAny)((PBArray)_v)[31], address_notes = (PBString)(PBAny)((PBArray)_v)[32], mapkey = (PBString)(PBAny)((PBArray)_v)[33], assoc_cnt = (PBLong)(PBAny)((PBArray)_v)[34], alias_cnt = (PBLong)(PBAny)((PBArray)_v)[35], attrib_cnt = (PBLong)(PBAny)((PBArray)_v)[36], property_count = (PBLong)(PBAny)((PBArray)_v)[37], addr_line_1 = (PBString)(PBAny)((PBArray)_v)[38], addr_line_2 = (PBString)(PBAny)((PBArray)_v)[39], assessment_no = (PBString)(PBAny)((PBArray)_v)[40], customer_name = (PBString)(PBAny)((PBArray)_v)[41], name_id = (PBLong)(PBAny)((PBArray)_v)[42], request_ids = (PBUnboundedLongArray)(PBArray)(PBAny)((PBArray)_v)[43], req_completed = (PBUnboundedStringArray)(PBArray)(PBAny)((PBArray)_v)[44], req_recvd_date = (PBUnboundedDateTimeArray)(PBArray)(PBAny)((PBArray)_v)[45], req_due_date = (PBUnboundedDateTimeArray)(PBArray)(PBAny)((PBArray)_v)[46], req_srf = (PBUnboundedStringArray)(PBArray)(PBAny)((PBArray)_v)[47], req_names = (PBUnboundedStringArray)(PBArray)(PBAny)((PBArray)_v)[48], req_officer_name = (PBUnboundedStringArray)(PBArray)(PBAny)((PBArray)_v)[49], req_officer_code = (PBUnboundedStringArray)(PBArray)(PBAny)((PBArray)_v)[50], req_intime = (PBUnboundedStringArray)(PBArray)(PBAny)((PBArray)_v)[51], req_addr_type = (PBUnboundedStringArray)(PBArray)(PBAny)((PBArray)_v)[52], udf_cnt = (PBLong)(PBAny)((PBArray)_v)[53], notes_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)_v)[54], notes_cnt = (PBLong)(PBAny)((PBArray)_v)[55], udf_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)_v)[56], alias_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)_v)[57], notice_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)_v)[58], property_dets = (c__st_proprating_property)(PBAny)((PBArray)_v)[59], audit_cnt = (PBLong)(PBAny)((PBArray)_v)[60], request_cnt = (PBLong)(PBAny)((PBArray)_v)[61], prop_db_status = (PBLong)(PBAny)((PBArray)_v)[62], prop_db_message = (PBString)(PBAny)((PBArray)_v)[63]}; } else return (c__address_summary)(v.Value); }
    /// <summary>
    /// Boxes each member into a PBAny and appends it in field declaration order, giving 63 entries.
    /// The nth Add here corresponds to index n read by the explicit operator. Arrays and
    /// property_dets are wrapped as whole values, not flattened, so element 25 holds the entire
    /// name_dets array.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray() { var _v = new PBUnboundedAnyArray(); _v.Add(new PBAny(address_id)); _v.Add(new PBAny(house_number)); _v.Add(new PBAny(house_suffix)); _v.Add(new PBAny(street_name)); _v.Add(new PBAny(street_type)); _v.Add(new PBAny(locality)); _v.Add(new PBAny(postcode)); _v.Add(new PBAny(property_no)); _v.Add(new PBAny(gis_x_coord)); _v.Add(new PBAny(gis_y_coord)); _v.Add(new PBAny(address_ctr)); _v.Add(new PBAny(melway_map)); _v.Add(new PBAny(melway_ref)); _v.Add(new PBAny(address_type)); _v.Add(new PBAny(address_desc)); _v.Add(new PBAny(address_type_code)); _v.Add(new PBAny(ws_status)); _v.Add(new PBAny(ws_message)); _v.Add(new PBAny(confidential)); _v.Add(new PBAny(area_group)); _v.Add(new PBAny(area_name)); _v.Add(new PBAny(municipality)); _v.Add(new PBAny(road_type)); _v.Add(new PBAny(road_responsibility)); _v.Add(new PBAny(name_dets)); _v.Add(new PBAny(req_dets)); _v.Add(new PBAny(animal_dets)); _v.Add(new PBAny(fac_dets)); _v.Add(new PBAny(audit_dets)); _v.Add(new PBAny(street_id)); _v.Add(new PBAny(facility_id)); _v.Add(new PBAny(address_notes)); _v.Add(new PBAny(mapkey)); _v.Add(new PBAny(assoc_cnt)); _v.Add(new PBAny(alias_cnt)); _v.Add(new PBAny(attrib_cnt)); _v.Add(new PBAny(property_count)); _v.Add(new PBAny(addr_line_1)); _v.Add(new PBAny(addr_line_2)); _v.Add(new PBAny(assessment_no)); _v.Add(new PBAny(customer_name)); _v.Add(new PBAny(name_id)); _v.Add(new PBAny(request_ids)); _v.Add(new PBAny(req_completed)); _v.Add(new PBAny(req_recvd_date)); _v.Add(new PBAny(req_due_date)); _v.Add(new PBAny(req_srf)); _v.Add(new PBAny(req_names)); _v.Add(new PBAny(req_officer_name)); _v.Add(new PBAny(req_officer_code)); _v.Add(new PBAny(req_intime)); _v.Add(new PBAny(req_addr_type)); _v.Add(new PBAny(udf_cnt)); _v.Add(new PBAny(notes_dets)); _v.Add(new PBAny(notes_cnt)); _v.Add(new PBAny(udf_dets)); _v.Add(new PBAny(alias_dets)); _v.Add(new PBAny(notice_dets)); _v.Add(new PBAny(property_dets)); _v.Add(new PBAny(audit_cnt)); _v.Add(new PBAny(request_cnt)); _v.Add(new PBAny(prop_db_status)); _v.Add(new PBAny(prop_db_message)); return _v; }
    /// <summary>
    /// Scalar members start from their type's DefaultValue, not from a C# null. Code reading a
    /// fresh instance therefore sees PowerBuilder defaults.
    /// </summary>
    public PBLong address_id = PBLong.DefaultValue;
    public PBString house_number = PBString.DefaultValue;
    public PBString house_suffix = PBString.DefaultValue;
    public PBString street_name = PBString.DefaultValue;
    public PBString street_type = PBString.DefaultValue;
    public PBString locality = PBString.DefaultValue;
    public PBString postcode = PBString.DefaultValue;
    public PBString property_no = PBString.DefaultValue;
    public PBString gis_x_coord = PBString.DefaultValue;
    public PBString gis_y_coord = PBString.DefaultValue;
    /// <summary>
    /// address_ctr is stored separately from address_id. Nothing in this class derives either one
    /// from the other.
    /// </summary>
    public PBLong address_ctr = PBLong.DefaultValue;
    public PBString melway_map = PBString.DefaultValue;
    public PBString melway_ref = PBString.DefaultValue;
    public PBString address_type = PBString.DefaultValue;
    public PBString address_desc = PBString.DefaultValue;
    public PBString address_type_code = PBString.DefaultValue;
    /// <summary>
    /// ws_status and ws_message are a long and a string stored side by side. Nothing here sets one
    /// when the other changes.
    /// </summary>
    public PBLong ws_status = PBLong.DefaultValue;
    public PBString ws_message = PBString.DefaultValue;
    public PBString confidential = PBString.DefaultValue;
    public PBString area_group = PBString.DefaultValue;
    public PBString area_name = PBString.DefaultValue;
    public PBString municipality = PBString.DefaultValue;
    public PBString road_type = PBString.DefaultValue;
    public PBString road_responsibility = PBString.DefaultValue;
    /// <summary>
    /// The PBArrayAttribute type and the type passed to the PBUnboundedArray constructor name the
    /// same element structure. If one of them changes, change the other to match. The explicit
    /// operator casts position 25 only to PBUnboundedArray, so element types are not checked there.
    /// </summary>
    [PBArrayAttribute(typeof(c__name_details))]
    public PBUnboundedArray name_dets = new PBUnboundedArray(typeof(c__name_details));
    [PBArrayAttribute(typeof(c__request_details))]
    public PBUnboundedArray req_dets = new PBUnboundedArray(typeof(c__request_details));
    [PBArrayAttribute(typeof(c__animal_details))]
    public PBUnboundedArray animal_dets = new PBUnboundedArray(typeof(c__animal_details));
    [PBArrayAttribute(typeof(c__facility_details))]
    public PBUnboundedArray fac_dets = new PBUnboundedArray(typeof(c__facility_details));
    [PBArrayAttribute(typeof(c__audit_details))]
    public PBUnboundedArray audit_dets = new PBUnboundedArray(typeof(c__audit_details));
    /// <summary>
    /// street_id and facility_id are plain longs. Nothing in this class links them to the arrays of
    /// facility or other details.
    /// </summary>
    public PBLong street_id = PBLong.DefaultValue;
    public PBLong facility_id = PBLong.DefaultValue;
    public PBString address_notes = PBString.DefaultValue;
    public PBString mapkey = PBString.DefaultValue;
    /// <summary>
    /// assoc_cnt, alias_cnt, attrib_cnt and property_count are stored independently. No member of
    /// this class recomputes them from the lengths of alias_dets or the other arrays, so they can
    /// disagree with those arrays unless callers keep them in step.
    /// </summary>
    public PBLong assoc_cnt = PBLong.DefaultValue;
    public PBLong alias_cnt = PBLong.DefaultValue;
    public PBLong attrib_cnt = PBLong.DefaultValue;
    public PBLong property_count = PBLong.DefaultValue;
    /// <summary>
    /// addr_line_1 and addr_line_2 are stored as given. This class never assembles them from
    /// house_number, street_name or the other address parts.
    /// </summary>
    public PBString addr_line_1 = PBString.DefaultValue;
    public PBString addr_line_2 = PBString.DefaultValue;
    public PBString assessment_no = PBString.DefaultValue;
    public PBString customer_name = PBString.DefaultValue;
    public PBLong name_id = PBLong.DefaultValue;
    /// <summary>
    /// request_ids through req_addr_type are separate typed arrays, each with its own attribute.
    /// Nothing in this class ties their lengths to each other or to request_cnt.
    /// </summary>
    [PBArrayAttribute(typeof(PBLong))]
    public PBUnboundedLongArray request_ids = new PBUnboundedLongArray();
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray req_completed = new PBUnboundedStringArray();
    /// <summary>
    /// req_recvd_date and req_due_date use the DateTime array type. Position 45 or 46 holding any
    /// other array kind fails the cast in the explicit operator.
    /// </summary>
    [PBArrayAttribute(typeof(PBDateTime))]
    public PBUnboundedDateTimeArray req_recvd_date = new PBUnboundedDateTimeArray();
    [PBArrayAttribute(typeof(PBDateTime))]
    public PBUnboundedDateTimeArray req_due_date = new PBUnboundedDateTimeArray();
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray req_srf = new PBUnboundedStringArray();
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray req_names = new PBUnboundedStringArray();
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray req_officer_name = new PBUnboundedStringArray();
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray req_officer_code = new PBUnboundedStringArray();
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray req_intime = new PBUnboundedStringArray();
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray req_addr_type = new PBUnboundedStringArray();
    /// <summary>
    /// udf_cnt and notes_cnt sit apart from udf_dets and notes_dets. As with the other counts, they
    /// are copied and converted but never derived.
    /// </summary>
    public PBLong udf_cnt = PBLong.DefaultValue;
    [PBArrayAttribute(typeof(c__notes_details))]
    public PBUnboundedArray notes_dets = new PBUnboundedArray(typeof(c__notes_details));
    public PBLong notes_cnt = PBLong.DefaultValue;
    [PBArrayAttribute(typeof(c__udf_details))]
    public PBUnboundedArray udf_dets = new PBUnboundedArray(typeof(c__udf_details));
    /// <summary>
    /// alias_dets and notice_dets hold structure types different from those of the other detail
    /// arrays. They follow the same paired attribute and constructor rule.
    /// </summary>
    [PBArrayAttribute(typeof(c__st_proprating_alias))]
    public PBUnboundedArray alias_dets = new PBUnboundedArray(typeof(c__st_proprating_alias));
    [PBArrayAttribute(typeof(c__st_proprating_notices))]
    public PBUnboundedArray notice_dets = new PBUnboundedArray(typeof(c__st_proprating_notices));
    /// <summary>
    /// Unlike the other members, this nested structure is created through the current PowerBuilder
    /// session's CreateInstance during field initialization. So building any instance needs a
    /// current session, including the construction done by the explicit operator before element 59
    /// replaces the value.
    /// </summary>
    public c__st_proprating_property property_dets = (c__st_proprating_property)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_proprating_property));
    public PBLong audit_cnt = PBLong.DefaultValue;
    /// <summary>
    /// audit_cnt and request_cnt are plain longs. Neither is updated when audit_dets or req_dets
    /// change.
    /// </summary>
    public PBLong request_cnt = PBLong.DefaultValue;
    /// <summary>
    /// prop_db_status and prop_db_message are the last two positions, 62 and 63, in both the
    /// explicit operator and ToUnboundedAnyArray. A new field appended after them must take
    /// position 64 in both methods and in Clone.
    /// </summary>
    public PBLong prop_db_status = PBLong.DefaultValue;
    public PBString prop_db_message = PBString.DefaultValue;
}
