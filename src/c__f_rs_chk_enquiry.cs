using System.IO.Compression;
using Sybase.PowerBuilder;



/// <summary>
/// Decides whether a role may use one function and operation of the enquiry screens. The caller
/// fills the role's indicator fields and the function and operation codes into a c__st_rs_set_ret.
/// It returns TRUE only when the combination is listed below and its indicator is exactly "Y".
/// </summary>
[PBGroupAttribute("f_rs_chk_enquiry",PBGroupType.Function,@"c:\devt\merit\belnenor\velsavik.pbl",null)]
public class c__f_rs_chk_enquiry : PBFunction_Object
{

	/// <summary>
	/// Matching is a first-match chain, tried in order: the twelve-function group (GENERAL, QBFREQ,
	/// QBFADD, QBFCUS, QBFACT, QBFATT, QBFTEX, QBFDIS, QBFUDF, QBFWORK, QBFEXTRA, FACILITY) comes
	/// first, then single function/operation pairs. Each matched branch returns at once, so a pair
	/// never reaches a later test. Any pair that matches nothing falls through to FALSE.
	/// </summary>
	[PBFunctionAttribute("f_rs_chk_enquiry",0,PBFunctionType.GlobalFunction)]
	public static PBBoolean f_rs_chk_enquiry(c__st_rs_set_ret a_param)
	{

		// : << SCRIPT >>
		// RETURN :
		//    BOOL - if auth : TRUE
		//           ifnot auth : FALSE
		// (02/04/2012) - cr325 - Google Icon
		

		PBString l_s_sys
		;

		// The function code decides which table of operations applies. The same operation name
		// maps to different indicators under different functions. For example, ICON checks
		// s_avail_ind for both GENERAL and ICONSRCH, but ALLOW checks s_add_ind for GENERAL,
		// s_avail_ind for DINTRAY and s_other1_ind for QUICK.
		PBString l_s_funct
		;

		// Operation codes are compared as whole strings with no trimming. A code with padding, or
		// in a different form from the literals below, matches no branch and is refused.
		PBString l_s_op
		;

		// The nine indicators are generic slots. Their meaning depends on the function/operation
		// pair, not on the field name. For example, s_delete_ind gates DN on the group functions,
		// REQUEST on ICONSRCH, CUSTNAM on KEYSRCH and FACILITY on KEYSRH3.
		PBString l_s_avail_ind
		;

		PBString l_s_add_ind
		;

		PBString l_s_modify_ind
		;

		PBString l_s_delete_ind
		;

		PBString l_s_other1_ind
		;

		PBString l_s_other2_ind
		;

		PBString l_s_other3_ind
		;

		PBString l_s_other4_ind
		;

		PBString l_s_other5_ind
		;

		// Starts FALSE and is never set to TRUE. The final return therefore refuses every
		// combination that is not listed.
		PBBoolean l_b_chk;


		// The instance created here is replaced on the next line by the clone of a_param. Every
		// value read below comes from that clone.
		c__st_rs_set_ret lst_local = (c__st_rs_set_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_set_ret));
		// The fields are read from this clone, so nothing in this function writes into the
		// caller's structure.
		lst_local = Sybase.PowerBuilder.PBSystemFunctions.PBClone(a_param);


		l_s_avail_ind = lst_local.s_avail_ind;

		l_s_add_ind = lst_local.s_add_ind;

		l_s_modify_ind = lst_local.s_modify_ind;

		l_s_delete_ind = lst_local.s_delete_ind;

		l_s_other1_ind = lst_local.s_other1_ind;

		l_s_other2_ind = lst_local.s_other2_ind;

		l_s_other3_ind = lst_local.s_other3_ind;

		l_s_other4_ind = lst_local.s_other4_ind;

		l_s_other5_ind = lst_local.s_other5_ind;

		l_s_sys = lst_local.s_sys;

		l_s_funct = lst_local.s_funct;

		l_s_op = lst_local.s_op;

