/*
 * Splices s_data into s_current_txt of a cloned parameter structure. It keeps the text before
 * position s_start - 1 and the text after position s_from, and returns the clone with the result
 * in s_new_txt and s_from reset to s_start.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
[PBGroupAttribute("f_rs_get_fld_txt", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_get_fld_txt : PBFunction_Object
{
   [PBFunctionAttribute("f_rs_get_fld_txt", PBModifier.Public, 
      PBFunctionType.Function)]
   public static c__st_rs_enotify_ret f_rs_get_fld_txt (
      c__st_rs_enotify_ret a_params)
   {
      PBLong ll_from = PBLong.DefaultValue;
      PBLong ll_start = PBLong.DefaultValue;
      PBLong ll_len = PBLong.DefaultValue;
      PBLong ll_new_len = PBLong.DefaultValue;
      PBString ls_cur_txt = PBString.DefaultValue;
      PBString ls_new_txt_left = PBString.DefaultValue;
      PBString ls_data = PBString.DefaultValue;
      PBString ls_new_txt_right = PBString.DefaultValue;

      c__st_rs_enotify_ret lst_params = ((c__st_rs_enotify_ret)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_enotify_ret)));
      lst_params = (c__st_rs_enotify_ret)(PBSystemFunctions.PBClone((PBPowerObject)a_params));
      ls_cur_txt = lst_params.s_current_txt;
      ls_data = lst_params.s_data;
      ll_from = lst_params.s_from;
      ll_start = lst_params.s_start;
      // With s_start of 2 the left part is empty; otherwise it is the first s_start - 2
      // characters.
      if (ll_start == new PBInt(2))
      {
         ls_new_txt_left = (PBString)("");
      }
      else
      {
         ls_new_txt_left = PBSystemFunctions.Mid(ls_cur_txt, new PBInt(1), ll_start - 
            new PBInt(2));
      }
      ll_len = PBSystemFunctions.Len(ls_cur_txt);
      // Example: s_current_txt "abcdefgh" (length 8), s_start 4 and s_from 5 give left "ab" and
      // right Mid(6, 3) = "fgh", so "cde" is replaced by s_data.
      ll_new_len = ll_len - ll_from;
      ll_from = ll_from + new PBInt(1);
      ls_new_txt_right = PBSystemFunctions.Mid(ls_cur_txt, ll_from, ll_new_len);
      ls_cur_txt = ls_new_txt_left + ls_data + ls_new_txt_right;
      lst_params.s_new_txt = ls_cur_txt;
      // The returned s_from is the original s_start, not the advanced ll_from.
      lst_params.s_from = ll_start;
      return lst_params;
   }

   public c__f_rs_get_fld_txt ()
   {
   }
}
