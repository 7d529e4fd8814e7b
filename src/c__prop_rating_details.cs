/// <summary>
/// Holds one record of name, contact, address and rating text as a PowerBuilder structure of 35
/// members, 31 strings and 4 longs, and moves it between three forms. Inside the runtime it can be
/// cloned, flattened into an any-array in declared order, or rebuilt from an any that wraps either
/// such an array or the structure itself. Two sequential, byte-packed structs hold the same members
/// as plain string and int for marshaling, one with ANSI strings and one with Unicode strings, and
/// each converts implicitly to and from the class. All five member lists share one order, so a
/// member added or moved in one place must be matched in every other.
/// </summary>
[Sybase.PowerBuilder.PBGroup("prop_rating_details", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__prop_rating_details : Sybase.PowerBuilder.PBStructure
{
    /// <summary>
    /// First member. It is slot 1 in the any-array read by the explicit conversion, the first value
    /// added by ToUnboundedAnyArray and the first field of both marshaling structs, so its position
    /// here fixes its place in every form.
    /// </summary>
    public Sybase.PowerBuilder.PBString surname = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString given_name = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString title = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString initials = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString telephone = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString work_phone = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString mobile_phone = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString fax_no = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString email = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString name_origin = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString name_origin_code = Sybase.PowerBuilder.PBString.DefaultValue;
    /// <summary>
    /// First of the four PBLong members, with order_no, address_ctr and bank_ref. It is read from
    /// slot 12 with a PBLong cast and becomes an int in both marshaling structs.
    /// </summary>
    public Sybase.PowerBuilder.PBLong name_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBLong order_no = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBString company_name = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString house_number = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString house_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString street_name = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString street_type = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString locality_name = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString postcode = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString property_no = Sybase.PowerBuilder.PBString.DefaultValue;
    /// <summary>
    /// PBLong member at slot 22. In the byte-packed structs it sits as an int between the
    /// property_no and unit_no string fields, with no padding around it.
    /// </summary>
    public Sybase.PowerBuilder.PBLong address_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBString unit_no = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString street_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
    /// <summary>
    /// PBLong member at slot 25 of the any-array. It maps to an int field in both marshaling
    /// structs.
    /// </summary>
    public Sybase.PowerBuilder.PBLong bank_ref = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBString status = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString charge_balance = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString override_legal_desc = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString additional_desc = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString property_type_desc = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString rate_notice_desc = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString rate_recover_desc = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString rate_analysis_desc = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString assessment_no = Sybase.PowerBuilder.PBString.DefaultValue;
    /// <summary>
    /// Last member, slot 35. Any member added after it must also be read from slot 36 by the
    /// explicit conversion, added at the end of ToUnboundedAnyArray, and appended to both structs
    /// and their four conversions.
    /// </summary>
    public Sybase.PowerBuilder.PBString address_txt = Sybase.PowerBuilder.PBString.DefaultValue;
    /// <summary>
    /// Builds the copy in two steps: the base class makes the new object, then every member is
    /// assigned from this instance. The copy therefore carries the current values whatever
    /// base.Clone sets. A new member left out of this list keeps only what the base copy gives it.
    /// </summary>
    public override object Clone()
    {
        // The cast assumes base.Clone returns an object of this class. If it returns anything
        // else, the cast throws before any member is assigned.
        var clone = (c__prop_rating_details)base.Clone();
        clone.surname = this.surname;
        clone.given_name = this.given_name;
        clone.title = this.title;
        clone.initials = this.initials;
        clone.telephone = this.telephone;
        clone.work_phone = this.work_phone;
        clone.mobile_phone = this.mobile_phone;
        clone.fax_no = this.fax_no;
        clone.email = this.email;
        clone.name_origin = this.name_origin;
        clone.name_origin_code = this.name_origin_code;
        clone.name_ctr = this.name_ctr;
        clone.order_no = this.order_no;
        clone.company_name = this.company_name;
        clone.house_number = this.house_number;
        clone.house_suffix = this.house_suffix;
        clone.street_name = this.street_name;
        clone.street_type = this.street_type;
        clone.locality_name = this.locality_name;
        clone.postcode = this.postcode;
        clone.property_no = this.property_no;
        clone.address_ctr = this.address_ctr;
        clone.unit_no = this.unit_no;
        clone.street_suffix = this.street_suffix;
        clone.bank_ref = this.bank_ref;
        clone.status = this.status;
        clone.charge_balance = this.charge_balance;
        clone.override_legal_desc = this.override_legal_desc;
        clone.additional_desc = this.additional_desc;
        clone.property_type_desc = this.property_type_desc;
        clone.rate_notice_desc = this.rate_notice_desc;
        clone.rate_recover_desc = this.rate_recover_desc;
        clone.rate_analysis_desc = this.rate_analysis_desc;
        clone.assessment_no = this.assessment_no;
        clone.address_txt = this.address_txt;
        return clone;
    }
    /// <summary>
    /// Rebuilds the structure from a PowerBuilder any in one of two shapes. If the any holds an
    /// unbounded array, the structure is rebuilt slot by slot in declared member order. Otherwise
    /// the held value is returned as this structure.
    /// </summary>
    public static explicit operator c__prop_rating_details(Sybase.PowerBuilder.PBAny v)
    {
        // Picks the branch from the runtime type of the held value. An array produced by
        // ToUnboundedAnyArray, for example, takes the slot-by-slot path.
        if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
        {
            // The any itself, not its held value, is cast to the array type here, and the indexer
            // on the result supplies the elements read below.
            var val = (Sybase.PowerBuilder.PBUnboundedArray)v;
            var result = new c__prop_rating_details();
            // Slots are read from index 1 upward, so surname is slot 1, name_ctr slot 12 and
            // address_txt slot 35. Each element is wrapped as an any and then cast to the member's
            // PowerBuilder type.
            result.surname = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[1];
            result.given_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[2];
            result.title = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[3];
            result.initials = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[4];
            result.telephone = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[5];
            result.work_phone = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[6];
            result.mobile_phone = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[7];
            result.fax_no = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[8];
            result.email = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[9];
            result.name_origin = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[10];
            result.name_origin_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[11];
            // One of the four slots cast to PBLong instead of PBString; the others are 13, 22 and
            // 25. A slot holding a different kind of value depends on what that cast does with it.
            result.name_ctr = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)val[12];
            result.order_no = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)val[13];
            result.company_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[14];
            result.house_number = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[15];
            result.house_suffix = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[16];
            result.street_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[17];
            result.street_type = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[18];
            result.locality_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[19];
            result.postcode = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[20];
            result.property_no = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[21];
            result.address_ctr = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)val[22];
            result.unit_no = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[23];
            result.street_suffix = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[24];
            result.bank_ref = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)val[25];
            result.status = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[26];
            result.charge_balance = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[27];
            result.override_legal_desc = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[28];
            result.additional_desc = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[29];
            result.property_type_desc = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[30];
            result.rate_notice_desc = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[31];
            result.rate_recover_desc = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[32];
            result.rate_analysis_desc = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[33];
            result.assessment_no = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[34];
            // Reads the final slot, so the source array must have at least 35 elements for every
            // member to be filled.
            result.address_txt = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)val[35];
            return result;
        }
        else
        {
            // Non-array path: the held value is cast straight to this class, so it must already be
            // this structure. No member-by-member conversion happens here.
            return (c__prop_rating_details)v.Value;
        }
    }
    /// <summary>
    /// Flattens the structure into a new any-array, one element per member, in declared order. The
    /// order of these Add calls must stay in step with the slot numbers read by the explicit
    /// conversion so that the array rebuilds into the same members.
    /// </summary>
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        // A fresh array on each call, so callers never share one result between calls.
        var result = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        result.Add(new Sybase.PowerBuilder.PBAny(this.surname));
        result.Add(new Sybase.PowerBuilder.PBAny(this.given_name));
        result.Add(new Sybase.PowerBuilder.PBAny(this.title));
        result.Add(new Sybase.PowerBuilder.PBAny(this.initials));
        result.Add(new Sybase.PowerBuilder.PBAny(this.telephone));
        result.Add(new Sybase.PowerBuilder.PBAny(this.work_phone));
        result.Add(new Sybase.PowerBuilder.PBAny(this.mobile_phone));
        result.Add(new Sybase.PowerBuilder.PBAny(this.fax_no));
        result.Add(new Sybase.PowerBuilder.PBAny(this.email));
        result.Add(new Sybase.PowerBuilder.PBAny(this.name_origin));
        result.Add(new Sybase.PowerBuilder.PBAny(this.name_origin_code));
        // The four PBLong members are added in the same positions they are read from: 12, 13, 22
        // and 25 in the conversion's numbering.
        result.Add(new Sybase.PowerBuilder.PBAny(this.name_ctr));
        result.Add(new Sybase.PowerBuilder.PBAny(this.order_no));
        result.Add(new Sybase.PowerBuilder.PBAny(this.company_name));
        result.Add(new Sybase.PowerBuilder.PBAny(this.house_number));
        result.Add(new Sybase.PowerBuilder.PBAny(this.house_suffix));
        result.Add(new Sybase.PowerBuilder.PBAny(this.street_name));
        result.Add(new Sybase.PowerBuilder.PBAny(this.street_type));
        result.Add(new Sybase.PowerBuilder.PBAny(this.locality_name));
        result.Add(new Sybase.PowerBuilder.PBAny(this.postcode));
        result.Add(new Sybase.PowerBuilder.PBAny(this.property_no));
        result.Add(new Sybase.PowerBuilder.PBAny(this.address_ctr));
        result.Add(new Sybase.PowerBuilder.PBAny(this.unit_no));
        result.Add(new Sybase.PowerBuilder.PBAny(this.street_suffix));
        result.Add(new Sybase.PowerBuilder.PBAny(this.bank_ref));
        result.Add(new Sybase.PowerBuilder.PBAny(this.status));
        result.Add(new Sybase.PowerBuilder.PBAny(this.charge_balance));
        result.Add(new Sybase.PowerBuilder.PBAny(this.override_legal_desc));
        result.Add(new Sybase.PowerBuilder.PBAny(this.additional_desc));
        result.Add(new Sybase.PowerBuilder.PBAny(this.property_type_desc));
        result.Add(new Sybase.PowerBuilder.PBAny(this.rate_notice_desc));
        result.Add(new Sybase.PowerBuilder.PBAny(this.rate_recover_desc));
        result.Add(new Sybase.PowerBuilder.PBAny(this.rate_analysis_desc));
        result.Add(new Sybase.PowerBuilder.PBAny(this.assessment_no));
        // Last element added, matching slot 35 in the explicit conversion.
        result.Add(new Sybase.PowerBuilder.PBAny(this.address_txt));
        return result;
    }
}

