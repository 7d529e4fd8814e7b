/*
 * Defines two PowerBuilder structure types, each as a PBStructure class paired with two
 * sequential, one-byte-packed value structs that differ only in character set (ANSI or Unicode).
 * The class converts to and from a positional unbounded any-array. ToUnboundedAnyArray appends the
 * fields in declaration order, and the explicit PBAny operator reads them back by 1-based index,
 * so the two must list the fields in the same order. Clone copies each field and clones the array
 * fields so that the copy holds its own arrays. The ANSI and Unicode structs carry only the scalar
 * fields, so array contents never pass through them.
 */
using System;
using Sybase.PowerBuilder;

/// <summary>
/// Two-field structure holding a help text and a document name. It is registered under the group
/// name and library given in the attribute.
/// </summary>
[PBGroupAttribute("st_rs_help_ret", PBGroupType.Structure, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__st_rs_help_ret : PBStructure
{
    /// <summary>
    /// Starts from base.Clone() so that state kept by PBStructure is copied. It then copies both
    /// string fields into the new instance.
    /// </summary>
    public override System.Object Clone()
    {
        c__st_rs_help_ret obj = (c__st_rs_help_ret)base.Clone();
        obj.s_help_text = this.s_help_text;
        obj.s_doc_name = this.s_doc_name;
        return obj;
    }

    /// <summary>
    /// Accepts either an unbounded array, as produced by ToUnboundedAnyArray, or a PBAny already
    /// holding this structure. For the array form, index 1 becomes s_help_text and index 2 becomes
    /// s_doc_name. PowerBuilder arrays are 1-based, so index 0 is never read. A longer array has
    /// its extra elements ignored.
    /// </summary>
    public static explicit operator c__st_rs_help_ret(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
            c__st_rs_help_ret structure = new c__st_rs_help_ret();
            structure.s_help_text = (PBString)(PBAny)array[1];
            structure.s_doc_name = (PBString)(PBAny)array[2];
            return structure;
        }
        // Not an array, so the held value is expected to already be this structure and is cast
        // directly.
        return (c__st_rs_help_ret)v.Value;
    }

    /// <summary>
    /// Element order here must match the indexes read in the explicit PBAny operator: help text
    /// first, document name second.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray array = new PBUnboundedAnyArray();
        array.Add(new PBAny(this.s_help_text));
        array.Add(new PBAny(this.s_doc_name));
        return array;
    }

    public PBString s_help_text = PBString.DefaultValue;
    public PBString s_doc_name = PBString.DefaultValue;
}

/// <summary>
/// Flat copy of the help structure for native calls, with its string fields marshalled under the
/// ANSI character set. Pack = 1 places fields with no alignment padding.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__st_rs_help_ret_ansi
{
    /// <summary>
    /// Converts each PBString to a CLR string field by field. This runs implicitly wherever the
    /// class is passed where this struct is expected.
    /// </summary>
    public static implicit operator c__st_rs_help_ret_ansi(c__st_rs_help_ret other)
    {
        return new c__st_rs_help_ret_ansi
        {
                s_help_text = (String)other.s_help_text, 
                s_doc_name = (String)other.s_doc_name};
    }

    /// <summary>
    /// Builds a new class instance rather than filling an existing one, so any state the class
    /// holds beyond these two fields starts from its defaults.
    /// </summary>
    public static implicit operator c__st_rs_help_ret(c__st_rs_help_ret_ansi other)
    {
        c__st_rs_help_ret result = new c__st_rs_help_ret();
        result.s_help_text = (PBString)other.s_help_text;
        result.s_doc_name = (PBString)other.s_doc_name;
        return result;
    }

    public string s_help_text;
    public string s_doc_name;
}


