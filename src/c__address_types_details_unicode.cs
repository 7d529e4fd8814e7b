/*
 * Unicode marshalling counterpart of c__address_types_details, in a packed sequential layout. Both
 * string fields are copied in each direction by the implicit operators. The reverse operator
 * always allocates a new details object, and a null source object throws NullReferenceException
 * when its first field is read.
 */
using System.Runtime.InteropServices;



[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__address_types_details_unicode
{
	public string	address_type;
	public string	address_type_desc;
    public static implicit operator c__address_types_details_unicode(c__address_types_details other)
    {
        c__address_types_details_unicode ret = new c__address_types_details_unicode();
        ret.address_type =  (string)other.address_type;
        ret.address_type_desc =  (string)other.address_type_desc;
        return ret;
    }
    public static implicit operator c__address_types_details(c__address_types_details_unicode other)
    {
        c__address_types_details ret = new c__address_types_details();
        ret.address_type =   other.address_type;
        ret.address_type_desc =   other.address_type_desc;
        return ret;
    }
}
