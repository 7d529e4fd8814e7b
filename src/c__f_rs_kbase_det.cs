using Sybase.PowerBuilder;

/// <summary>
/// Steps through the knowledge-base guide for ws_get_kbase_details. The guide walk is the one
/// f_rs_kbase_det_v5 does for the same structure, so the work is handed to it.
/// </summary>
[PBGroup("f_rs_kbase_det", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_kbase_det : PBFunction_Object
{
    [PBFunction("f_rs_kbase_det", PBModifier.Public, PBFunctionType.Function)]
    public static c__st_rs_kbase_det f_rs_kbase_det(c__st_rs_kbase_det a_param)
    {
        return c__f_rs_kbase_det_v5.f_rs_kbase_det_v5(a_param);
    }

    public c__f_rs_kbase_det()
    {
    }

}
