
public partial class c__nvo_prop_rating_search : Sybase.PowerBuilder.PBNonVisualObject {

/// <summary>
/// Walks every address row for the name key in il_name_ctr. The rows come from the property
/// locations of the name's current 'LPA' roles and from its mailing addresses. Each row's text
/// fields are turned from null into empty strings, trimmed and word-capitalised, and duplicates are
/// skipped. Among mailing addresses, only those with the newest effective date are kept. Where
/// possible, a non-numeric house number is reduced to a numeric one through of_strip_house_no. The
/// method returns nothing.
/// </summary>
[Sybase.PowerBuilder.PBFunction("of_get_pathway_addr_dets_talvovex", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
public virtual void of_get_pathway_addr_dets_talvovex() {
    Sybase.PowerBuilder.PBLong li_rc = Sybase.PowerBuilder.PBLong.DefaultValue;
    Sybase.PowerBuilder.PBLong li_null = Sybase.PowerBuilder.PBLong.DefaultValue;
    Sybase.PowerBuilder.PBLong li_name_key = Sybase.PowerBuilder.PBLong.DefaultValue;
    Sybase.PowerBuilder.PBLong li_property_Id = Sybase.PowerBuilder.PBLong.DefaultValue;
    Sybase.PowerBuilder.PBString ls_house_no = Sybase.PowerBuilder.PBString.DefaultValue;
    Sybase.PowerBuilder.PBString ls_addr_street = Sybase.PowerBuilder.PBString.DefaultValue;
    Sybase.PowerBuilder.PBString ls_addr_street_type = Sybase.PowerBuilder.PBString.DefaultValue;
    Sybase.PowerBuilder.PBString ls_addr_suburb = Sybase.PowerBuilder.PBString.DefaultValue;
    Sybase.PowerBuilder.PBString ls_po_box = Sybase.PowerBuilder.PBString.DefaultValue;
    Sybase.PowerBuilder.PBString ls_po_box_work = Sybase.PowerBuilder.PBString.DefaultValue;
    Sybase.PowerBuilder.PBString ls_prev_suburb = Sybase.PowerBuilder.PBString.DefaultValue;
    Sybase.PowerBuilder.PBString ls_prev_street = Sybase.PowerBuilder.PBString.DefaultValue;
    Sybase.PowerBuilder.PBString ls_prev_street_type = Sybase.PowerBuilder.PBString.DefaultValue;
    Sybase.PowerBuilder.PBString ls_prev_house_no = Sybase.PowerBuilder.PBString.DefaultValue;
    Sybase.PowerBuilder.PBString ls_prev_date = Sybase.PowerBuilder.PBString.DefaultValue;
    Sybase.PowerBuilder.PBString ls_addrtype = Sybase.PowerBuilder.PBString.DefaultValue;
    Sybase.PowerBuilder.PBString ls_orig_house = Sybase.PowerBuilder.PBString.DefaultValue;
    Sybase.PowerBuilder.PBString ls_orig_data = Sybase.PowerBuilder.PBString.DefaultValue;
    Sybase.PowerBuilder.PBString ls_trimmed_house_no = Sybase.PowerBuilder.PBString.DefaultValue;
    // Starts empty. It holds the highest mailing-address effective date seen so far, and older
    // mailing rows are compared against it.
    Sybase.PowerBuilder.PBString ls_latest_date = new Sybase.PowerBuilder.PBString("");
    Sybase.PowerBuilder.PBString ls_prev_address_type = Sybase.PowerBuilder.PBString.DefaultValue;
    Sybase.PowerBuilder.PBString ls_effective_date = Sybase.PowerBuilder.PBString.DefaultValue;
    Sybase.PowerBuilder.PBString ls_metro_area = Sybase.PowerBuilder.PBString.DefaultValue;
    // Set true when a mailing row passes the effective-date check and false when it is skipped as
    // older.
    Sybase.PowerBuilder.PBBoolean lb_save = new Sybase.PowerBuilder.PBBoolean(false);
    Sybase.PowerBuilder.DB.DBCursor lds_find_addr = null;
    // The SQL is split into two fragments where the name key is bound, so il_name_ctr is supplied
    // twice, once for each half of the UNION ALL. The first half returns 'Property Location' rows
    // with a NULL EffectiveDate. The second half returns 'Mailing Address' rows whose date is
    // built as a YYYYMMDD string, for example 20190315. Because of ORDER BY EFFECTIVEDATE DESC
    // NULLS FIRST, the property rows come first and the mailing rows follow, newest first. The
    // query runs on proptransobj.
    lds_find_addr = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1",new string[]{"   SELECT DISTINCT N.TPKCNAIDTY \"NameKey\",   'Property Location' AddressType,   xt.tfklpaprop \"PropertyId\",   CAST (a.strhousnum AS VARCHAR2 (10))   || CAST (a.STRHOUSSFX AS VARCHAR2 (10))\"HouseNumber\",   null \"PODetail\",   INITCAP (ST.STREETNAME)\"Street\",   INITCAP (paq.descr)\"StreetType\",   INITCAP (sb.suburbname)\"Suburb\",   pc.descr \"PCode\",   NULL EffectiveDate    FROM CNAROLE X    LEFT OUTER JOIN lpaprti xt ON XT.TFKLPATITL = X.TFKAPPL    INNER JOIN CNAIDTY N ON N.TPKCNAIDTY = X.TFKCNAIDTY    INNER JOIN cnaidta xa ON n.tpkcnaidty = xa.tfkcnaidty    LEFT OUTER JOIN cnapers p ON p.tfkcnaidty = n.tpkcnaidty AND IsPrivate <> 'T'    LEFT OUTER JOIN CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    LEFT OUTER JOIN lpaprop pr ON xt.tfklpaprop = pr.tpklpaprop AND pr.STATUS = 'C'    LEFT OUTER JOIN lpaadpr xad ON pr.tpklpaprop = xad.tfklpaprop AND xad.issystem = 'T'    LEFT OUTER JOIN lpaaddr a ON xad.tfklpaaddr = a.tpklpaaddr AND a.addrtype = 'P'    LEFT OUTER JOIN LPASTRT ST ON a.TFKLPASTRT = ST.TPKLPASTRT    LEFT OUTER JOIN CNACOMP SC ON ST.TFKCNACOMP = SC.TPKCNACOMP    INNER JOIN CNAQUAL paq ON sc.TFKCNAQUAL = paq.TPKCNAQUAL    LEFT OUTER JOIN lpasubr sb ON a.tfklpasubr = sb.tpklpasubr    LEFT OUTER JOIN lpasbpc sbp ON sb.tpklpasubr = sbp.tfklpasubr    LEFT OUTER JOIN CNACOMP PC ON SBP.TFKCNACOMP = PC.TPKCNACOMP    LEFT OUTER JOIN lpaward w ON pr.tfklpaward = w.tpklpaward    WHERE N.TPKCNAIDTY = ","    AND X.STATUS = 'C'    AND x.fkcnarolta = 'LPA'    AND x.fkcnaroltn = 0    UNION ALL    SELECT DISTINCT N.tpkcnaidty \"NameKey\",   'Mailing Address' AddressTYpe,   NULL \"PropertyId\",   ad.houseid \"HouseNumber\",   AD.PREFIX2ADR \"PODetail\",   INITCAP (AD.COMPONENT1 || ' ' || AQ.DESCR)\"Street\",   INITCAP (AQ.DESCR)\"StreetType\",   INITCAP (AD.COMPONENT2)\"Suburb\",   ad.component5 \"PCode\",   TO_CHAR (XA.DATEEFFECT,'YYYY')   || TO_CHAR (XA.DATEEFFECT,'MM')   || TO_CHAR (XA.DATEEFFECT,'DD')AS EFFECTIVEDATE    FROM CNAROLE X    INNER JOIN CNAIDTY N ON N.TPKCNAIDTY = X.TFKCNAIDTY    INNER JOIN cnaidta xa ON n.tpkcnaidty = xa.tfkcnaidty    LEFT OUTER JOIN cnapers p ON p.tfkcnaidty = n.tpkcnaidty AND IsPrivate <> 'T'    LEFT OUTER JOIN CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    INNER JOIN cnaaddr ad ON xa.tfkcnaaddr = ad.tpkcnaaddr    INNER JOIN CNAADRL AL ON AD.TPKCNAADDR = AL.TFKCNAADDR    LEFT OUTER JOIN CNACOMP AC ON AL.TFKCNACOMP = AC.TPKCNACOMP AND AC.TFKCNACMPT = 7    LEFT OUTER JOIN CNAQUAL AQ ON AC.TFKCNAQUAL = AQ.TPKCNAQUAL    WHERE N.tpkcnaidty = ","    AND X.STATUS = 'C'    AND    (   AD.PREFIX2ADR    || AQ.DESCR   )   IS NOT NULL    ORDER BY EFFECTIVEDATE DESC NULLS FIRST    "},new Sybase.PowerBuilder.IPBValue[2]{ il_name_ctr,il_name_ctr}, proptransobj);
    if(lds_find_addr== null) {
        lds_find_addr = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1",new string[]{"   SELECT DISTINCT N.TPKCNAIDTY \"NameKey\",   'Property Location' AddressType,   xt.tfklpaprop \"PropertyId\",   CAST (a.strhousnum AS VARCHAR2 (10))   || CAST (a.STRHOUSSFX AS VARCHAR2 (10))\"HouseNumber\",   null \"PODetail\",   INITCAP (ST.STREETNAME)\"Street\",   INITCAP (paq.descr)\"StreetType\",   INITCAP (sb.suburbname)\"Suburb\",   pc.descr \"PCode\",   NULL EffectiveDate    FROM CNAROLE X    LEFT OUTER JOIN lpaprti xt ON XT.TFKLPATITL = X.TFKAPPL    INNER JOIN CNAIDTY N ON N.TPKCNAIDTY = X.TFKCNAIDTY    INNER JOIN cnaidta xa ON n.tpkcnaidty = xa.tfkcnaidty    LEFT OUTER JOIN cnapers p ON p.tfkcnaidty = n.tpkcnaidty AND IsPrivate <> 'T'    LEFT OUTER JOIN CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    LEFT OUTER JOIN lpaprop pr ON xt.tfklpaprop = pr.tpklpaprop AND pr.STATUS = 'C'    LEFT OUTER JOIN lpaadpr xad ON pr.tpklpaprop = xad.tfklpaprop AND xad.issystem = 'T'    LEFT OUTER JOIN lpaaddr a ON xad.tfklpaaddr = a.tpklpaaddr AND a.addrtype = 'P'    LEFT OUTER JOIN LPASTRT ST ON a.TFKLPASTRT = ST.TPKLPASTRT    LEFT OUTER JOIN CNACOMP SC ON ST.TFKCNACOMP = SC.TPKCNACOMP    INNER JOIN CNAQUAL paq ON sc.TFKCNAQUAL = paq.TPKCNAQUAL    LEFT OUTER JOIN lpasubr sb ON a.tfklpasubr = sb.tpklpasubr    LEFT OUTER JOIN lpasbpc sbp ON sb.tpklpasubr = sbp.tfklpasubr    LEFT OUTER JOIN CNACOMP PC ON SBP.TFKCNACOMP = PC.TPKCNACOMP    LEFT OUTER JOIN lpaward w ON pr.tfklpaward = w.tpklpaward    WHERE N.TPKCNAIDTY = ","    AND X.STATUS = 'C'    AND x.fkcnarolta = 'LPA'    AND x.fkcnaroltn = 0    UNION ALL    SELECT DISTINCT N.tpkcnaidty \"NameKey\",   'Mailing Address' AddressTYpe,   NULL \"PropertyId\",   ad.houseid \"HouseNumber\",   AD.PREFIX2ADR \"PODetail\",   INITCAP (AD.COMPONENT1 || ' ' || AQ.DESCR)\"Street\",   INITCAP (AQ.DESCR)\"StreetType\",   INITCAP (AD.COMPONENT2)\"Suburb\",   ad.component5 \"PCode\",   TO_CHAR (XA.DATEEFFECT,'YYYY')   || TO_CHAR (XA.DATEEFFECT,'MM')   || TO_CHAR (XA.DATEEFFECT,'DD')AS EFFECTIVEDATE    FROM CNAROLE X    INNER JOIN CNAIDTY N ON N.TPKCNAIDTY = X.TFKCNAIDTY    INNER JOIN cnaidta xa ON n.tpkcnaidty = xa.tfkcnaidty    LEFT OUTER JOIN cnapers p ON p.tfkcnaidty = n.tpkcnaidty AND IsPrivate <> 'T'    LEFT OUTER JOIN CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    INNER JOIN cnaaddr ad ON xa.tfkcnaaddr = ad.tpkcnaaddr    INNER JOIN CNAADRL AL ON AD.TPKCNAADDR = AL.TFKCNAADDR    LEFT OUTER JOIN CNACOMP AC ON AL.TFKCNACOMP = AC.TPKCNACOMP AND AC.TFKCNACMPT = 7    LEFT OUTER JOIN CNAQUAL AQ ON AC.TFKCNAQUAL = AQ.TPKCNAQUAL    WHERE N.tpkcnaidty = ","    AND X.STATUS = 'C'    AND    (   AD.PREFIX2ADR    || AQ.DESCR   )   IS NOT NULL    ORDER BY EFFECTIVEDATE DESC NULLS FIRST    "},new Sybase.PowerBuilder.IPBValue[2]{ il_name_ctr,il_name_ctr}, proptransobj);
    }
    // The cursor must be open before the first Fetch, and it is closed after the loop ends.
    Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,lds_find_addr);
    // Seeding li_rc with 0 lets the loop run its first fetch.
    li_rc = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
    // Loops while the last fetch set SQLCode to 0. Any other code ends the loop: in PowerBuilder,
    // 100 means no more rows and -1 means an error.
    while(!(li_rc != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
        // Holds one slot for each of the ten selected columns, in SELECT order. Fetch fills the
        // slots and the assignments below copy them back into the locals.
        Sybase.PowerBuilder.IPBValue[] __PBVAR__0;__PBVAR__0=new Sybase.PowerBuilder.IPBValue[10];
        __PBVAR__0[0]=li_name_key;
        __PBVAR__0[1]=ls_addrtype;
        __PBVAR__0[2]=li_property_Id;
        __PBVAR__0[3]=ls_house_no;
        __PBVAR__0[4]=ls_po_box;
        __PBVAR__0[5]=ls_addr_street;
        __PBVAR__0[6]=ls_addr_street_type;
        __PBVAR__0[7]=ls_addr_suburb;
        __PBVAR__0[8]=ls_metro_area;
        __PBVAR__0[9]=ls_effective_date;
        // The type array must match the column order. Columns 0 and 2 (NameKey and PropertyId) are
        // read as integers and the rest as strings. The ninth column, PCode, lands in
        // ls_metro_area.
        Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,lds_find_addr, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[10]{ new Sybase.PowerBuilder.DB.DBOutputVarInfo( false), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false)},Sybase.PowerBuilder.DB.DBFetchDirection.Next),new Sybase.PowerBuilder.PBDataType[10]{ Sybase.PowerBuilder.PBDataType.Int,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.Int,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String},__PBVAR__0);
        li_name_key = (Sybase.PowerBuilder.PBLong)__PBVAR__0[0];
        ls_addrtype = (Sybase.PowerBuilder.PBString)__PBVAR__0[1];
        li_property_Id = (Sybase.PowerBuilder.PBLong)__PBVAR__0[2];
        ls_house_no = (Sybase.PowerBuilder.PBString)__PBVAR__0[3];
        ls_po_box = (Sybase.PowerBuilder.PBString)__PBVAR__0[4];
        ls_addr_street = (Sybase.PowerBuilder.PBString)__PBVAR__0[5];
        ls_addr_street_type = (Sybase.PowerBuilder.PBString)__PBVAR__0[6];
        ls_addr_suburb = (Sybase.PowerBuilder.PBString)__PBVAR__0[7];
        ls_metro_area = (Sybase.PowerBuilder.PBString)__PBVAR__0[8];
        ls_effective_date = (Sybase.PowerBuilder.PBString)__PBVAR__0[9];
        // Read right after Fetch, so li_rc describes this fetch. Only a successful row (0) is
        // processed, and the loop's own test then ends on any other code.
        li_rc = proptransobj.SQLCode;
        if(li_rc == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
            // ls_po_box_work is not fetched, so only this null-to-empty step touches it here.
            if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_po_box_work)) {
                ls_po_box_work = new Sybase.PowerBuilder.PBString("");
            }
            // Null columns become empty strings, so the Pos, Trim and equality comparisons below
            // see a definite value. A null would not compare equal to anything.
            if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_house_no)) {
                ls_house_no = new Sybase.PowerBuilder.PBString("");
            }
            if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_addr_street)) {
                ls_addr_street = new Sybase.PowerBuilder.PBString("");
            }
            if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_addr_street_type)) {
                ls_addr_street_type = new Sybase.PowerBuilder.PBString("");
            }
            if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_addr_suburb)) {
                ls_addr_suburb = new Sybase.PowerBuilder.PBString("");
            }
            if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_metro_area)) {
                ls_metro_area = new Sybase.PowerBuilder.PBString("");
            }
            if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_po_box)) {
                ls_po_box = new Sybase.PowerBuilder.PBString("");
            }
            if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_addrtype)) {
                ls_addrtype = new Sybase.PowerBuilder.PBString("");
            }
            // Mailing rows select a NULL PropertyId, so for them ls_orig_house becomes empty after
            // the null check below. A non-empty value therefore marks a property row that has an
            // id.
            ls_orig_house = Sybase.PowerBuilder.PBSystemFunctions.String(li_property_Id);
            if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_orig_house)) {
                ls_orig_house = new Sybase.PowerBuilder.PBString("");
            }
            ls_addr_street = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_addr_street);
            ls_addr_street_type = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_addr_street_type);
            ls_addr_suburb = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_addr_suburb);
            // Pos is case-sensitive, and both values were INITCAP'd in SQL. The mailing branch
            // builds Street as COMPONENT1 plus a space plus the type description, so the type text
            // usually appears inside the street there.
            if(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_addr_street,ls_addr_street_type) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
                // Passes the street, the street type and an empty string to f_global_replace. Its
                // result replaces the street text.
                ls_addr_street = c__f_global_replace.f_global_replace(ls_addr_street,ls_addr_street_type,new Sybase.PowerBuilder.PBString(""));
            }
            ls_addr_street = Sybase.PowerBuilder.PBSystemFunctions.WordCap(ls_addr_street);
            ls_addr_street_type = Sybase.PowerBuilder.PBSystemFunctions.WordCap(ls_addr_street_type);
            ls_addr_suburb = Sybase.PowerBuilder.PBSystemFunctions.WordCap(ls_addr_suburb);
            ls_addrtype = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_addrtype);
            // The duplicate check only applies to rows without a property id. Property rows that
            // have an id are never skipped here.
            if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_orig_house) | ls_orig_house == new Sybase.PowerBuilder.PBString("")) {
                // The row is compared with the last accepted row, not simply the last fetched one,
                // because the ls_prev_* values are only updated once a row gets past every skip.
                if(ls_prev_suburb == ls_addr_suburb & ls_prev_street == ls_addr_street & ls_prev_street_type == ls_addr_street_type & ls_prev_house_no == ls_house_no & ls_prev_address_type == ls_addrtype) {
                    continue ;
                }
            }
            // The comparison is case-insensitive, matching the literal 'Mailing Address' that the
            // query puts in AddressType.
            if(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_addrtype) == new Sybase.PowerBuilder.PBString("MAILING ADDRESS")) {
                // The YYYYMMDD strings compare correctly as numbers. For example, Long('20200101')
                // = 20200101 is greater than 20190101.
                if(Sybase.PowerBuilder.PBSystemFunctions.Long(ls_effective_date) > Sybase.PowerBuilder.PBSystemFunctions.Long(ls_prev_date)) {
                    ls_latest_date = ls_effective_date;
                }
                // ls_prev_date tracks the previous mailing row even when that row is later
                // skipped, so a new latest date is only taken when a date rises above its
                // predecessor.
                ls_prev_date = ls_effective_date;
                // Worked through with the rows in descending order: the first mailing row,
                // 20200101, becomes the latest date. A second row with 20200101 is not greater
                // than the previous date and not less than the latest, so it is kept. A third row
                // with 20190101 is less than the latest, so it is skipped.
                if(Sybase.PowerBuilder.PBSystemFunctions.Long(ls_effective_date) < Sybase.PowerBuilder.PBSystemFunctions.Long(ls_latest_date)) {
                    lb_save = new Sybase.PowerBuilder.PBBoolean(false);
                    continue ;
                }
                lb_save = new Sybase.PowerBuilder.PBBoolean(true);
            }
            ls_prev_house_no = ls_house_no;
            ls_prev_street = ls_addr_street;
            ls_prev_street_type = ls_addr_street_type;
            ls_prev_suburb = ls_addr_suburb;
            ls_prev_address_type = ls_addrtype;
            if(ls_orig_house != new Sybase.PowerBuilder.PBString("")) {
                if(li_null > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
                    continue ;
                }
            }
            // Keeps the house number as fetched, before any stripping replaces it.
            ls_orig_data = ls_house_no;
            // A house number is only replaced when stripping yields a number. For example, '12A'
            // becomes '12', while 'Lot' stays unchanged.
            if(!Sybase.PowerBuilder.PBSystemFunctions.IsNumber(ls_house_no)) {
                ls_trimmed_house_no = of_strip_house_no(ls_house_no);
                if(Sybase.PowerBuilder.PBSystemFunctions.IsNumber(ls_trimmed_house_no)) {
                    ls_house_no = ls_trimmed_house_no;
                }
            }
        }
    }
    // Closes the cursor opened before the loop. It is reached once the loop ends on any non-zero
    // SQLCode, including the end of the data.
    Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_find_addr);
}

