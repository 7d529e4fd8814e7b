/*
 * Holds the animal record and animal list structures that are exchanged with PowerBuilder code,
 * plus fixed-layout copies of each for native calls. Each structure class flattens itself into a
 * PBUnboundedAnyArray with one PBAny per field, in declaration order. Its explicit PBAny operator
 * reads such an array back by the same 1-based positions, so the field order, the Add order and
 * the index numbers must change together. The ansi and unicode structs convert both ways through
 * implicit operators, casting every PowerBuilder value to its plain .NET type and back. The list
 * structure nests animal records in an unbounded array and clones that array when it is cloned.
 */
using System;
using Sybase.PowerBuilder;


/// <summary>
/// Registers the class as the PowerBuilder structure animal_details. It has 33 fields: strings, one
/// PBDate, one PBLong and several PBDateTime values. Every method below lists the fields in the
/// same order.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("animal_details", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__animal_details : Sybase.PowerBuilder.PBStructure
{
    /// <summary>
    /// Returns a copy whose 33 fields are assigned from this instance one by one. A field added to
    /// the class must also be added here, or the copy will depend on base.Clone alone for that
    /// field.
    /// </summary>
    public override System.Object Clone()
    {
        // The cast assumes base.Clone returns an object of this type; if it does not, the cast
        // throws InvalidCastException before any field is set.
        c__animal_details _clone = (c__animal_details) base.Clone();
        _clone.animal_no = this.animal_no;
        _clone.animal_type = this.animal_type;
        _clone.licence_no = this.licence_no;
        _clone.dob = this.dob;
        _clone.age = this.age;
        _clone.status = this.status;
        _clone.animal_name = this.animal_name;
        _clone.desexed = this.desexed;
        _clone.breed = this.breed;
        _clone.colour = this.colour;
        _clone.gender = this.gender;
        _clone.chip_no = this.chip_no;
        _clone.owner_name = this.owner_name;
        _clone.owner_home_phone = this.owner_home_phone;
        _clone.owner_mobile = this.owner_mobile;
        _clone.owner_work_phone = this.owner_work_phone;
        _clone.property_no = this.property_no;
        _clone.address = this.address;
        // ws_status and ws_message sit in the middle of the field list, after address, and that
        // position is what indices 19 and 20 refer to in the array conversions.
        _clone.ws_status = this.ws_status;
        _clone.ws_message = this.ws_message;
        _clone.@class = this.@class;
        _clone.stage = this.stage;
        _clone.description = this.description;
        _clone.reg_date = this.reg_date;
        _clone.renewal_period = this.renewal_period;
        _clone.license_expiry_date = this.license_expiry_date;
        _clone.owner_surname = this.owner_surname;
        _clone.owner_email = this.owner_email;
        _clone.owner_key = this.owner_key;
        _clone.next_reg_date = this.next_reg_date;
        _clone.first_mon_after_next_roll = this.first_mon_after_next_roll;
        _clone.date_today = this.date_today;
        _clone.date_first_licenced = this.date_first_licenced;
        return _clone;
    }

    /// <summary>
    /// Handles two kinds of PBAny. When it wraps a PBUnboundedArray, the record is rebuilt from the
    /// elements by position. Otherwise the wrapped value must already be a c__animal_details and is
    /// cast directly, which throws InvalidCastException for any other type.
    /// </summary>
    public static explicit operator c__animal_details(Sybase.PowerBuilder.PBAny v)
    {
        // The as cast yields null for any value that is not an unbounded array, which sends
        // control to the direct cast at the end.
        Sybase.PowerBuilder.PBUnboundedArray _v_array = v.Value as Sybase.PowerBuilder.PBUnboundedArray;
        if (_v_array != null)
        {
            c__animal_details _v = new c__animal_details();
            // Indices start at 1 and follow the declared field order, matching the order
            // ToUnboundedAnyArray adds values: element 1 becomes animal_no and element 33 becomes
            // date_first_licenced. Each element is cast to PBAny and then to the field's
            // PowerBuilder type, so the element stored at each position must hold that field's
            // type.
            _v.animal_no = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[1];
            _v.animal_type = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[2];
            _v.licence_no = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[3];
            // Position 4 is read as a PBDate, the only date-only field; the later date fields at
            // 24, 26 and 30 to 33 are read as PBDateTime.
            _v.dob = (Sybase.PowerBuilder.PBDate)(Sybase.PowerBuilder.PBAny)_v_array[4];
            _v.age = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[5];
            _v.status = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[6];
            _v.animal_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[7];
            _v.desexed = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[8];
            _v.breed = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[9];
            _v.colour = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[10];
            _v.gender = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[11];
            _v.chip_no = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[12];
            _v.owner_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[13];
            _v.owner_home_phone = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[14];
            _v.owner_mobile = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[15];
            _v.owner_work_phone = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[16];
            _v.property_no = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[17];
            _v.address = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[18];
            // Position 19 is the only PBLong in the record; every other position holds a string or
            // a date type.
            _v.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)_v_array[19];
            _v.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[20];
            _v.@class = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[21];
            _v.stage = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[22];
            _v.description = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[23];
            _v.reg_date = (Sybase.PowerBuilder.PBDateTime)(Sybase.PowerBuilder.PBAny)_v_array[24];
            _v.renewal_period = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[25];
            _v.license_expiry_date = (Sybase.PowerBuilder.PBDateTime)(Sybase.PowerBuilder.PBAny)_v_array[26];
            _v.owner_surname = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[27];
            _v.owner_email = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[28];
            _v.owner_key = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[29];
            _v.next_reg_date = (Sybase.PowerBuilder.PBDateTime)(Sybase.PowerBuilder.PBAny)_v_array[30];
            _v.first_mon_after_next_roll = (Sybase.PowerBuilder.PBDateTime)(Sybase.PowerBuilder.PBAny)_v_array[31];
            _v.date_today = (Sybase.PowerBuilder.PBDateTime)(Sybase.PowerBuilder.PBAny)_v_array[32];
            _v.date_first_licenced = (Sybase.PowerBuilder.PBDateTime)(Sybase.PowerBuilder.PBAny)_v_array[33];
            return _v;
        }
        // Reached when the PBAny wraps a structure object rather than its flattened array form.
        return (c__animal_details)v.Value;
    }

    /// <summary>
    /// Flattens the record into a new PBUnboundedAnyArray holding 33 PBAny entries, one per field
    /// in declaration order. The explicit PBAny operator above reads this form back by position, so
    /// inserting or moving an entry here shifts every later index there.
    /// </summary>
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        Sybase.PowerBuilder.PBUnboundedAnyArray _v = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        // First entry, read back as index 1.
        _v.Add(new Sybase.PowerBuilder.PBAny(this.animal_no));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.animal_type));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.licence_no));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.dob));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.age));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.status));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.animal_name));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.desexed));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.breed));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.colour));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.gender));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.chip_no));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.owner_name));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.owner_home_phone));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.owner_mobile));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.owner_work_phone));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.property_no));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.address));
        // Entry 19 carries the PBLong status, which the reverse conversion casts back to PBLong.
        _v.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.@class));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.stage));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.description));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.reg_date));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.renewal_period));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.license_expiry_date));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.owner_surname));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.owner_email));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.owner_key));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.next_reg_date));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.first_mon_after_next_roll));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.date_today));
        // Last entry, read back as index 33.
        _v.Add(new Sybase.PowerBuilder.PBAny(this.date_first_licenced));
        return _v;
    }

    /// <summary>
    /// Every field starts at its PowerBuilder type's DefaultValue, so a newly constructed record
    /// has a defined value in each field before any conversion fills it.
    /// </summary>
    public Sybase.PowerBuilder.PBString animal_no = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString animal_type = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString licence_no = Sybase.PowerBuilder.PBString.DefaultValue;
    /// <summary>
    /// dob is the single PBDate field; the interop structs below hold it as DateTime.
    /// </summary>
    public Sybase.PowerBuilder.PBDate dob = Sybase.PowerBuilder.PBDate.DefaultValue;
    public Sybase.PowerBuilder.PBString age = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString status = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString animal_name = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString desexed = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString breed = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString colour = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString gender = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString chip_no = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString owner_name = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString owner_home_phone = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString owner_mobile = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString owner_work_phone = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString property_no = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString address = Sybase.PowerBuilder.PBString.DefaultValue;
    /// <summary>
    /// ws_status is a PBLong and maps to Int32 in the interop structs; ws_message is its paired
    /// text field.
    /// </summary>
    public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
    /// <summary>
    /// The C# field needs the @ escape because class is a keyword. The attribute records the
    /// unescaped name class together with the owning structure animal_details, so the field is
    /// described under its plain name.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Structure, "class", null, "animal_details", null, null, default(Sybase.PowerBuilder.PBModifier), "")]
    public Sybase.PowerBuilder.PBString @class = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString stage = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString description = Sybase.PowerBuilder.PBString.DefaultValue;
    /// <summary>
    /// reg_date, license_expiry_date and the four dates from next_reg_date onward are PBDateTime,
    /// unlike dob.
    /// </summary>
    public Sybase.PowerBuilder.PBDateTime reg_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
    public Sybase.PowerBuilder.PBString renewal_period = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBDateTime license_expiry_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
    public Sybase.PowerBuilder.PBString owner_surname = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString owner_email = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString owner_key = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBDateTime next_reg_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
    public Sybase.PowerBuilder.PBDateTime first_mon_after_next_roll = Sybase.PowerBuilder.PBDateTime.DefaultValue;
    public Sybase.PowerBuilder.PBDateTime date_today = Sybase.PowerBuilder.PBDateTime.DefaultValue;
    public Sybase.PowerBuilder.PBDateTime date_first_licenced = Sybase.PowerBuilder.PBDateTime.DefaultValue;
}
/// <summary>
/// Fixed-layout copy of animal_details for native interop. Fields are laid out in declaration order
/// with 1-byte packing, and CharSet.Ansi makes the marshaler pass the strings as ANSI text. The
/// conversions assign by name, so field order here matters for the native layout rather than for
/// conversion.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__animal_details_ansi
{
    /// <summary>
    /// Implicit conversion from the PowerBuilder record: every field is cast to its plain .NET type
    /// (PBString to String, PBDate and PBDateTime to DateTime, PBLong to Int32) in one object
    /// initializer. Because the operator is implicit, passing a c__animal_details where this struct
    /// is expected converts it silently.
    /// </summary>
    public static implicit operator c__animal_details_ansi(c__animal_details other)
    {
        // If other is null, reading its first field throws NullReferenceException before the
        // struct is built.
        return new c__animal_details_ansi(){animal_no = (System.String) other.animal_no, animal_type = (System.String) other.animal_type, licence_no = (System.String) other.licence_no, dob = (System.DateTime) other.dob, age = (System.String) other.age, status = (System.String) other.status, animal_name = (System.String) other.animal_name, desexed = (System.String) other.desexed, breed = (System.String) other.breed, colour = (System.String) other.colour, gender = (System.String) other.gender, chip_no = (System.String) other.chip_no, owner_name = (System.String) other.owner_name, owner_home_phone = (System.String) other.owner_home_phone, owner_mobile = (System.String) other.owner_mobile, owner_work_phone = (System.String) other.owner_work_phone, property_no = (System.String) other.property_no, address = (System.String) other.address, ws_status = (System.Int32) other.ws_status, ws_message = (System.String) other.ws_message, @class = (System.String) other.@class, stage = (System.String) other.stage, description = (System.String) other.description, reg_date = (System.DateTime) other.reg_date, renewal_period = (System.String) other.renewal_period, license_expiry_date = (System.DateTime) other.license_expiry_date, owner_surname = (System.String) other.owner_surname, owner_email = (System.String) other.owner_email, owner_key = (System.String) other.owner_key, next_reg_date = (System.DateTime) other.next_reg_date, first_mon_after_next_roll = (System.DateTime) other.first_mon_after_next_roll, date_today = (System.DateTime) other.date_today, date_first_licenced = (System.DateTime) other.date_first_licenced};
    }

    /// <summary>
    /// Converts back by building a new c__animal_details and casting each .NET field to its
    /// PowerBuilder type. dob goes through PBDate while the other DateTime fields become
    /// PBDateTime, mirroring the types the class declares.
    /// </summary>
    public static implicit operator c__animal_details(c__animal_details_ansi other)
    {
        // The new instance starts with every field at its default, and all 33 are then overwritten
        // from the struct.
        c__animal_details _v = new c__animal_details();
        _v.animal_no = (Sybase.PowerBuilder.PBString) other.animal_no;
        _v.animal_type = (Sybase.PowerBuilder.PBString) other.animal_type;
        _v.licence_no = (Sybase.PowerBuilder.PBString) other.licence_no;
        _v.dob = (Sybase.PowerBuilder.PBDate) other.dob;
        _v.age = (Sybase.PowerBuilder.PBString) other.age;
        _v.status = (Sybase.PowerBuilder.PBString) other.status;
        _v.animal_name = (Sybase.PowerBuilder.PBString) other.animal_name;
        _v.desexed = (Sybase.PowerBuilder.PBString) other.desexed;
        _v.breed = (Sybase.PowerBuilder.PBString) other.breed;
        _v.colour = (Sybase.PowerBuilder.PBString) other.colour;
        _v.gender = (Sybase.PowerBuilder.PBString) other.gender;
        _v.chip_no = (Sybase.PowerBuilder.PBString) other.chip_no;
        _v.owner_name = (Sybase.PowerBuilder.PBString) other.owner_name;
        _v.owner_home_phone = (Sybase.PowerBuilder.PBString) other.owner_home_phone;
        _v.owner_mobile = (Sybase.PowerBuilder.PBString) other.owner_mobile;
        _v.owner_work_phone = (Sybase.PowerBuilder.PBString) other.owner_work_phone;
        _v.property_no = (Sybase.PowerBuilder.PBString) other.property_no;
        _v.address = (Sybase.PowerBuilder.PBString) other.address;
        // The Int32 status code returns to PBLong.
        _v.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status;
        _v.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message;
        _v.@class = (Sybase.PowerBuilder.PBString) other.@class;
        _v.stage = (Sybase.PowerBuilder.PBString) other.stage;
        _v.description = (Sybase.PowerBuilder.PBString) other.description;
        _v.reg_date = (Sybase.PowerBuilder.PBDateTime) other.reg_date;
        _v.renewal_period = (Sybase.PowerBuilder.PBString) other.renewal_period;
        _v.license_expiry_date = (Sybase.PowerBuilder.PBDateTime) other.license_expiry_date;
        _v.owner_surname = (Sybase.PowerBuilder.PBString) other.owner_surname;
        _v.owner_email = (Sybase.PowerBuilder.PBString) other.owner_email;
        _v.owner_key = (Sybase.PowerBuilder.PBString) other.owner_key;
        _v.next_reg_date = (Sybase.PowerBuilder.PBDateTime) other.next_reg_date;
        _v.first_mon_after_next_roll = (Sybase.PowerBuilder.PBDateTime) other.first_mon_after_next_roll;
        _v.date_today = (Sybase.PowerBuilder.PBDateTime) other.date_today;
        _v.date_first_licenced = (Sybase.PowerBuilder.PBDateTime) other.date_first_licenced;
        return _v;
    }

    /// <summary>
    /// These are plain .NET types the marshaler can lay out: String for text, DateTime for dates
    /// and Int32 for the status. A default struct leaves the strings null and the dates at
    /// DateTime.MinValue.
    /// </summary>
    public System.String animal_no;
    public System.String animal_type;
    public System.String licence_no;
    public System.DateTime dob;
    public System.String age;
    public System.String status;
    public System.String animal_name;
    public System.String desexed;
    public System.String breed;
    public System.String colour;
    public System.String gender;
    public System.String chip_no;
    public System.String owner_name;
    public System.String owner_home_phone;
    public System.String owner_mobile;
    public System.String owner_work_phone;
    public System.String property_no;
    public System.String address;
    public System.Int32 ws_status;
    public System.String ws_message;
    public System.String @class;
    public System.String stage;
    public System.String description;
    public System.DateTime reg_date;
    public System.String renewal_period;
    public System.DateTime license_expiry_date;
    public System.String owner_surname;
    public System.String owner_email;
    public System.String owner_key;
    public System.DateTime next_reg_date;
    public System.DateTime first_mon_after_next_roll;
    public System.DateTime date_today;
    public System.DateTime date_first_licenced;
}
/// <summary>
/// Same layout and conversions as the ansi struct, except that CharSet.Unicode makes the marshaler
/// pass strings as UTF-16 text. Its fields and casts have to stay in step with both the class and
/// the ansi struct.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__animal_details_unicode
{
    /// <summary>
    /// Casts each field into the Unicode layout, with the same order and types as the ansi
    /// conversion; a null source throws in the same way.
    /// </summary>
    public static implicit operator c__animal_details_unicode(c__animal_details other)
    {
        return new c__animal_details_unicode(){animal_no = (System.String) other.animal_no, animal_type = (System.String) other.animal_type, licence_no = (System.String) other.licence_no, dob = (System.DateTime) other.dob, age = (System.String) other.age, status = (System.String) other.status, animal_name = (System.String) other.animal_name, desexed = (System.String) other.desexed, breed = (System.String) other.breed, colour = (System.String) other.colour, gender = (System.String) other.gender, chip_no = (System.String) other.chip_no, owner_name = (System.String) other.owner_name, owner_home_phone = (System.String) other.owner_home_phone, owner_mobile = (System.String) other.owner_mobile, owner_work_phone = (System.String) other.owner_work_phone, property_no = (System.String) other.property_no, address = (System.String) other.address, ws_status = (System.Int32) other.ws_status, ws_message = (System.String) other.ws_message, @class = (System.String) other.@class, stage = (System.String) other.stage, description = (System.String) other.description, reg_date = (System.DateTime) other.reg_date, renewal_period = (System.String) other.renewal_period, license_expiry_date = (System.DateTime) other.license_expiry_date, owner_surname = (System.String) other.owner_surname, owner_email = (System.String) other.owner_email, owner_key = (System.String) other.owner_key, next_reg_date = (System.DateTime) other.next_reg_date, first_mon_after_next_roll = (System.DateTime) other.first_mon_after_next_roll, date_today = (System.DateTime) other.date_today, date_first_licenced = (System.DateTime) other.date_first_licenced};
    }

    /// <summary>
    /// Rebuilds the PowerBuilder record from the Unicode struct with the same per-field casts as
    /// the ansi version, including PBDate for dob.
    /// </summary>
    public static implicit operator c__animal_details(c__animal_details_unicode other)
    {
        c__animal_details _v = new c__animal_details();
        _v.animal_no = (Sybase.PowerBuilder.PBString) other.animal_no;
        _v.animal_type = (Sybase.PowerBuilder.PBString) other.animal_type;
        _v.licence_no = (Sybase.PowerBuilder.PBString) other.licence_no;
        _v.dob = (Sybase.PowerBuilder.PBDate) other.dob;
        _v.age = (Sybase.PowerBuilder.PBString) other.age;
        _v.status = (Sybase.PowerBuilder.PBString) other.status;
        _v.animal_name = (Sybase.PowerBuilder.PBString) other.animal_name;
        _v.desexed = (Sybase.PowerBuilder.PBString) other.desexed;
        _v.breed = (Sybase.PowerBuilder.PBString) other.breed;
        _v.colour = (Sybase.PowerBuilder.PBString) other.colour;
        _v.gender = (Sybase.PowerBuilder.PBString) other.gender;
        _v.chip_no = (Sybase.PowerBuilder.PBString) other.chip_no;
        _v.owner_name = (Sybase.PowerBuilder.PBString) other.owner_name;
        _v.owner_home_phone = (Sybase.PowerBuilder.PBString) other.owner_home_phone;
        _v.owner_mobile = (Sybase.PowerBuilder.PBString) other.owner_mobile;
        _v.owner_work_phone = (Sybase.PowerBuilder.PBString) other.owner_work_phone;
        _v.property_no = (Sybase.PowerBuilder.PBString) other.property_no;
        _v.address = (Sybase.PowerBuilder.PBString) other.address;
        _v.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status;
        _v.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message;
        _v.@class = (Sybase.PowerBuilder.PBString) other.@class;
        _v.stage = (Sybase.PowerBuilder.PBString) other.stage;
        _v.description = (Sybase.PowerBuilder.PBString) other.description;
        _v.reg_date = (Sybase.PowerBuilder.PBDateTime) other.reg_date;
        _v.renewal_period = (Sybase.PowerBuilder.PBString) other.renewal_period;
        _v.license_expiry_date = (Sybase.PowerBuilder.PBDateTime) other.license_expiry_date;
        _v.owner_surname = (Sybase.PowerBuilder.PBString) other.owner_surname;
        _v.owner_email = (Sybase.PowerBuilder.PBString) other.owner_email;
        _v.owner_key = (Sybase.PowerBuilder.PBString) other.owner_key;
        _v.next_reg_date = (Sybase.PowerBuilder.PBDateTime) other.next_reg_date;
        _v.first_mon_after_next_roll = (Sybase.PowerBuilder.PBDateTime) other.first_mon_after_next_roll;
        _v.date_today = (Sybase.PowerBuilder.PBDateTime) other.date_today;
        _v.date_first_licenced = (Sybase.PowerBuilder.PBDateTime) other.date_first_licenced;
        return _v;
    }

    /// <summary>
    /// This field list matches the ansi struct one for one.
    /// </summary>
    public System.String animal_no;
    public System.String animal_type;
    public System.String licence_no;
    public System.DateTime dob;
    public System.String age;
    public System.String status;
    public System.String animal_name;
    public System.String desexed;
    public System.String breed;
    public System.String colour;
    public System.String gender;
    public System.String chip_no;
    public System.String owner_name;
    public System.String owner_home_phone;
    public System.String owner_mobile;
    public System.String owner_work_phone;
    public System.String property_no;
    public System.String address;
    public System.Int32 ws_status;
    public System.String ws_message;
    public System.String @class;
    public System.String stage;
    public System.String description;
    public System.DateTime reg_date;
    public System.String renewal_period;
    public System.DateTime license_expiry_date;
    public System.String owner_surname;
    public System.String owner_email;
    public System.String owner_key;
    public System.DateTime next_reg_date;
    public System.DateTime first_mon_after_next_roll;
    public System.DateTime date_today;
    public System.DateTime date_first_licenced;
}


