/*
 * Looks up an existing row in sr_new_name whose ten contact columns all equal the ten arguments
 * and returns its name_id, or 0 when none matches. It opens a cursor on the application's sqlca
 * transaction, fetches once and closes, so when several rows match only the first one fetched is
 * returned.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_chk_name_all", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_chk_name_all : PBFunction_Object {
    [PBFunction("f_rs_chk_name_all", PBModifier.Public, PBFunctionType.Function)]
    public static PBLong f_rs_chk_name_all(PBString a_surname, PBString a_given, PBString a_initials, PBString a_title, PBString a_phone, PBString a_work, PBString a_mobile, PBString a_fax, PBString a_email, PBString a_company) {
        #region Forward Declarations
        DBCursor declare_c1 = null ;
    #endregion
        #region Local variables
        PBLong ll_name_id = new PBLong() ;
    #endregion

        // Preset to 0 so that the returned value stays 0 when the fetch finds no row.
        ll_name_id=new PBInt(0) ;


        // Each argument is bound between the literal fragments, one per column, in the same order
        // in both arrays, so reordering either array would compare the wrong columns. Under SQL
        // comparison a null argument never equals anything, so no row matches.
        declare_c1 = new DBCursor("__DBVARPrefix_c1",  new string[] {
        "   select name_id    from sr_new_name    where surname = ", 
        " and    given_names = ", 
        " and    initials = ", 
        " and    pref_title = ", 
        " and    telephone = ", 
        " and    work_phone = ", 
        " and    mobile_no = ", 
        " and    fax_no = ", 
        " and    email_address = ", 
        " and    company_name = ", 
        " " } ,    new IPBValue[] {
        a_surname, 
        a_given, 
        a_initials, 
        a_title, 
        a_phone, 
        a_work, 
        a_mobile, 
        a_fax, 
        a_email, 
        a_company}, c__traveller.GetCurrentApplication().sqlca ) ;
        PBSQL.Open(PBSession.CurrentSession.rtthis, declare_c1);
        IPBValue[] __arg1 = new IPBValue[] { ll_name_id};
        // A single forward fetch into a one-element array; the value is read back from that array
        // on the next line.
        PBSQL.Fetch(PBSession.CurrentSession.rtthis, declare_c1, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, __arg1);
        ll_name_id=(PBLong)__arg1[0] ;
        PBSQL.Close(PBSession.CurrentSession.rtthis, declare_c1);
        return ll_name_id;

    }

    public c__f_rs_chk_name_all () {

    }
}
