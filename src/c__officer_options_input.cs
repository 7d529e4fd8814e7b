/*
 * Holds fifteen officer option values (strings, two date-times and two long filter codes) as a
 * PowerBuilder structure, with ansi and unicode structs that mirror the same fields as plain .NET
 * types. Implicit operators copy every field one by one between the class and each struct, in both
 * directions. The explicit operator from PBAny and ToUnboundedAnyArray form a pair: one unpacks
 * and the other packs the class as a 1-based list whose slot order is the field order. Adding,
 * removing or moving a field means changing both methods and all four struct operators together,
 * or the slots and fields fall out of step.
 */
using System;
using System.Data.Common;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// No CharSet is given, so the strings marshal as ANSI, the attribute's default. Pack = 1 lays the
/// fields out with no padding, so the order below is the marshalled layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__officer_options_input_ansi {
    public string available_ind;
    
    public DateTime unavailable_from;
    
    public DateTime unavailable_to;
    
    public string alternate_officer;
    
    public string new_role_code;
    
    public string new_password;
    
    public string new_start_screen;
    
    public string new_colour_theme;
    
    /// <summary>
    /// Both filter codes cross as int, which, like PBLong, is 32 bits wide, so no range is lost in
    /// either direction.
    /// </summary>
    public int new_def_req_filter;
    
    public int new_def_act_filter;
    
    public string req_det_bef_sum;
    
    public string set_role_as_default;
    
    public string tablet_view;
    
    public string session_timeout;
    
    public string rpt_list_min_row;

    /// <summary>
    /// ret is a local struct, so C# requires every field to be assigned before the return; a field
    /// added to the struct without a matching line here will not compile.
    /// </summary>
    public static implicit operator c__officer_options_input_ansi (c__officer_options_input other) {
        c__officer_options_input_ansi ret;
        ret.available_ind = (string)other.available_ind;
        ret.unavailable_from = (DateTime)other.unavailable_from;
        ret.unavailable_to = (DateTime)other.unavailable_to;
        ret.alternate_officer = (string)other.alternate_officer;
        ret.new_role_code = (string)other.new_role_code;
        ret.new_password = (string)other.new_password;
        ret.new_start_screen = (string)other.new_start_screen;
        ret.new_colour_theme = (string)other.new_colour_theme;
        ret.new_def_req_filter = (int)other.new_def_req_filter;
        ret.new_def_act_filter = (int)other.new_def_act_filter;
        ret.req_det_bef_sum = (string)other.req_det_bef_sum;
        ret.set_role_as_default = (string)other.set_role_as_default;
        ret.tablet_view = (string)other.tablet_view;
        ret.session_timeout = (string)other.session_timeout;
        ret.rpt_list_min_row = (string)other.rpt_list_min_row;
        return ret;
    }

    /// <summary>
    /// Builds a new class instance on each call and wraps each .NET value back into its
    /// PowerBuilder type, in the same field order as the struct.
    /// </summary>
    public static implicit operator c__officer_options_input (c__officer_options_input_ansi other) {
        c__officer_options_input ret = new c__officer_options_input();
        ret.available_ind = (Sybase.PowerBuilder.PBString)other.available_ind;
        ret.unavailable_from = (Sybase.PowerBuilder.PBDateTime)other.unavailable_from;
        ret.unavailable_to = (Sybase.PowerBuilder.PBDateTime)other.unavailable_to;
        ret.alternate_officer = (Sybase.PowerBuilder.PBString)other.alternate_officer;
        ret.new_role_code = (Sybase.PowerBuilder.PBString)other.new_role_code;
        ret.new_password = (Sybase.PowerBuilder.PBString)other.new_password;
        ret.new_start_screen = (Sybase.PowerBuilder.PBString)other.new_start_screen;
        ret.new_colour_theme = (Sybase.PowerBuilder.PBString)other.new_colour_theme;
        ret.new_def_req_filter = (Sybase.PowerBuilder.PBLong)other.new_def_req_filter;
        ret.new_def_act_filter = (Sybase.PowerBuilder.PBLong)other.new_def_act_filter;
        ret.req_det_bef_sum = (Sybase.PowerBuilder.PBString)other.req_det_bef_sum;
        ret.set_role_as_default = (Sybase.PowerBuilder.PBString)other.set_role_as_default;
        ret.tablet_view = (Sybase.PowerBuilder.PBString)other.tablet_view;
        ret.session_timeout = (Sybase.PowerBuilder.PBString)other.session_timeout;
        ret.rpt_list_min_row = (Sybase.PowerBuilder.PBString)other.rpt_list_min_row;
        return ret;
    }
}

