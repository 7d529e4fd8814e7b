/*
 * Splits the trimmed search text in istr_search_string into at most four space-separated parts
 * (istr_part1 to istr_part4) and sets il_part_cnt from the last non-empty part. It then flags each
 * part in its own ib_likeN, ib_numbN and ib_dateN fields. Unquoted numbers get a leading "%" and
 * unquoted words a trailing "%". Quoted parts lose their quote. All of this state is reset at the
 * start of each call, so the fields hold the result of the most recent call only.
 */
using Sybase.PowerBuilder;

public partial class c__nvo_search : PBNonVisualObject
{
	/// <summary>
	/// Takes no arguments and returns nothing; it reads istr_search_string and writes the part,
	/// flag, il_part_cnt and ib_match fields. When the first part is a quoted number it also
	/// overwrites istr_search_string.
	/// </summary>
	[PBFunction("of_split_find", PBModifier.None, PBFunctionType.Function)]
	public virtual void of_split_find()
	{
		PBLong ll_len = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBLong ll_start = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_part_len = PBLong.DefaultValue;
		PBLong ll_quote_pos = PBLong.DefaultValue;
		PBString ls_unquoted = PBString.DefaultValue;
		PBString ls_search = PBString.DefaultValue;
		PBString ls_char = PBString.DefaultValue;
		PBString ls_space = PBString.DefaultValue;
		PBString ls_continue = PBString.DefaultValue;
		PBString ls_check = PBString.DefaultValue;
		PBBoolean lb_quoted = PBBoolean.DefaultValue;
		// Clears every part and flag first, so an empty search leaves them blank and false.
		istr_part1 = new PBString("");
		istr_part2 = new PBString("");
		istr_part3 = new PBString("");
		istr_part4 = new PBString("");
		ib_like1 = false;
		ib_like2 = false;
		ib_like3 = false;
		ib_like4 = false;
		ib_date1 = false;
		ib_date2 = false;
		ib_date3 = false;
		ib_date4 = false;
		ib_numb1 = false;
		ib_numb2 = false;
		ib_numb3 = false;
		ib_numb4 = false;
		// Because the text is trimmed, a space can never be its last character. After each scan
		// loop, ll_pos >= ll_len therefore means no further space was found.
		ls_search = PBSystemFunctions.Trim(istr_search_string);
		ls_space = " ";
		ls_continue = "Y";
		il_part_cnt = 0;
		ll_pos = 0;
		ll_len = PBSystemFunctions.Len(ls_search);
		if (!(ll_len < 1))
		{
			// Scans one character at a time. ll_pos stops on the first space, or at ll_len + 1
			// when there is none.
			while (ls_continue == "Y")
			{
				ll_pos = ll_pos + 1;
				if (ll_pos > ll_len)
				{
					ls_continue = "N";
				}
				else
				{
					ls_char = PBSystemFunctions.Mid(ls_search, ll_pos, 1);
					if (ls_char == ls_space)
					{
						ll_count = ll_pos - 1;
						istr_part1 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_search, 1, ll_count));
						ls_continue = "N";
					}
				}
			}
			// Example "smith 12 jan" (length 12): the space is at 6, so part1 = "smith". The next
			// space is at 9, so part2 = "12". The last scan runs past 12, so part3 = Mid(10, 3) =
			// "jan".
			if (ll_pos >= ll_len)
			{
				istr_part1 = PBSystemFunctions.Trim(ls_search);
			}
			else
			{
				// Each later part starts just after the space that ended the previous one.
				ll_start = ll_pos + 1;
				ls_continue = "Y";
				while (ls_continue == "Y")
				{
					ll_pos = ll_pos + 1;
					if (ll_pos > ll_len)
					{
						ls_continue = "N";
					}
					else
					{
						ls_char = PBSystemFunctions.Mid(ls_search, ll_pos, 1);
						if (ls_char == ls_space)
						{
							ll_count = ll_pos - ll_start;
							istr_part2 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_search, ll_start, ll_count));
							ls_continue = "N";
						}
					}
				}
				if (ll_pos >= ll_len)
				{
					// No space remains, so this part runs to the end of the text.
					ll_count = ll_len - ll_start + 1;
					istr_part2 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_search, ll_start, ll_count));
				}
				else
				{
					ls_continue = "Y";
					ll_start = ll_pos + 1;
					while (ls_continue == "Y")
					{
						ll_pos = ll_pos + 1;
						if (ll_pos > ll_len)
						{
							ls_continue = "N";
						}
						else
						{
							ls_char = PBSystemFunctions.Mid(ls_search, ll_pos, 1);
							if (ls_char == ls_space)
							{
								ll_count = ll_pos - ll_start;
								istr_part3 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_search, ll_start, ll_count));
								ls_continue = "N";
							}
						}
					}
					if (ll_pos >= ll_len)
					{
						ll_count = ll_len - ll_start + 1;
						istr_part3 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_search, ll_start, ll_count));
					}
					else
					{
						// The fourth part takes the whole remainder, spaces included: "a b c d e"
						// gives part4 = "d e".
						ll_start = ll_pos + 1;
						ll_count = ll_len - ll_start + 1;
						istr_part4 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_search, ll_start, ll_count));
					}
				}
			}
			// The count follows the highest non-empty part. Two spaces in a row yield an empty
			// part between them, so "a  b" gives part2 = "", part3 = "b" and a count of 3.
			if (!(istr_part4 == ""))
			{
				il_part_cnt = 4;
			}
			else if (!(istr_part3 == ""))
			{
				il_part_cnt = 3;
			}
			else if (!(istr_part2 == ""))
			{
				il_part_cnt = 2;
			}
			else
			{
				il_part_cnt = 1;
			}
			if (istr_part1 != "")
			{
				// Matching the pattern "%" sets the like flag when the part already holds a "%"
				// wildcard.
				ib_like1 = PBSystemFunctions.Match(istr_part1, "%");
				if (ib_like1 == false)
				{
					ls_check = istr_part1;
					c__f_remove_string.f_remove_string(ref ls_check, "%");
					// Pos searches from the last character, so it is non-zero only when the part
					// also ends with a quote. Only then is the closing quote stripped and ls_check
					// set to the unquoted text.
					if (PBSystemFunctions.Mid(istr_part1, 1, 1) == "'")
					{
						lb_quoted = true;
						istr_part1 = PBSystemFunctions.Mid(istr_part1, 2);
						ll_quote_pos = PBSystemFunctions.Pos(istr_part1, "'", PBSystemFunctions.Len(istr_part1));
						if (ll_quote_pos > 0)
						{
							istr_part1 = PBSystemFunctions.Mid(istr_part1, 1, PBSystemFunctions.Len(istr_part1) - 1);
							ls_check = istr_part1;
						}
					}
					else
					{
						lb_quoted = false;
					}
					// Examples: "123" becomes "%123" with the like and number flags set. "'123'"
					// becomes "123" with only the number flag set.
					if (PBSystemFunctions.IsNumber(PBSystemFunctions.Trim(ls_check)))
					{
						ib_numb1 = true;
						if (lb_quoted == false)
						{
							istr_part1 = "%" + istr_part1;
							ib_like1 = true;
						}
						else
						{
							// A quoted number replaces the whole search string with the bare
							// number.
							istr_search_string = istr_part1;
						}
					}
					else
					{
						// A single non-numeric character is left unchanged, with no like or date
						// flag.
						ll_part_len = PBSystemFunctions.Len(istr_part1);
						if (ll_part_len > 1)
						{
							if (PBSystemFunctions.IsDate(istr_part1))
							{
								ib_date1 = true;
							}
							else if (lb_quoted == false)
							{
								istr_part1 = istr_part1 + "%";
								ib_like1 = true;
							}
						}
					}
				}
				else
				{
					ls_check = istr_part1;
					c__f_remove_string.f_remove_string(ref ls_check, "%");
					if (PBSystemFunctions.IsNumber(PBSystemFunctions.Trim(ls_check)))
					{
						ib_numb1 = true;
					}
				}
			}
			// Records whether the first part began with a quote. If part1 contained "%", lb_quoted
			// was never assigned here and keeps its initial value.
			ib_match = lb_quoted;
			if (istr_part2 != "")
			{
				ib_like2 = PBSystemFunctions.Match(istr_part2, "%");
				if (ib_like2 == false)
				{
					ls_check = istr_part2;
					c__f_remove_string.f_remove_string(ref ls_check, "%");
					// The later parts ignore quotes when testing for numbers. An unquoted numeric
					// part always gets a leading "%", as in "12" becoming "%12".
					if (PBSystemFunctions.IsNumber(PBSystemFunctions.Trim(ls_check)))
					{
						ib_numb2 = true;
						istr_part2 = "%" + istr_part2;
						ib_like2 = true;
					}
					else
					{
						ll_part_len = PBSystemFunctions.Len(istr_part2);
						if (ll_part_len > 1)
						{
							// A part with a quote at either end has its leading quote removed.
							// Only when there is no leading quote is the trailing one removed. The
							// result is then tested as a date, and if it is not a date it keeps no
							// flag.
							if (PBSystemFunctions.Mid(istr_part2, 1, 1) == "'" | PBSystemFunctions.Mid(istr_part2, PBSystemFunctions.Len(istr_part2), 1) == "'")
							{
								if (PBSystemFunctions.Mid(istr_part2, 1, 1) == "'")
								{
									ls_unquoted = PBSystemFunctions.Mid(istr_part2, 2, ll_part_len - 1);
								}
								else if (PBSystemFunctions.Mid(istr_part2, PBSystemFunctions.Len(istr_part2), 1) == "'")
								{
									ls_unquoted = PBSystemFunctions.Mid(istr_part2, 1, PBSystemFunctions.Len(istr_part2) - 1);
								}
								istr_part2 = ls_unquoted;
								if (PBSystemFunctions.IsDate(istr_part2))
								{
									ib_date2 = true;
								}
							}
							else
							{
								// Unquoted words become prefix patterns: "jan" becomes "jan%".
								istr_part2 = istr_part2 + "%";
								ib_like2 = true;
							}
						}
					}
				}
				else
				{
					ls_check = istr_part2;
					c__f_remove_string.f_remove_string(ref ls_check, "%");
					if (PBSystemFunctions.IsNumber(PBSystemFunctions.Trim(ls_check)))
					{
						ib_numb2 = true;
					}
				}
			}
			if (istr_part3 != "")
			{
				ib_like3 = PBSystemFunctions.Match(istr_part3, "%");
				if (ib_like3 == false)
				{
					ls_check = istr_part3;
					c__f_remove_string.f_remove_string(ref ls_check, "%");
					if (PBSystemFunctions.IsNumber(PBSystemFunctions.Trim(ls_check)))
					{
						ib_numb3 = true;
						istr_part3 = "%" + istr_part3;
						ib_like3 = true;
					}
					else
					{
						ll_part_len = PBSystemFunctions.Len(istr_part3);
						if (ll_part_len > 1)
						{
							// Parts three and four check only a leading quote. "abc'" is therefore
							// treated as unquoted and becomes "abc'%".
							if (PBSystemFunctions.Mid(istr_part3, 1, 1) == "'")
							{
								ls_unquoted = PBSystemFunctions.Mid(istr_part3, 2, ll_part_len - 1);
								istr_part3 = ls_unquoted;
								if (PBSystemFunctions.IsDate(istr_part3))
								{
									ib_date3 = true;
								}
							}
							else
							{
								istr_part3 = istr_part3 + "%";
								ib_like3 = true;
							}
						}
					}
				}
				else
				{
					// A part that already holds "%" is left as typed; it is only tested as a
					// number once the wildcards are removed.
					ls_check = istr_part3;
					c__f_remove_string.f_remove_string(ref ls_check, "%");
					if (PBSystemFunctions.IsNumber(PBSystemFunctions.Trim(ls_check)))
					{
						ib_numb3 = true;
					}
				}
			}
			if (istr_part4 != "")
			{
				ib_like4 = PBSystemFunctions.Match(istr_part4, "%");
				if (ib_like4 == false)
				{
					ls_check = istr_part4;
					c__f_remove_string.f_remove_string(ref ls_check, "%");
					if (PBSystemFunctions.IsNumber(PBSystemFunctions.Trim(ls_check)))
					{
						ib_numb4 = true;
						istr_part4 = "%" + istr_part4;
						ib_like4 = true;
					}
					else
					{
						ll_part_len = PBSystemFunctions.Len(istr_part4);
						if (ll_part_len > 1)
						{
							if (PBSystemFunctions.Mid(istr_part4, 1, 1) == "'")
							{
								ls_unquoted = PBSystemFunctions.Mid(istr_part4, 2, ll_part_len - 1);
								istr_part4 = ls_unquoted;
								if (PBSystemFunctions.IsDate(istr_part4))
								{
									ib_date4 = true;
								}
							}
							else
							{
								istr_part4 = istr_part4 + "%";
								ib_like4 = true;
							}
						}
					}
				}
				else
				{
					ls_check = istr_part4;
					c__f_remove_string.f_remove_string(ref ls_check, "%");
					if (PBSystemFunctions.IsNumber(PBSystemFunctions.Trim(ls_check)))
					{
						ib_numb4 = true;
					}
				}
			}
		}
	}
}
