/*
 * Connects a transaction, held in the itrans_dw field, from an INI profile section, then uses it
 * to build a list of one user's documents with their customer name and property numbers.
 * of_get_allocation_list_valsadex calls of_connect_trans first. It then reads the user's document
 * and docset ids through a cursor into two parallel arrays and closes the cursor. Next it runs
 * per-document selects and hands each row to of_add_dw_input_valsadex. of_connect_trans replaces
 * itrans_dw on every call, and the list function disconnects it before returning.
 */
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_dataworks : PBNonVisualObject
{
	#region User-Defined Functions

	/// <summary>
	/// Reads login, server and DBParm settings from the section a_database of the INI file and
	/// connects itrans_dw. LogID, LogPass and DBParm go through of_decrypt only when the section's
	/// Encrypted key equals "Y". The returned result gets ws_status -1 and a message only when the
	/// connect leaves a nonzero SQLCode; otherwise it is returned as created.
	/// </summary>
	[PBFunction("of_connect_trans", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__db_connection_result of_connect_trans(PBString a_database)
	{
		c__vl_cst_encryptor vl_cst_encryptor = null;
		PBString ls_vision_db_file = default(PBString);
		PBString ls_database = default(PBString);
		PBString ls_value = default(PBString);
		PBString ls_encrypted = default(PBString);
		PBString ls_key = default(PBString);
		PBLong ll_value = default(PBLong);
		c__db_connection_result lc__result = (c__db_connection_result)PBSession.CurrentSession.CreateInstance(typeof(c__db_connection_result));

		vl_cst_encryptor = (c__vl_cst_encryptor)CreateInstance(typeof(c__vl_cst_encryptor));

		// Connect to the database
		itrans_dw = (PBTransaction)CreateInstance(typeof(PBTransaction));
		ls_key = "<encryption-key>";
		// With AutoCommit off, statements on this transaction are not committed one at a time.
		itrans_dw.AutoCommit = false;
		ls_vision_db_file = "c:\\visiondb.ini";
		ls_database = a_database;

		// An absent Encrypted key reads as "N", so the stored values are used as they are unless
		// the section says "Y".
		ls_encrypted = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_vision_db_file, ls_database, "Encrypted", "N");

		// Username
		ls_value = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_vision_db_file, ls_database, "LogID", " ");
		// Missing LogID, LogPass and other keys default to a single space, and that space is
		// decrypted or used like any other value.
		if (ls_encrypted == "Y")
		{
			itrans_dw.LogID = vl_cst_encryptor.of_decrypt(ls_value, ls_key);
		}
		else
		{
			itrans_dw.LogID = ls_value;
		}

		// Password
		ls_value = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_vision_db_file, ls_database, "LogPass", " ");
		if (ls_encrypted == "Y")
		{
			itrans_dw.LogPass = vl_cst_encryptor.of_decrypt(ls_value, ls_key);
		}
		else
		{
			itrans_dw.LogPass = ls_value;
		}

		// DBMS
		itrans_dw.DBMS = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_vision_db_file, ls_database, "DBMS", " ");
		// Database
		itrans_dw.Database = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_vision_db_file, ls_database, "DataBase", " ");
		// Server
		itrans_dw.ServerName = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_vision_db_file, ls_database, "ServerName", " ");
		// DBParm
		ls_value = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_vision_db_file, ls_database, "DBParm", " ");
		if (ls_encrypted == "Y")
		{
			itrans_dw.DBParm = vl_cst_encryptor.of_decrypt(ls_value, ls_key);
		}
		else
		{
			itrans_dw.DBParm = ls_value;
		}
		// The connect option is prefixed after decryption, so the stored value never holds it. For
		// example, a stored DBParm of "Database='x'" becomes
		// "ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',Database='x'".
		// SQL_DRIVER_NOPROMPT tells the ODBC driver not to show a login dialog.
		itrans_dw.DBParm = "ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT'," + itrans_dw.DBParm;

		// The encryptor is destroyed after all three decrypt calls and before the connect, which
		// does not need it.
		PBSession.CurrentSession.DestroyObject(vl_cst_encryptor);

		// Start performs the connect on itrans_dw; its outcome is read only from SQLCode
		// afterwards.
		PBSQL.Start(PBSession.CurrentSession.rtthis, itrans_dw, c__traveller.GetCurrentApplication().FreeDBLibraries);

		ll_value = itrans_dw.SQLCode;
		if (ll_value != 0)
		{
			lc__result.ws_status = -1;
			lc__result.ws_message = "Error - Cannot Connect to the Property Database: " + itrans_dw.SQLErrText;
		}

		return lc__result;
	}

	/// <summary>
	/// Connects to the section named by DocMgmt/Database and returns a c__web_input_list built by
	/// of_add_dw_input_valsadex for each matching document of author user_id. It returns status -1
	/// and a message only when the cursor fails to open. Errors in the per-document selects are
	/// shown in a message box, and the loop goes on.
	/// </summary>
	[PBFunction("of_get_allocation_list_valsadex", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__web_input_list of_get_allocation_list_valsadex(PBString user_id)
	{
		PBLong ll_SQLCode = default(PBLong);
		PBLong ll_rowcount = default(PBLong);
		PBLong ll_docset = default(PBLong);
		PBLong ll_doc_id = default(PBLong);
		PBLong ll_name_number = default(PBLong);
		PBLong ll_property_no = default(PBLong);
		PBUnboundedLongArray al_doc_id_array = new PBUnboundedLongArray();
		PBUnboundedLongArray al_doc_set_array = new PBUnboundedLongArray();
		PBString ls_sql = default(PBString);
		PBString ls_precis = default(PBString);
		PBDateTime ldt_regdat = default(PBDateTime);
		PBString ls_author = default(PBString);
		c__web_input_list lc__web_input_list = (c__web_input_list)PBSession.CurrentSession.CreateInstance(typeof(c__web_input_list));
		c__db_connection_result lc__db_connection_result = (c__db_connection_result)PBSession.CurrentSession.CreateInstance(typeof(c__db_connection_result));
		DBCursor lds_doc_set_data1 = null;
		PBString ls_datawks_import_classes = default(PBString);
		PBString ls_database = default(PBString);
		PBString ls_dataworks_query = default(PBString);

		ls_datawks_import_classes = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DataworksImportClasses"), new PBString(""));
		// This DocMgmt value names the INI section passed to of_connect_trans.
		ls_database = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("Database"), new PBString(""));
		// A missing DataworksAllocateQuery key falls back to "Talvovex".
		ls_dataworks_query = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DataworksAllocateQuery"), new PBString("Talvovex"));

		// The method does not branch on this result; the first error check comes after the cursor
		// opens.
		lc__db_connection_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(this.of_connect_trans(ls_database));

		// The cursor fetches docsetid and docid for current documents (currentflag '1', REVLONG1
		// 0, non-null precis) outside class 85. The ? is bound to user_id.
		lds_doc_set_data1 = new DBCursor("DBVARPrefix_c1", new string[] {
      "   Select d.docsetid,d.docid " +
        "   from document d " +
        "left join dbo.docset on d.docsetid = docset.docsetid " +
        "left join class on docset.classid = class.classid " +
        "where class.classid <> 85 and " +
        "d.currentflag = '1' and " +
        "d.REVLONG1 = 0 and " +
        "d.precis is not null " +
        "" +
        "" +
        "and d.author =?" },

        new IPBValue[] { user_id },
        itrans_dw);

		if (lds_doc_set_data1 == null)
		{
			lds_doc_set_data1 = new DBCursor("DBVARPrefix_c1", new string[] {
        "   Select d.docsetid,d.docid " +
          "   from document d " +
          "left join dbo.docset on d.docsetid = docset.docsetid " +
          "left join class on docset.classid = class.classid " +
          "where class.classid <> 85 and " +
          "d.currentflag = '1' and " +
          "d.REVLONG1 = 0 and " +
          "d.precis is not null " +
          "" +
          "and d.author =?" },

          new IPBValue[] { user_id },
          itrans_dw);
		}

		PBSQL.Open(PBSession.CurrentSession.rtthis, lds_doc_set_data1);

		// On an open failure the transaction is disconnected and the still-empty list is returned,
		// carrying the error text.
		if ((bool)(itrans_dw.SQLCode != 0))
		{
			lc__web_input_list.ws_status = -1;
			lc__web_input_list.ws_message = "Error - ECM Data Retrieve -  Error openning cursor for SQL statement & retrieving document information. \r\n" +
				"SQL Error: " + itrans_dw.SQLErrText;
			PBSQL.Stop(PBSession.CurrentSession.rtthis, itrans_dw);
			return lc__web_input_list;
		}

		ll_SQLCode = 0;
		ll_rowcount = 0;

		// Any nonzero SQLCode ends the loop, whether it is 100 for no more rows or an error, and
		// both cases are handled the same way.
		while (true)
		{
			PBDataType[] pbtypes1 = new PBDataType[] {
        PBDataType.Long,
        PBDataType.Long
      };
			IPBValue[] pbvalues1 = new IPBValue[] {
        ll_docset,
        ll_doc_id
      };
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_doc_set_data1, new DBStatement(
			  new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), pbtypes1, pbvalues1);
			ll_docset = (PBLong)pbvalues1[0];
			ll_doc_id = (PBLong)pbvalues1[1];

			ll_SQLCode = itrans_dw.SQLCode;
			if (ll_SQLCode == 0)
			{
				ll_rowcount++;
				// Extend grows both arrays to ll_rowcount, so each fetched pair lands at the same
				// 1-based index. For example, the third row goes into slot 3 of both arrays, which
				// keeps them parallel.
				al_doc_id_array[al_doc_id_array.Extend((int)ll_rowcount)] = ll_doc_id;
				al_doc_set_array[al_doc_set_array.Extend((int)ll_rowcount)] = ll_docset;
			}


			if ((bool)(ll_SQLCode != 0))
			{
				break;
			}

		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, lds_doc_set_data1);
		// The cursor is already closed here, and ll_rowcount is reused as the 1-based index into
		// the parallel arrays.
		ll_rowcount = 1;
		// UpperBound is 0 when no rows were fetched, so the loop is skipped and the list created
		// at the start is returned.
		while ((bool)(ll_rowcount <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(al_doc_id_array)))
		{
			ll_doc_id = (PBLong)al_doc_id_array[ll_rowcount];
			ll_docset = (PBLong)al_doc_set_array[ll_rowcount];

			// Document details
			IPBValue[] pbvalues2 = new IPBValue[] {
				ls_precis,
				ldt_regdat,
				ls_author
			};
			// A singleton select keyed by docid and docsetid; the two values are bound between the
			// string pieces. Its SQLCode is not checked before the outputs are read.
			PBSQL.Select(PBSession.CurrentSession.rtthis,
				new DBStatement(
					new DBStatement(new string[] {
						"select d.precis,d.regdat,d.author     from document d    where d.docid = ",
						"    and d.docsetid = ",
						" " },
						new IPBValue[] { ll_doc_id, ll_docset }),
					new DBOutputVarInfo[] {
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)
					}),
				new IPBValue[] { ll_doc_id, ll_docset },
				pbvalues2,
				new PBDataType[] {
					PBDataType.String,
					PBDataType.DateTime,
					PBDataType.String
				}, itrans_dw);
			ls_precis = (PBString)pbvalues2[0];
			ldt_regdat = (PBDateTime)pbvalues2[1];
			ls_author = (PBString)pbvalues2[2];

			// Customer name number
			IPBValue[] pbvalues3 = new IPBValue[] { ll_name_number };
			// "top 1" limits the result to one row when the joins match several. The left joins
			// allow namenumber to come back null.
			PBSQL.Select(PBSession.CurrentSession.rtthis,
				new DBStatement(
					new DBStatement(new string[] {
						"select top 1 i11l1.namenumber     from document d    left join docset on d.docsetid = docset.docsetid    left join class on docset.classid = class.classid    left join i11docs on d.docsetid = i11docs.docsetid    left join i11l1 on i11docs.i11l1id = i11l1.i11l1id    left join i13docs on d.docsetid = i13docs.docsetid    where d.docid = ",
						"    and d.docsetid = ",
						" " },
						new IPBValue[] { ll_doc_id, ll_docset }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				new IPBValue[] { ll_doc_id, ll_docset },
				pbvalues3,
				new PBDataType[] { PBDataType.Long },
				itrans_dw);
			ll_name_number = (PBLong)pbvalues3[0];

			// A failure is reported in a message box, but the loop continues with whatever value
			// was read.
			if ((bool)(itrans_dw.SQLCode != 0))
			{
				Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("ECM Data Retrieve Error", "Error in SQL statement retrieving Customer name information from ECM.\r\n" +
					"SQL Error: " + itrans_dw.SQLErrText + "\r\n\r\nSQL Statement:" + ls_sql,
					new PBIconValue(PBIcon.Exclamation));
			}

			// Property number
			IPBValue[] pbvalues4 = new IPBValue[] { ll_property_no };
			// Same pattern as the name number, taking the first f1_Property_No reached through the
			// i33 joins.
			PBSQL.Select(PBSession.CurrentSession.rtthis,
				new DBStatement(
					new DBStatement(new string[] {
						"select top 1 i33l1.f1_Property_No     from Document d    left join docset on d.docsetid = docset.docsetid    left join class on docset.classid = class.classid    left join i33docs on d.docsetid = i33docs.docsetid    left join i33l1 on i33docs.i33l1id = i33l1.i33l1id    left join i13docs on d.docsetid = i13docs.docsetid    where d.docid = ",
						"    and d.docsetid = ",
						" " },
						new IPBValue[] { ll_doc_id, ll_docset }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				new IPBValue[] { ll_doc_id, ll_docset },
				pbvalues4,
				new PBDataType[] { PBDataType.Long },
				itrans_dw);
			ll_property_no = (PBLong)pbvalues4[0];

			if ((bool)(itrans_dw.SQLCode != 0))
			{
				Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("ECM Data Retrieve Error", "Error in SQL statement  retrieving property information from ECM.\r\n" +
					"SQL Error: " + itrans_dw.SQLErrText + "\r\n\r\nSQL Statement:" + ls_sql,
					new PBIconValue(PBIcon.Exclamation));
			}

			// Null numbers become 0 before they are passed on, so a document with no property link
			// is added with property 0.
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ll_property_no))
			{
				ll_property_no = 0;
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ll_name_number))
			{
				ll_name_number = 0;
			}
			// The list is replaced each time with a clone of what of_add_dw_input_valsadex
			// returns, so that function must give back the whole list built so far; when no rows
			// match, the empty list created at the start is returned.
			lc__web_input_list = Sybase.PowerBuilder.PBSystemFunctions.PBClone(this.of_add_dw_input_valsadex(ll_doc_id, ls_precis, ldt_regdat, ll_property_no, ll_name_number, new PBString(""), user_id));

			ll_rowcount += 1;
		}

		// The transaction is disconnected only after every document has been processed.
		PBSQL.Stop(PBSession.CurrentSession.rtthis, itrans_dw);
		return lc__web_input_list;
	}


	#endregion
}
