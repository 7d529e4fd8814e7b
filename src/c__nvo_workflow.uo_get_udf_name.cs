/*
 * Looks up a user-defined field name in sr_serv_udf through the application's sqlca, at a scope
 * set by a_udf_srf_level. The service, request and function keys come from the instance fields
 * istr_service, istr_request and istr_function, which must already be set on this object. "S"
 * matches on service alone, "R" on service and request, and any other value on all three. A null
 * name comes back as an empty string.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;

public partial class c__nvo_workflow : PBNonVisualObject
{
    #region User functions

    /// <summary>
		/// public string uo_get_udf_name(integer a_udf_no, string a_udf_level, string a_udf_srf_level)
		///
		/// Attribute[]:
		/// Name = uo_get_udf_name
		/// Modifier = PBKEYWORD_PUBLIC
		/// </summary>
    [PBFunctionAttribute("uo_get_udf_name", PBModifier.Public, PBFunctionType.GlobalFunction)]
    public virtual PBString uo_get_udf_name(PBInt a_udf_no, PBString a_udf_level, PBString a_udf_srf_level) {
    var ll_udf_no = PBInt.DefaultValue;
    var ls_udf_name = PBString.DefaultValue;
    var ls_udf_level = PBString.DefaultValue;
    var ls_udf_srf_level = PBString.DefaultValue;
    var ls_ignore_srf = PBString.DefaultValue;

    ls_udf_level = a_udf_level;
    ls_udf_srf_level = a_udf_srf_level;

    ll_udf_no = a_udf_no;
    // Seeds the output slot with an empty string, since each branch passes ls_udf_name in as the
    // initial value of lv_output[0].
    ls_udf_name = new PBString("");

    if ((bool)(ls_udf_level == new PBString("A")))
    {
      ls_ignore_srf = new PBString("Y");
    }
    else
    {
      ls_ignore_srf = new PBString("N");
    }

    // For service scope, request_code and function_code must be the literal '*ALL*' rows, so only
    // the service key is bound.
    if ((bool)(ls_udf_srf_level == new PBString("S")))
    {
      IPBValue[] lv_output = new IPBValue[] { ls_udf_name };
      // The bound values fill the gaps between the SQL fragments in order, so the value array and
      // the fragment splits must stay aligned.
      DBStatement lst_sql = new DBStatement(new string[] {
        "select udf_name     from sr_serv_udf    where udf_no = ",
        "    and service_code = ",
        "    and request_code = '*ALL*'    and function_code = '*ALL*' " },
        new IPBValue[] { ll_udf_no, istr_service });
      // One string column is selected, and it is read back from lv_output[0] on the next line.
      PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(lst_sql, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ll_udf_no, istr_service }, lv_output, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
      ls_udf_name = (PBString)lv_output[0];
    }
    else
    {
      // For request scope, only function_code is pinned to '*ALL*'.
      if ((bool)(ls_udf_srf_level == new PBString("R")))
      {
        IPBValue[] lv_output = new IPBValue[] { ls_udf_name };
        DBStatement lst_sql = new DBStatement(new string[] {
          "select udf_name     from sr_serv_udf    where udf_no = ",
          "    and service_code = ",
          "    and request_code = ",
          "    and function_code = '*ALL*' " },
          new IPBValue[] { ll_udf_no, istr_service, istr_request });
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(lst_sql, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ll_udf_no, istr_service, istr_request }, lv_output, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        ls_udf_name = (PBString)lv_output[0];
      }
      else
      {
        // Any level other than "S" or "R" takes the fully specific lookup, binding four values
        // across five fragments.
        IPBValue[] lv_output = new IPBValue[] { ls_udf_name };
        DBStatement lst_sql = new DBStatement(new string[] {
          "select udf_name     from sr_serv_udf    where udf_no = ",
          "    and service_code = ",
          "    and request_code = ",
          "    and function_code = ",
          " " },
          new IPBValue[] { ll_udf_no, istr_service, istr_request, istr_function });
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(lst_sql, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ll_udf_no, istr_service, istr_request, istr_function }, lv_output, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        ls_udf_name = (PBString)lv_output[0];
      }
    }

    // A null udf_name is turned into an empty string, so the caller gets an empty name instead of
    // null.
    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_udf_name))
    {
      ls_udf_name = new PBString("");
    }

    return ls_udf_name;
    }
    #endregion
}