		// Default answer for a combination that is not listed. It is deny, not allow.
		l_b_chk = new PBBoolean(false)
		;
		// < s_op = "ICON" and (s_funct= "GENERAL" or s_funct= "QBFREQ" or s_funct= "QBFADD" or s_funct= "QBFCUS" or s_funct= "QBFACT" or s_funct= "QBFATT" or s_funct= "QBFTEX" or s_funct= "QBFDIS" or s_funct= "QBFUDF" or s_funct= "QBFWORK" or s_funct= "QBFEXTRA" or s_funct = "FACILITY") >
		if ((bool) (( l_s_op == new PBString("ICON") & (l_s_funct == new PBString("GENERAL") | l_s_funct == new PBString("QBFREQ") | l_s_funct == new PBString("QBFADD") | l_s_funct == new PBString("QBFCUS") | l_s_funct == new PBString("QBFACT") | l_s_funct == new PBString("QBFATT") | l_s_funct == new PBString("QBFTEX") | l_s_funct == new PBString("QBFDIS") | l_s_funct == new PBString("QBFUDF") | l_s_funct == new PBString("QBFWORK") | l_s_funct == new PBString("QBFEXTRA") | l_s_funct == new PBString("FACILITY")))))
		{

			// < Y st_rs_set_ret.s_avail_ind >
			if (!((bool) ((l_s_avail_ind == new PBString("Y")))))
			{
				// < RETURN FALSE ;>
				return new PBBoolean(false);
				// < ELSE ;>
			}
			else
			{
				// < RETURN TRUE;>
				return new PBBoolean(true);
				// < END IF ;>
			}
			// < ELSEIF (s_op ="ALLOW" and (s_funct= "GENERAL" or s_funct= "QBFREQ" or s_funct= "QBFADD" or s_funct= "QBFCUS" or s_funct= "QBFACT" or s_funct= "QBFATT" or s_funct= "QBFTEX" or s_funct= "QBFDIS" or s_funct= "QBFUDF" or s_funct= "QBFWORK" or s_funct= "QBFEXTRA" or s_funct = "FACILITY"))THEN;
		}
		else
		{
			// ALLOW on the group functions is gated by s_add_ind. The group list is repeated in
			// full for each operation, so adding a function to the group means adding it to every
			// one of the eight group tests.
			if ((bool) (( l_s_op == new PBString("ALLOW") & (l_s_funct == new PBString("GENERAL") | l_s_funct == new PBString("QBFREQ") | l_s_funct == new PBString("QBFADD") | l_s_funct == new PBString("QBFCUS") | l_s_funct == new PBString("QBFACT") | l_s_funct == new PBString("QBFATT") | l_s_funct == new PBString("QBFTEX") | l_s_funct == new PBString("QBFDIS") | l_s_funct == new PBString("QBFUDF") | l_s_funct == new PBString("QBFWORK") | l_s_funct == new PBString("QBFEXTRA") | l_s_funct == new PBString("FACILITY")))))
			{

				// < Y st_rs_set_ret.s_add_ind >
				if (!((bool) ((l_s_add_ind == new PBString("Y")))))
				{
					// < RETURN FALSE ;>
					return new PBBoolean(false);
					// < ELSE ;>
				}
				else
				{
					// < RETURN TRUE;>
					return new PBBoolean(true);
					// < END IF ;>
				}
				// < ELSEIF (s_op ="PRINT" and (s_funct= "GENERAL" or s_funct= "QBFREQ" or s_funct= "QBFADD" or s_funct= "QBFCUS" or s_funct= "QBFACT" or s_funct= "QBFATT" or s_funct= "QBFTEX" or s_funct= "QBFDIS" or s_funct= "QBFUDF" or s_funct= "QBFWORK" or s_funct= "QBFEXTRA" or s_funct = "FACILITY"))THEN;
			}
			else
			{
				// PRINT on the group functions is gated by s_modify_ind.
				if ((bool) (( l_s_op == new PBString("PRINT") & (l_s_funct == new PBString("GENERAL") | l_s_funct == new PBString("QBFREQ") | l_s_funct == new PBString("QBFADD") | l_s_funct == new PBString("QBFCUS") | l_s_funct == new PBString("QBFACT") | l_s_funct == new PBString("QBFATT") | l_s_funct == new PBString("QBFTEX") | l_s_funct == new PBString("QBFDIS") | l_s_funct == new PBString("QBFUDF") | l_s_funct == new PBString("QBFWORK") | l_s_funct == new PBString("QBFEXTRA") | l_s_funct == new PBString("FACILITY")))))
				{

					// < Y st_rs_set_ret.s_modify_ind >
					if (!((bool) ((l_s_modify_ind == new PBString("Y")))))
					{
						// < RETURN FALSE ;>
						return new PBBoolean(false);
						// < ELSE ;>
					}
					else
					{
						// < RETURN TRUE;>
						return new PBBoolean(true);
						// < END IF ;>
					}
					// < ELSEIF (s_op ="DN" and (s_funct= "GENERAL" or s_funct= "QBFREQ" or s_funct= "QBFADD" or s_funct= "QBFCUS" or s_funct= "QBFACT" or s_funct= "QBFATT" or s_funct= "QBFTEX" or s_funct= "QBFDIS" or s_funct= "QBFUDF" or s_funct= "QBFWORK" or s_funct= "QBFEXTRA" or s_funct = "FACILITY"))THEN;
				}
				else
				{
					// DN on the group functions is gated by s_delete_ind.
					if ((bool) (( l_s_op == new PBString("DN") & (l_s_funct == new PBString("GENERAL") | l_s_funct == new PBString("QBFREQ") | l_s_funct == new PBString("QBFADD") | l_s_funct == new PBString("QBFCUS") | l_s_funct == new PBString("QBFACT") | l_s_funct == new PBString("QBFATT") | l_s_funct == new PBString("QBFTEX") | l_s_funct == new PBString("QBFDIS") | l_s_funct == new PBString("QBFUDF") | l_s_funct == new PBString("QBFWORK") | l_s_funct == new PBString("QBFEXTRA") | l_s_funct == new PBString("FACILITY")))))
					{

						// < Y st_rs_set_ret.s_delete_ind >
						if (!((bool) ((l_s_delete_ind == new PBString("Y")))))
						{
							// < RETURN FALSE ;>
							return new PBBoolean(false);
							// < ELSE ;>
						}
						else
						{
							// < RETURN TRUE;>
							return new PBBoolean(true);
							// < END IF ;>
						}
						// < ELSEIF (s_op ="MERGE" and (s_funct= "GENERAL" or s_funct= "QBFREQ" or s_funct= "QBFADD" or s_funct= "QBFCUS" or s_funct= "QBFACT" or s_funct= "QBFATT" or s_funct= "QBFTEX" or s_funct= "QBFDIS" or s_funct= "QBFUDF" or s_funct= "QBFWORK" or s_funct= "QBFEXTRA" or s_funct = "FACILITY"))THEN;
					}
					else
					{
						// MERGE on the group functions is gated by s_other1_ind.
						if ((bool) (( l_s_op == new PBString("MERGE") & (l_s_funct == new PBString("GENERAL") | l_s_funct == new PBString("QBFREQ") | l_s_funct == new PBString("QBFADD") | l_s_funct == new PBString("QBFCUS") | l_s_funct == new PBString("QBFACT") | l_s_funct == new PBString("QBFATT") | l_s_funct == new PBString("QBFTEX") | l_s_funct == new PBString("QBFDIS") | l_s_funct == new PBString("QBFUDF") | l_s_funct == new PBString("QBFWORK") | l_s_funct == new PBString("QBFEXTRA") | l_s_funct == new PBString("FACILITY")))))
						{

							// < Y st_rs_set_ret.s_other1_ind >
							if (!((bool) ((l_s_other1_ind == new PBString("Y")))))
							{
								// < RETURN FALSE ;>
								return new PBBoolean(false);
								// < ELSE ;>
							}
							else
							{
								// < RETURN TRUE;>
								return new PBBoolean(true);
								// < END IF ;>
							}
							// < ELSEIF (s_op ="EXPORT" and (s_funct= "GENERAL" or s_funct= "QBFREQ" or s_funct= "QBFADD" or s_funct= "QBFCUS" or s_funct= "QBFACT" or s_funct= "QBFATT" or s_funct= "QBFTEX" or s_funct= "QBFDIS" or s_funct= "QBFUDF" or s_funct= "QBFWORK" or s_funct= "QBFEXTRA" or s_funct = "FACILITY"))THEN;
						}
						else
						{
							// EXPORT on the group functions is gated by s_other2_ind.
							if ((bool) (( l_s_op == new PBString("EXPORT") & (l_s_funct == new PBString("GENERAL") | l_s_funct == new PBString("QBFREQ") | l_s_funct == new PBString("QBFADD") | l_s_funct == new PBString("QBFCUS") | l_s_funct == new PBString("QBFACT") | l_s_funct == new PBString("QBFATT") | l_s_funct == new PBString("QBFTEX") | l_s_funct == new PBString("QBFDIS") | l_s_funct == new PBString("QBFUDF") | l_s_funct == new PBString("QBFWORK") | l_s_funct == new PBString("QBFEXTRA") | l_s_funct == new PBString("FACILITY")))))
							{

								// < Y st_rs_set_ret.s_other2_ind >
								if (!((bool) ((l_s_other2_ind == new PBString("Y")))))
								{
									// < RETURN FALSE ;>
									return new PBBoolean(false);
									// < ELSE ;>
								}
								else
								{
									// < RETURN TRUE;>
									return new PBBoolean(true);
									// < END IF ;>
								}
								// < ELSEIF (s_op ="PREVIEW" and (s_funct= "GENERAL" or s_funct= "QBFREQ" or s_funct= "QBFADD" or s_funct= "QBFCUS" or s_funct= "QBFACT" or s_funct= "QBFATT" or s_funct= "QBFTEX" or s_funct= "QBFDIS" or s_funct= "QBFUDF" or s_funct= "QBFWORK" or s_funct= "QBFEXTRA" or s_funct = "FACILITY"))THEN;
							}
							else
							{
								// PREVIEW on the group functions is gated by s_other3_ind.
								if ((bool) (( l_s_op == new PBString("PREVIEW") & (l_s_funct == new PBString("GENERAL") | l_s_funct == new PBString("QBFREQ") | l_s_funct == new PBString("QBFADD") | l_s_funct == new PBString("QBFCUS") | l_s_funct == new PBString("QBFACT") | l_s_funct == new PBString("QBFATT") | l_s_funct == new PBString("QBFTEX") | l_s_funct == new PBString("QBFDIS") | l_s_funct == new PBString("QBFUDF") | l_s_funct == new PBString("QBFWORK") | l_s_funct == new PBString("QBFEXTRA") | l_s_funct == new PBString("FACILITY")))))
								{

									// < Y st_rs_set_ret.s_other3_ind >
									if (!((bool) ((l_s_other3_ind == new PBString("Y")))))
									{
										// < RETURN FALSE ;>
										return new PBBoolean(false);
										// < ELSE ;>
									}
									else
									{
										// < RETURN TRUE;>
										return new PBBoolean(true);
										// < END IF ;>
									}
									// < ELSEIF (s_op ="GIS" and (s_funct= "GENERAL" or s_funct= "QBFREQ" or s_funct= "QBFADD" or s_funct= "QBFCUS" or s_funct= "QBFACT" or s_funct= "QBFATT" or s_funct= "QBFTEX" or s_funct= "QBFDIS" or s_funct= "QBFUDF" or s_funct= "QBFWORK" or s_funct= "QBFEXTRA" or s_funct = "FACILITY")) then;
								}
								else
								{
									// GIS on the group functions is gated by s_other4_ind.
									if ((bool) (( l_s_op == new PBString("GIS") & (l_s_funct == new PBString("GENERAL") | l_s_funct == new PBString("QBFREQ") | l_s_funct == new PBString("QBFADD") | l_s_funct == new PBString("QBFCUS") | l_s_funct == new PBString("QBFACT") | l_s_funct == new PBString("QBFATT") | l_s_funct == new PBString("QBFTEX") | l_s_funct == new PBString("QBFDIS") | l_s_funct == new PBString("QBFUDF") | l_s_funct == new PBString("QBFWORK") | l_s_funct == new PBString("QBFEXTRA") | l_s_funct == new PBString("FACILITY")))))
									{

										// < Y st_rs_set_ret.s_other4_ind >
										if (!((bool) ((l_s_other4_ind == new PBString("Y")))))
										{
											// < RETURN FALSE ;>
											return new PBBoolean(false);
											// < ELSE ;>
										}
										else
										{
											// < RETURN TRUE;>
											return new PBBoolean(true);
											// < END IF ;>
										}
										// < ELSEIF (s_op ="GOOGLE" and (s_funct= "QBFEXTRA")) then;
									}
									else
									{
										// GOOGLE is allowed only under QBFEXTRA, not the whole
										// group. For example, GOOGLE under GENERAL matches nothing
										// and is refused even when s_other5_ind is "Y".
										if ((bool) (( l_s_op == new PBString("GOOGLE") & l_s_funct == new PBString("QBFEXTRA"))))
										{

											// < Y st_rs_set_ret.s_other5_ind >
											if (!((bool) ((l_s_other5_ind == new PBString("Y")))))
											{
												// < RETURN FALSE ;>
												return new PBBoolean(false);
												// < ELSE ;>
											}
											else
											{
												// < RETURN TRUE;>
												return new PBBoolean(true);
												// < END IF ;>
												// < ELSEIF (s_funct ="ICONSRCH" and s_op = "ICON") THEN;>
											}
										}
										else
										{
											// The ICONSRCH pairs are tested only after all group
											// tests have failed. Because ICONSRCH is not in the
											// group, the ICON test at the top does not catch it,
											// so this branch is reached.
											if ((bool) (( l_s_funct == new PBString("ICONSRCH") & l_s_op == new PBString("ICON"))))
											{

												// < Y st_rs_set_ret.s_avail_ind >
												if (!((bool) ((l_s_avail_ind == new PBString("Y")))))
												{
													// < RETURN FALSE ;>
													return new PBBoolean(false);
													// < ELSE ;>
												}
												else
												{
													// < RETURN TRUE;>
													return new PBBoolean(true);
													// < END IF ;>
													// < ELSEIF (s_funct ="ICONSRCH" and s_op = "ACTION") THEN ;>
												}
											}
											else
											{
												// ICONSRCH/ACTION is gated by s_modify_ind.
												if ((bool) (( l_s_funct == new PBString("ICONSRCH") & l_s_op == new PBString("ACTION"))))
												{

													// < Y st_rs_set_ret.s_modify_ind >
													if (!((bool) ((l_s_modify_ind == new PBString("Y")))))
													{
														// < RETURN FALSE ;>
														return new PBBoolean(false);
														// < ELSE ;>
													}
													else
													{
														// < RETURN TRUE;>
														return new PBBoolean(true);
														// < END IF ;>
														// < ELSEIF (s_funct ="ICONSRCH" and s_op = "REQUEST") THEN ;>
													}
												}
												else
												{
													// ICONSRCH/REQUEST is gated by s_delete_ind.
													if ((bool) (( l_s_funct == new PBString("ICONSRCH") & l_s_op == new PBString("REQUEST"))))
													{

														// < Y st_rs_set_ret.s_delete_ind >
														if (!((bool) ((l_s_delete_ind == new PBString("Y")))))
														{
															// < RETURN FALSE ;>
															return new PBBoolean(false);
															// < ELSE ;>
														}
														else
														{
															// < RETURN TRUE;>
															return new PBBoolean(true);
															// < END IF ;>
															// < ELSEIF (s_funct ="ICONSRCH" and s_op = "CLIENT") THEN ;>
														}
													}
													else
													{
														// ICONSRCH/CLIENT is gated by s_other1_ind.
														if ((bool) (( l_s_funct == new PBString("ICONSRCH") & l_s_op == new PBString("CLIENT"))))
														{

															// < Y st_rs_set_ret.s_other1_ind >
															if (!((bool) ((l_s_other1_ind == new PBString("Y")))))
															{
																// < RETURN FALSE ;>
																return new PBBoolean(false);
																// < ELSE ;>
															}
															else
															{
																// < RETURN TRUE;>
																return new PBBoolean(true);
																// < END IF ;>
																// < ELSEIF (s_funct ="ICONSRCH" and s_op = "PROPERTY") THEN ;>
															}
														}
														else
														{
															// ICONSRCH/PROPERTY is gated by s_other2_ind.
															if ((bool) (( l_s_funct == new PBString("ICONSRCH") & l_s_op == new PBString("PROPERTY"))))
															{

																// < Y st_rs_set_ret.s_other2_ind >
																if (!((bool) ((l_s_other2_ind == new PBString("Y")))))
																{
																	// < RETURN FALSE ;>
																	return new PBBoolean(false);
																	// < ELSE ;>
																}
																else
																{
																	// < RETURN TRUE;>
																	return new PBBoolean(true);
																	// < END IF ;>
																	// < ELSEIF (s_funct ="ICONSRCH" and s_op = "REF") THEN ;>
																}
															}
															else
															{
																// ICONSRCH/REF is gated by s_other3_ind.
																if ((bool) (( l_s_funct == new PBString("ICONSRCH") & l_s_op == new PBString("REF"))))
																{

																	// < Y st_rs_set_ret.s_other3_ind >
																	if (!((bool) ((l_s_other3_ind == new PBString("Y")))))
																	{
																		// < RETURN FALSE ;>
																		return new PBBoolean(false);
																		// < ELSE ;>
																	}
																	else
																	{
																		// < RETURN TRUE;>
																		return new PBBoolean(true);
																		// < END IF ;>
																		// < ELSEIF (s_funct ="DINTRAY" and s_op = "ALLOW") THEN ;>
																	}
																}
																else
																{
																	// DINTRAY has only one operation. ALLOW here uses
																	// s_avail_ind, unlike the group ALLOW, which uses
																	// s_add_ind.
																	if ((bool) (( l_s_funct == new PBString("DINTRAY") & l_s_op == new PBString("ALLOW"))))
																	{

																		// < Y st_rs_set_ret.s_avail_ind >
																		if (!((bool) ((l_s_avail_ind == new PBString("Y")))))
																		{
																			// < RETURN FALSE ;>
																			return new PBBoolean(false);
																			// < ELSE ;>
																		}
																		else
																		{
																			// < RETURN TRUE;>
																			return new PBBoolean(true);
																			// < END IF; >
																			// < ELSEIF (s_funct ="QUICK" and s_op = "ICON") THEN ;>
																		}
																	}
																	else
																	{
																		// QUICK/ICON is gated by s_avail_ind. The other
																		// QUICK pairs appear further down, after the KEYSRCH
																		// block; that order has no effect because every pair
																		// is distinct.
																		if ((bool) (( l_s_funct == new PBString("QUICK") & l_s_op == new PBString("ICON"))))
																		{

																			// < Y st_rs_set_ret.s_avail_ind >
																			if (!((bool) ((l_s_avail_ind == new PBString("Y")))))
																			{
																				// < RETURN FALSE ;>
																				return new PBBoolean(false);
																				// < ELSE ;>
																			}
																			else
																			{
																				// < RETURN TRUE;>
																				return new PBBoolean(true);
																				// < END IF ;>
																				// < ELSEIF (s_funct ="QUICK" and s_op = "ALLOW") THEN ;>
																			}
																		}
																		else
																		{
																			// QUICK/ALLOW is gated by s_other1_ind.
																			if ((bool) (( l_s_funct == new PBString("QUICK") & l_s_op == new PBString("ALLOW"))))
																			{

																				// < Y st_rs_set_ret.s_other1_ind >
																				if (!((bool) ((l_s_other1_ind == new PBString("Y")))))
																				{
																					// < RETURN FALSE ;>
																					return new PBBoolean(false);
																					// < ELSE ;>
																				}
																				else
																				{
																					// < RETURN TRUE;>
																					return new PBBoolean(true);
																					// < END IF ;>
																					// < ELSEIF (s_funct ="KEYSRCH" and s_op = "ADDRID") THEN ;>
																				}
																			}
																			else
																			{
																				// KEYSRCH operations are spread over all the
																				// indicators except s_add_ind being reused: ADDRID
																				// uses avail, FACID add, FACNO modify, CUSTNAM
																				// delete, USRNAM other1, PROVNAM other2, ADRNAM
																				// other3, BINNO other4 and WORD other5.
																				if ((bool) (( l_s_funct == new PBString("KEYSRCH") & l_s_op == new PBString("ADDRID"))))
																				{

																					// < Y st_rs_set_ret.s_avail_ind >
																					if (!((bool) ((l_s_avail_ind == new PBString("Y")))))
																					{
																						// < RETURN FALSE ;>
																						return new PBBoolean(false);
																						// < ELSE ;>
																					}
																					else
																					{
																						// < RETURN TRUE;>
																						return new PBBoolean(true);
																						// < END IF ;>
																						// < ELSEIF (s_funct ="KEYSRCH" and s_op = "FACID") THEN ;>
																					}
																				}
																				else
																				{
																					// KEYSRCH/FACID is gated by s_add_ind.
																					if ((bool) (( l_s_funct == new PBString("KEYSRCH") & l_s_op == new PBString("FACID"))))
																					{

																						// < Y st_rs_set_ret.s_add_ind >
																						if (!((bool) ((l_s_add_ind == new PBString("Y")))))
																						{
																							// < RETURN FALSE ;>
																							return new PBBoolean(false);
																							// < ELSE ;>
																						}
																						else
																						{
																							// < RETURN TRUE;>
																							return new PBBoolean(true);
																							// < END IF ;>
																							// < ELSEIF (s_funct ="KEYSRCH" and s_op = "FACNO") THEN ;>
																						}
																					}
																					else
																					{
																						// KEYSRCH/FACNO is gated by s_modify_ind.
																						if ((bool) (( l_s_funct == new PBString("KEYSRCH") & l_s_op == new PBString("FACNO"))))
																						{

																							// < Y st_rs_set_ret.s_modify_ind >
																							if (!((bool) ((l_s_modify_ind == new PBString("Y")))))
																							{
																								// < RETURN FALSE ;>
																								return new PBBoolean(false);
																								// < ELSE ;>
																							}
																							else
																							{
																								// < RETURN TRUE;>
																								return new PBBoolean(true);
																								// < END IF ;>
																								// < ELSEIF (s_funct ="KEYSRCH" and s_op = "CUSTNAM") THEN ;>
																							}
																						}
																						else
																						{
																							// KEYSRCH/CUSTNAM is gated by s_delete_ind.
																							if ((bool) (( l_s_funct == new PBString("KEYSRCH") & l_s_op == new PBString("CUSTNAM"))))
																							{

																								// < Y st_rs_set_ret.s_delete_ind >
																								if (!((bool) ((l_s_delete_ind == new PBString("Y")))))
																								{
																									// < RETURN FALSE ;>
																									return new PBBoolean(false);
																									// < ELSE ;>
																								}
																								else
																								{
																									// < RETURN TRUE;>
																									return new PBBoolean(true);
																									// < END IF ;>
																									// < ELSEIF (s_funct ="KEYSRCH" and s_op = "USRNAM") THEN ;>
																								}
																							}
																							else
																							{
																								// KEYSRCH/USRNAM is gated by s_other1_ind.
																								if ((bool) (( l_s_funct == new PBString("KEYSRCH") & l_s_op == new PBString("USRNAM"))))
																								{

																									// < Y st_rs_set_ret.s_other1_ind >
																									if (!((bool) ((l_s_other1_ind == new PBString("Y")))))
																									{
																										// < RETURN FALSE ;>
																										return new PBBoolean(false);
																										// < ELSE ;>
																									}
																									else
																									{
																										// < RETURN TRUE;>
																										return new PBBoolean(true);
																										// < END IF ;>
																										// < ELSEIF (s_funct ="KEYSRCH" and s_op = "PROVNAM") THEN ;>
																									}
																								}
																								else
																								{
																									// KEYSRCH/PROVNAM is gated by s_other2_ind.
																									if ((bool) (( l_s_funct == new PBString("KEYSRCH") & l_s_op == new PBString("PROVNAM"))))
																									{

																										// < Y st_rs_set_ret.s_other2_ind >
																										if (!((bool) ((l_s_other2_ind == new PBString("Y")))))
																										{
																											// < RETURN FALSE ;>
																											return new PBBoolean(false);
																											// < ELSE ;>
																										}
																										else
																										{
																											// < RETURN TRUE;>
																											return new PBBoolean(true);
																											// < END IF ;>
																											// < ELSEIF (s_funct ="KEYSRCH" and s_op = "ADRNAM") THEN ;>
																										}
																									}
																									else
																									{
																										// KEYSRCH/ADRNAM is gated by s_other3_ind.
																										if ((bool) (( l_s_funct == new PBString("KEYSRCH") & l_s_op == new PBString("ADRNAM"))))
																										{

																											// < Y st_rs_set_ret.s_other3_ind >
																											if (!((bool) ((l_s_other3_ind == new PBString("Y")))))
																											{
																												// < RETURN FALSE ;>
																												return new PBBoolean(false);
																												// < ELSE ;>
																											}
																											else
																											{
																												// < RETURN TRUE;>
																												return new PBBoolean(true);
																												// < END IF ;>
																												// < ELSEIF (s_funct ="KEYSRCH" and s_op = "BINNO") THEN ;>
																											}
																										}
																										else
																										{
																											// KEYSRCH/BINNO is gated by s_other4_ind.
																											if ((bool) (( l_s_funct == new PBString("KEYSRCH") & l_s_op == new PBString("BINNO"))))
																											{

																												// < Y st_rs_set_ret.s_other4_ind >
																												if (!((bool) ((l_s_other4_ind == new PBString("Y")))))
																												{
																													// < RETURN FALSE ;>
																													return new PBBoolean(false);
																													// < ELSE ;>
																												}
																												else
																												{
																													// < RETURN TRUE;>
																													return new PBBoolean(true);
																													// < END IF ;>
																													// < ELSEIF (s_funct ="KEYSRCH" and s_op = "WORD") THEN ;>
																												}
																											}
																											else
																											{
																												// KEYSRCH/WORD is gated by s_other5_ind.
																												if ((bool) (( l_s_funct == new PBString("KEYSRCH") & l_s_op == new PBString("WORD"))))
																												{

																													// < Y st_rs_set_ret.s_other5_ind >
																													if (!((bool) ((l_s_other5_ind == new PBString("Y")))))
																													{
																														// < RETURN FALSE ;>
																														return new PBBoolean(false);
																														// < ELSE ;>
																													}
																													else
																													{
																														// < RETURN TRUE;>
																														return new PBBoolean(true);
																														// < END IF ;>
																														// < ELSEIF (s_funct ="QUICK" and s_op = "PHONE") THEN ;>
																													}
																												}
																												else
																												{
																													// QUICK/PHONE is gated by s_other2_ind.
																													if ((bool) (( l_s_funct == new PBString("QUICK") & l_s_op == new PBString("PHONE"))))
																													{

																														// < Y st_rs_set_ret.s_other2_ind >
																														if (!((bool) ((l_s_other2_ind == new PBString("Y")))))
																														{
																															// < RETURN FALSE ;>
																															return new PBBoolean(false);
																															// < ELSE ;>
																														}
																														else
																														{
																															// < RETURN TRUE;>
																															return new PBBoolean(true);
																															// < END IF ;>
																															// < ELSEIF (s_funct ="QUICK" and s_op = "PICON") THEN ;>
																														}
																													}
																													else
																													{
																														// QUICK/PICON is gated by s_other3_ind.
																														if ((bool) (( l_s_funct == new PBString("QUICK") & l_s_op == new PBString("PICON"))))
																														{

																															// < Y st_rs_set_ret.s_other3_ind >
																															if (!((bool) ((l_s_other3_ind == new PBString("Y")))))
																															{
																																// < RETURN FALSE ;>
																																return new PBBoolean(false);
																																// < ELSE ;>
																															}
																															else
																															{
																																// < RETURN TRUE;>
																																return new PBBoolean(true);
																																// < END IF ;>
																																// < ELSEIF (s_funct ="QUICK" and s_op = "RAPNAM") THEN ;>
																															}
																														}
																														else
																														{
																															// QUICK/RAPNAM is gated by s_other4_ind.
																															if ((bool) (( l_s_funct == new PBString("QUICK") & l_s_op == new PBString("RAPNAM"))))
																															{

																																// < Y st_rs_set_ret.s_other4_ind >
																																if (!((bool) ((l_s_other4_ind == new PBString("Y")))))
																																{
																																	// < RETURN FALSE ;>
																																	return new PBBoolean(false);
																																	// < ELSE ;>
																																}
																																else
																																{
																																	// < RETURN TRUE;>
																																	return new PBBoolean(true);
																																	// < END IF ;>
																																	// < ELSEIF (s_funct ="QUICK" and s_op = "RAPADR") THEN ;>
																																}
																															}
																															else
																															{
																																// QUICK/RAPADR is gated by s_other5_ind.
																																if ((bool) (( l_s_funct == new PBString("QUICK") & l_s_op == new PBString("RAPADR"))))
																																{

																																	// < Y st_rs_set_ret.s_other5_ind >
																																	if (!((bool) ((l_s_other5_ind == new PBString("Y")))))
																																	{
																																		// < RETURN FALSE ;>
																																		return new PBBoolean(false);
																																		// < ELSE ;>
																																	}
																																	else
																																	{
																																		// < RETURN TRUE;>
																																		return new PBBoolean(true);
																																		// < END IF ;>
																																		// < ELSEIF (s_funct ="KEYSRH2" and s_op = "PHONE") THEN ;>
																																	}
																																}
																																else
																																{
																																	// KEYSRH2/PHONE is gated by s_avail_ind. The same
																																	// PHONE operation under QUICK uses s_other2_ind
																																	// instead.
																																	if ((bool) (( l_s_funct == new PBString("KEYSRH2") & l_s_op == new PBString("PHONE"))))
																																	{

																																		// < Y st_rs_set_ret.s_avail_ind >
																																		if (!((bool) ((l_s_avail_ind == new PBString("Y")))))
																																		{
																																			// < RETURN FALSE ;>
																																			return new PBBoolean(false);
																																			// < ELSE ;>
																																		}
																																		else
																																		{
																																			// < RETURN TRUE;>
																																			return new PBBoolean(true);
																																			// < END IF ;>
																																			// < ELSEIF (s_funct ="KEYSRH2" and s_op = "INPUT") THEN ;>
																																		}
																																	}
																																	else
																																	{
																																		// KEYSRH2/INPUT is gated by s_other1_ind.
																																		if ((bool) (( l_s_funct == new PBString("KEYSRH2") & l_s_op == new PBString("INPUT"))))
																																		{

																																			// < Y st_rs_set_ret.s_other1_ind >
																																			if (!((bool) ((l_s_other1_ind == new PBString("Y")))))
																																			{
																																				// < RETURN FALSE ;>
																																				return new PBBoolean(false);
																																				// < ELSE ;>
																																			}
																																			else
																																			{
																																				// < RETURN TRUE;>
																																				return new PBBoolean(true);
																																				// < END IF ;>
																																				// < ELSEIF (s_funct ="KEYSRH2" and s_op = "UNHIDE") THEN ;>
																																			}
																																		}
																																		else
																																		{
																																			// KEYSRH2/UNHIDE is gated by s_other2_ind.
																																			if ((bool) (( l_s_funct == new PBString("KEYSRH2") & l_s_op == new PBString("UNHIDE"))))
																																			{

																																				// < Y st_rs_set_ret.s_other2_ind >
																																				if (!((bool) ((l_s_other2_ind == new PBString("Y")))))
																																				{
																																					// < RETURN FALSE ;>
																																					return new PBBoolean(false);
																																					// < ELSE ;>
																																				}
																																				else
																																				{
																																					// < RETURN TRUE;>
																																					return new PBBoolean(true);
																																					// < END IF ;>
																																					// < ELSEIF (s_funct ="KEYSRH2" and s_op = "POWER") THEN ;>
																																				}
																																			}
																																			else
																																			{
																																				// KEYSRH2/POWER is gated by s_other3_ind.
																																				if ((bool) (( l_s_funct == new PBString("KEYSRH2") & l_s_op == new PBString("POWER"))))
																																				{

																																					// < Y st_rs_set_ret.s_other3_ind >
																																					if (!((bool) ((l_s_other3_ind == new PBString("Y")))))
																																					{
																																						// < RETURN FALSE ;>
																																						return new PBBoolean(false);
																																						// < ELSE ;>
																																					}
																																					else
																																					{
																																						// < RETURN TRUE;>
																																						return new PBBoolean(true);
																																						// < END IF ;>
																																						// < ELSEIF (s_funct ="KEYSRH3" and s_op = "ACTION") THEN ;>
																																					}
																																				}
																																				else
																																				{
																																					// KEYSRH3/ACTION is gated by s_avail_ind. Under
																																					// ICONSRCH, ACTION uses s_modify_ind instead.
																																					if ((bool) (( l_s_funct == new PBString("KEYSRH3") & l_s_op == new PBString("ACTION"))))
																																					{

																																						// < Y st_rs_set_ret.s_avail_ind >
																																						if (!((bool) ((l_s_avail_ind == new PBString("Y")))))
																																						{
																																							// < RETURN FALSE ;>
																																							return new PBBoolean(false);
																																							// < ELSE ;>
																																						}
																																						else
																																						{
																																							// < RETURN TRUE;>
																																							return new PBBoolean(true);
																																							// < END IF ;>
																																							// < ELSEIF (s_funct ="KEYSRH3" and s_op = "NAME") THEN ;>
																																						}
																																					}
																																					else
																																					{
																																						// KEYSRH3/NAME is gated by s_add_ind.
																																						if ((bool) (( l_s_funct == new PBString("KEYSRH3") & l_s_op == new PBString("NAME"))))
																																						{

																																							// < Y st_rs_set_ret.s_add_ind >
																																							if (!((bool) ((l_s_add_ind == new PBString("Y")))))
																																							{
																																								// < RETURN FALSE ;>
																																								return new PBBoolean(false);
																																								// < ELSE ;>
																																							}
																																							else
																																							{
																																								// < RETURN TRUE;>
																																								return new PBBoolean(true);
																																								// < END IF ;>
																																								// < ELSEIF (s_funct ="KEYSRH3" and s_op = "ADD") THEN ;>
																																							}
																																						}
																																						else
																																						{
																																							// KEYSRH3/ADD is gated by s_modify_ind, not
																																							// s_add_ind.
																																							if ((bool) (( l_s_funct == new PBString("KEYSRH3") & l_s_op == new PBString("ADD"))))
																																							{

																																								// < Y st_rs_set_ret.s_modify_ind >
																																								if (!((bool) ((l_s_modify_ind == new PBString("Y")))))
																																								{
																																									// < RETURN FALSE ;>
																																									return new PBBoolean(false);
																																									// < ELSE ;>
																																								}
																																								else
																																								{
																																									// < RETURN TRUE;>
																																									return new PBBoolean(true);
																																									// < END IF ;>
																																									// < ELSEIF (s_funct ="KEYSRH3" and s_op = "FACILITY") THEN ;>
																																								}
																																							}
																																							else
																																							{
																																								// Here FACILITY is an operation, gated by
																																								// s_delete_ind. In the group tests FACILITY is a
																																								// function code. The two never collide, because here
																																								// the function code must be KEYSRH3.
																																								if ((bool) (( l_s_funct == new PBString("KEYSRH3") & l_s_op == new PBString("FACILITY"))))
																																								{

																																									// < Y st_rs_set_ret.s_delete_ind >
																																									if (!((bool) ((l_s_delete_ind == new PBString("Y")))))
																																									{
																																										// < RETURN FALSE ;>
																																										return new PBBoolean(false);
																																										// < ELSE ;>
																																									}
																																									else
																																									{
																																										// < RETURN TRUE;>
																																										return new PBBoolean(true);
																																										// < END IF ;>
																																										// < ELSEIF (s_funct ="KEYSRH3" and s_op = "KEY") THEN ;>
																																									}
																																								}
																																								else
																																								{
																																									// KEYSRH3/KEY is gated by s_other1_ind.
																																									if ((bool) (( l_s_funct == new PBString("KEYSRH3") & l_s_op == new PBString("KEY"))))
																																									{

																																										// < Y st_rs_set_ret.s_other1_ind >
																																										if (!((bool) ((l_s_other1_ind == new PBString("Y")))))
																																										{
																																											// < RETURN FALSE ;>
																																											return new PBBoolean(false);
																																											// < ELSE ;>
																																										}
																																										else
																																										{
																																											// < RETURN TRUE;>
																																											return new PBBoolean(true);
																																											// < END IF ;>
																																											// < ELSEIF (s_funct ="KEYSRH3" and s_op = "MYDATA") THEN ;>
																																										}
																																									}
																																									else
																																									{
																																										// KEYSRH3/MYDATA is gated by s_other2_ind.
																																										if ((bool) (( l_s_funct == new PBString("KEYSRH3") & l_s_op == new PBString("MYDATA"))))
																																										{

																																											// < Y st_rs_set_ret.s_other2_ind >
																																											if (!((bool) ((l_s_other2_ind == new PBString("Y")))))
																																											{
																																												// < RETURN FALSE ;>
																																												return new PBBoolean(false);
																																												// < ELSE ;>
																																											}
																																											else
																																											{
																																												// < RETURN TRUE;>
																																												return new PBBoolean(true);
																																												// < END IF ;>
																																												// < ELSEIF (s_funct ="KEYSRH3" and s_op = "OFFICER") THEN ;>
																																											}
																																										}
																																										else
																																										{
																																											// KEYSRH3/OFFICER is gated by s_other3_ind.
																																											if ((bool) (( l_s_funct == new PBString("KEYSRH3") & l_s_op == new PBString("OFFICER"))))
																																											{

																																												// < Y st_rs_set_ret.s_other3_ind >
																																												if (!((bool) ((l_s_other3_ind == new PBString("Y")))))
																																												{
																																													// < RETURN FALSE ;>
																																													return new PBBoolean(false);
																																													// < ELSE ;>
																																												}
																																												else
																																												{
																																													// < RETURN TRUE;>
																																													return new PBBoolean(true);
																																													// < END IF ;>
																																													// < ELSEIF (s_funct ="KEYSRH3" and s_op = "PROVIDER") THEN ;>
																																												}
																																											}
																																											else
																																											{
																																												// KEYSRH3/PROVIDER is gated by s_other4_ind.
																																												if ((bool) (( l_s_funct == new PBString("KEYSRH3") & l_s_op == new PBString("PROVIDER"))))
																																												{

																																													// < Y st_rs_set_ret.s_other4_ind >
																																													if (!((bool) ((l_s_other4_ind == new PBString("Y")))))
																																													{
																																														// < RETURN FALSE ;>
																																														return new PBBoolean(false);
																																														// < ELSE ;>
																																													}
																																													else
																																													{
																																														// < RETURN TRUE;>
																																														return new PBBoolean(true);
																																														// < END IF ;>
																																														// < ELSEIF (s_funct ="KEYSRH3" and s_op = "REQUEST") THEN ;>
																																													}
																																												}
																																												else
																																												{
																																													// KEYSRH3/REQUEST is gated by s_other5_ind. Under
																																													// ICONSRCH, REQUEST uses s_delete_ind instead.
																																													if ((bool) (( l_s_funct == new PBString("KEYSRH3") & l_s_op == new PBString("REQUEST"))))
																																													{

																																														// < Y st_rs_set_ret.s_other5_ind >
																																														if (!((bool) ((l_s_other5_ind == new PBString("Y")))))
																																														{
																																															// < RETURN FALSE ;>
																																															return new PBBoolean(false);
																																															// < ELSE ;>
																																														}
																																														else
																																														{
																																															// < RETURN TRUE;>
																																															return new PBBoolean(true);
																																															// < END IF ;>
																																															// < ELSEIF (s_funct ="KEYSRH4" and s_op = "UDF") THEN ;>
																																														}
																																													}
																																													else
																																													{
																																														// Last listed pair. KEYSRH4 has only UDF, gated by
																																														// s_other1_ind.
																																														if ((bool) (( l_s_funct == new PBString("KEYSRH4") & l_s_op == new PBString("UDF"))))
																																														{

																																															// < Y st_rs_set_ret.s_other1_ind >
																																															if (!((bool) ((l_s_other1_ind == new PBString("Y")))))
																																															{
																																																// < RETURN FALSE ;>
																																																return new PBBoolean(false);
																																																// < ELSE; >
																																															}
																																															else
																																															{
																																																// < RETURN TRUE; >
																																																return new PBBoolean(true);
																																																// < END IF; >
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
		// Reached only when no pair matched. l_b_chk is still FALSE here, so the function refuses
		// access.
		return l_b_chk;
	}

	/// <summary>
	/// Empty constructor required by the runtime's function-object type. The check itself is static
	/// and keeps no state.
	/// </summary>
	public c__f_rs_chk_enquiry()
	{
	}
}
