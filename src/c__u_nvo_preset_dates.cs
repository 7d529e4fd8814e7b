/*
 * Turns named date-range presets into actual from/to dates based on today. A caller fills a
 * drop-down with the preset labels and converts the chosen label to a short code for storage.
 * Later it passes that code to the date calculation, which writes both dates through its
 * by-reference arguments, and the decode function turns a stored code back into its label. The
 * label list, both mapping functions and the calculation each hold their own copy of the labels or
 * codes, so adding a preset means editing all four together. Each calculation reads Today() again,
 * so the same code gives different dates on different days.
 */
using Sybase.PowerBuilder;

/// <summary>
/// Each function works only from its arguments and the current date, so the functions can be called
/// in any order and on any instance.
/// </summary>
[PBGroup("u_nvo_preset_dates", PBGroupType.UserObject,
	@"c:\devt\merit\belnenor\velsavik.pbl",
	null)]

public class c__u_nvo_preset_dates : PBNonVisualObject
{
	/// <summary>
	/// Appends the 17 preset labels to the given drop-down in a fixed order and shows the first
	/// one, "Not Applied", as the control's text. The generic parameter lets any PBDropDownListBox
	/// subtype be passed by reference. Nothing is cleared first, so the labels are added after
	/// whatever items the control already holds. Always returns 0.
	/// </summary>
	[PBFunction("uf_pop_date_ddlb", PBModifier.Public, PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBInt uf_pop_date_ddlb_Sybase_PowerBuilder_Web_PBDropDownListBox<T0> ( ref T0 a_ddlb ) where T0 : Sybase.PowerBuilder.Web.PBDropDownListBox
	{
		Sybase.PowerBuilder.PBUnboundedStringArray la_date_range = new Sybase.PowerBuilder.PBUnboundedStringArray ();
		Sybase.PowerBuilder.PBInt li_count = Sybase.PowerBuilder.PBInt.DefaultValue;
		// These labels must equal the strings compared in uf_encode_date_preset, because encoding
		// only recognises exact matches. Bounds are 1 to 17, following PowerBuilder's 1-based
		// arrays.
		la_date_range.AssignFrom (new Sybase.PowerBuilder.PBBoundedStringArray (new Sybase.PowerBuilder.PBArray.ArrayBounds (new int [] { 1, 17 }), new PBString [] { new PBString ( @"Not Applied" ), new PBString ( @"This Week" ), new PBString ( @"Last Week" ), new PBString ( @"Next Week" ), new PBString ( @"This Month" ), new PBString ( @"Last Month" ), new PBString ( @"Next Month" ), new PBString ( @"This Quarter" ), new PBString ( @"Last Quarter" ), new PBString ( @"Year To Date" ), new PBString ( @"This Reporting Year" ), new PBString ( @"Last Reporting Year" ), new PBString ( @"Next Fortnight" ), new PBString ( @"At runtime" ), new PBString ( @"This Financial Year" ), new PBString ( @"Last Financial Year" ), new PBString ( @"Past 13 Months" ) }));
		// UpperBound returns 17, so li_count runs from 1 through 17 and adds each label once, in
		// array order.
		for(li_count = 1; li_count <= (Sybase.PowerBuilder.PBInt) (Sybase.PowerBuilder.PBSystemFunctions.UpperBound(la_date_range)); li_count += (Sybase.PowerBuilder.PBInt) 1)
		{
			a_ddlb.AddItem ((Sybase.PowerBuilder.PBString) ( (la_date_range [(Sybase.PowerBuilder.PBLong)li_count]) ));
		}
		// Showing the first label makes "Not Applied" the default selection. It encodes to "N",
		// which makes uf_calc_dates return two null dates.
		a_ddlb.Text = (Sybase.PowerBuilder.PBString) ( (la_date_range [(Sybase.PowerBuilder.PBLong)1]) );
		return new Sybase.PowerBuilder.PBInt ( 0 );
	}

	/// <summary>
	/// Maps a drop-down label to the short code that is stored and later passed to uf_calc_dates.
	/// The label is compared with each preset in turn and the first match sets the code. Codes "1"
	/// to "12" cover current and past ranges, and letters cover the others. The codes do not follow
	/// the drop-down order: for example, "This Quarter" is "6" while "Year To Date" is "5".
	/// </summary>
	[PBFunction("uf_encode_date_preset", PBModifier.Public, PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBString uf_encode_date_preset ( Sybase.PowerBuilder.PBString a_range )
	{
		Sybase.PowerBuilder.PBString ls_code = Sybase.PowerBuilder.PBString.DefaultValue;
		if(a_range == new PBString ( @"Not Applied" ))
		{
			ls_code = new PBString ( @"N" );
		}
		else if(a_range == new PBString ( @"This Week" ))
		{
			ls_code = new PBString ( @"1" );
		}
		else if(a_range == new PBString ( @"Last Week" ))
		{
			ls_code = new PBString ( @"2" );
		}
		else if(a_range == new PBString ( @"This Month" ))
		{
			ls_code = new PBString ( @"3" );
		}
		else if(a_range == new PBString ( @"Last Month" ))
		{
			ls_code = new PBString ( @"4" );
		}
		else if(a_range == new PBString ( @"Year To Date" ))
		{
			ls_code = new PBString ( @"5" );
		}
		else if(a_range == new PBString ( @"This Quarter" ))
		{
			ls_code = new PBString ( @"6" );
		}
		else if(a_range == new PBString ( @"Last Quarter" ))
		{
			ls_code = new PBString ( @"7" );
		}
		else if(a_range == new PBString ( @"This Reporting Year" ))
		{
			ls_code = new PBString ( @"8" );
		}
		else if(a_range == new PBString ( @"Last Reporting Year" ))
		{
			ls_code = new PBString ( @"9" );
		}
		else if(a_range == new PBString ( @"This Financial Year" ))
		{
			ls_code = new PBString ( @"10" );
		}
		else if(a_range == new PBString ( @"Last Financial Year" ))
		{
			ls_code = new PBString ( @"11" );
		}
		else if(a_range == new PBString ( @"Past 13 Months" ))
		{
			ls_code = new PBString ( @"12" );
		}
		else if(a_range == new PBString ( @"At runtime" ))
		{
			// uf_calc_dates has no branch for "R", so for this preset the date arguments keep
			// whatever values the caller passed in.
			ls_code = new PBString ( @"R" );
		}
		else if(a_range == new PBString ( @"Next Week" ))
		{
			ls_code = new PBString ( @"W" );
		}
		else if(a_range == new PBString ( @"Next Fortnight" ))
		{
			ls_code = new PBString ( @"F" );
		}
		else if(a_range == new PBString ( @"Next Month" ))
		{
			ls_code = new PBString ( @"M" );
		}
		else
		{
			// An unrecognised label is stored as "N", the same code as "Not Applied", so it
			// decodes back as "Not Applied" and not "Unknown".
			ls_code = new PBString ( @"N" );
		}
		return ls_code;
	}

	/// <summary>
	/// Sets a_date_from and a_date_to for the given code, relative to Today(). The week and
	/// fortnight codes step from today with RelativeDate. The month, quarter and year codes build
	/// day-month-year strings such as "01-4-2024" and convert them with Date(). "N" sets both dates
	/// to null. "R" and any code not listed leave both arguments as the caller passed them. Always
	/// returns 0, so the return value cannot report an unknown code.
	/// </summary>
	[PBFunction("uf_calc_dates", PBModifier.Public, PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBInt uf_calc_dates ( Sybase.PowerBuilder.PBString a_range_code, ref Sybase.PowerBuilder.PBDate a_date_from, ref Sybase.PowerBuilder.PBDate a_date_to )
	{
		Sybase.PowerBuilder.PBDate ld_this_day = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_this_year = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_this_month = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_this_day = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_back_step = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_month = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_month_day = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_day = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray la_days = new Sybase.PowerBuilder.PBUnboundedStringArray ();
		Sybase.PowerBuilder.PBInt li_counter = Sybase.PowerBuilder.PBInt.DefaultValue;
		// Monday is index 1 and Sunday is index 7, so an index minus 1 is the number of days since
		// Monday. DayName's result must equal one of these English names for the week codes to
		// match.
		la_days.AssignFrom (new Sybase.PowerBuilder.PBBoundedStringArray (new Sybase.PowerBuilder.PBArray.ArrayBounds (new int [] { 1, 7 }), new PBString [] { new PBString ( @"Monday" ), new PBString ( @"Tuesday" ), new PBString ( @"Wednesday" ), new PBString ( @"Thursday" ), new PBString ( @"Friday" ), new PBString ( @"Saturday" ), new PBString ( @"Sunday" ) }));
		// Today's date is read once and split into year, month and day for the branches below.
		// Several branches call Today() again for the end date.
		ld_this_day = Sybase.PowerBuilder.PBSystemFunctions.Today();
		ll_this_year = (Sybase.PowerBuilder.PBLong) Sybase.PowerBuilder.PBSystemFunctions.Year(ld_this_day);
		ll_this_month = (Sybase.PowerBuilder.PBLong) Sybase.PowerBuilder.PBSystemFunctions.Month(ld_this_day);
		ll_this_day = (Sybase.PowerBuilder.PBLong) Sybase.PowerBuilder.PBSystemFunctions.Day(ld_this_day);
		ls_day = Sybase.PowerBuilder.PBSystemFunctions.DayName(ld_this_day);
		if(a_range_code == new PBString ( @"1" ))
		{
			// If no day name matches, the loop ends without setting either date.
			for(li_counter = 1; li_counter <= new PBInt ( 7 ); li_counter += (Sybase.PowerBuilder.PBInt) 1)
			{
				if(ls_day == (Sybase.PowerBuilder.PBString) (la_days [(Sybase.PowerBuilder.PBLong)li_counter]) )
				{
					// Steps back to Monday. On Wednesday (index 3) the step is (3-1) * -1 = -2, so
					// the start is Monday of this week. On Monday the step is 0, so both dates are
					// today.
					ll_back_step = (( (Sybase.PowerBuilder.PBLong) li_counter - (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )) ) * (Sybase.PowerBuilder.PBLong) ( new PBInt ( -1 ) ));
					a_date_from = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(ld_this_day,(Sybase.PowerBuilder.PBInt) ll_back_step);
					a_date_to = Sybase.PowerBuilder.PBSystemFunctions.Today();
					break;
				}
			}
		}
		else if(a_range_code == new PBString ( @"2" ))
		{
			for(li_counter = 1; li_counter <= new PBInt ( 7 ); li_counter += (Sybase.PowerBuilder.PBInt) 1)
			{
				if(ls_day == (Sybase.PowerBuilder.PBString) (la_days [(Sybase.PowerBuilder.PBLong)li_counter]) )
				{
					// Stepping back by the full index lands on the previous Sunday. From Wednesday
					// (index 3), -3 days is Sunday.
					ll_back_step = ( li_counter * (Sybase.PowerBuilder.PBLong) ( new PBInt ( -1 ) ) );
					a_date_to = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(ld_this_day,(Sybase.PowerBuilder.PBInt) ll_back_step);
					// Six more days back gives the Monday before that Sunday. For Wednesday, -3 -
					// 6 = -9, so the range is last Monday through last Sunday.
					ll_back_step = ( ll_back_step - (Sybase.PowerBuilder.PBLong) (new PBInt ( 6 )) );
					a_date_from = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(ld_this_day,(Sybase.PowerBuilder.PBInt) ll_back_step);
					break;
				}
			}
		}
		else if(a_range_code == new PBString ( @"W" ))
		{
			// Runs from today to the same weekday next week, that is, today plus 7 days.
			a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Today();
			a_date_to = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(ld_this_day,new PBInt ( 7 ));
		}
		else if(a_range_code == new PBString ( @"F" ))
		{
			// Runs from today to today plus 14 days.
			a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Today();
			a_date_to = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(ld_this_day,new PBInt ( 14 ));
		}
		else if(a_range_code == new PBString ( @"3" ))
		{
			// Start is the 1st of the current month. For 15 March 2024 the string is "01-3-2024",
			// because String() does not zero-pad the month.
			a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"01-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_month) + new Sybase.PowerBuilder.PBString(@"-") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
			a_date_to = Sybase.PowerBuilder.PBSystemFunctions.Today();
		}
		else if(a_range_code == new PBString ( @"4" ))
		{
			// January wraps to December of the previous year. In this branch ll_month_day holds
			// the year, not a day.
			if(ll_this_month > (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )))
			{
				ll_month = (ll_this_month - (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )));
				ll_month_day = ll_this_year;
			}
			else
			{
				ll_month = (Sybase.PowerBuilder.PBLong) ( new PBInt ( 12 ));
				ll_month_day = ( ll_this_year - (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )));
			}
			a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"01-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_month) + new Sybase.PowerBuilder.PBString(@"-") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_month_day));
			// Subtracting today's day number lands on the last day of the previous month, so no
			// month-length table is needed. For example, 15 January 2024 minus 15 days is 31
			// December 2023.
			ll_back_step = ( ll_this_day * (Sybase.PowerBuilder.PBLong) ( new PBInt ( -1 ) ) );
			a_date_to = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(ld_this_day,(Sybase.PowerBuilder.PBInt) ll_back_step);
		}
		else if(a_range_code == new PBString ( @"M" ))
		{
			// December wraps to January of the next year, and every other month steps forward by
			// one. ll_this_day is reused below as an offset in days, not as today's day number.
			if((ll_this_month >= (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )) & ll_this_month != (Sybase.PowerBuilder.PBLong) (new PBInt ( 12 ))))
			{
				ll_month = (ll_this_month + (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )));
				ll_month_day = ll_this_year;
			}
			else
			{
				ll_month = (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 ));
				ll_month_day = ( ll_this_year + (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )));
			}
			// The offset is the month length minus 1 because it is added to the 1st of the month.
			// Months of 31 days give 30, months of 30 days give 29, and February gives 28 or 27.
			if(ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 3 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 5 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 7 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 8 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 10 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 12 )))
			{
				ll_this_day = (Sybase.PowerBuilder.PBLong) ( new PBInt ( 30 ) );
			}
			else if(ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 4 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 6 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 9 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 11 )))
			{
				ll_this_day = (Sybase.PowerBuilder.PBLong) ( new PBInt ( 29 ) );
			}
			else if(ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 2 )))
			{
				// A year divisible by 4 counts as a leap year here. If next month is February
				// 2024, the offset is 28, so the range is 1 February to 29 February 2024.
				if((Sybase.PowerBuilder.PBSystemFunctions.Mod((Sybase.PowerBuilder.PBDouble)( ll_month_day ),(Sybase.PowerBuilder.PBDouble) ( new PBInt ( 4 ) ))) == (Sybase.PowerBuilder.PBDouble) (new PBInt ( 0 )))
				{
					ll_this_day = (Sybase.PowerBuilder.PBLong) ( new PBInt ( 28 ) );
				}
				else
				{
					ll_this_day = (Sybase.PowerBuilder.PBLong) ( new PBInt ( 27 ) );
				}
			}
			a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"01-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_month) + new Sybase.PowerBuilder.PBString(@"-") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_month_day));
			// For example, any day in March 2024 gives month 4 and offset 29, so the range is 1
			// April to 30 April 2024.
			a_date_to = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(a_date_from,(Sybase.PowerBuilder.PBInt) ll_this_day);
		}
		else if(a_range_code == new PBString ( @"5" ))
		{
			// Year to date starts on 1 January of today's year and ends today.
			a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"01-01-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
			a_date_to = Sybase.PowerBuilder.PBSystemFunctions.Today();
		}
		else if(a_range_code == new PBString ( @"6" ))
		{
			// The quarter is chosen from today's month. January to March start on 1 January, April
			// to June on 1 April, July to September on 1 July, and October to December on 1
			// October, each ending today.
			if(ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )) | ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 2 )) | ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 3 )))
			{
				a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"01-01-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
				a_date_to = Sybase.PowerBuilder.PBSystemFunctions.Today();
			}
			else if(ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 4 )) | ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 5 )) | ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 6 )))
			{
				a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"01-04-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
				a_date_to = Sybase.PowerBuilder.PBSystemFunctions.Today();
			}
			else if(ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 7 )) | ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 8 )) | ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 9 )))
			{
				a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"01-07-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
				a_date_to = Sybase.PowerBuilder.PBSystemFunctions.Today();
			}
			else if(ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 10 )) | ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 11 )) | ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 12 )))
			{
				a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"01-10-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
				a_date_to = Sybase.PowerBuilder.PBSystemFunctions.Today();
			}
		}
		else if(a_range_code == new PBString ( @"7" ))
		{
			// The previous calendar quarter has fixed start and end dates. From January to March
			// it is October to December of last year, so the year is reduced before both strings
			// are built. For example, February 2024 gives 1 October to 31 December 2023.
			if(ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )) | ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 2 )) | ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 3 )))
			{
				ll_this_year = ( ll_this_year - (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )) );
				a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"01-10-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
				a_date_to = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"31-12-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
			}
			else if(ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 4 )) | ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 5 )) | ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 6 )))
			{
				a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"01-01-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
				a_date_to = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"31-03-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
			}
			else if(ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 7 )) | ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 8 )) | ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 9 )))
			{
				a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"01-04-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
				a_date_to = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"30-06-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
			}
			else if(ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 10 )) | ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 11 )) | ll_this_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 12 )))
			{
				a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"01-07-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
				a_date_to = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"30-09-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
			}
		}
		else if(a_range_code == new PBString ( @"8" ))
		{
			// The reporting year runs from 1 April to 31 March. From January to March the current
			// one started the previous April, so February 2024 gives 1 April 2023 to today.
			if(ll_this_month <= (Sybase.PowerBuilder.PBLong) (new PBInt ( 3 )))
			{
				ll_this_year = ( ll_this_year - (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )) );
			}
			a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"01-04-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
			a_date_to = Sybase.PowerBuilder.PBSystemFunctions.Today();
		}
		else if(a_range_code == new PBString ( @"9" ))
		{
			// Previous reporting year. February 2024 steps back 2 years to 2022, giving 1 April
			// 2022 to 31 March 2023. September 2024 steps back 1 year, giving 1 April 2023 to 31
			// March 2024.
			if(ll_this_month <= (Sybase.PowerBuilder.PBLong) (new PBInt ( 3 )))
			{
				ll_this_year = ( ll_this_year - (Sybase.PowerBuilder.PBLong) (new PBInt ( 2 )) );
			}
			else
			{
				ll_this_year = ( ll_this_year - (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )) );
			}
			a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"01-04-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
			a_date_to = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"31-03-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)( ll_this_year + (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )) )));
		}
		else if(a_range_code == new PBString ( @"10" ))
		{
			// The financial year runs from 1 July to 30 June. From January to June the current one
			// began the previous July, so May 2024 gives 1 July 2023 to today.
			if(ll_this_month <= (Sybase.PowerBuilder.PBLong) (new PBInt ( 6 )))
			{
				ll_this_year = ( ll_this_year - (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )) );
			}
			a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"01-07-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
			a_date_to = Sybase.PowerBuilder.PBSystemFunctions.Today();
		}
		else if(a_range_code == new PBString ( @"11" ))
		{
			// May 2024 steps back to 2022, giving 1 July 2022 to 30 June 2023. August 2024 steps
			// back to 2023, giving 1 July 2023 to 30 June 2024.
			if(ll_this_month <= (Sybase.PowerBuilder.PBLong) (new PBInt ( 6 )))
			{
				ll_this_year = ( ll_this_year - (Sybase.PowerBuilder.PBLong) (new PBInt ( 2 )) );
			}
			else
			{
				ll_this_year = ( ll_this_year - (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )) );
			}
			a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"01-07-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
			a_date_to = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"30-06-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)( ll_this_year + (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )) )));
		}
		else if(a_range_code == new PBString ( @"12" ))
		{
			// The start is the 1st of this month one year ago. With the end on the last day of
			// this month, the range covers 13 calendar months: 15 March 2024 gives 1 March 2023 to
			// 31 March 2024.
			ll_month_day = ( ll_this_year - (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )) );
			a_date_from = Sybase.PowerBuilder.PBSystemFunctions.Date(new PBString ( @"01-" ) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_month) + new Sybase.PowerBuilder.PBString(@"-") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_month_day));
			ll_month = ll_this_month;
			// Unlike the "M" branch, these values are full month lengths, because here they become
			// the day part of a date string rather than an offset from the 1st.
			if(ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 1 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 3 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 5 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 7 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 8 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 10 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 12 )))
			{
				ll_this_day = (Sybase.PowerBuilder.PBLong) ( new PBInt ( 31 ) );
			}
			else if(ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 4 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 6 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 9 )) | ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 11 )))
			{
				ll_this_day = (Sybase.PowerBuilder.PBLong) ( new PBInt ( 30 ) );
			}
			else if(ll_month == (Sybase.PowerBuilder.PBLong) (new PBInt ( 2 )))
			{
				// The leap test uses the current year, because the end date falls in this year's
				// February.
				if((Sybase.PowerBuilder.PBSystemFunctions.Mod((Sybase.PowerBuilder.PBDouble)( ll_this_year ),(Sybase.PowerBuilder.PBDouble) ( new PBInt ( 4 ) ))) == (Sybase.PowerBuilder.PBDouble) (new PBInt ( 0 )))
				{
					ll_this_day = (Sybase.PowerBuilder.PBLong) ( new PBInt ( 29 ) );
				}
				else
				{
					ll_this_day = (Sybase.PowerBuilder.PBLong) ( new PBInt ( 28 ) );
				}
			}
			// Built in day-month-year order with ll_this_year unchanged, so the end date is in the
			// current year.
			a_date_to = Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_day) + new Sybase.PowerBuilder.PBString(@"-") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_month) + new Sybase.PowerBuilder.PBString(@"-") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_this_year));
		}
		else if(a_range_code == new PBString ( @"N" )) // not applied
		{
			// The local date is set to null and copied into both arguments, so the caller receives
			// two dates that test true with IsNull.
			ld_this_day.SetNull();
			a_date_from = ld_this_day;
			a_date_to = ld_this_day;
		}
		// Returned for every code, whether or not a branch matched it.
		return new Sybase.PowerBuilder.PBInt ( 0 );
	}

	/// <summary>
	/// Reverses uf_encode_date_preset for every code that function produces, including "R" for "At
	/// runtime". Any other code returns "Unknown", which is not one of the drop-down labels.
	/// </summary>
	[PBFunction("uf_decode_date_preset", PBModifier.Public, PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBString uf_decode_date_preset ( Sybase.PowerBuilder.PBString a_code )
	{
		Sybase.PowerBuilder.PBString ls_range = Sybase.PowerBuilder.PBString.DefaultValue;
		if(a_code == new PBString ( @"N" ))
		{
			ls_range = new PBString ( @"Not Applied" );
		}
		else if(a_code == new PBString ( @"1" ))
		{
			ls_range = new PBString ( @"This Week" );
		}
		else if(a_code == new PBString ( @"2" ))
		{
			ls_range = new PBString ( @"Last Week" );
		}
		else if(a_code == new PBString ( @"3" ))
		{
			ls_range = new PBString ( @"This Month" );
		}
		else if(a_code == new PBString ( @"4" ))
		{
			ls_range = new PBString ( @"Last Month" );
		}
		else if(a_code == new PBString ( @"5" ))
		{
			ls_range = new PBString ( @"Year To Date" );
		}
		else if(a_code == new PBString ( @"6" ))
		{
			ls_range = new PBString ( @"This Quarter" );
		}
		else if(a_code == new PBString ( @"7" ))
		{
			ls_range = new PBString ( @"Last Quarter" );
		}
		else if(a_code == new PBString ( @"8" ))
		{
			ls_range = new PBString ( @"This Reporting Year" );
		}
		else if(a_code == new PBString ( @"9" ))
		{
			ls_range = new PBString ( @"Last Reporting Year" );
		}
		else if(a_code == new PBString ( @"10" ))
		{
			ls_range = new PBString ( @"This Financial Year" );
		}
		else if(a_code == new PBString ( @"11" ))
		{
			ls_range = new PBString ( @"Last Financial Year" );
		}
		else if(a_code == new PBString ( @"12" ))
		{
			ls_range = new PBString ( @"Past 13 Months" );
		}
		else if(a_code == new PBString ( @"R" ))
		{
			ls_range = new PBString ( @"At runtime" );
		}
		else if(a_code == new PBString ( @"W" ))
		{
			ls_range = new PBString ( @"Next Week" );
		}
		else if(a_code == new PBString ( @"F" ))
		{
			ls_range = new PBString ( @"Next Fortnight" );
		}
		else if(a_code == new PBString ( @"M" ))
		{
			ls_range = new PBString ( @"Next Month" );
		}
		else
		{
			// If "Unknown" is passed back to uf_encode_date_preset, it becomes "N", so an unknown
			// code decodes to "Unknown" and then re-encodes as "Not Applied".
			ls_range = new PBString ( @"Unknown" );
		}
		return ls_range;
	}

	/// <summary>
	/// Runs the base creation first and then fires the constructor event, so constructor handlers
	/// see a fully created object.
	/// </summary>
	[PBEvent("create")]
	public override void create()
	{
		base.create();
		this.TriggerEvent(new Sybase.PowerBuilder.PBString(@"constructor"));
	}

	/// <summary>
	/// Fires the destructor event before the base teardown, so destructor handlers run while the
	/// object is still intact.
	/// </summary>
	[PBEvent("destroy")]
	public override void destroy()
	{
		this.TriggerEvent(new Sybase.PowerBuilder.PBString(@"destructor"));
		base.destroy();
	}

	/// <summary>
	/// Runs for every new instance, including the one built by the conversion operator below.
	/// </summary>
	public c__u_nvo_preset_dates () 
	{
		_init();
	}

	/// <summary>
	/// Converts a PowerBuilder Any to this type. If the Any holds an unbounded Any array, the array
	/// is loaded into a new instance through FromUnboundedAnyArray. A result of zero or less
	/// returns that instance, and a larger result returns null. Any other value is cast directly,
	/// which throws InvalidCastException if the Any holds an unrelated type.
	/// </summary>
	public static explicit operator c__u_nvo_preset_dates ( PBAny v )
	{
		if (v.Value is PBUnboundedAnyArray) {
			PBUnboundedAnyArray a = (PBUnboundedAnyArray) v.Value;
			c__u_nvo_preset_dates x = new c__u_nvo_preset_dates();
			if (x.FromUnboundedAnyArray(a) <= 0) {
				return x;
			}
			else {
				return null;
			}
		}
		else {
			return (c__u_nvo_preset_dates)v.Value;
		}
	}

}
