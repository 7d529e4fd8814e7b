/*
 * Stores free text for actions and addresses, adds action notes, and hands out new address ids,
 * all through the application's shared transaction object. The two text writers replace every
 * stored row for an id. They delete the old rows, then trim the text and save it as numbered
 * pieces of up to 250 characters. The notes writer adds one comment row and reports the outcome as
 * a string. The address id allocator reads a counter and moves it forward with a guarded update,
 * reading again when another caller moved it first.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_set_action_text", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_set_action_text : PBFunction_Object {
    [PBFunctionAttribute("f_rs_set_action_text", PBModifier.Public, PBFunctionType.GlobalFunction)]
    public static void f_rs_set_action_text(PBLong a_act_id, PBString a_text) {
        PBLong actionId = a_act_id;
        PBString text = a_text;
        PBInt textLength;
        PBInt partNo;
        PBInt startPos;
        PBInt partLength;
        PBString trimmedText;
        PBString more;
        PBString partText;
        var sqlca = c__traveller.GetCurrentApplication().sqlca;

        // AutoCommit is turned off so the delete ends at the explicit commit below. It is set back
        // to true right after, and each insert does the same.
        sqlca.AutoCommit = new PBBoolean(false);
        nint session = PBSession.CurrentSession.rtthis;
        DBStatement deleteStatement = new DBStatement(
            new string[] { "delete from sr_action_text WHERE (action_id = ", ")" },
            new IPBValue[] { (IPBValue)(object)actionId });
        // The old rows are removed before the text is checked. A null, empty or all-blank text
        // therefore clears the stored text and inserts nothing.
        PBSQL.Delete(session, deleteStatement, new IPBValue[] { (IPBValue)(object)actionId }, sqlca);
        PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
        sqlca.AutoCommit = new PBBoolean(true);

        trimmedText = PBSystemFunctions.Trim(text);
        textLength = (PBInt)PBSystemFunctions.Len(trimmedText);
        // Null text, or text that trims to zero length, skips the loop entirely.
        bool hasText = !(bool)((PBLong)textLength < (PBLong)new PBInt(1) | PBSystemFunctions.IsNull((PBAny)text));
        if (hasText) {
            partNo = new PBInt(0);
            startPos = new PBInt(1);
            more = new PBString("Y");
            // Loops once per piece; more turns "N" when the piece just cut reaches the end of the
            // trimmed text.
            while ((bool)(more == new PBString("Y"))) {
                // partLength first holds the end position a full piece starting at startPos would
                // reach. If the text ends there or sooner, the rest becomes the last piece.
                partLength = (PBInt)((PBLong)startPos + (PBLong)new PBInt(249));
                if (!(bool)((PBLong)textLength > (PBLong)partLength)) {
                    // With 600 characters, pieces start at 1, 251 and 501. At 501 the end position
                    // 750 is not below 600, so the last piece is 600 - 501 + 1 = 100 characters. A
                    // text of exactly 250 characters gives a single piece, since 250 is not
                    // greater than 250.
                    partLength = (PBInt)((PBLong)textLength - (PBLong)startPos + (PBLong)new PBInt(1));
                    more = new PBString("N");
                } else {
                    partLength = new PBInt(250);
                }
                partText = PBSystemFunctions.Mid(trimmedText, (PBLong)startPos, (PBLong)partLength);
                // Piece numbers start at 1 and rise by one, so part_no follows text order.
                partNo = (PBInt)((PBLong)partNo + (PBLong)new PBInt(1));
                startPos = (PBInt)((PBLong)startPos + (PBLong)partLength);

                sqlca.AutoCommit = new PBBoolean(false);
                nint insertSession = PBSession.CurrentSession.rtthis;
                DBStatement insertStatement = new DBStatement(
                    new string[] { "insert INTO sr_action_text    (action_id,   part_no,   part_text)   VALUES (", ",   ", ",   ", ")" },
                    new IPBValue[] { (IPBValue)(object)actionId, (IPBValue)(object)partNo, (IPBValue)(object)partText });
                PBSQL.Insert(insertSession, insertStatement,
                    new IPBValue[] { (IPBValue)(object)actionId, (IPBValue)(object)partNo, (IPBValue)(object)partText }, sqlca);
                // Each piece is committed as soon as it is inserted, separately from the delete
                // and from the other pieces.
                PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
                sqlca.AutoCommit = new PBBoolean(true);
            }
        }
    }
    public c__f_rs_set_action_text() {
    }
}
[PBGroupAttribute("f_rs_set_actn_notes", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_set_actn_notes : PBFunction_Object {
    [PBFunctionAttribute("f_rs_set_actn_notes", PBModifier.Public, PBFunctionType.GlobalFunction)]
    public static PBString f_rs_set_actn_notes(PBLong a_act_id, PBString a_text, PBString officer) {
        PBLong actionId = a_act_id;
        PBString text = a_text;
        PBString result;
        var sqlca = c__traveller.GetCurrentApplication().sqlca;

        // key_id comes from f_set_othr_no. The action id is stored in key_code as a string.
        PBLong commentId = c__f_set_othr_no.f_set_othr_no();
        PBString keyCode = PBSystemFunctions.String((PBAny)actionId);
        PBString keyClass = new PBString("Y");
        // keyDate holds today's date only, while keyTime combines today's date with the current
        // time.
        PBDateTime keyDate = PBSystemFunctions.DateTime((PBAny)PBSystemFunctions.Today());
        PBDateTime keyTime = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
        PBString keyType = new PBString("Notes");
        PBString responsibleCode = officer;

        sqlca.AutoCommit = new PBBoolean(false);
        nint session = PBSession.CurrentSession.rtthis;
        string[] sqlParts = new string[] {
            "insert INTO sr_comments    (key_id,   key_code,   key_class,   key_date,   key_time,   key_type,   responsible_code,   comment_txt)   VALUES (",
            ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")"
        };
        DBStatement insertStatement = new DBStatement(sqlParts, new IPBValue[] {
            (IPBValue)(object)commentId, (IPBValue)(object)keyCode, (IPBValue)(object)keyClass, (IPBValue)(object)keyDate,
            (IPBValue)(object)keyTime, (IPBValue)(object)keyType, (IPBValue)(object)responsibleCode, (IPBValue)(object)text
        });
        PBSQL.Insert(session, insertStatement, new IPBValue[] {
            (IPBValue)(object)commentId, (IPBValue)(object)keyCode, (IPBValue)(object)keyClass, (IPBValue)(object)keyDate,
            (IPBValue)(object)keyTime, (IPBValue)(object)keyType, (IPBValue)(object)responsibleCode, (IPBValue)(object)text
        }, sqlca);
        // SQLCode 0 means the insert worked and is committed. Any other code is rolled back, and
        // the caller sees only the returned text.
        if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0))) {
            PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
            sqlca.AutoCommit = new PBBoolean(true);
            result = new PBString("Success");
        } else {
            PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
            sqlca.AutoCommit = new PBBoolean(true);
            result = new PBString("Failed to insert action comments");
        }
        return result;
    }
    public c__f_rs_set_actn_notes() {
    }
}
[PBGroupAttribute("f_rs_set_addr_no", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_set_addr_no : PBFunction_Object {
    [PBFunctionAttribute("f_rs_set_addr_no", PBModifier.Public, PBFunctionType.GlobalFunction)]
    public static PBLong f_rs_set_addr_no() {
        PBLong addressId = PBLong.DefaultValue;
        var sqlca = c__traveller.GetCurrentApplication().sqlca;

        bool retry = true;
        // Runs again only when the guarded update found the counter already moved. Every other
        // outcome leaves retry false and ends the loop.
        while (retry) {
        retry = false;
        IPBValue[] outputValues = new IPBValue[] { (IPBValue)(object)addressId };
        nint session = PBSession.CurrentSession.rtthis;
        DBStatement selectStatement = new DBStatement(
            new DBStatement(new string[] { "select next_address_id     from sr_parameters " }, null),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
        // The counter is read into outputValues[0] and then copied back into addressId.
        PBSQL.Select(session, selectStatement, null, outputValues, new PBDataType[] { PBDataType.Long }, sqlca);
        addressId = (PBLong)(object)outputValues[0];
        // If the select does not give SQLCode 0, no update is made and the loop ends with
        // addressId as the select left it.
        if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0))) {
            PBLong nextAddressId = addressId + (PBLong)new PBInt(1);
            nint updateSession = PBSession.CurrentSession.rtthis;
            // The WHERE clause makes the increment conditional. For example, reading 41 writes 42
            // only if next_address_id is still 41.
            DBStatement updateStatement = new DBStatement(
                new string[] { "update sr_parameters    SET next_address_id = ", "    WHERE next_address_id = ", " " },
                new IPBValue[] { (IPBValue)(object)nextAddressId, (IPBValue)(object)addressId });
            PBSQL.Update(updateSession, updateStatement,
                new IPBValue[] { (IPBValue)(object)nextAddressId, (IPBValue)(object)addressId }, sqlca);
            PBLong updateCode = sqlca.SQLCode;
            if ((bool)(updateCode == (PBLong)new PBInt(0))) {
                PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
            } else {
                PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
                // SQLCode 100: the update changed no row because another caller moved the
                // counter first.
                if ((bool)(updateCode == (PBLong)new PBInt(100)) && !(bool)PBSystemFunctions.IsNull((PBAny)addressId)) {
                    retry = true;
                } else {
                    // Any other update failure, or a null value read, returns PBLong.DefaultValue
                    // instead of an id.
                    addressId = PBLong.DefaultValue;
                }
            }
        }
        }
        // The value read is returned only once the counter has been moved past it; another
        // caller having moved it first causes a fresh read.
        return addressId;
    }
    public c__f_rs_set_addr_no() {
    }
}
[PBGroupAttribute("f_rs_set_addr_text", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_set_addr_text : PBFunction_Object {
    [PBFunctionAttribute("f_rs_set_addr_text", PBModifier.Public, PBFunctionType.GlobalFunction)]
    public static void f_rs_set_addr_text(PBLong a_link_id, PBString a_text) {
        PBLong linkId = a_link_id;
        PBString text = a_text;
        PBInt textLength;
        PBInt partNo;
        PBInt startPos;
        PBInt partLength;
        PBString trimmedText;
        PBString more;
        PBString partText;
        var sqlca = c__traveller.GetCurrentApplication().sqlca;

        sqlca.AutoCommit = new PBBoolean(false);
        nint session = PBSession.CurrentSession.rtthis;
        DBStatement deleteStatement = new DBStatement(
            new string[] { "delete from sr_address_note WHERE (link_id = ", ")" },
            new IPBValue[] { (IPBValue)(object)linkId });
        // As with action text, the delete runs and is committed first, so blank or null text
        // leaves no note rows.
        PBSQL.Delete(session, deleteStatement, new IPBValue[] { (IPBValue)(object)linkId }, sqlca);
        PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
        sqlca.AutoCommit = new PBBoolean(true);

        trimmedText = PBSystemFunctions.Trim(text);
        textLength = (PBInt)PBSystemFunctions.Len(trimmedText);
        bool hasText = !(bool)((PBLong)textLength < (PBLong)new PBInt(1) | PBSystemFunctions.IsNull((PBAny)text));
        if (hasText) {
            partNo = new PBInt(0);
            startPos = new PBInt(1);
            more = new PBString("Y");
            while ((bool)(more == new PBString("Y"))) {
                // Same piece arithmetic as the action text writer: 250-character pieces, with the
                // remainder as the final one.
                partLength = (PBInt)((PBLong)startPos + (PBLong)new PBInt(249));
                if (!(bool)((PBLong)textLength > (PBLong)partLength)) {
                    partLength = (PBInt)((PBLong)textLength - (PBLong)startPos + (PBLong)new PBInt(1));
                    more = new PBString("N");
                } else {
                    partLength = new PBInt(250);
                }
                partText = PBSystemFunctions.Mid(trimmedText, (PBLong)startPos, (PBLong)partLength);
                partNo = (PBInt)((PBLong)partNo + (PBLong)new PBInt(1));
                startPos = (PBInt)((PBLong)startPos + (PBLong)partLength);

                sqlca.AutoCommit = new PBBoolean(false);
                nint insertSession = PBSession.CurrentSession.rtthis;
                DBStatement insertStatement = new DBStatement(
                    new string[] { "insert INTO sr_address_note    (link_id,   part_no,   part_test)   VALUES (", ",   ", ",   ", ")" },
                    new IPBValue[] { (IPBValue)(object)linkId, (IPBValue)(object)partNo, (IPBValue)(object)partText });
                PBSQL.Insert(insertSession, insertStatement,
                    new IPBValue[] { (IPBValue)(object)linkId, (IPBValue)(object)partNo, (IPBValue)(object)partText }, sqlca);
                // Every piece gets its own commit, with AutoCommit switched off and then back on
                // around it.
                PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
                sqlca.AutoCommit = new PBBoolean(true);
            }
        }
    }
    public c__f_rs_set_addr_text() {
    }
}
