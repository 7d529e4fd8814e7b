/*
 * Looks up the animals linked to one property in the CI system and returns them as
 * c__animal_details records through the animal_dets reference array. After connecting with
 * uf_connect_sys, a first one-row query uses the database server's date to work out the current
 * season date, which is '09 Apr' of this year or next year. The second query runs only if that
 * text parses as a real date. It is parameterised by property number and joins animals to their
 * open property and owner associations. It labels each animal's stage by comparing its licence
 * expiry with the season date. Rows are read through a cursor until the transaction's SQLCode is
 * no longer zero, and each row is copied into the next array element from index 1.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_nvo_ci_portal : Sybase.PowerBuilder.PBNonVisualObject {

    /// <summary>
    /// property_no is bound to the only ? placeholder of the second query, so it selects animals by
    /// their property association. Nothing is returned directly; results are written into
    /// animal_dets. The array is left untouched if the connection status is non-zero, if the season
    /// date is null or unparseable, or if no row is fetched.
    /// </summary>
    [PBFunctionAttribute("uf_get_ci_animals", PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_get_ci_animals_c__animal_details(Sybase.PowerBuilder.PBString property_no, [PBArrayAttribute(typeof(c__animal_details))] ref PBUnboundedArray animal_dets) {
        // Zero means uf_connect_sys reported success. Any other value skips both queries.
        PBLong ws_status = 0;
        PBLong owner_key = 0;
        PBLong prop_key = 0;
        // Count of rows stored so far. It is incremented before each store, so it is also the
        // 1-based index of the element being filled.
        PBLong i = 0;
        PBString sql_select = new PBString();
        PBString animal_no = new PBString();
        PBString animal_type = new PBString();
        PBString age = new PBString();
        PBString status = new PBString();
        PBString animal_name = new PBString();
        PBString desexed = new PBString();
        PBString breed = new PBString();
        PBString colour = new PBString();
        PBString chip_no = new PBString();
        PBString owner_name = new PBString();
        PBString owner_surname = new PBString();
        PBString owner_mobile = new PBString();
        PBString owner_email = new PBString();
        // The *_s strings receive dates as text in 'dd Mon yyyy' form, from CONVERT style 106 or
        // from string concatenation in SQL. They are only turned into DateTime values when copied
        // into the result.
        PBString reg_date_s = new PBString();
        PBString class_type = new PBString();
        PBString stage = new PBString();
        PBString description = new PBString();
        // Filled by the first query with text such as '09 Apr' followed by a four-digit year.
        PBString season_start_date_s = new PBString();
        PBString renewal_period = new PBString();
        PBString licence_expiry_date_s = new PBString();
        PBString next_reg_date_s = new PBString();
        PBString first_mon_after_next_roll_s = new PBString();
        PBString date_today_s = new PBString();
        PBDateTime dob = new PBDateTime();
        PBDateTime license_expiry_date = new PBDateTime();
        PBDateTime date_first_licenced = new PBDateTime();
        PBDateTime season_start_date = new PBDateTime();
        c__db_connection_result l_result = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
        // c1 reads the single season-date row and c2 reads the animal rows. Each is closed after
        // its fetches.
        DBCursor c1 = null;
        DBCursor c2 = null;
        // These three arrays run in parallel and are rebuilt before each fetch. Slot n of each one
        // describes column n of the SELECT list, so all three must keep the same length and order
        // as the query.
        IPBValue[] fetch_values;
        DBOutputVarInfo[] output_info;
        PBDataType[] data_types;

        // The connection result is cloned, and only its ws_status is used afterwards.
        l_result = PBSystemFunctions.PBClone(this.uf_connect_sys((PBString)"CI"));
        ws_status = l_result.ws_status;


        if (ws_status == (PBLong)0) {
            // The CASE picks the season date from GETDATE() alone. In March or later it gives '09
            // Apr' of next year. In January, or in February before the 10th, it gives this year.
            // In February after the 13th it gives next year. For 10 to 13 February, today with the
            // time stripped (DATEADD over DATEDIFF from day 0) is compared with the Monday after
            // 10 February of the following year: on or after that Monday gives next year, and
            // before it gives this year.
            sql_select =
                (PBString)("select 'REGDATE' = CASE WHEN Month(GETDATE()) > 2") +
                (PBString)("THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)), 106) ") +
                (PBString)("WHEN Month(GETDATE()) < 2 ") +
                (PBString)("THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 0, GETDATE())) AS VARCHAR(4)), 106) ") +
                (PBString)("WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) < 10 ) ") +
                (PBString)("THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 0, GETDATE())) AS VARCHAR(4)), 106) ") +
                (PBString)("WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) > 13 ) ") +
                (PBString)("THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)), 106) ") +
                (PBString)("WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) >= 10 AND Day(GETDATE()) <= 13 ") +
                (PBString)("AND DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) >= dateadd(dd,-datediff(dd,6+ 1,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4))))%7+7,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)))) ) ") +
                (PBString)("THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)), 106) ") +
                (PBString)("WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) >= 10 AND Day(GETDATE()) <= 13 ") +
                (PBString)("AND DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) < dateadd(dd,-datediff(dd,6+ 1,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4))))%7+7,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)))) ) ") +
                (PBString)("THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 0, GETDATE())) AS VARCHAR(4)), 106) ") +
                (PBString)("\tEND");


            // The cursor name must match the DBStatement name used in OpenDynamically3 below,
            // because that is how the prepared text is tied to the open.
            c1 = new DBCursor("__DBVARPrefix_my_cursor1", c__traveller.GetCurrentApplication().sqlsa);
            // The statement is prepared into the application's dynamic staging area against sqlca.
            // The animal query below is prepared against transobj instead.
            Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, sql_select.Value, c__traveller.GetCurrentApplication().sqlca);
            if (c1 == null) {
                c1 = new DBCursor("__DBVARPrefix_my_cursor1", c__traveller.GetCurrentApplication().sqlsa);
            }

            // No parameter array is passed because this query has no placeholders.
            Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1, new DBStatement("__DBVARPrefix_my_cursor1"), null);
            fetch_values = new IPBValue[] { season_start_date_s };
            output_info = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
            data_types = new PBDataType[] { Sybase.PowerBuilder.PBDataType.String };
            // Only one row is fetched because the query has no FROM clause and yields exactly one
            // value.
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1, new DBStatement(output_info, DBFetchDirection.Next), data_types, fetch_values);
            // The fetched value is read back from the array slot into the named variable.
            season_start_date_s = (PBString)fetch_values[0];
            Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);

            // The second query is skipped when the season text is null or parses to year 1900.
            // PowerBuilder's Date yields 1900-01-01 for text it cannot parse.
            if(!(PBSystemFunctions.IsNull(season_start_date_s) | PBSystemFunctions.Year(PBSystemFunctions.Date(season_start_date_s)) == 1900)) {

                // The season date is parsed so it can be formatted as yyyy-mm-dd and written into
                // the STAGE CASE. An Active animal is REGISTERED only when licence_expiry_date
                // equals that date exactly. An Active animal with a null, empty or different
                // expiry is UNREGISTERED. Lapsed gives LAPSED, RegEnquiry gives REGENQUIRY, and
                // anything else gives UNKNOWN.
                season_start_date = PBSystemFunctions.DateTime(season_start_date_s);
                // Inner joins require the animal to have both an 'aniprop' association to an
                // existing nucproperty row and an 'aniowner' association to a nucname row. Both
                // associations must have a null date_ended. An animal with several open owner
                // associations therefore comes back once per owner, with DISTINCT removing only
                // identical rows. Breed, colour and class use the nucDescriptor text when present,
                // then the raw code, then 'N/A'. The WHERE list limits disposal_desc to the three
                // values the STAGE CASE names.
                sql_select =
                    (PBString)("SELECT DISTINCT 'STATUS' = UPPER(RTRIM([disposal_desc])) ") +
                    (PBString)(", 'STAGE' = CASE WHEN (RTRIM([disposal_desc]) = 'Active' And [licence_expiry_date] = '") + PBSystemFunctions.String(season_start_date, (PBString)"yyyy-mm-dd") + (PBString)("') THEN 'REGISTERED' ") +
                    (PBString)("ELSE CASE WHEN ([disposal_desc] = 'Active' And ISNULL([licence_expiry_date], '') = '') THEN 'UNREGISTERED' ") +
                    (PBString)("ELSE CASE WHEN (RTRIM([disposal_desc]) = 'Active' And [licence_expiry_date] <> '") + PBSystemFunctions.String(season_start_date, (PBString)"yyyy-mm-dd") + (PBString)("') THEN 'UNREGISTERED' ") +
                    (PBString)("ELSE CASE WHEN ([disposal_desc] = 'Lapsed' ) THEN 'LAPSED' ") +
                    (PBString)("ELSE CASE WHEN Disposal_Desc = 'RegEnquiry'THEN 'REGENQUIRY' ") +
                    (PBString)("ELSE 'UNKNOWN' ") +
                    (PBString)("END END END END END") +
                    (PBString)(", 'Animal Type' = UPPER(RTRIM([animal_type])) ") +
                    (PBString)(", 'DOB' = aniMaster.[date_of_birth] ") +
                    (PBString)(", 'License Expire' = licence_expiry_date ") +
                    (PBString)(", 'Date first Licenced' = date_first_licenced ") +
                    (PBString)(", 'NO' = RTRIM(CAST([animal_ctr] AS VARCHAR(12))) ") +
                    (PBString)(", 'ANIMAL NAME' = UPPER(ISNULL([animal_name], 'N/A')) ") +
                    (PBString)(", 'BREED' = UPPER(RTRIM(ISNULL(anibreed.[Description], RTRIM(ISNULL([breed_desc], 'N/A'))))) ") +
                    (PBString)(", 'COLOUR' = UPPER(RTRIM(ISNULL(anicolour.[Description], RTRIM(ISNULL([colour_desc], 'N/A'))))) ") +
                    (PBString)(", 'DESCRIPTION' = UPPER(RTRIM(ISNULL(aniMaster.[description], 'N/A'))) ") +
                    (PBString)(", 'AGE' = CAST(DATEDIFF(YEAR, ISNULL(aniMaster.[date_of_birth], GETDATE()),GETDATE()) AS VARCHAR(2)) ") +
                    (PBString)(", 'CLASS' = UPPER(RTRIM(ISNULL(aniclass.[Description], RTRIM(ISNULL([animal_class], 'N/A'))))) ") +
                    (PBString)(", 'REGDATE' = CASE WHEN Month(GETDATE()) > 2 ") +
                    (PBString)("THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)), 106) ") +
                    (PBString)("WHEN Month(GETDATE()) < 2") +
                    (PBString)("THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 0, GETDATE())) AS VARCHAR(4)), 106) ") +
                    (PBString)("WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) < 10 ) ") +
                    (PBString)("THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 0, GETDATE())) AS VARCHAR(4)), 106) ") +
                    (PBString)("WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) > 13 ) ") +
                    (PBString)("THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)), 106) ") +
                    (PBString)("WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) >= 10 AND Day(GETDATE()) <= 13 ") +
                    (PBString)("AND DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) >= dateadd(dd,-datediff(dd,6+ 1,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4))))%7+7,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)))) ) ") +
                    (PBString)("THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)), 106) ") +
                    (PBString)("WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) >= 10 AND Day(GETDATE()) <= 13 ") +
                    (PBString)("AND DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) < dateadd(dd,-datediff(dd,6+ 1,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4))))%7+7,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)))) ) ") +
                    (PBString)("THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 0, GETDATE())) AS VARCHAR(4)), 106) ") +
                    (PBString)("END ") +
                    (PBString)(", 'RENEWALPERIOD' = CASE WHEN Month(GETDATE()) > 2 THEN 'True' ") +
                    (PBString)("WHEN Month(GETDATE()) < 2 THEN 'False' ") +
                    (PBString)("WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) < 10 ) THEN 'False' ") +
                    (PBString)("WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) > 13 ) THEN 'True' ") +
                    (PBString)("WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) >= 10 AND Day(GETDATE()) <= 13 ") +
                    (PBString)("AND DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) >= dateadd(dd,-datediff(dd,6+ 1,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4))))%7+7,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)))) ) ") +
                    (PBString)("THEN 'True' ") +
                    (PBString)("WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) >= 10 AND Day(GETDATE()) <= 13 ") +
                    (PBString)("AND DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) < dateadd(dd,-datediff(dd,6+ 1,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4))))%7+7,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)))) ) ") +
                    (PBString)("THEN 'False' ") +
                    (PBString)("END ") +
                    (PBString)(", 'DESEXED' = CASE WHEN aniMaster.desexed = 'Y' THEN 'YES' ELSE 'NO' END ") +
                    (PBString)(", 'LICENCE EXPIRY DATE' = CONVERT(VARCHAR(11), aniMaster.licence_expiry_date, 106) ") +
                    (PBString)(", 'CHIP NO' =RTRIM(ISNULL(animaster.[chip_no], 'N/A')) ") +
                    (PBString)(", 'SURNAME' = UPPER(nucname.name), 'Given Name' = UPPER(nucname.given_names), 'MOBILE' = ISNULL(nucname.mobile_phone, ''), 'eMAIL' = ISNULL(nucname.email_address, '') ") +
                    (PBString)(", 'PROP KEY' = aniprop.key2, 'OWNER KEY' = aniowner.key2  ") +
                    (PBString)(", 'NEXT REGISTRATION DATE' = '09 Apr ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)) ") +
                    (PBString)(", 'FIRST MONDAY AFTER NEXT ROLLOWVER DATE' = CONVERT(VARCHAR(11), dateadd(dd,-datediff(dd,6+ 1, CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4))) )%7+7, CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4))) ), 106) ") +
                    (PBString)(", 'TODAY' = CONVERT(VARCHAR(11), GETDATE(), 106) ") +
                    (PBString)("FROM aniMaster (NOLOCK) ") +
                    (PBString)("INNER JOIN nucAssociation aniprop (NOLOCK) ON aniMaster.animal_ctr = aniprop.key1 ") +
                    (PBString)("INNER JOIN nucproperty (NOLOCK) ON aniprop.KEY2 = nucproperty.property_no ") +
                    (PBString)("INNER JOIN nucAssociation AS aniowner (NOLOCK) ON aniMaster.animal_ctr = aniowner.key1 ") +
                    (PBString)("INNER JOIN nucname (NOLOCK) ON aniowner.key2 = nucname.name_ctr ") +
                    (PBString)("LEFT JOIN nucDescriptor anibreed (NOLOCK) on anibreed.descriptor_type =  '#ANIBRD   ' and anibreed.descriptor_value = [breed_desc] ") +
                    (PBString)("LEFT JOIN nucDescriptor anicolour (NOLOCK) on anicolour.descriptor_type = '#ANICLR   ' and anicolour.descriptor_value = [colour_desc] ") +
                    (PBString)("LEFT JOIN nucDescriptor aniclass (NOLOCK) on aniclass.descriptor_type = '#ANICLS   ' and aniclass.descriptor_value = [animal_class] ") +

                    (PBString)("WHERE aniprop.key2 = ? ") + (PBString)("and ") +
                    (PBString)("(aniowner.association_type = 'aniowner' AND aniprop.association_type = 'aniprop' ") +
                    (PBString)("AND RTRIM([disposal_desc]) IN ( 'Active', 'Lapsed', 'RegEnquiry' ) ") +
                    (PBString)("AND aniowner.date_ended Is Null AND aniprop.date_ended Is Null )");

                // A different cursor name from the first query keeps the two prepared statements
                // apart.
                c2 = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
                Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, sql_select.Value, transobj);
                if (c2 == null) {
                    c2 = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
                }

                // property_no fills the single ? in the WHERE clause, matching aniprop.key2.
                Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c2, new DBStatement("__DBVARPrefix_c1"), new IPBValue[] { property_no });
                // Each pass fetches first and tests SQLCode afterwards. The pass that reaches the
                // end of the rows, or hits an error, stores nothing and ends the loop.
                do {
                    // The order of this array follows the SELECT list exactly. AGE is
                    // DATEDIFF(YEAR), which counts calendar-year boundaries rather than full
                    // years: an animal born in December is 1 in the following January. A null date
                    // of birth gives 0. RENEWALPERIOD is 'True' when REGDATE chose next year's
                    // April and 'False' otherwise.
                    fetch_values = new IPBValue[] { status, stage, animal_type, dob, license_expiry_date, date_first_licenced, animal_no, animal_name, breed, colour, description, age, class_type, reg_date_s, renewal_period, desexed, licence_expiry_date_s, chip_no, owner_surname, owner_name, owner_mobile, owner_email, prop_key, owner_key, next_reg_date_s, first_mon_after_next_roll_s, date_today_s };
                    output_info = new DBOutputVarInfo[fetch_values.Length];
                    for (int col = 0; col < output_info.Length; col++) {
                        output_info[col] = new DBOutputVarInfo(false);
                    }
                    // Columns 3 to 5 are fetched as DateTime and columns 22 and 23 (the property
                    // and owner keys) as Long. All other columns are fetched as strings, including
                    // the dates that SQL already converted to text.
                    data_types = new PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String };
                    // Reads the next row from c2. The outcome is reported in transobj.SQLCode,
                    // which the test below and the loop condition both read.
                    Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c2, new DBStatement(output_info, DBFetchDirection.Next), data_types, fetch_values);
                    // Values are copied back from the array slots in the same index order as the
                    // SELECT list.
                    status = (PBString)fetch_values[0];
                    stage = (PBString)fetch_values[1];
                    animal_type = (PBString)fetch_values[2];
                    dob = (PBDateTime)fetch_values[3];
                    license_expiry_date = (PBDateTime)fetch_values[4];
                    date_first_licenced = (PBDateTime)fetch_values[5];
                    animal_no = (PBString)fetch_values[6];
                    animal_name = (PBString)fetch_values[7];
                    breed = (PBString)fetch_values[8];
                    colour = (PBString)fetch_values[9];
                    description = (PBString)fetch_values[10];
                    age = (PBString)fetch_values[11];
                    class_type = (PBString)fetch_values[12];
                    reg_date_s = (PBString)fetch_values[13];
                    renewal_period = (PBString)fetch_values[14];
                    desexed = (PBString)fetch_values[15];
                    licence_expiry_date_s = (PBString)fetch_values[16];
                    chip_no = (PBString)fetch_values[17];
                    owner_surname = (PBString)fetch_values[18];
                    owner_name = (PBString)fetch_values[19];
                    owner_mobile = (PBString)fetch_values[20];
                    owner_email = (PBString)fetch_values[21];
                    // The keys arrive as numbers and are turned into strings only when stored in
                    // the result.
                    prop_key = (PBLong)fetch_values[22];
                    owner_key = (PBLong)fetch_values[23];
                    next_reg_date_s = (PBString)fetch_values[24];
                    // The Monday expression relies on day 7 being a Monday. datediff(dd,7,X)%7 is
                    // how many days X is past a Monday, so X minus that plus 7 is the next Monday
                    // strictly after X. If 10 Feb is a Wednesday the offset is 2, giving 15 Feb.
                    first_mon_after_next_roll_s = (PBString)fetch_values[25];
                    date_today_s = (PBString)fetch_values[26];

                    // A row is stored only when the fetch succeeded. This stops the final
                    // end-of-data fetch from adding an empty element.
                    if (transobj.SQLCode == (PBLong)0) {
                        // Every assignment below calls animal_dets.Extend(i), which makes sure
                        // element i exists before its field is set. Fetched rows therefore land in
                        // elements 1, 2, 3 and so on, in fetch order. Any elements the caller
                        // already had at those indexes are written over. Keys are stored as text,
                        // the REGDATE, next-registration, Monday and today strings are parsed to
                        // DateTime, and dob is reduced to a date.
                        i++;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).animal_no = animal_no;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).animal_type = animal_type;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).age = age;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).status = status;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).animal_name = animal_name;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).desexed = desexed;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).breed = breed;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).colour = colour;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).chip_no = chip_no;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).owner_name = owner_name;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).owner_surname = owner_surname;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).owner_mobile = owner_mobile;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).owner_email = owner_email;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).property_no = PBSystemFunctions.String(prop_key);
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).@class = class_type;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).stage = stage;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).description = description;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).reg_date = PBSystemFunctions.DateTime(reg_date_s);
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).owner_key = PBSystemFunctions.String(owner_key);
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).next_reg_date = PBSystemFunctions.DateTime(next_reg_date_s);
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).first_mon_after_next_roll = PBSystemFunctions.DateTime(first_mon_after_next_roll_s);
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).date_today = PBSystemFunctions.DateTime(date_today_s);
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).dob = PBSystemFunctions.Date(dob);
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).license_expiry_date = license_expiry_date;
                        ((c__animal_details)animal_dets[animal_dets.Extend((int)i)]).date_first_licenced = date_first_licenced;
                    }

                } while (transobj.SQLCode == (PBLong)0);

                // c2 is closed only on this path. It is reached once the loop ends, whether the
                // fetch ran out of rows or failed.
                Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c2);
            }
        }
    }
}
