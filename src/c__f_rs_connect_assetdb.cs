using Sybase.PowerBuilder;

/// <summary>
/// Returns a new, not yet connected transaction for the asset system's database. The system is
/// the APPLICATION/ASSETTYPE setting (for example "Hansen" or "T1 Assets"), and its section of
/// c:\visiondb.ini gives DBMS, DataBase, ServerName, LogID, LogPass and DBParm, as the property
/// system's section does for f_setup_propsys_transaction. The caller connects it.
/// </summary>
[PBGroup("f_rs_connect_assetdb", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_connect_assetdb : PBFunction_Object
{
    [PBFunction("f_rs_connect_assetdb", PBModifier.Public, PBFunctionType.Function)]
    public static PBTransaction f_rs_connect_assetdb()
    {
        PBString ls_profile = new PBString("c:\\visiondb.ini");
        PBString ls_section = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("ASSETTYPE"), new PBString(""));
        PBTransaction ltran_asset = (PBTransaction)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(PBTransaction));
        ltran_asset.DBMS = PBSystemFunctions.ProfileString(ls_profile, ls_section, new PBString("DBMS"), new PBString(" "));
        ltran_asset.Database = PBSystemFunctions.ProfileString(ls_profile, ls_section, new PBString("DataBase"), new PBString(" "));
        ltran_asset.ServerName = PBSystemFunctions.ProfileString(ls_profile, ls_section, new PBString("ServerName"), new PBString(" "));
        ltran_asset.LogID = PBSystemFunctions.ProfileString(ls_profile, ls_section, new PBString("LogID"), new PBString(" "));
        ltran_asset.LogPass = PBSystemFunctions.ProfileString(ls_profile, ls_section, new PBString("LogPass"), new PBString(" "));
        ltran_asset.DBParm = PBSystemFunctions.ProfileString(ls_profile, ls_section, new PBString("DBParm"), new PBString(" "));
        return ltran_asset;
    }

    public c__f_rs_connect_assetdb()
    {
    }

}
