/*
 * Defines a PowerBuilder structure record of request data: 32 single values plus 12 unbounded
 * arrays, mostly activity columns, plus two escalation arrays. Clone builds a copy of a record.
 * ToUnboundedAnyArray flattens a record into an any-array with one element per field. The explicit
 * operator from PBAny rebuilds a record from such an array by position, or unwraps a PBAny that
 * already holds a record. All three methods list the 44 fields in the same order, and that order
 * must stay in step across them.
 */
using System.Data.Common;
using Sybase.PowerBuilder;

/// <summary>
/// Registers the class with the PowerBuilder runtime as the structure named "request_process".
/// </summary>
[PBGroupAttribute("request_process", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
public class c__request_process : PBStructure
{
	/// <summary>
	/// Has no body, so every field starts from its declaration: scalars from their type's
	/// DefaultValue and arrays from a new array instance.
	/// </summary>
	public c__request_process()
	{
	}

	/// <summary>
	/// Starts from base.Clone() and casts the result back to this type, then sets every one of the
	/// 44 fields on it explicitly. A field added to the class but not listed here keeps whatever
	/// base.Clone produced rather than being set from this instance.
	/// </summary>
	public override object Clone()
	{
		c__request_process lthis_clone_c__request_process = (c__request_process) base.Clone();
		lthis_clone_c__request_process.request_id = this.request_id;
		lthis_clone_c__request_process.request_description = this.request_description;
		lthis_clone_c__request_process.centre_name = this.centre_name;
		lthis_clone_c__request_process.priority_txt = this.priority_txt;
		lthis_clone_c__request_process.priority_code = this.priority_code;
		lthis_clone_c__request_process.status_txt = this.status_txt;
		lthis_clone_c__request_process.status_code = this.status_code;
		lthis_clone_c__request_process.srf_txt = this.srf_txt;
		lthis_clone_c__request_process.service_code = this.service_code;
		lthis_clone_c__request_process.request_code = this.request_code;
		lthis_clone_c__request_process.function_code = this.function_code;
		lthis_clone_c__request_process.customer_txt = this.customer_txt;
		lthis_clone_c__request_process.customer_id = this.customer_id;
		lthis_clone_c__request_process.via_txt = this.via_txt;
		lthis_clone_c__request_process.location_txt = this.location_txt;
		lthis_clone_c__request_process.location_id = this.location_id;
		lthis_clone_c__request_process.req_received_dt = this.req_received_dt;
		lthis_clone_c__request_process.responsible_txt = this.responsible_txt;
		lthis_clone_c__request_process.responsible_code = this.responsible_code;
		lthis_clone_c__request_process.req_due_dt = this.req_due_dt;
		lthis_clone_c__request_process.req_final_ind = this.req_final_ind;
		// Each of the 12 array fields goes through its own Clone() instead of plain assignment, so
		// the copy gets its own array object; scalar fields are assigned directly.
		lthis_clone_c__request_process.act_final_ind = (PBUnboundedStringArray) this.act_final_ind.Clone();
		lthis_clone_c__request_process.act_assigned_dt = (PBUnboundedDateTimeArray) this.act_assigned_dt.Clone();
		lthis_clone_c__request_process.act_due_dt = (PBUnboundedDateTimeArray) this.act_due_dt.Clone();
		lthis_clone_c__request_process.act_txt = (PBUnboundedStringArray) this.act_txt.Clone();
		lthis_clone_c__request_process.act_id = (PBUnboundedLongArray) this.act_id.Clone();
		lthis_clone_c__request_process.act_officer_txt = (PBUnboundedStringArray) this.act_officer_txt.Clone();
		lthis_clone_c__request_process.act_officer_code = (PBUnboundedStringArray) this.act_officer_code.Clone();
		lthis_clone_c__request_process.act_outcome = (PBUnboundedStringArray) this.act_outcome.Clone();
		lthis_clone_c__request_process.act_intime = (PBUnboundedStringArray) this.act_intime.Clone();
		lthis_clone_c__request_process.req_colour_r = this.req_colour_r;
		lthis_clone_c__request_process.req_colour_g = this.req_colour_g;
		lthis_clone_c__request_process.req_colour_b = this.req_colour_b;
		lthis_clone_c__request_process.ws_message = this.ws_message;
		lthis_clone_c__request_process.ws_status = this.ws_status;
		lthis_clone_c__request_process.count_only_ind = this.count_only_ind;
		lthis_clone_c__request_process.notify_customer_ind = this.notify_customer_ind;
		lthis_clone_c__request_process.act_status = (PBUnboundedStringArray) this.act_status.Clone();
		lthis_clone_c__request_process.customer_type = this.customer_type;
		lthis_clone_c__request_process.linked_officer_code = this.linked_officer_code;
		lthis_clone_c__request_process.facility_name = this.facility_name;
		lthis_clone_c__request_process.facility_id = this.facility_id;
		lthis_clone_c__request_process.escalation_officer = (PBUnboundedStringArray) this.escalation_officer.Clone();
		lthis_clone_c__request_process.escalation_date = (PBUnboundedDateTimeArray) this.escalation_date.Clone();
		return lthis_clone_c__request_process;
	}

	/// <summary>
	/// Accepts two shapes of PBAny. One is the positional array written by ToUnboundedAnyArray. The
	/// other is a PBAny whose Value is already a c__request_process.
	/// </summary>
	public static explicit operator c__request_process(PBAny v)
	{
		
		// The type test is on v.Value, so a PBAny wrapping an unbounded array takes the positional
		// path even though v itself is not an array.
		if (v.Value is PBUnboundedArray)
		{
		
			// The PBAny is cast to PBArray and then to PBUnboundedArray, so the indexer below
			// reads the wrapped elements.
			PBUnboundedArray array = (PBUnboundedArray) (PBArray) v;
			c__request_process ret = new c__request_process();
			// Positions 1 to 44 follow the same field order in which ToUnboundedAnyArray appends.
			// For example, position 13 must hold customer_id and position 44 escalation_date. Each
			// element is cast to the field's PB type, so an element of another type fails its
			// cast.
			ret.request_id = (PBLong) (PBAny) array[1];
			ret.request_description = (PBString) (PBAny) array[2];
			ret.centre_name = (PBString) (PBAny) array[3];
			ret.priority_txt = (PBString) (PBAny) array[4];
			ret.priority_code = (PBString) (PBAny) array[5];
			ret.status_txt = (PBString) (PBAny) array[6];
			ret.status_code = (PBString) (PBAny) array[7];
			ret.srf_txt = (PBString) (PBAny) array[8];
			ret.service_code = (PBString) (PBAny) array[9];
			ret.request_code = (PBString) (PBAny) array[10];
			ret.function_code = (PBString) (PBAny) array[11];
			ret.customer_txt = (PBString) (PBAny) array[12];
			ret.customer_id = (PBLong) (PBAny) array[13];
			ret.via_txt = (PBString) (PBAny) array[14];
			ret.location_txt = (PBString) (PBAny) array[15];
			ret.location_id = (PBLong) (PBAny) array[16];
			ret.req_received_dt = (PBDateTime) (PBAny) array[17];
			ret.responsible_txt = (PBString) (PBAny) array[18];
			ret.responsible_code = (PBString) (PBAny) array[19];
			ret.req_due_dt = (PBDateTime) (PBAny) array[20];
			ret.req_final_ind = (PBString) (PBAny) array[21];
			// Array fields are read as a whole array stored in a single element, not spread over
			// several positions. That matches the single PBAny per array that ToUnboundedAnyArray
			// adds.
			ret.act_final_ind = (PBUnboundedStringArray) (PBArray) ((PBAny) array[22]);
			ret.act_assigned_dt = (PBUnboundedDateTimeArray) (PBArray) ((PBAny) array[23]);
			ret.act_due_dt = (PBUnboundedDateTimeArray) (PBArray) ((PBAny) array[24]);
			ret.act_txt = (PBUnboundedStringArray) (PBArray) ((PBAny) array[25]);
			ret.act_id = (PBUnboundedLongArray) (PBArray) ((PBAny) array[26]);
			ret.act_officer_txt = (PBUnboundedStringArray) (PBArray) ((PBAny) array[27]);
			ret.act_officer_code = (PBUnboundedStringArray) (PBArray) ((PBAny) array[28]);
		ret.act_outcome = (PBUnboundedStringArray) (PBArray) ((PBAny) array[29]);
		ret.act_intime = (PBUnboundedStringArray) (PBArray) ((PBAny) array[30]);
		ret.req_colour_r = (PBInt) (PBAny) array[31];
		ret.req_colour_g = (PBInt) (PBAny) array[32];
		ret.req_colour_b = (PBInt) (PBAny) array[33];
		ret.ws_message = (PBString) (PBAny) array[34];
		ret.ws_status = (PBLong) (PBAny) array[35];
		ret.count_only_ind = (PBString) (PBAny) array[36];
		ret.notify_customer_ind = (PBString) (PBAny) array[37];
		ret.act_status = (PBUnboundedStringArray) (PBArray) ((PBAny) array[38]);
		ret.customer_type = (PBString) (PBAny) array[39];
		ret.linked_officer_code = (PBString) (PBAny) array[40];
		ret.facility_name = (PBString) (PBAny) array[41];
		ret.facility_id = (PBLong) (PBAny) array[42];
		ret.escalation_officer = (PBUnboundedStringArray) (PBArray) ((PBAny) array[43]);
		ret.escalation_date = (PBUnboundedDateTimeArray) (PBArray) ((PBAny) array[44]);
			return ret;
		}
		else
		{
			// This is a plain C# reference cast: a null Value gives null, and a Value of another
			// type throws InvalidCastException.
			return (c__request_process)v.Value;
		}
	}

	/// <summary>
	/// Builds a fresh array and appends one PBAny per field, in declaration order, ending with
	/// escalation_date as the 44th element. The explicit operator above reads this layout back by
	/// position.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray array = new PBUnboundedAnyArray();
		array.Add(new PBAny(this.request_id));
		array.Add(new PBAny(this.request_description));
		array.Add(new PBAny(this.centre_name));
		array.Add(new PBAny(this.priority_txt));
		array.Add(new PBAny(this.priority_code));
		array.Add(new PBAny(this.status_txt));
		array.Add(new PBAny(this.status_code));
		array.Add(new PBAny(this.srf_txt));
		array.Add(new PBAny(this.service_code));
		array.Add(new PBAny(this.request_code));
		array.Add(new PBAny(this.function_code));
		array.Add(new PBAny(this.customer_txt));
		array.Add(new PBAny(this.customer_id));
		array.Add(new PBAny(this.via_txt));
		array.Add(new PBAny(this.location_txt));
		array.Add(new PBAny(this.location_id));
		array.Add(new PBAny(this.req_received_dt));
		array.Add(new PBAny(this.responsible_txt));
		array.Add(new PBAny(this.responsible_code));
		array.Add(new PBAny(this.req_due_dt));
		array.Add(new PBAny(this.req_final_ind));
		// Each array field is wrapped whole in one PBAny, so the result always has exactly 44
		// elements, however many entries the arrays hold.
		array.Add(new PBAny(this.act_final_ind));
		array.Add(new PBAny(this.act_assigned_dt));
		array.Add(new PBAny(this.act_due_dt));
		array.Add(new PBAny(this.act_txt));
		array.Add(new PBAny(this.act_id));
		array.Add(new PBAny(this.act_officer_txt));
		array.Add(new PBAny(this.act_officer_code));
		array.Add(new PBAny(this.act_outcome));
		array.Add(new PBAny(this.act_intime));
		array.Add(new PBAny(this.req_colour_r));
		array.Add(new PBAny(this.req_colour_g));
		array.Add(new PBAny(this.req_colour_b));
		array.Add(new PBAny(this.ws_message));
		array.Add(new PBAny(this.ws_status));
		array.Add(new PBAny(this.count_only_ind));
		array.Add(new PBAny(this.notify_customer_ind));
		array.Add(new PBAny(this.act_status));
		array.Add(new PBAny(this.customer_type));
		array.Add(new PBAny(this.linked_officer_code));
		array.Add(new PBAny(this.facility_name));
		array.Add(new PBAny(this.facility_id));
		array.Add(new PBAny(this.escalation_officer));
		array.Add(new PBAny(this.escalation_date));
		return array;
	}

	/// <summary>
	/// Field order here, in Clone, in ToUnboundedAnyArray and in the positional reads must agree.
	/// Inserting a field in one place alone shifts every later position.
	/// </summary>
	public PBLong request_id = PBLong.DefaultValue;
	public PBString request_description = PBString.DefaultValue;
	public PBString centre_name = PBString.DefaultValue;
	public PBString priority_txt = PBString.DefaultValue;
	public PBString priority_code = PBString.DefaultValue;
	public PBString status_txt = PBString.DefaultValue;
	public PBString status_code = PBString.DefaultValue;
	public PBString srf_txt = PBString.DefaultValue;
	public PBString service_code = PBString.DefaultValue;
	public PBString request_code = PBString.DefaultValue;
	public PBString function_code = PBString.DefaultValue;
	public PBString customer_txt = PBString.DefaultValue;
	public PBLong customer_id = PBLong.DefaultValue;
	public PBString via_txt = PBString.DefaultValue;
	public PBString location_txt = PBString.DefaultValue;
	public PBLong location_id = PBLong.DefaultValue;
	public PBDateTime req_received_dt = PBDateTime.DefaultValue;
	public PBString responsible_txt = PBString.DefaultValue;
	public PBString responsible_code = PBString.DefaultValue;
	public PBDateTime req_due_dt = PBDateTime.DefaultValue;
	public PBString req_final_ind = PBString.DefaultValue;
	/// <summary>
	/// PBArrayAttribute records the element type of the unbounded array field beneath it for the
	/// PowerBuilder runtime.
	/// </summary>
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray act_final_ind = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBDateTime))]
	public PBUnboundedDateTimeArray act_assigned_dt = new PBUnboundedDateTimeArray();
	[PBArrayAttribute(typeof(PBDateTime))]
	public PBUnboundedDateTimeArray act_due_dt = new PBUnboundedDateTimeArray();
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray act_txt = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBLong))]
	public PBUnboundedLongArray act_id = new PBUnboundedLongArray();
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray act_officer_txt = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray act_officer_code = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray act_outcome = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray act_intime = new PBUnboundedStringArray();
	/// <summary>
	/// The three colour values are PBInt here, but they are converted to short in
	/// c__request_process_ansi.
	/// </summary>
	public PBInt req_colour_r = PBInt.DefaultValue;
	public PBInt req_colour_g = PBInt.DefaultValue;
	public PBInt req_colour_b = PBInt.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString count_only_ind = PBString.DefaultValue;
	public PBString notify_customer_ind = PBString.DefaultValue;
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray act_status = new PBUnboundedStringArray();
	public PBString customer_type = PBString.DefaultValue;
	public PBString linked_officer_code = PBString.DefaultValue;
	public PBString facility_name = PBString.DefaultValue;
	public PBLong facility_id = PBLong.DefaultValue;
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray escalation_officer = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBDateTime))]
	public PBUnboundedDateTimeArray escalation_date = new PBUnboundedDateTimeArray();
}
