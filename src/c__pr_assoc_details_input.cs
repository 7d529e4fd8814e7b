/*
 * Holds fourteen input values, strings and longs, as a PowerBuilder structure and moves them
 * between three shapes: the structure class, a positional any-array, and two flat value structs
 * laid out for native marshaling with ANSI or Unicode strings. ToUnboundedAnyArray writes the
 * fields in a fixed order, and the explicit PBAny operator reads them back by the same 1-based
 * positions, so the two must change together. The implicit operators on the flat structs copy each
 * field across with a cast, PBString to string and PBLong to int, and back again. Clone returns a
 * new instance carrying the same field values.
 */
using System;
using Sybase.PowerBuilder;

/// <summary>
/// PowerBuilder Structure Class pr_assoc_details_input
/// </summary>
[PBGroupAttribute("pr_assoc_details_input",Sybase.PowerBuilder.PBGroupType.Structure,"c:\\devt\\merit\\belnenor\\talrotec.pbl",null)]
public class c__pr_assoc_details_input:PBStructure
{
    #region Clone
    /// <summary>
    /// Starts from base.Clone and then assigns each field by name, so a field added to Definitions
    /// needs its own line here before this method carries it.
    /// </summary>
    public override Object Clone()
    {
        c__pr_assoc_details_input varCopy
                        = (c__pr_assoc_details_input)base.Clone();
        varCopy.type_text = this.type_text;
        varCopy.type_desc = this.type_desc;
        varCopy.type_cnt = this.type_cnt;
        varCopy.status_ind = this.status_ind;
        varCopy.type_code = this.type_code;
        varCopy.form_name = this.form_name;
        varCopy.key_name = this.key_name;
        varCopy.assoc_type = this.assoc_type;
        varCopy.mode = this.mode;
        varCopy.sys_name = this.sys_name;
        varCopy.property_no = this.property_no;
        varCopy.addr_ctr = this.addr_ctr;
        varCopy.type_key = this.type_key;
        varCopy.name_ctr = this.name_ctr;

        return varCopy;
    }
    #endregion
    #region Type Conversion Support Methods
    /// <summary>
    /// Accepts either a positional array, as produced by ToUnboundedAnyArray, or an any that
    /// already holds this structure type.
    /// </summary>
    public static explicit operator c__pr_assoc_details_input(PBAny v)
    {
        // Array form: indexes start at 1 and follow the order of the Add calls in
        // ToUnboundedAnyArray, so element 1 becomes type_text, element 3 type_cnt, element 12
        // addr_ctr and element 14 name_ctr.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray vals = (PBUnboundedArray)(PBArray)v;
            c__pr_assoc_details_input val;
            val= new c__pr_assoc_details_input();
            // Each element is first viewed as PBAny and then unboxed to the field's own PB type,
            // PBString or PBLong.
            val.type_text = (PBString)(PBAny)vals[1];
            val.type_desc = (PBString)(PBAny)vals[2];
            val.type_cnt = (PBLong)(PBAny)vals[3];
            val.status_ind = (PBString)(PBAny)vals[4];
            val.type_code = (PBLong)(PBAny)vals[5];
            val.form_name = (PBString)(PBAny)vals[6];
            val.key_name = (PBString)(PBAny)vals[7];
            val.assoc_type = (PBString)(PBAny)vals[8];
            val.mode = (PBString)(PBAny)vals[9];
            val.sys_name = (PBString)(PBAny)vals[10];
            val.property_no = (PBString)(PBAny)vals[11];
            val.addr_ctr = (PBLong)(PBAny)vals[12];
            val.type_key = (PBString)(PBAny)vals[13];
            val.name_ctr = (PBLong)(PBAny)vals[14];
            return val;
        }
        // Any value that is not an array is cast straight to this structure type.
        return (c__pr_assoc_details_input)v.Value;
    }
    /// <summary>
    /// Packs the fields into a new any-array in declaration order, one PBAny per field, giving 14
    /// elements; the explicit PBAny operator depends on this exact order.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
	    PBUnboundedAnyArray output=new PBUnboundedAnyArray();
        output.Add(new PBAny(type_text));
        output.Add(new PBAny(type_desc));
        output.Add(new PBAny(type_cnt));
        output.Add(new PBAny(status_ind));
        output.Add(new PBAny(type_code));
        output.Add(new PBAny(form_name));
        output.Add(new PBAny(key_name));
        output.Add(new PBAny(assoc_type));
        output.Add(new PBAny(mode));
        output.Add(new PBAny(sys_name));
        output.Add(new PBAny(property_no));
        output.Add(new PBAny(addr_ctr));
        output.Add(new PBAny(type_key));
        output.Add(new PBAny(name_ctr));
        return output;
    }
    #endregion

    #region Definitions
    /// <summary>
    /// Each field starts at its PB type's DefaultValue, so a fresh instance, such as those built by
    /// the conversion operators, already has every field set before any assignment.
    /// </summary>
    public PBString type_text=PBString.DefaultValue;
    public PBString type_desc=PBString.DefaultValue;
    public PBLong type_cnt=PBLong.DefaultValue;
    public PBString status_ind=PBString.DefaultValue;
    public PBLong type_code=PBLong.DefaultValue;
    public PBString form_name=PBString.DefaultValue;
    public PBString key_name=PBString.DefaultValue;
    public PBString assoc_type=PBString.DefaultValue;
    public PBString mode=PBString.DefaultValue;
    public PBString sys_name=PBString.DefaultValue;
    public PBString property_no=PBString.DefaultValue;
    public PBLong addr_ctr=PBLong.DefaultValue;
    public PBString type_key=PBString.DefaultValue;
    public PBLong name_ctr=PBLong.DefaultValue;
    #endregion

}
/// <summary>
/// Flat copy for native calls: Sequential layout keeps the fields in declared order, Pack = 1
/// leaves no padding between them, and CharSet.Ansi marshals each string as single-byte ANSI text.
/// </summary>
[System.Runtime.InteropServices.StructLayout(
       System.Runtime.InteropServices.LayoutKind.Sequential,
         CharSet = System.Runtime.InteropServices.CharSet.Ansi,
         Pack = 1)]