/// <summary>
/// Registers the PowerBuilder structure animal_list: an unbounded array of animal_details records
/// followed by a status code and a message, in the order the array conversions below use.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("animal_list", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__animal_list : Sybase.PowerBuilder.PBStructure
{
    /// <summary>
    /// Unlike the record's Clone, this one clones the animal_dets array, so the copy gets its own
    /// array object rather than sharing this one's. Whether the records inside are copied depends
    /// on PBUnboundedArray.Clone. The two scalar fields are simply assigned.
    /// </summary>
    public override System.Object Clone()
    {
        c__animal_list _clone = (c__animal_list) base.Clone();
        // The parentheses apply Clone to the field first, and the result is then cast back to
        // PBUnboundedArray to fit the field's type.
        _clone.animal_dets = (Sybase.PowerBuilder.PBUnboundedArray) (this.animal_dets).Clone();
        _clone.ws_status = this.ws_status;
        _clone.ws_message = this.ws_message;
        return _clone;
    }

    /// <summary>
    /// Follows the same two-way rule as the record's operator: a wrapped array is unpacked by
    /// position, and anything else is cast straight to c__animal_list.
    /// </summary>
    public static explicit operator c__animal_list(Sybase.PowerBuilder.PBAny v)
    {
        Sybase.PowerBuilder.PBUnboundedArray _v_array = v.Value as Sybase.PowerBuilder.PBUnboundedArray;
        if (_v_array != null)
        {
            c__animal_list _v = new c__animal_list();
            // Element 1 holds the nested array, so it is cast through PBAny and PBArray before it
            // becomes the PBUnboundedArray field. This replaces the array created by the field
            // initializer.
            _v.animal_dets = (Sybase.PowerBuilder.PBUnboundedArray) (Sybase.PowerBuilder.PBArray) (Sybase.PowerBuilder.PBAny) _v_array[1];
            // Elements 2 and 3 carry the status code and message, the same positions
            // ToUnboundedAnyArray gives them.
            _v.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)_v_array[2];
            _v.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)_v_array[3];
            return _v;
        }
        // A payload that is not an array must already be a c__animal_list.
        return (c__animal_list)v.Value;
    }

    /// <summary>
    /// Produces three PBAny entries: the whole animal_dets array as one entry, then ws_status and
    /// ws_message. The nested records are not flattened here.
    /// </summary>
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        Sybase.PowerBuilder.PBUnboundedAnyArray _v = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        _v.Add(new Sybase.PowerBuilder.PBAny(this.animal_dets));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
        _v.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
        return _v;
    }

    /// <summary>
    /// The attribute declares c__animal_details as the element type, matching the type passed to
    /// the array constructor.
    /// </summary>
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(c__animal_details))]
    public Sybase.PowerBuilder.PBUnboundedArray animal_dets = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__animal_details));
    /// <summary>
    /// These are the list-level status and message, separate from the pair that each animal record
    /// carries.
    /// </summary>
    public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
}
/// <summary>
/// The interop layout for the list holds only ws_status and ws_message. The animal_dets array has
/// no field here, so it does not pass through this struct.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__animal_list_ansi
{
    /// <summary>
    /// Copies just the two scalar fields; the animal records are not carried in this direction.
    /// </summary>
    public static implicit operator c__animal_list_ansi(c__animal_list other)
    {
        return new c__animal_list_ansi(){ws_status = (System.Int32) other.ws_status, ws_message = (System.String) other.ws_message};
    }

    /// <summary>
    /// The returned list keeps the animal_dets array made by its field initializer, since the
    /// struct has no array to copy from.
    /// </summary>
    public static implicit operator c__animal_list(c__animal_list_ansi other)
    {
        c__animal_list _v = new c__animal_list();
        _v.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status;
        _v.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message;
        return _v;
    }

    /// <summary>
    /// The Int32 status comes first, then the message string, in that sequential layout.
    /// </summary>
    public System.Int32 ws_status;
    public System.String ws_message;
}
/// <summary>
/// Unicode counterpart of the list struct, with the same two fields and likewise no animal_dets
/// field.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__animal_list_unicode
{
    /// <summary>
    /// Copies only the status and message into the Unicode layout.
    /// </summary>
    public static implicit operator c__animal_list_unicode(c__animal_list other)
    {
        return new c__animal_list_unicode(){ws_status = (System.Int32) other.ws_status, ws_message = (System.String) other.ws_message};
    }

    /// <summary>
    /// Builds a list with its initializer's animal_dets array and the two scalar values from the
    /// struct.
    /// </summary>
    public static implicit operator c__animal_list(c__animal_list_unicode other)
    {
        c__animal_list _v = new c__animal_list();
        _v.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status;
        _v.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message;
        return _v;
    }

    public System.Int32 ws_status;
    public System.String ws_message;
}
