/*
 * Defines a Unicode interop struct that mirrors the c__st_rs_kbase_det PowerBuilder structure,
 * with implicit conversions in both directions. The struct's fields are marshaled in declaration
 * order with one-byte packing. Both operators copy each field by name, casting between
 * PowerBuilder wrapper types and plain CLR types, so either side can be produced from the other
 * without touching individual members.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;


/// <summary>
/// Sequential layout with Pack=1 means native code sees the fields in exactly this order with no
/// padding, so moving, adding or retyping a field changes the layout it must match; CharSet.Unicode
/// makes the strings UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__st_rs_kbase_det_unicode {

	[MarshalAs(UnmanagedType.LPWStr,SizeConst=1)]
	public string s_operation;
	[MarshalAs(UnmanagedType.LPWStr,SizeConst=1)]
	public string s_mode;
	/// <summary>
	/// The decimal fields use the CLR decimal layout, while the int fields further down receive
	/// PowerBuilder long values, which are 32-bit.
	/// </summary>
	public decimal s_picked_step;
	public decimal s_array_cnt;
	[MarshalAs(UnmanagedType.LPWStr,SizeConst=64)]
	public string s_head_txt;
	[MarshalAs(UnmanagedType.LPWStr,SizeConst=64)]
	public string s_cur_name;
	[MarshalAs(UnmanagedType.LPWStr,SizeConst=64)]
	public string s_top_txt;
	[MarshalAs(UnmanagedType.LPWStr,SizeConst=64)]
	public string s_bottom_txt;
	[MarshalAs(UnmanagedType.LPWStr,SizeConst=1)]
	public string s_back_ind;
	[MarshalAs(UnmanagedType.LPWStr,SizeConst=1)]
	public string s_next_ind;
	[MarshalAs(UnmanagedType.LPWStr,SizeConst=5)]
	public string s_cur_scode;
	[MarshalAs(UnmanagedType.LPWStr,SizeConst=5)]
	public string s_cur_rcode;
	[MarshalAs(UnmanagedType.LPWStr,SizeConst=5)]
	public string s_cur_fcode;
	[MarshalAs(UnmanagedType.LPWStr,SizeConst=2048)]
	public string s_cur_url;
	[MarshalAs(UnmanagedType.LPWStr,SizeConst=8192)]
	public string s_cur_doc;
	public int s_cur_step;
	[MarshalAs(UnmanagedType.LPWStr,SizeConst=254)]
	public string ws_message;
	public int ws_status;
	public int s_prev_step;
	/// <summary>
	/// Builds the interop struct by casting each PowerBuilder wrapper field to its CLR type; fields
	/// are matched by name, so the order here need not follow the struct layout.
	/// </summary>
	public static implicit operator c__st_rs_kbase_det_unicode(c__st_rs_kbase_det other)
	{
	return new c__st_rs_kbase_det_unicode {

	s_operation = (string) other.s_operation
, s_mode = (string) other.s_mode
, s_picked_step = (decimal) other.s_picked_step
, s_array_cnt = (decimal) other.s_array_cnt
, s_head_txt = (string) other.s_head_txt
, s_cur_name = (string) other.s_cur_name
, s_top_txt = (string) other.s_top_txt
, s_bottom_txt = (string) other.s_bottom_txt
, s_back_ind = (string) other.s_back_ind
, s_next_ind = (string) other.s_next_ind
, s_cur_scode = (string) other.s_cur_scode
, s_cur_rcode = (string) other.s_cur_rcode
, s_cur_fcode = (string) other.s_cur_fcode
, s_cur_url = (string) other.s_cur_url
, s_cur_doc = (string) other.s_cur_doc
, s_cur_step = (int) other.s_cur_step
, ws_message = (string) other.ws_message
, ws_status = (int) other.ws_status
, s_prev_step = (int) other.s_prev_step
	};
	}

	/// <summary>
	/// Creates a new PowerBuilder structure and wraps each value back into PBString, PBDecimal or
	/// PBLong, so every field of the result is set from this struct.
	/// </summary>
	public static implicit operator c__st_rs_kbase_det(c__st_rs_kbase_det_unicode other)
	{
		c__st_rs_kbase_det vResult = new c__st_rs_kbase_det() ;

		vResult.s_operation = (PBString) other.s_operation;
		vResult.s_mode = (PBString) other.s_mode;
		vResult.s_picked_step = (PBDecimal) other.s_picked_step;
		vResult.s_array_cnt = (PBDecimal) other.s_array_cnt;
		vResult.s_head_txt = (PBString) other.s_head_txt;
		vResult.s_cur_name = (PBString) other.s_cur_name;
		vResult.s_top_txt = (PBString) other.s_top_txt;
		vResult.s_bottom_txt = (PBString) other.s_bottom_txt;
		vResult.s_back_ind = (PBString) other.s_back_ind;
		vResult.s_next_ind = (PBString) other.s_next_ind;
		vResult.s_cur_scode = (PBString) other.s_cur_scode;
		vResult.s_cur_rcode = (PBString) other.s_cur_rcode;
		vResult.s_cur_fcode = (PBString) other.s_cur_fcode;
		vResult.s_cur_url = (PBString) other.s_cur_url;
		vResult.s_cur_doc = (PBString) other.s_cur_doc;
		vResult.s_cur_step = (PBLong) other.s_cur_step;
		vResult.ws_message = (PBString) other.ws_message;
		vResult.ws_status = (PBLong) other.ws_status;
		vResult.s_prev_step = (PBLong) other.s_prev_step;
	
		return vResult ;
	}
}
