/*
 * Authenticates a user ID and password and returns a filled c__portal_login result. An ID
 * containing "@" is handled as a portal email login. That path connects through
 * c__f_setup_transaction and reads the portal user row. It rejects inactive users and accepts the
 * password either as stored or as a lowercase hex rendering of the stored value's hash. It then
 * reads name details to build the display name and contact fields. Any other ID goes to
 * c__f_check_login, whose flag, status and message are copied across. Portal-path failures return
 * early with a nonzero ws_status, s_validated false and a message.
 */
using System;
using Sybase.PowerBuilder;

[PBGroup("f_portal_login", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_portal_login : Sybase.PowerBuilder.PBFunction_Object {

	[PBFunction("f_portal_login", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static c__portal_login f_portal_login(PBString user_id, PBString password) {
		PBInt i_ptr;
		PBInt byte_value;
		PBInt low_nibble;
		PBInt high_nibble;
		PBByte hash_byte;
		PBBoundedCharArray hex;
		PBULong token_handle;
		PBBoolean validated;
		PBLong login_status;
		PBLong i_name_id;
		PBLong li_pos;
		PBLong userror;
		PBString login_message;
		PBString password_for_user;
		PBString password_hash;
		PBString exp_source;
		PBString company_name;
		PBString pref_title;
		PBString surname;
		PBString given_names;
		PBString trad_name;
		PBString tel_num;
		PBString email_addr;
		PBString active_ind;
		PBString user_type;
		PBString portal_id;
		PBString postalcode;
		PBDecimal li_name_id;
		c__portal_login lstr_result;
		c__login_result i_login_rtn;
		c__hash_chk lstr_hash;
		IPBValue[] portal_values;
		IPBValue[] name_values;

		// Hex digit table, declared with bounds 1 to 16.
		PBBoundedStringArray hexdigits = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 16 }), new PBString[] { new PBString("0"), new PBString("1"), new PBString("2"), new PBString("3"), new PBString("4"), new PBString("5"), new PBString("6"), new PBString("7"), new PBString("8"), new PBString("9"), new PBString("a"), new PBString("b"), new PBString("c"), new PBString("d"), new PBString("e"), new PBString("f") });

		// Re-bases the table to bounds 0 to 15 so a nibble value indexes its digit directly, e.g.
		// nibble 10 gives 'a' and nibble 15 gives 'f'.
		hex = (PBBoundedCharArray)hexdigits.ToBounded(typeof(PBChar), new PBArray.ArrayBounds(new int[] { 0, 15 }));

		i_ptr = PBInt.DefaultValue;

		byte_value = PBInt.DefaultValue;

		password_for_user = PBString.DefaultValue;

		tel_num = PBString.DefaultValue;

		login_message = PBString.DefaultValue;

		i_name_id = PBLong.DefaultValue;

		login_status = PBLong.DefaultValue;

		li_pos = PBLong.DefaultValue;

		trad_name = PBString.DefaultValue;

		password_hash = PBString.DefaultValue;

		exp_source = PBString.DefaultValue;

		hash_byte = PBByte.DefaultValue;

		high_nibble = PBInt.DefaultValue;

		token_handle = PBULong.DefaultValue;

		validated = PBBoolean.DefaultValue;

		userror = PBLong.DefaultValue;

		low_nibble = PBInt.DefaultValue;

		// name_id is fetched as a Decimal column, so its holder starts as a decimal zero rather
		// than a long.
		li_name_id = new PBDecimal(new decimal(0), 0);

		surname = PBString.DefaultValue;

		given_names = PBString.DefaultValue;

		company_name = PBString.DefaultValue;

		pref_title = PBString.DefaultValue;

		email_addr = PBString.DefaultValue;

		active_ind = PBString.DefaultValue;

		user_type = PBString.DefaultValue;

		portal_id = PBString.DefaultValue;

		postalcode = PBString.DefaultValue;

		// The result is created through the session so every field starts at its default. The
		// early returns set only status, message and validated.
		lstr_result = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));

		i_login_rtn = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

		lstr_hash = (c__hash_chk)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__hash_chk));

		// Pos is 1-based and returns 0 when "@" is absent. For example, "a@b" gives 2 and takes
		// the portal branch, while "jsmith" gives 0 and takes the other branch.
		li_pos = PBSystemFunctions.Pos(user_id, new PBString("@"));

		if ((bool)(li_pos > (PBLong)new PBInt(0))) {

			// Merit Portal login.

			i_name_id = (PBLong)c__f_setup_transaction.f_setup_transaction();

			// A nonzero return from the connection setup is passed straight out as ws_status.
			if ((bool)(i_name_id != (PBLong)new PBInt(0))) {

				lstr_result.ws_status = i_name_id;

				lstr_result.ws_message = new PBString("Error connecting to the database");

				lstr_result.s_validated = new PBBoolean(false);

				return lstr_result;

			}

			// The current variables act as output slots. Select fills them in select-list order
			// and they are read back by index, so this array, the column list and the PBDataType
			// array must stay aligned.
			portal_values = new IPBValue[] { email_addr, password_for_user, active_ind, user_type, portal_id, li_name_id, userror, exp_source, postalcode };

			// The first attempt compares email_address under a case-sensitive collation, so it
			// only matches when the letter case is identical.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select email_address,password,active_ind,user_type,portal_id,name_id,quest_no,quest_answer,user_address     from sr_portal_user    WHERE email_address = ", " collate SQL_Latin1_General_CP1_CS_AS "}, new IPBValue[]{user_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[]{user_id}, portal_values, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Decimal, PBDataType.Long, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);

			email_addr = (PBString)portal_values[0];

			password_for_user = (PBString)portal_values[1];

			active_ind = (PBString)portal_values[2];

			user_type = (PBString)portal_values[3];

			portal_id = (PBString)portal_values[4];

			li_name_id = (PBDecimal)portal_values[5];

			userror = (PBLong)portal_values[6];

			exp_source = (PBString)portal_values[7];

			postalcode = (PBString)portal_values[8];

			// Any nonzero SQLCode, including 100 for no row, triggers a retry that compares under
			// the column's default collation instead.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) {

				portal_values = new IPBValue[] { email_addr, password_for_user, active_ind, user_type, portal_id, li_name_id, userror, exp_source, postalcode };

				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select email_address,password,active_ind,user_type,portal_id,name_id,quest_no,quest_answer,user_address     from sr_portal_user    WHERE email_address = ", " "}, new IPBValue[]{user_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[]{user_id}, portal_values, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Decimal, PBDataType.Long, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);

				email_addr = (PBString)portal_values[0];

				password_for_user = (PBString)portal_values[1];

				active_ind = (PBString)portal_values[2];

				user_type = (PBString)portal_values[3];

				portal_id = (PBString)portal_values[4];

				li_name_id = (PBDecimal)portal_values[5];

				userror = (PBLong)portal_values[6];

				exp_source = (PBString)portal_values[7];

				postalcode = (PBString)portal_values[8];

				// Only when both queries fail does the login stop, and the message then carries
				// the driver's SQLErrText.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) {

					lstr_result.ws_message = new PBString("Error retrieving password data: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;

					lstr_result.ws_status = (PBLong)new PBInt(-1);

					lstr_result.s_validated = new PBBoolean(false);

					return lstr_result;

				}

			}

			// Only an exact "Y" counts as active.
			if ((bool)(active_ind != new PBString("Y"))) {

				lstr_result.ws_message = new PBString("Error user not active in Merit Portal. Please contact the Merit Administrator");

				lstr_result.ws_status = (PBLong)new PBInt(-1);

				lstr_result.s_validated = new PBBoolean(false);

				return lstr_result;

			}

			// The hash is computed from the stored password, not from the one supplied. The clone
			// gives this function its own copy of the status and hashblob.
			lstr_hash = PBSystemFunctions.PBClone(c__f_hashstring.f_hashstring(password_for_user));

			i_ptr = new PBInt(1);

			// GetByte positions are 1-based. Bytes 1 to 32 each add two characters, giving a
			// 64-character hex string.
			while ((bool)(i_ptr <= new PBInt(32))) {

				PBSystemFunctions.GetByte(lstr_hash.hashblob, (PBULong)i_ptr, ref hash_byte);

				byte_value = (PBInt)hash_byte;

				low_nibble = (PBInt)PBSystemFunctions.Mod((PBDouble)byte_value, (PBDouble)new PBInt(16));

				// Example: byte 171 gives low = 171 mod 16 = 11 and high = (171 − 11) / 16 = 10,
				// so "ab" is appended.
				high_nibble = (PBInt)((PBDouble)(byte_value - low_nibble) / (PBDouble)new PBInt(16));

				password_hash += (PBString)(PBChar)((PBArray)hex)[(PBLong)high_nibble] + (PBString)(PBChar)((PBArray)hex)[(PBLong)low_nibble];

				i_ptr += new PBInt(1);

			}

			// A supplied password equal to the stored value passes outright. Otherwise it must
			// equal the hex string, and the hash status must be 0.
			if ((bool)(password_for_user != password)) {

				if ((bool)(lstr_hash.status != (PBLong)new PBInt(0) | password_hash != password)) {

					lstr_result.ws_message = new PBString("Error invalid Merit Portal username/password entered");

					lstr_result.ws_status = (PBLong)new PBInt(-1);

					lstr_result.s_validated = new PBBoolean(false);

					return lstr_result;

				}

			}

			// quest_no was fetched into userror and quest_answer into exp_source. They are
			// returned here as the security question number, as text, and its answer.
			lstr_result.s_security_question = PBSystemFunctions.String((PBAny)userror);

			lstr_result.s_sec_quest_answer = exp_source;

			// The sixth column, mobile_no, lands in email_addr. That variable is later returned as
			// s_mobile.
			name_values = new IPBValue[] { surname, given_names, company_name, pref_title, tel_num, email_addr };

			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select surname,given_names,company_name,pref_title,telephone,mobile_no     from sr_new_name    where name_id = ", " "}, new IPBValue[]{li_name_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[]{li_name_id}, name_values, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);

			surname = (PBString)name_values[0];

			given_names = (PBString)name_values[1];

			company_name = (PBString)name_values[2];

			pref_title = (PBString)name_values[3];

			tel_num = (PBString)name_values[4];

			email_addr = (PBString)name_values[5];

			// The name lookup's SQLCode is kept in i_name_id. Only a 0 result uses the fetched
			// name fields.
			i_name_id = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			if ((bool)(i_name_id == (PBLong)new PBInt(0))) {

				// BUSINESS users are shown by company name. Everyone else gets given names and
				// surname joined by a space and trimmed.
				if ((bool)(user_type == new PBString("BUSINESS"))) {

					trad_name = company_name;

				} else {

					// Nulls are replaced with "" before concatenation. For example, a null given
					// name and surname "Smith" become " Smith", which trims to "Smith".
					if ((bool)(PBSystemFunctions.IsNull((PBAny)(given_names)))) {

						given_names = new PBString("");

					}

					if ((bool)(PBSystemFunctions.IsNull((PBAny)(surname)))) {

						surname = new PBString("");

					}

					trad_name = PBSystemFunctions.Trim(given_names + new PBString(" ") + surname);

				}

				if ((bool)(PBSystemFunctions.IsNull((PBAny)(pref_title)))) {

					pref_title = new PBString("");

				}

				if ((bool)(PBSystemFunctions.IsNull((PBAny)(tel_num)))) {

					tel_num = new PBString("");

				}

				if ((bool)(PBSystemFunctions.IsNull((PBAny)(email_addr)))) {

					email_addr = new PBString("");

				}

				if ((bool)(PBSystemFunctions.IsNull((PBAny)(postalcode)))) {

					postalcode = new PBString("");

				}

				// s_customer_address is filled only when the name lookup succeeds. Otherwise it
				// keeps its default.
				lstr_result.s_customer_address = postalcode;

			} else {

				// A failed name lookup does not fail the login. The user is still validated below,
				// just with a blank display name.
				trad_name = new PBString("");

			}

			c__traveller.closehandle(token_handle);

			lstr_result.s_user_id = user_id;

			lstr_result.s_user_type = user_type;

			lstr_result.s_portal_id = portal_id;

			lstr_result.s_responsible_code = new PBString("");

			lstr_result.s_user_name = trad_name;

			// The caller receives the hex hash string here, not the password that was supplied.
			lstr_result.s_password = password_hash;

			lstr_result.s_title = pref_title;

			// email_addr now holds mobile_no from the name query.
			lstr_result.s_mobile = email_addr;

			lstr_result.s_telephone = tel_num;

			// AssignFrom copies the decimal name_id into the result's existing field.
			lstr_result.s_name_id.AssignFrom(li_name_id);

			lstr_result.ws_message = new PBString("");

			// Status 0 with validated true marks a successful portal login.
			lstr_result.ws_status = (PBLong)new PBInt(0);

			lstr_result.s_validated = new PBBoolean(true);

		} else {

			//  This is Merit login.

			i_login_rtn = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

			// The non-portal path relies entirely on f_check_login. Its validated flag, status and
			// message are passed through unchanged.
			validated = i_login_rtn.validated;

			login_status = i_login_rtn.ws_status;

			login_message = i_login_rtn.ws_message;

			// "OFFICER" is set only on success. A failed check leaves user_type at its default.
			if ((bool)(validated == new PBBoolean(true))) {

				user_type = new PBString("OFFICER");

			}

			// this is a merit user logging in.

			lstr_result.s_user_id = user_id;

			lstr_result.s_user_type = user_type;

			// The non-portal result carries no portal ID, and fields such as user name and name_id
			// stay at their defaults.
			lstr_result.s_portal_id = new PBString("");

			lstr_result.s_validated = validated;

			lstr_result.ws_message = login_message;

			lstr_result.ws_status = login_status;

		}

		// Both a successful portal login and every non-portal login reach this shared return.
		return lstr_result;
	}

	public c__f_portal_login() {}
}