/// <summary>
/// Tries to pull a numeric part out of a house number. For 'a/b' it takes the part after the first
/// '/'. Without '/', it takes the part before the first '-'. For 'a/b-c' it takes the part between
/// '/' and '-'. Failing these, it drops the last character. When no candidate is numeric, it
/// returns the input unchanged. Traced examples: '3/15' gives '15', '3/15-17' gives '15', '10-12'
/// gives '10', '3/15A' gives '15' and '12A' gives '12'.
/// </summary>
[Sybase.PowerBuilder.PBFunction("of_strip_house_no", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
public virtual Sybase.PowerBuilder.PBString of_strip_house_no(Sybase.PowerBuilder.PBString a_full_house_no) {
    Sybase.PowerBuilder.PBLong li_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
    Sybase.PowerBuilder.PBLong li_len = Sybase.PowerBuilder.PBLong.DefaultValue;
    Sybase.PowerBuilder.PBString ls_temp = Sybase.PowerBuilder.PBString.DefaultValue;
    Sybase.PowerBuilder.PBString ls_ret = Sybase.PowerBuilder.PBString.DefaultValue;
    // Only the first '/' is used, and everything after it becomes the candidate.
    li_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(a_full_house_no,new Sybase.PowerBuilder.PBString("/"));
    if(li_pos > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
        ls_temp = Sybase.PowerBuilder.PBSystemFunctions.Mid(a_full_house_no,li_pos + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
        if(Sybase.PowerBuilder.PBSystemFunctions.IsNumber(ls_temp)) {
            ls_ret = ls_temp;
        }
    }
    // A '-' range is only looked for in the whole input when there was no '/'. When there was one,
    // the else branch looks inside the text after the slash instead.
    if(li_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
        li_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(a_full_house_no,new Sybase.PowerBuilder.PBString("-"));
        if(li_pos > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
            // Takes the characters before the '-'. For '10-12', the '-' is at position 3, so
            // Mid(1, 2) gives '10'.
            ls_temp = Sybase.PowerBuilder.PBSystemFunctions.Mid(a_full_house_no,(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1),li_pos - (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
            if(Sybase.PowerBuilder.PBSystemFunctions.IsNumber(ls_temp)) {
                ls_ret = ls_temp;
            }
        }
    }
    else {
        // Only applies when the text after the slash was not already numeric. For '15-17', the '-'
        // is at position 3, so the candidate becomes '15'.
        if(!Sybase.PowerBuilder.PBSystemFunctions.IsNumber(ls_temp)) {
            li_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_temp,new Sybase.PowerBuilder.PBString("-"));
            if(li_pos > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
                ls_temp = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_temp,(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1),li_pos - (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
                if(Sybase.PowerBuilder.PBSystemFunctions.IsNumber(ls_temp)) {
                    ls_ret = ls_temp;
                }
            }
        }
    }
    // An empty ls_temp means neither a '/' nor a '-' produced a candidate, so the whole input is
    // tried next.
    if(ls_temp == new Sybase.PowerBuilder.PBString("")) {
        ls_temp = a_full_house_no;
    }
    // Drops one trailing character, which covers a single-letter suffix. For '12A', Len is 3 and
    // Left(…, 2) gives '12'. Only one character is removed, so '12AB' does not reach a number
    // here.
    if(!Sybase.PowerBuilder.PBSystemFunctions.IsNumber(ls_temp)) {
        li_len = Sybase.PowerBuilder.PBSystemFunctions.Len(ls_temp);
        ls_temp = Sybase.PowerBuilder.PBSystemFunctions.Left(ls_temp,li_len - (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
        if(Sybase.PowerBuilder.PBSystemFunctions.IsNumber(ls_temp)) {
            ls_ret = ls_temp;
        }
    }
    // When every attempt failed, the original input is returned. The caller then sees a
    // non-numeric value and keeps its own house number.
    if(!Sybase.PowerBuilder.PBSystemFunctions.IsNumber(ls_temp)) {
        ls_ret = a_full_house_no;
    }
    return ls_ret;
}

}
