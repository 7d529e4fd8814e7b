using System;
using System.Data.Common;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__officer_options_ansi {
    public string available_ind;
    
    public DateTime unavailable_from;
    
    public DateTime unavailable_to;
    
    public string alternate_officer_code;
    
    public string alternate_officer_name;
    
    public string start_screen;
    
    public string colour_theme;
    
    public int def_req_filter_code;
    
    public string def_req_filter_name;
    
    public int def_act_filter_code;
    
    public string def_act_filter_name;
    
    public string req_dets_bef_sum;
    
    public string ws_message;
    
    public int ws_status;
    
    public string role_code;
    
    public string role_name;
    
    public string tablet_view;
    
    public string session_timeout;
    
    public string start_screen_code;
    
    public string rpt_list_min_row;
    
    public string launch_browser;

    public static implicit operator c__officer_options_ansi (c__officer_options other) {
        c__officer_options_ansi ret;
        ret.available_ind = (string)other.available_ind;
        ret.unavailable_from = (DateTime)other.unavailable_from;
        ret.unavailable_to = (DateTime)other.unavailable_to;
        ret.alternate_officer_code = (string)other.alternate_officer_code;
        ret.alternate_officer_name = (string)other.alternate_officer_name;
        ret.start_screen = (string)other.start_screen;
        ret.colour_theme = (string)other.colour_theme;
        ret.def_req_filter_code = (int)other.def_req_filter_code;
        ret.def_req_filter_name = (string)other.def_req_filter_name;
        ret.def_act_filter_code = (int)other.def_act_filter_code;
        ret.def_act_filter_name = (string)other.def_act_filter_name;
        ret.req_dets_bef_sum = (string)other.req_dets_bef_sum;
        ret.ws_message = (string)other.ws_message;
        ret.ws_status = (int)other.ws_status;
        ret.role_code = (string)other.role_code;
        ret.role_name = (string)other.role_name;
        ret.tablet_view = (string)other.tablet_view;
        ret.session_timeout = (string)other.session_timeout;
        ret.start_screen_code = (string)other.start_screen_code;
        ret.rpt_list_min_row = (string)other.rpt_list_min_row;
        ret.launch_browser = (string)other.launch_browser;
        return ret;
    }

    public static implicit operator c__officer_options (c__officer_options_ansi other) {
        c__officer_options ret = new c__officer_options();
        ret.available_ind = (Sybase.PowerBuilder.PBString)other.available_ind;
        ret.unavailable_from = (Sybase.PowerBuilder.PBDateTime)other.unavailable_from;
        ret.unavailable_to = (Sybase.PowerBuilder.PBDateTime)other.unavailable_to;
        ret.alternate_officer_code = (Sybase.PowerBuilder.PBString)other.alternate_officer_code;
        ret.alternate_officer_name = (Sybase.PowerBuilder.PBString)other.alternate_officer_name;
        ret.start_screen = (Sybase.PowerBuilder.PBString)other.start_screen;
        ret.colour_theme = (Sybase.PowerBuilder.PBString)other.colour_theme;
        ret.def_req_filter_code = (Sybase.PowerBuilder.PBLong)other.def_req_filter_code;
        ret.def_req_filter_name = (Sybase.PowerBuilder.PBString)other.def_req_filter_name;
        ret.def_act_filter_code = (Sybase.PowerBuilder.PBLong)other.def_act_filter_code;
        ret.def_act_filter_name = (Sybase.PowerBuilder.PBString)other.def_act_filter_name;
        ret.req_dets_bef_sum = (Sybase.PowerBuilder.PBString)other.req_dets_bef_sum;
        ret.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
        ret.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
        ret.role_code = (Sybase.PowerBuilder.PBString)other.role_code;
        ret.role_name = (Sybase.PowerBuilder.PBString)other.role_name;
        ret.tablet_view = (Sybase.PowerBuilder.PBString)other.tablet_view;
        ret.session_timeout = (Sybase.PowerBuilder.PBString)other.session_timeout;
        ret.start_screen_code = (Sybase.PowerBuilder.PBString)other.start_screen_code;
        ret.rpt_list_min_row = (Sybase.PowerBuilder.PBString)other.rpt_list_min_row;
        ret.launch_browser = (Sybase.PowerBuilder.PBString)other.launch_browser;
        return ret;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__officer_options_unicode {
    public string available_ind;
    
    public DateTime unavailable_from;
    
    public DateTime unavailable_to;
    
    public string alternate_officer_code;
    
    public string alternate_officer_name;
    
    public string start_screen;
    
    public string colour_theme;
    
    public int def_req_filter_code;
    
    public string def_req_filter_name;
    
    public int def_act_filter_code;
    
    public string def_act_filter_name;
    
    public string req_dets_bef_sum;
    
    public string ws_message;
    
    public int ws_status;
    
    public string role_code;
    
    public string role_name;
    
    public string tablet_view;
    
    public string session_timeout;
    
    public string start_screen_code;
    
    public string rpt_list_min_row;
    
    public string launch_browser;

    public static implicit operator c__officer_options_unicode (c__officer_options other) {
        c__officer_options_unicode ret;
        ret.available_ind = (string)other.available_ind;
        ret.unavailable_from = (DateTime)other.unavailable_from;
        ret.unavailable_to = (DateTime)other.unavailable_to;
        ret.alternate_officer_code = (string)other.alternate_officer_code;
        ret.alternate_officer_name = (string)other.alternate_officer_name;
        ret.start_screen = (string)other.start_screen;
        ret.colour_theme = (string)other.colour_theme;
        ret.def_req_filter_code = (int)other.def_req_filter_code;
        ret.def_req_filter_name = (string)other.def_req_filter_name;
        ret.def_act_filter_code = (int)other.def_act_filter_code;
        ret.def_act_filter_name = (string)other.def_act_filter_name;
        ret.req_dets_bef_sum = (string)other.req_dets_bef_sum;
        ret.ws_message = (string)other.ws_message;
        ret.ws_status = (int)other.ws_status;
        ret.role_code = (string)other.role_code;
        ret.role_name = (string)other.role_name;
        ret.tablet_view = (string)other.tablet_view;
        ret.session_timeout = (string)other.session_timeout;
        ret.start_screen_code = (string)other.start_screen_code;
        ret.rpt_list_min_row = (string)other.rpt_list_min_row;
        ret.launch_browser = (string)other.launch_browser;
        return ret;
    }

    public static implicit operator c__officer_options (c__officer_options_unicode other) {
        c__officer_options ret = new c__officer_options();
        ret.available_ind = (Sybase.PowerBuilder.PBString)other.available_ind;
        ret.unavailable_from = (Sybase.PowerBuilder.PBDateTime)other.unavailable_from;
        ret.unavailable_to = (Sybase.PowerBuilder.PBDateTime)other.unavailable_to;
        ret.alternate_officer_code = (Sybase.PowerBuilder.PBString)other.alternate_officer_code;
        ret.alternate_officer_name = (Sybase.PowerBuilder.PBString)other.alternate_officer_name;
        ret.start_screen = (Sybase.PowerBuilder.PBString)other.start_screen;
        ret.colour_theme = (Sybase.PowerBuilder.PBString)other.colour_theme;
        ret.def_req_filter_code = (Sybase.PowerBuilder.PBLong)other.def_req_filter_code;
        ret.def_req_filter_name = (Sybase.PowerBuilder.PBString)other.def_req_filter_name;
        ret.def_act_filter_code = (Sybase.PowerBuilder.PBLong)other.def_act_filter_code;
        ret.def_act_filter_name = (Sybase.PowerBuilder.PBString)other.def_act_filter_name;
        ret.req_dets_bef_sum = (Sybase.PowerBuilder.PBString)other.req_dets_bef_sum;
        ret.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
        ret.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
        ret.role_code = (Sybase.PowerBuilder.PBString)other.role_code;
        ret.role_name = (Sybase.PowerBuilder.PBString)other.role_name;
        ret.tablet_view = (Sybase.PowerBuilder.PBString)other.tablet_view;
        ret.session_timeout = (Sybase.PowerBuilder.PBString)other.session_timeout;
        ret.start_screen_code = (Sybase.PowerBuilder.PBString)other.start_screen_code;
        ret.rpt_list_min_row = (Sybase.PowerBuilder.PBString)other.rpt_list_min_row;
        ret.launch_browser = (Sybase.PowerBuilder.PBString)other.launch_browser;
        return ret;
    }
}

[Sybase.PowerBuilder.PBGroupAttribute("officer_options", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl")]
public class c__officer_options : Sybase.PowerBuilder.PBStructure {
    #if !_PB_COMPILER
    #else
    [IgnoreOnCopy]
    #endif
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.Inherit)]
    public new Sybase.PowerBuilder.PBUnboundedAnyArray u_pbinherit;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.String)]
    public Sybase.PowerBuilder.PBString available_ind = Sybase.PowerBuilder.PBString.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.DateTime)]
    public Sybase.PowerBuilder.PBDateTime unavailable_from = Sybase.PowerBuilder.PBDateTime.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.DateTime)]
    public Sybase.PowerBuilder.PBDateTime unavailable_to = Sybase.PowerBuilder.PBDateTime.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.String)]
    public Sybase.PowerBuilder.PBString alternate_officer_code = Sybase.PowerBuilder.PBString.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.String)]
    public Sybase.PowerBuilder.PBString alternate_officer_name = Sybase.PowerBuilder.PBString.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.String)]
    public Sybase.PowerBuilder.PBString start_screen = Sybase.PowerBuilder.PBString.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.String)]
    public Sybase.PowerBuilder.PBString colour_theme = Sybase.PowerBuilder.PBString.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.Int)]
    public Sybase.PowerBuilder.PBLong def_req_filter_code = Sybase.PowerBuilder.PBLong.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.String)]
    public Sybase.PowerBuilder.PBString def_req_filter_name = Sybase.PowerBuilder.PBString.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.Int)]
    public Sybase.PowerBuilder.PBLong def_act_filter_code = Sybase.PowerBuilder.PBLong.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.String)]
    public Sybase.PowerBuilder.PBString def_act_filter_name = Sybase.PowerBuilder.PBString.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.String)]
    public Sybase.PowerBuilder.PBString req_dets_bef_sum = Sybase.PowerBuilder.PBString.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.String)]
    public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.Int)]
    public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.String)]
    public Sybase.PowerBuilder.PBString role_code = Sybase.PowerBuilder.PBString.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.String)]
    public Sybase.PowerBuilder.PBString role_name = Sybase.PowerBuilder.PBString.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.String)]
    public Sybase.PowerBuilder.PBString tablet_view = Sybase.PowerBuilder.PBString.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.String)]
    public Sybase.PowerBuilder.PBString session_timeout = Sybase.PowerBuilder.PBString.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.String)]
    public Sybase.PowerBuilder.PBString start_screen_code = Sybase.PowerBuilder.PBString.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.String)]
    public Sybase.PowerBuilder.PBString rpt_list_min_row = Sybase.PowerBuilder.PBString.DefaultValue;
    
    [Sybase.PowerBuilder.PBMemberAttribute(Sybase.PowerBuilder.PBMemberType.String)]
    public Sybase.PowerBuilder.PBString launch_browser = Sybase.PowerBuilder.PBString.DefaultValue;

    public override object Clone() {
        c__officer_options __pbvalue = (c__officer_options)this.MemberwiseClone();
        __pbvalue.available_ind = this.available_ind;
        __pbvalue.unavailable_from = this.unavailable_from;
        __pbvalue.unavailable_to = this.unavailable_to;
        __pbvalue.alternate_officer_code = this.alternate_officer_code;
        __pbvalue.alternate_officer_name = this.alternate_officer_name;
        __pbvalue.start_screen = this.start_screen;
        __pbvalue.colour_theme = this.colour_theme;
        __pbvalue.def_req_filter_code = this.def_req_filter_code;
        __pbvalue.def_req_filter_name = this.def_req_filter_name;
        __pbvalue.def_act_filter_code = this.def_act_filter_code;
        __pbvalue.def_act_filter_name = this.def_act_filter_name;
        __pbvalue.req_dets_bef_sum = this.req_dets_bef_sum;
        __pbvalue.ws_message = this.ws_message;
        __pbvalue.ws_status = this.ws_status;
        __pbvalue.role_code = this.role_code;
        __pbvalue.role_name = this.role_name;
        __pbvalue.tablet_view = this.tablet_view;
        __pbvalue.session_timeout = this.session_timeout;
        __pbvalue.start_screen_code = this.start_screen_code;
        __pbvalue.rpt_list_min_row = this.rpt_list_min_row;
        __pbvalue.launch_browser = this.launch_browser;
        return __pbvalue;
    }

	/// <summary>
	/// Reading relies on the same 21-slot order that ToUnboundedAnyArray writes; a shorter list
	/// fails at the first absent index.
	/// </summary>
	public static explicit operator c__officer_options(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray ls_val = (PBUnboundedArray)(PBArray)v;
			c__officer_options ls_ret = new c__officer_options();
			ls_ret.available_ind = (PBString)(PBAny)((PBArray)ls_val)[1];
			// Slots 2 and 3 must hold date-time values and slots 8, 10 and 14 long values; a
			// string in any of them fails the cast rather than being converted.
			ls_ret.unavailable_from = (PBDateTime)(PBAny)((PBArray)ls_val)[2];
			ls_ret.unavailable_to = (PBDateTime)(PBAny)((PBArray)ls_val)[3];
			ls_ret.alternate_officer_code = (PBString)(PBAny)((PBArray)ls_val)[4];
			ls_ret.alternate_officer_name = (PBString)(PBAny)((PBArray)ls_val)[5];
			ls_ret.start_screen = (PBString)(PBAny)((PBArray)ls_val)[6];
			ls_ret.colour_theme = (PBString)(PBAny)((PBArray)ls_val)[7];
			ls_ret.def_req_filter_code = (PBLong)(PBAny)((PBArray)ls_val)[8];
			ls_ret.def_req_filter_name = (PBString)(PBAny)((PBArray)ls_val)[9];
			ls_ret.def_act_filter_code = (PBLong)(PBAny)((PBArray)ls_val)[10];
			ls_ret.def_act_filter_name = (PBString)(PBAny)((PBArray)ls_val)[11];
			ls_ret.req_dets_bef_sum = (PBString)(PBAny)((PBArray)ls_val)[12];
			ls_ret.ws_message = (PBString)(PBAny)((PBArray)ls_val)[13];
			ls_ret.ws_status = (PBLong)(PBAny)((PBArray)ls_val)[14];
			ls_ret.role_code = (PBString)(PBAny)((PBArray)ls_val)[15];
			ls_ret.role_name = (PBString)(PBAny)((PBArray)ls_val)[16];
			ls_ret.tablet_view = (PBString)(PBAny)((PBArray)ls_val)[17];
			// The session timeout and minimum report rows arrive as text, not numbers, so any
			// parsing happens in the caller.
			ls_ret.session_timeout = (PBString)(PBAny)((PBArray)ls_val)[18];
			ls_ret.start_screen_code = (PBString)(PBAny)((PBArray)ls_val)[19];
			ls_ret.rpt_list_min_row = (PBString)(PBAny)((PBArray)ls_val)[20];
			ls_ret.launch_browser = (PBString)(PBAny)((PBArray)ls_val)[21];
			return ls_ret;
		}
		else
		{
			// Non-list values must already hold an options structure.
			return (c__officer_options)(v.Value);
		}
	}

	/// <summary>
	/// Writes all 21 fields in the order the explicit operator reads them back, so status and
	/// message sit at slots 14 and 13, not first as in the notify list.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ls_ret = new PBUnboundedAnyArray();
		ls_ret.Add(new PBAny(this.available_ind));
		ls_ret.Add(new PBAny(this.unavailable_from));
		ls_ret.Add(new PBAny(this.unavailable_to));
		ls_ret.Add(new PBAny(this.alternate_officer_code));
		ls_ret.Add(new PBAny(this.alternate_officer_name));
		ls_ret.Add(new PBAny(this.start_screen));
		ls_ret.Add(new PBAny(this.colour_theme));
		ls_ret.Add(new PBAny(this.def_req_filter_code));
		ls_ret.Add(new PBAny(this.def_req_filter_name));
		ls_ret.Add(new PBAny(this.def_act_filter_code));
		ls_ret.Add(new PBAny(this.def_act_filter_name));
		ls_ret.Add(new PBAny(this.req_dets_bef_sum));
		ls_ret.Add(new PBAny(this.ws_message));
		ls_ret.Add(new PBAny(this.ws_status));
		ls_ret.Add(new PBAny(this.role_code));
		ls_ret.Add(new PBAny(this.role_name));
		ls_ret.Add(new PBAny(this.tablet_view));
		ls_ret.Add(new PBAny(this.session_timeout));
		ls_ret.Add(new PBAny(this.start_screen_code));
		ls_ret.Add(new PBAny(this.rpt_list_min_row));
		ls_ret.Add(new PBAny(this.launch_browser));
		return ls_ret;
	}

    public c__officer_options () {}
}
