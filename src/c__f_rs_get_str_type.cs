/*
 * Looks up the name for a street type code in sr_street_type and returns it trimmed. When the
 * lookup does not succeed, it returns the code itself instead. A null code is turned into an empty
 * string before the query, so the fallback never returns null.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_get_str_type", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_get_str_type : PBFunction_Object
{
  [PBFunction("f_rs_get_str_type", PBModifier.Public, PBFunctionType.Other)]
  public static PBString f_rs_get_str_type ( PBString a_type )
  {
    PBLong ll_rc = Sybase.PowerBuilder.PBLong.DefaultValue;
    PBString ls_type = Sybase.PowerBuilder.PBString.DefaultValue;
    PBString ls_retval = Sybase.PowerBuilder.PBString.DefaultValue;
    PBString ls_type_name = Sybase.PowerBuilder.PBString.DefaultValue;
    ls_retval = new PBString("");
    ls_type = a_type;
    if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_type))))
    {
      ls_type = new PBString("");
    }
    IPBValue[] __input_rs_sct = new IPBValue[1];
    __input_rs_sct[0] = ls_type_name;
    // Singleton select bound to ls_type. The fetched name lands in slot 0 of __input_rs_sct and is
    // copied out on the next line.
    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
    "select type_name     from sr_street_type    WHERE type_code = ",
    " "}, new IPBValue[] {
    ls_type}), new DBOutputVarInfo[] {
    new DBOutputVarInfo(false)}), new IPBValue[] {
    ls_type}, __input_rs_sct, new PBDataType[] {
    PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
    ls_type_name = (PBString)__input_rs_sct[0];
    ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    // SQLCode zero means a row was found. Any other code, for no row or an error, returns the
    // input code, so a missing code "XY" comes back as "XY".
    if ((bool)(ll_rc == (PBLong)new PBInt(0)))
    {
      ls_retval = PBSystemFunctions.Trim(ls_type_name);
    }
    else
    {
      ls_retval = ls_type;
    }
    return ls_retval;
  }
  public c__f_rs_get_str_type ()
  {
  }
}
