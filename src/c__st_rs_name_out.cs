/*
 * Holds one name record as a runtime structure: identifiers, name, contact and address text, a set
 * of parallel per-field arrays, nested arrays of other structures, and several counters. Three
 * members move that data between forms. Clone copies it. The explicit conversion rebuilds it from
 * a positional array. ToUnboundedAnyArray flattens it back into the same positional order. A
 * companion sequential-layout struct carries only the scalar members, so converting through it
 * loses every array.
 */
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;
/// <summary>
/// Marks the class as a structure type for the runtime and registers it under the group name
/// st_rs_name_out.
/// </summary>
[PBGroupAttribute("st_rs_name_out",PBGroupType.Structure,"c:\\devt\\merit\\belnenor\\velsavik.pbl",null)]
public class c__st_rs_name_out : PBStructure {
	/// <summary>
	/// Decimal identifiers start as an explicit zero, while the string fields start from
	/// PBString.DefaultValue.
	/// </summary>
	public	PBDecimal	name_id = new PBDecimal(new decimal(0));
	public	PBString	name_txt = PBString.DefaultValue;
	public	PBString	initial_txt = PBString.DefaultValue;
	public	PBString	address_txt = PBString.DefaultValue;
	public	PBDecimal	address_id = new PBDecimal(new decimal(0));
	public	PBString	email_addr = PBString.DefaultValue;
	public	PBString	company_txt = PBString.DefaultValue;
	public	PBString	phone_no = PBString.DefaultValue;
	public	PBString	mobile_no = PBString.DefaultValue;
	public	PBString	work_no = PBString.DefaultValue;
	public	PBString	fax_no = PBString.DefaultValue;
	public	PBDecimal	nar_id = new PBDecimal(new decimal(0));
	/// <summary>
	/// These unbounded arrays each hold one kind of value. No code in this file ties their lengths
	/// to one another or to request_cnt, so callers must keep matching entries aligned themselves.
	/// </summary>
	[PBArrayAttribute(typeof(PBDecimal))]
	public	PBUnboundedDecimalArray	oth_addr_id = new PBUnboundedDecimalArray();
	[PBArrayAttribute(typeof(PBString))]
	public	PBUnboundedStringArray	oth_addr_txt = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBDecimal))]
	public	PBUnboundedDecimalArray	req_req_id = new PBUnboundedDecimalArray();
	[PBArrayAttribute(typeof(PBString))]
	public	PBUnboundedStringArray	req_comp_ind = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBDateTime))]
	public	PBUnboundedDateTimeArray	req_recv_dt = new PBUnboundedDateTimeArray();
	[PBArrayAttribute(typeof(PBDateTime))]
	public	PBUnboundedDateTimeArray	req_due_dt = new PBUnboundedDateTimeArray();
	[PBArrayAttribute(typeof(PBString))]
	public	PBUnboundedStringArray	req_srf_txt = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBString))]
	public	PBUnboundedStringArray	req_addr_txt = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBString))]
	public	PBUnboundedStringArray	req_offr_txt = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBString))]
	public	PBUnboundedStringArray	req_offr_id = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBString))]
	public	PBUnboundedStringArray	req_intime_txt = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBString))]
	public	PBUnboundedStringArray	req_name_type = new PBUnboundedStringArray();
	/// <summary>
	/// Each nested array names its element structure twice, once in the attribute and once in the
	/// constructor argument. Both must change together if the element type changes.
	/// </summary>
	[PBArrayAttribute(typeof(c__request_header))]
	public	PBUnboundedArray	request_dets = new PBUnboundedArray(typeof(c__request_header));
	[PBArrayAttribute(typeof(c__notes_details))]
	public	PBUnboundedArray	notes_dets = new PBUnboundedArray(typeof(c__notes_details));
	[PBArrayAttribute(typeof(c__udf_details))]
	public	PBUnboundedArray	udf_dets = new PBUnboundedArray(typeof(c__udf_details));
	/// <summary>
	/// None of the counters is derived from an array length here. Whatever fills the structure sets
	/// them, and they travel unchanged through Clone, the conversions and the companion struct.
	/// </summary>
	public	PBLong	udf_cnt = PBLong.DefaultValue;
	public	PBLong	notes_cnt = PBLong.DefaultValue;
	[PBArrayAttribute(typeof(c__address_details))]
	public	PBUnboundedArray	address_dets = new PBUnboundedArray(typeof(c__address_details));
	public	PBString	surname = PBString.DefaultValue;
	public	PBString	given_name = PBString.DefaultValue;
	public	PBString	pref_title = PBString.DefaultValue;
	[PBArrayAttribute(typeof(c__notes_details))]
	public	PBUnboundedArray	notify_dets = new PBUnboundedArray(typeof(c__notes_details));
	[PBArrayAttribute(typeof(c__audit_details))]
	public	PBUnboundedArray	audit_dets = new PBUnboundedArray(typeof(c__audit_details));
	public	PBLong	cust_notify_cnt = PBLong.DefaultValue;
	public	PBLong	audit_cnt = PBLong.DefaultValue;
	public	PBLong	request_cnt = PBLong.DefaultValue;
	public c__st_rs_name_out() {
	}
	/// <summary>
	/// Builds the copy from base.Clone and then reassigns every declared field, so a field missing
	/// from this list keeps whatever base.Clone left in it.
	/// </summary>
	public override object Clone () {
		c__st_rs_name_out __clone = (c__st_rs_name_out) base.Clone();
		// Scalar wrappers are assigned directly, while each array goes through its own Clone and
		// is cast back to its declared array type.
		__clone.name_id = this.name_id ;
		__clone.name_txt = this.name_txt ;
		__clone.initial_txt = this.initial_txt ;
		__clone.address_txt = this.address_txt ;
		__clone.address_id = this.address_id ;
		__clone.email_addr = this.email_addr ;
		__clone.company_txt = this.company_txt ;
		__clone.phone_no = this.phone_no ;
		__clone.mobile_no = this.mobile_no ;
		__clone.work_no = this.work_no ;
		__clone.fax_no = this.fax_no ;
		__clone.nar_id = this.nar_id ;
		__clone.oth_addr_id = (PBUnboundedDecimalArray) this.oth_addr_id.Clone();
		__clone.oth_addr_txt = (PBUnboundedStringArray) this.oth_addr_txt.Clone();
		__clone.req_req_id = (PBUnboundedDecimalArray) this.req_req_id.Clone();
		__clone.req_comp_ind = (PBUnboundedStringArray) this.req_comp_ind.Clone();
		__clone.req_recv_dt = (PBUnboundedDateTimeArray) this.req_recv_dt.Clone();
		__clone.req_due_dt = (PBUnboundedDateTimeArray) this.req_due_dt.Clone();
		__clone.req_srf_txt = (PBUnboundedStringArray) this.req_srf_txt.Clone();
		__clone.req_addr_txt = (PBUnboundedStringArray) this.req_addr_txt.Clone();
		__clone.req_offr_txt = (PBUnboundedStringArray) this.req_offr_txt.Clone();
		__clone.req_offr_id = (PBUnboundedStringArray) this.req_offr_id.Clone();
		__clone.req_intime_txt = (PBUnboundedStringArray) this.req_intime_txt.Clone();
		__clone.req_name_type = (PBUnboundedStringArray) this.req_name_type.Clone();
		__clone.request_dets = (PBUnboundedArray) this.request_dets.Clone();
		__clone.notes_dets = (PBUnboundedArray) this.notes_dets.Clone();
		__clone.udf_dets = (PBUnboundedArray) this.udf_dets.Clone();
		__clone.udf_cnt = this.udf_cnt ;
		__clone.notes_cnt = this.notes_cnt ;
		__clone.address_dets = (PBUnboundedArray) this.address_dets.Clone();
		__clone.surname = this.surname ;
		__clone.given_name = this.given_name ;
		__clone.pref_title = this.pref_title ;
		__clone.notify_dets = (PBUnboundedArray) this.notify_dets.Clone();
		__clone.audit_dets = (PBUnboundedArray) this.audit_dets.Clone();
		__clone.cust_notify_cnt = this.cust_notify_cnt ;
		__clone.audit_cnt = this.audit_cnt ;
		__clone.request_cnt = this.request_cnt ;
		return __clone ;
	}
	/// <summary>
	/// Accepts either a flattened positional array or a boxed structure. It chooses the path by the
	/// runtime type of v.Value.
	/// </summary>
	public static explicit operator c__st_rs_name_out(PBAny v) {
		// The positional path expects the layout that ToUnboundedAnyArray produces, indexed from 1
		// rather than 0.
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray __structArray = (PBUnboundedArray) v ;
			c__st_rs_name_out __struct = new c__st_rs_name_out() ;
			// Positions follow declaration order. The twelve scalars take 1 to 12, the twelve
			// single-type arrays take 13 to 24, and the three nested arrays take 25 to 27, so
			// udf_cnt lands at 28. An element of the wrong type makes its cast fail.
			__struct.name_id = (PBDecimal) (PBAny) __structArray[1]; 
			__struct.name_txt = (PBString) (PBAny) __structArray[2]; 
			__struct.initial_txt = (PBString) (PBAny) __structArray[3]; 
			__struct.address_txt = (PBString) (PBAny) __structArray[4]; 
			__struct.address_id = (PBDecimal) (PBAny) __structArray[5]; 
			__struct.email_addr = (PBString) (PBAny) __structArray[6]; 
			__struct.company_txt = (PBString) (PBAny) __structArray[7]; 
			__struct.phone_no = (PBString) (PBAny) __structArray[8]; 
			__struct.mobile_no = (PBString) (PBAny) __structArray[9]; 
			__struct.work_no = (PBString) (PBAny) __structArray[10]; 
			__struct.fax_no = (PBString) (PBAny) __structArray[11]; 
			__struct.nar_id = (PBDecimal) (PBAny) __structArray[12]; 
			__struct.oth_addr_id = (PBUnboundedDecimalArray) (PBAny) __structArray[13]; 
			__struct.oth_addr_txt = (PBUnboundedStringArray) (PBAny) __structArray[14]; 
			__struct.req_req_id = (PBUnboundedDecimalArray) (PBAny) __structArray[15]; 
			__struct.req_comp_ind = (PBUnboundedStringArray) (PBAny) __structArray[16]; 
			__struct.req_recv_dt = (PBUnboundedDateTimeArray) (PBAny) __structArray[17]; 
			__struct.req_due_dt = (PBUnboundedDateTimeArray) (PBAny) __structArray[18]; 
			__struct.req_srf_txt = (PBUnboundedStringArray) (PBAny) __structArray[19]; 
			__struct.req_addr_txt = (PBUnboundedStringArray) (PBAny) __structArray[20]; 
			__struct.req_offr_txt = (PBUnboundedStringArray) (PBAny) __structArray[21]; 
			__struct.req_offr_id = (PBUnboundedStringArray) (PBAny) __structArray[22]; 
			__struct.req_intime_txt = (PBUnboundedStringArray) (PBAny) __structArray[23]; 
			__struct.req_name_type = (PBUnboundedStringArray) (PBAny) __structArray[24]; 
			__struct.request_dets = (PBUnboundedArray) (PBAny) __structArray[25]; 
			__struct.notes_dets = (PBUnboundedArray) (PBAny) __structArray[26]; 
			__struct.udf_dets = (PBUnboundedArray) (PBAny) __structArray[27]; 
			__struct.udf_cnt = (PBLong) (PBAny) __structArray[28]; 
			__struct.notes_cnt = (PBLong) (PBAny) __structArray[29]; 
			__struct.address_dets = (PBUnboundedArray) (PBAny) __structArray[30]; 
			__struct.surname = (PBString) (PBAny) __structArray[31]; 
			__struct.given_name = (PBString) (PBAny) __structArray[32]; 
			__struct.pref_title = (PBString) (PBAny) __structArray[33]; 
			__struct.notify_dets = (PBUnboundedArray) (PBAny) __structArray[34]; 
			__struct.audit_dets = (PBUnboundedArray) (PBAny) __structArray[35]; 
			__struct.cust_notify_cnt = (PBLong) (PBAny) __structArray[36]; 
			__struct.audit_cnt = (PBLong) (PBAny) __structArray[37]; 
			__struct.request_cnt = (PBLong) (PBAny) __structArray[38]; 
			return __struct ;
		}
		else {
			// Any other content is cast straight to this structure type, so a value that is
			// neither a positional array nor this structure fails the cast.
			return (c__st_rs_name_out) v.Value;
		}
	}
	/// <summary>
	/// Emits all 38 fields in the same order the explicit conversion reads them. Adding, removing
	/// or reordering a field means changing this method, that conversion and Clone together, or
	/// positions shift. For example, surname would stop being read from 31.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		// Add appends one element per call, so the first field written becomes the element the
		// conversion reads at index 1.
		PBUnboundedAnyArray __array = new PBUnboundedAnyArray() ;
		__array.Add(new PBAny(this.name_id)); 
		__array.Add(new PBAny(this.name_txt)); 
		__array.Add(new PBAny(this.initial_txt)); 
		__array.Add(new PBAny(this.address_txt)); 
		__array.Add(new PBAny(this.address_id)); 
		__array.Add(new PBAny(this.email_addr)); 
		__array.Add(new PBAny(this.company_txt)); 
		__array.Add(new PBAny(this.phone_no)); 
		__array.Add(new PBAny(this.mobile_no)); 
		__array.Add(new PBAny(this.work_no)); 
		__array.Add(new PBAny(this.fax_no)); 
		__array.Add(new PBAny(this.nar_id)); 
		__array.Add(new PBAny(this.oth_addr_id)); 
		__array.Add(new PBAny(this.oth_addr_txt)); 
		__array.Add(new PBAny(this.req_req_id)); 
		__array.Add(new PBAny(this.req_comp_ind)); 
		__array.Add(new PBAny(this.req_recv_dt)); 
		__array.Add(new PBAny(this.req_due_dt)); 
		__array.Add(new PBAny(this.req_srf_txt)); 
		__array.Add(new PBAny(this.req_addr_txt)); 
		__array.Add(new PBAny(this.req_offr_txt)); 
		__array.Add(new PBAny(this.req_offr_id)); 
		__array.Add(new PBAny(this.req_intime_txt)); 
		__array.Add(new PBAny(this.req_name_type)); 
		__array.Add(new PBAny(this.request_dets)); 
		__array.Add(new PBAny(this.notes_dets)); 
		__array.Add(new PBAny(this.udf_dets)); 
		__array.Add(new PBAny(this.udf_cnt)); 
		__array.Add(new PBAny(this.notes_cnt)); 
		__array.Add(new PBAny(this.address_dets)); 
		__array.Add(new PBAny(this.surname)); 
		__array.Add(new PBAny(this.given_name)); 
		__array.Add(new PBAny(this.pref_title)); 
		__array.Add(new PBAny(this.notify_dets)); 
		__array.Add(new PBAny(this.audit_dets)); 
		__array.Add(new PBAny(this.cust_notify_cnt)); 
		__array.Add(new PBAny(this.audit_cnt)); 
		__array.Add(new PBAny(this.request_cnt)); 
		return __array ;
	}
}

