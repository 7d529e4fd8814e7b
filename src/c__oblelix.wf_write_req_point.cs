/*
 * Three private helpers on c__oblelix work with two database connections: the application's shared
 * sqlca transaction and a property-system transaction that the object keeps in proptransobj.
 * wf_write_req_point adds one coordinate row for a request on sqlca, then commits or rolls back.
 * of_setup_prop_trans reads a one-letter property-system code from sqlca and picks an ini section
 * from it. It then fills proptransobj from that section, decrypting some values, connects, and
 * reports failure in a c__db_connection_result. of_get_house_number is a pure string helper that
 * pulls a numeric house number out of free-text address text.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using WebSystemFunctions = Sybase.PowerBuilder.Web.PBSystemFunctions;

public partial class c__oblelix : PBNonVisualObject
{
	#region "constructor"
	
	#endregion
	
	#region "utility functions" 
	
	/// <summary>
	/// Writes nothing when either coordinate is missing or zero, so a request only gets points that
	/// have real coordinates.
	/// </summary>
	private void wf_write_req_point(PBLong a_req_id, PBString a_xcoord, PBString a_ycoord, PBString a_near_addr, PBString a_pt_desc)
	{
		/************************************************************************************
			Adds a Point entry for a Request
			Returns Void
		 ************************************************************************************/
		
		PBLong l_req_id = PBLong.DefaultValue;
		PBString l_xcoord = PBString.DefaultValue, l_ycoord = PBString.DefaultValue;
		PBString l_pt_desc = PBString.DefaultValue, l_near_addr = PBString.DefaultValue;
		
		l_req_id = a_req_id;
		l_xcoord = a_xcoord;
		l_ycoord = a_ycoord;
		l_near_addr = a_near_addr;
		l_pt_desc = a_pt_desc;
		
		// Both tests run on the trimmed text, so "  0 " and "   " both count as missing; "0.0"
		// does not and is written.
		if ((PBSystemFunctions.Trim(l_xcoord) == "" | PBSystemFunctions.Trim(l_xcoord) == "0"))
		{
			return;
		}
		if ((PBSystemFunctions.Trim(l_ycoord) == "" | PBSystemFunctions.Trim(l_ycoord) == "0"))
		{
			return;
		}
		
		// Autocommit is switched off so the insert stays uncommitted until the explicit commit or
		// rollback below decides its fate.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
		
		IntPtr l_rtthis = PBSession.CurrentSession.rtthis;
		// The five values are bound in column order, the request id first and then x, y, nearest
		// address and description.
		DBStatement l_insert_stmt = new DBStatement(new string[] {"insert INTO sr_req_points "+
		"   (request_id,   x_coord_txt,   y_coord_txt,   nearest_addr,   point_desc) "+
		"  VALUES (", ",   ", ",   ", ",   ", ",   ", ")"},
			new IPBValue[] {
			l_req_id,
			l_xcoord,
			l_ycoord,
			l_near_addr,
			l_pt_desc});
		
		PBSQL.Insert(l_rtthis,l_insert_stmt
			,new IPBValue[] {
			l_req_id,
			l_xcoord,
			l_ycoord,
			l_near_addr,
			l_pt_desc},
			c__traveller.GetCurrentApplication().sqlca);
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
		// SQLCode 0 means the insert succeeded, so it is committed; any other code rolls the
		// insert back.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
		}
		
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
	}
	
	/// <summary>
	/// Returns a result whose ws_status is set to -1 with a message when the property code is
	/// unknown or the connect fails; otherwise the status is left as the new instance has it.
	/// proptransobj is assigned a new transaction on every call.
	/// </summary>
	private c__db_connection_result of_setup_prop_trans()
	{
		c__vl_cst_encryptor l_cst_encryptor = null;
		PBString l_transid = PBString.DefaultValue;
		PBString l_encrypt_pass = PBString.DefaultValue, l_prop_ini_path = PBString.DefaultValue, l_encrypt_flag = PBString.DefaultValue, l_prop_entry = PBString.DefaultValue;
		PBString l_prop = PBString.DefaultValue;
		PBLong l_rtn_code = PBLong.DefaultValue;
		// The result object comes from the session so the caller receives a PowerBuilder instance
		// it can read and destroy.
		c__db_connection_result l_connection_result = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
		
		l_cst_encryptor = (c__vl_cst_encryptor)CreateInstance(typeof(c__vl_cst_encryptor));
		// The transaction is stored on the instance rather than in a local, so it outlives this
		// call.
		this.proptransobj = (Sybase.PowerBuilder.PBTransaction)CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
		l_encrypt_pass = "<ENCRYPTION_KEY>";
		this.proptransobj.AutoCommit = false;
		l_prop_ini_path = "c:\\visiondb.ini";
		// The select writes its single string column back into this array, and the value is read
		// from index 0 after the call.
		IPBValue[] l_ret_data = new IPBValue[] {
		l_prop};
		
		IntPtr l_rtthis = PBSession.CurrentSession.rtthis;
		PBString l_prop_trim;
		DBStatement l_select_stmt = new DBStatement(new string[] {"select sys_property "+
		"    from sr_parameters "}, null);
		DBStatement l_prepared_select = new DBStatement(l_select_stmt, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
		
		PBSQL.Select(l_rtthis,l_prepared_select
			,null
			,l_ret_data
			,new PBDataType[] {PBDataType.String},
			c__traveller.GetCurrentApplication().sqlca);
		// istr_prop_sys keeps the raw, untrimmed code, while the section choice below uses the
		// trimmed copy.
		l_prop = (PBString)(l_ret_data[0]);
		this.istr_prop_sys = l_prop;
		
		l_prop_trim = PBSystemFunctions.Trim(l_prop);
		// Each one-letter code selects an ini section name; pairs such as F/Z and V/W share one
		// section.
		if (l_prop_trim == "A")
		{
			l_transid = "Aquarate";
		}
		else if (l_prop_trim == "C")
		{
			l_transid = "Community";
		}
		else if (l_prop_trim == "P")
		{
			l_transid = "Proclaim";
		}
		else if (l_prop_trim == "F" || l_prop_trim == "Z")
		{
			l_transid = "Fujitsu";
		}
		else if (l_prop_trim == "G")
		{
			l_transid = "Prop.Gov";
		}
		else if (l_prop_trim == "S")
		{
			l_transid = "Generic";
		}
		else if (l_prop_trim == "V" || l_prop_trim == "W")
		{
			l_transid = "Authority";
		}
		else if (l_prop_trim == "B")
		{
			l_transid = "Pathway";
		}
		else if (l_prop_trim == "D")
		{
			l_transid = "Pathway_Oracle";
		}
		else if (l_prop_trim == "M")
		{
			l_transid = "Council Manager";
		}
		else if (l_prop_trim == "L")
		{
			l_transid = "Lynx";
		}
		else
		{
			// On an unknown code the result is marked failed, but the code still goes on to read
			// the ini file and try to connect.
			l_connection_result.ws_status = (PBLong)(-1);
			l_connection_result.ws_message = "No Property System Connected";
		}
		
		// The Encrypted key defaults to "N", so a section without it is read as plain text; only
		// an exact "Y" turns on decryption.
		l_encrypt_flag = WebSystemFunctions.ProfileString(l_prop_ini_path,l_transid,"Encrypted","N");
		l_prop_entry = WebSystemFunctions.ProfileString(l_prop_ini_path,l_transid,"LogID"," ");
		// Only LogID, LogPass and DBParm go through the decryptor; DBMS, Database and ServerName
		// are always read as plain text.
		if (l_encrypt_flag == "Y")
		{
			this.proptransobj.LogID = l_cst_encryptor.of_decrypt(l_prop_entry,l_encrypt_pass);
		}
		else
		{
			this.proptransobj.LogID = l_prop_entry;
		}
		
		// decrypt password and place into logpass attribute
		l_prop_entry = WebSystemFunctions.ProfileString(l_prop_ini_path,l_transid,"LogPass"," ");
		if (l_encrypt_flag == "Y")
		{
			this.proptransobj.LogPass = l_cst_encryptor.of_decrypt(l_prop_entry,l_encrypt_pass);
		}
		else
		{
			this.proptransobj.LogPass = l_prop_entry;
		}
		// A missing key comes back as a single space rather than an empty string.
		this.proptransobj.DBMS          = WebSystemFunctions.ProfileString(l_prop_ini_path,l_transid,"DBMS"," ");
		this.proptransobj.Database      = WebSystemFunctions.ProfileString(l_prop_ini_path,l_transid,"DataBase"," ");
		this.proptransobj.ServerName = WebSystemFunctions.ProfileString(l_prop_ini_path,l_transid,"ServerName"," ");
		
		// decrypt the DBParm, then prefix it with the connect options of the property DBMS connection string
		l_prop_entry = WebSystemFunctions.ProfileString(l_prop_ini_path,l_transid,"DBParm"," ");
		if (l_encrypt_flag == "Y")
		{
			this.proptransobj.DBParm = l_cst_encryptor.of_decrypt(l_prop_entry,l_encrypt_pass);
		}
		else
		{
			this.proptransobj.DBParm = l_prop_entry;
		}
		// The ODBC driver-connect options are put in front of whatever DBParm was read, so the
		// driver connects without showing a prompt dialog.
		this.proptransobj.DBParm = new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + this.proptransobj.DBParm;
		
		((IPBSession)PBSession.CurrentSession).DestroyObject(l_cst_encryptor);
		
		// This connect runs after the decryptor has been destroyed, since every decrypted value is
		// already stored on proptransobj.
		PBSQL.Start(PBSession.CurrentSession.rtthis,this.proptransobj,c__traveller.GetCurrentApplication().FreeDBLibraries);
		l_rtn_code = this.proptransobj.SQLCode;
		// A nonzero SQLCode after connecting marks the result failed and appends the driver's
		// error text to the message.
		if (l_rtn_code != (PBLong)(0))
		{
			l_connection_result.ws_status = (PBLong)(-1);
			l_connection_result.ws_message = new PBString("Error - Cannot Connect to the Property Database: ") + this.proptransobj.SQLErrText;
		}
		
		return l_connection_result;
	}
	
	/// <summary>
	/// Returns a string of digits, or "" when no numeric part is found. Checks run in order and the
	/// first numeric candidate wins: text after "/", then text before "-", then text before the
	/// first space, then the whole part with its last character dropped, then the whole part as is.
	/// </summary>
	private PBString of_get_house_number(PBString a_house_suffix)
	{
		PBString l_house_no = PBString.DefaultValue, l_house_suffix = PBString.DefaultValue;
		PBString l_part = PBString.DefaultValue;
		PBLong l_pos = PBLong.DefaultValue, l_pos2 = PBLong.DefaultValue, l_len = PBLong.DefaultValue;
		
		l_house_suffix = a_house_suffix;
		
		if (l_house_suffix != "")
		{
			// Input longer than 25 characters is cut to its first 25 before any search.
			if (PBSystemFunctions.Len(l_house_suffix) > (PBLong)(25))
			{
				l_house_suffix = PBSystemFunctions.Left(l_house_suffix, (PBLong)(25));
			}
			l_part = l_house_suffix;
			
			// look for keywords like "unit", "level", etc. and if found take the part after it
			l_pos =  PBSystemFunctions.Pos(PBSystemFunctions.Upper(l_house_suffix),"UNIT");
			if (l_pos != (PBLong)(0))
			{
				l_part = PBSystemFunctions.Mid(l_house_suffix,l_pos + (PBLong)(4));
			}
			// Every keyword search runs on the full suffix and overwrites l_part, so when several
			// appear the last one in this list wins. The positions come from an upper-cased copy
			// of the same length, so they line up with the original text.
			l_pos =  PBSystemFunctions.Pos(PBSystemFunctions.Upper(l_house_suffix),"FLAT");
			if (l_pos != (PBLong)(0))
			{
				l_part = PBSystemFunctions.Mid(l_house_suffix,l_pos + (PBLong)(4));
			}
			l_pos =  PBSystemFunctions.Pos(PBSystemFunctions.Upper(l_house_suffix),"LEVEL");
			if (l_pos != (PBLong)(0))
			{
				l_part = PBSystemFunctions.Mid(l_house_suffix,l_pos + (PBLong)(5));
			}
			l_pos =  PBSystemFunctions.Pos(PBSystemFunctions.Upper(l_house_suffix),"SHOP");
			if (l_pos != (PBLong)(0))
			{
				l_part = PBSystemFunctions.Mid(l_house_suffix,l_pos + (PBLong)(4));
			}
			l_pos =  PBSystemFunctions.Pos(PBSystemFunctions.Upper(l_house_suffix),"SUITE");
			if (l_pos != (PBLong)(0))
			{
				l_part = PBSystemFunctions.Mid(l_house_suffix,l_pos + (PBLong)(5));
			}
			l_pos =  PBSystemFunctions.Pos(PBSystemFunctions.Upper(l_house_suffix),"OUTSIDE");
			if (l_pos != (PBLong)(0))
			{
				l_part = PBSystemFunctions.Mid(l_house_suffix,l_pos + (PBLong)(7));
			}
			
			// check for a "/", this is usually how the unit no is stored
			l_pos =  PBSystemFunctions.Pos(l_part,"/");
			// Example: "1/2-4 Main Street" gives "2-4 Main Street" after the "/". That text is not
			// numeric, so the cut at its "-" leaves "2", which is returned.
			if (l_pos != (PBLong)(0))
			{
				l_house_no = PBSystemFunctions.Mid(l_part,l_pos + (PBLong)(1));
				if (PBSystemFunctions.IsNumber(l_house_no))
				{
					// we are done
					return l_house_no;
				}
				else
				{
					// see if there is a "-" and remove it if there is, "1/2-4 Main Street"
					l_pos2 =  PBSystemFunctions.Pos(l_house_no,"-");
					if (l_pos2 != (PBLong)(0))
					{
						l_house_no = PBSystemFunctions.Left(l_house_no,l_pos2 - (PBLong)(1));
						if (PBSystemFunctions.IsNumber(l_house_no))
						{
							// we are done
							return l_house_no;
						}
					}
				}
			}
			
			// check for a "-", "1-2A Main Street"
			l_pos2 =  PBSystemFunctions.Pos(l_part,"-");
			// Example: for "Lot 5 10-12 Main" the "-" is at 9 and the space search, starting at 5,
			// finds 6. Mid from 7 with length 2 gives "10". With no such space before the dash,
			// the text before the dash is tried instead.
			if (l_pos2 != (PBLong)(0))
			{
				l_pos =  PBSystemFunctions.Pos(l_part," ",l_pos2 - (PBLong)(4));
				if (l_pos != (PBLong)(0) && l_pos < l_pos2)
				{
					l_house_no = PBSystemFunctions.Mid(l_part,l_pos + (PBLong)(1),l_pos2 - l_pos - (PBLong)(1));
					if (PBSystemFunctions.IsNumber(l_house_no))
					{
						// we are done
						return l_house_no;
					}
				}
				else
				{
					l_house_no = PBSystemFunctions.Left(l_part,l_pos2 - (PBLong)(1));
					if (PBSystemFunctions.IsNumber(l_house_no))
					{
						// we are done
						return l_house_no;
					}
				}
			}
			
			// look for the first space and take the preceding chars, "1 Main Street"
			l_pos =  PBSystemFunctions.Pos(l_part," ");
			// Example: "1 Main Street" gives "1", the text before the first space.
			if (l_pos != (PBLong)(0))
			{
				l_house_no = PBSystemFunctions.Left(l_part,l_pos - (PBLong)(1));
				if (PBSystemFunctions.IsNumber(l_house_no))
				{
					// we are done
					return l_house_no;
				}
			}
			
			// if value is still not found then drop the last character and check if the rest is numeric, "1A"
			if (!PBSystemFunctions.IsNumber(l_part))
			{
				// Example: "1A" has no separator, so dropping the last character gives "1".
				l_len = PBSystemFunctions.Len(l_part);
				l_house_no = PBSystemFunctions.Left(l_part,l_len - (PBLong)(1));
				if (PBSystemFunctions.IsNumber(l_house_no))
				{
					// we are done
					return l_house_no;
				}
			}
			
			// we are done, send back the suffix if it is numeric only
			if (!PBSystemFunctions.IsNumber(l_part))
			{
				// Once every extraction has failed, the whole part is returned only when it is
				// itself numeric.
				a_house_suffix = "";
			}
			else
			{
				a_house_suffix = l_part;
			}
		}
		else
		{
			// An empty input skips every check and returns "".
			a_house_suffix = "";
		}
		
		return a_house_suffix;
	}
	
	#endregion
	
	#region "user events"
	
	#endregion
}