/// <summary>
/// Mirrors the structure for marshaling. Fields are laid out in declared order, and Pack = 1 leaves
/// no padding between the int and string fields. With no CharSet named, strings marshal as ANSI,
/// the default for StructLayout.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__prop_rating_details_ansi
{
    public string surname;
    public string given_name;
    public string title;
    public string initials;
    public string telephone;
    public string work_phone;
    public string mobile_phone;
    public string fax_no;
    public string email;
    public string name_origin;
    public string name_origin_code;
    /// <summary>
    /// PowerBuilder longs appear here as int. The conversions below move values between PBLong and
    /// int in both directions.
    /// </summary>
    public int name_ctr;
    public int order_no;
    public string company_name;
    public string house_number;
    public string house_suffix;
    public string street_name;
    public string street_type;
    public string locality_name;
    public string postcode;
    public string property_no;
    public int address_ctr;
    public string unit_no;
    public string street_suffix;
    public int bank_ref;
    public string status;
    public string charge_balance;
    public string override_legal_desc;
    public string additional_desc;
    public string property_type_desc;
    public string rate_notice_desc;
    public string rate_recover_desc;
    public string rate_analysis_desc;
    public string assessment_no;
    public string address_txt;

    /// <summary>
    /// Copies every member of the class into a new ANSI struct, converting PBString to string and
    /// PBLong to int field by field. Passing null throws a NullReferenceException on the first
    /// member read.
    /// </summary>
    public static implicit operator c__prop_rating_details_ansi(c__prop_rating_details other)
    {
        return new c__prop_rating_details_ansi {
            surname = other.surname,
            given_name = other.given_name,
            title = other.title,
            initials = other.initials,
            telephone = other.telephone,
            work_phone = other.work_phone,
            mobile_phone = other.mobile_phone,
            fax_no = other.fax_no,
            email = other.email,
            name_origin = other.name_origin,
            name_origin_code = other.name_origin_code,
            name_ctr = other.name_ctr,
            order_no = other.order_no,
            company_name = other.company_name,
            house_number = other.house_number,
            house_suffix = other.house_suffix,
            street_name = other.street_name,
            street_type = other.street_type,
            locality_name = other.locality_name,
            postcode = other.postcode,
            property_no = other.property_no,
            address_ctr = other.address_ctr,
            unit_no = other.unit_no,
            street_suffix = other.street_suffix,
            bank_ref = other.bank_ref,
            status = other.status,
            charge_balance = other.charge_balance,
            override_legal_desc = other.override_legal_desc,
            additional_desc = other.additional_desc,
            property_type_desc = other.property_type_desc,
            rate_notice_desc = other.rate_notice_desc,
            rate_recover_desc = other.rate_recover_desc,
            rate_analysis_desc = other.rate_analysis_desc,
            assessment_no = other.assessment_no,
            address_txt = other.address_txt,
        };
    }

    /// <summary>
    /// Builds a new class instance from the struct with an object initializer, converting string to
    /// PBString and int to PBLong. The result comes from the parameterless constructor rather than
    /// Clone, so any base state comes from that constructor.
    /// </summary>
    public static implicit operator c__prop_rating_details(c__prop_rating_details_ansi other)
    {
        return new c__prop_rating_details {
            surname = other.surname,
            given_name = other.given_name,
            title = other.title,
            initials = other.initials,
            telephone = other.telephone,
            work_phone = other.work_phone,
            mobile_phone = other.mobile_phone,
            fax_no = other.fax_no,
            email = other.email,
            name_origin = other.name_origin,
            name_origin_code = other.name_origin_code,
            name_ctr = other.name_ctr,
            order_no = other.order_no,
            company_name = other.company_name,
            house_number = other.house_number,
            house_suffix = other.house_suffix,
            street_name = other.street_name,
            street_type = other.street_type,
            locality_name = other.locality_name,
            postcode = other.postcode,
            property_no = other.property_no,
            address_ctr = other.address_ctr,
            unit_no = other.unit_no,
            street_suffix = other.street_suffix,
            bank_ref = other.bank_ref,
            status = other.status,
            charge_balance = other.charge_balance,
            override_legal_desc = other.override_legal_desc,
            additional_desc = other.additional_desc,
            property_type_desc = other.property_type_desc,
            rate_notice_desc = other.rate_notice_desc,
            rate_recover_desc = other.rate_recover_desc,
            rate_analysis_desc = other.rate_analysis_desc,
            assessment_no = other.assessment_no,
            address_txt = other.address_txt,
        };
    }
}

