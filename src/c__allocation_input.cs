/*
 * Holds one allocation request as a structure of eleven strings, four longs and four typed
 * unbounded arrays, and converts it to and from a flat list of PBAny values. ToUnboundedAnyArray
 * writes the nineteen fields in declaration order, and the explicit PBAny conversion reads them
 * back from positions 1 to 19 in that same order, so both must be edited together. Clone copies
 * every field onto the instance that the base Clone returns.
 */
using System.ComponentModel;
using Sybase.PowerBuilder;

/// <summary>
/// Marks the class as a structure group named allocation_input.
/// </summary>
[PBGroupAttribute("allocation_input", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__allocation_input : Sybase.PowerBuilder.PBStructure
{
	public override object Clone()
	{
		// The cast needs the base Clone to return a c__allocation_input; any other type throws
		// InvalidCastException.
		c__allocation_input a = (c__allocation_input) base.Clone();

		a.service_code = service_code;
		a.request_code = request_code;
		a.function_code = function_code;
		a.provider_no = provider_no;
		a.how_received_code = how_received_code;
		a.ref_no = ref_no;
		a.priority_code = priority_code;
		a.issue_desc = issue_desc;
		a.awaiting_customer = awaiting_customer;
		a.notify_customer_on_allocation = notify_customer_on_allocation;
		a.name_id = name_id;
		a.address_id = address_id;
		a.location_id = location_id;
		a.req_type = req_type;
		a.facility_id = facility_id;
		// Unlike the scalar fields above, which are simply assigned, the four arrays go through
		// their own Clone calls.
		a.address_det = (PBUnboundedArray) address_det.Clone();
		a.location_det = (PBUnboundedArray) location_det.Clone();
		a.customer_det = (PBUnboundedArray) customer_det.Clone();
		a.udf_dets = (PBUnboundedArray) udf_dets.Clone();
		return a;
	}

	public static explicit operator c__allocation_input (Sybase.PowerBuilder.PBAny v)
	{
		// A PBAny that holds an unbounded array is read as the flattened field list. Anything else
		// must already hold this structure, or the cast in the else branch throws.
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			PBUnboundedArray val = (PBUnboundedArray) v;
			c__allocation_input val1 = new c__allocation_input();
			// Indexing starts at 1: position 1 is service_code and position 19 is udf_dets, the
			// same order in which ToUnboundedAnyArray adds them.
			val1.service_code = (PBString) (PBAny) val[1];
			val1.request_code = (PBString) (PBAny) val[2];
			val1.function_code = (PBString) (PBAny) val[3];
			val1.provider_no = (PBString) (PBAny) val[4];
			val1.how_received_code = (PBString) (PBAny) val[5];
			val1.ref_no = (PBString) (PBAny) val[6];
			val1.priority_code = (PBString) (PBAny) val[7];
			val1.issue_desc = (PBString) (PBAny) val[8];
			val1.awaiting_customer = (PBString) (PBAny) val[9];
			val1.notify_customer_on_allocation = (PBString) (PBAny) val[10];
			val1.name_id = (PBLong) (PBAny) val[11];
			val1.address_id = (PBLong) (PBAny) val[12];
			val1.location_id = (PBLong) (PBAny) val[13];
			val1.req_type = (PBString) (PBAny) val[14];
			val1.facility_id = (PBLong) (PBAny) val[15];
			val1.address_det = (PBUnboundedArray) (PBAny) val[16];
			val1.location_det = (PBUnboundedArray) (PBAny) val[17];
			val1.customer_det = (PBUnboundedArray) (PBAny) val[18];
			val1.udf_dets = (PBUnboundedArray) (PBAny) val[19];
			return val1;
		}
		else
		{
			return (c__allocation_input) v.Value;
		}
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Each field is wrapped in its own PBAny and added in declaration order, giving a
		// 19-element list that the explicit PBAny conversion can unpack.
		PBUnboundedAnyArray val = new PBUnboundedAnyArray();
		val.Add(new PBAny(service_code));
		val.Add(new PBAny(request_code));
		val.Add(new PBAny(function_code));
		val.Add(new PBAny(provider_no));
		val.Add(new PBAny(how_received_code));
		val.Add(new PBAny(ref_no));
		val.Add(new PBAny(priority_code));
		val.Add(new PBAny(issue_desc));
		val.Add(new PBAny(awaiting_customer));
		val.Add(new PBAny(notify_customer_on_allocation));
		val.Add(new PBAny(name_id));
		val.Add(new PBAny(address_id));
		val.Add(new PBAny(location_id));
		val.Add(new PBAny(req_type));
		val.Add(new PBAny(facility_id));
		val.Add(new PBAny(address_det));
		val.Add(new PBAny(location_det));
		val.Add(new PBAny(customer_det));
		val.Add(new PBAny(udf_dets));
		return val;
	}

	/// <summary>
	/// Scalar fields start at their type's DefaultValue, so a new instance has every field set
	/// before any conversion fills it.
	/// </summary>
	public PBString service_code = PBString.DefaultValue;
	public PBString request_code = PBString.DefaultValue;
	public PBString function_code = PBString.DefaultValue;
	public PBString provider_no = PBString.DefaultValue;
	public PBString how_received_code = PBString.DefaultValue;
	public PBString ref_no = PBString.DefaultValue;
	public PBString priority_code = PBString.DefaultValue;
	public PBString issue_desc = PBString.DefaultValue;
	public PBString awaiting_customer = PBString.DefaultValue;
	public PBString notify_customer_on_allocation = PBString.DefaultValue;
	public PBLong name_id = PBLong.DefaultValue;
	public PBLong address_id = PBLong.DefaultValue;
	public PBLong location_id = PBLong.DefaultValue;
	public PBString req_type = PBString.DefaultValue;
	public PBLong facility_id = PBLong.DefaultValue;
	/// <summary>
	/// The attribute names the same element type that is passed to the constructor; address_det and
	/// location_det both hold c__address_details.
	/// </summary>
	[PBArray(typeof(c__address_details))]
	public PBUnboundedArray address_det = new PBUnboundedArray(typeof(c__address_details));
	[PBArray(typeof(c__address_details))]
	public PBUnboundedArray location_det = new PBUnboundedArray(typeof(c__address_details));
	[PBArray(typeof(c__customer_name_details))]
	public PBUnboundedArray customer_det = new PBUnboundedArray(typeof(c__customer_name_details));
	[PBArray(typeof(c__udf_details))]
	public PBUnboundedArray udf_dets = new PBUnboundedArray(typeof(c__udf_details));
}
