using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

/// <summary>
/// True when role is one of the security groups that the officer signed in as user_id holds
/// (sr_officer_role), the roles the v5 login offers him to choose from.
/// </summary>
[PBGroup("f_chk_officer_role", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_chk_officer_role : PBFunction_Object
{
  [PBFunction("f_chk_officer_role", PBModifier.None, PBFunctionType.Function)]
  public static PBBoolean f_chk_officer_role(PBString user_id, PBString role)
  {
    PBLong ll_count = PBLong.DefaultValue;
    IPBValue[] lv_values = new IPBValue[] {ll_count};

    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select count(*)     from sr_officer_role, sr_responsible    where officer_code = responsible_code    and upper (user_id)= upper (", ")    and sec_grp_code = ", " "}, new IPBValue[] {user_id, role}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {user_id, role}, lv_values, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
    ll_count = (PBLong) lv_values[0];

    return ll_count > new PBLong(0);
  }
}
