/*
 * Replaces each "<code>" tag in a text with a value. A "request_id" tag becomes the request
 * number, and any other code is resolved by of_get_notify_bm_data. Request details are first
 * loaded into the instance datastore, then the first remaining tag is spliced out on each pass
 * until none is left.
 */
using Sybase.PowerBuilder;

[PBGroup("u_rs_nvo_dwsrv_output", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__u_rs_nvo_dwsrv_output:PBNonVisualObject {
	#region User-Declared Functions
	[PBFunction("of_get_notify_bookmarks", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString of_get_notify_bookmarks(PBLong a_req_id, PBLong a_name_id, PBString a_orig_txt, PBLong a_act_id){
		PBLong ll_req_id= PBLong.DefaultValue, ll_style_id= PBLong.DefaultValue, ll_len= PBLong.DefaultValue, ll_start= PBLong.DefaultValue, ll_end= PBLong.DefaultValue, ll_end2= PBLong.DefaultValue;
		PBString ls_new_txt= PBString.DefaultValue, ls_coded_txt= PBString.DefaultValue, ls_value= PBString.DefaultValue, ls_ret= PBString.DefaultValue, ls_before_val= PBString.DefaultValue, ls_after_val= PBString.DefaultValue;
		ll_req_id = a_req_id;
		ll_style_id = a_name_id;
		ls_ret = a_orig_txt;
		// Each call replaces the instance datastore and fills it for this request before any tag
		// is resolved.
		i_ds_req_details = (PBDataStore)CreateInstance(typeof(PBDataStore));
		i_ds_req_details.DataObject = "d_rs_req_details";
		i_ds_req_details.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
		i_ds_req_details.Retrieve(ll_req_id);
		ll_len = PBSystemFunctions.Len(ls_ret);
		ll_start = 1;
		ll_end = 1;
		// Every pass searches from the start of the rebuilt text, so a "<" inside an inserted
		// value is scanned again.
		while ( (ll_start > 0 && ll_end > 0)) {
			ls_new_txt = ls_ret;
			ll_start = PBSystemFunctions.Pos(ls_ret, "<");
			ll_end = PBSystemFunctions.Pos(ls_ret, ">");
			ls_new_txt = PBSystemFunctions.Mid(ls_ret, ll_start + 1);
			ll_end2 = PBSystemFunctions.Pos(ls_new_txt, ">");
			// For "Hi <name>!", ll_start is 4, ls_new_txt is "name>!", ll_end2 is 5 and the code
			// is "name".
			ls_coded_txt = PBSystemFunctions.Mid(ls_new_txt, 1, ll_end2 - 1);
			if (ll_start > 0 && !((bool)(PBSystemFunctions.IsNull(ls_coded_txt) | ls_coded_txt == ""))) {
				if (ls_coded_txt == "request_id") {
					ls_value = PBSystemFunctions.String(ll_req_id);
				}
				else {
					ls_value = of_get_notify_bm_data(ll_req_id,ll_style_id,ls_coded_txt,a_act_id);
				}
				ls_before_val = PBSystemFunctions.Mid(ls_ret, 1, ll_start - 1);
				// The tail is cut after the ">" that ends the
				// tag.
				ls_after_val = PBSystemFunctions.Mid(ls_ret, ll_start + ll_end2 + 1);
				ls_ret = ls_before_val + ls_value + ls_after_val;
			}
			else {
				// An empty tag such as "<>" or a missing "<" ends the loop and leaves the rest of
				// the text as it is.
				break;
			}
		}
		return ls_ret;
	}
	#endregion
}
