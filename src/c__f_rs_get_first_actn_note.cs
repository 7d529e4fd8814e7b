/*
 * Returns one comment text for an action id from sr_comments, limited to key classes A and Y and
 * key types Notes and General. An INI setting read under APPLICATION/ShowLastActionComment, with N
 * as its default, picks the branch: Y opens a cursor ordered by key_time descending, and anything
 * else opens one ordered ascending. Each branch opens its cursor on the application's sqlca,
 * fetches a single row into ls_comment and closes the cursor before the text is returned.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
[PBGroupAttribute("f_rs_get_first_actn_note", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_get_first_actn_note : PBFunction_Object
{
   [PBFunctionAttribute("f_rs_get_first_actn_note", PBModifier.Public, 
      PBFunctionType.Function)]
   public static PBString f_rs_get_first_actn_note (
      PBLong a_act_id)
   {
      c__traveller local = c__traveller.GetCurrentApplication();

      // Starts at 0, which is what lets each fetch loop below run its body once; it then takes
      // SQLCode from the fetch.
      PBLong ll_rtn__ = PBLong.DefaultValue;
      PBString ls_comment = PBString.DefaultValue;
      PBString ls_key_code = PBString.DefaultValue;
      PBString ls_empty = PBString.DefaultValue;
      DBCursor dbc_cur_all_notes;
      DBCursor dbc_cur_first_note;

      ls_empty = (PBString)("");
      // The numeric id is turned into text because key_code is bound as a string; for example 1042
      // becomes "1042", placed where the two SQL fragments meet.
      ls_key_code = PBSystemFunctions.String((PBAny)a_act_id);
      // Only an exact "Y" selects the newest note; "N", a missing entry (which gets the N default)
      // or any other value falls to the oldest-note branch.
      PBString ls_flag = c__f_rs_get_ini_value.f_rs_get_ini_value((PBString)("APPLICATION"), (PBString)("ShowLastActionComment"), (PBString)("N"));

      if (ls_flag == "Y")
      {
         // The SQL is split at the bind point: the single value in the IPBValue array goes after
         // "key_code =" and before the rest of the where clause.
         dbc_cur_first_note = new DBCursor(
            "__DBVARPrefix_c2",
            new string[] {
               "   select comment_txt "+
               "   from sr_comments "+
               "   where key_code = ",
               "    and key_class in ('A','Y')"+
               "   and key_type in ('Notes','General')"+
               "   order by key_time desc "
            },
            new IPBValue[] {
               ls_key_code
            },
            local.sqlca);
         if (dbc_cur_first_note == null)
            dbc_cur_first_note = new DBCursor(
               "__DBVARPrefix_c2",
               new string[] {
                  "   select comment_txt "+
                  "   from sr_comments "+
                  "   where key_code = ",
                  "    and key_class in ('A','Y')"+
                  "   and key_type in ('Notes','General')"+
                  "   order by key_time desc "
               },
               new IPBValue[] {
                  ls_key_code
               },
               local.sqlca);
         // The cursor is opened before the fetch and closed after the single fetch, so each call
         // leaves no cursor open on sqlca.
         PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_cur_first_note);
         // Fetches the first row only and then leaves the loop, so ls_comment holds the newest
         // note. With no matching rows, the function returns ls_comment still at its default.
         while(ll_rtn__ == new PBInt(0))
         {
            // Fetch writes into this array by reference, so the fetched text is read back from
            // element 0 rather than from ls_comment itself.
            IPBValue[] __refargs__ = new IPBValue[] {
               ls_comment
            };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_cur_first_note, new DBStatement(
               new DBOutputVarInfo[] {
                  new DBOutputVarInfo(false)
               }, DBFetchDirection.Next), new PBDataType[] {
               PBDataType.String
            }, __refargs__);
            ls_comment = (PBString)__refargs__[0];
            ll_rtn__ = local.sqlca.SQLCode;
            break;
         }
         PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_cur_first_note);
      }
      else
      {
         // Same query as the other branch, apart from ascending key_time and a different cursor
         // name.
         dbc_cur_all_notes = new DBCursor(
            "__DBVARPrefix_c1",
            new string[] {
               "   select comment_txt "+
               "   from sr_comments "+
               "   where key_code = ",
               "    and key_class in ('A','Y')"+
               "   and key_type in ('Notes','General')"+
               "   order by key_time asc "
            },
            new IPBValue[] {
               ls_key_code
            },
            local.sqlca);
         if (dbc_cur_all_notes == null)
            dbc_cur_all_notes = new DBCursor(
               "__DBVARPrefix_c1",
               new string[] {
                  "   select comment_txt "+
                  "   from sr_comments "+
                  "   where key_code = ",
                  "    and key_class in ('A','Y')"+
                  "   and key_type in ('Notes','General')"+
                  "   order by key_time asc "
               },
               new IPBValue[] {
                  ls_key_code
               },
               local.sqlca);
         PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_cur_all_notes);
         // Same loop rule as above, so ls_comment holds the oldest note.
         while(ll_rtn__ == new PBInt(0))
         {
            IPBValue[] __refargs__1 = new IPBValue[] {
               ls_comment
            };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_cur_all_notes, new DBStatement(
               new DBOutputVarInfo[] {
                  new DBOutputVarInfo(false)
               }, DBFetchDirection.Next), new PBDataType[] {
               PBDataType.String
            }, __refargs__1);
            ls_comment = (PBString)__refargs__1[0];
            ll_rtn__ = local.sqlca.SQLCode;
            break;
         }
         PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_cur_all_notes);
      }
      return ls_comment;
   }

   public c__f_rs_get_first_actn_note ()
   {
   }
}
