using system = global::System;
using pb = global::Sybase.PowerBuilder;

[pb::PBGroupAttribute("f_rs_get_notify_officer", pb::PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_get_notify_officer : pb::PBFunction_Object
{

    public c__f_rs_get_notify_officer()
    {
    }

    #region PBScript
    // ***** PowerScript source code *****
    // 
    // PBExportHeader$f_rs_get_notify_officer.srf
    // 
    // global type f_rs_get_notify_officer from function_object
    // end type
    // 
    // global function f_rs_get_notify_officer (string a_type, string t_action);//**************************************************
    // // ******    function  : f_rs_get_notify_officer 
    // // ******    arguments : a_type    string, t_action    string
    // // ******************************************************************************************
    // //
    // // Description
    // // -----------
    // //	1.0.0		AUG 6 1996	 - create the function
    // //   1.0.1    NOV 6 1996   - add 'A'  notification type
    // //   1.0.2    Jul 16 1997   - Add 'M' = sender notification type
    // //   1.0.4	  Aug 1 1997 - add 'X' = external notification type
    // //   1.0.6				- add 'P' = Adhoc notification type
    // //   1.0.7	  Mar 22 2000 - add 'B' = Insurance notification type
    // //	a_type - Indicates the type of officer that is to be notified
    // //	t_action - changes if the officer is level 2		
    // 
    // // Action type =A


    [pb::PBFunctionAttribute("f_rs_get_notify_officer", pb::PBModifier.Public, pb::PBFunctionType.Function)]
    public static pb::PBString f_rs_get_notify_officer(pb::PBString a_type, pb::PBString t_action)
    {
        #region Local Declarations

        pb::PBString l_notify_officer = pb::PBString.DefaultValue;
        pb::PBString l_notification_type = pb::PBString.DefaultValue;

        #endregion


        l_notification_type = a_type;
        // An unknown code is returned unchanged as its own label.
        l_notify_officer = l_notification_type;
        // For code "A" the label is the caller's t_action text instead of a fixed word.
        if ((bool)(l_notification_type == new pb::PBString("A")))
        {
            l_notify_officer = t_action;
        }
        // The checks are separate ifs rather than else-ifs. Each code matches at most one of them,
        // so the order does not matter here.
        if ((bool)(l_notification_type == new pb::PBString("R")))
        {
            l_notify_officer = new pb::PBString("Responsible");
        }
        if ((bool)(l_notification_type == new pb::PBString("S")))
        {
            l_notify_officer = new pb::PBString("Supervisor");
        }
        if ((bool)(l_notification_type == new pb::PBString("I")))
        {
            l_notify_officer = new pb::PBString("Input");
        }
        if ((bool)(l_notification_type == new pb::PBString("O")))
        {
            l_notify_officer = new pb::PBString("Other");
        }
        if ((bool)(l_notification_type == new pb::PBString("E")))
        {
            l_notify_officer = new pb::PBString("Escalation");
        }
        if ((bool)(l_notification_type == new pb::PBString("M")))
        {
            l_notify_officer = new pb::PBString("Sender");
        }
        if ((bool)(l_notification_type == new pb::PBString("X")))
        {
            l_notify_officer = new pb::PBString("External");
        }
        if ((bool)(l_notification_type == new pb::PBString("P")))
        {
            l_notify_officer = new pb::PBString("Ad hoc");
        }
        if ((bool)(l_notification_type == new pb::PBString("B")))
        {
            l_notify_officer = new pb::PBString("Insurance");
        }
        return l_notify_officer;

    }

    #endregion

}
