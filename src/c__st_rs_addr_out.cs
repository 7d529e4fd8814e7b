/*
 * Holds one address record as a PowerBuilder structure, and converts it to and from positional
 * value arrays and a sequential struct for native calls. The record has scalar text and number
 * fields, typed unbounded arrays of strings, decimals, dates and nested detail structures, and one
 * nested property structure. `ToUnboundedAnyArray` and the explicit `PBAny` conversion both depend
 * on the same field order, 1 to 38, so the two must change together. The `_ansi` struct carries
 * only the scalar fields and the nested property. Converting through it therefore drops every
 * array, which comes back empty.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Binds this class to the PowerBuilder structure named st_rs_addr_out, with the group type
/// `Structure`.
/// </summary>
[PBGroupAttribute("st_rs_addr_out", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__st_rs_addr_out : PBStructure
{
	/// <summary>
	/// Starts from `base.Clone()` and then reassigns every field. Array fields and `property_dets`
	/// go through their own `Clone` rather than having the reference copied, so the copy does not
	/// point at the same array objects as the original.
	/// </summary>
	public override object Clone()
	{
		c__st_rs_addr_out @value = (c__st_rs_addr_out)base.Clone();
		@value.address_id = this.address_id;
		@value.addr_line_1 = this.addr_line_1;
		@value.addr_line_2 = this.addr_line_2;
		@value.property_no = this.property_no;
		@value.assess_no = this.assess_no;
		@value.municip_txt = this.municip_txt;
		@value.confide_ind = this.confide_ind;
		@value.area_grp_txt = this.area_grp_txt;
		@value.road_type_txt = this.road_type_txt;
		@value.name_txt = this.name_txt;
		@value.name_id = this.name_id;
		@value.road_resp_txt = this.road_resp_txt;
		// Each array is cast back to its concrete type because `Clone` returns `object`.
		@value.oth_name_id = (PBUnboundedDecimalArray)(this.oth_name_id).Clone();
		@value.oth_name_txt = (PBUnboundedStringArray)(this.oth_name_txt).Clone();
		@value.req_id = (PBUnboundedDecimalArray)(this.req_id).Clone();
		@value.req_comp_ind = (PBUnboundedStringArray)(this.req_comp_ind).Clone();
		@value.req_recv_dt = (PBUnboundedDateTimeArray)(this.req_recv_dt).Clone();
		@value.req_due_dt = (PBUnboundedDateTimeArray)(this.req_due_dt).Clone();
		@value.req_srf_txt = (PBUnboundedStringArray)(this.req_srf_txt).Clone();
		@value.req_name_txt = (PBUnboundedStringArray)(this.req_name_txt).Clone();
		@value.req_offr_txt = (PBUnboundedStringArray)(this.req_offr_txt).Clone();
		@value.req_offr_id = (PBUnboundedStringArray)(this.req_offr_id).Clone();
		@value.req_intime_txt = (PBUnboundedStringArray)(this.req_intime_txt).Clone();
		@value.req_addr_type = (PBUnboundedStringArray)(this.req_addr_type).Clone();
		@value.gis_x_coord = this.gis_x_coord;
		@value.gis_y_coord = this.gis_y_coord;
		@value.udf_dets = (PBUnboundedArray)(this.udf_dets).Clone();
		@value.udf_cnt = this.udf_cnt;
		@value.note_dets = (PBUnboundedArray)(this.note_dets).Clone();
		@value.notes_cnt = this.notes_cnt;
		@value.name_dets = (PBUnboundedArray)(this.name_dets).Clone();
		@value.alias_dets = (PBUnboundedArray)(this.alias_dets).Clone();
		@value.assoc_dets = (PBUnboundedArray)(this.assoc_dets).Clone();
		@value.notice_dets = (PBUnboundedArray)(this.notice_dets).Clone();
		// `property_dets` is a single nested structure, not an array, so it is cloned through
		// `c__st_proprating_property.Clone`.
		@value.property_dets = (c__st_proprating_property)(this.property_dets).Clone();
		@value.audit_dets = (PBUnboundedArray)(this.audit_dets).Clone();
		@value.audit_cnt = this.audit_cnt;
		@value.request_cnt = this.request_cnt;
		return @value;
	}

	/// <summary>
	/// Accepts two shapes of `PBAny`. An unbounded array is read as a positional field list in the
	/// layout built by `ToUnboundedAnyArray`. Anything else is cast directly. That direct cast is a
	/// plain reference cast, so a value of another type throws `InvalidCastException` and a null
	/// value returns null.
	/// </summary>
	public static explicit operator c__st_rs_addr_out(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			// The slots are 1-based, so slot 1 is `address_id`, the first value added in
			// `ToUnboundedAnyArray`. For example, slot 11 is `name_id`, the eleventh `Add`.
			PBUnboundedArray parray = (PBUnboundedArray)(PBArray)v;
			// `new` runs the field initializers, so every field starts at its default before the
			// slots overwrite them, including the session-created `property_dets`.
			c__st_rs_addr_out structure = new c__st_rs_addr_out();
			structure.address_id = (PBDecimal)(PBAny)((PBArray)parray)[1];
			structure.addr_line_1 = (PBString)(PBAny)((PBArray)parray)[2];
			structure.addr_line_2 = (PBString)(PBAny)((PBArray)parray)[3];
			structure.property_no = (PBString)(PBAny)((PBArray)parray)[4];
			structure.assess_no = (PBString)(PBAny)((PBArray)parray)[5];
			structure.municip_txt = (PBString)(PBAny)((PBArray)parray)[6];
			structure.confide_ind = (PBString)(PBAny)((PBArray)parray)[7];
			structure.area_grp_txt = (PBString)(PBAny)((PBArray)parray)[8];
			structure.road_type_txt = (PBString)(PBAny)((PBArray)parray)[9];
			structure.name_txt = (PBString)(PBAny)((PBArray)parray)[10];
			structure.name_id = (PBLong)(PBAny)((PBArray)parray)[11];
			structure.road_resp_txt = (PBString)(PBAny)((PBArray)parray)[12];
			// Array slots are unwrapped through `PBArray` before the cast to their concrete
			// unbounded array type, unlike the scalar slots at 58 to 69.
			structure.oth_name_id = (PBUnboundedDecimalArray)(PBArray)(PBAny)((PBArray)parray)[13];
			structure.oth_name_txt = (PBUnboundedStringArray)(PBArray)(PBAny)((PBArray)parray)[14];
			structure.req_id = (PBUnboundedDecimalArray)(PBArray)(PBAny)((PBArray)parray)[15];
			structure.req_comp_ind = (PBUnboundedStringArray)(PBArray)(PBAny)((PBArray)parray)[16];
			structure.req_recv_dt = (PBUnboundedDateTimeArray)(PBArray)(PBAny)((PBArray)parray)[17];
			structure.req_due_dt = (PBUnboundedDateTimeArray)(PBArray)(PBAny)((PBArray)parray)[18];
			structure.req_srf_txt = (PBUnboundedStringArray)(PBArray)(PBAny)((PBArray)parray)[19];
			structure.req_name_txt = (PBUnboundedStringArray)(PBArray)(PBAny)((PBArray)parray)[20];
			structure.req_offr_txt = (PBUnboundedStringArray)(PBArray)(PBAny)((PBArray)parray)[21];
			structure.req_offr_id = (PBUnboundedStringArray)(PBArray)(PBAny)((PBArray)parray)[22];
			structure.req_intime_txt = (PBUnboundedStringArray)(PBArray)(PBAny)((PBArray)parray)[23];
			structure.req_addr_type = (PBUnboundedStringArray)(PBArray)(PBAny)((PBArray)parray)[24];
			structure.gis_x_coord = (PBString)(PBAny)((PBArray)parray)[25];
			structure.gis_y_coord = (PBString)(PBAny)((PBArray)parray)[26];
			structure.udf_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)parray)[27];
			structure.udf_cnt = (PBLong)(PBAny)((PBArray)parray)[28];
			structure.note_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)parray)[29];
			structure.notes_cnt = (PBLong)(PBAny)((PBArray)parray)[30];
			structure.name_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)parray)[31];
			structure.alias_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)parray)[32];
			structure.assoc_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)parray)[33];
			structure.notice_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)parray)[34];
			// Slot 35 holds a nested structure, converted through that type's own conversion from
			// `PBAny`.
			structure.property_dets = (c__st_proprating_property)(PBAny)((PBArray)parray)[35];
			structure.audit_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)parray)[36];
			structure.audit_cnt = (PBLong)(PBAny)((PBArray)parray)[37];
			// Slot 38 is the last one read, matching the 38 values added in `ToUnboundedAnyArray`.
			// A shorter array would fail here or earlier when indexed.
			structure.request_cnt = (PBLong)(PBAny)((PBArray)parray)[38];
			return structure;
		}
		else
		{
			return (c__st_rs_addr_out)v.Value;
		}
	}

	/// <summary>
	/// Copies fields of this structure to a PBUnboundedAnyArray, in an order corresponding to names.
	/// </summary>
	/// <returns>PBUnboundedAnyArray with fields mapped to their values in this structure.</returns>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Wraps each field in a `PBAny` in declaration order. A field added to or moved in this
		// class must be placed in the same position here, in the slot numbers of the explicit
		// conversion, and in `Clone`.
		PBUnboundedAnyArray parray = new PBUnboundedAnyArray();
		parray.Add(new PBAny(this.address_id));
		parray.Add(new PBAny(this.addr_line_1));
		parray.Add(new PBAny(this.addr_line_2));
		parray.Add(new PBAny(this.property_no));
		parray.Add(new PBAny(this.assess_no));
		parray.Add(new PBAny(this.municip_txt));
		parray.Add(new PBAny(this.confide_ind));
		parray.Add(new PBAny(this.area_grp_txt));
		parray.Add(new PBAny(this.road_type_txt));
		parray.Add(new PBAny(this.name_txt));
		parray.Add(new PBAny(this.name_id));
		parray.Add(new PBAny(this.road_resp_txt));
		parray.Add(new PBAny(this.oth_name_id));
		parray.Add(new PBAny(this.oth_name_txt));
		parray.Add(new PBAny(this.req_id));
		parray.Add(new PBAny(this.req_comp_ind));
		parray.Add(new PBAny(this.req_recv_dt));
		parray.Add(new PBAny(this.req_due_dt));
		parray.Add(new PBAny(this.req_srf_txt));
		parray.Add(new PBAny(this.req_name_txt));
		parray.Add(new PBAny(this.req_offr_txt));
		parray.Add(new PBAny(this.req_offr_id));
		parray.Add(new PBAny(this.req_intime_txt));
		parray.Add(new PBAny(this.req_addr_type));
		parray.Add(new PBAny(this.gis_x_coord));
		parray.Add(new PBAny(this.gis_y_coord));
		parray.Add(new PBAny(this.udf_dets));
		parray.Add(new PBAny(this.udf_cnt));
		parray.Add(new PBAny(this.note_dets));
		parray.Add(new PBAny(this.notes_cnt));
		parray.Add(new PBAny(this.name_dets));
		parray.Add(new PBAny(this.alias_dets));
		parray.Add(new PBAny(this.assoc_dets));
		parray.Add(new PBAny(this.notice_dets));
		// `property_dets` is stored as one slot holding the whole nested structure, not flattened
		// into its fields.
		parray.Add(new PBAny(this.property_dets));
		parray.Add(new PBAny(this.audit_dets));
		parray.Add(new PBAny(this.audit_cnt));
		parray.Add(new PBAny(this.request_cnt));
		return parray;
	}

	/// <summary>
	/// Starts at decimal 0 rather than a library default value.
	/// </summary>
	public PBDecimal address_id = new PBDecimal(0);

	public PBString addr_line_1 = PBString.DefaultValue;

	public PBString addr_line_2 = PBString.DefaultValue;

	public PBString property_no = PBString.DefaultValue;

	public PBString assess_no = PBString.DefaultValue;

	public PBString municip_txt = PBString.DefaultValue;

	public PBString confide_ind = PBString.DefaultValue;

	public PBString area_grp_txt = PBString.DefaultValue;

	public PBString road_type_txt = PBString.DefaultValue;

	public PBString name_txt = PBString.DefaultValue;

	/// <summary>
	/// This is a `PBLong`, and the `_ansi` struct maps it to a 32-bit `int`.
	/// </summary>
	public PBLong name_id = PBLong.DefaultValue;

	public PBString road_resp_txt = PBString.DefaultValue;

	/// <summary>
	/// The `PBArray` attribute records the element type of the unbounded array declared below it.
	/// The other array fields repeat the same pattern.
	/// </summary>
	[PBArray(typeof(PBDecimal))]
	public PBUnboundedDecimalArray oth_name_id = new PBUnboundedDecimalArray();

	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray oth_name_txt = new PBUnboundedStringArray();

	/// <summary>
	/// Stored independently of `request_cnt`; nothing in this class compares the two.
	/// </summary>
	[PBArray(typeof(PBDecimal))]
	public PBUnboundedDecimalArray req_id = new PBUnboundedDecimalArray();

	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray req_comp_ind = new PBUnboundedStringArray();

	[PBArray(typeof(PBDateTime))]
	public PBUnboundedDateTimeArray req_recv_dt = new PBUnboundedDateTimeArray();

	[PBArray(typeof(PBDateTime))]
	public PBUnboundedDateTimeArray req_due_dt = new PBUnboundedDateTimeArray();

	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray req_srf_txt = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray req_name_txt = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray req_offr_txt = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray req_offr_id = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray req_intime_txt = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray req_addr_type = new PBUnboundedStringArray();

	/// <summary>
	/// The coordinates are kept as strings, not numbers, here and in the `_ansi` struct.
	/// </summary>
	public PBString gis_x_coord = PBString.DefaultValue;

	public PBString gis_y_coord = PBString.DefaultValue;

	/// <summary>
	/// The element type is given both in the attribute and to the constructor, so the array is
	/// created typed to `c__udf_details` and starts empty.
	/// </summary>
	[PBArray(typeof(c__udf_details))]
	public PBUnboundedArray udf_dets = new PBUnboundedArray(typeof(c__udf_details));

	/// <summary>
	/// Holds whatever value is assigned. No code in this class updates it when `udf_dets` changes.
	/// `notes_cnt` and `audit_cnt` work the same way relative to their arrays.
	/// </summary>
	public PBLong udf_cnt = PBLong.DefaultValue;

	[PBArray(typeof(c__notes_details))]
	public PBUnboundedArray note_dets = new PBUnboundedArray(typeof(c__notes_details));

	public PBLong notes_cnt = PBLong.DefaultValue;

	[PBArray(typeof(c__name_details))]
	public PBUnboundedArray name_dets = new PBUnboundedArray(typeof(c__name_details));

	[PBArray(typeof(c__st_proprating_alias))]
	public PBUnboundedArray alias_dets = new PBUnboundedArray(typeof(c__st_proprating_alias));

	[PBArray(typeof(c__st_proprating_assoc))]
	public PBUnboundedArray assoc_dets = new PBUnboundedArray(typeof(c__st_proprating_assoc));

	[PBArray(typeof(c__st_proprating_notices))]
	public PBUnboundedArray notice_dets = new PBUnboundedArray(typeof(c__st_proprating_notices));

	/// <summary>
	/// Created through the current session's `CreateInstance` whenever an instance is constructed,
	/// not with `new`. This includes the `new` calls in the explicit conversion and in the `_ansi`
	/// conversion, which then replace the instance.
	/// </summary>
	public c__st_proprating_property property_dets = (c__st_proprating_property)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_proprating_property));

	[PBArray(typeof(c__audit_details))]
	public PBUnboundedArray audit_dets = new PBUnboundedArray(typeof(c__audit_details));

	public PBLong audit_cnt = PBLong.DefaultValue;

	public PBLong request_cnt = PBLong.DefaultValue;
}

/// <summary>
/// `Sequential` with `Pack = 1` lays the fields out in declaration order with no padding between
/// them. The declaration order here must stay as it is for any native side that reads this layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__st_rs_addr_out_ansi
{
	/// <summary>
	/// Only the scalar fields and the nested property are declared. None of the unbounded array
	/// fields of the class has a counterpart here.
	/// </summary>
	public decimal address_id;
	public string addr_line_1;
	public string addr_line_2;
	public string property_no;
	public string assess_no;
	public string municip_txt;
	public string confide_ind;
	public string area_grp_txt;
	public string road_type_txt;
	public string name_txt;
	/// <summary>
	/// The `PBLong` fields `name_id`, `udf_cnt`, `notes_cnt`, `audit_cnt` and `request_cnt` map to
	/// `int`.
	/// </summary>
	public int name_id;
	public string road_resp_txt;
	public string gis_x_coord;
	public string gis_y_coord;
	public int udf_cnt;
	public int notes_cnt;
	/// <summary>
	/// Nested by value as the struct form of the property structure, so its layout is embedded in
	/// this one.
	/// </summary>
	public c__st_proprating_property_ansi property_dets;
	public int audit_cnt;
	public int request_cnt;

	/// <summary>
	/// Converts each `PB` wrapper to its CLR type through the wrapper's explicit cast.
	/// `property_dets` goes through its own `_ansi` conversion. Array contents are not carried
	/// across.
	/// </summary>
	public static implicit operator c__st_rs_addr_out_ansi(c__st_rs_addr_out other)
	{
		return new c__st_rs_addr_out_ansi{address_id = (decimal)other.address_id, addr_line_1 = (string)other.addr_line_1, addr_line_2 = (string)other.addr_line_2, property_no = (string)other.property_no, assess_no = (string)other.assess_no, municip_txt = (string)other.municip_txt, confide_ind = (string)other.confide_ind, area_grp_txt = (string)other.area_grp_txt, road_type_txt = (string)other.road_type_txt, name_txt = (string)other.name_txt, name_id = (int)other.name_id, road_resp_txt = (string)other.road_resp_txt, gis_x_coord = (string)other.gis_x_coord, gis_y_coord = (string)other.gis_y_coord, udf_cnt = (int)other.udf_cnt, notes_cnt = (int)other.notes_cnt, property_dets = (c__st_proprating_property_ansi)other.property_dets, audit_cnt = (int)other.audit_cnt, request_cnt = (int)other.request_cnt};
	}

	/// <summary>
	/// Builds a fresh class instance, so every array field keeps its empty initial value. A round
	/// trip through the struct therefore loses all array data while the scalar fields survive.
	/// </summary>
	public static implicit operator c__st_rs_addr_out(c__st_rs_addr_out_ansi other)
	{
		c__st_rs_addr_out structure = new c__st_rs_addr_out();
		structure.address_id = (PBDecimal)other.address_id;
		structure.addr_line_1 = (PBString)other.addr_line_1;
		structure.addr_line_2 = (PBString)other.addr_line_2;
		structure.property_no = (PBString)other.property_no;
		structure.assess_no = (PBString)other.assess_no;
		structure.municip_txt = (PBString)other.municip_txt;
		structure.confide_ind = (PBString)other.confide_ind;
		structure.area_grp_txt = (PBString)other.area_grp_txt;
		structure.road_type_txt = (PBString)other.road_type_txt;
		structure.name_txt = (PBString)other.name_txt;
		structure.name_id = (PBLong)other.name_id;
		structure.road_resp_txt = (PBString)other.road_resp_txt;
		structure.gis_x_coord = (PBString)other.gis_x_coord;
		structure.gis_y_coord = (PBString)other.gis_y_coord;
		structure.udf_cnt = (PBLong)other.udf_cnt;
		structure.notes_cnt = (PBLong)other.notes_cnt;
		// Replaces the session-created `property_dets` from the constructor with one converted
		// from the nested struct.
		structure.property_dets = (c__st_proprating_property)other.property_dets;
		structure.audit_cnt = (PBLong)other.audit_cnt;
		structure.request_cnt = (PBLong)other.request_cnt;
		return structure;
	}
}
