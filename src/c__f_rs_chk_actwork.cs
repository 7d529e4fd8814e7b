/*
 * Decides whether one function and operation pair is permitted by finding the indicator field that
 * governs that pair and checking whether it equals "Y". The single method copies the function
 * code, operation code and nine indicator strings from its structure argument into locals. It then
 * tests the two codes together through an if/else chain covering the GEN, GEN1, SEL, LINK and OUT
 * function codes. The first matching pair selects one indicator, and "Y" there gives true. Any
 * pair not listed, or a listed pair whose indicator is not "Y", gives false.
 */
using System.Dynamic;
using Sybase.PowerBuilder;

[PBGroup("f_rs_chk_actwork", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_chk_actwork:PBFunction_Object {
	/// <summary>
	/// The method is static and keeps no fields, so each call is independent and its answer depends
	/// only on the values read from a_param.
	/// </summary>
	[PBFunction("f_rs_chk_actwork", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static PBBoolean f_rs_chk_actwork (c__st_rs_set_ret a_param) {
		
		// Of these twelve locals, s_funct and s_op pick the branch, and the nine indicator strings
		// (avail, add, modify, delete and other1 to other5) hold the per-pair answers. Only the
		// exact string "Y" in the chosen indicator yields true.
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
		// The fields below are read through luo_rs, which is assigned the result of PBClone on
		// a_param, instead of being read from a_param directly.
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
		// Only s_funct and s_op decide which branch is taken; the indicators are consulted only
		// after a pair matches.
		s_funct=luo_rs.s_funct;
		s_op=luo_rs.s_op;
		// Setting false here makes false the answer for every unlisted pair and for any listed
		// pair whose indicator is anything other than "Y".
		l_return=new PBBoolean(false);
		// b_no_match is the negation of each test, so a branch is entered when it is false. The &
		// requires both codes to match, so GEN with an unlisted operation falls through every test
		// to the default false.
		bool b_no_match = !(bool)(s_funct == new PBString("GEN") & s_op == new PBString("ICON"));
		if (!b_no_match)
		{
			// For GEN with ICON, the answer comes from s_avail_ind alone: "Y" gives true, and "N"
			// gives false even if every other indicator is "Y".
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
			// GEN with ALLOW reads s_add_ind, not s_avail_ind. In f_rs_chk_actgen every ALLOW
			// operation reads s_avail_ind, so the operation name does not fix the indicator across
			// these functions. Example: s_add_ind "N" with s_avail_ind "Y" returns false here.
			b_no_match = !(bool)(s_funct == new PBString("GEN") & s_op == new PBString("ALLOW"));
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
				// The GEN tests map all nine indicators in field order: ICON to avail, ALLOW to
				// add, REASS to modify, ATTACH to delete, ACTION to other1, MORE to other2,
				// MSUBMIT to other3, HIDE to other4 and SPELL to other5.
				b_no_match = !(bool)(s_funct == new PBString("GEN") & s_op == new PBString("REASS"));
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
					// The tests run in order and stop at the first matching pair. No pair appears
					// twice, so reordering the tests would change how many comparisons run but not
					// any result.
					b_no_match = !(bool)(s_funct == new PBString("GEN") & s_op == new PBString("ATTACH"));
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
						b_no_match = !(bool)(s_funct == new PBString("GEN") & s_op == new PBString("ACTION"));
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
							b_no_match = !(bool)(s_funct == new PBString("GEN") & s_op == new PBString("MORE"));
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
								b_no_match = !(bool)(s_funct == new PBString("GEN") & s_op == new PBString("MSUBMIT"));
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
									b_no_match = !(bool)(s_funct == new PBString("GEN") & s_op == new PBString("HIDE"));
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
										// SPELL is the last GEN operation. A GEN pair not listed
										// by this point goes on to fail every remaining test,
										// because each later test needs a different function code.
										b_no_match = !(bool)(s_funct == new PBString("GEN") & s_op == new PBString("SPELL"));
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
											// GEN1 is compared as a whole string, so it never
											// matches the GEN tests above, and GEN never matches
											// these. GEN1 maps REASSTOME to avail, ADDEDMS to
											// other1 and IMAGE to other2.
											b_no_match = !(bool)(s_funct == new PBString("GEN1") & s_op == new PBString("REASSTOME"));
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
												b_no_match = !(bool)(s_funct == new PBString("GEN1") & s_op == new PBString("ADDEDMS"));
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
													b_no_match = !(bool)(s_funct == new PBString("GEN1") & s_op == new PBString("IMAGE"));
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
														// The SEL tests map ACT to avail, FILT to other1,
														// ADHOC to other2, PROV to other3 and OFF to other4.
														// No SEL operation reads s_other5_ind or the add,
														// modify and delete indicators.
														b_no_match = !(bool)(s_funct == new PBString("SEL") & s_op == new PBString("ACT"));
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
															b_no_match = !(bool)(s_funct == new PBString("SEL") & s_op == new PBString("FILT"));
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
																b_no_match = !(bool)(s_funct == new PBString("SEL") & s_op == new PBString("ADHOC"));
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
																	b_no_match = !(bool)(s_funct == new PBString("SEL") & s_op == new PBString("PROV"));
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
																		b_no_match = !(bool)(s_funct == new PBString("SEL") & s_op == new PBString("OFF"));
																		if (!b_no_match)
																		{
																			// Example: s_funct SEL, s_op OFF and s_other4_ind
																			// "Y" fail sixteen earlier tests (nine GEN, three
																			// GEN1 and four SEL), match here, and return true.
																			// With s_other4_ind "N", the result is false.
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
																			// The LINK tests map INVOLVE to avail, KNOW to
																			// other1, WORK to other2, REQ to other3, ACT to
																			// other4 and STORY to other5, skipping the add,
																			// modify and delete indicators.
																			b_no_match = !(bool)(s_funct == new PBString("LINK") & s_op == new PBString("INVOLVE"));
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
																				b_no_match = !(bool)(s_funct == new PBString("LINK") & s_op == new PBString("KNOW"));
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
																					b_no_match = !(bool)(s_funct == new PBString("LINK") & s_op == new PBString("WORK"));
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
																						b_no_match = !(bool)(s_funct == new PBString("LINK") & s_op == new PBString("REQ"));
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
																							// ACT appears with both SEL and LINK. SEL with ACT
																							// reads s_avail_ind, while LINK with ACT reads
																							// s_other4_ind, so the same operation code is
																							// governed by different indicators under different
																							// function codes.
																							b_no_match = !(bool)(s_funct == new PBString("LINK") & s_op == new PBString("ACT"));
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
																								b_no_match = !(bool)(s_funct == new PBString("LINK") & s_op == new PBString("STORY"));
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
																									// The OUT tests map MAIL to avail, LETTER to other1,
																									// PRINT to other2 and STDPRT to other3.
																									b_no_match = !(bool)(s_funct == new PBString("OUT") & s_op == new PBString("MAIL"));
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
																										b_no_match = !(bool)(s_funct == new PBString("OUT") & s_op == new PBString("LETTER"));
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
																											b_no_match = !(bool)(s_funct == new PBString("OUT") & s_op == new PBString("PRINT"));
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
																												// This final test has no else branch. A pair that
																												// matched none of the tests, such as OUT with FAX,
																												// reaches the return still holding the false set
																												// before the chain.
																												b_no_match = !(bool)(s_funct == new PBString("OUT") & s_op == new PBString("STDPRT"));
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
			}
		}
		// The result is true only when a listed pair matched and its selected indicator held "Y".
		// Every other input returns false.
		return l_return;
	}
	}
