/*
 * Builds a one-line contact label for a client row. It reads the client by key, looks up a type
 * name when the row has a type code, and joins the type name, ls_cli_name and ls_name into a
 * trimmed string of at most 100 characters. Both queries run on the object's transaction. Null
 * values are blanked before joining, because a null operand in a PowerBuilder concatenation makes
 * the whole result null.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_search", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl")]
public partial class c__nvo_search : PBNonVisualObject {
    #region Function Declarations
    
    [PBFunction("of_get_lynx_email_addrs")]
    public virtual PBString of_get_lynx_email_addrs(PBLong a_key_id) {
        PBLong li_type = PBLong.DefaultValue;
        PBLong ll_client_id = PBLong.DefaultValue;
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBString ls_phone = PBString.DefaultValue;
        PBString ls_phone2 = PBString.DefaultValue;
        PBString ls_phone3 = PBString.DefaultValue;
        PBString ls_email = PBString.DefaultValue;
        PBString ls_text_phone = PBString.DefaultValue;
        PBString ls_pri_contact = PBString.DefaultValue;
        PBString ls_cli_name = PBString.DefaultValue;
        PBString ls_type_name = PBString.DefaultValue;
        PBString ls_name = PBString.DefaultValue;
        IPBValue[] lv_outputs;
        
        ll_client_id = a_key_id;
        // Output slots bind to the selected columns by position, so the column list, this array
        // and the data-type list must stay in the same order. The fetched values are read back
        // from the array after the call.
        lv_outputs = new IPBValue[] {ls_name, ls_cli_name, li_type, ls_phone, ls_phone2, ls_phone3, ls_email};
        PBSQL.Select(PBSession.CurrentSession.rtthis,
                     new DBStatement(new DBStatement(new string[] {"select Name1,Surname,title,PhoneAH,PhoneBH,PhoneMobile,CompanyName     from Clients    where Client = ", "    "}, new IPBValue[] {ll_client_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_client_id}, lv_outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String},
                     this.proptransobj);
        ls_name = (PBString)lv_outputs[0];
        ls_cli_name = (PBString)lv_outputs[1];
        li_type = (PBLong)lv_outputs[2];
        ls_phone = (PBString)lv_outputs[3];
        ls_phone2 = (PBString)lv_outputs[4];
        ls_phone3 = (PBString)lv_outputs[5];
        ls_email = (PBString)lv_outputs[6];
        ll_sqlcode = this.proptransobj.SQLCode;
        if ((bool)PBSystemFunctions.IsNull(ls_name)) {
            ls_name = new PBString("");
        }
        if ((bool)PBSystemFunctions.IsNull(ls_cli_name)) {
            ls_cli_name = new PBString("");
        }
        if ((bool)PBSystemFunctions.IsNull(ls_type_name)) {
            ls_type_name = new PBString("");
        }
        if ((bool)PBSystemFunctions.IsNull(ls_phone)) {
            ls_phone = new PBString("");
        }
        if ((bool)PBSystemFunctions.IsNull(ls_phone2)) {
            ls_phone2 = new PBString("");
        }
        if ((bool)PBSystemFunctions.IsNull(ls_phone3)) {
            ls_phone3 = new PBString("");
        }
        if ((bool)PBSystemFunctions.IsNull(ls_email)) {
            ls_email = new PBString("");
        }
        // The Types lookup runs only when li_type is neither null nor zero. Otherwise ls_type_name
        // keeps its blanked value, and the label starts with ls_cli_name.
        if ((bool)!(PBSystemFunctions.IsNull(li_type) | li_type == new PBLong(0))) {
            lv_outputs = new IPBValue[] {ls_type_name};
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                         new DBStatement(new DBStatement(new string[] {"select TName     from Types    where Type = ", " "}, new IPBValue[] {li_type}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {li_type}, lv_outputs,
                         new PBDataType[] {PBDataType.String},
                         this.proptransobj);
            ls_type_name = (PBString)lv_outputs[0];
        }
        // Blanked again because the lookup can return a null TName.
        if ((bool)PBSystemFunctions.IsNull(ls_type_name)) {
            ls_type_name = new PBString("");
        }
        ls_text_phone = new PBString("");
        // For example, "Mr" + " " + "Smith" + " " + "John" gives "Mr Smith John". With no type
        // name it gives " Smith John", which trims to "Smith John". With every part empty the two
        // spaces trim away to "".
        ls_pri_contact = PBSystemFunctions.Trim(((((PBString)ls_type_name + (PBString)(new PBString(" "))) + ls_cli_name) + new PBString(" ")) + ls_name);
        ls_text_phone = ls_text_phone + ls_pri_contact;
        ll_sqlcode = PBSystemFunctions.Len(ls_text_phone);
        // ll_sqlcode is reused here to hold the label length. Anything over 100 characters is cut
        // to its first 100, so a 130-character label keeps characters 1 through 100.
        if ((bool)(ll_sqlcode > new PBLong(100))) {
            ls_text_phone = PBSystemFunctions.Mid(ls_text_phone, new PBLong(1), new PBLong(100));
        }
        return ls_text_phone;
    }
    #endregion
    
    #region Autogenerated

    /// <summary>
    /// Hands the runtime context to the PBNonVisualObject base.
    /// </summary>
    internal c__nvo_search(IPBRTThis rt)
        : base(rt) {
    }

    #endregion
}
