/*
 * Holds the instance state of c__nvo_merit_view, a PowerBuilder non-visual object: PBLong,
 * PBString, PBBoolean and PBDate scalars, many unbounded arrays, ten DataStore references, one
 * c__u_nvo_preset_dates reference and one transaction object. Each field has a PBVariableAttribute
 * that registers it as an instance variable under the same name it has in C#, and each array field
 * also has a PBArrayAttribute that gives its element type. Every array is created in its own
 * initializer, and every DataStore, the preset-date object and the transaction start as null.
 * Because C# runs field initializers before any constructor body, the constructor's call to _init
 * sees all of this state already in place.
 */
using Sybase.PowerBuilder;

public partial class c__nvo_merit_view : PBNonVisualObject
{
	/// <summary>
	/// This PBLong scalar and the three that follow start at PBLong.DefaultValue, not at a C#
	/// literal. Each one reads as the PowerBuilder default for a long until code assigns it.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"il_days_per_week")]
	public PBLong il_days_per_week=PBLong.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"il_std_day")]
	public PBLong il_std_day=PBLong.DefaultValue;

	/// <summary>
	/// il_wk_mins and il_wk_hrs are two separate fields with no link between them. Setting
	/// il_wk_hrs to 2 leaves il_wk_mins as it was, so code that needs both to agree must write
	/// both.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"il_wk_mins")]
	public PBLong il_wk_mins=PBLong.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"il_wk_hrs")]
	public PBLong il_wk_hrs=PBLong.DefaultValue;

	/// <summary>
	/// The PBArrayAttribute element type PBLong matches the PBUnboundedLongArray field type, and
	/// every array field below follows the same pairing. Each instance gets its own new array from
	/// the initializer, so two c__nvo_merit_view objects never share one.
	/// </summary>
	[PBArrayAttribute(typeof(PBLong))]
	[PBVariableAttribute(VariableTypeKind.Instance,"il_councillor_code")]
	public PBUnboundedLongArray il_councillor_code=new PBUnboundedLongArray();

	/// <summary>
	/// il_fld_order and il_fld_size are separate arrays. Nothing here keeps their lengths equal, so
	/// code that reads them by a shared index must fill both up to that index.
	/// </summary>
	[PBArrayAttribute(typeof(PBLong))]
	[PBVariableAttribute(VariableTypeKind.Instance,"il_fld_order")]
	public PBUnboundedLongArray il_fld_order=new PBUnboundedLongArray();

	[PBArrayAttribute(typeof(PBLong))]
	[PBVariableAttribute(VariableTypeKind.Instance,"il_fld_size")]
	public PBUnboundedLongArray il_fld_size=new PBUnboundedLongArray();

	/// <summary>
	/// The day, hour and minute counts below are three independent PBLong fields. Nothing carries a
	/// value from one unit into another, so storing 90 in il_taken_mins leaves il_taken_hrs
	/// unchanged.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"il_taken_days")]
	public PBLong il_taken_days=PBLong.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"il_taken_hrs")]
	public PBLong il_taken_hrs=PBLong.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"il_taken_mins")]
	public PBLong il_taken_mins=PBLong.DefaultValue;

	/// <summary>
	/// Unlike the PBLong arrays above, this array's element type is PBInt, the PowerBuilder 16-bit
	/// integer. Each element holds only -32768 to 32767, so a value such as 40000 fits in the long
	/// arrays but not here.
	/// </summary>
	[PBArrayAttribute(typeof(PBInt))]
	[PBVariableAttribute(VariableTypeKind.Instance,"ii_hrs_a_day")]
	public PBUnboundedIntArray ii_hrs_a_day=new PBUnboundedIntArray();

	/// <summary>
	/// The scalar strings from here on start at PBString.DefaultValue and stay at that value until
	/// they are assigned.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_view_name")]
	public PBString istr_view_name=PBString.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_show")]
	public PBString istr_show=PBString.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_data_group")]
	public PBString istr_data_group=PBString.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_officer")]
	public PBString istr_officer=PBString.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_off_group")]
	public PBString istr_off_group=PBString.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_title")]
	public PBString istr_title=PBString.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_description")]
	public PBString istr_description=PBString.DefaultValue;

	/// <summary>
	/// istr_daterange and istr_datetype are plain strings. Nothing in these declarations derives
	/// them from id_from_date and id_to_date or keeps the two kinds of field in step.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_daterange")]
	public PBString istr_daterange=PBString.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_datetype")]
	public PBString istr_datetype=PBString.DefaultValue;

	/// <summary>
	/// Here PBVariableAttribute comes before PBArrayAttribute, the reverse of the order above. C#
	/// gives no meaning to attribute order, so both orders mark the field the same way.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_prov_no")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_prov_no=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_prov_name")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_prov_name=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_resp_code")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_resp_code=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_resp_name")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_resp_name=new PBUnboundedStringArray();

	/// <summary>
	/// istr_resp_name2 is its own array, separate from istr_resp_name. Writing one leaves the other
	/// untouched.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_resp_name2")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_resp_name2=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_priority")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_priority=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_priority_name")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_priority_name=new PBUnboundedStringArray();

	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_how")]
	public PBUnboundedStringArray istr_how=new PBUnboundedStringArray();

	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_how_name")]
	public PBUnboundedStringArray istr_how_name=new PBUnboundedStringArray();

	/// <summary>
	/// The name array is declared before its code array here, but declaration order puts no
	/// constraint on how the two are filled or indexed.
	/// </summary>
	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_centre_name")]
	public PBUnboundedStringArray istr_centre_name=new PBUnboundedStringArray();

	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_centre_code")]
	public PBUnboundedStringArray istr_centre_code=new PBUnboundedStringArray();

	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_div_code")]
	public PBUnboundedStringArray istr_div_code=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_div_name")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_div_name=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_status")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_status=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_status_name")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_status_name=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_assign_code")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_assign_code=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_assign_name")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_assign_name=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_comp_code")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_comp_code=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_comp_name")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_comp_name=new PBUnboundedStringArray();

	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_service_code")]
	public PBUnboundedStringArray istr_service_code=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_service_name")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_service_name=new PBUnboundedStringArray();

	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_area_code")]
	public PBUnboundedStringArray istr_area_code=new PBUnboundedStringArray();

	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_area_name")]
	public PBUnboundedStringArray istr_area_name=new PBUnboundedStringArray();

	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_councillor_name")]
	public PBUnboundedStringArray istr_councillor_name=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_req_type_code")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_req_type_code=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_req_type_desc")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_req_type_desc=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_root_code")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_root_code=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_instruc_name")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_instruc_name=new PBUnboundedStringArray();

	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_instruc_code")]
	public PBUnboundedStringArray istr_instruc_code=new PBUnboundedStringArray();

	/// <summary>
	/// istr_crr_satus_code is a separate field from istr_crr_status_code further down. The two are
	/// different arrays with no shared storage, so a value written under one name cannot be read
	/// through the other.
	/// </summary>
	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_crr_satus_code")]
	public PBUnboundedStringArray istr_crr_satus_code=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_crr_status_name")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_crr_status_name=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_root_name")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_root_name=new PBUnboundedStringArray();

	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_status_code")]
	public PBUnboundedStringArray istr_status_code=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_crr_status_code")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_crr_status_code=new PBUnboundedStringArray();

	/// <summary>
	/// istr_view_id is a single PBString, not an array, even though the fields around it are
	/// arrays.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_view_id")]
	public PBString istr_view_id=PBString.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_facname_filter")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_facname_filter=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_facfilter_op")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_facfilter_op=new PBUnboundedStringArray();

	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_facfilter_andor")]
	public PBUnboundedStringArray istr_facfilter_andor=new PBUnboundedStringArray();

	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_respreqd_filter")]
	public PBUnboundedStringArray istr_respreqd_filter=new PBUnboundedStringArray();

	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_respreqd_op")]
	public PBUnboundedStringArray istr_respreqd_op=new PBUnboundedStringArray();

	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_respreqd_andor")]
	public PBUnboundedStringArray istr_respreqd_andor=new PBUnboundedStringArray();

	/// <summary>
	/// istr_op, istr_value, istr_andor, istr_fieldname and istr_table are independent arrays. If an
	/// entry is meant to be read at the same index in each, every array must be written at that
	/// index, because reading an unbounded array past its upper bound is a PowerBuilder runtime
	/// error.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_op")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_op=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_value")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_value=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_andor")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_andor=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_fieldname")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_fieldname=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_table")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_table=new PBUnboundedStringArray();

	/// <summary>
	/// istr_snest and istr_enest are two more independent string arrays, each created empty for
	/// this instance.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_snest")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_snest=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_enest")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_enest=new PBUnboundedStringArray();

	/// <summary>
	/// The udf filter arrays (istr_filter_udf, istr_udf_op, istr_udf_value, istr_udf_andor,
	/// istr_udf_table) have no length link between them. Any code that reads them by a shared index
	/// must grow all of them together.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_filter_udf")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_filter_udf=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_udf_op")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_udf_op=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_udf_value")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_udf_value=new PBUnboundedStringArray();

	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_udf_andor")]
	public PBUnboundedStringArray istr_udf_andor=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_udf_table")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_udf_table=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_field")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_field=new PBUnboundedStringArray();

	/// <summary>
	/// istr_level is a scalar string placed among the array fields.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_level")]
	public PBString istr_level=PBString.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_udf_name")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_udf_name=new PBUnboundedStringArray();

	[PBArrayAttribute(typeof(PBString))]
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_heading")]
	public PBUnboundedStringArray istr_heading=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_field_id")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_field_id=new PBUnboundedStringArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_output_field")]
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_output_field=new PBUnboundedStringArray();

	/// <summary>
	/// istr_finalised and istr_count_only are PBString, not PBBoolean. Code can only test them by
	/// comparing their text.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"istr_finalised")]
	public PBString istr_finalised=PBString.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"istr_count_only")]
	public PBString istr_count_only=PBString.DefaultValue;

	/// <summary>
	/// gstr_dbms is marked VariableTypeKind.Instance like every other field here, so each object
	/// has its own copy, whatever its prefix suggests.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"gstr_dbms")]
	public PBString gstr_dbms=PBString.DefaultValue;

	/// <summary>
	/// The six PBBoolean flags from here on start at PBBoolean.DefaultValue and have no tie to one
	/// another. Setting ib_crr_only, for example, does not change ib_crr.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"ib_std_days")]
	public PBBoolean ib_std_days=PBBoolean.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"ib_crr")]
	public PBBoolean ib_crr=PBBoolean.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"ib_only_act_com")]
	public PBBoolean ib_only_act_com=PBBoolean.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"ib_crr_only")]
	public PBBoolean ib_crr_only=PBBoolean.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"ib_addr_desc")]
	public PBBoolean ib_addr_desc=PBBoolean.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"ib_layout_2")]
	public PBBoolean ib_layout_2=PBBoolean.DefaultValue;

	/// <summary>
	/// it_ftime and it_ttime are separate PBTime arrays. Nothing in these declarations pairs their
	/// entries or makes one time in a pair come before the other.
	/// </summary>
	[PBArrayAttribute(typeof(PBTime))]
	[PBVariableAttribute(VariableTypeKind.Instance,"it_ftime")]
	public PBUnboundedTimeArray it_ftime=new PBUnboundedTimeArray();

	[PBVariableAttribute(VariableTypeKind.Instance,"it_ttime")]
	[PBArrayAttribute(typeof(PBTime))]
	public PBUnboundedTimeArray it_ttime=new PBUnboundedTimeArray();

	/// <summary>
	/// id_from_date and id_to_date both start at PBDate.DefaultValue. Nothing in these declarations
	/// ensures that the from date is not later than the to date.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"id_from_date")]
	public PBDate id_from_date=PBDate.DefaultValue;

	[PBVariableAttribute(VariableTypeKind.Instance,"id_to_date")]
	public PBDate id_to_date=PBDate.DefaultValue;

	/// <summary>
	/// iu_date starts as null. A call through it before it is assigned throws a
	/// NullReferenceException.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"iu_date")]
	public c__u_nvo_preset_dates iu_date=null;

	/// <summary>
	/// This DataStore and the nine after it are declared null. Any method call on one of them
	/// before it is assigned throws a NullReferenceException.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"dw_list")]
	public PBDataStore dw_list=null;

	[PBVariableAttribute(VariableTypeKind.Instance,"dw_output_list")]
	public PBDataStore dw_output_list=null;

	[PBVariableAttribute(VariableTypeKind.Instance,"dw_udf_filter")]
	public PBDataStore dw_udf_filter=null;

	[PBVariableAttribute(VariableTypeKind.Instance,"dw_layout")]
	public PBDataStore dw_layout=null;

	[PBVariableAttribute(VariableTypeKind.Instance,"dw_layout_2")]
	public PBDataStore dw_layout_2=null;

	[PBVariableAttribute(VariableTypeKind.Instance,"dw_act_udf")]
	public PBDataStore dw_act_udf=null;

	[PBVariableAttribute(VariableTypeKind.Instance,"dw_req_udf")]
	public PBDataStore dw_req_udf=null;

	[PBVariableAttribute(VariableTypeKind.Instance,"dw_req_facilities")]
	public PBDataStore dw_req_facilities=null;

	[PBVariableAttribute(VariableTypeKind.Instance,"dw_name_udf")]
	public PBDataStore dw_name_udf=null;

	[PBVariableAttribute(VariableTypeKind.Instance,"dw_addr_udf")]
	public PBDataStore dw_addr_udf=null;

	/// <summary>
	/// transobj is a PBTransaction reference that starts as null, like the DataStores above.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance,"transobj")]
	public PBTransaction transobj=null;

	/// <summary>
	/// The constructor does one thing: it calls _init after all the field initializers in this
	/// class have run.
	/// </summary>
	public c__nvo_merit_view ()
	{
		// By the time this call runs, every array already exists and every scalar holds its type's
		// DefaultValue. The code inside _init can therefore index and resize the arrays without
		// creating them first.
		this._init();
	}
}
