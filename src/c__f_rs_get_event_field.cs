/*
 * Finds the next field name written between '<' and '>' in the text held by the parameter
 * structure, searching after position s_from. One pass looks for the opening '<' and a second pass
 * from there looks for the closing '>'. The name and its bounds go into the copy that is returned.
 * s_from is moved to the closing position so repeated calls walk through the text one field at a
 * time.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_get_event_field",PBGroupType.Function,@"c:\devt\merit\belnenor\velsavik.pbl",null)]
public class c__f_rs_get_event_field : PBFunction_Object
{
	[PBFunction("f_rs_get_event_field",PBModifier.None,PBFunctionType.GlobalFunction)]
	public static c__st_rs_enotify_ret f_rs_get_event_field(c__st_rs_enotify_ret a_params){

	PBLong ll_from=PBLong.DefaultValue,ll_start=PBLong.DefaultValue,ll_end=PBLong.DefaultValue,ll_i=PBLong.DefaultValue,ll_last=PBLong.DefaultValue,
	ll_len=PBLong.DefaultValue;
	PBString ls_char=PBString.DefaultValue,ls_current_txt=PBString.DefaultValue,ls_fld_name=PBString.DefaultValue,ls_word=PBString.DefaultValue,ls_cont=PBString.DefaultValue,
	ls_cont_word=PBString.DefaultValue;

	c__st_rs_enotify_ret lu_params=null;
	lu_params =(c__st_rs_enotify_ret) ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_enotify_ret));

	// All results are written to the value returned by PBClone, and that value is what the
	// function returns.
	lu_params = PBSystemFunctions.PBClone(a_params);

	ls_current_txt = lu_params.s_current_txt;
	ll_from = lu_params.s_from;
	ll_len = PBSystemFunctions.Len(ls_current_txt);

	ll_i = ll_from;
	ls_fld_name = new PBString("");
	ls_cont = new PBString("Y");
	ls_cont_word = new PBString("N");
	while(ls_cont == new PBString("Y"))
	{
		// The index is advanced before each read, so the search starts at the character after
		// s_from. The ">=" test stops one short, so the final character is never taken as '<'.
		ll_i = ll_i + new PBInt(1);
		if(ll_i >= ll_len)
		{
			ls_cont = new PBString("N");
		}
		else
		{
			ls_char = PBSystemFunctions.Mid(ls_current_txt,ll_i,new PBInt(1));
			if(ls_char == new PBString("<"))
			{
				ll_start = ll_i;
				ls_cont = new PBString("N");
				ls_cont_word = new PBString("Y");
			}
		}
	}
	// If no '<' was found, the name is empty and both bounds are 0.
	if(ls_cont_word == new PBString("N"))
	{
		ls_fld_name = new PBString("");
		ll_start = new PBInt(0);
		ll_end = new PBInt(0);
	}
	else
	{
		ls_word = new PBString("N");
		ls_cont = new PBString("Y");

		while(ls_cont == new PBString("Y"))
		{
			ll_i = ll_i + new PBInt(1);
			// Unlike the first pass, this search may read the last character. A '<' with no later
			// '>' falls through to the empty result.
			if(ll_i <=ll_len)
			{
				ls_char = PBSystemFunctions.Mid(ls_current_txt,ll_i,new PBInt(1));
				if(ls_char == new PBString(">"))
				{
					ll_end = ll_i;
					ls_cont = new PBString("N");
					ls_word = new PBString("Y");
				}
			}
			else
			{
				ls_cont = new PBString("N");
			}
		}
		if(ls_word == new PBString("Y"))
		{
			ll_end = ll_i;
			// Example: "ab<xy>c" with s_from 0 gives '<' at 3 and '>' at 6. start becomes 4 and
			// the length is 6 - 4 = 2, so the name is "xy".
			ll_start = ll_start + new PBInt(1);
			ll_last = ll_end - ll_start;
			ls_fld_name = PBSystemFunctions.Mid(ls_current_txt,ll_start,ll_last);
		}
		else
		{
			ls_fld_name = new PBString("");
			ll_start = new PBInt(0);
		   ll_end = new PBInt(0);
		}
	}

	lu_params.s_fld_name = ls_fld_name;
	lu_params.s_start = ll_start;
	lu_params.s_end = ll_end;
	// The next call resumes after the '>'. When no field is found, s_from becomes 0.
	lu_params.s_from = ll_end;
	return lu_params;
}






	public c__f_rs_get_event_field(){}


}
