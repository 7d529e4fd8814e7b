/*
 * Looks up an address for a web-service caller from an external counter value and returns it as a
 * c__address_details instance that carries the address fields plus ws_status and ws_message. The
 * caller is first checked through f_check_login; a failed login returns only that status and
 * message. Otherwise sr_new_address is checked for rows already holding the counter. If there are
 * none, the code connects through ws_connect_prop_sys, fetches a base address by mode, then
 * rereads the stored row by address_id and enriches it from the street, type, locality and
 * street-detail tables and from f_rs_get_code_desc lookups. Apart from the failed-login path, the
 * method ends by calling PBSQL.Stop on sqlca unless the captured message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject
{
  /// <summary>
  /// Public web-service entry point. It returns a result object on every path rather than throwing,
  /// so callers must read ws_status and ws_message to tell success from failure.
  /// </summary>
  [PBFunctionAttribute("ws_get_external_address", PBModifier.Public, PBFunctionType.Other)]
  public virtual c__address_details ws_get_external_address(PBString user_id, PBString password, PBString external_id)
  {
    PBLong ll_rowcount_1 = PBLong.DefaultValue;
    PBLong li_id = PBLong.DefaultValue;
    PBLong li_ctr = PBLong.DefaultValue;
    PBLong ll_street_code = PBLong.DefaultValue;
    PBLong ll_proposal_id = PBLong.DefaultValue;
    PBLong ll_value = PBLong.DefaultValue;
    PBLong ll_answer = PBLong.DefaultValue;
    PBString ls_house_number = PBString.DefaultValue;
    PBString ls_house_suffix = PBString.DefaultValue;
    PBString ls_street_name = PBString.DefaultValue;
    PBString ls_street_des1 = PBString.DefaultValue;
    PBString ls_locality_des = PBString.DefaultValue;
    PBString ls_postcode = PBString.DefaultValue;
    PBString ls_melway_ref = PBString.DefaultValue;
    PBString ls_melway_map = PBString.DefaultValue;
    PBString ls_gis_x_coord = PBString.DefaultValue;
    PBString ls_gis_y_coord = PBString.DefaultValue;
    PBString ls_prop_no = PBString.DefaultValue;
    PBString ls_code_desc = PBString.DefaultValue;
    PBString ls_road_code = PBString.DefaultValue;
    PBString ls_rdresp_code = PBString.DefaultValue;
    PBString ls_group_code = PBString.DefaultValue;
    PBString ls_errmsg = PBString.DefaultValue;
    PBString ls_confidential = PBString.DefaultValue;
    PBString ls_municip = PBString.DefaultValue;
    PBString ls_title_mode = PBString.DefaultValue;
    PBString ls_postcode_param = PBString.DefaultValue;
    PBString ls_locality_code = PBString.DefaultValue;
    PBString ls_type_code = PBString.DefaultValue;
    PBString ls_street_code = PBString.DefaultValue;
    PBString ls_road_code_param = PBString.DefaultValue;
    PBString ls_rdresp_code_param = PBString.DefaultValue;
    PBString ls_group_code_param = PBString.DefaultValue;
    PBBoolean lb_ret = PBBoolean.DefaultValue;
    // This result instance is returned on every path. It is replaced by a clone only when mode "P"
    // or "G" fetches an address; otherwise the fields set below are the only ones filled in.
    c__address_details lnv_address_details = (c__address_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__address_details));
    c__login_result lnv_login_result = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__login_result));
    c__db_connection_result lnv_db_conn = (c__db_connection_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__db_connection_result));
    c__st_rs_code_ret lnv_rs_code_ret = (c__st_rs_code_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__st_rs_code_ret));
    // The login result is cloned and three values are read from it. The validated flag picks the
    // branch, and its status and message become the reply when login fails. That message also
    // stays in ls_errmsg for the final "database" check whenever the counter already exists.
    lnv_login_result = (c__login_result) PBSystemFunctions.PBClone((PBPowerObject) c__f_check_login.f_check_login(user_id, password));
    lb_ret = lnv_login_result.validated;
    ll_answer = lnv_login_result.ws_status;
    ls_errmsg = lnv_login_result.ws_message;
    // On a failed login, only the status and message are copied. No query runs and the PBSQL.Stop
    // at the end is not reached.
    if ((bool) (lb_ret == new PBBoolean(false)))
    {
      lnv_address_details.ws_status = ll_answer;
      lnv_address_details.ws_message = ls_errmsg;
    }
    else
    {
      // The external id is converted to a long once here for the duplicate check. The same string
      // is converted again when it is passed to the mode-specific fetch methods.
      li_ctr = PBSystemFunctions.Long((PBAny) external_id);
      // PBSQL.Select writes its results into this array, not into the locals it was built from, so
      // the values are read back from the array afterwards.
      IPBValue[] lnv_count_values = new IPBValue[2]
      {
        ll_value,
        li_id
      };
      // The counter is spliced between the two text pieces to form the WHERE clause. Count and max
      // come back as two longs through the application's sqlca.
      PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
      {
        "select count (address_ctr),max (address_id)    from sr_new_address    where address_ctr = ",
        " "
      }, new IPBValue[1]
      {
        li_ctr
      }), new DBOutputVarInfo[2]
      {
        new DBOutputVarInfo(false), new DBOutputVarInfo(false)
      }), new IPBValue[1]
      {
        li_ctr
      }, lnv_count_values, new PBDataType[2]
      {
        PBDataType.Long,
        PBDataType.Long
      }, c__traveller.GetCurrentApplication().sqlca);
      ll_value = (PBLong) lnv_count_values[0];
      li_id = (PBLong) lnv_count_values[1];
      // A count of zero means the counter is not yet stored, so the fetch path runs. For example,
      // a count of 2 with max 57 takes the else branch instead, which reports -1 and returns
      // address_id 57.
      lb_ret = ll_value == (PBLong) new PBInt(0);
      if ((bool) lb_ret)
      {
        // A connection status of 0 is treated as success. Any other value is copied onto the
        // result in the else branch below.
        lnv_db_conn = (c__db_connection_result) PBSystemFunctions.PBClone((PBPowerObject) this.ws_connect_prop_sys());
        ll_rowcount_1 = lnv_db_conn.ws_status;
        lb_ret = ll_rowcount_1 == (PBLong) new PBInt(0);
        if ((bool) lb_ret)
        {
          // Only modes "P" and "G" fetch an address. With any other mode, or when the connection
          // status is not 0, lnv_address_details stays the instance created at the top. A failed
          // connection copies its status and message onto that instance. Its
          // address_id then decides whether the enrichment below runs.
          ls_title_mode = istr_property_sys;
          lb_ret = ls_title_mode == new PBString("P");
          if ((bool) lb_ret)
          {
            lnv_address_details = (c__address_details) PBSystemFunctions.PBClone((PBPowerObject) this.ws_get_p_address_dets(PBSystemFunctions.Long((PBAny) external_id)));
          }
          else
          {
            lb_ret = ls_title_mode == new PBString("G");
            if ((bool) lb_ret)
            {
              lnv_address_details = (c__address_details) PBSystemFunctions.PBClone((PBPowerObject) this.ws_get_propgov_address(PBSystemFunctions.Long((PBAny) external_id)));
            }
          }
        }
        else
        {
          // On a failed connection, no address is fetched. Unless address_id is already above 0,
          // the enrichment below is then skipped.
          lnv_address_details.ws_status = lnv_db_conn.ws_status;
          lnv_address_details.ws_message = lnv_db_conn.ws_message;
        }
        // The max address_id from the duplicate check is overwritten here by the fetched result's
        // id. The status and message are captured for the final "database" test.
        li_id = lnv_address_details.address_id;
        ll_answer = lnv_address_details.ws_status;
        ls_errmsg = lnv_address_details.ws_message;
        // An address_id of 0 or less skips all enrichment, and the result goes back exactly as
        // fetched or as set by the connection failure.
        lb_ret = li_id > (PBLong) new PBInt(0);
        if ((bool) lb_ret)
        {
          // These 17 output slots follow the select-list order of the next query and the
          // PBDataType array after it. Only index 11, address_ctr, is a Long; reordering any one
          // of the three lists misaligns the fields.
          IPBValue[] lnv_address_values = new IPBValue[17]
          {
            ls_house_number,
            ls_house_suffix,
            ls_street_name,
            ls_street_des1,
            ls_locality_des,
            ls_postcode,
            ls_melway_ref,
            ls_melway_map,
            ls_gis_x_coord,
            ls_gis_y_coord,
            ls_prop_no,
            li_ctr,
            ls_confidential,
            ls_group_code,
            ls_municip,
            ls_road_code,
            ls_rdresp_code
          };
          // This rereads sr_new_address by address_id, not by counter, so the enrichment works
          // from the stored row of whichever id the fetch returned.
          PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
          {
            "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,   melway_ref,melway_map,gis_x_coord,gis_y_coord,property_no,address_ctr,   conf_ind,group_code,municip_code,road_type_code,road_resp_code     from sr_new_address    where address_id = ",
            " "
          }, new IPBValue[1]
          {
            li_id
          }), new DBOutputVarInfo[17]
          {
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false)
          }), new IPBValue[1]
          {
            li_id
          }, lnv_address_values, new PBDataType[17]
          {
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.Long,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String
          }, c__traveller.GetCurrentApplication().sqlca);
          // Values are taken back from the output array by position, matching the select list
          // above.
          ls_house_number = (PBString) lnv_address_values[0];
          ls_house_suffix = (PBString) lnv_address_values[1];
          ls_street_name = (PBString) lnv_address_values[2];
          ls_street_des1 = (PBString) lnv_address_values[3];
          ls_locality_des = (PBString) lnv_address_values[4];
          ls_postcode = (PBString) lnv_address_values[5];
          ls_melway_ref = (PBString) lnv_address_values[6];
          ls_melway_map = (PBString) lnv_address_values[7];
          ls_gis_x_coord = (PBString) lnv_address_values[8];
          ls_gis_y_coord = (PBString) lnv_address_values[9];
          ls_prop_no = (PBString) lnv_address_values[10];
          li_ctr = (PBLong) lnv_address_values[11];
          ls_confidential = (PBString) lnv_address_values[12];
          ls_group_code = (PBString) lnv_address_values[13];
          ls_municip = (PBString) lnv_address_values[14];
          ls_road_code = (PBString) lnv_address_values[15];
          ls_rdresp_code = (PBString) lnv_address_values[16];
          // The stored row overwrites the fields fetched earlier, with type_name going to
          // street_type. The postcode is held back until the locality lookup can fill in a blank.
          lnv_address_details.address_id = li_id;
          lnv_address_details.house_number = ls_house_number;
          lnv_address_details.house_suffix = ls_house_suffix;
          lnv_address_details.street_name = ls_street_name;
          lnv_address_details.street_type = ls_street_des1;
          lnv_address_details.locality = ls_locality_des;
          lnv_address_details.melway_ref = ls_melway_ref;
          lnv_address_details.melway_map = ls_melway_map;
          lnv_address_details.gis_x_coord = ls_gis_x_coord;
          lnv_address_details.gis_y_coord = ls_gis_y_coord;
          lnv_address_details.address_ctr = li_ctr;
          lnv_address_details.property_no = ls_prop_no;
          // A null or empty confidentiality flag defaults to "N", so callers always receive a
          // non-empty value.
          lb_ret = PBSystemFunctions.IsNull((PBAny) ls_confidential) | ls_confidential == new PBString("");
          if ((bool) lb_ret)
            ls_confidential = new PBString("N");
          lnv_address_details.confidential = ls_confidential;
          // The same lnv_rs_code_ret instance serves all four code lookups; only s_code_no and
          // s_key1 are reset each time. Here code number 12 is keyed by the municipal code, and a
          // null description becomes empty.
          lnv_rs_code_ret.s_code_no = new PBInt(12);
          lnv_rs_code_ret.s_key1 = ls_municip;
          ls_code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lnv_rs_code_ret);
          lb_ret = PBSystemFunctions.IsNull((PBAny) ls_code_desc);
          if ((bool) lb_ret)
            ls_code_desc = new PBString("");
          lnv_address_details.municipality = ls_code_desc;
          IPBValue[] lnv_street_values = new IPBValue[1]
          {
            ls_street_code
          };
          // The street code is matched case-insensitively on the street name, which is spliced
          // inside upper( ... ). It is needed for the street-detail query further down.
          PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
          {
            "select street_code     from sr_unique_street    where upper (street_name)= upper (",
            ")"
          }, new IPBValue[1]
          {
            ls_street_name
          }), new DBOutputVarInfo[1]
          {
            new DBOutputVarInfo(false)
          }), new IPBValue[1]
          {
            ls_street_name
          }, lnv_street_values, new PBDataType[1]
          {
            PBDataType.String
          }, c__traveller.GetCurrentApplication().sqlca);
          ls_street_code = (PBString) lnv_street_values[0];
          IPBValue[] lnv_type_values = new IPBValue[1]
          {
            ls_type_code
          };
          // The type code is matched case-insensitively on the stored type name.
          PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
          {
            "select type_code     from sr_street_type    where upper (type_name)= upper (",
            ")"
          }, new IPBValue[1]
          {
            ls_street_des1
          }), new DBOutputVarInfo[1]
          {
            new DBOutputVarInfo(false)
          }), new IPBValue[1]
          {
            ls_street_des1
          }, lnv_type_values, new PBDataType[1]
          {
            PBDataType.String
          }, c__traveller.GetCurrentApplication().sqlca);
          ls_type_code = (PBString) lnv_type_values[0];
          IPBValue[] lnv_locality_values = new IPBValue[2]
          {
            ls_locality_code,
            ls_postcode_param
          };
          // The locality lookup returns both the locality code and the locality's postcode. The
          // postcode is used only as a fallback below.
          PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
          {
            "select locality_code,postcode     from sr_locality    where upper (locality_name)= upper (",
            ")"
          }, new IPBValue[1]
          {
            ls_locality_des
          }), new DBOutputVarInfo[2]
          {
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false)
          }), new IPBValue[1]
          {
            ls_locality_des
          }, lnv_locality_values, new PBDataType[2]
          {
            PBDataType.String,
            PBDataType.String
          }, c__traveller.GetCurrentApplication().sqlca);
          ls_locality_code = (PBString) lnv_locality_values[0];
          ls_postcode_param = (PBString) lnv_locality_values[1];
          // The stored postcode wins. The locality postcode fills in only when the stored one is
          // null or empty; for example, a stored "" with a locality postcode of "3000" gives
          // "3000".
          lb_ret = PBSystemFunctions.IsNull((PBAny) ls_postcode) | ls_postcode == new PBString("");
          if ((bool) lb_ret)
            ls_postcode = ls_postcode_param;
          lnv_address_details.postcode = ls_postcode;
          // The street-detail query runs only when street, type and locality codes are all
          // non-empty. Otherwise the road type, road responsibility and group strings keep their
          // initial values, and the three lookups below are keyed by those values.
          lb_ret = ls_street_code != new PBString("") & ls_type_code != new PBString("") & ls_locality_code != new PBString("");
          if ((bool) lb_ret)
          {
            // Despite its name, ll_street_code holds the house number as a long here. A value of 0
            // selects the street-detail row whose four range bounds are all zero, rather than one
            // containing a house number.
            ll_street_code = PBSystemFunctions.Long((PBAny) ls_house_number);
            lb_ret = ll_street_code == (PBLong) new PBInt(0);
            if ((bool) lb_ret)
            {
              IPBValue[] lnv_detail_values = new IPBValue[3]
              {
                ls_road_code_param,
                ls_rdresp_code_param,
                ls_group_code_param
              };
              // This zero-range row matches the street, type and locality codes with every odd and
              // even bound equal to 0. It serves addresses whose house number converts to 0.
              PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[4]
              {
                "select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ",
                "    and type_code = ",
                "    and locality_code = ",
                "    and range_odd_low = 0    and range_odd_high = 0    and range_even_low = 0    and range_even_high = 0 "
              }, new IPBValue[3]
              {
                ls_street_code,
                ls_type_code,
                ls_locality_code
              }), new DBOutputVarInfo[3]
              {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)
              }), new IPBValue[3]
              {
                ls_street_code,
                ls_type_code,
                ls_locality_code
              }, lnv_detail_values, new PBDataType[3]
              {
                PBDataType.String,
                PBDataType.String,
                PBDataType.String
              }, c__traveller.GetCurrentApplication().sqlca);
              // The three codes read here feed the group, road type and road responsibility
              // lookups that follow.
              ls_road_code_param = (PBString) lnv_detail_values[0];
              ls_rdresp_code_param = (PBString) lnv_detail_values[1];
              ls_group_code_param = (PBString) lnv_detail_values[2];
            }
            else
            {
              IPBValue[] lnv_detail_values = new IPBValue[3]
              {
                ls_road_code_param,
                ls_rdresp_code_param,
                ls_group_code_param
              };
              // The house number is tested against both the odd range and the even range, whatever
              // its parity. For example, house 15 matches a row with range_odd_low 1 and
              // range_odd_high 99, and also any row whose even range spans 15.
              PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[8]
              {
                "select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ",
                "    and type_code = ",
                "    and locality_code = ",
                "    and ((",
                " >= range_odd_low and ",
                " <= range_odd_high)   or (",
                " >= range_even_low and ",
                " <= range_even_high))"
              }, new IPBValue[7]
              {
                ls_street_code,
                ls_type_code,
                ls_locality_code,
                ll_street_code,
                ll_street_code,
                ll_street_code,
                ll_street_code
              }), new DBOutputVarInfo[3]
              {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)
              }), new IPBValue[7]
              {
                ls_street_code,
                ls_type_code,
                ls_locality_code,
                ll_street_code,
                ll_street_code,
                ll_street_code,
                ll_street_code
              }, lnv_detail_values, new PBDataType[3]
              {
                PBDataType.String,
                PBDataType.String,
                PBDataType.String
              }, c__traveller.GetCurrentApplication().sqlca);
              // The codes are read back by position: road type, road responsibility, then group.
              ls_road_code_param = (PBString) lnv_detail_values[0];
              ls_rdresp_code_param = (PBString) lnv_detail_values[1];
              ls_group_code_param = (PBString) lnv_detail_values[2];
            }
          }
          // The area group description comes from code number 13, keyed by the group code from
          // street detail rather than the group_code read from sr_new_address. A null description
          // becomes empty.
          lnv_rs_code_ret.s_code_no = new PBInt(13);
          lnv_rs_code_ret.s_key1 = ls_group_code_param;
          ls_code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lnv_rs_code_ret);
          lb_ret = PBSystemFunctions.IsNull((PBAny) ls_code_desc);
          if ((bool) lb_ret)
            ls_code_desc = new PBString("");
          lnv_address_details.area_group = ls_code_desc;
          // The road type description comes from code number 14, keyed by the street-detail road
          // type code. A null description becomes empty.
          lnv_rs_code_ret.s_code_no = new PBInt(14);
          lnv_rs_code_ret.s_key1 = ls_road_code_param;
          ls_code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lnv_rs_code_ret);
          lb_ret = PBSystemFunctions.IsNull((PBAny) ls_code_desc);
          if ((bool) lb_ret)
            ls_code_desc = new PBString("");
          lnv_address_details.road_type = ls_code_desc;
          // The road responsibility description comes from code number 15, keyed by the
          // street-detail responsibility code. A null description becomes empty.
          lnv_rs_code_ret.s_code_no = new PBInt(15);
          lnv_rs_code_ret.s_key1 = ls_rdresp_code_param;
          ls_code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lnv_rs_code_ret);
          lb_ret = PBSystemFunctions.IsNull((PBAny) ls_code_desc);
          if ((bool) lb_ret)
            ls_code_desc = new PBString("");
          lnv_address_details.road_responsibility = ls_code_desc;
        }
      }
      else
      {
        // When the counter already exists, no connection or fetch happens. The result carries
        // status -1, a fixed message and the highest existing address_id, so the caller can retry
        // by id.
        lnv_address_details.ws_status = (PBLong) new PBInt(-1);
        lnv_address_details.ws_message = new PBString("Address ctr already exists in Merit, use address id instead");
        lnv_address_details.address_id = li_id;
      }
      // ls_errmsg holds the fetched result's message on the fetch path, or the login message when
      // the counter already exists. Pos returns 0 when "database" does not occur in it, and only
      // then is the sqlca transaction stopped.
      ll_proposal_id = PBSystemFunctions.Pos(ls_errmsg, new PBString("database"));
      lb_ret = ll_proposal_id == (PBLong) new PBInt(0);
      if ((bool) lb_ret)
        PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    // The result is returned on every path. Only ws_status and ws_message are set on failures, so
    // the address fields are meaningful only when address_id is above 0 and no error status is
    // set.
    return lnv_address_details;
  }
}
