/*
 * Holds a request header as a PowerBuilder structure of strings, longs and date-times, and moves
 * it between three shapes. Clone makes a field-by-field copy, ToUnboundedAnyArray produces an
 * unbounded any-array of positional values, and the explicit PBAny conversion rebuilds a header
 * from such an array or from a wrapped instance. The array form depends on position alone: the
 * conversion reads elements 1 to 25 in exactly the order ToUnboundedAnyArray appends the fields.
 * The field order in both methods, and Clone's copy list, must therefore stay in step.
 */
using Sybase.PowerBuilder;

[Sybase.PowerBuilder.PBGroupAttribute("request_header", Sybase.PowerBuilder.PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__request_header : Sybase.PowerBuilder.PBStructure
{
    /// <summary>
    /// Lets base.Clone create the new object, then assigns each field from this one. The cast
    /// throws InvalidCastException if the base returns any other type, and a field added to the
    /// class but not listed here keeps whatever base.Clone left in it.
    /// </summary>
    public override object Clone()
    {
        var L_result = ( c__request_header ) base.Clone();
        L_result.srf_name = this.srf_name;
        L_result.customer_name = this.customer_name;
        L_result.customer_email = this.customer_email;
        L_result.customer_phone = this.customer_phone;
        L_result.customer_mobile = this.customer_mobile;
        L_result.location_address = this.location_address;
        L_result.ws_status = this.ws_status;
        L_result.ws_message = this.ws_message;
        L_result.name_id = this.name_id;
        L_result.location_id = this.location_id;
        L_result.request_id = this.request_id;
        L_result.completed_ind = this.completed_ind;
        L_result.received_date = this.received_date;
        L_result.due_date = this.due_date;
        L_result.officer_name = this.officer_name;
        L_result.officer_code = this.officer_code;
        L_result.name_type = this.name_type;
        L_result.intime_ind = this.intime_ind;
        L_result.customer_address = this.customer_address;
        L_result.request_status = this.request_status;
        L_result.request_details = this.request_details;
        L_result.action_id = this.action_id;
        L_result.action_reqd_name = this.action_reqd_name;
        L_result.facility_name = this.facility_name;
        L_result.facility_address = this.facility_address;
        return L_result;
    }

    /// <summary>
    /// Accepts either an array of positional values or a PBAny that already wraps a
    /// c__request_header. For the array, each element is unwrapped through PBAny and cast to its
    /// field's type, so an element that cannot be cast makes the conversion throw instead of
    /// returning a partial header.
    /// </summary>
    public static explicit operator c__request_header (PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray L_array = (PBUnboundedArray) (PBArray) v;
            var L_result = new c__request_header();
            // Positions start at 1 here, matching the first value ToUnboundedAnyArray adds
            // (srf_name). Position 25 is facility_address, the last value it adds.
            L_result.srf_name = (PBString) (PBAny) L_array[1];
            L_result.customer_name = (PBString) (PBAny) L_array[2];
            L_result.customer_email = (PBString) (PBAny) L_array[3];
            L_result.customer_phone = (PBString) (PBAny) L_array[4];
            L_result.customer_mobile = (PBString) (PBAny) L_array[5];
            L_result.location_address = (PBString) (PBAny) L_array[6];
            // Positions 7, 9, 10, 11 and 22 hold longs, and 13 and 14 hold date-times; every other
            // position is a string. An array built elsewhere must use these types at these slots.
            L_result.ws_status = (PBLong) (PBAny) L_array[7];
            L_result.ws_message = (PBString) (PBAny) L_array[8];
            L_result.name_id = (PBLong) (PBAny) L_array[9];
            L_result.location_id = (PBLong) (PBAny) L_array[10];
            L_result.request_id = (PBLong) (PBAny) L_array[11];
            L_result.completed_ind = (PBString) (PBAny) L_array[12];
            L_result.received_date = (PBDateTime) (PBAny) L_array[13];
            L_result.due_date = (PBDateTime) (PBAny) L_array[14];
            L_result.officer_name = (PBString) (PBAny) L_array[15];
            L_result.officer_code = (PBString) (PBAny) L_array[16];
            L_result.name_type = (PBString) (PBAny) L_array[17];
            L_result.intime_ind = (PBString) (PBAny) L_array[18];
            L_result.customer_address = (PBString) (PBAny) L_array[19];
            L_result.request_status = (PBString) (PBAny) L_array[20];
            L_result.request_details = (PBString) (PBAny) L_array[21];
            L_result.action_id = (PBLong) (PBAny) L_array[22];
            L_result.action_reqd_name = (PBString) (PBAny) L_array[23];
            L_result.facility_name = (PBString) (PBAny) L_array[24];
            L_result.facility_address = (PBString) (PBAny) L_array[25];
            return L_result;
        }
        else
        {
            // Not an array, so the wrapped value is cast directly. This yields null when v holds
            // null and throws InvalidCastException when it holds some other type.
            return (c__request_header) v.Value;
        }
    }
    
    /// <summary>
    /// Flattens the header into a new any-array, wrapping each field in its own PBAny in the fixed
    /// order the explicit conversion reads back. Passing the result to that conversion puts each
    /// slot back into the field it came from.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray L_result = new PBUnboundedAnyArray ();
        L_result.Add (new PBAny (this.srf_name));
        L_result.Add (new PBAny (this.customer_name));
        L_result.Add (new PBAny (this.customer_email));
        L_result.Add (new PBAny (this.customer_phone));
        L_result.Add (new PBAny (this.customer_mobile));
        L_result.Add (new PBAny (this.location_address));
        L_result.Add (new PBAny (this.ws_status));
        L_result.Add (new PBAny (this.ws_message));
        L_result.Add (new PBAny (this.name_id));
        L_result.Add (new PBAny (this.location_id));
        L_result.Add (new PBAny (this.request_id));
        L_result.Add (new PBAny (this.completed_ind));
        L_result.Add (new PBAny (this.received_date));
        L_result.Add (new PBAny (this.due_date));
        L_result.Add (new PBAny (this.officer_name));
        L_result.Add (new PBAny (this.officer_code));
        L_result.Add (new PBAny (this.name_type));
        L_result.Add (new PBAny (this.intime_ind));
        L_result.Add (new PBAny (this.customer_address));
        L_result.Add (new PBAny (this.request_status));
        L_result.Add (new PBAny (this.request_details));
        L_result.Add (new PBAny (this.action_id));
        L_result.Add (new PBAny (this.action_reqd_name));
        L_result.Add (new PBAny (this.facility_name));
        L_result.Add (new PBAny (this.facility_address));
        return L_result;
    }
    /// <summary>
    /// Every field starts at its type's DefaultValue, so a header built with the constructor and
    /// never assigned still holds those defaults.
    /// </summary>
    public Sybase.PowerBuilder.PBString srf_name = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString customer_name  = Sybase.PowerBuilder.PBString.DefaultValue ;
    public Sybase.PowerBuilder.PBString customer_email  = Sybase.PowerBuilder.PBString.DefaultValue ;
    public Sybase.PowerBuilder.PBString customer_phone  = Sybase.PowerBuilder.PBString.DefaultValue ;
    public Sybase.PowerBuilder.PBString customer_mobile  = Sybase.PowerBuilder.PBString.DefaultValue ;
    public Sybase.PowerBuilder.PBString location_address  = Sybase.PowerBuilder.PBString.DefaultValue ;
    public Sybase.PowerBuilder.PBLong ws_status  = Sybase.PowerBuilder.PBLong.DefaultValue ;
    public Sybase.PowerBuilder.PBString ws_message  = Sybase.PowerBuilder.PBString.DefaultValue ;
    public Sybase.PowerBuilder.PBLong name_id  = Sybase.PowerBuilder.PBLong.DefaultValue ;
    public Sybase.PowerBuilder.PBLong location_id  = Sybase.PowerBuilder.PBLong.DefaultValue ;
    /// <summary>
    /// request_id is position 11 in the array form, between location_id and completed_ind.
    /// </summary>
    public Sybase.PowerBuilder.PBLong request_id  = Sybase.PowerBuilder.PBLong.DefaultValue ;
    public Sybase.PowerBuilder.PBString completed_ind  = Sybase.PowerBuilder.PBString.DefaultValue ;
    public Sybase.PowerBuilder.PBDateTime received_date  = Sybase.PowerBuilder.PBDateTime.DefaultValue ;
    public Sybase.PowerBuilder.PBDateTime due_date  = Sybase.PowerBuilder.PBDateTime.DefaultValue ;
    public Sybase.PowerBuilder.PBString officer_name  = Sybase.PowerBuilder.PBString.DefaultValue ;
    public Sybase.PowerBuilder.PBString officer_code  = Sybase.PowerBuilder.PBString.DefaultValue ;
    public Sybase.PowerBuilder.PBString name_type  = Sybase.PowerBuilder.PBString.DefaultValue ;
    public Sybase.PowerBuilder.PBString intime_ind  = Sybase.PowerBuilder.PBString.DefaultValue ;
    public Sybase.PowerBuilder.PBString customer_address  = Sybase.PowerBuilder.PBString.DefaultValue ;
    public Sybase.PowerBuilder.PBString request_status  = Sybase.PowerBuilder.PBString.DefaultValue ;
    public Sybase.PowerBuilder.PBString request_details  = Sybase.PowerBuilder.PBString.DefaultValue ;
    public Sybase.PowerBuilder.PBLong action_id  = Sybase.PowerBuilder.PBLong.DefaultValue ;
    public Sybase.PowerBuilder.PBString action_reqd_name  = Sybase.PowerBuilder.PBString.DefaultValue ;
    public Sybase.PowerBuilder.PBString facility_name  = Sybase.PowerBuilder.PBString.DefaultValue ;
    public Sybase.PowerBuilder.PBString facility_address  = Sybase.PowerBuilder.PBString.DefaultValue ;
    
    /// <summary>
    /// Needs no body, since the field initializers set every field before it runs; the array
    /// conversion relies on that for the header it then fills in.
    /// </summary>
    public c__request_header()
    {
    }
}
