/*
 * Holds one address-history record as a PowerBuilder structure of twenty fields, each starting at
 * its type's default value. The record moves by three paths. Clone copies it field by field.
 * ToUnboundedAnyArray flattens it into an any-array in declaration order. The explicit PBAny
 * conversion rebuilds it either from such an array, read back by 1-based position, or by casting a
 * value that already holds the structure. ToUnboundedAnyArray and the explicit conversion must
 * keep each field at the same position, and the ansi and unicode structs mirror the same fields
 * for native calls.
 */
using Sybase.PowerBuilder;

/// <summary>
/// Ties the class to the PowerBuilder structure address_history_details; PBStructure supplies the
/// base Clone and the array conversion hook that are overridden below.
/// </summary>
[PBGroup("address_history_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__address_history_details : PBStructure
{
    /// <summary>
    /// request_id and property_no are PBLong and the two dates are PBDate; the other sixteen fields
    /// are PBString, which is why each native mirror carries two ints, two DateTimes and sixteen
    /// strings.
    /// </summary>
    public PBLong request_id = PBLong.DefaultValue;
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
    public PBString house_number = PBString.DefaultValue;
    public PBString house_suffix = PBString.DefaultValue;
    public PBString street_name = PBString.DefaultValue;
    public PBString street_type = PBString.DefaultValue;
    public PBString locality_name = PBString.DefaultValue;
    public PBString postcode = PBString.DefaultValue;
    public PBString location = PBString.DefaultValue;
    public PBString customer_name = PBString.DefaultValue;
    public PBLong property_no = PBLong.DefaultValue;
    public c__address_history_details() {}

    public override object Clone()
    {
        // Starts from the base clone, then reassigns every field from this instance, so the copy
        // carries all twenty values whatever the base clone left in them.
        var ret = (c__address_history_details)base.Clone();
        ret.request_id = this.request_id;
        ret.request_date = this.request_date;
        ret.due_date = this.due_date;
        ret.service_name = this.service_name;
        ret.request_name = this.request_name;
        ret.function_name = this.function_name;
        ret.service_code = this.service_code;
        ret.request_code = this.request_code;
        ret.function_code = this.function_code;
        ret.finalised_ind = this.finalised_ind;
        ret.count_only = this.count_only;
        ret.house_number = this.house_number;
        ret.house_suffix = this.house_suffix;
        ret.street_name = this.street_name;
        ret.street_type = this.street_type;
        ret.locality_name = this.locality_name;
        ret.postcode = this.postcode;
        ret.location = this.location;
        ret.customer_name = this.customer_name;
        ret.property_no = this.property_no;
        return ret;
    }

    /// <summary>
    /// Accepts either a flattened array, as produced by ToUnboundedAnyArray, or a PBAny that wraps
    /// an existing instance of this structure.
    /// </summary>
    public static explicit operator c__address_history_details(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
        	// PowerBuilder arrays are 1-based, so index 1 is request_id and index 20 is
        	// property_no; an array built in any other order would put values into the wrong
        	// fields.
        	PBUnboundedArray values = (PBUnboundedArray) (PBArray) v;
            var ret = new c__address_history_details();
            ret.request_id = (PBLong) ((PBAny) values[1]);
            ret.request_date = (PBDate) ((PBAny) values[2]);
            ret.due_date = (PBDate) ((PBAny) values[3]);
            ret.service_name = (PBString) ((PBAny) values[4]);
            ret.request_name = (PBString) ((PBAny) values[5]);
            ret.function_name = (PBString) ((PBAny) values[6]);
            ret.service_code = (PBString) ((PBAny) values[7]);
            ret.request_code = (PBString) ((PBAny) values[8]);
            ret.function_code = (PBString) ((PBAny) values[9]);
            ret.finalised_ind = (PBString) ((PBAny) values[10]);
            ret.count_only = (PBString) ((PBAny) values[11]);
            ret.house_number = (PBString) ((PBAny) values[12]);
            ret.house_suffix = (PBString) ((PBAny) values[13]);
            ret.street_name = (PBString) ((PBAny) values[14]);
            ret.street_type = (PBString) ((PBAny) values[15]);
            ret.locality_name = (PBString) ((PBAny) values[16]);
            ret.postcode = (PBString) ((PBAny) values[17]);
            ret.location = (PBString) ((PBAny) values[18]);
            ret.customer_name = (PBString) ((PBAny) values[19]);
            ret.property_no = (PBLong) ((PBAny) values[20]);
            return ret;
        }
        else
        {
            // Any value that is not an array is cast straight to this class, so it must already
            // hold an address_history_details instance.
            return (c__address_history_details) v.Value;
        }
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        // Wraps each field in a PBAny and appends it, giving element 1 as request_id through
        // element 20 as property_no, the same positions the explicit conversion reads.
        var ret = new PBUnboundedAnyArray();
        ret.Add(new PBAny(this.request_id));
        ret.Add(new PBAny(this.request_date));
        ret.Add(new PBAny(this.due_date));
        ret.Add(new PBAny(this.service_name));
        ret.Add(new PBAny(this.request_name));
        ret.Add(new PBAny(this.function_name));
        ret.Add(new PBAny(this.service_code));
        ret.Add(new PBAny(this.request_code));
        ret.Add(new PBAny(this.function_code));
        ret.Add(new PBAny(this.finalised_ind));
        ret.Add(new PBAny(this.count_only));
        ret.Add(new PBAny(this.house_number));
        ret.Add(new PBAny(this.house_suffix));
        ret.Add(new PBAny(this.street_name));
        ret.Add(new PBAny(this.street_type));
        ret.Add(new PBAny(this.locality_name));
        ret.Add(new PBAny(this.postcode));
        ret.Add(new PBAny(this.location));
        ret.Add(new PBAny(this.customer_name));
        ret.Add(new PBAny(this.property_no));
        return ret;
    }

}
