/*
 * Looks up property names matching the object's search string and appends one search result per
 * match to ist_search_list.search_dets. It runs only when istr_property_sys is "P". It first opens
 * either an exact-match or a LIKE cursor on nucname, chosen by ib_match, and collects up to the
 * limit of name_ctr ids into a local array. It then loops over those ids, selecting name and
 * contact columns for each one. It builds a description from title, given names and name, then
 * clones the shared lstr_search structure into the list.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_search",PBGroupType.UserObject,"c:\\devt\\merit\\belnenor\\velsavik.pbl",null)]
public partial class c__nvo_search : PBNonVisualObject
{
    [PBFunction("of_get_rap_company",PBModifier.None,PBFunctionType.Function)]
    public virtual void of_get_rap_company()
    {    
        PBLong ll_ids_ctr=new PBLong();
        
        PBLong ll_code=new PBLong();
        
        PBLong ll_cnt=new PBLong();
        
        PBLong ll_nbr=new PBLong();
        
        PBLong sqlcode=new PBLong();
        
        PBUnboundedLongArray lnghead_ctr=new PBUnboundedLongArray();
        
        PBLong lngless100_ctr=new PBLong();
        
        PBLong ll_det_cnt=new PBLong();
        
        PBString lstr_val=new PBString();
        
        PBString lstr_name=new PBString();
        
        PBString lstr_sys=new PBString();
        
        PBString lstr_srch=new PBString();
        
        PBString lstr_upp_strg=new PBString();
        
        PBString lstr_desc=new PBString();
        
        PBString lstr_1=new PBString();
        
        PBString lstr_2=new PBString();
        
        PBString lstr_3=new PBString();
        
        PBString lstr_4=new PBString();
        
        PBString lstr_5=new PBString();
        
        PBString lstr_6=new PBString();
        
        PBString lstr_7=new PBString();
        
        c__search_details lstr_search=(c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        
        DBCursor lc_exact_match=null;
        
        DBCursor lc_like_match=null;
        
        IPBValue[] arr = null;
        
        IPBValue[] la_exact_into = null;
        
        IPBValue[] la_like_into = null;
        
        IPBValue[] la_name_id_into = null;       
        
        // The whole lookup is skipped unless the property system flag is exactly "P", and nothing
        // is appended to the list in that case.
        if ((bool)(this.istr_property_sys != new PBString("P")))
        {
            return;
        }
        lstr_name=new PBString("Property&Rating Name");
        lstr_srch=this.istr_search_string;
        lstr_upp_strg=this.istr_search_string;
        // When ib_match is true, the cursor compares names for equality. Otherwise the search
        // string is wrapped in % for a substring LIKE, so "smith" becomes "%smith%". Both sides
        // are upper-cased, so either comparison ignores case.
        if ((bool)(this.ib_match == new PBBoolean(true)))
        {
            lstr_upp_strg=lstr_srch;
            DBOutputVarInfo[] lo_exact_fetch_info = new DBOutputVarInfo[1];
            lo_exact_fetch_info[0] = new DBOutputVarInfo(false);
            DBStatement lst_exact_fetch=new DBStatement(lo_exact_fetch_info,DBFetchDirection.Next);             
            lc_exact_match=new DBCursor("__DBVARPrefix_c10",new string[]{"   select name_ctr    from nucname    where upper (name)= upper (",")   "},new IPBValue[]{lstr_upp_strg},this.proptransobj);             
            if (lc_exact_match==null) 
            { 
                lc_exact_match=new DBCursor("__DBVARPrefix_c10",new string[]{"   select name_ctr    from nucname    where upper (name)= upper (",")   "},new IPBValue[]{lstr_upp_strg},this.proptransobj);
            }
            PBSQL.Open(PBSession.CurrentSession.rtthis,lc_exact_match);
            ll_cnt=(PBLong)new PBInt(0);
            sqlcode=(PBLong)new PBInt(0);
            // The fetch loop keeps going while SQLCode is 0. A fetch past the last row or a failed
            // fetch leaves a nonzero code, which ends the loop.
            while ((bool)(sqlcode==(PBLong)new PBInt(0)))
            {
                la_exact_into=new IPBValue[]{ll_ids_ctr};
                PBSQL.Fetch(PBSession.CurrentSession.rtthis,lc_exact_match,lst_exact_fetch,new PBDataType[]{PBDataType.Long},la_exact_into);ll_ids_ctr=(PBLong)la_exact_into[0];
                sqlcode=this.proptransobj.SQLCode;
                if ((bool)(sqlcode==(PBLong)new PBInt(0)))
                {
                    ll_cnt+=(PBLong)new PBInt(1);
                    // Setting sqlcode to 1 only stops further fetches. The row that crossed the
                    // limit is still stored on the next line, so with il_limit = 50 up to 51 ids
                    // are kept.
                    if ((bool)(ll_cnt>this.il_limit))
                    {
                        sqlcode=(PBLong)new PBInt(1);
                    }
                    ((PBArray) lnghead_ctr)[lnghead_ctr.Extend((int) ll_cnt)]=ll_ids_ctr;
                }
            }
            PBSQL.Close(PBSession.CurrentSession.rtthis,lc_exact_match);
        }else {
            // Wildcards are added around the raw search string, so any % or _ the user typed also
            // acts as a LIKE pattern character.
            lstr_upp_strg=new PBString("%")+lstr_upp_strg+new PBString("%");
            DBOutputVarInfo[] lo_like_fetch_info = new DBOutputVarInfo[1];
            lo_like_fetch_info[0] = new DBOutputVarInfo(false);
            DBStatement lst_like_fetch=new DBStatement(lo_like_fetch_info,DBFetchDirection.Next);             
            lc_like_match=new DBCursor("__DBVARPrefix_c9",new string[]{"   select name_ctr    from nucname    where upper (name)like upper (",")   "},new IPBValue[]{lstr_upp_strg},this.proptransobj);             
            if (lc_like_match==null) 
            { 
                lc_like_match=new DBCursor("__DBVARPrefix_c9",new string[]{"   select name_ctr    from nucname    where upper (name)like upper (",")   "},new IPBValue[]{lstr_upp_strg},this.proptransobj);
            }
            PBSQL.Open(PBSession.CurrentSession.rtthis,lc_like_match);
            ll_cnt=(PBLong)new PBInt(0);
            sqlcode=(PBLong)new PBInt(0);
            // This loop works the same way as the exact-match loop, including the limit check and
            // the extra row stored after the limit is passed.
            while ((bool)(sqlcode==(PBLong)new PBInt(0)))
            {
                la_like_into=new IPBValue[]{ll_ids_ctr};
                PBSQL.Fetch(PBSession.CurrentSession.rtthis,lc_like_match,lst_like_fetch,new PBDataType[]{PBDataType.Long},la_like_into);ll_ids_ctr=(PBLong)la_like_into[0];
                sqlcode=this.proptransobj.SQLCode;
                if ((bool)(sqlcode==(PBLong)new PBInt(0)))
                {
                    ll_cnt+=(PBLong)new PBInt(1);
                    if ((bool)(ll_cnt>this.il_limit))
                    {
                        sqlcode=(PBLong)new PBInt(1);
                    }
                    ((PBArray) lnghead_ctr)[lnghead_ctr.Extend((int) ll_cnt)]=ll_ids_ctr;
                }
            }
            PBSQL.Close(PBSession.CurrentSession.rtthis,lc_like_match);            
        }
        // Ids were stored at indices 1..ll_cnt with no gaps, so the upper bound equals the number
        // of collected ids. It is 0 when nothing matched, and the loop below then never runs.
        ll_code=PBSystemFunctions.UpperBound((PBAny)lnghead_ctr);
        ll_cnt=(PBLong)new PBInt(0);
        while ((bool)(ll_cnt<ll_code))
        {
            // PowerBuilder arrays are 1-based, so the counter is incremented before indexing.
            ll_cnt+=(PBLong)new PBInt(1);
            ll_nbr=(PBLong)((PBArray) lnghead_ctr)[ll_cnt];
            la_name_id_into=new IPBValue[]{sqlcode};
            DBOutputVarInfo[] lo_name_id_info = new DBOutputVarInfo[1];
            lo_name_id_info[0] = new DBOutputVarInfo(false);
            DBStatement lst_name_id_select=new DBStatement(new DBStatement(new string[]{"select name_id     from sr_new_name    where name_ctr = ","    "},new IPBValue[]{ll_nbr}),lo_name_id_info);
            // This select runs against the application-level sqlca, unlike the nucname queries,
            // which use proptransobj. Its status is read from sqlca on the next line.
            PBSQL.Select(PBSession.CurrentSession.rtthis,lst_name_id_select,new IPBValue[]{ll_nbr},la_name_id_into,new PBDataType[]{PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);sqlcode=(PBLong)la_name_id_into[0];
            sqlcode=c__traveller.GetCurrentApplication().sqlca.SQLCode;
            arr=new IPBValue[]{lstr_1,lstr_2,lstr_3,lstr_4,lstr_5,lstr_6,lstr_7};
            DBOutputVarInfo[] lo_name_info = new DBOutputVarInfo[7];
            for (int li_out = 0; li_out < lo_name_info.Length; li_out++)
            {
                lo_name_info[li_out] = new DBOutputVarInfo(false);
            }
            DBStatement lst_name_select=new DBStatement(new DBStatement(new string[]{"select name,given_names,title_desc,home_phone,work_phone,mobile_phone,name     from nucname    where name_ctr = ","    "},new IPBValue[]{ll_nbr}),lo_name_info);
            // The seven columns are returned in order: name, given_names, title_desc, home_phone,
            // work_phone, mobile_phone, then name again. They are copied back from arr because the
            // select fills the array slots and does not fill the original variables.
            PBSQL.Select(PBSession.CurrentSession.rtthis,lst_name_select,new IPBValue[]{ll_nbr},arr,new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String},this.proptransobj);lstr_1=(PBString)arr[0];lstr_2=(PBString)arr[1];lstr_3=(PBString)arr[2];lstr_4=(PBString)arr[3];lstr_5=(PBString)arr[4];lstr_6=(PBString)arr[5];lstr_7=(PBString)arr[6];
            sqlcode=this.proptransobj.SQLCode;
            // A failed name lookup ends the whole method at once. Results already appended for
            // earlier ids stay in the list, and the later ids are never processed.
            if ((bool)(sqlcode!=(PBLong)new PBInt(0)))
            {
                return;
            }
            // Null columns are turned into empty strings so the concatenation and comparisons
            // below work on plain text.
            if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_1))
            {
                lstr_1=new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_2))
            {
                lstr_2=new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_3))
            {
                lstr_3=new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_4))
            {
                lstr_4=new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_5))
            {
                lstr_5=new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_6))
            {
                lstr_6=new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_7))
            {
                lstr_7=new PBString("");
            }
            // The numeric id becomes the result key as text; for example, 42 becomes "42".
            lstr_search.key_id=PBSystemFunctions.String((PBAny)ll_nbr);
            lstr_search.result_type=lstr_name;
            lstr_search.result_code=new PBString("prname");
            lstr_val=new PBString("");
            // This picks the first non-empty phone in the order home, work, mobile. It stays empty
            // if all three are blank.
            if ((bool)(lstr_4!=new PBString("")))
            {
                lstr_val=lstr_4;
            }
            else if ((bool)(lstr_5!=new PBString("")))
                {
                    lstr_val=lstr_5;
                }
                else if ((bool)(lstr_6!=new PBString("")))
                    {
                        lstr_val=lstr_6;
                    }
            lstr_desc=new PBString("");
            // Trim removes only leading and trailing blanks. A missing given name leaves a double
            // space inside, so title "Mr", given "" and name "Smith" give "Mr  Smith".
            lstr_sys=PBSystemFunctions.Trim(lstr_3+new PBString(" ")+lstr_2+new PBString(" ")+lstr_1);
            lstr_desc+=lstr_sys;
            lngless100_ctr=PBSystemFunctions.Len(lstr_desc);
            // Descriptions longer than 100 characters are cut to their first 100 before encoding;
            // a 130-character string keeps characters 1–100.
            if ((bool)(lngless100_ctr>(PBLong)new PBInt(100)))
            {
                lstr_desc=PBSystemFunctions.Mid(lstr_desc,(PBLong)new PBInt(1),(PBLong)new PBInt(100));
            }
            lstr_search.description=c__f_encode_base64_string.f_encode_base64_string(lstr_desc);
            // The new entry's index is the list's current upper bound plus one, so the entry is
            // appended after any results added earlier.
            ll_det_cnt=PBSystemFunctions.UpperBound((PBAny)this.ist_search_list.search_dets);
            // lstr_search is a single object that is refilled on every pass. It is cloned before
            // storing so that each list entry keeps its own values rather than all entries sharing
            // the last one.
            ll_det_cnt+=(PBLong)new PBInt(1);
            ((PBArray) this.ist_search_list.search_dets)[this.ist_search_list.search_dets.Extend((int) ll_det_cnt)]=PBSystemFunctions.PBClone(lstr_search);
        }
    }

}
