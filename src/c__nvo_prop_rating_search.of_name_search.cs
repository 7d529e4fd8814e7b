/*
 * Prepares a connection to a configured external property system and runs a name search against
 * it. of_name_search is the entry point. It first calls of_connect_prop_sys, which reads the
 * system code from sr_parameters, picks the matching section of a fixed INI file and connects the
 * shared transaction proptransobj. It then reads the parameters again, stores a display name in
 * istr_prop_sys_name and, for codes "P" and "M", fills extra instance lists before handing the
 * search to of_retrieve. of_cm_setup runs its queries through proptransobj, so it only works after
 * of_connect_prop_sys has connected.
 */
using System;
using PowerBuilder = Sybase.PowerBuilder;
	[PowerBuilder.PBGroupAttribute("nvo_prop_rating_search", PowerBuilder.PBGroupType.UserObject, "c:\\devt\\src\\belnenor\\velsavik.pbl", null)]
	public partial class c__nvo_prop_rating_search : PowerBuilder.PBNonVisualObject
	{
		/// <summary>
		/// Returns a clone of whatever of_retrieve produces for the given search. Connection,
		/// parameter lookup and per-system setup all happen first, because of_retrieve works from
		/// the instance state they leave behind.
		/// </summary>
		[PowerBuilder.PBFunctionAttribute("of_name_search", PowerBuilder.PBModifier.Public, PowerBuilder.PBFunctionType.Function)]
		public virtual c__name_search_result of_name_search(c__name_search a_name_search)
		{
			c__name_search_result result = (c__name_search_result)((PowerBuilder.IPBSession)PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search_result));
			c__db_connection_result connectResult = (c__db_connection_result)((PowerBuilder.IPBSession)PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
			connectResult = PowerBuilder.PBSystemFunctions.PBClone(this.of_connect_prop_sys());
			// The connection status is only recorded here. Execution goes on to the parameter
			// query and of_retrieve even when the connect failed, so later code must check
			// il_prop_connect itself.
			this.il_prop_connect = connectResult.ws_status;
			// The two current field values fill the output slots. The Select writes the fetched
			// columns back into this array, so the values are read out of args_ afterwards.
			PowerBuilder.IPBValue[] args_ = new PowerBuilder.IPBValue[]
			{
				this.istr_addr_type,
				this.istr_prop_type
			};
			// The query runs on the application's default transaction, not on proptransobj. It has
			// no WHERE clause, so it relies on sr_parameters supplying the single row wanted.
			PowerBuilder.DB.PBSQL.Select(PowerBuilder.Web.PBSession.CurrentSession.rtthis, new PowerBuilder.DB.DBStatement(new PowerBuilder.DB.DBStatement(new string[]
			{
				"select wb_atype,sys_property     from sr_parameters "
			}, null), new PowerBuilder.DB.DBOutputVarInfo[]
			{
				new PowerBuilder.DB.DBOutputVarInfo(false),
				new PowerBuilder.DB.DBOutputVarInfo(false)
			}), null, args_, new PowerBuilder.PBDataType[]
			{
				PowerBuilder.PBDataType.String,
				PowerBuilder.PBDataType.String
			}, c__traveller.GetCurrentApplication().sqlca);
			// wb_atype goes to istr_addr_type and sys_property to istr_prop_type. The order
			// matches the select list.
			this.istr_addr_type = (PowerBuilder.PBString)args_[0];
			this.istr_prop_type = (PowerBuilder.PBString)args_[1];
			PowerBuilder.PBString propType = this.istr_prop_type;
			// This comparison uses the untrimmed code, unlike of_connect_prop_sys, which trims it
			// before choosing an INI section. A code stored with padding can therefore connect but
			// match none of these branches.
			if (propType == new PowerBuilder.PBString("P"))
			{
				this.istr_prop_sys_name = new PowerBuilder.PBString("Proclaim");
				// For "P" the exclusion lists istr_ra_desc and istr_pt_desc are built from
				// application INI settings.
				this.of_stack_excludes();
			}
			else if (propType == new PowerBuilder.PBString("M"))
			{
				this.istr_prop_sys_name = new PowerBuilder.PBString("Council Manager");
				// For "M" the communication-type IDs are looked up. This depends on proptransobj,
				// which the connect call above has just opened.
				this.of_cm_setup();
			}
			else if (propType == new PowerBuilder.PBString("L"))
			{
				this.istr_prop_sys_name = new PowerBuilder.PBString("Lynx");
			}
			else if (propType == new PowerBuilder.PBString("B") || propType == new PowerBuilder.PBString("D"))
			{
				this.istr_prop_sys_name = new PowerBuilder.PBString("GEAC Pathway");
			}
			else if (propType == new PowerBuilder.PBString("G"))
			{
				this.istr_prop_sys_name = new PowerBuilder.PBString("Prop.Gov");
			}
			else if (propType == new PowerBuilder.PBString("V"))
			{
				this.istr_prop_sys_name = new PowerBuilder.PBString("Authority(Parcel)");
			}
			else if (propType == new PowerBuilder.PBString("W"))
			{
				this.istr_prop_sys_name = new PowerBuilder.PBString("Authority(Assessment)");
			}
			else if (propType == new PowerBuilder.PBString("X"))
			{
				// Codes with no branch here leave istr_prop_sys_name unchanged.
				this.istr_prop_sys_name = new PowerBuilder.PBString("Magiq");
			}
			result = PowerBuilder.PBSystemFunctions.PBClone(this.of_retrieve(a_name_search));
			return result;
		}

		/// <summary>
		/// Resolves five fixed communication-type labels to IDs in the property database's
		/// NA_CommunicationType table. The IDs go into il_com_type_id, and the non-zero ones also
		/// go into the comma-separated istr_com_type_id.
		/// </summary>
		[PowerBuilder.PBFunctionAttribute("of_cm_setup", PowerBuilder.PBModifier.Public, PowerBuilder.PBFunctionType.Function)]
		public virtual void of_cm_setup()
		{
			PowerBuilder.PBLong position = PowerBuilder.PBLong.DefaultValue;
			PowerBuilder.PBLong counter = PowerBuilder.PBLong.DefaultValue;
			PowerBuilder.PBLong commTypeId = PowerBuilder.PBLong.DefaultValue;
			PowerBuilder.PBString commTypeName = PowerBuilder.PBString.DefaultValue;
			PowerBuilder.PBString commTypeLabel = PowerBuilder.PBString.DefaultValue;
			PowerBuilder.PBUnboundedStringArray commTypeNames = new PowerBuilder.PBUnboundedStringArray();
			position = new PowerBuilder.PBInt(0);
			counter = new PowerBuilder.PBInt(1);
			// Builds commTypeNames[1..5] = HOME, WORK, MOBILE, FAX, EMAIL. Extend grows the
			// unbounded array to the index being written.
			while (counter <= new PowerBuilder.PBInt(5))
			{
				commTypeName = new PowerBuilder.PBString("");
				if (counter == new PowerBuilder.PBInt(1))
				{
					commTypeLabel = new PowerBuilder.PBString("HOME");
				}
				else if (counter == new PowerBuilder.PBInt(2))
				{
					commTypeLabel = new PowerBuilder.PBString("WORK");
				}
				else if (counter == new PowerBuilder.PBInt(3))
				{
					commTypeLabel = new PowerBuilder.PBString("MOBILE");
				}
				else if (counter == new PowerBuilder.PBInt(4))
				{
					commTypeLabel = new PowerBuilder.PBString("FAX");
				}
				else if (counter == new PowerBuilder.PBInt(5))
				{
					commTypeLabel = new PowerBuilder.PBString("EMAIL");
				}
				position += 1;
				commTypeNames[commTypeNames.Extend((int)position)] = commTypeLabel;
				counter += 1;
			}
			// The second pass reuses position as the array index and counter as the next slot in
			// il_com_type_id, so the IDs land at indices 1 to 5 in label order.
			position = new PowerBuilder.PBInt(0);
			counter = new PowerBuilder.PBInt(0);
			commTypeName = new PowerBuilder.PBString("");
			this.istr_com_type_id = new PowerBuilder.PBString("");
			position = new PowerBuilder.PBInt(1);
			while (position <= PowerBuilder.PBSystemFunctions.UpperBound(commTypeNames))
			{
				commTypeName = (PowerBuilder.PBString)commTypeNames[position];
				// All five labels set above are non-empty, so each one is looked up.
				if (commTypeName != new PowerBuilder.PBString(""))
				{
					PowerBuilder.IPBValue[] outputs = new PowerBuilder.IPBValue[]
					{
						commTypeId
					};
					// Matches case-insensitively on a name prefix: the label is uppercased and a
					// '%' wildcard is appended. For example, "MOBILE" would match a name such as
					// "Mobile Phone". It uses proptransobj, not the application's default
					// transaction.
					PowerBuilder.DB.PBSQL.Select(PowerBuilder.Web.PBSession.CurrentSession.rtthis, new PowerBuilder.DB.DBStatement(new PowerBuilder.DB.DBStatement(new string[]
					{
						"select NA_CommunicationType.CommunicationTypeID     from NA_CommunicationType    Where Upper (NA_CommunicationType.Name)like Upper (",
						")+ '%' "
					}, new PowerBuilder.IPBValue[]
					{
						commTypeName
					}), new PowerBuilder.DB.DBOutputVarInfo[]
					{
						new PowerBuilder.DB.DBOutputVarInfo(false)
					}), new PowerBuilder.IPBValue[]
					{
						commTypeName
					}, outputs, new PowerBuilder.PBDataType[]
					{
						PowerBuilder.PBDataType.Long
					}, this.proptransobj);
					commTypeId = (PowerBuilder.PBLong)outputs[0];
					counter += 1;
					// Every looked-up ID is stored, zero included, so il_com_type_id keeps one
					// slot per label.
					this.il_com_type_id[this.il_com_type_id.Extend((int)counter)] = commTypeId;
					// Only non-zero IDs join the list, and each is followed by a comma. For
					// example, IDs 3, 7, 0, 9, 12 give "3,7,9,12," here.
					if (commTypeId != new PowerBuilder.PBInt(0))
					{
						this.istr_com_type_id += PowerBuilder.PBSystemFunctions.String(commTypeId) + new PowerBuilder.PBString(",");
					}
				}
				position += 1;
			}
			// Removes the final trailing comma, so "3,7,9,12," becomes "3,7,9,12". When no ID was
			// non-zero the string stays empty and is left alone.
			if (this.istr_com_type_id != new PowerBuilder.PBString(""))
			{
				this.istr_com_type_id = PowerBuilder.PBSystemFunctions.Left(this.istr_com_type_id, PowerBuilder.PBSystemFunctions.Len(this.istr_com_type_id) - new PowerBuilder.PBInt(1));
			}
		}

		/// <summary>
		/// Builds a new transaction object in proptransobj from the INI section for the configured
		/// system, then connects it. It returns a result whose ws_status is set to -1, with a
		/// message, on an unknown code or a failed connect.
		/// </summary>
		[PowerBuilder.PBFunctionAttribute("of_connect_prop_sys", PowerBuilder.PBModifier.Public, PowerBuilder.PBFunctionType.Function)]
		public virtual c__db_connection_result of_connect_prop_sys()
		{
			c__vl_cst_encryptor encryptor = null;
			PowerBuilder.PBString sectionName = PowerBuilder.PBString.DefaultValue;
			PowerBuilder.PBString iniFile = PowerBuilder.PBString.DefaultValue;
			PowerBuilder.PBString encrypted = PowerBuilder.PBString.DefaultValue;
			PowerBuilder.PBString iniValue = PowerBuilder.PBString.DefaultValue;
			PowerBuilder.PBString cryptKey = PowerBuilder.PBString.DefaultValue;
			PowerBuilder.PBLong sqlCode = PowerBuilder.PBLong.DefaultValue;
			c__db_connection_result result = (c__db_connection_result)((PowerBuilder.IPBSession)PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
			encryptor = (c__vl_cst_encryptor)this.CreateInstance(typeof(c__vl_cst_encryptor));
			this.proptransobj = (PowerBuilder.PBTransaction)this.CreateInstance(typeof(PowerBuilder.PBTransaction));
			cryptKey = new PowerBuilder.PBString("<ENCRYPTION_KEY>");
			// AutoCommit is turned off before connecting.
			this.proptransobj.AutoCommit = new PowerBuilder.PBBoolean(false);
			iniFile = new PowerBuilder.PBString("c:\\visiondb.ini");
			PowerBuilder.IPBValue[] outputs = new PowerBuilder.IPBValue[]
			{
				this.istr_prop_type
			};
			// Reads sys_property on the default transaction, overwriting istr_prop_type before the
			// section is chosen.
			PowerBuilder.DB.PBSQL.Select(PowerBuilder.Web.PBSession.CurrentSession.rtthis, new PowerBuilder.DB.DBStatement(new PowerBuilder.DB.DBStatement(new string[]
			{
				"select sys_property     from sr_parameters "
			}, null), new PowerBuilder.DB.DBOutputVarInfo[]
			{
				new PowerBuilder.DB.DBOutputVarInfo(false)
			}), null, outputs, new PowerBuilder.PBDataType[]
			{
				PowerBuilder.PBDataType.String
			}, c__traveller.GetCurrentApplication().sqlca);
			this.istr_prop_type = (PowerBuilder.PBString)outputs[0];
			// The code is trimmed here, so padding in the stored value does not stop a match.
			PowerBuilder.PBString propType = PowerBuilder.PBSystemFunctions.Trim(this.istr_prop_type);
			if (propType == new PowerBuilder.PBString("A"))
			{
				sectionName = new PowerBuilder.PBString("Aquarate");
			}
			else if (propType == new PowerBuilder.PBString("C"))
			{
				sectionName = new PowerBuilder.PBString("Community");
			}
			else if (propType == new PowerBuilder.PBString("P"))
			{
				sectionName = new PowerBuilder.PBString("Proclaim");
			}
			else if (propType == new PowerBuilder.PBString("F") || propType == new PowerBuilder.PBString("Z"))
			{
				sectionName = new PowerBuilder.PBString("Fujitsu");
			}
			else if (propType == new PowerBuilder.PBString("G"))
			{
				sectionName = new PowerBuilder.PBString("Prop.Gov");
			}
			else if (propType == new PowerBuilder.PBString("S"))
			{
				sectionName = new PowerBuilder.PBString("Generic");
			}
			else if (propType == new PowerBuilder.PBString("V") || propType == new PowerBuilder.PBString("W"))
			{
				sectionName = new PowerBuilder.PBString("Authority");
			}
			else if (propType == new PowerBuilder.PBString("B"))
			{
				sectionName = new PowerBuilder.PBString("Pathway");
			}
			else if (propType == new PowerBuilder.PBString("D"))
			{
				sectionName = new PowerBuilder.PBString("Pathway_Oracle");
			}
			else if (propType == new PowerBuilder.PBString("M"))
			{
				sectionName = new PowerBuilder.PBString("Council Manager");
			}
			else if (propType == new PowerBuilder.PBString("L"))
			{
				sectionName = new PowerBuilder.PBString("Lynx");
			}
			else if (propType == new PowerBuilder.PBString("X"))
			{
				sectionName = new PowerBuilder.PBString("MagiQ");
			}
			else
			{
				// An unknown code marks the result failed but does not return. sectionName stays
				// at its default, the INI reads below fall back to their defaults, and the connect
				// is still attempted. A failed connect then replaces this message.
				result.ws_status = new PowerBuilder.PBInt((int)-1);
				result.ws_message = new PowerBuilder.PBString("No Property System Connected");
			}
			// Encrypted defaults to "N" when missing. Only an exact "Y" makes LogID, LogPass and
			// DBParm go through of_decrypt; DBMS, Database and ServerName are always read as plain
			// text.
			encrypted = PowerBuilder.Web.PBSystemFunctions.ProfileString(iniFile, sectionName, new PowerBuilder.PBString("Encrypted"), new PowerBuilder.PBString("N"));
			// Missing keys default to a single space, not an empty string.
			iniValue = PowerBuilder.Web.PBSystemFunctions.ProfileString(iniFile, sectionName, new PowerBuilder.PBString("LogID"), new PowerBuilder.PBString(" "));
			if (encrypted == new PowerBuilder.PBString("Y"))
			{
				this.proptransobj.LogID = encryptor.of_decrypt(iniValue, cryptKey);
			}
			else
			{
				this.proptransobj.LogID = iniValue;
			}
			iniValue = PowerBuilder.Web.PBSystemFunctions.ProfileString(iniFile, sectionName, new PowerBuilder.PBString("LogPass"), new PowerBuilder.PBString(" "));
			if (encrypted == new PowerBuilder.PBString("Y"))
			{
				this.proptransobj.LogPass = encryptor.of_decrypt(iniValue, cryptKey);
			}
			else
			{
				this.proptransobj.LogPass = iniValue;
			}
			this.proptransobj.DBMS = PowerBuilder.Web.PBSystemFunctions.ProfileString(iniFile, sectionName, new PowerBuilder.PBString("DBMS"), new PowerBuilder.PBString(" "));
			this.proptransobj.Database = PowerBuilder.Web.PBSystemFunctions.ProfileString(iniFile, sectionName, new PowerBuilder.PBString("DataBase"), new PowerBuilder.PBString(" "));
			this.proptransobj.ServerName = PowerBuilder.Web.PBSystemFunctions.ProfileString(iniFile, sectionName, new PowerBuilder.PBString("ServerName"), new PowerBuilder.PBString(" "));
			iniValue = PowerBuilder.Web.PBSystemFunctions.ProfileString(iniFile, sectionName, new PowerBuilder.PBString("DBParm"), new PowerBuilder.PBString(" "));
			if (encrypted == new PowerBuilder.PBString("Y"))
			{
				this.proptransobj.DBParm = encryptor.of_decrypt(iniValue, cryptKey);
			}
			else
			{
				this.proptransobj.DBParm = iniValue;
			}
			// The ODBC ConnectOption is prefixed to whatever DBParm was read or decrypted.
			// SQL_DRIVER_NOPROMPT makes the driver fail rather than show a login dialog when
			// details are incomplete.
			this.proptransobj.DBParm = new PowerBuilder.PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + this.proptransobj.DBParm;
			((PowerBuilder.IPBSession)PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(encryptor);
			// The connect runs only after the encryptor has been destroyed, since every decrypt is
			// already done. Success is judged only by SQLCode being 0.
			PowerBuilder.DB.PBSQL.Start(PowerBuilder.Web.PBSession.CurrentSession.rtthis, this.proptransobj, c__traveller.GetCurrentApplication().FreeDBLibraries);
			sqlCode = this.proptransobj.SQLCode;
			if (sqlCode != new PowerBuilder.PBInt(0))
			{
				result.ws_status = new PowerBuilder.PBInt((int)-1);
				// The database error text is appended so the caller sees why the connect failed.
				result.ws_message = new PowerBuilder.PBString("Error - Cannot Connect to the Property Database: ") + this.proptransobj.SQLErrText;
			}
			return result;
		}

		/// <summary>
		/// Loads two comma-separated exclusion lists from the "Application" INI section:
		/// RWBExcRateAnal into istr_ra_desc and RWBExcPropType into istr_pt_desc.
		/// </summary>
		[PowerBuilder.PBFunctionAttribute("of_stack_excludes", PowerBuilder.PBModifier.Public, PowerBuilder.PBFunctionType.Function)]
		public virtual void of_stack_excludes()
		{
			PowerBuilder.PBLong position = PowerBuilder.PBLong.DefaultValue;
			PowerBuilder.PBLong length = PowerBuilder.PBLong.DefaultValue;
			PowerBuilder.PBLong splitPos = PowerBuilder.PBLong.DefaultValue;
			PowerBuilder.PBLong index = PowerBuilder.PBLong.DefaultValue;
			PowerBuilder.PBInt rc = PowerBuilder.PBInt.DefaultValue;
			PowerBuilder.PBString section = PowerBuilder.PBString.DefaultValue;
			PowerBuilder.PBString text = PowerBuilder.PBString.DefaultValue;
			PowerBuilder.PBString found = PowerBuilder.PBString.DefaultValue;
			PowerBuilder.PBString propType = PowerBuilder.PBString.DefaultValue;
			PowerBuilder.PBString rateAnalExcludes = PowerBuilder.PBString.DefaultValue;
			PowerBuilder.PBString propTypeExcludes = PowerBuilder.PBString.DefaultValue;
			PowerBuilder.PBString character = PowerBuilder.PBString.DefaultValue;
			PowerBuilder.PBString searching = PowerBuilder.PBString.DefaultValue;
			PowerBuilder.PBString item = PowerBuilder.PBString.DefaultValue;
			PowerBuilder.PBString remainder = PowerBuilder.PBString.DefaultValue;
			PowerBuilder.PBString more = PowerBuilder.PBString.DefaultValue;
			rc = new PowerBuilder.PBInt(0);
			section = new PowerBuilder.PBString("Application");
			found = new PowerBuilder.PBString("N");
			// propType is a local that is never assigned, so this test compares its default value
			// with "P".
			if (propType != new PowerBuilder.PBString("P"))
			{
				text = new PowerBuilder.PBString("RWBExcRateAnal");
				rateAnalExcludes = c__f_rs_get_ini_value.f_rs_get_ini_value(section, text, found);
				// A null setting is treated as an empty list, which adds no entries.
				if (PowerBuilder.PBSystemFunctions.IsNull((PowerBuilder.PBAny)rateAnalExcludes))
				{
					rateAnalExcludes = new PowerBuilder.PBString("");
				}
				text = PowerBuilder.PBSystemFunctions.Trim(rateAnalExcludes);
				index = new PowerBuilder.PBInt(0);
				more = new PowerBuilder.PBString("Y");
				// Splits the list from the right. Each pass finds the last comma, stores the
				// trimmed text after it and keeps the text before it for the next pass. For
				// example, "a, b, c" stores "c", then "b", then "a" at indices 1, 2, 3, so entries
				// end up in reverse order.
				while (more == new PowerBuilder.PBString("Y"))
				{
					length = PowerBuilder.PBSystemFunctions.Len(text);
					if (length < new PowerBuilder.PBInt(1))
					{
						more = new PowerBuilder.PBString("N");
					}
					else
					{
						position = length + new PowerBuilder.PBInt(1);
						searching = new PowerBuilder.PBString("Y");
						// Scans backwards one character at a time. position ends at the last
						// comma, or at 0 if there is none. The remainder assigned inside the loop
						// is recomputed below.
						while (searching == new PowerBuilder.PBString("Y"))
						{
							position -= new PowerBuilder.PBInt(1);
							if (position < new PowerBuilder.PBInt(1))
							{
								searching = new PowerBuilder.PBString("N");
							}
							else
							{
								character = PowerBuilder.PBSystemFunctions.Mid(text, position, new PowerBuilder.PBInt(1));
								if (character == new PowerBuilder.PBString(","))
								{
									searching = new PowerBuilder.PBString("N");
									remainder = PowerBuilder.PBSystemFunctions.Trim(PowerBuilder.PBSystemFunctions.Mid(text, position));
								}
							}
						}
						splitPos = position;
						// With no comma left, the whole text is the final item and the loop ends
						// on the next pass. A trailing comma, as in "a,", stores an empty item
						// before "a".
						if (splitPos == new PowerBuilder.PBInt(0))
						{
							item = text;
							remainder = new PowerBuilder.PBString("");
						}
						else
						{
							remainder = PowerBuilder.PBSystemFunctions.Trim(PowerBuilder.PBSystemFunctions.Mid(text, new PowerBuilder.PBInt(1), splitPos - new PowerBuilder.PBInt(1)));
							item = PowerBuilder.PBSystemFunctions.Trim(PowerBuilder.PBSystemFunctions.Mid(text, splitPos + new PowerBuilder.PBInt(1)));
						}
						index += new PowerBuilder.PBInt(1);
						// Items go to indices 1, 2, 3 and so on, in the order they are split off.
						this.istr_ra_desc[this.istr_ra_desc.Extend((int)index)] = item;
						text = PowerBuilder.PBSystemFunctions.Trim(remainder);
					}
				}
				text = new PowerBuilder.PBString("RWBExcPropType");
				propTypeExcludes = c__f_rs_get_ini_value.f_rs_get_ini_value(section, text, found);
				// Same null handling and right-to-left split as above, this time filling
				// istr_pt_desc from index 1.
				if (PowerBuilder.PBSystemFunctions.IsNull((PowerBuilder.PBAny)propTypeExcludes))
				{
					propTypeExcludes = new PowerBuilder.PBString("");
				}
				text = PowerBuilder.PBSystemFunctions.Trim(propTypeExcludes);
				index = new PowerBuilder.PBInt(0);
				more = new PowerBuilder.PBString("Y");
				while (more == new PowerBuilder.PBString("Y"))
				{
					length = PowerBuilder.PBSystemFunctions.Len(text);
					if (length < new PowerBuilder.PBInt(1))
					{
						more = new PowerBuilder.PBString("N");
					}
					else
					{
						position = length + new PowerBuilder.PBInt(1);
						searching = new PowerBuilder.PBString("Y");
						while (searching == new PowerBuilder.PBString("Y"))
						{
							position -= new PowerBuilder.PBInt(1);
							if (position < new PowerBuilder.PBInt(1))
							{
								searching = new PowerBuilder.PBString("N");
							}
							else
							{
								character = PowerBuilder.PBSystemFunctions.Mid(text, position, new PowerBuilder.PBInt(1));
								if (character == new PowerBuilder.PBString(","))
								{
									searching = new PowerBuilder.PBString("N");
									remainder = PowerBuilder.PBSystemFunctions.Trim(PowerBuilder.PBSystemFunctions.Mid(text, position));
								}
							}
						}
						splitPos = position;
						if (splitPos == new PowerBuilder.PBInt(0))
						{
							item = text;
							remainder = new PowerBuilder.PBString("");
						}
						else
						{
							remainder = PowerBuilder.PBSystemFunctions.Trim(PowerBuilder.PBSystemFunctions.Mid(text, new PowerBuilder.PBInt(1), splitPos - new PowerBuilder.PBInt(1)));
							item = PowerBuilder.PBSystemFunctions.Trim(PowerBuilder.PBSystemFunctions.Mid(text, splitPos + new PowerBuilder.PBInt(1)));
						}
						// index was reset to 0, so the property-type list starts at index 1
						// regardless of how many rate-analysis items were stored.
						index += new PowerBuilder.PBInt(1);
						this.istr_pt_desc[this.istr_pt_desc.Extend((int)index)] = item;
						text = PowerBuilder.PBSystemFunctions.Trim(remainder);
					}
				}
			}
		}
	}
