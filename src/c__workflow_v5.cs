/*
 * Holds a workflow record of thirteen fields as a PowerBuilder structure: a numeric status, a
 * message and JSON text, a typed array of c__workflow_details_v5 entries, and service, request,
 * function, priority, response-time and responsible-name strings. The class can be copied with
 * Clone, flattened into an any-array with ToUnboundedAnyArray, and rebuilt from such an array by
 * the explicit PBAny conversion, which reads exactly the positions the flattening writes. Two
 * sequential, byte-packed structs mirror the status and string fields for marshalling, one with
 * ANSI and one with Unicode strings. Both convert implicitly to and from the class, and neither
 * carries the detail array.
 */
using Sybase.PowerBuilder;
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

/// <summary>
/// Registers the class with the PowerBuilder runtime as the structure named workflow_v5.
/// </summary>
[PBGroup("workflow_v5", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__workflow_v5 : PBStructure
{
    public override object Clone()
    {
        // Starts from the base clone cast back to this type, then sets every field from this
        // instance; a field added to the class must also be added here to be set on the copy.
        c__workflow_v5 __temp = (c__workflow_v5) base.Clone();
        __temp.ws_status = this.ws_status;
        __temp.ws_message = this.ws_message;
        // The detail array gets its own Clone call rather than a plain assignment, so the copy
        // does not hold the same array reference as the source.
        __temp.workflow_dets = (PBUnboundedArray) this.workflow_dets.Clone();
        __temp.json_data = this.json_data;
        __temp.service_name = this.service_name;
        __temp.request_name = this.request_name;
        __temp.function_name = this.function_name;
        __temp.service_code = this.service_code;
        __temp.request_code = this.request_code;
        __temp.function_code = this.function_code;
        __temp.priority_name = this.priority_name;
        __temp.response_time = this.response_time;
        __temp.responsible_name = this.responsible_name;
        return __temp;
    }

    public static explicit operator c__workflow_v5(PBAny v)
    {
        // An any-array holding the flattened fields takes this branch; any other value falls
        // through to the direct cast at the end.
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray __item = (PBUnboundedArray)(PBArray)v;
            c__workflow_v5 __temp = new c__workflow_v5();
            // Positions 1 to 13 follow the order in ToUnboundedAnyArray, so ws_status is read from
            // the first slot and workflow_dets from the third. Changing the order in one method
            // without the other would assign values to the wrong fields or fail the casts.
            __temp.ws_status = (PBLong)(PBAny)__item[1];
            __temp.ws_message = (PBString)(PBAny)__item[2];
            __temp.workflow_dets = (PBUnboundedArray)(PBArray)(PBAny)__item[3];
            __temp.json_data = (PBString)(PBAny)__item[4];
            __temp.service_name = (PBString)(PBAny)__item[5];
            __temp.request_name = (PBString)(PBAny)__item[6];
            __temp.function_name = (PBString)(PBAny)__item[7];
            __temp.service_code = (PBString)(PBAny)__item[8];
            __temp.request_code = (PBString)(PBAny)__item[9];
            __temp.function_code = (PBString)(PBAny)__item[10];
            __temp.priority_name = (PBString)(PBAny)__item[11];
            __temp.response_time = (PBString)(PBAny)__item[12];
            __temp.responsible_name = (PBString)(PBAny)__item[13];
            return __temp;
        }
        // A null value passes the cast as null, and a value of any other type makes it throw
        // InvalidCastException.
        return (c__workflow_v5)v.Value;
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        // The order of these Add calls is the layout the PBAny conversion reads back, one slot per
        // field.
        PBUnboundedAnyArray __temp = new PBUnboundedAnyArray();
        __temp.Add(new PBAny(this.ws_status));
        __temp.Add(new PBAny(this.ws_message));
        // The whole detail array is wrapped as a single element, so the result has 13 entries
        // however many details it holds.
        __temp.Add(new PBAny(this.workflow_dets));
        __temp.Add(new PBAny(this.json_data));
        __temp.Add(new PBAny(this.service_name));
        __temp.Add(new PBAny(this.request_name));
        __temp.Add(new PBAny(this.function_name));
        __temp.Add(new PBAny(this.service_code));
        __temp.Add(new PBAny(this.request_code));
        __temp.Add(new PBAny(this.function_code));
        __temp.Add(new PBAny(this.priority_name));
        __temp.Add(new PBAny(this.response_time));
        __temp.Add(new PBAny(this.responsible_name));
        return __temp;
    }

    public PBLong ws_status = PBLong.DefaultValue;
    public PBString ws_message = PBString.DefaultValue;
    /// <summary>
    /// Records c__workflow_details_v5 as the element type for the runtime. The initializer gives
    /// each instance a new, empty array of that type.
    /// </summary>
    [PBArray(typeof(c__workflow_details_v5))]
    public PBUnboundedArray workflow_dets = new PBUnboundedArray(typeof(c__workflow_details_v5));
    public PBString json_data = PBString.DefaultValue;
    public PBString service_name = PBString.DefaultValue;
    public PBString request_name = PBString.DefaultValue;
    public PBString function_name = PBString.DefaultValue;
    public PBString service_code = PBString.DefaultValue;
    public PBString request_code = PBString.DefaultValue;
    public PBString function_code = PBString.DefaultValue;
    public PBString priority_name = PBString.DefaultValue;
    public PBString response_time = PBString.DefaultValue;
    public PBString responsible_name = PBString.DefaultValue;
}

/// <summary>
/// Sequential layout with Pack=1 fixes field order and leaves no padding between fields. With no
/// CharSet given, strings marshal as ANSI. The detail array has no field here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__workflow_v5_ansi
{
    public Int32 ws_status;
    public string ws_message;
    public string json_data;
    public string service_name;
    public string request_name;
    public string function_name;
    public string service_code;
    public string request_code;
    public string function_code;
    public string priority_name;
    public string response_time;
    public string responsible_name;

    /// <summary>
    /// Casts PBLong to Int32 and each PBString to string. workflow_dets is not read, so it is lost
    /// in this conversion.
    /// </summary>
    public static implicit operator c__workflow_v5_ansi(c__workflow_v5 other)
    {
        return new c__workflow_v5_ansi() {
            ws_status = (Int32)other.ws_status,
            ws_message = (string)other.ws_message,
            json_data = (string)other.json_data,
            service_name = (string)other.service_name,
            request_name = (string)other.request_name,
            function_name = (string)other.function_name,
            service_code = (string)other.service_code,
            request_code = (string)other.request_code,
            function_code = (string)other.function_code,
            priority_name = (string)other.priority_name,
            response_time = (string)other.response_time,
            responsible_name = (string)other.responsible_name,
        };
    }

    /// <summary>
    /// Each field is set through the implicit conversions from int and string. workflow_dets keeps
    /// the empty array from its initializer, so a round trip through this struct returns no
    /// details.
    /// </summary>
    public static implicit operator c__workflow_v5(c__workflow_v5_ansi other)
    {    	
        c__workflow_v5 __temp = new c__workflow_v5();
        __temp.ws_status = other.ws_status;
        __temp.ws_message = other.ws_message;
        __temp.json_data = other.json_data;
        __temp.service_name = other.service_name;
        __temp.request_name = other.request_name;
        __temp.function_name = other.function_name;
        __temp.service_code = other.service_code;
        __temp.request_code = other.request_code;
        __temp.function_code = other.function_code;
        __temp.priority_name = other.priority_name;
        __temp.response_time = other.response_time;
        __temp.responsible_name = other.responsible_name;
        return __temp;
    }
}

/// <summary>
/// Has the same layout as the ANSI struct, but CharSet.Unicode marshals the strings as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__workflow_v5_unicode
{
    public Int32 ws_status;
    public string ws_message;
    public string json_data;
    public string service_name;
    public string request_name;
    public string function_name;
    public string service_code;
    public string request_code;
    public string function_code;
    public string priority_name;
    public string response_time;
    public string responsible_name;

    /// <summary>
    /// Maps the same fields as the ANSI conversion and likewise leaves out the detail array.
    /// </summary>
    public static implicit operator c__workflow_v5_unicode(c__workflow_v5 other)
    {
        return new c__workflow_v5_unicode() {
            ws_status = (Int32)other.ws_status,
            ws_message = (string)other.ws_message,
            json_data = (string)other.json_data,
            service_name = (string)other.service_name,
            request_name = (string)other.request_name,
            function_name = (string)other.function_name,
            service_code = (string)other.service_code,
            request_code = (string)other.request_code,
            function_code = (string)other.function_code,
            priority_name = (string)other.priority_name,
            response_time = (string)other.response_time,
            responsible_name = (string)other.responsible_name,
        };
    }

    /// <summary>
    /// As with the ANSI struct, the rebuilt instance has an empty workflow_dets.
    /// </summary>
    public static implicit operator c__workflow_v5(c__workflow_v5_unicode other)
    {    	
        c__workflow_v5 __temp = new c__workflow_v5();
        __temp.ws_status = other.ws_status;
        __temp.ws_message = other.ws_message;
        __temp.json_data = other.json_data;
        __temp.service_name = other.service_name;
        __temp.request_name = other.request_name;
        __temp.function_name = other.function_name;
        __temp.service_code = other.service_code;
        __temp.request_code = other.request_code;
        __temp.function_code = other.function_code;
        __temp.priority_name = other.priority_name;
        __temp.response_time = other.response_time;
        __temp.responsible_name = other.responsible_name;
        return __temp;
    }
}
