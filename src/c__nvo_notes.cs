/*
 * Sends notifications about a note added to a request, choosing the path by the sender code passed
 * in. For the sender "NOTES" (any case), each listed recipient gets a mail built by
 * f_rs_build_email_body and f_rs_send_mail, and a history entry written by
 * f_rs_write_notify_entry. For "EMAIL" or "SMS", the method looks up the request's service,
 * request and function codes once. It then calls f_rs_gen_notify once per notify_to address and
 * once per mobile number, and gathers the send results into the text returned through
 * notify_message. Any other sender code runs neither branch, and notify_message gets ls_message as
 * it was declared.
 */
using System;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("nvo_notes", PBGroupType.UserObject,  "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_notes : PBNonVisualObject
{
	/// <summary>
	/// Takes the note data in a_notes_input and the sender identity in sender_code and
	/// sender_mail_id, and writes the outcome text into notify_message by reference. The notify_to,
	/// notify_name_type, notify_name_code and notify_name arrays are read as parallel arrays, entry
	/// i of each describing one recipient.
	/// </summary>
	[PBFunction("uo_note_notify", PBModifier.Public, PBFunctionType.Function)]
	#line 1 "merit/objects/global/n_notes.sru"
	public virtual PBInt uo_note_notify(c__notes_input a_notes_input, PBString sender_code, PBString sender_mail_id, ref PBString notify_message)
	{
		#line 9 "merit/objects/global/n_notes.sru"
		PBLong li_req;
		li_req = new PBLong();
		#line 9 "merit/objects/global/n_notes.sru"
		PBLong li_action;
		li_action = new PBLong();
		#line 9 "merit/objects/global/n_notes.sru"
		PBLong li_notify_idx;
		li_notify_idx = new PBLong();
		#line 9 "merit/objects/global/n_notes.sru"
		PBLong li_num_notify;
		li_num_notify = new PBLong();
		#line 9 "merit/objects/global/n_notes.sru"
		PBLong li_idx;
		li_idx = new PBLong();
		#line 9 "merit/objects/global/n_notes.sru"
		PBLong li_name_id;
		li_name_id = new PBLong();
		#line 9 "merit/objects/global/n_notes.sru"
		PBString ls_comment;
		ls_comment = new PBString();
		#line 10 "merit/objects/global/n_notes.sru"
		PBUnboundedStringArray s_notify_to;
		s_notify_to = new PBUnboundedStringArray();
		#line 10 "merit/objects/global/n_notes.sru"
		PBUnboundedStringArray s_notify_name_type;
		s_notify_name_type = new PBUnboundedStringArray();
		#line 10 "merit/objects/global/n_notes.sru"
		PBUnboundedStringArray s_notify_name_code;
		s_notify_name_code = new PBUnboundedStringArray();
		#line 10 "merit/objects/global/n_notes.sru"
		PBUnboundedStringArray s_notify_name;
		s_notify_name = new PBUnboundedStringArray();
		#line 10 "merit/objects/global/n_notes.sru"
		PBUnboundedStringArray s_attachments;
		s_attachments = new PBUnboundedStringArray();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_officer_type;
		ls_officer_type = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_officer_code;
		ls_officer_code = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_officer_desc;
		ls_officer_desc = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_notify_to;
		ls_notify_to = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_comments;
		ls_comments = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_email_link;
		ls_email_link = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_traveller_url;
		ls_traveller_url = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_email_flag;
		ls_email_flag = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_email_from;
		ls_email_from = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_email_subject;
		ls_email_subject = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_email_body;
		ls_email_body = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_link_to;
		ls_link_to = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_service;
		ls_service = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_request;
		ls_request = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_function;
		ls_function = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_sender_code;
		// This local refers to the sender_code argument and is used only for the case-insensitive
		// branch tests; the structures below are filled from sender_code itself.
		ls_sender_code = sender_code;
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_sender_desc;
		ls_sender_desc = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_message;
		ls_message = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_manual_ind;
		ls_manual_ind = new PBString();
		#line 11 "merit/objects/global/n_notes.sru"
		PBString ls_phone_no;
		ls_phone_no = new PBString();
		#line 12 "merit/objects/global/n_notes.sru"
		PBBoolean lb_sent;
		lb_sent = new PBBoolean();
		#line 13 "merit/objects/global/n_notes.sru"
		PBTransaction sqlca;
		sqlca = null;
		#line 14 "merit/objects/global/n_notes.sru"
		c__notes_input notes_input;
		notes_input = (c__notes_input)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__notes_input));
		#line 17 "merit/objects/global/n_notes.sru"
		c__st_rs_req_mail st_req_mail;
		st_req_mail = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
		#line 18 "merit/objects/global/n_notes.sru"
		c__st_rs_notify_ret st_notify;
		st_notify = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
		#line 19 "merit/objects/global/n_notes.sru"
		c__st_rs_code_ret st_code;
		st_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		#line 20 "merit/objects/global/n_notes.sru"
		c__st_rs_gen_notify_ret st_notify_gen;
		st_notify_gen = (c__st_rs_gen_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_gen_notify_ret));
		#line 24 "merit/objects/global/n_notes.sru"
		// All later reads go through notes_input, the result of PBClone on the argument, rather
		// than through a_notes_input directly.
		notes_input = (c__notes_input)(PBSystemFunctions.PBClone(a_notes_input));
		#line 27 "merit/objects/global/n_notes.sru"
		li_req = notes_input.request_id;
		#line 28 "merit/objects/global/n_notes.sru"
		li_action = notes_input.action_id;
		#line 30 "merit/objects/global/n_notes.sru"
		ls_comment = notes_input.comment;
		#line 31 "merit/objects/global/n_notes.sru"
		// The NOTES branch loops over these local array copies, while the EMAIL/SMS branch reads
		// the arrays straight from notes_input.
		s_notify_to.AssignFrom(notes_input.notify_to);
		#line 32 "merit/objects/global/n_notes.sru"
		s_notify_name_type.AssignFrom(notes_input.notify_name_type);
		#line 33 "merit/objects/global/n_notes.sru"
		s_notify_name_code.AssignFrom(notes_input.notify_name_code);
		#line 34 "merit/objects/global/n_notes.sru"
		s_notify_name.AssignFrom(notes_input.notify_name);
		#line 35 "merit/objects/global/n_notes.sru"
		s_attachments.AssignFrom(notes_input.attachment);
		#line 41 "merit/objects/global/n_notes.sru"
		// Builds a separate transaction object and copies the application's Database, LogID,
		// LogPass and DBParm onto it.
		sqlca = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
		#line 42 "merit/objects/global/n_notes.sru"
		sqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		#line 43 "merit/objects/global/n_notes.sru"
		sqlca.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
		#line 44 "merit/objects/global/n_notes.sru"
		sqlca.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
		#line 45 "merit/objects/global/n_notes.sru"
		sqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		#line 47 "merit/objects/global/n_notes.sru"
		// Upper makes the match case-insensitive, so "notes", "Notes" and "NOTES" all take this
		// branch.
		if ((PBSystemFunctions.Upper(ls_sender_code) == "NOTES"))
		{
			#line 51 "merit/objects/global/n_notes.sru"
			if ((PBSystemFunctions.UpperBound(s_notify_to) > 0))
			{
				#line 53 "merit/objects/global/n_notes.sru"
				// PowerBuilder arrays are 1-based, so the loop runs from 1 to UpperBound
				// inclusive, and an empty notify_to skips it. The type and code arrays must have
				// an entry at every index of notify_to.
				for (li_notify_idx = 1; (li_notify_idx <= PBSystemFunctions.UpperBound(s_notify_to)); ++li_notify_idx)
				{
					#line 58 "merit/objects/global/n_notes.sru"
					ls_officer_type = (PBString)s_notify_name_type[li_notify_idx];
					#line 59 "merit/objects/global/n_notes.sru"
					ls_officer_code = (PBString)s_notify_name_code[li_notify_idx];
					#line 60 "merit/objects/global/n_notes.sru"
					// Officer type "A" produces an action-level notice tied to li_action with
					// class "A". Any other type, including null, produces a request-level notice
					// built with action 0 and class "R".
					if ((ls_officer_type == "A"))
					{
						#line 61 "merit/objects/global/n_notes.sru"
						st_req_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(li_req, li_action, "Note added to this Request ", ls_comment, "Y");
						#line 62 "merit/objects/global/n_notes.sru"
						st_notify.s_class = "A";
						#line 63 "merit/objects/global/n_notes.sru"
						st_notify.s_action_id = li_action;
					}
					else
					{
						#line 65 "merit/objects/global/n_notes.sru"
						st_req_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(li_req, 0, "Note added to this Request ", ls_comment, "Y");
						#line 66 "merit/objects/global/n_notes.sru"
						st_notify.s_class = "R";
						#line 67 "merit/objects/global/n_notes.sru"
						st_notify.s_action_id = 0;
					}
					#line 70 "merit/objects/global/n_notes.sru"
					// st_req_mail is reused on every pass, and the message, officer, request,
					// reason, sender and type fields are all reassigned here, so nothing from the
					// previous recipient leaks into this mail.
					st_req_mail.s_officer_id = ls_officer_code;
					#line 71 "merit/objects/global/n_notes.sru"
					st_req_mail.s_req_id = li_req;
					#line 72 "merit/objects/global/n_notes.sru"
					st_req_mail.s_reason = "Note added to this Request ";
					#line 73 "merit/objects/global/n_notes.sru"
					st_req_mail.s_sender_code = sender_code;
					#line 74 "merit/objects/global/n_notes.sru"
					st_req_mail.s_officer_type = ls_officer_type;
					#line 75 "merit/objects/global/n_notes.sru"
					// The mail is sent before the history entry below is written, and its result
					// is not checked, so a history entry is written whether or not the mail went
					// out.
					c__f_rs_send_mail.f_rs_send_mail(st_req_mail);
					#line 79 "merit/objects/global/n_notes.sru"
					st_notify.s_request_id = li_req;
					#line 81 "merit/objects/global/n_notes.sru"
					st_notify.s_officer_code = ls_officer_code;
					#line 82 "merit/objects/global/n_notes.sru"
					st_notify.s_officer_type = ls_officer_type;
					#line 83 "merit/objects/global/n_notes.sru"
					st_notify.s_log_type = "H";
					#line 85 "merit/objects/global/n_notes.sru"
					// Class stays "R" for every non-"A" type, and an "A" row keeps the "A" set
					// above.
					if ((ls_officer_type != "A"))
					{
						st_notify.s_class = "R";
					}
					#line 87 "merit/objects/global/n_notes.sru"
					// Looks up sender_code in code table 6 to get a readable sender description
					// for the history comment.
					st_code.s_code_no = 6;
					#line 88 "merit/objects/global/n_notes.sru"
					st_code.s_key1 = sender_code;
					#line 89 "merit/objects/global/n_notes.sru"
					ls_sender_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(st_code);
					#line 90 "merit/objects/global/n_notes.sru"
					// With a sender description of "Desk" and a note of "Call back", the stored
					// comment is "Request Note made by Desk", a CR LF, a space, then "Call back".
					ls_comments = "Request Note made by " + ls_sender_desc + "\r\n " + ls_comment;
					#line 91 "merit/objects/global/n_notes.sru"
					st_notify.s_comments = ls_comments;
					#line 96 "merit/objects/global/n_notes.sru"
					// Marks the entry as not automatic (auto_ind "N") and logs it with type "H"
					// set above. It is passed by reference, so the callee can change st_notify
					// before the next pass overwrites it.
					st_notify.s_auto_ind = "N";
					#line 97 "merit/objects/global/n_notes.sru"
					st_notify.s_sender_code = sender_code;
					#line 98 "merit/objects/global/n_notes.sru"
					c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref st_notify);
				}
			}
		}
		#line 102 "merit/objects/global/n_notes.sru"
		else if (((PBSystemFunctions.Upper(ls_sender_code) == "EMAIL")
			| (PBSystemFunctions.Upper(ls_sender_code) == "SMS")))
		{
			#line 105 "merit/objects/global/n_notes.sru"
			// These reads use the APPLICATION section of the ini file and supply a default for
			// each key that is missing.
			ls_email_link = c__f_rs_get_ini_value.f_rs_get_ini_value("APPLICATION", "TravellerEmailLink", "N");
			#line 106 "merit/objects/global/n_notes.sru"
			ls_traveller_url = c__f_rs_get_ini_value.f_rs_get_ini_value("APPLICATION", "TravellerURL", "http://traveller.example/");
			#line 109 "merit/objects/global/n_notes.sru"
			ls_email_flag = notes_input.email_from_type;
			#line 110 "merit/objects/global/n_notes.sru"
			// A "PERSONAL" email_from_type (any case) sends from the caller's own sender_mail_id.
			// When that is null or empty, the fixed display text "Traveller Notifications" is used
			// instead. Any other type takes email_from from the input unchanged.
			if ((PBSystemFunctions.Upper(ls_email_flag) == "PERSONAL"))
			{
				#line 113 "merit/objects/global/n_notes.sru"
				ls_email_from = sender_mail_id;
				#line 114 "merit/objects/global/n_notes.sru"
				if ((PBSystemFunctions.IsNull(ls_email_from) | ls_email_from == ""))
				{
					#line 116 "merit/objects/global/n_notes.sru"
					ls_email_from = "Traveller Notifications";
				}
			}
			else
			{
				#line 118 "merit/objects/global/n_notes.sru"
				ls_email_from = notes_input.email_from;
			}
			#line 120 "merit/objects/global/n_notes.sru"
			ls_email_subject = notes_input.email_subject;
			#line 121 "merit/objects/global/n_notes.sru"
			ls_email_body = notes_input.comment;
			#line 122 "merit/objects/global/n_notes.sru"
			ls_link_to = notes_input.link_to;
			#line 124 "merit/objects/global/n_notes.sru"
			// Null subject, body and link are replaced by empty strings, so every field handed to
			// f_rs_gen_notify below carries a string value instead of a null.
			if ((PBSystemFunctions.IsNull(ls_email_subject)))
			{
				#line 126 "merit/objects/global/n_notes.sru"
				ls_email_subject = "";
			}
			#line 127 "merit/objects/global/n_notes.sru"
			if ((PBSystemFunctions.IsNull(ls_email_body)))
			{
				#line 129 "merit/objects/global/n_notes.sru"
				ls_email_body = "";
			}
			#line 130 "merit/objects/global/n_notes.sru"
			if ((PBSystemFunctions.IsNull(ls_link_to)))
			{
				#line 132 "merit/objects/global/n_notes.sru"
				ls_link_to = "";
			}
			#line 133 "merit/objects/global/n_notes.sru"
			ls_manual_ind = notes_input.manual_ind;
			#line 134 "merit/objects/global/n_notes.sru"
			// The manual indicator defaults to "N" when it is null or empty. Both the email and
			// SMS loops pass it on.
			if ((PBSystemFunctions.IsNull(ls_manual_ind) | ls_manual_ind == ""))
			{
				#line 136 "merit/objects/global/n_notes.sru"
				ls_manual_ind = "N";
			}
			#line 139 "merit/objects/global/n_notes.sru"
			// The select writes its results into these three slots in column order, so the array
			// order must match the column list in the statement.
			IPBValue[] lv_outputs;
			lv_outputs = new IPBValue[]
				{
					ls_service,
					ls_request,
					ls_function
				};
			#line 139 "merit/objects/global/n_notes.sru"
			// Reads service_code, request_code and function_code for the request, with li_req
			// bound as the parameter. This query runs on the application's own sqlca, not on the
			// transaction built above.
			PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[]
				{
					"select service_code,request_code,function_code     from sr_requests    where request_id = ",
					" "
				}
			, new IPBValue[]
				{
					li_req
				})
			, new DBOutputVarInfo[]
				{
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false)
				}), new IPBValue[]
				{
					li_req
				}, lv_outputs, new PBDataType[]
				{
					PBDataType.String,
					PBDataType.String,
					PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
			// Copies the fetched values back from the output slots, keeping the order service,
			// request, function.
			ls_service = (PBString)lv_outputs[0];
			ls_request = (PBString)lv_outputs[1];
			ls_function = (PBString)lv_outputs[2];
			#line 143 "merit/objects/global/n_notes.sru"
			// Runs once per email address. The name, code and type arrays are read at the same
			// index, so they must be at least as long as notify_to.
			if ((PBSystemFunctions.UpperBound(notes_input.notify_to) > 0))
			{
				#line 145 "merit/objects/global/n_notes.sru"
				for (li_idx = 1; (li_idx <= PBSystemFunctions.UpperBound(notes_input.notify_to)); ++li_idx)
				{
					#line 146 "merit/objects/global/n_notes.sru"
					ls_notify_to = (PBString)(notes_input.notify_to)[li_idx];
					#line 147 "merit/objects/global/n_notes.sru"
					ls_officer_desc = (PBString)(notes_input.notify_name)[li_idx];
					#line 148 "merit/objects/global/n_notes.sru"
					ls_officer_code = (PBString)(notes_input.notify_name_code)[li_idx];
					#line 149 "merit/objects/global/n_notes.sru"
					ls_officer_type = (PBString)(notes_input.notify_name_type)[li_idx];
					#line 151 "merit/objects/global/n_notes.sru"
					// For type "D" the code holds a numeric name id. For example, code "1234" sets
					// li_name_id to 1234 and clears the officer code to an empty string. A null or
					// empty type is treated as "O" instead.
					if ((ls_officer_type == "D"))
					{
						#line 153 "merit/objects/global/n_notes.sru"
						li_name_id = PBSystemFunctions.Long(ls_officer_code);
						#line 154 "merit/objects/global/n_notes.sru"
						ls_officer_code = "";
					}
					else
					{
						#line 156 "merit/objects/global/n_notes.sru"
						if ((PBSystemFunctions.IsNull(ls_officer_type) | ls_officer_type == ""))
						{
							#line 158 "merit/objects/global/n_notes.sru"
							ls_officer_type = "O";
						}
					}
					#line 161 "merit/objects/global/n_notes.sru"
					// Ensures the officer code passed on is never null, whether the row was type
					// "D" or not.
					if ((PBSystemFunctions.IsNull(ls_officer_code)))
					{
						#line 163 "merit/objects/global/n_notes.sru"
						ls_officer_code = "";
					}
					#line 165 "merit/objects/global/n_notes.sru"
					// Event "A" with mode "E" marks this call as an email notification. The
					// service codes from the select and the attachment list are attached to every
					// recipient.
					st_notify_gen.s_req_id = li_req;
					#line 166 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_act_id = li_action;
					#line 167 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_name_id = li_name_id;
					#line 168 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_event = "A";
					#line 169 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_mode = "E";
					#line 170 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_email_addr = ls_notify_to;
					#line 171 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_subject = ls_email_subject;
					#line 172 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_msg = ls_email_body;
					#line 173 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_officer_code = ls_officer_code;
					#line 174 "merit/objects/global/n_notes.sru"
					// The sender address chosen above goes into s_officer, while s_event_officer
					// records the sender code.
					st_notify_gen.s_officer = ls_email_from;
					#line 175 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_officer_type = ls_officer_type;
					#line 176 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_service = ls_service;
					#line 177 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_request = ls_request;
					#line 178 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_function = ls_function;
					#line 179 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_event_officer = sender_code;
					#line 180 "merit/objects/global/n_notes.sru"
					(st_notify_gen.s_email_attach).AssignFrom(s_attachments);
					#line 181 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_merit_link = ls_link_to;
					#line 182 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_manual_ind = ls_manual_ind;
					#line 183 "merit/objects/global/n_notes.sru"
					// The structure returned by f_rs_gen_notify is cloned back into st_notify_gen,
					// so the next call, including the SMS calls, starts from the returned field
					// values.
					st_notify_gen = (c__st_rs_gen_notify_ret)(PBSystemFunctions.PBClone(c__f_rs_gen_notify.f_rs_gen_notify(st_notify_gen)));
					#line 185 "merit/objects/global/n_notes.sru"
					// ls_message is replaced on every pass, so after the loop it holds only the
					// last recipient's outcome. Any unsent email turns that outcome into
					// "Notification not sent".
					lb_sent = st_notify_gen.s_email_sent;
					#line 186 "merit/objects/global/n_notes.sru"
					ls_message = st_notify_gen.s_email_msg;
					#line 187 "merit/objects/global/n_notes.sru"
					if ((lb_sent == false))
					{
						#line 189 "merit/objects/global/n_notes.sru"
						ls_message = "Notification not sent";
					}
				}
			}
			#line 193 "merit/objects/global/n_notes.sru"
			// The SMS loop is sized by mobile_no, separately from notify_to, yet it reads
			// notify_name, notify_name_code and notify_name_type at the same index. Those arrays
			// therefore need an entry for every mobile number.
			if ((PBSystemFunctions.UpperBound(notes_input.mobile_no) > 0))
			{
				#line 195 "merit/objects/global/n_notes.sru"
				for (li_idx = 1; (li_idx <= PBSystemFunctions.UpperBound(notes_input.mobile_no)); ++li_idx)
				{
					#line 196 "merit/objects/global/n_notes.sru"
					ls_phone_no = (PBString)(notes_input.mobile_no)[li_idx];
					#line 197 "merit/objects/global/n_notes.sru"
					ls_officer_desc = (PBString)(notes_input.notify_name)[li_idx];
					#line 198 "merit/objects/global/n_notes.sru"
					ls_officer_code = (PBString)(notes_input.notify_name_code)[li_idx];
					#line 199 "merit/objects/global/n_notes.sru"
					ls_officer_type = (PBString)(notes_input.notify_name_type)[li_idx];
					#line 201 "merit/objects/global/n_notes.sru"
					// As in the email loop, a "D" code becomes the numeric name id. This loop does
					// not default a null or empty type to "O" and does not replace a null officer
					// code.
					if ((ls_officer_type == "D"))
					{
						#line 203 "merit/objects/global/n_notes.sru"
						li_name_id = PBSystemFunctions.Long(ls_officer_code);
						#line 204 "merit/objects/global/n_notes.sru"
						ls_officer_code = "";
					}
					#line 206 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_req_id = li_req;
					#line 207 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_act_id = li_action;
					#line 208 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_name_id = li_name_id;
					#line 209 "merit/objects/global/n_notes.sru"
					// Event "X" with mode "S" marks an SMS call. Fields not set here, such as
					// s_subject, s_email_addr, s_email_attach and the service codes, keep whatever
					// the previous call left in st_notify_gen.
					st_notify_gen.s_event = "X";
					#line 210 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_mode = "S";
					#line 214 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_msg = ls_email_body;
					#line 215 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_officer_code = ls_officer_code;
					#line 216 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_officer_type = ls_officer_type;
					#line 221 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_event_officer = sender_code;
					#line 222 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_phone_no = ls_phone_no;
					#line 223 "merit/objects/global/n_notes.sru"
					st_notify_gen.s_manual_ind = ls_manual_ind;
					#line 224 "merit/objects/global/n_notes.sru"
					st_notify_gen = (c__st_rs_gen_notify_ret)(PBSystemFunctions.PBClone(c__f_rs_gen_notify.f_rs_gen_notify(st_notify_gen)));
					#line 226 "merit/objects/global/n_notes.sru"
					// Results are appended with no separator. For example, an email outcome of
					// "Notification not sent" followed by a failed SMS with message "E1" gives
					// "Notification not sentE1 SMS not sent".
					lb_sent = st_notify_gen.s_sms_sent;
					#line 227 "merit/objects/global/n_notes.sru"
					ls_message += st_notify_gen.s_sms_msg;
					#line 228 "merit/objects/global/n_notes.sru"
					if ((lb_sent == false))
					{
						#line 230 "merit/objects/global/n_notes.sru"
						ls_message += " " + "SMS not sent";
					}
				}
			}
		}
		#line 238 "merit/objects/global/n_notes.sru"
		// notify_message gets the combined email and SMS outcome text. The NOTES branch never
		// assigns ls_message.
		notify_message = ls_message;
		return (PBInt)(li_num_notify);
	}
}
