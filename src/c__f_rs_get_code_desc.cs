/*
 * Looks up a display description for a coded value, choosing the reference table by a numeric kind
 * and filtering it by up to five key strings. f_rs_get_code_desc reads the kind from s_code_no and
 * the keys from s_key1 to s_key5 of the passed structure. It runs the branch whose number equals
 * the kind, and that branch hands SQL text pieces and key values to of_select. of_select runs the
 * select through the application's sqlca transaction and writes the selected columns back into the
 * array slots it was given. A few kinds build the text from two name columns or from a fixed
 * letter list instead, and a null result is turned into an empty string before it is returned.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

/// <summary>
/// The class has only static members, so nothing is kept between calls apart from what sqlca holds.
/// </summary>
[PBGroup("f_rs_get_code_desc",PBGroupType.Function,"c:\\devt\\merit\\belnenor\\velsavik.pbl",null)]
public class c__f_rs_get_code_desc : PBFunction_Object {
    /// <summary>
    /// Runs one select. The SQL text comes as pieces with the arguments placed between them, and
    /// every call here passes one more piece than arguments. For example, three pieces and two keys
    /// give "where service_code = key1 and request_code = key2". Selected columns come back in
    /// select-list order into the a_into slots.
    /// </summary>
    private static void of_select(string[] as_sql, IPBValue[] a_args, IPBValue[] a_into) {
        // The current session's runtime handle, which PBSQL.Select takes as its first argument.
        IntPtr lp_this = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // There is one output descriptor and one data type per into slot, so the arrays always
        // match a_into in length.
        DBOutputVarInfo[] l_info = new DBOutputVarInfo[a_into.Length];
        PBDataType[] l_types = new PBDataType[a_into.Length];
        for (int li_i = 0; li_i < a_into.Length; li_i++)
        {
            l_info[li_i] = new DBOutputVarInfo(false);
            // Every into slot is declared String, so callers must pass string holders in a_into.
            // Numeric values, such as ll_code in kinds 19 and 43, go only in a_args.
            l_types[li_i] = PBDataType.String;
        }
        // The inner statement pairs the SQL pieces with their arguments, and the outer one adds
        // the output descriptors.
        DBStatement l_stmt = new DBStatement(new DBStatement(as_sql, a_args), l_info);
        // The select runs on the application's sqlca, so its status stays there afterwards and a
        // caller can read it, as kind 32 does with SQLCode.
        PBSQL.Select(lp_this, l_stmt, a_args, a_into, l_types, c__traveller.GetCurrentApplication().sqlca);
    }

    [PBFunction("f_rs_get_code_desc",PBModifier.None,PBFunctionType.Function)]
    public static PBString f_rs_get_code_desc(c__st_rs_code_ret a_param) {
        PBLong sql_code1 = PBLong.DefaultValue; //PBLocal
        // Holds key1 converted to a long for kinds 19 and 43, whose select argument is a number
        // rather than the key string.
        PBLong ll_code = PBLong.DefaultValue; //PBLocal
        PBLong ll_answ = PBLong.DefaultValue; //PBLocal
        PBString ls_parm_1 = PBString.DefaultValue; //PBLocal
        PBString ls_parm_2 = PBString.DefaultValue; //PBLocal
        PBString ls_parm_3 = PBString.DefaultValue; //PBLocal
        PBString ls_parm_4 = PBString.DefaultValue; //PBLocal
        PBString ls_parm_5 = PBString.DefaultValue; //PBLocal
        // Starts as "" rather than the default value. Kinds with no branch, and kind 47 with an
        // unlisted letter, therefore return an empty string.
        PBString ls_code_desc = new PBString("");
        // Filled only by kinds 6 and 19, which join two name columns into the description.
        PBString ls_forename = PBString.DefaultValue; //PBLocal
        PBString ls_surname = PBString.DefaultValue; //PBLocal
        // The database type read from sr_parameters by kinds 32 and 33 before their main lookup.
        PBString ls_dbms = PBString.DefaultValue; //PBLocal

        // Function:	f_rs_get_code_desc
        // Access:	public
        // Arguments:
        // 	value   	st_rs_code_ret 	a_param	
        // Returns:
        // 	String
        c__st_rs_code_ret lst_param;
        // All later reads come from lst_param; a_param itself is not touched again.
        lst_param = PBSystemFunctions.PBClone(a_param);
        // Only ll_answ picks the branch. Each branch uses the keys in order, as many as its query
        // has conditions; kind 5, for example, uses keys 1 to 3 and ignores 4 and 5.
        ll_answ = (PBLong)lst_param.s_code_no;
        ls_parm_1 = lst_param.s_key1;
        ls_parm_2 = lst_param.s_key2;
        ls_parm_3 = lst_param.s_key3;
        ls_parm_4 = lst_param.s_key4;
        ls_parm_5 = lst_param.s_key5;
        if (bool.Parse((ll_answ == 1).ToString()))
        {
            //* Provider Type	
            IPBValue[] _temp1 = new IPBValue[] {ls_code_desc};
            // key1 is the only condition here and is passed as a string, as in most single-key
            // branches below.
            of_select(new string[] {"select provider_name     from sr_providers    where provider_no = ", " "}, new IPBValue[] {ls_parm_1}, _temp1);
            ls_code_desc = (PBString) _temp1[0];
        }
        if (bool.Parse((ll_answ == 2).ToString()))
        {
            //* Area Types
            IPBValue[] _temp2 = new IPBValue[] {ls_code_desc};
            // Same single-key pattern: key1 is matched against area_code and area_name is
            // returned.
            of_select(new string[] {"select area_name     from sr_area_types    where area_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp2);
            ls_code_desc = (PBString) _temp2[0];
        }
        if (bool.Parse((ll_answ == 3).ToString()))
        {
            //* Service Type	
            IPBValue[] _temp3 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select service_name     from sr_service_types    where service_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp3);
            ls_code_desc = (PBString) _temp3[0];
        }
        if (bool.Parse((ll_answ == 4).ToString()))
        {
            //* Request Types	
            IPBValue[] _temp4 = new IPBValue[] {ls_code_desc};
            // Keys 1 and 2 together pick the row, matched against service_code and request_code in
            // that order.
            of_select(new string[] {"select request_name     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new IPBValue[] {ls_parm_1, ls_parm_2}, _temp4);
            ls_code_desc = (PBString) _temp4[0];
        }
        if (bool.Parse((ll_answ == 5).ToString()))
        {
            //* Request Functions	
            IPBValue[] _temp5 = new IPBValue[] {ls_code_desc};
            // Three keys narrow the row down through service, request and function codes, in the
            // order of the SQL pieces.
            of_select(new string[] {"select function_name     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[] {ls_parm_1, ls_parm_2, ls_parm_3}, _temp5);
            ls_code_desc = (PBString) _temp5[0];
        }
        if (bool.Parse((ll_answ == 6).ToString()))
        {
            //* Responsible	
            IPBValue[] _temp6 = new IPBValue[] {ls_surname, ls_forename};
            // Two into slots are filled in select-list order, surname into slot 0 and given_names
            // into slot 1, and read back from those positions below.
            of_select(new string[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp6);
            ls_surname = (PBString) _temp6[0];
            ls_forename = (PBString) _temp6[1];
            // Nulls are replaced with "" before joining, so the result is built from two strings.
            // For example, forename "Ann " and a null surname give Trim("Ann ") + " " + "" = "Ann
            // ".
            if (bool.Parse(PBSystemFunctions.IsNull((PBAny) ls_surname).ToString()))
            {
                ls_surname = new PBString("");
            }
            if (bool.Parse(PBSystemFunctions.IsNull((PBAny) ls_forename).ToString()))
            {
                ls_forename = new PBString("");
            }
            // Forename comes first in this kind: forename " Ann" and surname "Lee " give "Ann
            // Lee".
            ls_code_desc = (PBSystemFunctions.Trim(ls_forename) + new PBString(" ")) + PBSystemFunctions.Trim(ls_surname);
        }
        if (bool.Parse((ll_answ == 7).ToString()))
        {
            //* Output Format
            IPBValue[] _temp7 = new IPBValue[] {ls_code_desc};
            // key1 is matched against format_code, and format_name becomes the description.
            of_select(new string[] {"select format_name     from sr_out_format    where format_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp7);
            ls_code_desc = (PBString) _temp7[0];
        }
        if (bool.Parse((ll_answ == 9).ToString()))
        {
            //* Unique Street
            IPBValue[] _temp8 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select street_name     from sr_unique_street    where street_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp8);
            ls_code_desc = (PBString) _temp8[0];
        }
        if (bool.Parse((ll_answ == 10).ToString()))
        {
            //* Street Type
            IPBValue[] _temp9 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select type_name     from sr_street_type    where type_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp9);
            ls_code_desc = (PBString) _temp9[0];
        }
        if (bool.Parse((ll_answ == 11).ToString()))
        {
            //* Locality
            IPBValue[] _temp10 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select locality_name     from sr_locality    where locality_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp10);
            ls_code_desc = (PBString) _temp10[0];
        }
        if (bool.Parse((ll_answ == 12).ToString()))
        {
            //* Municipality
            IPBValue[] _temp11 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select municip_name     from sr_municipality    where municip_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp11);
            ls_code_desc = (PBString) _temp11[0];
        }
        if (bool.Parse((ll_answ == 13).ToString()))
        {
            //* Area Group
            IPBValue[] _temp12 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select group_name     from sr_area_group    where group_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp12);
            ls_code_desc = (PBString) _temp12[0];
        }
        if (bool.Parse((ll_answ == 14).ToString()))
        {
            //* Road Type
            IPBValue[] _temp13 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select road_type_desc     from sr_road_types    where type_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp13);
            ls_code_desc = (PBString) _temp13[0];
        }
        if (bool.Parse((ll_answ == 15).ToString()))
        {
            //* Road Responsibility
            IPBValue[] _temp14 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select road_resp_desc     from sr_road_resp    where resp_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp14);
            ls_code_desc = (PBString) _temp14[0];
        }
        if (bool.Parse((ll_answ == 16).ToString()))
        {
            //* Division
            IPBValue[] _temp15 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select div_name     from sr_div_codes    where div_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp15);
            ls_code_desc = (PBString) _temp15[0];
        }
        if (bool.Parse((ll_answ == 17).ToString()))
        {
            //* Department
            IPBValue[] _temp16 = new IPBValue[] {ls_code_desc};
            // Department codes are looked up under a division: key1 is the division and key2 the
            // department.
            of_select(new string[] {"select dep_name     from sr_dep_codes    where div_code = ", "    and dep_code = ", " "}, new IPBValue[] {ls_parm_1, ls_parm_2}, _temp16);
            ls_code_desc = (PBString) _temp16[0];
        }
        if (bool.Parse((ll_answ == 18).ToString()))
        {
            //* Name Types
            IPBValue[] _temp17 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select type_desc     from sr_name_type    where name_type = ", " "}, new IPBValue[] {ls_parm_1}, _temp17);
            ls_code_desc = (PBString) _temp17[0];
        }
        if (bool.Parse((ll_answ == 19).ToString()))
        {
            //* New Name Register	
            ll_code = PBSystemFunctions.Long(ls_parm_1);
            IPBValue[] _temp18 = new IPBValue[] {ls_surname, ls_forename};
            of_select(new string[] {"select surname,given_names     from sr_new_name    where name_id = ", " "}, new IPBValue[] {ll_code}, _temp18);
            ls_surname = (PBString) _temp18[0];
            ls_forename = (PBString) _temp18[1];
            // Surname comes first here, the reverse of kind 6: surname "Lee " and given names "
            // Ann" give "Lee Ann".
            ls_code_desc = (PBSystemFunctions.Trim(ls_surname) + new PBString(" ")) + PBSystemFunctions.Trim(ls_forename);
        }
        if (bool.Parse((ll_answ == 20).ToString()))
        {
            //* Calendar
            IPBValue[] _temp19 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select cal_name     from sr_calendars    where cal_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp19);
            ls_code_desc = (PBString) _temp19[0];
        }
        if (bool.Parse((ll_answ == 21).ToString()))
        {
            //* System Closure 
            IPBValue[] _temp20 = new IPBValue[] {ls_code_desc};
            // key1 is matched against system_type, and the description column is returned.
            of_select(new string[] {"select description     from sr_syst_closure    where system_type = ", " "}, new IPBValue[] {ls_parm_1}, _temp20);
            ls_code_desc = (PBString) _temp20[0];
        }
        if (bool.Parse((ll_answ == 22).ToString()))
        {
            //* Notes Types
            IPBValue[] _temp21 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select note_name     from sr_note_types    where note_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp21);
            ls_code_desc = (PBString) _temp21[0];
        }
        if (bool.Parse((ll_answ == 23).ToString()))
        {
            //* Notes Priority
            IPBValue[] _temp22 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select priority_name     from sr_priority_codes    where priority_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp22);
            ls_code_desc = (PBString) _temp22[0];
        }
        if (bool.Parse((ll_answ == 24).ToString()))
        {
            //* Suppliers
            IPBValue[] _temp23 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select supp_name     from sr_suppliers    where supplier_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp23);
            ls_code_desc = (PBString) _temp23[0];
        }
        if (bool.Parse((ll_answ == 25).ToString()))
        {
            //* Sewerage Types
            IPBValue[] _temp24 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select type_name     from sr_sw_types    where type_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp24);
            ls_code_desc = (PBString) _temp24[0];
        }
        if (bool.Parse((ll_answ == 26).ToString()))
        {
            //* Data Group
            IPBValue[] _temp25 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select group_name     from sr_data_group    where data_group = ", " "}, new IPBValue[] {ls_parm_1}, _temp25);
            ls_code_desc = (PBString) _temp25[0];
        }
        if (bool.Parse((ll_answ == 27).ToString()))
        {
            //* Output Format
            IPBValue[] _temp26 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select format_name     from sr_out_format    where format_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp26);
            ls_code_desc = (PBString) _temp26[0];
        }
        if (bool.Parse((ll_answ == 28).ToString()))
        {
            //* Standard Request Letters
            IPBValue[] _temp27 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select letter_name     from sr_std_letters    where letter_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp27);
            ls_code_desc = (PBString) _temp27[0];
        }
        if (bool.Parse((ll_answ == 29).ToString()))
        {
            //* Acknowledge Via
            IPBValue[] _temp28 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select acknowledge_name     from sr_acknowledge_via    where acknowledge_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp28);
            ls_code_desc = (PBString) _temp28[0];
        }
        if (bool.Parse((ll_answ == 30).ToString()))
        {
            //* Request Type Group
            IPBValue[] _temp29 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select group_name     from sr_request_group    where group_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp29);
            ls_code_desc = (PBString) _temp29[0];
        }
        if (bool.Parse((ll_answ == 31).ToString()))
        {
            //* Request Status
            IPBValue[] _temp30 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select status_name     from sr_status_types    where status_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp30);
            ls_code_desc = (PBString) _temp30[0];
        }
        if (bool.Parse((ll_answ == 32).ToString()))
        {
            //* Assignment Actions
            IPBValue[] _temp31 = new IPBValue[] {ls_dbms};
            // This select has no where clause, and the call passes null for the arguments; only
            // dbms_type is read back.
            of_select(new string[] {"select dbms_type     from sr_parameters "}, null, _temp31);
            ls_dbms = (PBString) _temp31[0];
            // When the database type is "O" and key3 is empty, key3 becomes a single space. The
            // function_code condition then compares against " " instead of "".
            if (bool.Parse((ls_dbms == new PBString("O") & ls_parm_3 == new PBString("")).ToString()))
            {
                ls_parm_3 = new PBString(" ");
            }
            IPBValue[] _temp32 = new IPBValue[] {ls_code_desc};
            // Four keys are used here and key5 is not. key3 may already have been replaced by a
            // space above.
            of_select(new string[] {"select assign_name     from sr_actn_reqd_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", " "}, new IPBValue[] {ls_parm_1, ls_parm_2, ls_parm_3, ls_parm_4}, _temp32);
            ls_code_desc = (PBString) _temp32[0];
            // Reads sqlca's status right after the assignment lookup, before any other statement
            // can change it.
            sql_code1 = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        }
        if (bool.Parse((ll_answ == 33).ToString()))
        {
            //* Completion Actions
            IPBValue[] _temp33 = new IPBValue[] {ls_dbms};
            of_select(new string[] {"select dbms_type     from sr_parameters "}, null, _temp33);
            ls_dbms = (PBString) _temp33[0];
            // Same substitution as in kind 32, made before the five-key query.
            if (bool.Parse((ls_dbms == new PBString("O") & ls_parm_3 == new PBString("")).ToString()))
            {
                ls_parm_3 = new PBString(" ");
            }
            IPBValue[] _temp34 = new IPBValue[] {ls_code_desc};
            // This is the only branch that uses all five keys.
            of_select(new string[] {"select action_name     from sr_actn_comp_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", "    and action_code = ", " "}, new IPBValue[] {ls_parm_1, ls_parm_2, ls_parm_3, ls_parm_4, ls_parm_5}, _temp34);
            ls_code_desc = (PBString) _temp34[0];
        }
        if (bool.Parse((ll_answ == 34).ToString()))
        {
            //* Type 7 Common Codes
            ls_parm_2 = new PBString("07");
            IPBValue[] _temp35 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = ", " "}, new IPBValue[] {ls_parm_1, ls_parm_2}, _temp35);
            ls_code_desc = (PBString) _temp35[0];
        }
        if (bool.Parse((ll_answ == 35).ToString()))
        {
            //* Type 35 Common Codes
            ls_parm_2 = new PBString("35");
            IPBValue[] _temp36 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = ", " "}, new IPBValue[] {ls_parm_1, ls_parm_2}, _temp36);
            ls_code_desc = (PBString) _temp36[0];
        }
        if (bool.Parse((ll_answ == 36).ToString()))
        {
            //* Type 36 Common Codes
            ls_parm_2 = new PBString("36");
            IPBValue[] _temp37 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = ", " "}, new IPBValue[] {ls_parm_1, ls_parm_2}, _temp37);
            ls_code_desc = (PBString) _temp37[0];
        }
        if (bool.Parse((ll_answ == 37).ToString()))
        {
            //* Type 37 Common Codes
            ls_parm_2 = new PBString("37");
            IPBValue[] _temp38 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = ", " "}, new IPBValue[] {ls_parm_1, ls_parm_2}, _temp38);
            ls_code_desc = (PBString) _temp38[0];
        }
        if (bool.Parse((ll_answ == 38).ToString()))
        {
            //* Look-up types
            IPBValue[] _temp39 = new IPBValue[] {ls_code_desc};
            // This selects the key column itself, so a found row returns the stored look_type
            // equal to key1 rather than a separate name.
            of_select(new string[] {"select look_type     from sr_look_list    where look_type = ", " "}, new IPBValue[] {ls_parm_1}, _temp39);
            ls_code_desc = (PBString) _temp39[0];
        }
        if (bool.Parse((ll_answ == 39).ToString()))
        {
            //* Look-up Details
            IPBValue[] _temp40 = new IPBValue[] {ls_code_desc};
            // The same holds here: look_name is both the condition on key2 and the column
            // returned.
            of_select(new string[] {"select look_name     from sr_look_det    where look_type = ", "    and look_name = ", " "}, new IPBValue[] {ls_parm_1, ls_parm_2}, _temp40);
            ls_code_desc = (PBString) _temp40[0];
        }
        if (bool.Parse((ll_answ == 40).ToString()))
        {
            //* How Received
            IPBValue[] _temp41 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select received_name     from sr_how_received    where received_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp41);
            ls_code_desc = (PBString) _temp41[0];
        }
        if (bool.Parse((ll_answ == 41).ToString()))
        {
            //* Contact Centre
            IPBValue[] _temp42 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select centre_name     from sr_centre_type    where centre_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp42);
            ls_code_desc = (PBString) _temp42[0];
        }
        if (bool.Parse((ll_answ == 42).ToString()))
        {
            //* Language
            IPBValue[] _temp43 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select language_name     from sr_language    where language_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp43);
            ls_code_desc = (PBString) _temp43[0];
        }
        if (bool.Parse((ll_answ == 43).ToString()))
        {
            //* Column Filter Name
            ll_code = PBSystemFunctions.Long(ls_parm_1);
            IPBValue[] _temp44 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select filter_name     from sr_filters    where filter_no = ", " "}, new IPBValue[] {ll_code}, _temp44);
            ls_code_desc = (PBString) _temp44[0];
        }
        if (bool.Parse((ll_answ == 44).ToString()))
        {
            //* System Status
            ls_parm_2 = new PBString("44");
            IPBValue[] _temp45 = new IPBValue[] {ls_code_desc};
            // The code type is fixed here as well, so key2 from the caller is ignored.
            of_select(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = ", " "}, new IPBValue[] {ls_parm_1, ls_parm_2}, _temp45);
            ls_code_desc = (PBString) _temp45[0];
        }
        if (bool.Parse((ll_answ == 46).ToString()))
        {
            //* Village Committee
            IPBValue[] _temp46 = new IPBValue[] {ls_code_desc};
            of_select(new string[] {"select village_name     from sr_village_com    where village_code = ", " "}, new IPBValue[] {ls_parm_1}, _temp46);
            ls_code_desc = (PBString) _temp46[0];
        }
        if (bool.Parse((ll_answ == 47).ToString()))
        {
            //* Request Processes
            PBString ls_process = PBSystemFunctions.Upper(ls_parm_1);
            if (bool.Parse((ls_process == new PBString("D")).ToString()))
            {
                ls_code_desc = new PBString("Standard");
            }
            else if (bool.Parse((ls_process == new PBString("A")).ToString()))
            {
                ls_code_desc = new PBString("Planning Pkg");
            }
            else if (bool.Parse((ls_process == new PBString("B")).ToString()))
            {
                ls_code_desc = new PBString("Approved Work Order");
            }
            else if (bool.Parse((ls_process == new PBString("E")).ToString()))
            {
                ls_code_desc = new PBString("Web");
            }
            else if (bool.Parse((ls_process == new PBString("W")).ToString()))
            {
                ls_code_desc = new PBString("Work Order");
            }
            else if (bool.Parse((ls_process == new PBString("X")).ToString()))
            {
                // Each letter maps to one fixed text, and the else-if chain stops at the first
                // match.
                ls_code_desc = new PBString("Process");
            }
            else if (bool.Parse((ls_process == new PBString("P")).ToString()))
            {
                ls_code_desc = new PBString("Produce Document");
            }
            else if (bool.Parse((ls_process == new PBString("I")).ToString()))
            {
                ls_code_desc = new PBString("With Image");
            }
            else if (bool.Parse((ls_process == new PBString("G")).ToString()))
            {
                ls_code_desc = new PBString("Standard (Workflow Segment)");
            }
        }
        // Catches a null left by any branch, for instance a null column read back from a select,
        // so the caller receives a string rather than null.
        if (bool.Parse(PBSystemFunctions.IsNull((PBAny) ls_code_desc).ToString()))
        {
            ls_code_desc = new PBString("");
        }


        //Return the String
        return ls_code_desc;
    }
}
