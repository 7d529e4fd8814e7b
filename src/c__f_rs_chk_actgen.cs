/*
 * Decides whether one function and operation pair is permitted by finding the indicator field that
 * governs that pair and checking whether it equals "Y". The single method copies the function
 * code, operation code and nine indicator strings from its structure argument into locals. It then
 * walks an if/else chain that tests the two codes together. The first pair that matches picks one
 * indicator, and the result is true only when that indicator is "Y". A pair the chain does not
 * list leaves the result at false.
 */
using System.Dynamic;
using Sybase.PowerBuilder;

[PBGroup("f_rs_chk_actgen", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_chk_actgen:PBFunction_Object {
	/// <summary>
	/// The method is static and holds no fields, so no state carries over between calls, and each
	/// result depends only on the values read from a_param.
	/// </summary>
	[PBFunction("f_rs_chk_actgen", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static PBBoolean f_rs_chk_actgen (c__st_rs_set_ret a_param) {
		
		// Of these twelve locals, s_funct and s_op choose the branch, and the nine indicator
		// strings (avail, add, modify, delete and other1 to other5) supply the answer. Only the
		// exact string "Y" in the chosen indicator produces true.
		PBString s_sys=PBString.DefaultValue;
		PBString s_funct=PBString.DefaultValue;
		PBString s_op=PBString.DefaultValue;
		PBString s_avail_ind=PBString.DefaultValue;
		PBString s_add_ind=PBString.DefaultValue;
		PBString s_modify_ind=PBString.DefaultValue;
		PBString s_delete_ind=PBString.DefaultValue;
		PBString s_other1_ind=PBString.DefaultValue;
		PBString s_other2_ind=PBString.DefaultValue;
		PBString s_other3_ind=PBString.DefaultValue;
		PBString s_other4_ind=PBString.DefaultValue;
		PBString s_other5_ind=PBString.DefaultValue;
		PBBoolean l_return=new PBBoolean(false);
		// Every field below is read through luo_rs, which is assigned the result of PBClone on
		// a_param, rather than read from a_param directly.
		c__st_rs_set_ret luo_rs= (c__st_rs_set_ret)((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__st_rs_set_ret));
		luo_rs=PBSystemFunctions.PBClone(a_param);
		//	Set internal variables
		s_avail_ind=luo_rs.s_avail_ind;
		s_add_ind=luo_rs.s_add_ind;
		s_modify_ind=luo_rs.s_modify_ind;
		s_delete_ind=luo_rs.s_delete_ind;
		s_other1_ind=luo_rs.s_other1_ind;
		s_other2_ind=luo_rs.s_other2_ind;
		s_other3_ind=luo_rs.s_other3_ind;
		s_other4_ind=luo_rs.s_other4_ind;
		s_other5_ind=luo_rs.s_other5_ind;
		s_sys=luo_rs.s_sys;
		// Only s_funct and s_op take part in choosing a branch; the indicators are consulted only
		// after a pair has matched.
		s_funct=luo_rs.s_funct;
		s_op=luo_rs.s_op;
		// Because false is set here, false is the answer for every pair the chain does not list,
		// and for any listed pair whose indicator is not "Y".
		l_return=new PBBoolean(false);
		// b_no_match holds the negation of each test, so a branch is entered when it is false. The
		// & joins both comparisons, so a matching function code alone never selects a branch;
		// AIINT with ALLOW is the first pair tried.
		bool b_no_match = !(bool)(s_funct == new PBString("AIINT") & s_op == new PBString("ALLOW"));
		if (!b_no_match)
		{
			// For AIINT with ALLOW, the answer comes from s_avail_ind alone: "Y" gives true, and a
			// value such as "N" gives false, whatever the other indicators hold.
			b_no_match = !(bool)(s_avail_ind == new PBString("Y"));
			if (!b_no_match)
			{
				l_return = new PBBoolean(true);
			}
			else
			{
				l_return = new PBBoolean(false);
			}
		}
		else
		{
			// The tests run in order and stop at the first matching pair. No pair appears twice,
			// so the order of the tests decides only how many comparisons run, never the result.
			b_no_match = !(bool)(s_funct == new PBString("CHKDOCS") & s_op == new PBString("ALLOW"));
			if (!b_no_match)
			{
				b_no_match = !(bool)(s_avail_ind == new PBString("Y"));
				if (!b_no_match)
				{
					l_return = new PBBoolean(true);
				}
				else
				{
					l_return = new PBBoolean(false);
				}
			}
			else
			{
				// REVIEW is tested twice. With ALLOW it reads s_avail_ind; with REVIEW, in the
				// next test, it reads s_other1_ind. The same function code can therefore be
				// governed by different indicators depending on the operation.
				b_no_match = !(bool)(s_funct == new PBString("REVIEW") & s_op == new PBString("ALLOW"));
				if (!b_no_match)
				{
					b_no_match = !(bool)(s_avail_ind == new PBString("Y"));
					if (!b_no_match)
					{
						l_return = new PBBoolean(true);
					}
					else
					{
						l_return = new PBBoolean(false);
					}
				}
				else
				{
					b_no_match = !(bool)(s_funct == new PBString("REVIEW") & s_op == new PBString("REVIEW"));
					if (!b_no_match)
					{
						b_no_match = !(bool)(s_other1_ind == new PBString("Y"));
						if (!b_no_match)
						{
							l_return = new PBBoolean(true);
						}
						else
						{
							l_return = new PBBoolean(false);
						}
					}
					else
					{
						// The WEB tests map nine operations onto all nine indicators: ALLOW to
						// avail, ASSIGN to other1, EDIT to modify, NEW to add, DELETE to delete,
						// ALLOCATE to other2, CATEGORY to other3, ALLOCBENCH to other4 and
						// ALLOCINTRY to other5.
						b_no_match = !(bool)(s_funct == new PBString("WEB") & s_op == new PBString("ALLOW"));
						if (!b_no_match)
						{
							b_no_match = !(bool)(s_avail_ind == new PBString("Y"));
							if (!b_no_match)
							{
								l_return = new PBBoolean(true);
							}
							else
							{
								l_return = new PBBoolean(false);
							}
						}
						else
						{
							b_no_match = !(bool)(s_funct == new PBString("WEB") & s_op == new PBString("ASSIGN"));
							if (!b_no_match)
							{
								b_no_match = !(bool)(s_other1_ind == new PBString("Y"));
								if (!b_no_match)
								{
									l_return = new PBBoolean(true);
								}
								else
								{
									l_return = new PBBoolean(false);
								}
							}
							else
							{
								b_no_match = !(bool)(s_funct == new PBString("WEB") & s_op == new PBString("EDIT"));
								if (!b_no_match)
								{
									// Example: s_funct WEB, s_op EDIT, s_modify_ind "Y" and
									// s_avail_ind "N" fail the six earlier tests, match here, and
									// return true. With s_modify_ind "N", the result is false even
									// if every other indicator is "Y".
									b_no_match = !(bool)(s_modify_ind == new PBString("Y"));
									if (!b_no_match)
									{
										l_return = new PBBoolean(true);
									}
									else
									{
										l_return = new PBBoolean(false);
									}
								}
								else
								{
									b_no_match = !(bool)(s_funct == new PBString("WEB") & s_op == new PBString("NEW"));
									if (!b_no_match)
									{
										b_no_match = !(bool)(s_add_ind == new PBString("Y"));
										if (!b_no_match)
										{
											l_return = new PBBoolean(true);
										}
										else
										{
											l_return = new PBBoolean(false);
										}
									}
									else
									{
										b_no_match = !(bool)(s_funct == new PBString("WEB") & s_op == new PBString("DELETE"));
										if (!b_no_match)
										{
											b_no_match = !(bool)(s_delete_ind == new PBString("Y"));
											if (!b_no_match)
											{
												l_return = new PBBoolean(true);
											}
											else
											{
												l_return = new PBBoolean(false);
											}
										}
										else
										{
											b_no_match = !(bool)(s_funct == new PBString("WEB") & s_op == new PBString("ALLOCATE"));
											if (!b_no_match)
											{
												b_no_match = !(bool)(s_other2_ind == new PBString("Y"));
												if (!b_no_match)
												{
													l_return = new PBBoolean(true);
												}
												else
												{
													l_return = new PBBoolean(false);
												}
											}
											else
											{
												b_no_match = !(bool)(s_funct == new PBString("WEB") & s_op == new PBString("CATEGORY"));
												if (!b_no_match)
												{
													b_no_match = !(bool)(s_other3_ind == new PBString("Y"));
													if (!b_no_match)
													{
														l_return = new PBBoolean(true);
													}
													else
													{
														l_return = new PBBoolean(false);
													}
												}
												else
												{
													b_no_match = !(bool)(s_funct == new PBString("WEB") & s_op == new PBString("ALLOCBENCH"));
													if (!b_no_match)
													{
														b_no_match = !(bool)(s_other4_ind == new PBString("Y"));
														if (!b_no_match)
														{
															l_return = new PBBoolean(true);
														}
														else
														{
															l_return = new PBBoolean(false);
														}
													}
													else
													{
														b_no_match = !(bool)(s_funct == new PBString("WEB") & s_op == new PBString("ALLOCINTRY"));
														if (!b_no_match)
														{
															b_no_match = !(bool)(s_other5_ind == new PBString("Y"));
															if (!b_no_match)
															{
																l_return = new PBBoolean(true);
															}
															else
															{
																l_return = new PBBoolean(false);
															}
														}
														else
														{
															// AFFECTED here, and TIMEOUT further down, are
															// listed only with the ALLOW operation, and both
															// read s_avail_ind.
															b_no_match = !(bool)(s_funct == new PBString("AFFECTED") & s_op == new PBString("ALLOW"));
															if (!b_no_match)
															{
																b_no_match = !(bool)(s_avail_ind == new PBString("Y"));
																if (!b_no_match)
																{
																	l_return = new PBBoolean(true);
																}
																else
																{
																	l_return = new PBBoolean(false);
																}
															}
															else
															{
																// The FUNCTION code has two operations: SUSPEND
																// reads s_other1_ind and ACTIVE reads s_other2_ind.
																b_no_match = !(bool)(s_funct == new PBString("FUNCTION") & s_op == new PBString("SUSPEND"));
																if (!b_no_match)
																{
																	b_no_match = !(bool)(s_other1_ind == new PBString("Y"));
																	if (!b_no_match)
																	{
																		l_return = new PBBoolean(true);
																	}
																	else
																	{
																		l_return = new PBBoolean(false);
																	}
																}
																else
																{
																	b_no_match = !(bool)(s_funct == new PBString("FUNCTION") & s_op == new PBString("ACTIVE"));
																	if (!b_no_match)
																	{
																		b_no_match = !(bool)(s_other2_ind == new PBString("Y"));
																		if (!b_no_match)
																		{
																			l_return = new PBBoolean(true);
																		}
																		else
																		{
																			l_return = new PBBoolean(false);
																		}
																	}
																	else
																	{
																		b_no_match = !(bool)(s_funct == new PBString("TIMEOUT") & s_op == new PBString("ALLOW"));
																		if (!b_no_match)
																		{
																			b_no_match = !(bool)(s_avail_ind == new PBString("Y"));
																			if (!b_no_match)
																			{
																				l_return = new PBBoolean(true);
																			}
																			else
																			{
																				l_return = new PBBoolean(false);
																			}
																		}
																		else
																		{
																			// The QUICK tests map ALLOW to avail, BYPASS to add,
																			// DUE to modify, ACTOFF to delete, ACTREQ to other1
																			// and PRIORITY to other2. No QUICK operation reads
																			// other3, other4 or other5.
																			b_no_match = !(bool)(s_funct == new PBString("QUICK") & s_op == new PBString("ALLOW"));
																			if (!b_no_match)
																			{
																				b_no_match = !(bool)(s_avail_ind == new PBString("Y"));
																				if (!b_no_match)
																				{
																					l_return = new PBBoolean(true);
																				}
																				else
																				{
																					l_return = new PBBoolean(false);
																				}
																			}
																			else
																			{
																				b_no_match = !(bool)(s_funct == new PBString("QUICK") & s_op == new PBString("BYPASS"));
																				if (!b_no_match)
																				{
																					b_no_match = !(bool)(s_add_ind == new PBString("Y"));
																					if (!b_no_match)
																					{
																						l_return = new PBBoolean(true);
																					}
																					else
																					{
																						l_return = new PBBoolean(false);
																					}
																				}
																				else
																				{
																					b_no_match = !(bool)(s_funct == new PBString("QUICK") & s_op == new PBString("DUE"));
																					if (!b_no_match)
																					{
																						b_no_match = !(bool)(s_modify_ind == new PBString("Y"));
																						if (!b_no_match)
																						{
																							l_return = new PBBoolean(true);
																						}
																						else
																						{
																							l_return = new PBBoolean(false);
																						}
																					}
																					else
																					{
																						b_no_match = !(bool)(s_funct == new PBString("QUICK") & s_op == new PBString("ACTOFF"));
																						if (!b_no_match)
																						{
																							b_no_match = !(bool)(s_delete_ind == new PBString("Y"));
																							if (!b_no_match)
																							{
																								l_return = new PBBoolean(true);
																							}
																							else
																							{
																								l_return = new PBBoolean(false);
																							}
																						}
																						else
																						{
																							b_no_match = !(bool)(s_funct == new PBString("QUICK") & s_op == new PBString("ACTREQ"));
																							if (!b_no_match)
																							{
																								b_no_match = !(bool)(s_other1_ind == new PBString("Y"));
																								if (!b_no_match)
																								{
																									l_return = new PBBoolean(true);
																								}
																								else
																								{
																									l_return = new PBBoolean(false);
																								}
																							}
																							else
																							{
																								// This final test has no else branch. A pair that
																								// matched none of the tests, such as WEB with PRINT,
																								// reaches the return still holding the false set
																								// before the chain.
																								b_no_match = !(bool)(s_funct == new PBString("QUICK") & s_op == new PBString("PRIORITY"));
																								if (!b_no_match)
																								{
																									b_no_match = !(bool)(s_other2_ind == new PBString("Y"));
																									if (!b_no_match)
																									{
																										l_return = new PBBoolean(true);
																									}
																									else
																									{
																										l_return = new PBBoolean(false);
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// The result is true only when a listed pair matched and its chosen indicator was "Y".
		return l_return;
	}
	}
