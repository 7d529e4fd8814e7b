/*
 * Maps a one-character notification code to display text, using t_entity and t_action to build the
 * text for a few codes. Every code is tested by its own if with no else, so all blocks run in
 * order and the last matching one sets the result. A code that matches no block is returned as
 * given.
 */
using system = global::System;
using pb = global::Sybase.PowerBuilder;

[pb::PBGroupAttribute("f_rs_get_notify_type", pb::PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_get_notify_type : pb::PBFunction_Object
{

    public c__f_rs_get_notify_type()
    {
    }

    #region PBScript
    // ***** PowerScript source code *****
    // 
    // PBExportHeader$f_rs_get_notify_type.srf
    // 
    // global type f_rs_get_notify_type from function_object
    // end type
    // 
    // global function f_rs_get_notify_type (string a_type, string t_entity, string t_action);//**************************************************
    // // ******    function  : f_rs_get_notify_type 
    // // ******    arguments : a_type    string, t_entity    string, t_action    string
    // // ******************************************************************************************
    // //
    // // Description
    // // -----------
    // //	a_type - Indicates which kind of notification has occured
    // //     t_entity - to allow the static description to be correct
    // //	t_action - to allow the static description to be correct
    // //
    // // Date		Version		Description
    // // ~~~~		~~~~~~~		~~~~~~~~~~~~~~~~
    // // 12/1996	1.0			Created
    // // 01/1997	1.0.1		Added 'D' and 'E'
    // // 03/1997	1.0.2		Added 'G'
    // // 03/1997	1.0.3		Added 'H'
    // // 03/1997	1.0.4		Added 'I'
    // // 03/1997	1.0.5		Added 'J'
    // // 04/1997	1.0.6		Added 'K'
    // // 04/1997	1.0.7		Added 'L'
    // // 13/05/1997	1.0.7		Added 'M'
    // // 14/06/1997	1.0.7		Added 'N'
    // // 16/07/1997	1.0.8		Added 'S'
    // // 01/08/1997       1.0.9           Added 'T'
    // // 01/08/1997       1.0.10          Added 'U'
    // // 01/08/1997       1.0.11          Added 'W'
    // // 05/08/1997       1.0.12          Added 'V'
    // // 05/08/1997       1.0.13          Count starts from 2
    // // 11/11/1997       1.0.14          Added '5'
    // // 20/01/1998	1.0.15		Added '6'
    // // 03/08/99         1.0.15          Added '0'
    // // 06/09/99         2.0.0           Added '7','8','9'


    [pb::PBFunctionAttribute("f_rs_get_notify_type", pb::PBModifier.Public, pb::PBFunctionType.Function)]
    public static pb::PBString f_rs_get_notify_type(pb::PBString a_type, pb::PBString t_entity, pb::PBString
        t_action)
    {
        #region Local Declarations

        pb::PBString l_notify_type = pb::PBString.DefaultValue;
        pb::PBString l_notification_type = pb::PBString.DefaultValue;

        #endregion


        l_notification_type = a_type;
        // The result starts as the code itself, so any unlisted code passes through unchanged.
        l_notify_type = l_notification_type;
        // U and T are tested again further down, and those later blocks overwrite the texts set
        // here. U therefore returns Undertime and T returns At Time.
        if ((bool)(l_notification_type == new pb::PBString("U")))
        {
            l_notify_type = new pb::PBString("Under time");
        }
        if ((bool)(l_notification_type == new pb::PBString("T")))
        {
            l_notify_type = new pb::PBString("At time");
        }
        // Letter O, not digit zero, maps to escalation level 1. Digit 0 maps to Allocation at the
        // end.
        if ((bool)(l_notification_type == new pb::PBString("O")))
        {
            l_notify_type = new pb::PBString("Escalate level 1");
        }
        // Codes 2, 3 and 4 are tested again below, where there is no space before the digit. Code
        // 2 therefore returns "Escalate level2".
        if ((bool)(l_notification_type == new pb::PBString("2")))
        {
            l_notify_type = new pb::PBString("Escalate level 2");
        }
        if ((bool)(l_notification_type == new pb::PBString("3")))
        {
            l_notify_type = new pb::PBString("Escalate level 3");
        }
        if ((bool)(l_notification_type == new pb::PBString("4")))
        {
            l_notify_type = new pb::PBString("Escalate level 4");
        }
        if ((bool)(l_notification_type == new pb::PBString("A")))
        {
            l_notify_type = new pb::PBString("Ad hoc");
        }
        // B and C append to t_entity: an entity of Request gives "Request finalised" or "Request
        // reassigned".
        if ((bool)(l_notification_type == new pb::PBString("B")))
        {
            l_notify_type = (t_entity + new pb::PBString(" finalised"));
        }
        if ((bool)(l_notification_type == new pb::PBString("C")))
        {
            l_notify_type = (t_entity + new pb::PBString(" reassigned"));
        }
        // D builds its text from t_entity but E from t_action. With entity Request and action
        // Review, D gives "Suspend Request" and E gives "Suspend Review".
        if ((bool)(l_notification_type == new pb::PBString("D")))
        {
            l_notify_type = (new pb::PBString("Suspend ") + t_entity);
        }
        if ((bool)(l_notification_type == new pb::PBString("E")))
        {
            l_notify_type = (new pb::PBString("Suspend ") + t_action);
        }
        // F through M return fixed texts and ignore t_entity and t_action.
        if ((bool)(l_notification_type == new pb::PBString("F")))
        {
            l_notify_type = new pb::PBString("Assigned");
        }
        if ((bool)(l_notification_type == new pb::PBString("G")))
        {
            l_notify_type = new pb::PBString("Notified");
        }
        if ((bool)(l_notification_type == new pb::PBString("H")))
        {
            l_notify_type = new pb::PBString("Comment");
        }
        if ((bool)(l_notification_type == new pb::PBString("I")))
        {
            l_notify_type = new pb::PBString("Activate");
        }
        if ((bool)(l_notification_type == new pb::PBString("J")))
        {
            l_notify_type = new pb::PBString("Reassign Task");
        }
        if ((bool)(l_notification_type == new pb::PBString("K")))
        {
            l_notify_type = new pb::PBString("Attachment");
        }
        if ((bool)(l_notification_type == new pb::PBString("L")))
        {
            l_notify_type = new pb::PBString("Changes");
        }
        if ((bool)(l_notification_type == new pb::PBString("M")))
        {
            l_notify_type = new pb::PBString("Reopen");
        }
        // N uses t_action: action Review gives "Delete Review".
        if ((bool)(l_notification_type == new pb::PBString("N")))
        {
            l_notify_type = (new pb::PBString("Delete ") + t_action);
        }
        if ((bool)(l_notification_type == new pb::PBString("S")))
        {
            l_notify_type = new pb::PBString("Email");
        }
        // This later T block decides the result for T, replacing the At time text set earlier.
        if ((bool)(l_notification_type == new pb::PBString("T")))
        {
            l_notify_type = new pb::PBString("At Time");
        }
        // This later U block likewise decides U, replacing Under time.
        if ((bool)(l_notification_type == new pb::PBString("U")))
        {
            l_notify_type = new pb::PBString("Undertime");
        }
        if ((bool)(l_notification_type == new pb::PBString("W")))
        {
            l_notify_type = new pb::PBString("Web");
        }
        // V is tested after W, but each of these blocks tests a different code, so their order
        // does not change either result.
        if ((bool)(l_notification_type == new pb::PBString("V")))
        {
            l_notify_type = new pb::PBString("Adhoc Allocation");
        }
        // These final 2, 3 and 4 blocks decide the results for those codes.
        if ((bool)(l_notification_type == new pb::PBString("2")))
        {
            l_notify_type = new pb::PBString("Escalate level2");
        }
        if ((bool)(l_notification_type == new pb::PBString("3")))
        {
            l_notify_type = new pb::PBString("Escalate level3");
        }
        if ((bool)(l_notification_type == new pb::PBString("4")))
        {
            l_notify_type = new pb::PBString("Escalate level4");
        }
        // Digits 5 to 9 and 0 map to fixed texts, and no other block tests them.
        if ((bool)(l_notification_type == new pb::PBString("5")))
        {
            l_notify_type = new pb::PBString("Message");
        }
        if ((bool)(l_notification_type == new pb::PBString("6")))
        {
            l_notify_type = new pb::PBString("SMS");
        }
        if ((bool)(l_notification_type == new pb::PBString("7")))
        {
            l_notify_type = new pb::PBString("On Input");
        }
        if ((bool)(l_notification_type == new pb::PBString("8")))
        {
            l_notify_type = new pb::PBString("On Completion");
        }
        if ((bool)(l_notification_type == new pb::PBString("9")))
        {
            l_notify_type = new pb::PBString("Workflow");
        }
        if ((bool)(l_notification_type == new pb::PBString("0")))
        {
            l_notify_type = new pb::PBString("Allocation");
        }
        // Only codes B, C, D, E and N depend on t_entity or t_action. Every other result is either
        // a fixed text or the code itself.
        return l_notify_type;

    }

    #endregion

}