/// <summary>
/// Same field list and packing as the ANSI struct, but CharSet.Unicode makes its string fields
/// marshal as UTF-16. Field order here must match the class and the ANSI struct.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__prop_rating_details_unicode
{
    public string surname;
    public string given_name;
    public string title;
    public string initials;
    public string telephone;
    public string work_phone;
    public string mobile_phone;
    public string fax_no;
    public string email;
    public string name_origin;
    public string name_origin_code;
    /// <summary>
    /// One of four int fields, with order_no, address_ctr and bank_ref. They occupy the same
    /// positions as in the ANSI struct.
    /// </summary>
    public int name_ctr;
    public int order_no;
    public string company_name;
    public string house_number;
    public string house_suffix;
    public string street_name;
    public string street_type;
    public string locality_name;
    public string postcode;
    public string property_no;
    public int address_ctr;
    public string unit_no;
    public string street_suffix;
    public int bank_ref;
    public string status;
    public string charge_balance;
    public string override_legal_desc;
    public string additional_desc;
    public string property_type_desc;
    public string rate_notice_desc;
    public string rate_recover_desc;
    public string rate_analysis_desc;
    public string assessment_no;
    public string address_txt;

    /// <summary>
    /// Copies the class into a new Unicode struct member by member, in the same way as the ANSI
    /// conversion. A null argument throws on the first member read.
    /// </summary>
    public static implicit operator c__prop_rating_details_unicode(c__prop_rating_details other)
    {
        return new c__prop_rating_details_unicode {
            surname = other.surname,
            given_name = other.given_name,
            title = other.title,
            initials = other.initials,
            telephone = other.telephone,
            work_phone = other.work_phone,
            mobile_phone = other.mobile_phone,
            fax_no = other.fax_no,
            email = other.email,
            name_origin = other.name_origin,
            name_origin_code = other.name_origin_code,
            name_ctr = other.name_ctr,
            order_no = other.order_no,
            company_name = other.company_name,
            house_number = other.house_number,
            house_suffix = other.house_suffix,
            street_name = other.street_name,
            street_type = other.street_type,
            locality_name = other.locality_name,
            postcode = other.postcode,
            property_no = other.property_no,
            address_ctr = other.address_ctr,
            unit_no = other.unit_no,
            street_suffix = other.street_suffix,
            bank_ref = other.bank_ref,
            status = other.status,
            charge_balance = other.charge_balance,
            override_legal_desc = other.override_legal_desc,
            additional_desc = other.additional_desc,
            property_type_desc = other.property_type_desc,
            rate_notice_desc = other.rate_notice_desc,
            rate_recover_desc = other.rate_recover_desc,
            rate_analysis_desc = other.rate_analysis_desc,
            assessment_no = other.assessment_no,
            address_txt = other.address_txt,
        };
    }

    /// <summary>
    /// Rebuilds the class from the Unicode struct into a freshly constructed instance, so it works
    /// the same way as the ANSI struct's conversion back.
    /// </summary>
    public static implicit operator c__prop_rating_details(c__prop_rating_details_unicode other)
    {
        return new c__prop_rating_details {
            surname = other.surname,
            given_name = other.given_name,
            title = other.title,
            initials = other.initials,
            telephone = other.telephone,
            work_phone = other.work_phone,
            mobile_phone = other.mobile_phone,
            fax_no = other.fax_no,
            email = other.email,
            name_origin = other.name_origin,
            name_origin_code = other.name_origin_code,
            name_ctr = other.name_ctr,
            order_no = other.order_no,
            company_name = other.company_name,
            house_number = other.house_number,
            house_suffix = other.house_suffix,
            street_name = other.street_name,
            street_type = other.street_type,
            locality_name = other.locality_name,
            postcode = other.postcode,
            property_no = other.property_no,
            address_ctr = other.address_ctr,
            unit_no = other.unit_no,
            street_suffix = other.street_suffix,
            bank_ref = other.bank_ref,
            status = other.status,
            charge_balance = other.charge_balance,
            override_legal_desc = other.override_legal_desc,
            additional_desc = other.additional_desc,
            property_type_desc = other.property_type_desc,
            rate_notice_desc = other.rate_notice_desc,
            rate_recover_desc = other.rate_recover_desc,
            rate_analysis_desc = other.rate_analysis_desc,
            assessment_no = other.assessment_no,
            address_txt = other.address_txt,
        };
    }
}
