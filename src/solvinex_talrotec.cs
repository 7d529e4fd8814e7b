/*
 * Defines records for name details, request history rows and lists of each. Each record comes in
 * up to three forms: a PBStructure class for the PowerBuilder runtime, and packed sequential
 * structs for ANSI and Unicode marshalling. Implicit conversion operators move data between the
 * forms field by field, unwrapping or wrapping each value in its PB type. The PBStructure classes
 * also convert to and from PBAny: they pack their fields into an unbounded any-array in
 * declaration order and read them back by 1-based position. The marshalling structs of the two
 * list types carry only scalar fields, so rows do not pass through them.
 */
using Sybase.PowerBuilder;

/// <summary>
/// Pack = 1 lays the fields back to back with no alignment padding. CharSet.Unicode makes each
/// string field marshal as a UTF-16 string. Sequential layout fixes each field's offset by its
/// position, so the declaration order matters.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__name_details_unicode
{
public int name_id;
public string surname;
public string given_names;
public string initials;
public string pref_title;
public string telephone;
public string work_phone;
public string mobile_no;
public string fax_no;
public string email_address;
public string company_name;
public decimal name_ctr;
public int ws_status;
public string ws_message;
public string name_type;

/// <summary>
/// Copies all fifteen fields from the PowerBuilder structure, unwrapping each value with an
/// explicit cast to the plain CLR type declared here.
/// </summary>
public static implicit operator c__name_details_unicode(c__name_details other)
{
return new c__name_details_unicode
{
name_id = (int)other.name_id,
surname = (string) other.surname,
given_names = (string) other.given_names,
initials = (string) other.initials,
pref_title = (string) other.pref_title,
telephone = (string) other.telephone,
work_phone = (string) other.work_phone,
mobile_no = (string) other.mobile_no,
fax_no = (string) other.fax_no,
email_address = (string) other.email_address,
company_name = (string) other.company_name,
name_ctr = (decimal) other.name_ctr,
ws_status = (int)other.ws_status,
ws_message = (string) other.ws_message,
name_type = (string) other.name_type
};
}
/// <summary>
/// Creates a new structure and wraps each field back with its PB cast. It covers the same fifteen
/// fields the operator above reads, so no field is lost in either direction.
/// </summary>
public static implicit operator c__name_details(c__name_details_unicode other)
{
c__name_details pbStructOther = new c__name_details();
pbStructOther.name_id = (PBLong)other.name_id;
pbStructOther.surname = (PBString)other.surname;
pbStructOther.given_names = (PBString)other.given_names;
pbStructOther.initials = (PBString)other.initials;
pbStructOther.pref_title = (PBString)other.pref_title;
pbStructOther.telephone = (PBString)other.telephone;
pbStructOther.work_phone = (PBString)other.work_phone;
pbStructOther.mobile_no = (PBString)other.mobile_no;
pbStructOther.fax_no = (PBString)other.fax_no;
pbStructOther.email_address = (PBString)other.email_address;
pbStructOther.company_name = (PBString)other.company_name;
pbStructOther.name_ctr = (PBDecimal)other.name_ctr;
pbStructOther.ws_status = (PBLong)other.ws_status;
pbStructOther.ws_message = (PBString)other.ws_message;
pbStructOther.name_type = (PBString)other.name_type;
return pbStructOther;
}
}

