/*
 * Connects to a database described by an INI file section, then builds an allocation list from the
 * current documents it holds. of_connect_trans replaces the shared itrans_dw transaction with a
 * new one, fills it from the INI values (decrypting some of them when the section is flagged), and
 * opens it. of_get_allocation_list_pitt calls it first and then runs every query through
 * itrans_dw. A cursor collects document and docset id pairs. For each pair, three selects gather
 * details, a customer name number and a property number, which are handed to of_add_dw_input_pitt.
 * A failed connect, cursor open or id lookup is reported through ws_status -1 and a message.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using System.IO;

		public partial class c__nvo_ecm : PBNonVisualObject
		{
			[PBFunction("of_connect_trans", PBModifier.Public, PBFunctionType.Other)]
			public virtual 	c__db_connection_result of_connect_trans (
				PBString a_database)
			{
				c__vl_cst_encryptor lnv_encryptor = null;
				PBString ls_ini = new PBString();
				PBString ls_item = new PBString();
				PBString ls_encrypt_ind = new PBString();
				PBString ls_value = new PBString();
				PBString ls_key = new PBString();
				PBLong li_rtn_code = new PBLong();
				// The result structure is created fresh and is only written to on failure, so a
				// successful connect returns it exactly as created.
				c__db_connection_result lstr_connection_result = (c__db_connection_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));

				lnv_encryptor = (c__vl_cst_encryptor)base.CreateInstance(typeof(c__vl_cst_encryptor));
				// itrans_dw is replaced on every call, and every query in this class afterwards
				// runs on the transaction built here.
				this.itrans_dw = (PBTransaction)base.CreateInstance(typeof(PBTransaction));

				ls_key = @"PowerBase";
				this.itrans_dw.AutoCommit = false;
				// a_database names the section inside this INI file that supplies every value read
				// below.
				ls_ini = @"c:\visiondb.ini";
				ls_item = a_database;

				// A missing Encrypted key defaults to "N". The test below is an exact match on
				// "Y", so a value such as "y" or "Yes" leaves LogID, LogPass and DBParm used as
				// stored.
				ls_encrypt_ind = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_ini, ls_item, "Encrypted", "N");

				// A missing key yields a single space rather than an empty string, and that space
				// is what ends up in the property.
				ls_value = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_ini, ls_item, "LogID", " ");

				if (ls_encrypt_ind == @"Y") {
					// The same key decrypts LogID, LogPass and DBParm.
					this.itrans_dw.LogID = lnv_encryptor.of_decrypt(ls_value, ls_key);
				}
				else {
					this.itrans_dw.LogID = ls_value;
				}

				ls_value = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_ini, ls_item, "LogPass", " ");

				if (ls_encrypt_ind == @"Y") {
					this.itrans_dw.LogPass = lnv_encryptor.of_decrypt(ls_value, ls_key);
				}
				else {
					this.itrans_dw.LogPass = ls_value;
				}

				// DBMS, DataBase and ServerName are always taken as plain text, even when the
				// section is flagged as encrypted.
				this.itrans_dw.DBMS = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_ini, ls_item, "DBMS", " ");

				this.itrans_dw.Database = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_ini, ls_item, "DataBase", " ");

				this.itrans_dw.ServerName = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_ini, ls_item, "ServerName", " ");

				ls_value = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_ini, ls_item, "DBParm", " ");

				if (ls_encrypt_ind == @"Y") {
					this.itrans_dw.DBParm = lnv_encryptor.of_decrypt(ls_value, ls_key);
				}
				else {
					this.itrans_dw.DBParm = ls_value;
				}

				// The prefix is added after decryption, so the stored DBParm holds only the
				// remaining parameters. For example, ConnectString='DSN=x' becomes
				// ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',ConnectString='DSN=x'.
				this.itrans_dw.DBParm = @"ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT'," + this.itrans_dw.DBParm;

				((IPBSession)PBSession.CurrentSession).DestroyObject (lnv_encryptor);
				// The encryptor is destroyed first because every decrypted value has already been
				// copied into itrans_dw. Start then opens the connection with those properties.
				PBSQL.Start (PBSession.CurrentSession.rtthis, this.itrans_dw, c__traveller.GetCurrentApplication().FreeDBLibraries);

				// Any non-zero SQLCode from the connect is treated as failure and reported with
				// the driver's error text.
				li_rtn_code = this.itrans_dw.SQLCode;
				if (li_rtn_code != 0) {
					lstr_connection_result.ws_status = -1;
					lstr_connection_result.ws_message = @"Error - Cannot Connect to the Property Database: " + this.itrans_dw.SQLErrText;
				}

				return lstr_connection_result;
			}

			[PBFunction("of_get_allocation_list_pitt", PBModifier.Public, PBFunctionType.Other)]
			public virtual 	c__web_input_list of_get_allocation_list_pitt (
				PBString user_id)
			{
				PBLong ll_sqlcode = new PBLong();
				PBLong ln_count = new PBLong();
				PBLong ll_docset_number = new PBLong();
				PBLong ln_document_number = new PBLong();
				PBLong ln_i11l1id = new PBLong();
				PBLong ln_i33l1id = new PBLong();
				PBUnboundedLongArray ll_document_numbers = new PBUnboundedLongArray();
				PBUnboundedLongArray ll_docset_numbers = new PBUnboundedLongArray();
				PBString ls_corrtype = new PBString();
				PBString ls_docname = new PBString();
				PBString ls_fetchstring = new PBString();
				PBString ls_precis = new PBString();
				PBString ls_author = new PBString();
				PBDateTime ldt_regdate = new PBDateTime();
				c__web_input_list lstr_web_input_list = (c__web_input_list)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__web_input_list));
				c__db_connection_result lstr_connection_result = (c__db_connection_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
				DBCursor cursor_11 = default(DBCursor);
				IPBValue[] lv_fetch_values = null;
				IPBValue[] lv_document_values = null;
				IPBValue[] lv_name_values = null;
				IPBValue[] lv_property_values = null;

				// Get the correct ECM class names as per the INI setting
				ls_fetchstring = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"DocMgmt"), new PBString(@"DataworksImportClasses"), new PBString(""));

				// Get the correct Customer database name as per the INI setting
				ls_corrtype = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"DocMgmt"), new PBString(@"Database"), new PBString(""));

				// Get the correct query document names as per the INI setting
				ls_docname = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"DocMgmt"), new PBString(@"DataworksAllocateQuery"), new PBString(@"Talvovex"));

				// The DocMgmt Database value is used as the INI section name, so that section
				// decides which server itrans_dw reaches.
				lstr_connection_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(of_connect_trans(ls_corrtype));

				// The cursor picks current documents (currentflag '1', REVLONG1 0, non-null
				// precis) outside class 85. Because the filter tests class.classid, documents
				// whose docset has no class are also dropped: a null classid never satisfies <>
				// 85.
				cursor_11 = new DBCursor(@"__DBVARPrefix_c1", new string[] {
"   Select d.docsetid,d.docid " +
"   from document d left join dbo.docset on d.docsetid = docset.docsetid " +
"   left join class on docset.classid = class.classid " +
"   where class.classid <> 85 and " +
"   d.currentflag = '1' and " +
"   d.REVLONG1 = 0 and " +
"   d.precis is not null " }, null, this.itrans_dw);
				if (cursor_11 == null) {
					cursor_11 = new DBCursor(@"__DBVARPrefix_c1", new string[] {
"   Select d.docsetid,d.docid " +
"   from document d left join dbo.docset on d.docsetid = docset.docsetid " +
"   left join class on docset.classid = class.classid " +
"   where class.classid <> 85 and " +
"   d.currentflag = '1' and " +
"   d.REVLONG1 = 0 and " +
"   d.precis is not null " }, null, this.itrans_dw);
				}
				PBSQL.Open (PBSession.CurrentSession.rtthis, cursor_11);
				// The failure is checked right after the open, before any fetch, and ends the call
				// with the open error text.
				if (this.itrans_dw.SQLCode != 0) {
					lstr_web_input_list.ws_status = -1;
					lstr_web_input_list.ws_message = @"Error - ECM Data Retrieve -  Error openning cursor for SQL statement & retrieving document information. " + Environment.NewLine + @"SQL Error: " + this.itrans_dw.SQLErrText;

					return lstr_web_input_list;
				}

				// fetch rows from cursor into arrays
				// holding the document number and docsetid

				ll_sqlcode = 0;
				// ln_count holds how many id pairs have been stored so far.
				ln_count = 0;
				do {
					// The value array is rebuilt on each pass, and the fetched values are read
					// back out of it just after the fetch.
					lv_fetch_values = new IPBValue[] {
						ll_docset_number,
						ln_document_number};
					PBSQL.Fetch (
						PBSession.CurrentSession.rtthis, 
						cursor_11, 
						new DBStatement(
							new DBOutputVarInfo[] {
								new DBOutputVarInfo(
								false), 
								new DBOutputVarInfo(
								false)}, 
							DBFetchDirection.Next), 
						new PBDataType[] {
							PBDataType.Long,
							PBDataType.Long}, 
						lv_fetch_values);

					ll_docset_number = (PBLong)lv_fetch_values[0];
					ln_document_number = (PBLong)lv_fetch_values[1];

					// Any non-zero code ends the loop, whether it means no more rows or an error.
					ll_sqlcode = this.itrans_dw.SQLCode;
					if (ll_sqlcode == 0) {
						ln_count = ln_count + 1;

						// Both arrays are extended to the same count, so index n pairs the docid
						// and docsetid of the nth row. For example, the third row fetched lands at
						// index 3 in both.
						ll_document_numbers[ll_document_numbers.Extend((int)ln_count)] = ln_document_number;
						ll_docset_numbers[ll_docset_numbers.Extend((int)ln_count)] = ll_docset_number;
					}
				} while (ll_sqlcode == 0);

				// close the cursor
				PBSQL.Close (PBSession.CurrentSession.rtthis, cursor_11);

				// ln_count is reused as a 1-based index over the stored pairs.
				ln_count = 1;
				// With no rows fetched the upper bound is 0, the loop is skipped, and the list
				// structure returns as created.
				while (ln_count <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((PBAny)ll_document_numbers)) {
					ln_document_number = ll_document_numbers[ln_count];
					ll_docset_number = ll_docset_numbers[ln_count];

					// Retrieve Precis and File Date
					lv_document_values = new IPBValue[] {
						ls_precis,
						ldt_regdate,
						ls_author};
					// The docid and docsetid are bound as values between the SQL text pieces,
					// filling the two where conditions.
					PBSQL.Select (
						PBSession.CurrentSession.rtthis, 
						new DBStatement(
							new DBStatement(
							new string[] {
								"select d.precis,d.regdat,d.author " +
								"   from document d " +
								"  where d.docid = ",
								"  and d.docsetid = ",
								" "}, 
							new IPBValue[] {
								ln_document_number,
								ll_docset_number}), 
							new DBOutputVarInfo[] {
								new DBOutputVarInfo(false),
								new DBOutputVarInfo(false),
								new DBOutputVarInfo(false)}), 
						new IPBValue[] {
						ln_document_number,
						ll_docset_number}, lv_document_values, 
						new PBDataType[] {
						PBDataType.String,
						PBDataType.DateTime,
						PBDataType.String}, this.itrans_dw);

					ls_precis = (PBString)lv_document_values[0];
					ldt_regdate = (PBDateTime)lv_document_values[1];
					ls_author = (PBString)lv_document_values[2];

					// Retrieve Customer name number
					lv_name_values = new IPBValue[] {
						ln_i11l1id};
					// top 1 keeps a single name number when a docset links to several. Because of
					// the left joins, a document with no i11docs link still yields a row, with a
					// null name number.
					PBSQL.Select (
						PBSession.CurrentSession.rtthis, 
						new DBStatement(
							new DBStatement(
							new string[] {
								"select top 1 i11l1.namenumber " +
								"   from document d " +
								"  left join docset on d.docsetid = docset.docsetid " +
								"  left join class on docset.classid = class.classid " +
								"  left join i11docs on d.docsetid = i11docs.docsetid " +
								"  left join i11l1 on i11docs.i11l1id = i11l1.i11l1id " +
								"  left join i13docs on d.docsetid = i13docs.docsetid " +
								"  where d.docid = ",
								"  and d.docsetid = ",
								" "}, 
							new IPBValue[] {
								ln_document_number,
								ll_docset_number}), 
							new DBOutputVarInfo[] {
								new DBOutputVarInfo(false)}), 
						new IPBValue[] {
						ln_document_number,
						ll_docset_number}, lv_name_values, 
						new PBDataType[] {
						PBDataType.Long}, this.itrans_dw);

					ln_i11l1id = (PBLong)lv_name_values[0];
					// A failure here returns at once with status -1, skipping the remaining
					// documents and returning the structure as built so far.
					if (this.itrans_dw.SQLCode != 0) {
						lstr_web_input_list.ws_status = -1;
						lstr_web_input_list.ws_message = @"Error in SQL statement retrieving Customer name information from ECM. SQL Error: " + this.itrans_dw.SQLErrText;

						return lstr_web_input_list;
					}

					// Retrieve Property number
					lv_property_values = new IPBValue[] {
						ln_i33l1id};
					// Mirrors the name lookup but follows the i33docs link to the property number.
					// Left joins again give a null when no link exists.
					PBSQL.Select (
						PBSession.CurrentSession.rtthis, 
						new DBStatement(
							new DBStatement(
							new string[] {
								"select top 1 i33l1.f1_Property_No " +
								"   from Document d " +
								"  left join docset on d.docsetid = docset.docsetid " +
								"  left join class on docset.classid = class.classid " +
								"  left join i33docs on d.docsetid = i33docs.docsetid " +
								"  left join i33l1 on i33docs.i33l1id = i33l1.i33l1id " +
								"  left join i13docs on d.docsetid = i13docs.docsetid " +
								"  where d.docid = ",
								"  and d.docsetid = ",
								" "}, 
							new IPBValue[] {
								ln_document_number,
								ll_docset_number}), 
							new DBOutputVarInfo[] {
								new DBOutputVarInfo(false)}), 
						new IPBValue[] {
						ln_document_number,
						ll_docset_number}, lv_property_values, 
						new PBDataType[] {
						PBDataType.Long}, this.itrans_dw);

					ln_i33l1id = (PBLong)lv_property_values[0];
					if (this.itrans_dw.SQLCode != 0) {
						lstr_web_input_list.ws_status = -1;
						lstr_web_input_list.ws_message = @"Error in SQL statement retrieving property information from ECM. SQL Error: " + this.itrans_dw.SQLErrText;

						return lstr_web_input_list;
					}

					// Null ids from the left joins are turned into 0. For example, a document with
					// a name link but no property link is passed with property 0 and its real name
					// number.
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull ((PBAny)ln_i33l1id)) {
						ln_i33l1id = 0;
					}

					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull ((PBAny)ln_i11l1id)) {
						ln_i11l1id = 0;
					}

					// The returned structure replaces lstr_web_input_list on each pass, so the
					// value after the last document is what this method returns. Each call passes
					// an empty string together with user_id.
					lstr_web_input_list = Sybase.PowerBuilder.PBSystemFunctions.PBClone(of_add_dw_input_pitt(
						ln_document_number, ls_precis, 
						ldt_regdate, 
						ln_i33l1id, 
						ln_i11l1id, 
						new PBString(
						@""), 
						user_id));

					// Moves to the next stored pair. The loop stops once ln_count passes the upper
					// bound of the document array.
					ln_count = ln_count + 1;
				}

				return lstr_web_input_list;
			}
		}
