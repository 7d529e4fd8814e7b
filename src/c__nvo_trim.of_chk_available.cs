/*
 * Checks whether the TRIM document store can be reached, leaves a connected TRIM database object
 * in the shared gobj_trim field, and reports the outcome in a c__ws_result. Settings come from the
 * DocMgmt INI section. An OLE object for the database collection is opened first. gobj_trim is
 * then set up in one of three ways: through a workgroup server when one is named, directly by
 * database ID, or by matching the configured database name in the collection. Failures it detects
 * set ws_status to -1 with a message, and success leaves the result as created.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.PowerBuilder;

	public partial class c__nvo_trim : PBNonVisualObject
	{
		/// <summary>
		/// Returns the same ws_result on every path that returns. Status -1 marks a failure, and
		/// ws_message carries text for the user.
		/// </summary>
		[PBFunctionAttribute(Name = "of_chk_available")]
		public virtual c__ws_result of_chk_available()
		{
			PBLong ll = PBLong.DefaultValue;
			PBInt li = PBInt.DefaultValue;
			PBInt li2 = PBInt.DefaultValue;
			PBInt k = PBInt.DefaultValue;
			PBString database = PBString.DefaultValue;
			PBString user = PBString.DefaultValue;
			PBString pwd = PBString.DefaultValue;
			PBString ls_trim_dbid = PBString.DefaultValue;
			PBString error_msg_out = PBString.DefaultValue;
			PBString err_msg = PBString.DefaultValue;
			PBString workgroupservername = PBString.DefaultValue;
			PBString workgroupserverport = PBString.DefaultValue;
			PBBoolean webmode = PBBoolean.DefaultValue;
			PBOleObject lole_trimdbs = null;
			c__ws_result ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
			PBOLERuntimeError e_ole_exception = null;
			PBOLERuntimeError exception1 = null;
			// User, password and database name fall back to "None" when absent. The ID and
			// workgroup keys fall back to an empty string, which the branches below treat as "not
			// configured".
			user = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("UserId"), new PBString("None"));
			pwd = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("Password"), new PBString("None"));
			database = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("Database"), new PBString("None"));
			ls_trim_dbid = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DatabaseID"), new PBString(""));
			workgroupservername = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("TrimWorkGroupServerName"), new PBString(""));
			workgroupserverport = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("TrimWorkGroupServerPort"), new PBString(""));
			// The collection object serves two purposes: reaching it proves the TRIM SDK can be
			// created, and its count decides which connection route is taken.
			lole_trimdbs = (PBOleObject)this.CreateInstance(typeof(PBOleObject));
			ll = (PBLong)(lole_trimdbs).connectToNewObject(new PBString("TRIMSDK.Databases"));
			// connectToNewObject reports failure as a negative code, so any value below 0 ends the
			// check at once with status -1.
			bool flag = !(bool)(ll < (PBLong)new PBInt(0));
			if (!flag)
			{
				ws_result.ws_status = (PBLong)new PBInt(-1);
				ws_result.ws_message = new PBString("Trim Context API Error - Unable to communicate with Trim, document integration is disabled!");
				return ws_result;
			}
			else
			{
				try
				{
					try
					{
						// gobj_trim is a field rather than a local, so the connected object
						// outlives this call.
						gobj_trim = (PBOleObject)this.CreateInstance(typeof(PBOleObject));
						ll = (PBLong)(gobj_trim).connectToNewObject(new PBString("TRIMSDK.Database"));
						flag = !(bool)(ll < (PBLong)new PBInt(0));
						if (!flag)
						{
							ws_result.ws_status = (PBLong)new PBInt(-1);
							ws_result.ws_message = new PBString("Trim Context API Error - Unable to communicate with Trim, document integration is disabled!");
							return ws_result;
						}
						// A non-empty workgroup server name takes priority over all local database
						// lookup.
						flag = !(bool)(workgroupservername != new PBString(""));
						if (!flag)
						{
							// Web-service mode is switched on before the server, port and id are
							// assigned.
							gobj_trim.__invoke_method(new PBString("setaswebservice"), new PBUInt(0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
							((PBExtObject)gobj_trim)[new PBString("workgroupservername")] = (PBAny)workgroupservername;
							// The port is assigned only when it is non-empty and numeric. For
							// example, "1137" is converted to a long, while "abc" is skipped and
							// the object keeps its own port.
							flag = !(bool)(workgroupserverport != new PBString("") & PBSystemFunctions.IsNumber(workgroupserverport));
							if (!flag)
							{
								((PBExtObject)gobj_trim)[new PBString("workgroupserverport")] = (PBAny)PBSystemFunctions.Long((PBAny)workgroupserverport);
							}
							((PBExtObject)gobj_trim)[new PBString("id")] = (PBAny)ls_trim_dbid;
							// Connects with the INI user and password. connectas is given two
							// arguments, in user-then-password order.
							PBOleObject pbOleObject = gobj_trim;
							PBString pBString = new PBString("connectas");
							PBUInt uInt = new PBUInt(2);
							PBAny[] connectArgs = new PBAny[2];
							connectArgs[0] = (PBAny)user;
							connectArgs[1] = (PBAny)pwd;
							pbOleObject.__invoke_method(pBString, uInt, new PBUnboundedAnyArray(connectArgs), PBBoolean.True);
						}
						else
						{
							k = (PBInt)((PBExtObject)lole_trimdbs)[new PBString("count"), PBBoolean.True];
							// li2 is the highest zero-based index in the collection. With 3
							// databases it is 2, so the loop below visits items 0 to 2. With
							// exactly 1 database it is 0, which picks the single-database branch.
							// With none it is -1.
							li2 = (PBInt)(((PBExtObject)lole_trimdbs)[new PBString("count"), PBBoolean.True] - (PBAny)new PBInt(1));
							flag = !(bool)(li2 == new PBInt(0));
							if (!flag)
							{
								// With a single database, the name is reset to "Default" for
								// messages, and it is replaced only if the ID lookup yields a
								// valid database.
								database = new PBString("Default");
								gobj_trim.__invoke_method(new PBString("setaswebservice"), new PBUInt(0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
								// When an ID is given, the id is assigned and the name is read
								// back, but connectas is not called here. Without an ID, connectas
								// runs only if the object already reports itself valid.
								flag = !(bool)(ls_trim_dbid != new PBString(""));
								if (!flag)
								{
									((PBExtObject)gobj_trim)[new PBString("id")] = (PBAny)ls_trim_dbid;
									flag = !(bool)(PBBoolean)((PBExtObject)gobj_trim)[new PBString("isvalid"), PBBoolean.True];
									if (!flag)
									{
										database = (PBString)((PBExtObject)gobj_trim)[new PBString("name"), PBBoolean.True];
									}
								}
								else
								{
									flag = !(bool)(PBBoolean)((PBExtObject)gobj_trim)[new PBString("isvalid"), PBBoolean.True];
									if (!flag)
									{
										PBOleObject pbOleObject2 = gobj_trim;
										PBString pBString2 = new PBString("connectas");
										PBUInt uInt2 = new PBUInt(2);
										PBAny[] connectArgs2 = new PBAny[2];
										connectArgs2[0] = (PBAny)user;
										connectArgs2[1] = (PBAny)pwd;
										pbOleObject2.__invoke_method(pBString2, uInt2, new PBUnboundedAnyArray(connectArgs2), PBBoolean.True);
									}
								}
							}
							else
							{
								// With several databases, or none, a configured ID again wins over
								// the name search.
								flag = !(bool)(ls_trim_dbid != new PBString(""));
								if (!flag)
								{
									gobj_trim.__invoke_method(new PBString("setaswebservice"), new PBUInt(0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
									((PBExtObject)gobj_trim)[new PBString("id")] = (PBAny)ls_trim_dbid;
									// webmode is recorded from isvalid, but no later line reads
									// it.
									webmode = (PBBoolean)((PBExtObject)gobj_trim)[new PBString("isvalid"), PBBoolean.True];
									flag = !(bool)(PBBoolean)((PBExtObject)gobj_trim)[new PBString("isvalid"), PBBoolean.True];
									if (!flag)
									{
										database = (PBString)((PBExtObject)gobj_trim)[new PBString("name"), PBBoolean.True];
									}
								}
								else
								{
									// The name search scans items 0 through li2. When li2 is -1
									// the loop body never runs.
									li = new PBInt(0);
									flag = (bool)(li <= li2);
									while (flag)
									{
										// Each pass replaces gobj_trim with the collection item at
										// index li.
										this.gobj_trim = (PBOleObject)(PBPowerObject)(lole_trimdbs).__invoke_method(new PBString("item"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[]
										{
											(PBAny)li
										}), PBBoolean.True);
										// This pause runs once per candidate, so a long collection
										// makes the scan proportionally slower.
										PBSystemFunctions.Sleep(new PBLong(1));
										// Names are compared exactly against the INI Database
										// value. The first match stops the loop whether or not it
										// is valid, and connectas runs only if it is valid.
										flag = !(bool)((PBString)((PBExtObject)gobj_trim)[new PBString("name"), PBBoolean.True] == database);
										if (!flag)
										{
											flag = !(bool)(PBBoolean)((PBExtObject)gobj_trim)[new PBString("isvalid"), PBBoolean.True];
											if (!flag)
											{
												PBOleObject pbOleObject3 = gobj_trim;
												PBString pBString3 = new PBString("connectas");
												PBUInt uInt3 = new PBUInt(2);
												PBAny[] connectArgs3 = new PBAny[2];
												connectArgs3[0] = (PBAny)user;
												connectArgs3[1] = (PBAny)pwd;
												pbOleObject3.__invoke_method(pBString3, uInt3, new PBUnboundedAnyArray(connectArgs3), PBBoolean.True);
											}
											break;
										}
										// A non-matching item is released before the next one is
										// fetched.
										gobj_trim.disconnectObject();
										li += (PBInt)1;
										flag = (bool)(li <= li2);
									}
								}
							}
						}
						// The collection is needed only for choosing a route, so it is released
						// once gobj_trim is set up.
						lole_trimdbs.disconnectObject();
					}
					catch (DivideByZeroException)
					{
						// Raises the matching PowerBuilder runtime error in place of the .NET
						// exception. The throw after it is reached only if that call returns.
						PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero);
						throw new Exception();
					}
					catch (NullReferenceException)
					{
						PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
						throw new Exception();
					}
					catch (IndexOutOfRangeException)
					{
						PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
						throw new Exception();
					}
				}
				catch (PBOLERuntimeErrorE ex)
				{
					// OLE failures during setup stop the check with status -1. The message joins
					// TRIM's description with PowerBuilder's message.
					e_ole_exception = ex.E;
					error_msg_out = new PBString("Trim Context Connection Error. Trim Error: ") + e_ole_exception.Description + new PBString(" Powerbuilder Error: ") + e_ole_exception.GetMessage();
					ws_result.ws_status = (PBLong)new PBInt(-1);
					ws_result.ws_message = error_msg_out;
					return ws_result;
				}
				finally
				{
				}
				try
				{
					try
					{
						// Connection fails if the object is not connected or not valid. Either
						// condition alone is enough.
						flag = !(bool)((PBBoolean)((PBExtObject)gobj_trim)[new PBString("isconnected"), PBBoolean.True] != new PBBoolean(true) | (PBBoolean)((PBExtObject)gobj_trim)[new PBString("isvalid"), PBBoolean.True] == new PBBoolean(false));
						if (!flag)
						{
							// errormessage is read before any disconnect so TRIM's reason can
							// still be shown.
							err_msg = (PBString)((PBExtObject)gobj_trim)[new PBString("errormessage"), PBBoolean.True];
							// disconnect is sent only to an object that reports a live connection.
							// The OLE link is dropped and the object destroyed in every failure
							// case.
							flag = !(bool)((PBBoolean)((PBExtObject)gobj_trim)[new PBString("isconnected"), PBBoolean.True] == new PBBoolean(true));
							if (!flag)
							{
								gobj_trim.__invoke_method(new PBString("disconnect"), new PBUInt(0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
							}
							gobj_trim.disconnectObject();
							((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(gobj_trim);
							ws_result.ws_status = (PBLong)new PBInt(-1);
							// The database value in this message is whatever the chosen route left
							// in it: the INI name, "Default", or a name read back from TRIM.
							ws_result.ws_message = new PBString("Trim Context Connection Error - Connection to TRIM database [") + database + new PBString("] unsuccessful, document integration is disabled!\r\n") + new PBString("Trim Error Message: ") + err_msg + new PBString("\r\nPlease contact your system administrator");
							return ws_result;
						}
					}
					catch (DivideByZeroException)
					{
						PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero);
						throw new Exception();
					}
					catch (NullReferenceException)
					{
						PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
						throw new Exception();
					}
					catch (IndexOutOfRangeException)
					{
						PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
						throw new Exception();
					}
				}
				catch (PBOLERuntimeErrorE ex)
				{
					// Unlike the setup handler, this one does not return. It falls through to the
					// shared return with status -1 already set.
					exception1 = ex.E;
					error_msg_out = new PBString("Trim Context Connection Error. Trim Error: ") + exception1.Description + new PBString(" Powerbuilder Error: ") + exception1.GetMessage();
					ws_result.ws_status = (PBLong)new PBInt(-1);
					ws_result.ws_message = error_msg_out;
				}
				finally
				{
				}
				// When no check failed, ws_result is returned as created, with no status or
				// message assigned here.
				return ws_result;
			}
		}
	}