/// <summary>
/// Same layout and conversions as the ANSI struct, but its string fields are marshalled as Unicode.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__st_rs_help_ret_unicode
{
    public static implicit operator c__st_rs_help_ret_unicode(c__st_rs_help_ret other)
    {
        return new c__st_rs_help_ret_unicode
        {
                s_help_text = (String)other.s_help_text, 
                s_doc_name = (String)other.s_doc_name};
    }

    public static implicit operator c__st_rs_help_ret(c__st_rs_help_ret_unicode other)
    {
        c__st_rs_help_ret result = new c__st_rs_help_ret();
        result.s_help_text = (PBString)other.s_help_text;
        result.s_doc_name = (PBString)other.s_doc_name;
        return result;
    }

    public string s_help_text;
    public string s_doc_name;
}


/// <summary>
/// Thirty-two-field structure mixing strings, decimals, longs and unbounded decimal and string
/// arrays. Positions 1 to 32 in the any-array form follow the field declaration order below.
/// </summary>
[PBGroupAttribute("st_rs_kbase_det", PBGroupType.Structure, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__st_rs_kbase_det : PBStructure
{
    /// <summary>
    /// Scalar fields are assigned directly. Each of the thirteen array fields is cloned instead, so
    /// changing an array on the copy does not change the original.
    /// </summary>
    public override System.Object Clone()
    {
        c__st_rs_kbase_det obj = (c__st_rs_kbase_det)base.Clone();
        obj.s_operation = this.s_operation;
        obj.s_mode = this.s_mode;
        obj.s_picked_step = this.s_picked_step;
        obj.s_array_cnt = this.s_array_cnt;
        // s_selected_steps and s_called_from are decimal arrays. A field that is null at this
        // point would throw here, although the field initializers never leave one null.
        obj.s_selected_steps = (PBUnboundedDecimalArray)this.s_selected_steps.Clone();
        obj.s_called_from = (PBUnboundedDecimalArray)this.s_called_from.Clone();
        obj.s_head_txt = this.s_head_txt;
        obj.s_cur_name = this.s_cur_name;
        obj.s_top_txt = this.s_top_txt;
        obj.s_bottom_txt = this.s_bottom_txt;
        obj.s_back_ind = this.s_back_ind;
        obj.s_next_ind = this.s_next_ind;
        obj.s_cur_scode = this.s_cur_scode;
        obj.s_cur_rcode = this.s_cur_rcode;
        obj.s_cur_fcode = this.s_cur_fcode;
        obj.s_cur_url = this.s_cur_url;
        obj.s_cur_doc = this.s_cur_doc;
        // From here, s_opt_step is the only decimal array. The remaining cloned arrays are string
        // arrays.
        obj.s_opt_step = (PBUnboundedDecimalArray)this.s_opt_step.Clone();
        obj.s_opt_txt = (PBUnboundedStringArray)this.s_opt_txt.Clone();
        obj.s_opt_url = (PBUnboundedStringArray)this.s_opt_url.Clone();
        obj.s_opt_doc = (PBUnboundedStringArray)this.s_opt_doc.Clone();
        obj.s_s_code = (PBUnboundedStringArray)this.s_s_code.Clone();
        obj.s_r_code = (PBUnboundedStringArray)this.s_r_code.Clone();
        obj.s_f_code = (PBUnboundedStringArray)this.s_f_code.Clone();
        obj.s_cur_step = this.s_cur_step;
        obj.ws_message = this.ws_message;
        obj.ws_status = this.ws_status;
        obj.s_s_name = (PBUnboundedStringArray)this.s_s_name.Clone();
        obj.s_r_name = (PBUnboundedStringArray)this.s_r_name.Clone();
        obj.s_f_name = (PBUnboundedStringArray)this.s_f_name.Clone();
        obj.s_opt_next_ind = (PBUnboundedStringArray)this.s_opt_next_ind.Clone();
        obj.s_prev_step = this.s_prev_step;
        return obj;
    }

    /// <summary>
    /// Maps any-array positions to fields by fixed index, so inserting a field means renumbering
    /// every later index here and keeping ToUnboundedAnyArray in step. For example, a 32-element
    /// array built from an instance puts s_cur_step at index 25 and reads it back as a PBLong.
    /// </summary>
    public static explicit operator c__st_rs_kbase_det(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
            c__st_rs_kbase_det structure = new c__st_rs_kbase_det();
            structure.s_operation = (PBString)(PBAny)array[1];
            structure.s_mode = (PBString)(PBAny)array[2];
            structure.s_picked_step = (PBDecimal)(PBAny)array[3];
            structure.s_array_cnt = (PBDecimal)(PBAny)array[4];
            structure.s_selected_steps = (PBUnboundedDecimalArray)(PBAny)array[5];
            structure.s_called_from = (PBUnboundedDecimalArray)(PBAny)array[6];
            structure.s_head_txt = (PBString)(PBAny)array[7];
            structure.s_cur_name = (PBString)(PBAny)array[8];
            structure.s_top_txt = (PBString)(PBAny)array[9];
            structure.s_bottom_txt = (PBString)(PBAny)array[10];
            structure.s_back_ind = (PBString)(PBAny)array[11];
            structure.s_next_ind = (PBString)(PBAny)array[12];
            structure.s_cur_scode = (PBString)(PBAny)array[13];
            structure.s_cur_rcode = (PBString)(PBAny)array[14];
            structure.s_cur_fcode = (PBString)(PBAny)array[15];
            structure.s_cur_url = (PBString)(PBAny)array[16];
            structure.s_cur_doc = (PBString)(PBAny)array[17];
            structure.s_opt_step = (PBUnboundedDecimalArray)(PBAny)array[18];
            structure.s_opt_txt = (PBUnboundedStringArray)(PBAny)array[19];
            structure.s_opt_url = (PBUnboundedStringArray)(PBAny)array[20];
            structure.s_opt_doc = (PBUnboundedStringArray)(PBAny)array[21];
            structure.s_s_code = (PBUnboundedStringArray)(PBAny)array[22];
            structure.s_r_code = (PBUnboundedStringArray)(PBAny)array[23];
            structure.s_f_code = (PBUnboundedStringArray)(PBAny)array[24];
            // Positions 25, 27 and 32 are the only PBLong values. Every other scalar position is a
            // PBString, apart from the PBDecimal values at 3 and 4.
            structure.s_cur_step = (PBLong)(PBAny)array[25];
            structure.ws_message = (PBString)(PBAny)array[26];
            structure.ws_status = (PBLong)(PBAny)array[27];
            structure.s_s_name = (PBUnboundedStringArray)(PBAny)array[28];
            structure.s_r_name = (PBUnboundedStringArray)(PBAny)array[29];
            structure.s_f_name = (PBUnboundedStringArray)(PBAny)array[30];
            structure.s_opt_next_ind = (PBUnboundedStringArray)(PBAny)array[31];
            structure.s_prev_step = (PBLong)(PBAny)array[32];
            return structure;
        }
        // Any held value other than an unbounded array falls through to a direct cast to this
        // structure.
        return (c__st_rs_kbase_det)v.Value;
    }

    /// <summary>
    /// Append order defines the positions (1 to 32) that the explicit PBAny operator reads.
    /// Reordering these calls silently moves values between fields on the way back.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray array = new PBUnboundedAnyArray();
        array.Add(new PBAny(this.s_operation));
        array.Add(new PBAny(this.s_mode));
        array.Add(new PBAny(this.s_picked_step));
        array.Add(new PBAny(this.s_array_cnt));
        array.Add(new PBAny(this.s_selected_steps));
        array.Add(new PBAny(this.s_called_from));
        array.Add(new PBAny(this.s_head_txt));
        array.Add(new PBAny(this.s_cur_name));
        array.Add(new PBAny(this.s_top_txt));
        array.Add(new PBAny(this.s_bottom_txt));
        array.Add(new PBAny(this.s_back_ind));
        array.Add(new PBAny(this.s_next_ind));
        array.Add(new PBAny(this.s_cur_scode));
        array.Add(new PBAny(this.s_cur_rcode));
        array.Add(new PBAny(this.s_cur_fcode));
        array.Add(new PBAny(this.s_cur_url));
        array.Add(new PBAny(this.s_cur_doc));
        array.Add(new PBAny(this.s_opt_step));
        array.Add(new PBAny(this.s_opt_txt));
        array.Add(new PBAny(this.s_opt_url));
        array.Add(new PBAny(this.s_opt_doc));
        array.Add(new PBAny(this.s_s_code));
        array.Add(new PBAny(this.s_r_code));
        array.Add(new PBAny(this.s_f_code));
        array.Add(new PBAny(this.s_cur_step));
        array.Add(new PBAny(this.ws_message));
        array.Add(new PBAny(this.ws_status));
        array.Add(new PBAny(this.s_s_name));
        array.Add(new PBAny(this.s_r_name));
        array.Add(new PBAny(this.s_f_name));
        array.Add(new PBAny(this.s_opt_next_ind));
        array.Add(new PBAny(this.s_prev_step));
        return array;
    }

    public PBString s_operation = PBString.DefaultValue;
    public PBString s_mode = PBString.DefaultValue;
    /// <summary>
    /// The two decimal scalars start at an explicit zero rather than a DefaultValue.
    /// </summary>
    public PBDecimal s_picked_step = new PBDecimal(((decimal)0));
    public PBDecimal s_array_cnt = new PBDecimal(((decimal)0));
    /// <summary>
    /// PBArrayAttribute records the element type of each unbounded array field. Every array starts
    /// empty rather than null.
    /// </summary>
    [PBArrayAttribute(typeof(PBDecimal))]
    public PBUnboundedDecimalArray s_selected_steps = new PBUnboundedDecimalArray();
    [PBArrayAttribute(typeof(PBDecimal))]
    public PBUnboundedDecimalArray s_called_from = new PBUnboundedDecimalArray();
    public PBString s_head_txt = PBString.DefaultValue;
    public PBString s_cur_name = PBString.DefaultValue;
    public PBString s_top_txt = PBString.DefaultValue;
    public PBString s_bottom_txt = PBString.DefaultValue;
    public PBString s_back_ind = PBString.DefaultValue;
    public PBString s_next_ind = PBString.DefaultValue;
    public PBString s_cur_scode = PBString.DefaultValue;
    public PBString s_cur_rcode = PBString.DefaultValue;
    public PBString s_cur_fcode = PBString.DefaultValue;
    public PBString s_cur_url = PBString.DefaultValue;
    public PBString s_cur_doc = PBString.DefaultValue;
    [PBArrayAttribute(typeof(PBDecimal))]
    public PBUnboundedDecimalArray s_opt_step = new PBUnboundedDecimalArray();
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray s_opt_txt = new PBUnboundedStringArray();
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray s_opt_url = new PBUnboundedStringArray();
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray s_opt_doc = new PBUnboundedStringArray();
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray s_s_code = new PBUnboundedStringArray();
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray s_r_code = new PBUnboundedStringArray();
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray s_f_code = new PBUnboundedStringArray();
    /// <summary>
    /// s_cur_step, ws_status and s_prev_step are PBLong, and the flat structs convert them to
    /// 32-bit int.
    /// </summary>
    public PBLong s_cur_step = PBLong.DefaultValue;
    public PBString ws_message = PBString.DefaultValue;
    public PBLong ws_status = PBLong.DefaultValue;
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray s_s_name = new PBUnboundedStringArray();
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray s_r_name = new PBUnboundedStringArray();
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray s_f_name = new PBUnboundedStringArray();
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray s_opt_next_ind = new PBUnboundedStringArray();
    public PBLong s_prev_step = PBLong.DefaultValue;
}

