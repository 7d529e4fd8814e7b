/*
 * Returns the type_desc that sr_name_type holds for a given name_type code. It uses one
 * parameterised select on the application's sqlca transaction and returns the single output slot
 * as read.
 */
using system = global::System;
using pb = global::Sybase.PowerBuilder;

[pb::PBGroupAttribute("f_rs_get_name_type", pb::PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_get_name_type : pb::PBFunction_Object
{

    public c__f_rs_get_name_type()
    {
    }

    #region PBScript
    // ***** PowerScript source code *****
    // 
    // PBExportHeader$f_rs_get_name_type.srf
    // 
    // global type f_rs_get_name_type from function_object
    // end type
    // 
    // global function f_rs_get_name_type (string a_param);//**************************************************
    // // ******    function  : f_rs_get_name_type 
    // // ******    arguments : a_param    string
    // // ******************************************************************************************
    // //
    // // Description
    // // -----------
    // // 
    // // Get the Name Type description
    // //	
    //  //a_param = - Name Type
    // 



    [pb::PBFunctionAttribute("f_rs_get_name_type", pb::PBModifier.Public, pb::PBFunctionType.Function)]
    public static pb::PBString f_rs_get_name_type(pb::PBString a_param)
    {
        #region Local Declarations
        pb::PBString l_name_type = pb::PBString.DefaultValue;
        pb::PBString l_name_desc = pb::PBString.DefaultValue;

        #endregion


        l_name_type = a_param;
        // Starts empty and is placed in the output slot. The value returned is whatever that slot
        // holds after the select; nothing here checks for a null or a missing row.
        l_name_desc = new pb::PBString("");
        pb::IPBValue[] l_output = new pb::IPBValue[] { l_name_desc };
        system::IntPtr l_session = pb::Web.PBSession.CurrentSession.rtthis;
        // The code argument is bound between the two fragments, and the second fragment only ends
        // the statement text.
        string[] l_sql = new string[] { "select type_desc     from sr_name_type    where name_type = ", " " };
        pb::DB.DBStatement l_statement = new pb::DB.DBStatement(l_sql, new pb::IPBValue[] { l_name_type });
        pb::DB.DBOutputVarInfo[] l_output_info = new pb::DB.DBOutputVarInfo[] {
			new pb::DB.DBOutputVarInfo(false)};
        pb::DB.DBStatement l_select = new pb::DB.DBStatement(l_statement, l_output_info);
        pb::PBDataType[] l_types = new pb::PBDataType[] {
			pb::PBDataType.String};
        pb::DB.PBSQL.Select(l_session, l_select, new pb::IPBValue[] { l_name_type }, l_output, l_types,
            c__traveller.GetCurrentApplication().sqlca);
        // Unlike the name lookups, no null-to-empty step follows, so a null left in the slot is
        // returned as it is.
        l_name_desc = (pb::PBString)l_output[0];

        
        return l_name_desc;


    }

    #endregion

}
