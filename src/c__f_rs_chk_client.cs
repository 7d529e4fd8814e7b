using Sybase.PowerBuilder;

/// <summary>
/// Tells f_rs_chk_if_able whether an operation of the CLIENT (customer) area is granted. The
/// operation picks the flag: ALLOW the avail flag, EDIT the modify flag, NEW the add flag and
/// DELETE the delete flag; only "Y" grants it. Any other operation gives false.
/// </summary>
[PBGroup("f_rs_chk_client", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_chk_client : PBFunction_Object
{
    [PBFunction("f_rs_chk_client", PBModifier.Public, PBFunctionType.Function)]
    public static PBBoolean f_rs_chk_client(c__st_rs_set_ret a_param)
    {
        PBString ls_op = a_param.s_op;
        PBString ls_flag = PBString.DefaultValue;
        if ((bool)(ls_op == new PBString("ALLOW")))
        {
            ls_flag = a_param.s_avail_ind;
        }
        else if ((bool)(ls_op == new PBString("EDIT")))
        {
            ls_flag = a_param.s_modify_ind;
        }
        else if ((bool)(ls_op == new PBString("NEW")))
        {
            ls_flag = a_param.s_add_ind;
        }
        else if ((bool)(ls_op == new PBString("DELETE")))
        {
            ls_flag = a_param.s_delete_ind;
        }
        return new PBBoolean((bool)(ls_flag == new PBString("Y")));
    }

    public c__f_rs_chk_client()
    {
    }

}
