/*
 * Returns the display value of a user-defined field for a request. a_bm holds a one-letter level
 * followed by the field number, e.g. "B12" for level B, field 12. Levels A, B and C gather the
 * field's values across every action assigned to the request and join them. Any other level reads
 * the field straight from the request's own field rows. The result is then checked for an image
 * file extension, which sets the by-ref a_pic flag. Finally it becomes a single space when empty,
 * or Yes/No for Y-type fields.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_get_udf_bm_data", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_get_udf_bm_data : PBFunction_Object
{
  [PBFunction("f_rs_get_udf_bm_data", PBModifier.Public, PBFunctionType.Other)]
  public static PBString f_rs_get_udf_bm_data ( PBString a_bm, PBLong a_key, ref PBBoolean a_pic )
  {
    PBLong ll_rc = Sybase.PowerBuilder.PBLong.DefaultValue;
    PBLong ll_key = Sybase.PowerBuilder.PBLong.DefaultValue;
    PBLong ll_action = Sybase.PowerBuilder.PBLong.DefaultValue;
    PBUnboundedLongArray ala_action_id = new PBUnboundedLongArray();
    PBLong ll_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
    PBInt ll_udf_no = Sybase.PowerBuilder.PBInt.DefaultValue;
    PBInt ll_count = Sybase.PowerBuilder.PBInt.DefaultValue;
    PBString ls_udf_no = Sybase.PowerBuilder.PBString.DefaultValue;
    PBString ls_retval = Sybase.PowerBuilder.PBString.DefaultValue;
    PBString ls_smry_bm = Sybase.PowerBuilder.PBString.DefaultValue;
    PBString ls_udf_type = Sybase.PowerBuilder.PBString.DefaultValue;
    PBString ls_udf_txt = Sybase.PowerBuilder.PBString.DefaultValue;
    PBString ls_text = Sybase.PowerBuilder.PBString.DefaultValue;
    PBString ls_data = Sybase.PowerBuilder.PBString.DefaultValue;
    PBString ls_data_type = Sybase.PowerBuilder.PBString.DefaultValue;
    PBString ls_action_id = Sybase.PowerBuilder.PBString.DefaultValue;
    PBUnboundedStringArray alu_udf_type = new PBUnboundedStringArray();
    PBUnboundedStringArray alu_data_value = new PBUnboundedStringArray();
    PBString ls_udf_data = Sybase.PowerBuilder.PBString.DefaultValue;
    PBString ls_ind = Sybase.PowerBuilder.PBString.DefaultValue;
    DBCursor c_outcome = null;
    ls_smry_bm = a_bm;
    ll_key = a_key;
    ll_action = ll_key;
    // a_pic is reset first so the caller sees false unless a picture extension is found later.
    a_pic = new PBBoolean(false);
    // The first character is the level letter, and the rest is parsed as the field number.
    ls_udf_type = PBSystemFunctions.Mid(ls_smry_bm, new PBInt(1), new PBInt(1));
    ls_udf_no = PBSystemFunctions.Mid(ls_smry_bm, new PBInt(2));
    ll_udf_no = PBSystemFunctions.Integer((PBAny)(ls_udf_no));
    // Levels A, B and C map to the act_level_ind values S, R and F, which pick the action-level
    // field rows.
    if ((bool)(ls_udf_type == new PBString("A") | ls_udf_type == new PBString("B") | ls_udf_type == new PBString("C")))
    {
      if ((bool)(ls_udf_type == new PBString("A")))
      {
        ls_ind = new PBString("S");
      }
      else if ((bool)(ls_udf_type == new PBString("B")))
      {
        ls_ind = new PBString("R");
      }
      else if ((bool)(ls_udf_type == new PBString("C")))
      {
        ls_ind = new PBString("F");
      }
      ll_count = new PBInt(1);
      // Cursor over every assignment row of the request. Each fetched row supplies an action id
      // for the second loop.
      c_outcome = new DBCursor("__DBVARPrefix_c1", new string[] {
      "   Select action_id,reason_assigned,outcome_code    From sr_assigned_to Where request_id = ",
      " "}, new IPBValue[] {
      ll_key}, c__traveller.GetCurrentApplication().sqlca);
      if ((c_outcome == null))
      {
        c_outcome = new DBCursor("__DBVARPrefix_c1", new string[] {
        "   Select action_id,reason_assigned,outcome_code    From sr_assigned_to Where request_id = ",
        " "}, new IPBValue[] {
        ll_key}, c__traveller.GetCurrentApplication().sqlca);
      }
      PBSQL.Open(PBSession.CurrentSession.rtthis, c_outcome);
      // ll_rc is set to zero so the fetch loop starts. The loop ends on the first non-zero
      // SQLCode, such as the end of the rows.
      ll_rc = new PBInt(0);
      while ((bool)(ll_rc == (PBLong)new PBInt(0)))
      {
        IPBValue[] __input_cfilter = new IPBValue[3];
        __input_cfilter[0] = ll_action;
        __input_cfilter[1] = ls_data_type;
        __input_cfilter[2] = ls_action_id;
        PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_outcome, new DBStatement(new DBOutputVarInfo[] {
        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
        PBDataType.Long, PBDataType.String, PBDataType.String}, __input_cfilter);
        ll_action = (PBLong)__input_cfilter[0];
        ls_data_type = (PBString)__input_cfilter[1];
        ls_action_id = (PBString)__input_cfilter[2];
        ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Only successful fetches are stored, and ll_count advances with them. Each array
        // therefore ends up with exactly one entry per fetched row, at indexes 1 through the row
        // count.
        if ((bool)(ll_rc == (PBLong)new PBInt(0)))
        {
          ((PBUnboundedArray)ala_action_id)[ala_action_id.Extend((int)(PBLong)(ll_count))] = ll_action;
          ((PBUnboundedArray)alu_data_value)[alu_data_value.Extend((int)(PBLong)(ll_count))] = ls_data_type;
          ((PBUnboundedArray)alu_udf_type)[alu_udf_type.Extend((int)(PBLong)(ll_count))] = ls_action_id;
          ll_count = ll_count + (PBInt)(short)1;
        }
      }
      PBSQL.Close(PBSession.CurrentSession.rtthis, c_outcome);
      // Second pass: for each stored action id, read this field's type and value at the chosen
      // action level.
      ll_count = new PBInt(1);
      while ((bool)(ll_count <= (PBInt)PBSystemFunctions.UpperBound((PBAny)ala_action_id)))
      {
        ll_action = (PBLong)((PBArray)ala_action_id)[(PBLong)(ll_count)];
        IPBValue[] __input_cfilter = new IPBValue[2];
        __input_cfilter[0] = ls_udf_txt;
        __input_cfilter[1] = ls_text;
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
        "select udf_type,data_value     from sr_act_udf    Where action_id = ",
        "    And udf_no = ",
        "    And act_level_ind = ",
        " "}, new IPBValue[] {
        ll_action,
        ll_udf_no,
        ls_ind}), new DBOutputVarInfo[] {
        new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {
        ll_action,
        ll_udf_no,
        ls_ind}, __input_cfilter, new PBDataType[] {
        PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_udf_txt = (PBString)__input_cfilter[0];
        ls_text = (PBString)__input_cfilter[1];
        ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(ll_rc == (PBLong)new PBInt(0)))
        {
          // Null or empty values are skipped. The first non-empty value is taken as it is, and
          // later ones are appended with a separator.
          if ((bool)!(PBSystemFunctions.IsNull((PBAny)(ls_text)) | ls_text == new PBString("")))
          {
            if ((bool)(ll_count == new PBInt(1)))
            {
              ls_data = ls_text;
            }
            else
            {
              if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_data)) | ls_data == new PBString("")))
              {
                ls_data = ls_text;
              }
              else
              {
                // The separator depends on the field type read for this row: " ," for type P and "
                // \ " for any other. Values "a" and "b" of type P give "a ,b".
                if ((bool)(ls_udf_txt == new PBString("P")))
                {
                  ls_data = ls_data + new PBString(" ,") + ls_text;
                }
                else
                {
                  ls_data = ls_data + new PBString(" \\ ") + ls_text;
                }
              }
            }
          }
        }
        ll_count += (PBInt)(short)1;
      }
    }
    else
    {
      // Other levels do a single lookup of the field by request id, level letter and field number.
      IPBValue[] __input_cfilter = new IPBValue[2];
      __input_cfilter[0] = ls_udf_txt;
      __input_cfilter[1] = ls_data;
      PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
      "select udf_type,data_value     from sr_req_udf    where request_id = ",
      "    and udf_level = ",
      "    and udf_no = ",
      " "}, new IPBValue[] {
      ll_key,
      ls_udf_type,
      ll_udf_no}), new DBOutputVarInfo[] {
      new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {
      ll_key,
      ls_udf_type,
      ll_udf_no}, __input_cfilter, new PBDataType[] {
      PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
      ls_udf_txt = (PBString)__input_cfilter[0];
      ls_data = (PBString)__input_cfilter[1];
      ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    }
    // For types P, G or B, compared case-insensitively, the text after the last dot is taken as
    // the file extension. In the action-level branch, the type tested is whatever the loop's
    // selects last left in ls_udf_txt.
    if ((bool)(PBSystemFunctions.Upper(ls_udf_txt) == new PBString("P") | PBSystemFunctions.Upper(ls_udf_txt) == new PBString("G") | PBSystemFunctions.Upper(ls_udf_txt) == new PBString("B")))
    {
      ls_udf_data = ls_data;
      // Reversing turns the last dot into the first one. "photo.jpg" reversed is "gpj.otohp", Pos
      // finds the dot at 4, Mid takes "gpj", and reversing again gives "jpg". Without a dot, the
      // whole value is compared.
      ls_udf_data = PBSystemFunctions.Reverse(ls_data);
      ll_pos = PBSystemFunctions.Pos(ls_udf_data, new PBString("."));
      if ((bool)(ll_pos > (PBLong)new PBInt(0)))
      {
        ls_udf_data = PBSystemFunctions.Reverse(PBSystemFunctions.Mid(ls_udf_data, new PBInt(1), ll_pos - (PBLong)new PBInt(1)));
      }
      // Only BMP, JPG, GIF and TIF, in any letter case, flag the value as a picture.
      if ((bool)(PBSystemFunctions.Upper(ls_udf_data) == new PBString("BMP") | PBSystemFunctions.Upper(ls_udf_data) == new PBString("JPG") | PBSystemFunctions.Upper(ls_udf_data) == new PBString("GIF") | PBSystemFunctions.Upper(ls_udf_data) == new PBString("TIF")))
      {
        a_pic = new PBBoolean(true);
      }
    }
    // An empty result is returned as a single space rather than as an empty string.
    if ((bool)(ls_data == new PBString("")))
    {
      ls_retval = new PBString(" ");
      return ls_retval;
    }
    else
    {
      ls_retval = ls_data;
      // For a Y-type field (upper-case Y only), the stored value is shown as Yes when it is
      // exactly "Y" and as No for anything else.
      if ((bool)(ls_udf_txt == new PBString("Y")))
      {
        if ((bool)(ls_data == new PBString("Y")))
        {
          ls_retval = new PBString("Yes");
        }
        else
        {
          ls_retval = new PBString("No");
        }
      }
      return ls_retval;
    }
  }
  public c__f_rs_get_udf_bm_data ()
  {
  }
}
