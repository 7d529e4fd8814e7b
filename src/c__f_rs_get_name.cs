/*
 * Looks up one row of sr_new_name by name_id and builds a display string from its title, given
 * names, surname and telephone. A single select fills four output slots in column order. The
 * locals are then read back from those slots, and null columns become empty strings. The parts are
 * joined with spaces and trimmed at both ends, and a non-empty telephone is appended after the
 * word Phone.
 */
using system = global::System;
using pb = global::Sybase.PowerBuilder;

[pb::PBGroupAttribute("f_rs_get_name", pb::PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_get_name : pb::PBFunction_Object
{

    public c__f_rs_get_name()
    {
    }

    #region PBScript
    // ***** PowerScript source code *****
    // 
    // PBExportHeader$f_rs_get_name.srf
    // 
    // global type f_rs_get_name from function_object
    // end type
    // 
    // global function f_rs_get_name (long a_name_id);//**************************************************
    // // ******    function  : f_rs_get_name
    // // ******    arguments : a_name_id    long
    // // ******************************************************************************************
    // //
    // // Description
    // // -----------
    // // 
    // // Return the formatted name of a name structure.
    // //
    // // a_name_id :  name_id from the name structure



    [pb::PBFunctionAttribute("f_rs_get_name", pb::PBModifier.Public, pb::PBFunctionType.Function)]
    public static pb::PBString f_rs_get_name(pb::PBLong a_name_id)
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
        // Slot order must match the select's column order: surname, given names, title, telephone.
        // Title is in slot 2 and telephone in slot 3, so the read-back below uses those positions.
        pb::IPBValue[] l_output = new pb::IPBValue[] {
			l_surname, l_given_names, l_title, l_telephone};
        system::IntPtr l_session = pb::Web.PBSession.CurrentSession.rtthis;
        // The statement is split around the name_id argument: l_requery is bound between the two
        // fragments, and the second fragment only closes the text.
        string[] l_sql = new string[] {
			"select surname,given_names,pref_title,telephone     from sr_new_name    WHERE name_id = ", " "};
        pb::DB.DBStatement l_statement = new pb::DB.DBStatement(l_sql, new pb::IPBValue[] { l_requery });
        pb::DB.DBOutputVarInfo[] l_output_info = new pb::DB.DBOutputVarInfo[] {
			new pb::DB.DBOutputVarInfo(false), new pb::DB.DBOutputVarInfo(false), new pb::DB.DBOutputVarInfo(false), new pb::DB.DBOutputVarInfo(false)};
        pb::DB.DBStatement l_select = new pb::DB.DBStatement(l_statement, l_output_info);
        pb::PBDataType[] l_types = new pb::PBDataType[] {
			pb::PBDataType.String, pb::PBDataType.String, pb::PBDataType.String, pb::PBDataType.String};
        // The four String entries in l_types line up one to one with the four output slots. The
        // select runs on the application's sqlca transaction.
        pb::DB.PBSQL.Select(l_session, l_select, new pb::IPBValue[] { l_requery }, l_output, l_types,
            c__traveller.GetCurrentApplication().sqlca);
        l_surname = (pb::PBString)l_output[0];
        l_given_names = (pb::PBString)l_output[1];
        l_title = (pb::PBString)l_output[2];
        l_telephone = (pb::PBString)l_output[3];

        // Each null column becomes an empty string so the concatenation below always works on
        // text.
        if ((bool)pb::PBSystemFunctions.IsNull((pb::PBAny)l_surname))
        {
            l_surname = new pb::PBString("");
        }
        if ((bool)pb::PBSystemFunctions.IsNull((pb::PBAny)l_given_names))
        {
            l_given_names = new pb::PBString("");
        }
        if ((bool)pb::PBSystemFunctions.IsNull((pb::PBAny)l_title))
        {
            l_title = new pb::PBString("");
        }
        if ((bool)pb::PBSystemFunctions.IsNull((pb::PBAny)l_telephone))
        {
            l_telephone = new pb::PBString("");
        }


        // Trim removes only leading and trailing spaces, so a missing part closes up at the ends
        // but not in the middle. Title Dr, null given names and surname Lee give "Dr  Lee" with
        // two spaces.
        if ((bool)(l_telephone == new pb::PBString("")))
        {
            l_name = pb::PBSystemFunctions.Trim((((l_title + new pb::PBString(" ")) + l_given_names) + new pb::PBString(" ")) + l_surname);
        }
        else
        {
            // Any telephone that is not exactly empty takes this branch, including one made only
            // of spaces. Dr, Ann, Lee and x100 give "Dr Ann Lee Phone x100", but a one-space
            // telephone gives "Dr Ann Lee Phone " with a trailing space.
            l_name = (pb::PBSystemFunctions.Trim((((l_title + new pb::PBString(" ")) + l_given_names) + new pb::PBString(" ")) + l_surname) + new pb::PBString(" Phone ")) + pb::PBSystemFunctions.Trim(l_telephone);
        }


        return l_name;

    }

    #endregion

}