/// <summary>
/// This differs from the ansi struct only in CharSet.Unicode, which marshals the strings as UTF-16.
/// Both structs must list the same fields in the same order so that either can stand in for the
/// class.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__officer_options_input_unicode {
    public string available_ind;
    
    public DateTime unavailable_from;
    
    public DateTime unavailable_to;
    
    public string alternate_officer;
    
    public string new_role_code;
    
    public string new_password;
    
    public string new_start_screen;
    
    public string new_colour_theme;
    
    public int new_def_req_filter;
    
    public int new_def_act_filter;
    
    public string req_det_bef_sum;
    
    public string set_role_as_default;
    
    public string tablet_view;
    
    public string session_timeout;
    
    public string rpt_list_min_row;

    /// <summary>
    /// Works like the ansi conversion: each PowerBuilder field is cast to its .NET type, and every
    /// struct field must be assigned before the return.
    /// </summary>
    public static implicit operator c__officer_options_input_unicode (c__officer_options_input other) {
        c__officer_options_input_unicode ret;
        ret.available_ind = (string)other.available_ind;
        ret.unavailable_from = (DateTime)other.unavailable_from;
        ret.unavailable_to = (DateTime)other.unavailable_to;
        ret.alternate_officer = (string)other.alternate_officer;
        ret.new_role_code = (string)other.new_role_code;
        ret.new_password = (string)other.new_password;
        ret.new_start_screen = (string)other.new_start_screen;
        ret.new_colour_theme = (string)other.new_colour_theme;
        ret.new_def_req_filter = (int)other.new_def_req_filter;
        ret.new_def_act_filter = (int)other.new_def_act_filter;
        ret.req_det_bef_sum = (string)other.req_det_bef_sum;
        ret.set_role_as_default = (string)other.set_role_as_default;
        ret.tablet_view = (string)other.tablet_view;
        ret.session_timeout = (string)other.session_timeout;
        ret.rpt_list_min_row = (string)other.rpt_list_min_row;
        return ret;
    }

    public static implicit operator c__officer_options_input (c__officer_options_input_unicode other) {
        c__officer_options_input ret = new c__officer_options_input();
        ret.available_ind = (Sybase.PowerBuilder.PBString)other.available_ind;
        ret.unavailable_from = (Sybase.PowerBuilder.PBDateTime)other.unavailable_from;
        ret.unavailable_to = (Sybase.PowerBuilder.PBDateTime)other.unavailable_to;
        ret.alternate_officer = (Sybase.PowerBuilder.PBString)other.alternate_officer;
        ret.new_role_code = (Sybase.PowerBuilder.PBString)other.new_role_code;
        ret.new_password = (Sybase.PowerBuilder.PBString)other.new_password;
        ret.new_start_screen = (Sybase.PowerBuilder.PBString)other.new_start_screen;
        ret.new_colour_theme = (Sybase.PowerBuilder.PBString)other.new_colour_theme;
        ret.new_def_req_filter = (Sybase.PowerBuilder.PBLong)other.new_def_req_filter;
        ret.new_def_act_filter = (Sybase.PowerBuilder.PBLong)other.new_def_act_filter;
        ret.req_det_bef_sum = (Sybase.PowerBuilder.PBString)other.req_det_bef_sum;
        ret.set_role_as_default = (Sybase.PowerBuilder.PBString)other.set_role_as_default;
        ret.tablet_view = (Sybase.PowerBuilder.PBString)other.tablet_view;
        ret.session_timeout = (Sybase.PowerBuilder.PBString)other.session_timeout;
        ret.rpt_list_min_row = (Sybase.PowerBuilder.PBString)other.rpt_list_min_row;
        return ret;
    }
}

