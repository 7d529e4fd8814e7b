/*
 * Holds one flat record of 34 PowerBuilder-typed values: 26 strings, four date-times and four
 * numbers. The record takes three shapes: the typed structure itself, a copy made by Clone, and a
 * positional any-array. ToUnboundedAnyArray writes the fields in declaration order. The explicit
 * conversion from PBAny reads them back from positions 1 to 34 in that same order, so the two
 * methods must change together. The conversion also accepts a PBAny that already wraps this
 * structure and casts it straight out. Every field starts at its type's DefaultValue, so an unset
 * field holds that default.
 */
using System;
using Sybase.PowerBuilder;

/// <summary>
/// Registers the class as the PowerBuilder structure annual_details. The overrides below replace
/// the Clone and ToUnboundedAnyArray members of the PBStructure base.
/// </summary>
[PBGroupAttribute("annual_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__annual_details : Sybase.PowerBuilder.PBStructure
{

	/// <summary>
	/// Takes the object returned by the base clone, which this cast expects to be of this concrete
	/// type, then reassigns each of the 34 fields from this instance. A field added to the class
	/// also belongs in this list.
	/// </summary>
	public override Object Clone() // by value
	{
		c__annual_details t = (c__annual_details)base.Clone();
		t.requestor = requestor;
		t.service_code = service_code;
		t.service_name = service_name;
		t.request_code = request_code;
		t.request_name = request_name;
		t.request_date = request_date;
		t.system_code = system_code;
		t.sys_system_desc = sys_system_desc;
		t.priority = priority;
		t.pri_priority_desc = pri_priority_desc;
		t.notes = notes;
		t.status = status;
		t.stat_status_desc = stat_status_desc;
		t.help_text = help_text;
		t.function_code = function_code;
		t.function_name = function_name;
		t.on_date = on_date;
		t.to_date = to_date;
		t.allocate_to = allocate_to;
		t.on_date_issued = on_date_issued;
		t.rel_no = rel_no;
		t.item_no = item_no;
		t.time_taken = time_taken;
		t.exception_code = exception_code;
		t.cause_code = cause_code;
		t.request_note = request_note;
		t.severity_code = severity_code;
		t.exc_exception_desc = exc_exception_desc;
		t.case_number = case_number;
		t.hour_value = hour_value;
		t.segment_serial = segment_serial;
		t.work_group = work_group;
		t.dept_code = dept_code;
		t.dept_desc = dept_desc;
		return t;
	}

	/// <summary>
	/// Rebuilds the structure from a PBAny. When the wrapped value is an unbounded array, each slot
	/// is read with a 1-based index and cast to its field's PowerBuilder type, in the slot order
	/// ToUnboundedAnyArray writes. For example, slot 6 is read as a date-time into request_date and
	/// slot 22 as a number into item_no.
	/// </summary>
	public static explicit operator c__annual_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBArray a = (PBArray)v;
			c__annual_details value = new c__annual_details();
			value.requestor = (PBString)(PBAny)a[1];
			value.service_code = (PBString)(PBAny)a[2];
			value.service_name = (PBString)(PBAny)a[3];
			value.request_code = (PBString)(PBAny)a[4];
			value.request_name = (PBString)(PBAny)a[5];
			value.request_date = (PBDateTime)(PBAny)a[6];
			value.system_code = (PBString)(PBAny)a[7];
			value.sys_system_desc = (PBString)(PBAny)a[8];
			value.priority = (PBString)(PBAny)a[9];
			value.pri_priority_desc = (PBString)(PBAny)a[10];
			value.notes = (PBString)(PBAny)a[11];
			value.status = (PBString)(PBAny)a[12];
			value.stat_status_desc = (PBString)(PBAny)a[13];
			value.help_text = (PBString)(PBAny)a[14];
			value.function_code = (PBString)(PBAny)a[15];
			value.function_name = (PBString)(PBAny)a[16];
			value.on_date = (PBDateTime)(PBAny)a[17];
			value.to_date = (PBDateTime)(PBAny)a[18];
			value.allocate_to = (PBString)(PBAny)a[19];
			value.on_date_issued = (PBDateTime)(PBAny)a[20];
			value.rel_no = (PBString)(PBAny)a[21];
			value.item_no = (PBNumber)(PBAny)a[22];
			value.time_taken = (PBNumber)(PBAny)a[23];
			value.exception_code = (PBString)(PBAny)a[24];
			value.cause_code = (PBString)(PBAny)a[25];
			value.request_note = (PBString)(PBAny)a[26];
			value.severity_code = (PBString)(PBAny)a[27];
			value.exc_exception_desc = (PBString)(PBAny)a[28];
			value.case_number = (PBString)(PBAny)a[29];
			value.hour_value = (PBNumber)(PBAny)a[30];
			value.segment_serial = (PBNumber)(PBAny)a[31];
			value.work_group = (PBString)(PBAny)a[32];
			value.dept_code = (PBString)(PBAny)a[33];
			value.dept_desc = (PBString)(PBAny)a[34];
			return value;
		}
		// Any other wrapped value is taken to be this structure already and is cast directly, with
		// no field-by-field mapping.
		return (c__annual_details)v.Value;
	}

	/// <summary>
	/// Flattens the structure into a new any-array with one wrapped entry per field in declaration
	/// order. This is the layout the explicit conversion reads: requestor comes first and dept_desc
	/// thirty-fourth.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(this.requestor));
		a.Add(new PBAny(this.service_code));
		a.Add(new PBAny(this.service_name));
		a.Add(new PBAny(this.request_code));
		a.Add(new PBAny(this.request_name));
		a.Add(new PBAny(this.request_date));
		a.Add(new PBAny(this.system_code));
		a.Add(new PBAny(this.sys_system_desc));
		a.Add(new PBAny(this.priority));
		a.Add(new PBAny(this.pri_priority_desc));
		a.Add(new PBAny(this.notes));
		a.Add(new PBAny(this.status));
		a.Add(new PBAny(this.stat_status_desc));
		a.Add(new PBAny(this.help_text));
		a.Add(new PBAny(this.function_code));
		a.Add(new PBAny(this.function_name));
		a.Add(new PBAny(this.on_date));
		a.Add(new PBAny(this.to_date));
		a.Add(new PBAny(this.allocate_to));
		a.Add(new PBAny(this.on_date_issued));
		a.Add(new PBAny(this.rel_no));
		a.Add(new PBAny(this.item_no));
		a.Add(new PBAny(this.time_taken));
		a.Add(new PBAny(this.exception_code));
		a.Add(new PBAny(this.cause_code));
		a.Add(new PBAny(this.request_note));
		a.Add(new PBAny(this.severity_code));
		a.Add(new PBAny(this.exc_exception_desc));
		a.Add(new PBAny(this.case_number));
		a.Add(new PBAny(this.hour_value));
		a.Add(new PBAny(this.segment_serial));
		a.Add(new PBAny(this.work_group));
		a.Add(new PBAny(this.dept_code));
		a.Add(new PBAny(this.dept_desc));
		return a;
	}


	public PBString requestor = PBString.DefaultValue;
	public PBString service_code = PBString.DefaultValue;
	public PBString service_name = PBString.DefaultValue;
	public PBString request_code = PBString.DefaultValue;
	public PBString request_name = PBString.DefaultValue;
	/// <summary>
	/// One of the four date-time fields. The conversion reads slots 6, 17, 18 and 20 as PBDateTime
	/// for request_date, on_date, to_date and on_date_issued.
	/// </summary>
	public PBDateTime request_date = PBDateTime.DefaultValue;
	public PBString system_code = PBString.DefaultValue;
	public PBString sys_system_desc = PBString.DefaultValue;
	public PBString priority = PBString.DefaultValue;
	public PBString pri_priority_desc = PBString.DefaultValue;
	public PBString notes = PBString.DefaultValue;
	public PBString status = PBString.DefaultValue;
	public PBString stat_status_desc = PBString.DefaultValue;
	public PBString help_text = PBString.DefaultValue;
	public PBString function_code = PBString.DefaultValue;
	public PBString function_name = PBString.DefaultValue;
	public PBDateTime on_date = PBDateTime.DefaultValue;
	public PBDateTime to_date = PBDateTime.DefaultValue;
	public PBString allocate_to = PBString.DefaultValue;
	public PBDateTime on_date_issued = PBDateTime.DefaultValue;
	public PBString rel_no = PBString.DefaultValue;
	/// <summary>
	/// item_no and time_taken at slots 22 and 23, together with hour_value and segment_serial at
	/// slots 30 and 31, are the only PBNumber fields.
	/// </summary>
	public PBNumber item_no = PBNumber.DefaultValue;
	public PBNumber time_taken = PBNumber.DefaultValue;
	public PBString exception_code = PBString.DefaultValue;
	public PBString cause_code = PBString.DefaultValue;
	public PBString request_note = PBString.DefaultValue;
	public PBString severity_code = PBString.DefaultValue;
	public PBString exc_exception_desc = PBString.DefaultValue;
	public PBString case_number = PBString.DefaultValue;
	public PBNumber hour_value = PBNumber.DefaultValue;
	public PBNumber segment_serial = PBNumber.DefaultValue;
	public PBString work_group = PBString.DefaultValue;
	public PBString dept_code = PBString.DefaultValue;
	public PBString dept_desc = PBString.DefaultValue;
}