/// <summary>
/// Sequential layout with one-byte packing fixes the field order and removes padding. This suits
/// passing the record to native code.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__st_rs_name_out_ansi {
	/// <summary>
	/// The struct has only the twenty scalar fields, in the same relative order as the structure.
	/// None of the array members appears here.
	/// </summary>
	public decimal name_id;
	public string name_txt;
	public string initial_txt;
	public string address_txt;
	public decimal address_id;
	public string email_addr;
	public string company_txt;
	public string phone_no;
	public string mobile_no;
	public string work_no;
	public string fax_no;
	public decimal nar_id;
	/// <summary>
	/// The counters become plain int, so the conversions below cast each PBLong to int and back.
	/// </summary>
	public int udf_cnt;
	public int notes_cnt;
	public string surname;
	public string given_name;
	public string pref_title;
	public int cust_notify_cnt;
	public int audit_cnt;
	public int request_cnt;
	/// <summary>
	/// Copies only the scalars, unwrapping each runtime value with an explicit cast. Every array
	/// and nested structure is discarded on the way out.
	/// </summary>
	public static implicit operator c__st_rs_name_out_ansi (c__st_rs_name_out other) {
		c__st_rs_name_out_ansi ret;
		ret.name_id = (decimal) other.name_id;
		ret.name_txt = (string) other.name_txt;
		ret.initial_txt = (string) other.initial_txt;
		ret.address_txt = (string) other.address_txt;
		ret.address_id = (decimal) other.address_id;
		ret.email_addr = (string) other.email_addr;
		ret.company_txt = (string) other.company_txt;
		ret.phone_no = (string) other.phone_no;
		ret.mobile_no = (string) other.mobile_no;
		ret.work_no = (string) other.work_no;
		ret.fax_no = (string) other.fax_no;
		ret.nar_id = (decimal) other.nar_id;
		ret.udf_cnt = (int) other.udf_cnt;
		ret.notes_cnt = (int) other.notes_cnt;
		ret.surname = (string) other.surname;
		ret.given_name = (string) other.given_name;
		ret.pref_title = (string) other.pref_title;
		ret.cust_notify_cnt = (int) other.cust_notify_cnt;
		ret.audit_cnt = (int) other.audit_cnt;
		ret.request_cnt = (int) other.request_cnt;
		return ret;
	}
	/// <summary>
	/// Starts from a freshly constructed structure, so after a round trip through the companion
	/// struct every array is the empty one created by the field initialisers. Only the scalars
	/// carry over.
	/// </summary>
	public static implicit operator c__st_rs_name_out (c__st_rs_name_out_ansi other) {
		c__st_rs_name_out ret = new c__st_rs_name_out () ;
		ret.name_id = (PBDecimal) other.name_id;
		ret.name_txt = (PBString) other.name_txt;
		ret.initial_txt = (PBString) other.initial_txt;
		ret.address_txt = (PBString) other.address_txt;
		ret.address_id = (PBDecimal) other.address_id;
		ret.email_addr = (PBString) other.email_addr;
		ret.company_txt = (PBString) other.company_txt;
		ret.phone_no = (PBString) other.phone_no;
		ret.mobile_no = (PBString) other.mobile_no;
		ret.work_no = (PBString) other.work_no;
		ret.fax_no = (PBString) other.fax_no;
		ret.nar_id = (PBDecimal) other.nar_id;
		ret.udf_cnt = (PBLong) other.udf_cnt;
		ret.notes_cnt = (PBLong) other.notes_cnt;
		ret.surname = (PBString) other.surname;
		ret.given_name = (PBString) other.given_name;
		ret.pref_title = (PBString) other.pref_title;
		ret.cust_notify_cnt = (PBLong) other.cust_notify_cnt;
		ret.audit_cnt = (PBLong) other.audit_cnt;
		ret.request_cnt = (PBLong) other.request_cnt;
		return ret;
	}
}
