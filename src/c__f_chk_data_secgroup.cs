/*
 * Checks whether a service request passes a data security group check: an empty group passes at
 * once, otherwise a select joins the request to the data-service row for that group, and it passes
 * only if the row is found.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


[Sybase.PowerBuilder.PBGroup("f_chk_data_secgroup", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_chk_data_secgroup : PBFunction_Object
{
  [Sybase.PowerBuilder.PBFunction("f_chk_data_secgroup", PBModifier.None, PBFunctionType.Function)]
  public static PBBoolean f_chk_data_secgroup(PBLong request_id, PBString data_group)
  {
    PBLong l_request_id = PBLong.DefaultValue;

    IPBValue[] lv_values;

    #region Body

    PBBoolean lb_ret;

    //if secgroup is empty, then user access is ok
    if (data_group == new PBString(""))
    {
      return new PBBoolean(true);
    }

    lb_ret = new PBBoolean(false);

    // One-slot output buffer, seeded with the default long, which the select fills with the
    // fetched request_id.
    lv_values = new IPBValue[] {l_request_id};

    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select r.request_id     from sr_requests r inner join sr_data_service d on r.service_code = d.service_code and    r.request_code = d.request_code and    (d.data_group = ", ")   where request_id = ", " "}, new IPBValue[] {data_group, request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {data_group, request_id}, lv_values, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);

    l_request_id = (PBLong) lv_values[0];

    // A failed or empty select leaves SQLCode nonzero, and the id comparison confirms the fetched
    // row is the requested one.
    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0) & l_request_id == request_id)
    // data service record returned OK
    {
      lb_ret = new PBBoolean(true);

    }//end if

    return lb_ret;

    #endregion


  }
}
