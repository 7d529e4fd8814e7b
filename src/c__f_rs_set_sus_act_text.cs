using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

/// <summary>
/// Stores a suspended activity note as numbered 250-character rows in sr_suspend_txt.
/// </summary>
public class c__f_rs_set_sus_act_text : PBFunction_Object {

public static void f_rs_set_sus_act_text(PBLong a_txt_id, PBString a_text) {

    PBLong ll_txt_id;

    PBLong ll_sqlcode;

    PBInt li_tlen;

    PBInt li_partnum;

    PBInt li_i;

    PBInt li_len;

    PBString ls_str;

    PBString ls_next;

    PBString ls_text, ls_part;

    ls_text = a_text;
    ll_txt_id = a_txt_id;

 //  the long text field is needed - delete existing

   c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

   // The old pieces are removed first so that a shorter new note leaves no stale higher part_no
   // rows behind.
   PBSQL.Delete(PBSession.CurrentSession.rtthis,

    new DBStatement(new string[] {"delete from sr_suspend_txt WHERE (txt_id = ",    ")"}, new IPBValue[] {ll_txt_id}),

    new IPBValue[] {ll_txt_id}, c__traveller.GetCurrentApplication().sqlca);

    ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

   PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

    ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

   c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);

    // Get Length of text //

    ls_str = PBSystemFunctions.Trim(ls_text);

    li_tlen = (PBInt)PBSystemFunctions.Len(ls_str);

    // The null test is on the untrimmed text, but the length is of the trimmed text. Blank or
    // all-space text therefore only deletes the old note and stores no rows.
    if (!(bool)(PBSystemFunctions.IsNull(ls_text) | (PBLong) li_tlen < (PBLong) new PBInt(1))) {

    // Seperate the text block into several blocks.  Each record can store     //

    // up to 250 characters of text. //

    li_partnum = new PBInt(0);

    li_i = new PBInt(1);

    ls_next = new PBString("Y");

    while ((bool)(ls_next == new PBString("Y"))) {
  //  Work out if this is the last block of text //

      li_len = li_i + new PBInt(249);

      // Last block when the 250-character window reaches the end. For 600 characters the starts
      // are 1, 251 and 501, the last taking 600 - 501 + 1 = 100. Exactly 250 characters gives one
      // block, since 1 + 249 >= 250.
      if ((bool)((PBLong) li_len >= (PBLong) li_tlen)) {

      li_len = li_tlen - li_i + new PBInt(1);

      ls_next = new PBString("N");

    //  End of the text - tell loop to finish after this record is inserted //

      }

      else {

    //  Normal sized text block - 250 characters //

      li_len = new PBInt(250);

      }

    ls_part = PBSystemFunctions.Mid(ls_str, li_i, li_len);

    //  part_no is used to work out the correct text order when the text is retreived //

    li_partnum = li_partnum + new PBInt(1);

    // Advance to the first character after this block. Mid is 1-based.
    li_i = li_i + li_len;

    // Insert the text in a new record //

c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

// Each piece is committed on its own. A failure part way through leaves the earlier pieces stored.
PBSQL.Insert(PBSession.CurrentSession.rtthis,

        new DBStatement(new string[] {"insert INTO sr_suspend_txt    (txt_id,   part_no,   part_text)   VALUES (",      ",   ",    ",   ",    ")"}, new IPBValue[] {ll_txt_id,  li_partnum,  ls_part}),

         new IPBValue[] {ll_txt_id,

        li_partnum,

        ls_part},

        c__traveller.GetCurrentApplication().sqlca);

ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode; 

        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);

}

    }

}

public c__f_rs_set_sus_act_text() {
}
}
