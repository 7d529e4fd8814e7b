/*
 * Looks up one person's name by id in the sr_new_name table and returns it as a single display
 * string. The query runs through the current application's transaction object with the id bound as
 * its only parameter, and its four text columns are bound back to four string variables. Null name
 * parts are replaced with a space, and the title, given names and surname are then trimmed and
 * joined with single spaces.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System.Data;
using System.Windows.Forms;
[PBGroup("f_rs_get_vip_name", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_rs_get_vip_name: PBFunction_Object
{
    
    [PBFunction("f_rs_get_vip_name", PBModifier.Public, PBFunctionType.Function)]
    public static PBString f_rs_get_vip_name(PBDecimal a_name_id)
    {
        PBLong l_rc = PBLong.DefaultValue;
        PBString l_name = PBString.DefaultValue;
        PBString l_surname = PBString.DefaultValue;
        PBString l_given_names = PBString.DefaultValue;
        PBString l_pref_title = PBString.DefaultValue;
        PBString l_telephone = PBString.DefaultValue;
        PBDecimal l_name_id = new PBDecimal(new decimal(0), 0);
        l_name = new PBString(" ");
        l_surname = new PBString(" ");
        l_given_names = new PBString(" ");
        l_telephone = new PBString(" ");
        l_pref_title = new PBString(" ");
        l_name_id.AssignFrom(a_name_id);
        c__traveller traveller_app = c__traveller.GetCurrentApplication();
        
        IPBValue PBVariable1 = l_surname;
        IPBValue PBVariable2 = l_given_names;
        IPBValue PBVariable3 = l_pref_title;
        IPBValue PBVariable4 = l_telephone;
        IPBValue[] PBOutputs;
        // The SQL text is split into two pieces with the name_id value bound between them, so the
        // id goes in as a parameter rather than being pasted into the text.
        DBStatement PB_SELECT = new DBStatement(new string[] {
                "select surname,given_names,pref_title,telephone " + 
                    "    from sr_new_name" + 
                    "    WHERE name_id = ", 
                " "
                }, new IPBValue[] {
                l_name_id});
        
        // The four output descriptors follow the select list, one for each column.
        PB_SELECT = new DBStatement(PB_SELECT, new DBOutputVarInfo[] {
                new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
                    new DBOutputVarInfo(false)});
        PBSQL.Select(PBSession.CurrentSession.rtthis, PB_SELECT, new IPBValue[] {l_name_id}, PBOutputs = new IPBValue[] {
            PBVariable1, PBVariable2, PBVariable3, PBVariable4}, new PBDataType[] {
            PBDataType.String, PBDataType.String, PBDataType.String, 
                PBDataType.String}, traveller_app.sqlca);
        // The results are read back from PBOutputs by position, in the order surname, given_names,
        // pref_title, telephone.
        l_surname = (PBString)PBOutputs[0];
        l_given_names = (PBString)PBOutputs[1];
        l_pref_title = (PBString)PBOutputs[2];
        l_telephone = (PBString)PBOutputs[3];
        l_rc = traveller_app.sqlca.SQLCode;
        // Replacing a null part with a space lets the concatenation below go ahead, and the trims
        // then remove that space.
        if (((bool)(PBSystemFunctions.IsNull(l_surname))))
        {
            l_surname = new PBString(" ");
        }
        if (((bool)(PBSystemFunctions.IsNull(l_given_names))))
        {
            l_given_names = new PBString(" ");
        }
        if (((bool)(PBSystemFunctions.IsNull(l_pref_title))))
        {
            l_pref_title = new PBString(" ");
        }
        // For example, with a null title, null given names and surname "Lee", the joined text is "
        // Lee", which the outer Trim reduces to "Lee".
        l_name = ((PBSystemFunctions.Trim(PBSystemFunctions.Trim(l_pref_title) + new PBString(" ") + 
            PBSystemFunctions.Trim(l_given_names) + new PBString(" ") + 
            PBSystemFunctions.Trim(l_surname))));
        return l_name;
    }
}
