/*
 * Marshalling counterpart of c__address_types_details, with ANSI strings in a packed sequential
 * layout. The two implicit operators copy both string fields in each direction. Passing a null
 * details object throws NullReferenceException at the first field read.
 */
using System.Runtime.InteropServices;



[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__address_types_details_ansi
{
	public string	address_type;
	public string	address_type_desc;
    public static implicit operator c__address_types_details_ansi(c__address_types_details other)
    {
        c__address_types_details_ansi ret = new c__address_types_details_ansi();
        ret.address_type =  (string)other.address_type;
        ret.address_type_desc =  (string)other.address_type_desc;
        return ret;
    }
    public static implicit operator c__address_types_details(c__address_types_details_ansi other)
    {
        c__address_types_details ret = new c__address_types_details();
        ret.address_type =   other.address_type;
        ret.address_type_desc =   other.address_type_desc;
        return ret;
    }
}