/// <summary>
/// Flat ANSI copy holding only the nineteen scalar fields. None of the thirteen array fields has a
/// counterpart here.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__st_rs_kbase_det_ansi
{
    /// <summary>
    /// Copies only the scalar fields. Decimals go through a decimal conversion and longs through an
    /// int conversion. Array fields of the source are dropped, so a native call sees none of the
    /// option, code or name lists.
    /// </summary>
    public static implicit operator c__st_rs_kbase_det_ansi(c__st_rs_kbase_det other)
    {
        return new c__st_rs_kbase_det_ansi
        {
                s_operation = (String)other.s_operation, 
                s_mode = (String)other.s_mode, 
                s_picked_step = (decimal)other.s_picked_step, 
                s_array_cnt = (decimal)other.s_array_cnt, 
                s_head_txt = (String)other.s_head_txt, 
                s_cur_name = (String)other.s_cur_name, 
                s_top_txt = (String)other.s_top_txt, 
                s_bottom_txt = (String)other.s_bottom_txt, 
                s_back_ind = (String)other.s_back_ind, 
                s_next_ind = (String)other.s_next_ind, 
                s_cur_scode = (String)other.s_cur_scode, 
                s_cur_rcode = (String)other.s_cur_rcode, 
                s_cur_fcode = (String)other.s_cur_fcode, 
                s_cur_url = (String)other.s_cur_url, 
                s_cur_doc = (String)other.s_cur_doc, 
                s_cur_step = (int)other.s_cur_step, 
                ws_message = (String)other.ws_message, 
                ws_status = (int)other.ws_status, 
                s_prev_step = (int)other.s_prev_step};
    }

    /// <summary>
    /// Fields without a counterpart in the struct keep their initializers, so every array comes
    /// back empty. For example, an instance with three entries in s_opt_txt that is converted to
    /// this struct and back ends up with s_opt_txt empty.
    /// </summary>
    public static implicit operator c__st_rs_kbase_det(c__st_rs_kbase_det_ansi other)
    {
        c__st_rs_kbase_det result = new c__st_rs_kbase_det();
        result.s_operation = (PBString)other.s_operation;
        result.s_mode = (PBString)other.s_mode;
        result.s_picked_step = (PBDecimal)other.s_picked_step;
        result.s_array_cnt = (PBDecimal)other.s_array_cnt;
        result.s_head_txt = (PBString)other.s_head_txt;
        result.s_cur_name = (PBString)other.s_cur_name;
        result.s_top_txt = (PBString)other.s_top_txt;
        result.s_bottom_txt = (PBString)other.s_bottom_txt;
        result.s_back_ind = (PBString)other.s_back_ind;
        result.s_next_ind = (PBString)other.s_next_ind;
        result.s_cur_scode = (PBString)other.s_cur_scode;
        result.s_cur_rcode = (PBString)other.s_cur_rcode;
        result.s_cur_fcode = (PBString)other.s_cur_fcode;
        result.s_cur_url = (PBString)other.s_cur_url;
        result.s_cur_doc = (PBString)other.s_cur_doc;
        result.s_cur_step = (PBLong)other.s_cur_step;
        result.ws_message = (PBString)other.ws_message;
        result.ws_status = (PBLong)other.ws_status;
        result.s_prev_step = (PBLong)other.s_prev_step;
        return result;
    }

    /// <summary>
    /// Field order here fixes the native layout, because the struct is sequential and packed. It
    /// has to match whatever the native side expects, not the class order, which happens to be the
    /// same for these scalars.
    /// </summary>
    public string s_operation;
    public string s_mode;
    public decimal s_picked_step;
    public decimal s_array_cnt;
    public string s_head_txt;
    public string s_cur_name;
    public string s_top_txt;
    public string s_bottom_txt;
    public string s_back_ind;
    public string s_next_ind;
    public string s_cur_scode;
    public string s_cur_rcode;
    public string s_cur_fcode;
    public string s_cur_url;
    public string s_cur_doc;
    /// <summary>
    /// These three int fields are the 32-bit counterparts of the PBLong fields in the class.
    /// </summary>
    public int s_cur_step;
    public string ws_message;
    public int ws_status;
    public int s_prev_step;
}