/// <summary>
/// Request history row as the PowerBuilder runtime holds it. Clone, the PBAny conversion and
/// ToUnboundedAnyArray each handle the same thirteen fields declared at the end of the class.
/// </summary>
[PBGroupAttribute("name_history_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__name_history_details : PBStructure
{
/// <summary>
/// Starts from base.Clone cast to this type, then assigns each of the thirteen fields from this
/// instance onto the copy.
/// </summary>
public override object Clone()
{
c__name_history_details clone = (c__name_history_details)base.Clone();
clone.request_id = this.request_id;
clone.request_date = this.request_date;
clone.due_date = this.due_date;
clone.service_name = this.service_name;
clone.request_name = this.request_name;
clone.function_name = this.function_name;
clone.service_code = this.service_code;
clone.request_code = this.request_code;
clone.function_code = this.function_code;
clone.finalised_ind = this.finalised_ind;
clone.count_only = this.count_only;
clone.location = this.location;
clone.customer_name = this.customer_name;
return clone;
}

/// <summary>
/// Accepts a PBAny holding either an unbounded array of field values or an already-built structure.
/// </summary>
public static explicit operator c__name_history_details(PBAny v)
{
if (v.Value is PBUnboundedArray)
{
PBUnboundedArray boxed = (PBUnboundedArray)(PBArray)v;
c__name_history_details result = new c__name_history_details();
// Indexing is 1-based: element 1 is request_id and element 13 is customer_name. This matches the
// order in which ToUnboundedAnyArray adds them, so an array it produced converts back field for
// field.
result.request_id = (PBLong)(PBAny)((PBArray)boxed)[1];
result.request_date = (PBDate)(PBAny)((PBArray)boxed)[2];
result.due_date = (PBDate)(PBAny)((PBArray)boxed)[3];
result.service_name = (PBString)(PBAny)((PBArray)boxed)[4];
result.request_name = (PBString)(PBAny)((PBArray)boxed)[5];
result.function_name = (PBString)(PBAny)((PBArray)boxed)[6];
result.service_code = (PBString)(PBAny)((PBArray)boxed)[7];
result.request_code = (PBString)(PBAny)((PBArray)boxed)[8];
result.function_code = (PBString)(PBAny)((PBArray)boxed)[9];
result.finalised_ind = (PBString)(PBAny)((PBArray)boxed)[10];
result.count_only = (PBString)(PBAny)((PBArray)boxed)[11];
result.location = (PBString)(PBAny)((PBArray)boxed)[12];
result.customer_name = (PBString)(PBAny)((PBArray)boxed)[13];
return result;
}
// Not an array, so the held value is cast directly to this structure.
return (c__name_history_details)v.Value;
}

/// <summary>
/// Flattens the structure into a PBAny array in field declaration order. The explicit PBAny
/// operator reads this order back by position, so reordering only one of the two methods would put
/// values into the wrong fields.
/// </summary>
public override PBUnboundedAnyArray ToUnboundedAnyArray()
{
PBUnboundedAnyArray result = new PBUnboundedAnyArray();
result.Add(new PBAny(this.request_id));
result.Add(new PBAny(this.request_date));
result.Add(new PBAny(this.due_date));
result.Add(new PBAny(this.service_name));
result.Add(new PBAny(this.request_name));
result.Add(new PBAny(this.function_name));
result.Add(new PBAny(this.service_code));
result.Add(new PBAny(this.request_code));
result.Add(new PBAny(this.function_code));
result.Add(new PBAny(this.finalised_ind));
result.Add(new PBAny(this.count_only));
result.Add(new PBAny(this.location));
result.Add(new PBAny(this.customer_name));
return result;
}
public PBLong request_id = PBLong.DefaultValue;
/// <summary>
/// Dates are PBDate here and become System.DateTime in the marshalling structs.
/// </summary>
public PBDate request_date = PBDate.DefaultValue;
public PBDate due_date = PBDate.DefaultValue;
public PBString service_name = PBString.DefaultValue;
public PBString request_name = PBString.DefaultValue;
public PBString function_name = PBString.DefaultValue;
public PBString service_code = PBString.DefaultValue;
public PBString request_code = PBString.DefaultValue;
public PBString function_code = PBString.DefaultValue;
public PBString finalised_ind = PBString.DefaultValue;
public PBString count_only = PBString.DefaultValue;
public PBString location = PBString.DefaultValue;
public PBString customer_name = PBString.DefaultValue;
}

/// <summary>
/// No CharSet is given, so the StructLayout default of CharSet.Ansi applies and string fields
/// marshal as single-byte ANSI strings. Field order and types otherwise match the Unicode variant
/// below.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__name_history_details_ansi
{
public int request_id;
/// <summary>
/// Each PBDate is carried as a System.DateTime value.
/// </summary>
public System.DateTime request_date;
public System.DateTime due_date;
public string service_name;
public string request_name;
public string function_name;
public string service_code;
public string request_code;
public string function_code;
public string finalised_ind;
public string count_only;
public string location;
public string customer_name;

/// <summary>
/// Copies all thirteen fields, turning PBLong into int, PBDate into DateTime and PBString into
/// string through their explicit casts.
/// </summary>
public static implicit operator c__name_history_details_ansi(c__name_history_details other)
{
return new c__name_history_details_ansi
{
request_id = (int)other.request_id,
request_date = (System.DateTime) other.request_date,
due_date = (System.DateTime) other.due_date,
service_name = (string) other.service_name,
request_name = (string) other.request_name,
function_name = (string) other.function_name,
service_code = (string) other.service_code,
request_code = (string) other.request_code,
function_code = (string) other.function_code,
finalised_ind = (string) other.finalised_ind,
count_only = (string) other.count_only,
location = (string) other.location,
customer_name = (string) other.customer_name
};
}
/// <summary>
/// Builds a new history structure and wraps each of the thirteen values back in its PB type.
/// </summary>
public static implicit operator c__name_history_details(c__name_history_details_ansi other)
{
c__name_history_details pbStructOther = new c__name_history_details();
pbStructOther.request_id = (PBLong)other.request_id;
pbStructOther.request_date = (PBDate)other.request_date;
pbStructOther.due_date = (PBDate)other.due_date;
pbStructOther.service_name = (PBString)other.service_name;
pbStructOther.request_name = (PBString)other.request_name;
pbStructOther.function_name = (PBString)other.function_name;
pbStructOther.service_code = (PBString)other.service_code;
pbStructOther.request_code = (PBString)other.request_code;
pbStructOther.function_code = (PBString)other.function_code;
pbStructOther.finalised_ind = (PBString)other.finalised_ind;
pbStructOther.count_only = (PBString)other.count_only;
pbStructOther.location = (PBString)other.location;
pbStructOther.customer_name = (PBString)other.customer_name;
return pbStructOther;
}
}

/// <summary>
/// Same fields and order as the ANSI struct. Only CharSet differs, making strings marshal as
/// UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__name_history_details_unicode
{
public int request_id;
public System.DateTime request_date;
public System.DateTime due_date;
public string service_name;
public string request_name;
public string function_name;
public string service_code;
public string request_code;
public string function_code;
public string finalised_ind;
public string count_only;
public string location;
public string customer_name;

/// <summary>
/// Same field-by-field unwrapping as the ANSI operator, into the Unicode layout.
/// </summary>
public static implicit operator c__name_history_details_unicode(c__name_history_details other)
{
return new c__name_history_details_unicode
{
request_id = (int)other.request_id,
request_date = (System.DateTime) other.request_date,
due_date = (System.DateTime) other.due_date,
service_name = (string) other.service_name,
request_name = (string) other.request_name,
function_name = (string) other.function_name,
service_code = (string) other.service_code,
request_code = (string) other.request_code,
function_code = (string) other.function_code,
finalised_ind = (string) other.finalised_ind,
count_only = (string) other.count_only,
location = (string) other.location,
customer_name = (string) other.customer_name
};
}
/// <summary>
/// Rebuilds the PowerBuilder history structure from the Unicode struct, wrapping every field back
/// in its PB type.
/// </summary>
public static implicit operator c__name_history_details(c__name_history_details_unicode other)
{
c__name_history_details pbStructOther = new c__name_history_details();
pbStructOther.request_id = (PBLong)other.request_id;
pbStructOther.request_date = (PBDate)other.request_date;
pbStructOther.due_date = (PBDate)other.due_date;
pbStructOther.service_name = (PBString)other.service_name;
pbStructOther.request_name = (PBString)other.request_name;
pbStructOther.function_name = (PBString)other.function_name;
pbStructOther.service_code = (PBString)other.service_code;
pbStructOther.request_code = (PBString)other.request_code;
pbStructOther.function_code = (PBString)other.function_code;
pbStructOther.finalised_ind = (PBString)other.finalised_ind;
pbStructOther.count_only = (PBString)other.count_only;
pbStructOther.location = (PBString)other.location;
pbStructOther.customer_name = (PBString)other.customer_name;
return pbStructOther;
}
}

/// <summary>
/// Result envelope holding a status value, a message, an array of history rows and two counters.
/// </summary>
[PBGroupAttribute("name_history_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__name_history_list : PBStructure
{
public override object Clone()
{
c__name_history_list clone = (c__name_history_list)base.Clone();
clone.ws_status = this.ws_status;
clone.ws_message = this.ws_message;
// The detail array is cloned rather than assigned, so the copy holds its own array object instead
// of the same reference.
clone.history_dets = (PBUnboundedArray)(this.history_dets).Clone();
clone.total_count = this.total_count;
clone.auto_show_count = this.auto_show_count;
return clone;
}

public static explicit operator c__name_history_list(PBAny v)
{
if (v.Value is PBUnboundedArray)
{
PBUnboundedArray boxed = (PBUnboundedArray)(PBArray)v;
c__name_history_list result = new c__name_history_list();
// Positions run ws_status, ws_message, history_dets, total_count, auto_show_count, the same order
// that ToUnboundedAnyArray uses.
result.ws_status = (PBLong)(PBAny)((PBArray)boxed)[1];
result.ws_message = (PBString)(PBAny)((PBArray)boxed)[2];
// Element 3 is itself an array of history rows and is stored as given, without converting each
// element.
result.history_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)boxed)[3];
result.total_count = (PBLong)(PBAny)((PBArray)boxed)[4];
result.auto_show_count = (PBLong)(PBAny)((PBArray)boxed)[5];
return result;
}
return (c__name_history_list)v.Value;
}

public override PBUnboundedAnyArray ToUnboundedAnyArray()
{
PBUnboundedAnyArray result = new PBUnboundedAnyArray();
result.Add(new PBAny(this.ws_status));
result.Add(new PBAny(this.ws_message));
// The whole detail array goes in as a single element, so the packed result always has five
// entries, however many history rows there are.
result.Add(new PBAny(this.history_dets));
result.Add(new PBAny(this.total_count));
result.Add(new PBAny(this.auto_show_count));
return result;
}
public PBLong ws_status = PBLong.DefaultValue;
public PBString ws_message = PBString.DefaultValue;
[PBArrayAttribute(typeof(c__name_history_details))]
public PBUnboundedArray history_dets = new PBUnboundedArray(typeof(c__name_history_details));
public PBLong total_count = PBLong.DefaultValue;
public PBLong auto_show_count = PBLong.DefaultValue;
}

/// <summary>
/// Holds only the four scalar fields. history_dets has no counterpart here, so rows are not
/// marshalled through this struct.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__name_history_list_ansi
{
public int ws_status;
public string ws_message;
public int total_count;
public int auto_show_count;

public static implicit operator c__name_history_list_ansi(c__name_history_list other)
{
return new c__name_history_list_ansi
{
ws_status = (int)other.ws_status,
ws_message = (string) other.ws_message,
total_count = (int)other.total_count,
auto_show_count = (int)other.auto_show_count
};
}
/// <summary>
/// The new list keeps its default empty history_dets. Converting a list with 3 rows to this struct
/// and back therefore returns a list with 0 rows and the same four scalar values.
/// </summary>
public static implicit operator c__name_history_list(c__name_history_list_ansi other)
{
c__name_history_list pbStructOther = new c__name_history_list();
pbStructOther.ws_status = (PBLong)other.ws_status;
pbStructOther.ws_message = (PBString)other.ws_message;
pbStructOther.total_count = (PBLong)other.total_count;
pbStructOther.auto_show_count = (PBLong)other.auto_show_count;
return pbStructOther;
}
}

/// <summary>
/// Unicode counterpart of the ANSI list struct, with the same four scalar fields and no row array.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__name_history_list_unicode
{
public int ws_status;
public string ws_message;
public int total_count;
public int auto_show_count;

public static implicit operator c__name_history_list_unicode(c__name_history_list other)
{
return new c__name_history_list_unicode
{
ws_status = (int)other.ws_status,
ws_message = (string) other.ws_message,
total_count = (int)other.total_count,
auto_show_count = (int)other.auto_show_count
};
}
/// <summary>
/// As with the ANSI struct, the returned list has an empty history_dets.
/// </summary>
public static implicit operator c__name_history_list(c__name_history_list_unicode other)
{
c__name_history_list pbStructOther = new c__name_history_list();
pbStructOther.ws_status = (PBLong)other.ws_status;
pbStructOther.ws_message = (PBString)other.ws_message;
pbStructOther.total_count = (PBLong)other.total_count;
pbStructOther.auto_show_count = (PBLong)other.auto_show_count;
return pbStructOther;
}
}

/// <summary>
/// Name list envelope. Unlike the history list, it packs ws_message before ws_status.
/// </summary>
[PBGroupAttribute("name_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__name_list : PBStructure
{
public override object Clone()
{
c__name_list clone = (c__name_list)base.Clone();
clone.ws_message = this.ws_message;
clone.ws_status = this.ws_status;
// Cloning the array gives the copy its own array object rather than a shared reference.
clone.name_list_dets = (PBUnboundedArray)(this.name_list_dets).Clone();
return clone;
}

public static explicit operator c__name_list(PBAny v)
{
if (v.Value is PBUnboundedArray)
{
PBUnboundedArray boxed = (PBUnboundedArray)(PBArray)v;
c__name_list result = new c__name_list();
// Here ws_message is element 1 and ws_status is element 2, the reverse of c__name_history_list. A
// packed array of one type therefore cannot be read as the other.
result.ws_message = (PBString)(PBAny)((PBArray)boxed)[1];
result.ws_status = (PBLong)(PBAny)((PBArray)boxed)[2];
result.name_list_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)boxed)[3];
return result;
}
return (c__name_list)v.Value;
}

/// <summary>
/// Packs three entries in the order message, status, detail array, which is the order the explicit
/// operator reads them.
/// </summary>
public override PBUnboundedAnyArray ToUnboundedAnyArray()
{
PBUnboundedAnyArray result = new PBUnboundedAnyArray();
result.Add(new PBAny(this.ws_message));
result.Add(new PBAny(this.ws_status));
result.Add(new PBAny(this.name_list_dets));
return result;
}
public PBString ws_message = PBString.DefaultValue;
public PBLong ws_status = PBLong.DefaultValue;
/// <summary>
/// Typed for name list detail rows and empty when the list is constructed.
/// </summary>
[PBArrayAttribute(typeof(c__name_list_details))]
public PBUnboundedArray name_list_dets = new PBUnboundedArray(typeof(c__name_list_details));
}

/// <summary>
/// Carries only ws_message and ws_status. name_list_dets has no field here.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__name_list_ansi
{
public string ws_message;
public int ws_status;

public static implicit operator c__name_list_ansi(c__name_list other)
{
return new c__name_list_ansi
{
ws_message = (string) other.ws_message,
ws_status = (int)other.ws_status
};
}
/// <summary>
/// The returned list has an empty name_list_dets, whatever rows the original list held.
/// </summary>
public static implicit operator c__name_list(c__name_list_ansi other)
{
c__name_list pbStructOther = new c__name_list();
pbStructOther.ws_message = (PBString)other.ws_message;
pbStructOther.ws_status = (PBLong)other.ws_status;
return pbStructOther;
}
}

/// <summary>
/// Unicode counterpart of the ANSI name list struct, with the same two fields in the same order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__name_list_unicode
{
public string ws_message;
public int ws_status;

public static implicit operator c__name_list_unicode(c__name_list other)
{
return new c__name_list_unicode
{
ws_message = (string) other.ws_message,
ws_status = (int)other.ws_status
};
}
/// <summary>
/// As with the ANSI struct, only the message and status are restored, and name_list_dets stays
/// empty.
/// </summary>
public static implicit operator c__name_list(c__name_list_unicode other)
{
c__name_list pbStructOther = new c__name_list();
pbStructOther.ws_message = (PBString)other.ws_message;
pbStructOther.ws_status = (PBLong)other.ws_status;
return pbStructOther;
}
}
