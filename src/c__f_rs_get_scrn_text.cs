using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

/// <summary>
/// Holds the global function that maps an entity name and a screen number to the tab caption for
/// that screen.
/// </summary>
[PBGroup("f_rs_get_scrn_text", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_scrn_text : PBFunction_Object
{
    /// <summary>
    /// a_entity must be exactly "ACTION", "ADDRESS", "FACILITY", "NAME", "REQUEST" or "PROVIDER".
    /// These are upper case and compared for exact equality. Any other entity returns the empty
    /// string.
    /// </summary>
    [PBFunctionAttribute("f_rs_get_scrn_text", PBModifier.Public, PBFunctionType.GlobalFunction)]
    public static PBString f_rs_get_scrn_text(PBString a_entity, PBInt a_screen)
    {
        // The same screen number means different tabs for different entities. For example, screen
        // 2 is "Workflow" for ACTION, "Names" for ADDRESS, and "Officers" for PROVIDER. Callers
        // must pair the number with its entity.
        PBInt l_screen = PBInt.DefaultValue;
        // The valid screen ranges are 1 to 16 for ACTION, 1 to 26 for ADDRESS, 1 to 11 for
        // FACILITY, 1 to 20 for NAME, 1 to 23 for REQUEST, and 1 to 8 for PROVIDER. Zero,
        // negative, or out-of-range numbers leave the caption empty.
        PBString l_entity = PBString.DefaultValue;
        // Screen 1 is "General" for every entity. The other captions are not in the same order
        // across entities. For example, "Audit" is screen 5 for ACTION, 12 for ADDRESS, 8 for
        // FACILITY, NAME and REQUEST, and 7 for PROVIDER.
        PBString lc_screen_text = PBString.DefaultValue;
        // The checks are separate IFs, not ELSE IF chains. Every test runs, but at most one
        // assignment fires, because the entity names differ from one another and so do the screen
        // numbers within each entity.
        l_entity = a_entity;
        // Some captions differ by one word between entities. ACTION uses "Officer Involved" and
        // REQUEST uses "Officers Involved". ACTION and REQUEST use "Event List", while the others
        // use "Events".
        l_screen = a_screen;
        // An empty caption is the default. Callers get "" instead of null for any entity and
        // screen pair that is not listed.
        lc_screen_text = new PBString("");
        // IF l_entity = "ACTION" THEN 
        if(l_entity == (new PBString("ACTION")))
        {
            // IF l_screen = 1 THEN
            if(l_screen == (new PBInt(1)))
            {
                // lc_screen_text = "General"
                lc_screen_text = new PBString("General");
            }
            // IF l_screen = 2 THEN
            if(l_screen == (new PBInt(2)))
            {
                // lc_screen_text = "Workflow"
                lc_screen_text = new PBString("Workflow");
            }
            // IF l_screen = 3 THEN
            if(l_screen == (new PBInt(3)))
            {
                // lc_screen_text = "Attachments"
                lc_screen_text = new PBString("Attachments");
            }
            // IF l_screen = 4 THEN
            if(l_screen == (new PBInt(4)))
            {
                // lc_screen_text = "Notifications"
                lc_screen_text = new PBString("Notifications");
            }
            // IF l_screen = 5 THEN
            if(l_screen == (new PBInt(5)))
            {
                // lc_screen_text = "Audit"
                lc_screen_text = new PBString("Audit");
            }
            // IF l_screen = 6 THEN
            if(l_screen == (new PBInt(6)))
            {
                // lc_screen_text = "Viewed By"
                lc_screen_text = new PBString("Viewed By");
            }
            // IF l_screen = 7 THEN
            if(l_screen == (new PBInt(7)))
            {
                // lc_screen_text = "Event List"
                lc_screen_text = new PBString("Event List");
            }
            // IF l_screen = 8 THEN
            if(l_screen == (new PBInt(8)))
            {
                // lc_screen_text = "Comments"
                lc_screen_text = new PBString("Comments");
            }
            // IF l_screen = 9 THEN
            if(l_screen == (new PBInt(9)))
            {
                // lc_screen_text = "Officer Involved"
                lc_screen_text = new PBString("Officer Involved");
            }
            // IF l_screen = 10 THEN
            if(l_screen == (new PBInt(10)))
            {
                // lc_screen_text = "Response"
                lc_screen_text = new PBString("Response");
            }
            // IF l_screen = 11 THEN
            if(l_screen == (new PBInt(11)))
            {
                // lc_screen_text = "Suspend"
                lc_screen_text = new PBString("Suspend");
            }
            // IF l_screen = 12 THEN
            if(l_screen == (new PBInt(12)))
            {
                // lc_screen_text = "Reassign"
                lc_screen_text = new PBString("Reassign");
            }
            // IF l_screen = 13 THEN
            if(l_screen == (new PBInt(13)))
            {
                // lc_screen_text = "Storyboard"
                lc_screen_text = new PBString("Storyboard");
            }
            // IF l_screen = 14 THEN
            if(l_screen == (new PBInt(14)))
            {
                // lc_screen_text = "Defined Fields"
                lc_screen_text = new PBString("Defined Fields");
            }
            // IF l_screen = 15 THEN
            if(l_screen == (new PBInt(15)))
            {
                // lc_screen_text = "Documents"
                lc_screen_text = new PBString("Documents");
            }
            // IF l_screen = 16 THEN
            if(l_screen == (new PBInt(16)))
            {
                // lc_screen_text = "Map View"
                lc_screen_text = new PBString("Map View");
            }
        }
        // IF l_entity = "ADDRESS" THEN 
        if(l_entity == (new PBString("ADDRESS")))
        {
            // IF l_screen = 1 THEN
            if(l_screen == (new PBInt(1)))
            {
                // lc_screen_text = "General"
                lc_screen_text = new PBString("General");
            }
            // IF l_screen = 2 THEN
            if(l_screen == (new PBInt(2)))
            {
                // lc_screen_text = "Names"
                lc_screen_text = new PBString("Names");
            }
            // IF l_screen = 3 THEN
            if(l_screen == (new PBInt(3)))
            {
                // lc_screen_text = "Requests"
                lc_screen_text = new PBString("Requests");
            }
            // IF l_screen = 4 THEN
            if(l_screen == (new PBInt(4)))
            {
                // lc_screen_text = "Attachments"
                lc_screen_text = new PBString("Attachments");
            }
            // IF l_screen = 5 THEN
            if(l_screen == (new PBInt(5)))
            {
                // lc_screen_text = "Bin Services"
                lc_screen_text = new PBString("Bin Services");
            }
            // IF l_screen = 6 THEN
            if(l_screen == (new PBInt(6)))
            {
                // lc_screen_text = "Bin To Charge"
                lc_screen_text = new PBString("Bin To Charge");
            }
            // IF l_screen = 7 THEN
            if(l_screen == (new PBInt(7)))
            {
                // lc_screen_text = "Bin Charges"
                lc_screen_text = new PBString("Bin Charges");
            }
            // IF l_screen = 8 THEN
            if(l_screen == (new PBInt(8)))
            {
                // lc_screen_text = "Bin Changes"
                lc_screen_text = new PBString("Bin Changes");
            }
            // IF l_screen = 9 THEN
            if(l_screen == (new PBInt(9)))
            {
                // lc_screen_text = "Viewed By"
                lc_screen_text = new PBString("Viewed By");
            }
            // IF l_screen = 10 THEN
            if(l_screen == (new PBInt(10)))
            {
                // lc_screen_text = "Officers"
                lc_screen_text = new PBString("Officers");
            }
            // IF l_screen = 11 THEN
            if(l_screen == (new PBInt(11)))
            {
                // lc_screen_text = "Notes"
                lc_screen_text = new PBString("Notes");
            }
            // IF l_screen = 12 THEN
            if(l_screen == (new PBInt(12)))
            {
                // lc_screen_text = "Audit"
                lc_screen_text = new PBString("Audit");
            }
            // IF l_screen = 13 THEN
            if(l_screen == (new PBInt(13)))
            {
                // lc_screen_text = "Storyboard"
                lc_screen_text = new PBString("Storyboard");
            }
            // IF l_screen = 14 THEN
            if(l_screen == (new PBInt(14)))
            {
                // lc_screen_text = "Events"
                lc_screen_text = new PBString("Events");
            }
            // IF l_screen = 15 THEN
            if(l_screen == (new PBInt(15)))
            {
                // lc_screen_text = "Documents"
                lc_screen_text = new PBString("Documents");
            }
            // IF l_screen = 16 THEN
            if(l_screen == (new PBInt(16)))
            {
                // lc_screen_text = "Other Data"
                lc_screen_text = new PBString("Other Data");
            }
            // IF l_screen = 17 THEN
            if(l_screen == (new PBInt(17)))
            {
                // lc_screen_text = "Facility"
                lc_screen_text = new PBString("Facility");
            }
            // IF l_screen = 18 THEN
            if(l_screen == (new PBInt(18)))
            {
                // lc_screen_text = "Owners"
                lc_screen_text = new PBString("Owners");
            }
            // IF l_screen = 19 THEN
            if(l_screen == (new PBInt(19)))
            {
                // lc_screen_text = "Map View"
                lc_screen_text = new PBString("Map View");
            }
            // IF l_screen = 20 THEN
            if(l_screen == (new PBInt(20)))
            {
                // lc_screen_text = "Associations"
                lc_screen_text = new PBString("Associations");
            }
            // IF l_screen = 21 THEN
            if(l_screen == (new PBInt(21)))
            {
                // lc_screen_text = "Property"
                lc_screen_text = new PBString("Property");
            }
            // IF l_screen = 22 THEN
            if(l_screen == (new PBInt(22)))
            {
                // lc_screen_text = "Attributes"
                lc_screen_text = new PBString("Attributes");
            }
            // IF l_screen = 23 THEN
            if(l_screen == (new PBInt(23)))
            {
                // lc_screen_text = "Alias"
                lc_screen_text = new PBString("Alias");
            }
            // IF l_screen = 24 THEN
            if(l_screen == (new PBInt(24)))
            {
                // lc_screen_text = "Memos"
                lc_screen_text = new PBString("Memos");
            }
            // IF l_screen = 25 THEN
            if(l_screen == (new PBInt(25)))
            {
                // lc_screen_text = "Themes"
                lc_screen_text = new PBString("Themes");
            }
            // IF l_screen = 26 THEN
            if(l_screen == (new PBInt(26)))
            {
                // lc_screen_text = "Notices"
                lc_screen_text = new PBString("Notices");
            }
        }
        // IF l_entity = "FACILITY" THEN 
        if(l_entity == (new PBString("FACILITY")))
        {
            // IF l_screen = 1 THEN
            if(l_screen == (new PBInt(1)))
            {
                // lc_screen_text = "General"
                lc_screen_text = new PBString("General");
            }
            // IF l_screen = 2 THEN
            if(l_screen == (new PBInt(2)))
            {
                // lc_screen_text = "Other Data"
                lc_screen_text = new PBString("Other Data");
            }
            // IF l_screen = 3 THEN
            if(l_screen == (new PBInt(3)))
            {
                // lc_screen_text = "Requests"
                lc_screen_text = new PBString("Requests");
            }
            // IF l_screen = 4 THEN
            if(l_screen == (new PBInt(4)))
            {
                // lc_screen_text = "Attachments"
                lc_screen_text = new PBString("Attachments");
            }
            // IF l_screen = 5 THEN
            if(l_screen == (new PBInt(5)))
            {
                // lc_screen_text = "Viewed By"
                lc_screen_text = new PBString("Viewed By");
            }
            // IF l_screen = 6 THEN
            if(l_screen == (new PBInt(6)))
            {
                // lc_screen_text = "Officers"
                lc_screen_text = new PBString("Officers");
            }
            // IF l_screen = 7 THEN
            if(l_screen == (new PBInt(7)))
            {
                // lc_screen_text = "Notes"
                lc_screen_text = new PBString("Notes");
            }
            // IF l_screen = 8 THEN
            if(l_screen == (new PBInt(8)))
            {
                // lc_screen_text = "Audit"
                lc_screen_text = new PBString("Audit");
            }
            // IF l_screen = 9 THEN
            if(l_screen == (new PBInt(9)))
            {
                // lc_screen_text = "Storyboard"
                lc_screen_text = new PBString("Storyboard");
            }
            // IF l_screen = 10 THEN
            if(l_screen == (new PBInt(10)))
            {
                // lc_screen_text = "Events"
                lc_screen_text = new PBString("Events");
            }
            // IF l_screen = 11 THEN
            if(l_screen == (new PBInt(11)))
            {
                // lc_screen_text = "Documents"
                lc_screen_text = new PBString("Documents");
            }
        }
        // IF l_entity = "NAME" THEN 
        if(l_entity == (new PBString("NAME")))
        {
            // IF l_screen = 1 THEN
            if(l_screen == (new PBInt(1)))
            {
                // lc_screen_text = "General"
                lc_screen_text = new PBString("General");
            }
            // IF l_screen = 2 THEN
            if(l_screen == (new PBInt(2)))
            {
                // lc_screen_text = "Addresses"
                lc_screen_text = new PBString("Addresses");
            }
            // IF l_screen = 3 THEN
            if(l_screen == (new PBInt(3)))
            {
                // lc_screen_text = "Requests"
                lc_screen_text = new PBString("Requests");
            }
            // IF l_screen = 4 THEN
            if(l_screen == (new PBInt(4)))
            {
                // lc_screen_text = "Attachments"
                lc_screen_text = new PBString("Attachments");
            }
            // IF l_screen = 5 THEN
            if(l_screen == (new PBInt(5)))
            {
                // lc_screen_text = "Viewed By"
                lc_screen_text = new PBString("Viewed By");
            }
            // IF l_screen = 6 THEN
            if(l_screen == (new PBInt(6)))
            {
                // lc_screen_text = "Officers"
                lc_screen_text = new PBString("Officers");
            }
            // IF l_screen = 7 THEN
            if(l_screen == (new PBInt(7)))
            {
                // lc_screen_text = "Notifications"
                lc_screen_text = new PBString("Notifications");
            }
            // IF l_screen = 8 THEN
            if(l_screen == (new PBInt(8)))
            {
                // lc_screen_text = "Audit"
                lc_screen_text = new PBString("Audit");
            }
            // IF l_screen = 9 THEN
            if(l_screen == (new PBInt(9)))
            {
                // lc_screen_text = "Storyboard"
                lc_screen_text = new PBString("Storyboard");
            }
            // IF l_screen = 10 THEN
            if(l_screen == (new PBInt(10)))
            {
                // lc_screen_text = "Officer Detail"
                lc_screen_text = new PBString("Officer Detail");
            }
            // IF l_screen = 11 THEN
            if(l_screen == (new PBInt(11)))
            {
                // lc_screen_text = "Events"
                lc_screen_text = new PBString("Events");
            }
            // IF l_screen = 12 THEN
            if(l_screen == (new PBInt(12)))
            {
                // lc_screen_text = "Documents"
                lc_screen_text = new PBString("Documents");
            }
            // IF l_screen = 13 THEN
            if(l_screen == (new PBInt(13)))
            {
                // lc_screen_text = "Notes"
                lc_screen_text = new PBString("Notes");
            }
            // IF l_screen = 14 THEN
            if(l_screen == (new PBInt(14)))
            {
                // lc_screen_text = "Other Data"
                lc_screen_text = new PBString("Other Data");
            }
            // IF l_screen = 15 THEN
            if(l_screen == (new PBInt(15)))
            {
                // lc_screen_text = "Associations"
                lc_screen_text = new PBString("Associations");
            }
            // IF l_screen = 16 THEN
            if(l_screen == (new PBInt(16)))
            {
                // lc_screen_text = "Attributes"
                lc_screen_text = new PBString("Attributes");
            }
            // IF l_screen = 17 THEN
            if(l_screen == (new PBInt(17)))
            {
                // lc_screen_text = "Alias"
                lc_screen_text = new PBString("Alias");
            }
            // IF l_screen = 18 THEN
            if(l_screen == (new PBInt(18)))
            {
                // lc_screen_text = "Memos"
                lc_screen_text = new PBString("Memos");
            }
            // IF l_screen = 19 THEN
            if(l_screen == (new PBInt(19)))
            {
                // lc_screen_text = "Themes"
                lc_screen_text = new PBString("Themes");
            }
            // IF l_screen = 20 THEN
            if(l_screen == (new PBInt(20)))
            {
                // lc_screen_text = "Notices"
                lc_screen_text = new PBString("Notices");
            }
        }
        // IF l_entity = "REQUEST" THEN 
        if(l_entity == (new PBString("REQUEST")))
        {
            // IF l_screen = 1 THEN
            if(l_screen == (new PBInt(1)))
            {
                // lc_screen_text = "General"
                lc_screen_text = new PBString("General");
            }
            // IF l_screen = 2 THEN
            if(l_screen == (new PBInt(2)))
            {
                // lc_screen_text = "Other Data"
                lc_screen_text = new PBString("Other Data");
            }
            // IF l_screen = 3 THEN
            if(l_screen == (new PBInt(3)))
            {
                // lc_screen_text = "Customer"
                lc_screen_text = new PBString("Customer");
            }
            // IF l_screen = 4 THEN
            if(l_screen == (new PBInt(4)))
            {
                // lc_screen_text = "Workflow"
                lc_screen_text = new PBString("Workflow");
            }
            // IF l_screen = 5 THEN
            if(l_screen == (new PBInt(5)))
            {
                // lc_screen_text = "Actions"
                lc_screen_text = new PBString("Actions");
            }
            // IF l_screen = 6 THEN
            if(l_screen == (new PBInt(6)))
            {
                // lc_screen_text = "Attachments"
                lc_screen_text = new PBString("Attachments");
            }
            // IF l_screen = 7 THEN
            if(l_screen == (new PBInt(7)))
            {
                // lc_screen_text = "Notifications"
                lc_screen_text = new PBString("Notifications");
            }
            // IF l_screen = 8 THEN
            if(l_screen == (new PBInt(8)))
            {
                // lc_screen_text = "Audit"
                lc_screen_text = new PBString("Audit");
            }
            // IF l_screen = 9 THEN
            if(l_screen == (new PBInt(9)))
            {
                // lc_screen_text = "Work Orders"
                lc_screen_text = new PBString("Work Orders");
            }
            // IF l_screen = 10 THEN
            if(l_screen == (new PBInt(10)))
            {
                // lc_screen_text = "Linked"
                lc_screen_text = new PBString("Linked");
            }
            // IF l_screen = 11 THEN
            if(l_screen == (new PBInt(11)))
            {
                // lc_screen_text = "Viewed By"
                lc_screen_text = new PBString("Viewed By");
            }
            // IF l_screen = 12 THEN
            if(l_screen == (new PBInt(12)))
            {
                // lc_screen_text = "Event List"
                lc_screen_text = new PBString("Event List");
            }
            // IF l_screen = 13 THEN
            if(l_screen == (new PBInt(13)))
            {
                // lc_screen_text = "Comments"
                lc_screen_text = new PBString("Comments");
            }
            // IF l_screen = 14 THEN
            if(l_screen == (new PBInt(14)))
            {
                // lc_screen_text = "Officers Involved"
                lc_screen_text = new PBString("Officers Involved");
            }
            // IF l_screen = 15 THEN
            if(l_screen == (new PBInt(15)))
            {
                // lc_screen_text = "Response"
                lc_screen_text = new PBString("Response");
            }
            // IF l_screen = 16 THEN
            if(l_screen == (new PBInt(16)))
            {
                // lc_screen_text = "Suspend"
                lc_screen_text = new PBString("Suspend");
            }
            // IF l_screen = 17 THEN
            if(l_screen == (new PBInt(17)))
            {
                // lc_screen_text = "Reassign"
                lc_screen_text = new PBString("Reassign");
            }
            // IF l_screen = 18 THEN
            if(l_screen == (new PBInt(18)))
            {
                // lc_screen_text = "Documents"
                lc_screen_text = new PBString("Documents");
            }
            // IF l_screen = 19 THEN
            if(l_screen == (new PBInt(19)))
            {
                // lc_screen_text = "Storyboard"
                lc_screen_text = new PBString("Storyboard");
            }
            // IF l_screen = 20 THEN
            if(l_screen == (new PBInt(20)))
            {
                // lc_screen_text = "Summary"
                lc_screen_text = new PBString("Summary");
            }
            // IF l_screen = 21 THEN
            if(l_screen == (new PBInt(21)))
            {
                // lc_screen_text = "Map View"
                lc_screen_text = new PBString("Map View");
            }
            // IF l_screen = 22 THEN
            if(l_screen == (new PBInt(22)))
            {
                // lc_screen_text = "HardWaste"
                lc_screen_text = new PBString("HardWaste");
            }
            // IF l_screen = 23 THEN
            if(l_screen == (new PBInt(23)))
            {
                // lc_screen_text = "Case Documents"
                lc_screen_text = new PBString("Case Documents");
            }
        }
        // IF l_entity = "PROVIDER" THEN 
        if(l_entity == (new PBString("PROVIDER")))
        {
            // IF l_screen = 1 THEN
            if(l_screen == (new PBInt(1)))
            {
                // lc_screen_text = "General"
                lc_screen_text = new PBString("General");
            }
            // IF l_screen = 2 THEN
            if(l_screen == (new PBInt(2)))
            {
                // lc_screen_text = "Officers"
                lc_screen_text = new PBString("Officers");
            }
            // IF l_screen = 3 THEN
            if(l_screen == (new PBInt(3)))
            {
                // lc_screen_text = "Requests"
                lc_screen_text = new PBString("Requests");
            }
            // IF l_screen = 4 THEN
            if(l_screen == (new PBInt(4)))
            {
                // lc_screen_text = "Actions"
                lc_screen_text = new PBString("Actions");
            }
            // IF l_screen = 5 THEN
            if(l_screen == (new PBInt(5)))
            {
                // lc_screen_text = "Notifications"
                lc_screen_text = new PBString("Notifications");
            }
            // IF l_screen = 6 THEN
            if(l_screen == (new PBInt(6)))
            {
                // lc_screen_text = "Viewed By"
                lc_screen_text = new PBString("Viewed By");
            }
            // IF l_screen = 7 THEN
            if(l_screen == (new PBInt(7)))
            {
                // lc_screen_text = "Audit"
                lc_screen_text = new PBString("Audit");
            }
            // IF l_screen = 8 THEN
            if(l_screen == (new PBInt(8)))
            {
                // lc_screen_text = "Storyboard"
                lc_screen_text = new PBString("Storyboard");
            }
        }
        // RETURN lc_screen_text
        return lc_screen_text;
    }
}