public struct c__pr_assoc_details_input_ansi
{
    public string type_text;
    public string type_desc;
    /// <summary>
    /// The four PBLong fields of the main class appear here as int.
    /// </summary>
    public int type_cnt;
    public string status_ind;
    public int type_code;
    public string form_name;
    public string key_name;
    public string assoc_type;
    public string mode;
    public string sys_name;
    public string property_no;
    public int addr_ctr;
    public string type_key;
    public int name_ctr;

    /// <summary>
    /// Conversion operator for corresponding ansi struct
    /// </summary>
    public static implicit operator c__pr_assoc_details_input_ansi(c__pr_assoc_details_input other)
    {
        // output is declared without new, so C# requires every field to be assigned before it is
        // returned; a field added to this struct must get a line here or the code will not
        // compile.
        c__pr_assoc_details_input_ansi output;
        output.type_text = (string)other.type_text;
        output.type_desc = (string)other.type_desc;
        output.type_cnt = (int)other.type_cnt;
        output.status_ind = (string)other.status_ind;
        output.type_code = (int)other.type_code;
        output.form_name = (string)other.form_name;
        output.key_name = (string)other.key_name;
        output.assoc_type = (string)other.assoc_type;
        output.mode = (string)other.mode;
        output.sys_name = (string)other.sys_name;
        output.property_no = (string)other.property_no;
        output.addr_ctr = (int)other.addr_ctr;
        output.type_key = (string)other.type_key;
        output.name_ctr = (int)other.name_ctr;
        return output;
    }
    /// <summary>
    /// Conversion operator for corresponding main struct
    /// </summary>
    public static implicit operator c__pr_assoc_details_input(c__pr_assoc_details_input_ansi other)
    {
        // Builds a fresh main structure and overwrites its default values with a cast of each flat
        // field.
        c__pr_assoc_details_input output=new c__pr_assoc_details_input();
        output.type_text = (PBString)other.type_text;
        output.type_desc = (PBString)other.type_desc;
        output.type_cnt = (PBLong)other.type_cnt;
        output.status_ind = (PBString)other.status_ind;
        output.type_code = (PBLong)other.type_code;
        output.form_name = (PBString)other.form_name;
        output.key_name = (PBString)other.key_name;
        output.assoc_type = (PBString)other.assoc_type;
        output.mode = (PBString)other.mode;
        output.sys_name = (PBString)other.sys_name;
        output.property_no = (PBString)other.property_no;
        output.addr_ctr = (PBLong)other.addr_ctr;
        output.type_key = (PBString)other.type_key;
        output.name_ctr = (PBLong)other.name_ctr;
        return output;
    }
}
/// <summary>
/// Same fields in the same order as the ANSI struct, but CharSet.Unicode marshals the strings as
/// UTF-16, so a native caller can be given whichever encoding it expects.
/// </summary>
[System.Runtime.InteropServices.StructLayout(
       System.Runtime.InteropServices.LayoutKind.Sequential,
         CharSet = System.Runtime.InteropServices.CharSet.Unicode,
         Pack = 1)]
