/*
 * Holds one name-to-address link as two PBLong ids in a PowerBuilder structure, plus two
 * native-interop structs that copy those ids to and from plain ints. The PBAny operator and
 * ToUnboundedAnyArray use the same positional order, name_id first and address_id second, so the
 * two must change together.
 */
using Sybase.PowerBuilder;
using System;

/// <summary>
/// Marks the class as the PowerBuilder structure request_name_addr_xref within the named library.
/// </summary>
[PBGroup("request_name_addr_xref", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__request_name_addr_xref : PBStructure
{
    public PBLong name_id = PBLong.DefaultValue;
    public PBLong address_id = PBLong.DefaultValue;

    /// <summary>
    /// Starts from base.Clone and then copies both ids onto the copy.
    /// </summary>
    public override Object Clone()
    {
        c__request_name_addr_xref other = (c__request_name_addr_xref)base.Clone();

        other.name_id = this.name_id;
        other.address_id = this.address_id;

        return other;
    }

    /// <summary>
    /// An unbounded array is read by position, element 1 into name_id and element 2 into
    /// address_id. Any other value is cast directly, so a PBAny holding some other type fails the
    /// cast.
    /// </summary>
    public static explicit operator c__request_name_addr_xref(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
            c__request_name_addr_xref value = new c__request_name_addr_xref();

            value.name_id = (PBLong)(PBAny)a[1];
            value.address_id = (PBLong)(PBAny)a[2];

            return value;
        }

        return (c__request_name_addr_xref)v.Value;
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray a = new PBUnboundedAnyArray();

        a.Add(new PBAny(this.name_id));
        a.Add(new PBAny(this.address_id));

        return a;
    }
}

/// <summary>
/// Both fields are ints, so the ANSI and Unicode structs share the same 8-byte layout and the
/// CharSet setting has nothing to apply to.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__request_name_addr_xref_ansi
{
    public int name_id;
    public int address_id;

    public static implicit operator c__request_name_addr_xref_ansi(c__request_name_addr_xref other)
    {
        c__request_name_addr_xref_ansi ret = new c__request_name_addr_xref_ansi();
        ret.name_id = (int)other.name_id;
        ret.address_id = (int)other.address_id;

        return ret;
    }

    public static implicit operator c__request_name_addr_xref(c__request_name_addr_xref_ansi other)
    {
        c__request_name_addr_xref ret = new c__request_name_addr_xref();
        ret.name_id = (PBLong)other.name_id;
        ret.address_id = (PBLong)other.address_id;

        return ret;
    }
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__request_name_addr_xref_unicode
{
    public int name_id;
    public int address_id;

    public static implicit operator c__request_name_addr_xref_unicode(c__request_name_addr_xref other)
    {
        c__request_name_addr_xref_unicode ret = new c__request_name_addr_xref_unicode();
        ret.name_id = (int)other.name_id;
        ret.address_id = (int)other.address_id;

        return ret;
    }

    public static implicit operator c__request_name_addr_xref(c__request_name_addr_xref_unicode other)
    {
        c__request_name_addr_xref ret = new c__request_name_addr_xref();
        ret.name_id = (PBLong)other.name_id;
        ret.address_id = (PBLong)other.address_id;

        return ret;
    }
}
