/*
 * Mirrors c__address_summary as a flat value type that can be marshalled to native code with ANSI
 * strings, and converts between the two with a pair of implicit operators. Because the operators
 * are implicit, the compiler inserts the field-by-field copy wherever one type is passed where the
 * other is expected. The nested property_dets member is converted by its own _ansi companion type,
 * so the whole record, including the property details, is translated in one assignment.
 */
using System.Runtime.InteropServices;



/// <summary>
/// Sequential layout puts fields at native offsets in declaration order, and Pack = 1 places each
/// field directly after the previous one with no alignment padding, so reordering, inserting or
/// removing a field shifts every following offset the native side reads. No CharSet is given, so
/// the default Ansi applies and each string field marshals as a pointer to a single-byte,
/// null-terminated string.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__address_summary_ansi
{
	public int	address_id;	
	public string	house_number;
	public string	house_suffix;
	public string	street_name;
	public string	street_type;
	public string	locality;
	public string	postcode;
	public string	property_no;
	public string	gis_x_coord;
	public string	gis_y_coord;
	public int	address_ctr;
	public string	melway_map;
	public string	melway_ref;
	public string	address_type;
	public string	address_desc;
	public string	address_type_code;
	public int	ws_status;
	public string	ws_message;
	public string	confidential;
	public string	area_group;
	public string	area_name;
	public string	municipality;
	public string	road_type;
	public string	road_responsibility;
	public int	street_id;
	public int	facility_id;
	public string	address_notes;
	public string	mapkey;
	public int	assoc_cnt;
	public int	alias_cnt;
	public int	attrib_cnt;
	public int	property_count;
	public string	addr_line_1;
	public string	addr_line_2;
	public string	assessment_no;
	public string	customer_name;
	public int	name_id;
	public int	udf_cnt;
	public int	notes_cnt;
	/// <summary>
	/// The nested property record uses its ANSI companion type; the cast in the first operator
	/// below performs its conversion.
	/// </summary>
	public c__st_proprating_property_ansi	property_dets;
	public int	audit_cnt;
	public int	request_cnt;
	public int	prop_db_status;
	public string	prop_db_message;
    /// <summary>
    /// Builds the marshalling copy from a c__address_summary. Each member is set through an
    /// explicit cast from the source field, so the result depends on the conversions those field
    /// types define. A field added to both types but not listed here keeps its zero or null default
    /// in the result.
    /// </summary>
    public static implicit operator c__address_summary_ansi(c__address_summary other)
    {
        c__address_summary_ansi ret = new c__address_summary_ansi();
        ret.address_id =  (int)other.address_id;
        ret.house_number =  (string)other.house_number;
        ret.house_suffix =  (string)other.house_suffix;
        ret.street_name =  (string)other.street_name;
        ret.street_type =  (string)other.street_type;
        ret.locality =  (string)other.locality;
        ret.postcode =  (string)other.postcode;
        ret.property_no =  (string)other.property_no;
        ret.gis_x_coord =  (string)other.gis_x_coord;
        ret.gis_y_coord =  (string)other.gis_y_coord;
        ret.address_ctr =  (int)other.address_ctr;
        ret.melway_map =  (string)other.melway_map;
        ret.melway_ref =  (string)other.melway_ref;
        ret.address_type =  (string)other.address_type;
        ret.address_desc =  (string)other.address_desc;
        ret.address_type_code =  (string)other.address_type_code;
        ret.ws_status =  (int)other.ws_status;
        ret.ws_message =  (string)other.ws_message;
        ret.confidential =  (string)other.confidential;
        ret.area_group =  (string)other.area_group;
        ret.area_name =  (string)other.area_name;
        ret.municipality =  (string)other.municipality;
        ret.road_type =  (string)other.road_type;
        ret.road_responsibility =  (string)other.road_responsibility;
        ret.street_id =  (int)other.street_id;
        ret.facility_id =  (int)other.facility_id;
        ret.address_notes =  (string)other.address_notes;
        ret.mapkey =  (string)other.mapkey;
        ret.assoc_cnt =  (int)other.assoc_cnt;
        ret.alias_cnt =  (int)other.alias_cnt;
        ret.attrib_cnt =  (int)other.attrib_cnt;
        ret.property_count =  (int)other.property_count;
        ret.addr_line_1 =  (string)other.addr_line_1;
        ret.addr_line_2 =  (string)other.addr_line_2;
        ret.assessment_no =  (string)other.assessment_no;
        ret.customer_name =  (string)other.customer_name;
        ret.name_id =  (int)other.name_id;
        ret.udf_cnt =  (int)other.udf_cnt;
        ret.notes_cnt =  (int)other.notes_cnt;
        // This cast runs the conversion defined for the nested property type, so the property
        // fields are copied there rather than in this method.
        ret.property_dets =  (c__st_proprating_property_ansi)other.property_dets;
        ret.audit_cnt =  (int)other.audit_cnt;
        ret.request_cnt =  (int)other.request_cnt;
        ret.prop_db_status =  (int)other.prop_db_status;
        ret.prop_db_message =  (string)other.prop_db_message;
        return ret;
    }
    /// <summary>
    /// Creates a new c__address_summary from the marshalled values, for example after native code
    /// has filled this struct. Plain int and string values are assigned straight to the target
    /// fields, which relies on implicit conversions into their types. Both operators list the same
    /// members, so a field added to the layout needs a line in each.
    /// </summary>
    public static implicit operator c__address_summary(c__address_summary_ansi other)
    {
        c__address_summary ret = new c__address_summary();
        ret.address_id =   other.address_id;
        ret.house_number =  other.house_number;
        ret.house_suffix =  other.house_suffix;
        ret.street_name =  other.street_name;
        ret.street_type =  other.street_type;
        ret.locality =  other.locality;
        ret.postcode =  other.postcode;
        ret.property_no =  other.property_no;
        ret.gis_x_coord =  other.gis_x_coord;
        ret.gis_y_coord =  other.gis_y_coord;
        ret.address_ctr =   other.address_ctr;
        ret.melway_map =  other.melway_map;
        ret.melway_ref =  other.melway_ref;
        ret.address_type =  other.address_type;
        ret.address_desc =  other.address_desc;
        ret.address_type_code =  other.address_type_code;
        ret.ws_status =   other.ws_status;
        ret.ws_message =  other.ws_message;
        ret.confidential =  other.confidential;
        ret.area_group =  other.area_group;
        ret.area_name =  other.area_name;
        ret.municipality =  other.municipality;
        ret.road_type =  other.road_type;
        ret.road_responsibility =  other.road_responsibility;
        ret.street_id =   other.street_id;
        ret.facility_id =   other.facility_id;
        ret.address_notes =  other.address_notes;
        ret.mapkey =  other.mapkey;
        ret.assoc_cnt =   other.assoc_cnt;
        ret.alias_cnt =   other.alias_cnt;
        ret.attrib_cnt =   other.attrib_cnt;
        ret.property_count =   other.property_count;
        ret.addr_line_1 =  other.addr_line_1;
        ret.addr_line_2 =  other.addr_line_2;
        ret.assessment_no =  other.assessment_no;
        ret.customer_name =  other.customer_name;
        ret.name_id =   other.name_id;
        ret.udf_cnt =   other.udf_cnt;
        ret.notes_cnt =   other.notes_cnt;
        // This assignment relies on an implicit conversion from c__st_proprating_property_ansi
        // back to the type of property_dets.
        ret.property_dets =  other.property_dets;
        ret.audit_cnt =   other.audit_cnt;
        ret.request_cnt =   other.request_cnt;
        ret.prop_db_status =   other.prop_db_status;
        ret.prop_db_message =  other.prop_db_message;
        return ret;
    }
}