public struct c__pr_assoc_details_input_unicode
{
    public string type_text;
    public string type_desc;
    public int type_cnt;
    public string status_ind;
    public int type_code;
    public string form_name;
    public string key_name;
    public string assoc_type;
    public string mode;
    public string sys_name;
    public string property_no;
    public int addr_ctr;
    public string type_key;
    public int name_ctr;

    /// <summary>
    /// Conversion operator for corresponding unicode struct
    /// </summary>
    public static implicit operator c__pr_assoc_details_input_unicode(c__pr_assoc_details_input other)
    {
        // As in the ANSI version, output is not created with new, so all fourteen fields must be
        // set here.
        c__pr_assoc_details_input_unicode output;
        output.type_text = (string)other.type_text;
        output.type_desc = (string)other.type_desc;
        output.type_cnt = (int)other.type_cnt;
        output.status_ind = (string)other.status_ind;
        output.type_code = (int)other.type_code;
        output.form_name = (string)other.form_name;
        output.key_name = (string)other.key_name;
        output.assoc_type = (string)other.assoc_type;
        output.mode = (string)other.mode;
        output.sys_name = (string)other.sys_name;
        output.property_no = (string)other.property_no;
        output.addr_ctr = (int)other.addr_ctr;
        output.type_key = (string)other.type_key;
        output.name_ctr = (int)other.name_ctr;
        return output;
    }
    /// <summary>
    /// Conversion operator for corresponding main struct
    /// </summary>
    public static implicit operator c__pr_assoc_details_input(c__pr_assoc_details_input_unicode other)
    {
        // Each flat value is wrapped back into PBString or PBLong on a new main instance.
        c__pr_assoc_details_input output=new c__pr_assoc_details_input();
        output.type_text = (PBString)other.type_text;
        output.type_desc = (PBString)other.type_desc;
        output.type_cnt = (PBLong)other.type_cnt;
        output.status_ind = (PBString)other.status_ind;
        output.type_code = (PBLong)other.type_code;
        output.form_name = (PBString)other.form_name;
        output.key_name = (PBString)other.key_name;
        output.assoc_type = (PBString)other.assoc_type;
        output.mode = (PBString)other.mode;
        output.sys_name = (PBString)other.sys_name;
        output.property_no = (PBString)other.property_no;
        output.addr_ctr = (PBLong)other.addr_ctr;
        output.type_key = (PBString)other.type_key;
        output.name_ctr = (PBLong)other.name_ctr;
        return output;
    }
}
