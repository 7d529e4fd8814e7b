using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

/// <summary>
/// True when a portal user may act on link_key of this service (BUSINESS, PROPERTY): an officer
/// always; any other user only through an active sr_portal_link of his portal id.
/// </summary>
[PBGroup("f_chk_portal_link", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_chk_portal_link : PBFunction_Object
{
  [PBFunction("f_chk_portal_link", PBModifier.None, PBFunctionType.Function)]
  public static PBBoolean f_chk_portal_link(PBString user_type, PBString portal_id, PBString service_name, PBLong link_key)
  {
    PBLong ll_links = PBLong.DefaultValue;
    IPBValue[] lv_values = new IPBValue[] {ll_links};

    if (user_type == new PBString("OFFICER"))
    {
      return new PBBoolean(true);
    }

    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select count(*)     from sr_portal_link    where upper(service_name) = ", " and active_ind = 'Y' and portal_id = ", "    and link_key = ", " "}, new IPBValue[] {service_name, portal_id, link_key}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {service_name, portal_id, link_key}, lv_values, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
    ll_links = (PBLong) lv_values[0];

    return ll_links > new PBLong(0);
  }
}
