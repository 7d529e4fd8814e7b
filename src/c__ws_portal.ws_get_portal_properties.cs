/*
 * Returns the properties and community links for a portal user, after first checking the user's
 * credentials through f_portal_login. When the user is validated, the method opens a second
 * connection copied from the application's sqlca settings. It then walks the active PROPERTY link
 * keys for the portal, turning each key's name-address links into property rows. Next it walks the
 * active COMMUNITY link keys and appends one row for each key whose organisation name is found.
 * When validation fails, only the login status and message are copied into the result. In both
 * cases the application's sqlca is stopped unless the message contains "database".
 */
using NDB = Sybase.PowerBuilder.DB;
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;

#pragma warning disable 109

  public partial class c__ws_portal : Sybase.PowerBuilder.PBNonVisualObject {
    [Sybase.PowerBuilder.PBFunctionAttribute(@"ws_get_portal_properties",Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__portal_property_list ws_get_portal_properties(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password)
    {
      Sybase.PowerBuilder.PBLong ll_ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong ll_address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong ll_address_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong ll_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong ll_ident_guid = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong ll_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBString ls_message = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_user_type = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_portal_id = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_property_no = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_address_txt = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_active_ind = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_cd_guid = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_organise_name = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_cd_desc = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_cd_status = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBBoolean lb_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
      c__portal_login ls_portal_login_struct = (c__portal_login)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
      c__portal_property_list ls_portal_property_struct = (c__portal_property_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_property_list));
      c__u_nvo_ci_portal lnv_ci_portal = null;
      c__name_addr_link_list ls_name_addr_links = (c__name_addr_link_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_addr_link_list));
      Sybase.PowerBuilder.PBTransaction lsqlca_dynamic = null;
      NDB.DBCursor ljdbc_cinfo_c1 = null;
      NDB.DBCursor ljdbc_cdet_c1 = null;

      // Validation outcome, status, message, user type and portal id all come from the login
      // structure; the portal id drives both cursor queries below.
      ls_portal_login_struct = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
      lb_validated = ls_portal_login_struct.s_validated;
      ll_ws_status = ls_portal_login_struct.ws_status;
      ls_message = ls_portal_login_struct.ws_message;
      ls_user_type = ls_portal_login_struct.s_user_type;
      ls_portal_id = ls_portal_login_struct.s_portal_id;

      // Only a validated login reaches the database; otherwise the result carries just the status
      // and message set in the else branch.
      if ((bool)(lb_validated == new Sybase.PowerBuilder.PBBoolean(true)))
      {
        // A separate transaction is built from sqlca's DBMS, Database, ServerName and DBParm and
        // then started, so the detail Selects in the community loop run on it. Those Selects
        // therefore change lsqlca_dynamic.SQLCode and leave sqlca.SQLCode alone, which is the
        // value both do-while loops test to decide whether to keep fetching.
        lsqlca_dynamic = (Sybase.PowerBuilder.PBTransaction)this.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
        lsqlca_dynamic.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
        lsqlca_dynamic.Database = c__traveller.GetCurrentApplication().sqlca.Database;
        lsqlca_dynamic.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
        lsqlca_dynamic.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
        NDB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lsqlca_dynamic, c__traveller.GetCurrentApplication().FreeDBLibraries);
        // lnv_ci_portal supplies the name-address links for each property key in the first loop.
        lnv_ci_portal = (c__u_nvo_ci_portal)this.CreateInstance(typeof(c__u_nvo_ci_portal));

        // The first cursor runs on sqlca and yields the link_key of every active PROPERTY link for
        // this portal, with ls_portal_id bound into the statement.
        ljdbc_cinfo_c1 = new NDB.DBCursor(@"__DBVARPrefix_c1", new string[]{@"select link_key from sr_portal_link where service_name = 'PROPERTY' and active_ind = 'Y' and portal_id = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{ls_portal_id}, c__traveller.GetCurrentApplication().sqlca);
        if (ljdbc_cinfo_c1 == null)
        {
          ljdbc_cinfo_c1 = new NDB.DBCursor(@"__DBVARPrefix_c1", new string[]{@"select link_key from sr_portal_link where service_name = 'PROPERTY' and active_ind = 'Y' and portal_id = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{ls_portal_id}, c__traveller.GetCurrentApplication().sqlca);
        }
        NDB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ljdbc_cinfo_c1);
        // Each pass fetches the next key as a long; the loop repeats while sqlca.SQLCode is 0, so
        // the first nonzero code, such as running out of rows, both skips the body and ends the
        // loop.
        do
        {
          Sybase.PowerBuilder.IPBValue[] lv_ident_fetch = new Sybase.PowerBuilder.IPBValue[]{ll_ident_guid};
          NDB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ljdbc_cinfo_c1, new NDB.DBStatement(new NDB.DBOutputVarInfo[]{new NDB.DBOutputVarInfo(false)}, NDB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long}, lv_ident_fetch);
          ll_ident_guid = (Sybase.PowerBuilder.PBLong)lv_ident_fetch[0];
          if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0))
          {
            // Keys of zero or below are skipped, but fetching continues with the next key.
            if ((bool)(ll_ident_guid > (Sybase.PowerBuilder.PBLong)0))
            {
              ls_name_addr_links = Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnv_ci_portal.uf_ci_name_addr_links(new Sybase.PowerBuilder.PBString("NAME"), ll_ident_guid));
              // A key whose link list has an upper bound of 0 adds no rows and does not advance
              // ll_row.
              if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)ls_name_addr_links.addr_links) > (Sybase.PowerBuilder.PBLong)0))
              {
                // ll_row counts rows across all property keys rather than per key. For example,
                // keys with 2 and 3 links give rows 1 to 5.
                for (ll_cnt = (Sybase.PowerBuilder.PBLong)1; (bool)(ll_cnt <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)ls_name_addr_links.addr_links)); ll_cnt += (Sybase.PowerBuilder.PBLong)1)
                {
                  ll_row++;
                  ll_address_ctr = ((c__name_addr_link_details)((Sybase.PowerBuilder.PBArray)ls_name_addr_links.addr_links)[ll_cnt]).address_ctr;
                  ll_address_id = ((c__name_addr_link_details)((Sybase.PowerBuilder.PBArray)ls_name_addr_links.addr_links)[ll_cnt]).address_id;
                  ls_property_no = ((c__name_addr_link_details)((Sybase.PowerBuilder.PBArray)ls_name_addr_links.addr_links)[ll_cnt]).property_no;
                  ls_address_txt = ((c__name_addr_link_details)((Sybase.PowerBuilder.PBArray)ls_name_addr_links.addr_links)[ll_cnt]).link_desc;
                  // Only a non-empty link description gets the "Property - " prefix; an empty one
                  // stays empty in the row.
                  if ((bool)(ls_address_txt != new Sybase.PowerBuilder.PBString(@"")))
                  {
                    ls_address_txt = new Sybase.PowerBuilder.PBString(@"Property - ") + ls_address_txt;
                  }
                  ((c__portal_property_details)((Sybase.PowerBuilder.PBArray)ls_portal_property_struct.portal_property_dets)[ls_portal_property_struct.portal_property_dets.Extend((int)ll_row)]).address_txt = ls_address_txt;
                  ((c__portal_property_details)((Sybase.PowerBuilder.PBArray)ls_portal_property_struct.portal_property_dets)[ls_portal_property_struct.portal_property_dets.Extend((int)ll_row)]).address_ctr = ll_address_ctr;
                  ((c__portal_property_details)((Sybase.PowerBuilder.PBArray)ls_portal_property_struct.portal_property_dets)[ls_portal_property_struct.portal_property_dets.Extend((int)ll_row)]).property_no = ls_property_no;
                  ((c__portal_property_details)((Sybase.PowerBuilder.PBArray)ls_portal_property_struct.portal_property_dets)[ls_portal_property_struct.portal_property_dets.Extend((int)ll_row)]).address_id = ll_address_id;
                  ((c__portal_property_details)((Sybase.PowerBuilder.PBArray)ls_portal_property_struct.portal_property_dets)[ls_portal_property_struct.portal_property_dets.Extend((int)ll_row)]).active_ind = ls_active_ind;
                }
                // The for loop exits with ll_cnt one past the upper bound, and this step brings it
                // back to the last index.
                ll_cnt--;
              }
            }
          }
        } while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0));
        // The property cursor is closed before the community cursor is opened.
        NDB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ljdbc_cinfo_c1);
        // Records the number of property rows written.
        ls_portal_property_struct.total_property = ll_row;
        // Community rows are numbered on from the last property row. With 5 property rows, the
        // first community row written is row 6.
        ll_cnt = ll_row;

        // The second cursor also runs on sqlca and yields the link_key of every active COMMUNITY
        // link for this portal, fetched as a string guid.
        ljdbc_cdet_c1 = new NDB.DBCursor(@"__DBVARPrefix_c2", new string[]{@"select link_key from sr_portal_link where service_name = 'COMMUNITY' and active_ind = 'Y' and portal_id = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{ls_portal_id}, c__traveller.GetCurrentApplication().sqlca);
        if (ljdbc_cdet_c1 == null)
        {
          ljdbc_cdet_c1 = new NDB.DBCursor(@"__DBVARPrefix_c2", new string[]{@"select link_key from sr_portal_link where service_name = 'COMMUNITY' and active_ind = 'Y' and portal_id = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{ls_portal_id}, c__traveller.GetCurrentApplication().sqlca);
        }
        NDB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ljdbc_cdet_c1);
        // As with the first loop, the loop stops at the first fetch that leaves sqlca.SQLCode
        // nonzero.
        do
        {
          Sybase.PowerBuilder.IPBValue[] lv_cd_fetch = new Sybase.PowerBuilder.IPBValue[]{ls_cd_guid};
          NDB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ljdbc_cdet_c1, new NDB.DBStatement(new NDB.DBOutputVarInfo[]{new NDB.DBOutputVarInfo(false)}, NDB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, lv_cd_fetch);
          ls_cd_guid = (Sybase.PowerBuilder.PBString)lv_cd_fetch[0];
          if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0))
          {
            Sybase.PowerBuilder.IPBValue[] lv_list_det = new Sybase.PowerBuilder.IPBValue[]{ls_organise_name, ls_cd_status};
            // The first lookup reads organise_name and cd_status for the guid from sr_cd_list_det,
            // using the dynamic transaction.
            NDB.DBStatement lst_list_det = new NDB.DBStatement(new NDB.DBStatement(new string[]{@"select organise_name,cd_status     from sr_cd_list_det    where cd_ldet_guid = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{ls_cd_guid}), new NDB.DBOutputVarInfo[]{new NDB.DBOutputVarInfo(false), new NDB.DBOutputVarInfo(false)});
            NDB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lst_list_det, new Sybase.PowerBuilder.IPBValue[]{ls_cd_guid}, lv_list_det, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lsqlca_dynamic);
            ls_organise_name = (Sybase.PowerBuilder.PBString)lv_list_det[0];
            ls_cd_status = (Sybase.PowerBuilder.PBString)lv_list_det[1];
            // If sr_cd_list_det gives a nonzero SQLCode, the name and status are cleared and the
            // same columns are read from sr_cd_raw_det instead. That path labels the entry
            // PENDING, and a first lookup that succeeds labels it APPROVED.
            if ((bool)(lsqlca_dynamic.SQLCode != (Sybase.PowerBuilder.PBLong)0))
            {
              ls_organise_name = new Sybase.PowerBuilder.PBString(@"");
              ls_cd_status = new Sybase.PowerBuilder.PBString(@"");
              Sybase.PowerBuilder.IPBValue[] lv_raw_det = new Sybase.PowerBuilder.IPBValue[]{ls_organise_name, ls_cd_status};
              NDB.DBStatement lst_raw_det = new NDB.DBStatement(new NDB.DBStatement(new string[]{@"select organise_name,cd_status     from sr_cd_raw_det    where cd_ldet_guid = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{ls_cd_guid}), new NDB.DBOutputVarInfo[]{new NDB.DBOutputVarInfo(false), new NDB.DBOutputVarInfo(false)});
              NDB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lst_raw_det, new Sybase.PowerBuilder.IPBValue[]{ls_cd_guid}, lv_raw_det, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lsqlca_dynamic);
              ls_organise_name = (Sybase.PowerBuilder.PBString)lv_raw_det[0];
              ls_cd_status = (Sybase.PowerBuilder.PBString)lv_raw_det[1];
              ls_cd_desc = new Sybase.PowerBuilder.PBString(@"PENDING");
            }
            else
            {
              ls_cd_desc = new Sybase.PowerBuilder.PBString(@"APPROVED");
            }
            // Rows are written only when an organisation name was found. A guid missing from both
            // tables leaves the name empty, so it adds no row and does not advance ll_cnt.
            if ((bool)(ls_organise_name != new Sybase.PowerBuilder.PBString(@"")))
            {
              // Each community row is set through its index, and the array is extended to reach
              // that index. The row holds the guid, the name prefixed with "COMMUNITY - ", and the
              // status.
              ll_cnt++;
              ((c__portal_property_details)((Sybase.PowerBuilder.PBArray)ls_portal_property_struct.portal_property_dets)[ls_portal_property_struct.portal_property_dets.Extend((int)ll_cnt)]).cd_guid = ls_cd_guid;
              ((c__portal_property_details)((Sybase.PowerBuilder.PBArray)ls_portal_property_struct.portal_property_dets)[ls_portal_property_struct.portal_property_dets.Extend((int)ll_cnt)]).cd_desc = new Sybase.PowerBuilder.PBString(@"COMMUNITY - ") + ls_organise_name;
              ((c__portal_property_details)((Sybase.PowerBuilder.PBArray)ls_portal_property_struct.portal_property_dets)[ls_portal_property_struct.portal_property_dets.Extend((int)ll_cnt)]).cd_status = ls_cd_status;
            }
          }
        } while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0));
        // Both cursors are closed before the dynamic transaction is stopped, since the detail
        // Selects ran on it inside the community loop.
        NDB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ljdbc_cdet_c1);
        NDB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lsqlca_dynamic);
      }
      else
      {
        // On the failed-login path no rows are added and total_property keeps its default value.
        ls_portal_property_struct.ws_status = ll_ws_status;
        ls_portal_property_struct.ws_message = ls_message;
      }

      // Pos returns 0 when "database" does not appear in the message. For example, a message such
      // as "Invalid password" gives 0, so sqlca is stopped; a message containing "database" leaves
      // sqlca untouched.
      ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_message, new Sybase.PowerBuilder.PBString(@"database"));
      if ((bool)(ll_pos == (Sybase.PowerBuilder.PBLong)0))
      {
        NDB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
      }
      return ls_portal_property_struct;
    }
  }
