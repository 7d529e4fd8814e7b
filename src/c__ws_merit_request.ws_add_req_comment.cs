/*
 * Adds a comment to a request as a web-service call, after checking the caller's user id and
 * password, and returns a status message. On a valid login it looks up the caller's responsible
 * code and stores the comment under the request id. It then reads the request's responsible
 * officer. If the insert reports a positive count, it can send mail and write a notify entry to
 * that officer. It can also do the same for each officer on a not-finalised assignment of the
 * request, collected first through a cursor. The shared smail, snotify and sgencode structures are
 * refilled before each send, so every field a call needs must be set again just before it.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
public partial class c__ws_merit_request : PBNonVisualObject {
    [PBFunction("ws_add_req_comment", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString ws_add_req_comment(PBString user_id, PBString password, PBLong request_id, PBString comment_text, PBString email_resp_officer, PBString email_current_act_officers) {
        { // Section 1
            // Most locals start at their PowerBuilder defaults, so i begins at 0 and the append
            // loop below increments it before its first use as an array position.
            PBLong ws_status = PBLong.DefaultValue;
            PBLong ret = PBLong.DefaultValue;
            PBLong count = PBLong.DefaultValue;
            PBLong i = PBLong.DefaultValue;
            PBLong x = PBLong.DefaultValue;
            // arr_act_ids and arr_off_ids are parallel arrays: slot n of each holds the action id
            // and officer code from the same fetched assignment row.
            PBUnboundedLongArray arr_act_ids = new PBUnboundedLongArray();
            PBString ws_message = PBString.DefaultValue;
            PBString resp_officer_id = PBString.DefaultValue;
            PBString ret_comment = PBString.DefaultValue;
            PBString comment_type_desc = PBString.DefaultValue;
            PBString owner_code = PBString.DefaultValue;
            PBString a_officer_code = PBString.DefaultValue;
            PBString arr_act_officer_ids = PBString.DefaultValue;
            PBUnboundedStringArray arr_off_ids = new PBUnboundedStringArray();
            PBString notify_desc = PBString.DefaultValue;
            PBBoolean bContinue = PBBoolean.DefaultValue;
            // Each structure is created through the current session rather than with new, so it
            // comes back as a PowerBuilder instance that the mail, notify and code helpers below
            // can take.
            c__login_result luser = (c__login_result) ((IPBSession) PBSession.GetCurrentSession())
				.CreateInstance(typeof(c__login_result));
            c__st_rs_req_mail smail = (c__st_rs_req_mail) ((IPBSession) PBSession.GetCurrentSession())
				.CreateInstance(typeof(c__st_rs_req_mail));
            c__st_rs_notify_ret snotify = (c__st_rs_notify_ret) ((IPBSession) PBSession.GetCurrentSession())
				.CreateInstance(typeof(c__st_rs_notify_ret));
            c__st_rs_code_ret sgencode = (c__st_rs_code_ret) ((IPBSession) PBSession.GetCurrentSession())
				.CreateInstance(typeof(c__st_rs_code_ret));
            DBCursor cur_assigned = null;
            // The login result is cloned, and only its validated flag, status and message are
            // copied out, so later code depends on nothing else from the check.
            luser = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
            bContinue = luser.validated;
            ws_status = luser.ws_status;
            ws_message = luser.ws_message;
            // On a failed login the login message is returned as-is and no database work is done,
            // including the Stop near the end.
            if ((bool) (bContinue == new PBBoolean(false))) {
                ret_comment = ws_message;
            }
            else {
                    {
                        { // Section 3
                            {
                                { // Section 4
                                    // The caller's responsible code is read with a
                                    // case-insensitive match on user id. It becomes the comment
                                    // author, the sender of every mail and notify entry, and the
                                    // key for the comment-type lookup.
                                    IPBValue[] outputs = new IPBValue[]{
					resp_officer_id};
                                    DBStatement stmt = null;
                                    DBStatement selectStmt = null;
                                    stmt = new DBStatement(new string[]{
						"select responsible_code     from sr_responsible    where upper (user_id)= upper (", 
						")"}, new IPBValue[]{
						user_id});
                                    selectStmt = new DBStatement(stmt, new DBOutputVarInfo[]{
						new DBOutputVarInfo(false)});
                                    IPBValue[] inputs = new IPBValue[]{
					user_id};
                                    /* "select responsible_code     from sr_responsible    where upper (user_id)= upper (:user_id)" */
                                    PBSQL.Select(
					PBSession.CurrentSession
					.rtthis, selectStmt, inputs, outputs, new PBDataType[]{
					PBDataType.String}, c__traveller.GetCurrentApplication()
                                        .sqlca);
                                    // The fetched value is read back from the outputs array,
                                    // because the select writes into that array and not into the
                                    // local variable.
                                    resp_officer_id = (PBString) outputs[0];
                                }
                                { // Section 5
                                    // The comment is stored with the request id turned into text
                                    // as its owner code, with type "R" and category "General". Its
                                    // return value is the only test of success used below.
                                    count = new PBInt(0);
                                    owner_code = PBSystemFunctions.String((PBAny) request_id);
                                    count = c__f_rs_set_comment.f_rs_set_comment(owner_code, new PBString(
					"R"), new PBString(
					"General"), comment_text, resp_officer_id);
                                }
                                { // Section 6
                                    IPBValue[] outputs = new IPBValue[]{
					a_officer_code};
                                    DBStatement stmt = null;
                                    DBStatement selectStmt = null;
                                    // The request's own responsible officer is looked up next. It
                                    // is the recipient when email_resp_officer is "Y", and
                                    // a_officer_code is reused later as a fetch buffer.
                                    stmt = new DBStatement(new string[]{
						"select responsible_code     from sr_requests    where request_id = ", 
						" "}, new IPBValue[]{
						request_id});
                                    selectStmt = new DBStatement(stmt, new DBOutputVarInfo[]{
						new DBOutputVarInfo(false)});
                                    IPBValue[] inputs = new IPBValue[]{
					request_id};
                                    /* "select responsible_code     from sr_requests    where request_id = :request_id " */
                                    PBSQL.Select(
					PBSession.CurrentSession
					.rtthis, selectStmt, inputs, outputs, new PBDataType[]{
					PBDataType.String}, c__traveller.GetCurrentApplication()
                                        .sqlca);
                                    a_officer_code = (PBString) outputs[0];
                                }
                                {
                                    // Only a positive count from the insert counts as success.
                                    // Zero or a negative value skips both notification paths and
                                    // returns the failure text instead.
                                    if (((bool) ((count
						> new PBInt(0))))) {
                                        {
                                            // For example, with request_id 1234 the reply reads
                                            // "Success - Request comment successfully added to
                                            // Request 1234".
                                            ret_comment = new PBString(
						"Success - Request comment successfully added to Request ")
                                                .StringConcatenate(PBSystemFunctions.String((PBAny) request_id
						));
                                            // The flag must be exactly the uppercase string "Y".
                                            // Any other value, including "y" or an empty string,
                                            // skips mail to the responsible officer.
                                            if (((bool) ((
							email_resp_officer == new PBString(
							"Y"))))) {
                                                {
                                                    // The mail for the responsible officer has no
                                                    // s_act_id set here, so it carries whatever that
                                                    // field already holds in the freshly created
                                                    // structure.
                                                    smail.s_officer_id
							= a_officer_code;
                                                    smail.s_req_id
							= request_id;
                                                    // The body builder gets action 0 to mark a
                                                    // request-level mail. The same "Comment added to
                                                    // this Request <id>" text is also used as the mail
                                                    // reason.
                                                    smail.s_message
							= c__f_rs_build_email_body
						.f_rs_build_email_body(request_id, new PBInt(0),
											 new PBString(
							"Comment added to this Request ")
							.StringConcatenate(PBSystemFunctions.String((
							PBAny) request_id)), comment_text, new PBString(
							"Y"));
                                                    smail.s_reason
							= new PBString(
							"Comment added to this Request ")
							.StringConcatenate(PBSystemFunctions.String((PBAny
							) request_id));
                                                    smail.s_sender_code
							= resp_officer_id;
                                                    smail.s_officer_type
							= new PBString(
							"R");
                                                    c__f_rs_send_mail
						.f_rs_send_mail(smail);
                                                    /* Record Notify Entry (Comment Type 6) */
                                                    snotify.s_request_id = request_id;
                                                    // Action id 0 ties this notify entry to the request
                                                    // as a whole, in contrast to the per-action entries
                                                    // written in the loop below.
                                                    snotify.s_action_id = new PBInt(0);
                                                    snotify.s_officer_code
						= a_officer_code;
                                                    snotify.s_officer_type
						= new PBString(
						"R");
                                                    snotify.s_log_type = new PBString(
						"H");
                                                    snotify.s_class = new PBString(
						"R");
                                                    // Code number 6, keyed by the author's responsible
                                                    // code, is looked up to get the description placed
                                                    // in the notify text. The code's own note calls this
                                                    // comment type 6.
                                                    sgencode.s_code_no = new PBInt(
						6);
                                                    sgencode.s_key1 = resp_officer_id;
                                                    comment_type_desc
						= c__f_rs_get_code_desc
					.f_rs_get_code_desc(sgencode);
                                                    // The notify text joins "Request Comment made by ",
                                                    // the looked-up description, a CR-LF followed by a
                                                    // space, and the comment text.
                                                    notify_desc = new PBString(
						"Request Comment made by ")
                                                        .StringConcatenate(comment_type_desc
					).StringConcatenate(new PBString(
						"\r\n ")).StringConcatenate(comment_text);
                                                    /* [01.47] - Add the details */
                                                    snotify.s_comments = notify_desc;
                                                    snotify.s_auto_ind = new PBString(
						"N");
                                                    snotify.s_sender_code
						= resp_officer_id;
                                                    // snotify is passed by reference, so the helper can
                                                    // change the structure that the action loop later
                                                    // reuses.
                                                    c__f_rs_write_notify_entry
					.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref snotify);
                                                }
                                            }
                                        }
                                        // This check sits inside the success branch, so action
                                        // officers get notices only when the insert succeeded. It
                                        // does not depend on email_resp_officer.
                                        if (((bool) ((
						email_current_act_officers == new PBString(
						"Y"))))) {
                                            {
                                                {
                                                    // The cursor selects the responsible code and action
                                                    // id of every assignment of this request whose
                                                    // finalised_ind is 'N'. The request id is bound as
                                                    // its single input.
                                                    string cursorPrefix = 
						"__DBVARPrefix_c1";
                                                    IPBValue[] cursorInputs = 
						new IPBValue[]{
						request_id};
                                                    /* "select responsible_code,action_id    from sr_assigned_to    where request_id = :request_id    and finalised_ind = 'N' " */
                                                    cur_assigned = new DBCursor(
						cursorPrefix, new string[]{
						"select responsible_code,action_id    from sr_assigned_to    where request_id = ", 
						"    and finalised_ind = 'N' "}, cursorInputs, c__traveller.GetCurrentApplication()
					.sqlca);
                                                }
                                                if (((cur_assigned
						== null))) {
                                                    string cursorPrefix = 
						"__DBVARPrefix_c1";
                                                    IPBValue[] cursorInputs = 
						new IPBValue[]{
						request_id};
                                                    /* "select responsible_code,action_id    from sr_assigned_to    where request_id = :request_id    and finalised_ind = 'N' " */
                                                    cur_assigned = new DBCursor(
						cursorPrefix, new string[]{
						"select responsible_code,action_id    from sr_assigned_to    where request_id = ", 
						"    and finalised_ind = 'N' "}, cursorInputs, c__traveller.GetCurrentApplication()
					.sqlca);
                                                }
                                                /* "cur_assigned"  (step 9) */
                                                PBSQL.Open(
						PBSession.CurrentSession
						.rtthis, cur_assigned);
                                                // Each pass fetches one row and then tests SQLCode.
                                                // Only a fetch that returns 0 appends, so the final
                                                // fetch that ends the rows adds nothing.
                                                do {
                                                    { // Section 10
                                                        // a_officer_code and x are reused as fetch buffers.
                                                        // After the loop they hold the last fetched values,
                                                        // which the send loop does not rely on.
                                                        IPBValue[] fetchOutputs = 
							new IPBValue[]{
							a_officer_code, 
							x};
                                                        /* "cur_assigned"  (ID 9) [fetch] */
                                                        PBSQL.Fetch(
							PBSession.CurrentSession
							.rtthis, cur_assigned, new DBStatement(
							new DBOutputVarInfo[]{
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{
							PBDataType.String, 
							PBDataType.Long}, fetchOutputs);
                                                        a_officer_code
							= (PBString) fetchOutputs[0];
                                                        x
							= (PBLong) fetchOutputs[1];
                                                    }
                                                    {
                                                        // For example, with two open assignments the first
                                                        // fetch sets i to 1 and the second sets i to 2. The
                                                        // third fetch returns a non-zero code and leaves
                                                        // both arrays at two entries.
                                                        if (((bool) ((c__traveller.GetCurrentApplication()
						.sqlca.SQLCode == new PBInt(0))))) {
                                                            {
                                                                // Extend grows each array to i entries before the
                                                                // store at position i, which keeps the two arrays
                                                                // the same length and aligned.
                                                                i
							++;
                                                                ((PBArray) arr_act_ids)[arr_act_ids
						.Extend((int) (i))] = x;
                                                                ((PBArray) arr_off_ids)[arr_off_ids
						.Extend((int) (i))]
							= a_officer_code;
                                                            }
                                                        }
                                                    }
                                                }
                                                 // The double negation means the loop repeats while
                                                 // SQLCode is 0. Any non-zero code, whether the end
                                                 // of rows or an error, stops it.
                                                 while ((bool) !(bool) (c__traveller.GetCurrentApplication()
					.sqlca
					.SQLCode != new PBInt(0)));
                                                /* "cur_assigned"  (step 10) */
                                                PBSQL.Close(PBSession.CurrentSession
					.rtthis, cur_assigned);
                                            }
                                            // With no open assignments the upper bound stays 0,
                                            // and no action mail or notify entry is sent.
                                            if (((bool) ((
							PBSystemFunctions.UpperBound((PBAny) arr_act_ids
						) > new PBInt(0))))) {
                                                {
                                                    {
                                                        // i is reset to 1 because the fetch loop left it at
                                                        // the count of collected rows. PowerBuilder arrays
                                                        // here start at position 1.
                                                        i = new PBInt(1);
                                                        while ((bool) (i
						<= PBSystemFunctions.UpperBound((PBAny) arr_act_ids))) {
                                                            {
                                                                // Slot i of both arrays comes from the same fetched
                                                                // row, so the action id and officer code always
                                                                // belong together.
                                                                x = (PBLong) ((PBArray) arr_act_ids
						)[i];
                                                                arr_act_officer_ids
						= (PBString) ((PBArray) arr_off_ids)[i];
                                                                /* Send the Notifications for Actions */
                                                                smail.s_officer_id
						= arr_act_officer_ids;
                                                                smail.s_req_id
						= request_id;
                                                                smail.s_act_id
						= x;
                                                                // Unlike the request-level mail, this body gets the
                                                                // real action id and a message without the request
                                                                // number appended.
                                                                smail.s_message
						= c__f_rs_build_email_body
					.f_rs_build_email_body(request_id, x, new PBString(
						"Comment added to this Request"), comment_text, new PBString(
						"Y"));
                                                                // The reason text here is fixed and omits the
                                                                // request id that the responsible-officer mail
                                                                // includes.
                                                                smail.s_reason
						= new PBString(
						"Comment Added to Request ");
                                                                smail.s_sender_code
						= resp_officer_id;
                                                                // Officer type "A" and the action id set above route
                                                                // this mail to an action officer, not the request's
                                                                // responsible officer.
                                                                smail.s_officer_type
						= new PBString(
						"A");
                                                                c__f_rs_send_mail
						.f_rs_send_mail(smail);
                                                                snotify.s_request_id
						= request_id;
                                                                // Each entry is tied to the action through x, with
                                                                // officer type and class "A" in place of the "R"
                                                                // used for the request-level entry.
                                                                snotify.s_action_id
						= x;
                                                                snotify.s_officer_code
						= arr_act_officer_ids;
                                                                snotify.s_officer_type
						= new PBString(
						"A");
                                                                snotify.s_log_type
						= new PBString(
						"H");
                                                                snotify.s_class
						= new PBString(
						"A");
                                                                // The same code-6 lookup is repeated for every
                                                                // action, although its key, resp_officer_id, does
                                                                // not change inside the loop.
                                                                sgencode.s_code_no
						= new PBInt(
						6);
                                                                sgencode.s_key1
						= resp_officer_id;
                                                                comment_type_desc
						= c__f_rs_get_code_desc
					.f_rs_get_code_desc(sgencode);
                                                                // The separator here is a plain CR-LF with no
                                                                // trailing space, so this text differs by one
                                                                // character from the request-level notify text.
                                                                notify_desc
						= new PBString(
						"Request Comment made by ")
                                                                    .StringConcatenate(comment_type_desc
					).StringConcatenate(new PBString(
						"\r\n")).StringConcatenate(comment_text);
                                                                /* [01.47] - Add the details */
                                                                snotify.s_comments
						= notify_desc;
                                                                snotify.s_auto_ind
						= new PBString(
						"N");
                                                                snotify.s_sender_code
						= resp_officer_id;
                                                                c__f_rs_write_notify_entry
						.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref snotify);
                                                                // The increment comes last in the body, so each
                                                                // action from 1 to the upper bound is handled
                                                                // exactly once.
                                                                i
						+= new PBInt(1);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else {
                                        // This text is returned when the insert count is zero or
                                        // less. No mail is sent and no notify entry is written.
                                        ret_comment = new PBString(
						"Failed inserting request comment");
                                    }
                                }
                                // Pos returns 0 when "database" does not appear in the login
                                // message. That zero decides the Stop below.
                                ret = PBSystemFunctions.Pos(ws_message, new PBString(
					"database"));
                                if (((bool) ((ret
				== new PBInt(0))))) {
                                    // The transaction is stopped only after a validated login
                                    // whose message lacks "database". A failed login returns
                                    // before this point.
                                    PBSQL.Stop(PBSession.CurrentSession
					.rtthis, c__traveller.GetCurrentApplication()
                                .sqlca);
                                }
                            }
                        }
                    }
            }
            // The result is either the login message, the success text naming the request, or the
            // insert-failure text. Mail and notify outcomes are not reflected in it.
            return ret_comment;
        }
    }
}
