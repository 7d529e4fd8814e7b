/*
 * Two byte-packed, sequential value structs mirror the request_id, ws_status and ws_message fields
 * of c__reassign_list as plain int and string values, giving the data a flat native layout. The
 * first marshals its string with the default ANSI char set and the second as Unicode. Each struct
 * supplies implicit conversions in both directions that cast field by field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Web;
using Microsoft.Win32;
using Sybase.PowerBuilder;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__reassign_list_ansi
{
    public int request_id;
    public int ws_status;
    public string ws_message;

    public static implicit operator c__reassign_list_ansi(c__reassign_list other)
    {
        return new c__reassign_list_ansi {
            request_id = (int)other.request_id, 
            ws_status = (int)other.ws_status, 
            ws_message = (string)other.ws_message
        };
    }

    /// <summary>
    /// Converting back always builds a fresh c__reassign_list and wraps each plain value in PBLong
    /// or PBString.
    /// </summary>
    public static implicit operator c__reassign_list(c__reassign_list_ansi other)
    {
        c__reassign_list target = new c__reassign_list();
        target.request_id = (PBLong)other.request_id;
        target.ws_status = (PBLong)other.ws_status;
        target.ws_message = (PBString)other.ws_message;
		return target;
    }
}


/// <summary>
/// Identical to the ANSI form except for CharSet.Unicode, which changes only how ws_message is
/// marshaled.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__reassign_list_unicode
{
    public int request_id;
    public int ws_status;
    public string ws_message;

    public static implicit operator c__reassign_list_unicode(c__reassign_list other)
    {
        return new c__reassign_list_unicode {
            request_id = (int)other.request_id, 
            ws_status = (int)other.ws_status, 
            ws_message = (string)other.ws_message
        };
    }

    public static implicit operator c__reassign_list(c__reassign_list_unicode other)
    {
        c__reassign_list target = new c__reassign_list();
        target.request_id = (PBLong)other.request_id;
        target.ws_status = (PBLong)other.ws_status;
        target.ws_message = (PBString)other.ws_message;
		return target;
    }
}
