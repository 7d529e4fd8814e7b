/*
 * Builds one text from every part_text row for a text id, appending them in part_no order through
 * a cursor. The cursor is declared, opened, fetched from until SQLCode is non-zero, then closed.
 * When there are no rows, the result is an empty string.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_get_sus_act_text", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_get_sus_act_text : PBFunction_Object
{
  [PBFunction("f_rs_get_sus_act_text", PBModifier.Public, PBFunctionType.Other)]
  public static PBString f_rs_get_sus_act_text ( PBLong a_txt_id )
  {
    PBString ls_retval = Sybase.PowerBuilder.PBString.DefaultValue;
    PBString ls_txt = Sybase.PowerBuilder.PBString.DefaultValue;
    PBLong ll_rc = Sybase.PowerBuilder.PBLong.DefaultValue;
    DBCursor c_txt = null;
    ls_retval = new PBString("");
    c_txt = new DBCursor("__DBVARPrefix_c9", new string[] {
    "   select part_text    from sr_suspend_txt    where txt_id = ",
    "    order by txt_id,part_no asc "}, new IPBValue[] {
    a_txt_id}, c__traveller.GetCurrentApplication().sqlca);
    if ((c_txt == null))
    {
      c_txt = new DBCursor("__DBVARPrefix_c9", new string[] {
      "   select part_text    from sr_suspend_txt    where txt_id = ",
      "    order by txt_id,part_no asc "}, new IPBValue[] {
      a_txt_id}, c__traveller.GetCurrentApplication().sqlca);
    }
    PBSQL.Open(PBSession.CurrentSession.rtthis, c_txt);
    // The first fetch runs only because ll_rc starts at its default of zero. After that, the loop
    // ends through the break on any non-zero SQLCode, whether that means the rows ran out or an
    // error occurred.
    while ((bool)(ll_rc == (PBLong)new PBInt(0)))
    {
      IPBValue[] __input_cfilter = new IPBValue[1];
      __input_cfilter[0] = ls_txt;
      PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_txt, new DBStatement(new DBOutputVarInfo[] {
      new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
      PBDataType.String}, __input_cfilter);
      ls_txt = (PBString)__input_cfilter[0];
      ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
      if ((bool)(ll_rc != (PBLong)new PBInt(0)))
      {
        break;
      }
      // A null part becomes an empty string so the concatenation below keeps the text built so
      // far. Parts "ab", null and "cd" give "abcd".
      if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_txt))))
      {
        ls_txt = new PBString("");
      }
      ls_retval = ls_retval + ls_txt;
    }
    PBSQL.Close(PBSession.CurrentSession.rtthis, c_txt);
    return ls_retval;
  }
  public c__f_rs_get_sus_act_text ()
  {
  }
}
