using Sybase.PowerBuilder;

/// <summary>
/// Returns a new, not yet connected Conquest transaction object (u_nvo_asset_trans_object), set up
/// from the same asset system settings as f_rs_connect_assetdb. The caller connects it.
/// </summary>
[PBGroup("f_rs_connect_asset_transobj", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_connect_asset_transobj : PBFunction_Object
{
    [PBFunction("f_rs_connect_asset_transobj", PBModifier.Public, PBFunctionType.Function)]
    public static c__u_nvo_asset_trans_object f_rs_connect_asset_transobj()
    {
        PBTransaction ltran_settings = c__f_rs_connect_assetdb.f_rs_connect_assetdb();
        c__u_nvo_asset_trans_object ltran_asset = (c__u_nvo_asset_trans_object)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__u_nvo_asset_trans_object));
        ltran_asset.DBMS = ltran_settings.DBMS;
        ltran_asset.Database = ltran_settings.Database;
        ltran_asset.ServerName = ltran_settings.ServerName;
        ltran_asset.LogID = ltran_settings.LogID;
        ltran_asset.LogPass = ltran_settings.LogPass;
        ltran_asset.DBParm = ltran_settings.DBParm;
        ((IPBSession)PBSessionBase.GetCurrentSession()).DestroyObject(ltran_settings);
        return ltran_asset;
    }

    public c__f_rs_connect_asset_transobj()
    {
    }

}