/// <summary>
/// The group attribute registers this class under the structure name officer_options_input. Each
/// field holds its type's DefaultValue until assigned, so a list that sets only some slots cannot
/// arise here, because the explicit operator assigns all fifteen.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("officer_options_input", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__officer_options_input : Sybase.PowerBuilder.PBStructure {
    public Sybase.PowerBuilder.PBString available_ind = Sybase.PowerBuilder.PBString.DefaultValue;
    
    public Sybase.PowerBuilder.PBDateTime unavailable_from = Sybase.PowerBuilder.PBDateTime.DefaultValue;
    
    public Sybase.PowerBuilder.PBDateTime unavailable_to = Sybase.PowerBuilder.PBDateTime.DefaultValue;
    
    public Sybase.PowerBuilder.PBString alternate_officer = Sybase.PowerBuilder.PBString.DefaultValue;
    
    public Sybase.PowerBuilder.PBString new_role_code = Sybase.PowerBuilder.PBString.DefaultValue;
    
    public Sybase.PowerBuilder.PBString new_password = Sybase.PowerBuilder.PBString.DefaultValue;
    
    public Sybase.PowerBuilder.PBString new_start_screen = Sybase.PowerBuilder.PBString.DefaultValue;
    
    public Sybase.PowerBuilder.PBString new_colour_theme = Sybase.PowerBuilder.PBString.DefaultValue;
    
    public Sybase.PowerBuilder.PBLong new_def_req_filter = Sybase.PowerBuilder.PBLong.DefaultValue;
    
    public Sybase.PowerBuilder.PBLong new_def_act_filter = Sybase.PowerBuilder.PBLong.DefaultValue;
    
    public Sybase.PowerBuilder.PBString req_det_bef_sum = Sybase.PowerBuilder.PBString.DefaultValue;
    
    public Sybase.PowerBuilder.PBString set_role_as_default = Sybase.PowerBuilder.PBString.DefaultValue;
    
    public Sybase.PowerBuilder.PBString tablet_view = Sybase.PowerBuilder.PBString.DefaultValue;
    
    public Sybase.PowerBuilder.PBString session_timeout = Sybase.PowerBuilder.PBString.DefaultValue;
    
    public Sybase.PowerBuilder.PBString rpt_list_min_row = Sybase.PowerBuilder.PBString.DefaultValue;

    /// <summary>
    /// Starts from base.Clone() for the PBStructure state, then reassigns every field from this
    /// instance. All fifteen fields are single PowerBuilder values, so unlike the request summary
    /// structure no array needs its own Clone call.
    /// </summary>
    public override object Clone() {
        c__officer_options_input __pbvalue = (c__officer_options_input)base.Clone();
        __pbvalue.available_ind = this.available_ind;
        __pbvalue.unavailable_from = this.unavailable_from;
        __pbvalue.unavailable_to = this.unavailable_to;
        __pbvalue.alternate_officer = this.alternate_officer;
        __pbvalue.new_role_code = this.new_role_code;
        __pbvalue.new_password = this.new_password;
        __pbvalue.new_start_screen = this.new_start_screen;
        __pbvalue.new_colour_theme = this.new_colour_theme;
        __pbvalue.new_def_req_filter = this.new_def_req_filter;
        __pbvalue.new_def_act_filter = this.new_def_act_filter;
        __pbvalue.req_det_bef_sum = this.req_det_bef_sum;
        __pbvalue.set_role_as_default = this.set_role_as_default;
        __pbvalue.tablet_view = this.tablet_view;
        __pbvalue.session_timeout = this.session_timeout;
        __pbvalue.rpt_list_min_row = this.rpt_list_min_row;
        return __pbvalue;
    }

    /// <summary>
    /// Accepts either a 1-based list of fifteen values in the order ToUnboundedAnyArray writes
    /// them, or a value that already holds this structure.
    /// </summary>
    public static explicit operator c__officer_options_input (PBAny v) {
        if ((v.Value is PBUnboundedArray)) {
            PBUnboundedArray __pbanyarray = (PBUnboundedArray)(PBArray)v;
            c__officer_options_input result = new c__officer_options_input();
            // Each slot index is the field's position in ToUnboundedAnyArray. For example,
            // new_def_req_filter is read from slot 9 and new_def_act_filter from slot 10, matching
            // the ninth and tenth Add calls.
            result.available_ind = (Sybase.PowerBuilder.PBString)(PBAny)((PBArray)__pbanyarray)[1];
            // Slots 2 and 3 are cast straight to PBDateTime with no parsing, so the list must
            // already carry date-time values there.
            result.unavailable_from = (Sybase.PowerBuilder.PBDateTime)(PBAny)((PBArray)__pbanyarray)[2];
            result.unavailable_to = (Sybase.PowerBuilder.PBDateTime)(PBAny)((PBArray)__pbanyarray)[3];
            result.alternate_officer = (Sybase.PowerBuilder.PBString)(PBAny)((PBArray)__pbanyarray)[4];
            result.new_role_code = (Sybase.PowerBuilder.PBString)(PBAny)((PBArray)__pbanyarray)[5];
            result.new_password = (Sybase.PowerBuilder.PBString)(PBAny)((PBArray)__pbanyarray)[6];
            result.new_start_screen = (Sybase.PowerBuilder.PBString)(PBAny)((PBArray)__pbanyarray)[7];
            result.new_colour_theme = (Sybase.PowerBuilder.PBString)(PBAny)((PBArray)__pbanyarray)[8];
            // Slots 9 and 10 must hold long values; a string holding digits is not converted by
            // this cast.
            result.new_def_req_filter = (Sybase.PowerBuilder.PBLong)(PBAny)((PBArray)__pbanyarray)[9];
            result.new_def_act_filter = (Sybase.PowerBuilder.PBLong)(PBAny)((PBArray)__pbanyarray)[10];
            result.req_det_bef_sum = (Sybase.PowerBuilder.PBString)(PBAny)((PBArray)__pbanyarray)[11];
            result.set_role_as_default = (Sybase.PowerBuilder.PBString)(PBAny)((PBArray)__pbanyarray)[12];
            result.tablet_view = (Sybase.PowerBuilder.PBString)(PBAny)((PBArray)__pbanyarray)[13];
            // session_timeout and rpt_list_min_row, in slots 14 and 15, are read as strings and
            // stay strings in this structure.
            result.session_timeout = (Sybase.PowerBuilder.PBString)(PBAny)((PBArray)__pbanyarray)[14];
            result.rpt_list_min_row = (Sybase.PowerBuilder.PBString)(PBAny)((PBArray)__pbanyarray)[15];
            return result;
        } else {
            // Only the list branch builds a new instance. Here the held value is cast to the
            // class, so it must already be an officer_options_input.
            return (c__officer_options_input)(v.Value);
        }
    }

    /// <summary>
    /// Wraps each field in its own PBAny in the slot order the explicit operator reads, from
    /// available_ind in slot 1 to rpt_list_min_row in slot 15.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray __pbanyarray = new PBUnboundedAnyArray();
        __pbanyarray.Add(new PBAny(this.available_ind));
        __pbanyarray.Add(new PBAny(this.unavailable_from));
        __pbanyarray.Add(new PBAny(this.unavailable_to));
        __pbanyarray.Add(new PBAny(this.alternate_officer));
        __pbanyarray.Add(new PBAny(this.new_role_code));
        __pbanyarray.Add(new PBAny(this.new_password));
        __pbanyarray.Add(new PBAny(this.new_start_screen));
        __pbanyarray.Add(new PBAny(this.new_colour_theme));
        __pbanyarray.Add(new PBAny(this.new_def_req_filter));
        __pbanyarray.Add(new PBAny(this.new_def_act_filter));
        __pbanyarray.Add(new PBAny(this.req_det_bef_sum));
        __pbanyarray.Add(new PBAny(this.set_role_as_default));
        __pbanyarray.Add(new PBAny(this.tablet_view));
        __pbanyarray.Add(new PBAny(this.session_timeout));
        __pbanyarray.Add(new PBAny(this.rpt_list_min_row));
        return __pbanyarray;
    }

    public c__officer_options_input () {}
}
