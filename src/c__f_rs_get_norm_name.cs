/*
 * Reads the same sr_new_name row by name_id as f_rs_get_name, but returns only title, given names
 * and surname. Each part is trimmed and the parts are joined by single spaces; the telephone is
 * left out. The select fills four slots in column order, the locals are read back from them, and
 * null columns get defaults before the join. The whole result is never trimmed, so empty parts
 * leave extra spaces.
 */
using system = global::System;
using pb = global::Sybase.PowerBuilder;

[pb::PBGroupAttribute("f_rs_get_norm_name", pb::PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_get_norm_name : pb::PBFunction_Object
{

    public c__f_rs_get_norm_name()
    {
    }

    #region PBScript
    // ***** PowerScript source code *****
    // 
    // PBExportHeader$f_rs_get_norm_name.srf
    // 
    // global type f_rs_get_norm_name from function_object
    // end type
    // 
    // global function f_rs_get_norm_name (long a_name_id);//**************************************************
    // // ******    function  : f_rs_get_norm_name
    // // ******    arguments : a_name_id    long
    // // ******************************************************************************************
    // //
    // // Description
    // // -----------
    // // 
    // // Return the formatted name of a name structure.
    // //
    // // a_name_id :  name_id from the name structure



    [pb::PBFunctionAttribute("f_rs_get_norm_name", pb::PBModifier.Public, pb::PBFunctionType.Function)]
    public static pb::PBString f_rs_get_norm_name(pb::PBLong a_name_id)
    {
        #region Local Declarations
        pb::PBLong l_requery = pb::PBLong.DefaultValue;
        pb::PBString l_name = pb::PBString.DefaultValue;
        pb::PBString l_surname = pb::PBString.DefaultValue;
        pb::PBString l_given_names = pb::PBString.DefaultValue;
        pb::PBString l_title = pb::PBString.DefaultValue;
        pb::PBString l_telephone = pb::PBString.DefaultValue;
        #endregion


        // Empty spaces put in so OUTER JOIN works

        l_name = new pb::PBString(" ");
        l_surname = new pb::PBString(" ");
        l_given_names = new pb::PBString(" ");
        l_telephone = new pb::PBString(" ");
        l_title = new pb::PBString(" ");
        l_requery = a_name_id;
        // Column order fixes the slots: surname 0, given names 1, title 2, telephone 3. Telephone
        // is fetched and defaulted but never used in the result.
        pb::IPBValue[] l_output = new pb::IPBValue[] {
			l_surname, l_given_names, l_title, l_telephone};
        system::IntPtr l_session = pb::Web.PBSession.CurrentSession.rtthis;
        string[] l_sql = new string[] {
			"select surname,given_names,pref_title,telephone     from sr_new_name    WHERE name_id = ", " "};
        pb::DB.DBStatement l_statement = new pb::DB.DBStatement(l_sql, new pb::IPBValue[] { l_requery });
        pb::DB.DBOutputVarInfo[] l_output_info = new pb::DB.DBOutputVarInfo[] {
			new pb::DB.DBOutputVarInfo(false), new pb::DB.DBOutputVarInfo(false), new pb::DB.DBOutputVarInfo(false), new pb::DB.DBOutputVarInfo(false)};
        pb::DB.DBStatement l_select = new pb::DB.DBStatement(l_statement, l_output_info);
        pb::PBDataType[] l_types = new pb::PBDataType[] {
			pb::PBDataType.String, pb::PBDataType.String, pb::PBDataType.String, pb::PBDataType.String};
        pb::DB.PBSQL.Select(l_session, l_select, new pb::IPBValue[] { l_requery }, l_output, l_types,
            c__traveller.GetCurrentApplication().sqlca);
        l_surname = (pb::PBString)l_output[0];
        l_given_names = (pb::PBString)l_output[1];
        l_title = (pb::PBString)l_output[2];
        l_telephone = (pb::PBString)l_output[3];

        // A null surname becomes a single space, not an empty string. Trim later reduces it to
        // nothing, so given name Ann with no surname gives "Ann " with a trailing space.
        if ((bool)pb::PBSystemFunctions.IsNull((pb::PBAny)l_surname))
        {
            l_surname = new pb::PBString(" ");
        }
        if ((bool)pb::PBSystemFunctions.IsNull((pb::PBAny)l_given_names))
        {
            l_given_names = new pb::PBString("");
        }
        if ((bool)pb::PBSystemFunctions.IsNull((pb::PBAny)l_title))
        {
            l_title = new pb::PBString("");
        }
        // This single-space default has no effect on the returned name, which does not include the
        // telephone.
        if ((bool)pb::PBSystemFunctions.IsNull((pb::PBAny)l_telephone))
        {
            l_telephone = new pb::PBString(" ");
        }


        // Only a title that is exactly empty takes the short form. A title made of spaces goes to
        // the else branch, where Trim empties it and the name starts with a space, as in " Ann
        // Lee".
        if ((bool)(l_title == new pb::PBString("")))
        {
            // With null given names and surname Lee, this gives " Lee" with a leading space.
            l_name = pb::PBSystemFunctions.Trim(l_given_names) + new pb::PBString(" ") + pb::PBSystemFunctions.Trim(l_surname);
        }
        else
        {
            // Title Dr, given Ann and surname Lee give "Dr Ann Lee". With null given names the
            // result is "Dr  Lee" with two spaces.
            l_name = ((pb::PBSystemFunctions.Trim(l_title) + new pb::PBString(" ")) + pb::PBSystemFunctions.Trim(l_given_names) + new pb::PBString(" ")) + pb::PBSystemFunctions.Trim(l_surname);
        }


        return l_name;

    }

    #endregion

}
