/*
 * Lists the records tied to one entity through nucAssociation rows filtered on date_ended, and
 * returns column headers in field_txt plus one c__pr_assoc_details per record in assoc_details.
 * The type key picks a record family (animals, addresses, RAM applications, debtors, properties,
 * special rates or themes), and the type code picks which association key holds the entity. Each
 * path opens one cursor on transobj, fetches until SQLCode is nonzero, closes the cursor and
 * writes rows at 1-based positions counted by li_pos. Only the address path buffers its rows in
 * parallel arrays and builds the output after its cursor closes. transobj is stopped once before
 * returning.
 */
using System;
using Sybase.PowerBuilder;
using CultureInfo = System.Globalization.CultureInfo;
using DateTimeStyles = System.Globalization.DateTimeStyles;
	public partial class c__u_nvo_ci_portal : Sybase.PowerBuilder.PBNonVisualObject
	{ 
		/// <summary>
		/// Takes the search input in a_params and always returns the lstr_assoc_details instance
		/// created at the start, filled or not. A key that matches no branch gives a list with no
		/// headers and no rows. A matched key whose query finds nothing gives headers but no rows.
		/// A fetch that fails ends its loop just as the end of data does, because both leave a
		/// nonzero SQLCode, so the list then holds only the rows read before that point and the
		/// caller is not told why the loop stopped.
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute( "uf_get_ci_association_details_name", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function )]
		public virtual c__pr_assoc_details_list uf_get_ci_association_details_name( c__pr_assoc_details_input a_params )
		{ 
			Sybase.PowerBuilder.PBLong ll_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
			// Row counter shared by every branch. It starts at 0, and each successful fetch raises
			// it by one before the row is written, so the first record lands at position 1, in
			// line with PowerBuilder's 1-based arrays. The address path later resets it and reuses
			// it as the index of its second pass.
			Sybase.PowerBuilder.PBLong li_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
			// Holds transobj.SQLCode after each fetch and also serves as the loop condition. It is
			// set to 0 before each loop so that the first fetch runs. Any nonzero code ends the
			// loop: 100 when no rows are left, or a negative code on an error.
			Sybase.PowerBuilder.PBLong min_count = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong li_type_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_animal_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_eisf_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
			// ll_address_ctrs, ll_property_nos and the three string arrays declared below are
			// parallel buffers used only by the address path. Slot n of each holds one column of
			// the nth fetched address. All five are written at the same li_pos, so they stay
			// aligned for the second pass, which reads them back by that same index.
			Sybase.PowerBuilder.PBUnboundedLongArray ll_address_ctrs = new Sybase.PowerBuilder.PBUnboundedLongArray(); //Sybase.PowerBuilder.PBLong
			Sybase.PowerBuilder.PBUnboundedLongArray ll_property_nos = new Sybase.PowerBuilder.PBUnboundedLongArray(); //Sybase.PowerBuilder.PBLong
			Sybase.PowerBuilder.PBLong ll_property_no = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong li_max = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_ram_parent_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_year = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_ram_number = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_terms_in_days = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_bank_reference_no = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_theme_no = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBString ls_form_name = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_key_name = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_temp = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_type_text = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_type_desc = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_type_key = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_debtor_no = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_debtor_type = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_assessment_no = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_charge_balance = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_animal_class = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_animal_type = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_breed_desc = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_colour_desc = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_animal_name = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_gender = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_licence_no = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_disposal_desc = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBUnboundedStringArray ls_address_details = new Sybase.PowerBuilder.PBUnboundedStringArray(); //Sybase.PowerBuilder.PBString
			Sybase.PowerBuilder.PBUnboundedStringArray ls_locality_names = new Sybase.PowerBuilder.PBUnboundedStringArray(); //Sybase.PowerBuilder.PBString
			Sybase.PowerBuilder.PBUnboundedStringArray ls_postcodes = new Sybase.PowerBuilder.PBUnboundedStringArray(); //Sybase.PowerBuilder.PBString
			Sybase.PowerBuilder.PBString ls_address_detail = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_locality_name = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_postcode = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_primary_group = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_primary_category = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_ram_id = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_decision = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_status = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_theme_type = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_theme_desc = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_synopsis = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_ctr = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_chip_no = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBDate ld_date = Sybase.PowerBuilder.PBDate.DefaultValue;
			// Set to null below and bound as the date_ended cutoff in the forward theme query
			// only. Every other query uses ld_date, or getdate() inside its SQL, which takes the
			// date from the database server's clock.
			Sybase.PowerBuilder.PBDate ld_nulldate = Sybase.PowerBuilder.PBDate.DefaultValue;
			// Both decimals are declared with two decimal places and serve as fetch targets for
			// credit_limit and current_balance in the two debtor paths. Each fetch replaces them
			// with the objects it returns.
			Sybase.PowerBuilder.PBDecimal ldec_credit_limit = new Sybase.PowerBuilder.PBDecimal( new decimal( 0 ), 2 );
			Sybase.PowerBuilder.PBDecimal ldec_current_balance = new Sybase.PowerBuilder.PBDecimal( new decimal( 0 ), 2 );
			// Both structures are created through the current session's CreateInstance.
			// lstr_db_res is replaced a few lines down by a clone of the connection result.
			// lstr_assoc_details is the object that every branch fills and that is returned at the
			// end.
			c__db_connection_result lstr_db_res = (c__db_connection_result) ( ( Sybase.PowerBuilder.IPBSession )Sybase.PowerBuilder.PBSessionBase.GetCurrentSession( ) ).CreateInstance( typeof( c__db_connection_result ) );
			c__pr_assoc_details_list lstr_assoc_details = (c__pr_assoc_details_list) ( ( Sybase.PowerBuilder.IPBSession )Sybase.PowerBuilder.PBSessionBase.GetCurrentSession( ) ).CreateInstance( typeof( c__pr_assoc_details_list ) );
			// lv_fetch is rebuilt before every fetch from the current target variables, handed to
			// PBSQL.Fetch to be filled, and then read back by position into those variables. Its
			// element order must therefore match the SELECT column order and the PBDataType list
			// passed with it; otherwise a value would be copied into the wrong variable or
			// converted to the wrong type.
			Sybase.PowerBuilder.IPBValue[] lv_fetch;
			Sybase.PowerBuilder.DB.DBCursor aniMaster;
			Sybase.PowerBuilder.DB.DBCursor nucAddress;
			Sybase.PowerBuilder.DB.DBCursor nucProperty;
			Sybase.PowerBuilder.DB.DBCursor debAccount;
			Sybase.PowerBuilder.DB.DBCursor ramApplicationProcess;
			Sybase.PowerBuilder.DB.DBCursor nucTheme;
			
			// Connects with the "CI" argument before any cursor is built, because every cursor
			// below runs on transobj. The result is cloned into lstr_db_res, and its ws_status is
			// copied to ll_ws_status on the next line.
			lstr_db_res = PBSystemFunctions.PBClone( uf_connect_sys( "CI" ) );
			ll_ws_status = lstr_db_res.ws_status;
			// Makes ld_nulldate a null date, so that binding it passes a null value into the SQL
			// rather than a real date.
			ld_nulldate.SetNull( );
			// Of the input fields, only type_text, type_key, type_code and name_ctr shape the
			// queries below. type_text is bound as nucAssociation.association_type, type_key picks
			// the branch, type_code picks the direction, and name_ctr is the entity key that is
			// compared with key1 or key2.
			ls_type_text = a_params.type_text;
			ls_type_desc = a_params.type_desc;
			li_type_cnt = a_params.type_cnt;
			ls_type_key = a_params.type_key;
			// ll_eisf_cnt carries type_code, the direction switch tested in every branch. A value
			// of 1 or 2 means the entity is key1 and the listed records are key2. Any other value,
			// such as 0 or 3, reverses the two roles.
			ll_eisf_cnt = a_params.type_code;
			ls_form_name = a_params.form_name;
			ls_key_name = a_params.key_name;
			// name_ctr is converted to a string before it is bound, so each query compares key1 or
			// key2 with the text form of the number. For example, a name_ctr of 500 is bound as
			// "500".
			ls_ctr = PBSystemFunctions.String( a_params.name_ctr );
			li_pos = ( Sybase.PowerBuilder.PBLong )0;
			ll_rows = ( Sybase.PowerBuilder.PBLong )0;
			// ld_date holds today's date and is bound as the date_ended bound in the animal,
			// address and RAM queries, so those queries list associations with no end date or
			// one after today.
			ld_date = PBSystemFunctions.Today( );
			
			// The animal branch is matched on an exact "a" or "A", while every later branch
			// upper-cases the key first. Each key compared is distinct, so at most one branch runs
			// for a given key, and an "addr" key never enters this block. The ten headers written
			// here label data1 through data10, in the same order as the fields are filled below.
			if( ls_type_key == ( "a" ) || ls_type_key == ( "A" ) )
			{ 
				//PARENTS/OFFSPRING
				
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 1 ) ] = new Sybase.PowerBuilder.PBString( "Control" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 2 ) ] = new Sybase.PowerBuilder.PBString( "Animal Class" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 3 ) ] = new Sybase.PowerBuilder.PBString( "Animal Type" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 4 ) ] = new Sybase.PowerBuilder.PBString( "Animal Breed" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 5 ) ] = new Sybase.PowerBuilder.PBString( "Animal Colour" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 6 ) ] = new Sybase.PowerBuilder.PBString( "Animal Name" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 7 ) ] = new Sybase.PowerBuilder.PBString( "Gender" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 8 ) ] = new Sybase.PowerBuilder.PBString( "Licence No" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 9 ) ] = new Sybase.PowerBuilder.PBString( "Status" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 10 ) ] = new Sybase.PowerBuilder.PBString( "Chip No" );
				
				// With a type code of 1 or 2, this lists animals whose animal_ctr is key2 of an
				// association whose key1 is the entity. The else path lists animals on key1, with
				// the entity on key2. Both paths keep only animals whose disposal_desc is Active
				// or Moved, and both bind ld_date as the cutoff.
				if( ll_eisf_cnt == ( Sybase.PowerBuilder.PBLong )1 || ll_eisf_cnt == ( Sybase.PowerBuilder.PBLong )2 )
				{ 
					//Animal Parents/Offspring search
					
					aniMaster = new Sybase.PowerBuilder.DB.DBCursor( "__DBVARPrefix_c1", new string[] {
						"   Select aniMaster.animal_ctr,aniMaster.animal_class,aniMaster.animal_type,aniMaster.breed_desc,   aniMaster.colour_desc,aniMaster.animal_name,aniMaster.gender,aniMaster.licence_no,   aniMaster.disposal_desc,chip_no    From aniMaster (NOLOCK)   join nucAssociation (NOLOCK)on aniMaster.animal_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > "
						 , ")   and nucAssociation.key1 = "
						 , "    and nucAssociation.association_type = "
						 , "    and aniMaster.disposal_desc in ('Active','Moved')   "
					}, new Sybase.PowerBuilder.IPBValue[]{ld_date, ls_ctr, ls_type_text}, transobj );
					
					// The cursor SQL is put together from the fragments above, with ld_date,
					// ls_ctr and ls_type_text placed between them in that order. Adding a bound
					// value therefore means adding both a fragment and an entry in the value
					// array. Open runs the query, and the loop below then pulls one row per fetch.
					Sybase.PowerBuilder.DB.PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, aniMaster );
					
					min_count = ( Sybase.PowerBuilder.PBLong )0;
					
					while( min_count == ( Sybase.PowerBuilder.PBLong )0 )
					{ 
						// The ten targets match the ten selected columns in order, ending with
						// chip_no. The first is read as a Long and the other nine as Strings,
						// following the PBDataType list passed to Fetch.
						lv_fetch = new Sybase.PowerBuilder.IPBValue[]{ll_animal_ctr, ls_animal_class, ls_animal_type, ls_breed_desc, ls_colour_desc, ls_animal_name, ls_gender, ls_licence_no, ls_disposal_desc, ls_chip_no};
						// Fetch reads the next row into lv_fetch. The DBOutputVarInfo array and
						// the PBDataType array each need one entry per selected column, ten here,
						// so that all three lists line up with the SELECT.
						Sybase.PowerBuilder.DB.PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, aniMaster, new Sybase.PowerBuilder.DB.DBStatement( new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false )}, Sybase.PowerBuilder.DB.DBFetchDirection.Next ), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_fetch );
						// Values are copied back from lv_fetch by position before SQLCode is
						// checked. These copies are used only when the check below finds a
						// successful fetch.
						ll_animal_ctr = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 0 ];
						ls_animal_class = ( Sybase.PowerBuilder.PBString )lv_fetch[ 1 ];
						ls_animal_type = ( Sybase.PowerBuilder.PBString )lv_fetch[ 2 ];
						ls_breed_desc = ( Sybase.PowerBuilder.PBString )lv_fetch[ 3 ];
						ls_colour_desc = ( Sybase.PowerBuilder.PBString )lv_fetch[ 4 ];
						ls_animal_name = ( Sybase.PowerBuilder.PBString )lv_fetch[ 5 ];
						ls_gender = ( Sybase.PowerBuilder.PBString )lv_fetch[ 6 ];
						ls_licence_no = ( Sybase.PowerBuilder.PBString )lv_fetch[ 7 ];
						ls_disposal_desc = ( Sybase.PowerBuilder.PBString )lv_fetch[ 8 ];
						ls_chip_no = ( Sybase.PowerBuilder.PBString )lv_fetch[ 9 ];
						
						// SQLCode is read right after the fetch, and a row is added only when it
						// is 0. The values from a failed or past-the-end fetch are never written
						// to the output, so no extra row appears after the last real one.
						min_count = transobj.SQLCode;
						
						if( min_count == ( Sybase.PowerBuilder.PBLong )0 )
						{ 
							// The position is raised before the null checks, so every data field
							// of this row goes into the same slot. With three matching animals the
							// slots are 1, 2 and 3.
							li_pos += ( Sybase.PowerBuilder.PBLong )1;
							// Every fetched string column is changed from null to empty text
							// before use. The row's data fields then carry empty text rather than
							// null, and uf_get_code_desc receives empty text for a missing code.
							if( PBSystemFunctions.IsNull( ls_animal_type ) )
							{ 
								ls_animal_type = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_animal_class ) )
							{ 
								ls_animal_class = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_breed_desc ) )
							{ 
								ls_breed_desc = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_colour_desc ) )
							{ 
								ls_colour_desc = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_animal_name ) )
							{ 
								ls_animal_name = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_gender ) )
							{ 
								ls_gender = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_licence_no ) )
							{ 
								ls_licence_no = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_disposal_desc ) )
							{ 
								ls_disposal_desc = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_chip_no ) )
							{ 
								ls_chip_no = ( "" );
							}
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data1 = PBSystemFunctions.String( ll_animal_ctr );
							// Class, breed and colour are each passed to uf_get_code_desc with
							// their own lookup key, and each result goes through ls_temp. Animal
							// type, name, gender, licence number, disposal status and chip number
							// are stored as fetched.
							ls_temp = uf_get_code_desc( ( "#anicls" ), ls_animal_class );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data2 = ls_temp;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data3 = ls_animal_type;
							ls_temp = uf_get_code_desc( ( "#anibrd" ), ls_breed_desc );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data4 = ls_temp;
							ls_temp = uf_get_code_desc( ( "#aniclr" ), ls_colour_desc );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data5 = ls_temp;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data6 = ls_animal_name;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data7 = ls_gender;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data8 = ls_licence_no;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data9 = ls_disposal_desc;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data10 = ls_chip_no;
						}
					}
					// Each cursor is closed as soon as its loop ends, well before transobj is
					// stopped at the end of the method.
					Sybase.PowerBuilder.DB.PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, aniMaster );
				}
				else
				{ 
					//Animal Relationship search
					
					aniMaster = new Sybase.PowerBuilder.DB.DBCursor( "__DBVARPrefix_c2", new string[] {
						"   Select aniMaster.animal_ctr,aniMaster.animal_class,aniMaster.animal_type,aniMaster.breed_desc,   aniMaster.colour_desc,aniMaster.animal_name,aniMaster.gender,aniMaster.licence_no,   aniMaster.disposal_desc    From aniMaster (NOLOCK)   join nucAssociation (NOLOCK)on aniMaster.animal_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > "
						 , ")   and nucAssociation.key2 = "
						 , "    and nucAssociation.association_type = "
						 , "    and aniMaster.disposal_desc in ('Active','Moved')   "
					}, new Sybase.PowerBuilder.IPBValue[]{ld_date, ls_ctr, ls_type_text}, transobj );
					
					// The reverse animal query selects nine columns, leaving out chip_no, so this
					// path fills data1 through data9 only. The join uses key1 for the animal and
					// key2 for the entity.
					Sybase.PowerBuilder.DB.PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, aniMaster );
					
					min_count = ( Sybase.PowerBuilder.PBLong )0;
					
					while( min_count == ( Sybase.PowerBuilder.PBLong )0 )
					{ 
						// Nine targets, one per selected column, read as one Long followed by
						// eight Strings.
						lv_fetch = new Sybase.PowerBuilder.IPBValue[]{ll_animal_ctr, ls_animal_class, ls_animal_type, ls_breed_desc, ls_colour_desc, ls_animal_name, ls_gender, ls_licence_no, ls_disposal_desc};
						Sybase.PowerBuilder.DB.PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, aniMaster, new Sybase.PowerBuilder.DB.DBStatement( new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false )}, Sybase.PowerBuilder.DB.DBFetchDirection.Next ), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_fetch );
						ll_animal_ctr = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 0 ];
						ls_animal_class = ( Sybase.PowerBuilder.PBString )lv_fetch[ 1 ];
						ls_animal_type = ( Sybase.PowerBuilder.PBString )lv_fetch[ 2 ];
						ls_breed_desc = ( Sybase.PowerBuilder.PBString )lv_fetch[ 3 ];
						ls_colour_desc = ( Sybase.PowerBuilder.PBString )lv_fetch[ 4 ];
						ls_animal_name = ( Sybase.PowerBuilder.PBString )lv_fetch[ 5 ];
						ls_gender = ( Sybase.PowerBuilder.PBString )lv_fetch[ 6 ];
						ls_licence_no = ( Sybase.PowerBuilder.PBString )lv_fetch[ 7 ];
						ls_disposal_desc = ( Sybase.PowerBuilder.PBString )lv_fetch[ 8 ];
						
						// The same loop rule as the forward path applies: a row is kept only when
						// the fetch returned SQLCode 0.
						min_count = transobj.SQLCode;
						
						if( min_count == ( Sybase.PowerBuilder.PBLong )0 )
						{ 
							// li_pos also counts up from 0 here, because the forward path and this
							// one never both run in one call.
							li_pos += ( Sybase.PowerBuilder.PBLong )1;
							// The null defaults here cover eight strings: the same list as the
							// forward path without the chip number.
							if( PBSystemFunctions.IsNull( ls_animal_type ) )
							{ 
								ls_animal_type = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_animal_class ) )
							{ 
								ls_animal_class = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_breed_desc ) )
							{ 
								ls_breed_desc = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_colour_desc ) )
							{ 
								ls_colour_desc = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_animal_name ) )
							{ 
								ls_animal_name = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_gender ) )
							{ 
								ls_gender = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_licence_no ) )
							{ 
								ls_licence_no = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_disposal_desc ) )
							{ 
								ls_disposal_desc = ( "" );
							}
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data1 = PBSystemFunctions.String( ll_animal_ctr );
							// The same three lookup keys translate class, breed and colour as in
							// the forward path. A change to one path's lookups needs the same
							// change here, or the two directions will show different text for the
							// same animal.
							ls_temp = uf_get_code_desc( ( "#anicls" ), ls_animal_class );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data2 = ls_temp;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data3 = ls_animal_type;
							ls_temp = uf_get_code_desc( ( "#anibrd" ), ls_breed_desc );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data4 = ls_temp;
							ls_temp = uf_get_code_desc( ( "#aniclr" ), ls_colour_desc );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data5 = ls_temp;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data6 = ls_animal_name;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data7 = ls_gender;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data8 = ls_licence_no;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data9 = ls_disposal_desc;
						}
					}
					// Closing this cursor ends the animal branch. Control then falls through the
					// remaining key tests, none of which match an "a" or "A" key.
					Sybase.PowerBuilder.DB.PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, aniMaster );
				}
			}
			
			// The address key is compared after Upper, so "addr", "Addr" and "ADDR" all take this
			// path. Its three headers label data1 as the property number, data2 as the address
			// text and data3 as the address counter.
			if( PBSystemFunctions.Upper( ls_type_key ) == ( "ADDR" ) )
			{ 
				//ADDRESSES
				
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 1 ) ] = new Sybase.PowerBuilder.PBString( "Property No" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 2 ) ] = new Sybase.PowerBuilder.PBString( "Address Detail" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 3 ) ] = new Sybase.PowerBuilder.PBString( "Address Ctr" );
				
				// Direction works as for animals: 1 or 2 joins address_ctr to key2 and filters on
				// key1, any other value joins to key1 and filters on key2.
				if( ll_eisf_cnt == ( Sybase.PowerBuilder.PBLong )1 || ll_eisf_cnt == ( Sybase.PowerBuilder.PBLong )2 )
				{ 
					//Address search
					
					nucAddress = new Sybase.PowerBuilder.DB.DBCursor( "__DBVARPrefix_c11", new string[] {
						"   Select nucAddress.address_ctr,nucAddress.property_no,nucAddress.address_detail,nucAddress.locality_name,nucAddress.postcode    From nucAddress (NOLOCK)   join nucAssociation (NOLOCK)on nucAddress.address_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > "
						 , ")   and nucAssociation.key1 = "
						 , "    and nucAssociation.association_type = "
						 , "    "
					}, new Sybase.PowerBuilder.IPBValue[]{ld_date, ls_ctr, ls_type_text}, transobj );
					
					// Runs the forward address query with ld_date, ls_ctr and ls_type_text bound.
					// Unlike the animal queries, it adds no filter after the association type, so
					// every linked address is returned whatever its status.
					Sybase.PowerBuilder.DB.PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucAddress );
					
					min_count = ( Sybase.PowerBuilder.PBLong )0;
					
					while( min_count == ( Sybase.PowerBuilder.PBLong )0 )
					{ 
						// Fetched columns go into scalar targets first: the address counter and
						// property number as Longs, then the detail, locality and postcode as
						// Strings.
						lv_fetch = new Sybase.PowerBuilder.IPBValue[]{ll_ctr, ll_property_no, ls_address_detail, ls_locality_name, ls_postcode};
						Sybase.PowerBuilder.DB.PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucAddress, new Sybase.PowerBuilder.DB.DBStatement( new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false )}, Sybase.PowerBuilder.DB.DBFetchDirection.Next ), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_fetch );
						ll_ctr = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 0 ];
						ll_property_no = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 1 ];
						ls_address_detail = ( Sybase.PowerBuilder.PBString )lv_fetch[ 2 ];
						ls_locality_name = ( Sybase.PowerBuilder.PBString )lv_fetch[ 3 ];
						ls_postcode = ( Sybase.PowerBuilder.PBString )lv_fetch[ 4 ];
						
						// A row counts only when SQLCode is 0. At the end of the data the loop
						// stops and nothing more is appended to the buffers.
						min_count = transobj.SQLCode;
						
						if( min_count == ( Sybase.PowerBuilder.PBLong )0 )
						{ 
							// Nothing is written to the output in this loop. The five fetched
							// values are stored side by side at index li_pos in the parallel
							// buffers, and they become output rows only after the cursor is
							// closed.
							li_pos += ( Sybase.PowerBuilder.PBLong )1;
							( ( Sybase.PowerBuilder.PBArray )ll_address_ctrs )[ ll_address_ctrs.Extend( ( int )li_pos ) ] = ll_ctr;
							( ( Sybase.PowerBuilder.PBArray )ll_property_nos )[ ll_property_nos.Extend( ( int )li_pos ) ] = ll_property_no;
							( ( Sybase.PowerBuilder.PBArray )ls_address_details )[ ls_address_details.Extend( ( int )li_pos ) ] = ls_address_detail;
							( ( Sybase.PowerBuilder.PBArray )ls_locality_names )[ ls_locality_names.Extend( ( int )li_pos ) ] = ls_locality_name;
							( ( Sybase.PowerBuilder.PBArray )ls_postcodes )[ ls_postcodes.Extend( ( int )li_pos ) ] = ls_postcode;
						}
					}
					// From here on, the address buffers hold one entry per fetched row, in fetch
					// order.
					Sybase.PowerBuilder.DB.PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucAddress );
				}
				else
				{ 
					// The reverse address query mirrors the forward one with key1 and key2
					// swapped. It fills the same buffers with the same loop, so the second pass
					// below works the same way for both directions.
					nucAddress = new Sybase.PowerBuilder.DB.DBCursor( "__DBVARPrefix_c12", new string[] {
						"   Select nucAddress.address_ctr,nucAddress.property_no,nucAddress.address_detail,nucAddress.locality_name,nucAddress.postcode    From nucAddress (NOLOCK)   join nucAssociation (NOLOCK)on nucAddress.address_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > "
						 , ")   and nucAssociation.key2 = "
						 , "    and nucAssociation.association_type = "
						 , "    "
					}, new Sybase.PowerBuilder.IPBValue[]{ld_date, ls_ctr, ls_type_text}, transobj );
					
					// Opened with the same three bound values as the forward address query.
					Sybase.PowerBuilder.DB.PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucAddress );
					
					min_count = ( Sybase.PowerBuilder.PBLong )0;
					
					while( min_count == ( Sybase.PowerBuilder.PBLong )0 )
					{ 
						lv_fetch = new Sybase.PowerBuilder.IPBValue[]{ll_ctr, ll_property_no, ls_address_detail, ls_locality_name, ls_postcode};
						Sybase.PowerBuilder.DB.PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucAddress, new Sybase.PowerBuilder.DB.DBStatement( new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false )}, Sybase.PowerBuilder.DB.DBFetchDirection.Next ), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_fetch );
						ll_ctr = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 0 ];
						ll_property_no = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 1 ];
						ls_address_detail = ( Sybase.PowerBuilder.PBString )lv_fetch[ 2 ];
						ls_locality_name = ( Sybase.PowerBuilder.PBString )lv_fetch[ 3 ];
						ls_postcode = ( Sybase.PowerBuilder.PBString )lv_fetch[ 4 ];
						
						min_count = transobj.SQLCode;
						
						if( min_count == ( Sybase.PowerBuilder.PBLong )0 )
						{ 
							li_pos += ( Sybase.PowerBuilder.PBLong )1;
							( ( Sybase.PowerBuilder.PBArray )ll_address_ctrs )[ ll_address_ctrs.Extend( ( int )li_pos ) ] = ll_ctr;
							( ( Sybase.PowerBuilder.PBArray )ll_property_nos )[ ll_property_nos.Extend( ( int )li_pos ) ] = ll_property_no;
							( ( Sybase.PowerBuilder.PBArray )ls_address_details )[ ls_address_details.Extend( ( int )li_pos ) ] = ls_address_detail;
							( ( Sybase.PowerBuilder.PBArray )ls_locality_names )[ ls_locality_names.Extend( ( int )li_pos ) ] = ls_locality_name;
							( ( Sybase.PowerBuilder.PBArray )ls_postcodes )[ ls_postcodes.Extend( ( int )li_pos ) ] = ls_postcode;
						}
					}
					// After this close no address cursor is open, so the second pass, which calls
					// uf_get_addr_txt, runs with no cursor of this method still pending on
					// transobj.
					Sybase.PowerBuilder.DB.PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucAddress );
				}
				// The row count is taken from the upper bound of the counter buffer. When no rows
				// were fetched it is 0, the second pass is skipped, and the list holds only the
				// three headers.
				li_max = PBSystemFunctions.UpperBound( ll_address_ctrs );
				// li_pos is reset and reused as the 1-based index into both the buffers and the
				// output list, so buffer slot n becomes output row n.
				li_pos = ( Sybase.PowerBuilder.PBLong )0;
				
				while( li_pos < li_max )
				{ 
					li_pos += ( Sybase.PowerBuilder.PBLong )1;
					// Every address row gets its address counter in data3, whichever way its text
					// is built.
					ll_ctr = ( Sybase.PowerBuilder.PBLong )( ( Sybase.PowerBuilder.PBArray )ll_address_ctrs )[ li_pos ];
					( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data3 = PBSystemFunctions.String( ll_ctr );
					ll_property_no = ( Sybase.PowerBuilder.PBLong )( ( Sybase.PowerBuilder.PBArray )ll_property_nos )[ li_pos ];
					
					// Both tests are evaluated, and either one selects the composed-text path. A
					// null or non-positive property number, such as 0 or -1, uses the stored
					// address parts and leaves data1 unset. A positive number, such as 1542, goes
					// to the else path, which stores that number in data1 and looks up the text by
					// address counter.
					if( PBSystemFunctions.IsNull( ll_property_no ) | ll_property_no <= ( Sybase.PowerBuilder.PBLong )0 )
					{ 
						// The address detail is taken as fetched, with no null default. In
						// PowerScript a null operand makes the whole joined string null.
						ls_address_detail = ( Sybase.PowerBuilder.PBString )( ( Sybase.PowerBuilder.PBArray )ls_address_details )[ li_pos ];
						ls_locality_name = ( Sybase.PowerBuilder.PBString )( ( Sybase.PowerBuilder.PBArray )ls_locality_names )[ li_pos ];
						
						// Locality and postcode are changed from null to empty text, so a missing
						// part does not make the composed address null.
						if( PBSystemFunctions.IsNull( ls_locality_name ) )
						{ 
							ls_locality_name = ( "" );
						}
						ls_postcode = ( Sybase.PowerBuilder.PBString )( ( Sybase.PowerBuilder.PBArray )ls_postcodes )[ li_pos ];
						
						if( PBSystemFunctions.IsNull( ls_postcode ) )
						{ 
							ls_postcode = ( "" );
						}
						// The parts are joined with single spaces, and only the ends are trimmed,
						// so a blank middle part leaves a double space inside. For example, "12
						// Main St", "" and "3000" give "12 Main St  3000", while "12 Main St", ""
						// and "" give "12 Main St".
						ls_temp = PBSystemFunctions.Trim( ls_address_detail + ( " " ) + ls_locality_name + ( " " ) + ls_postcode );
						( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data2 = ls_temp;
					}
					else
					{ 
						( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data1 = PBSystemFunctions.String( ll_property_no );
						// For a positive property number, the address text comes from
						// uf_get_addr_txt called with the address counter. The fetched detail,
						// locality and postcode are not used for these rows.
						ls_temp = uf_get_addr_txt( ll_ctr );
						( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data2 = ls_temp;
					}
				}
			}
			
			// RAM applications match the upper-cased key "RAMAP". The nine headers label the
			// process counter, parent counter, group, category, id, year, number, decision and
			// status as data1 through data9.
			if( PBSystemFunctions.Upper( ls_type_key ) == ( "RAMAP" ) )
			{ 
				//RAM APPLICATIONS
				
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 1 ) ] = new Sybase.PowerBuilder.PBString( "Process Ctr" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 2 ) ] = new Sybase.PowerBuilder.PBString( "Parent Ctr" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 3 ) ] = new Sybase.PowerBuilder.PBString( "Primary Group" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 4 ) ] = new Sybase.PowerBuilder.PBString( "Primary Category" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 5 ) ] = new Sybase.PowerBuilder.PBString( "Ram Id" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 6 ) ] = new Sybase.PowerBuilder.PBString( "Year" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 7 ) ] = new Sybase.PowerBuilder.PBString( "Ram No." );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 8 ) ] = new Sybase.PowerBuilder.PBString( "Decision" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 9 ) ] = new Sybase.PowerBuilder.PBString( "Status" );
				
				if( ll_eisf_cnt == ( Sybase.PowerBuilder.PBLong )1 || ll_eisf_cnt == ( Sybase.PowerBuilder.PBLong )2 )
				{ 
					//RAM Application searches
					
					ramApplicationProcess = new Sybase.PowerBuilder.DB.DBCursor( "__DBVARPrefix_c5", new string[] {
						"   Select ramApplicationProcess.ram_process_ctr,ramApplicationProcess.ram_parent_ctr,ramApplicationProcess.ram_primary_group,   ramApplicationProcess.ram_primary_category,ramApplicationProcess.ram_id,ramApplicationProcess.ram_year,   ramApplicationProcess.ram_number,ramApplicationProcess.decision,ramApplicationProcess.status    From ramApplicationProcess (NOLOCK)   join nucAssociation (NOLOCK)on ramApplicationProcess.ram_process_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > "
						 , ")   and nucAssociation.key1 = "
						 , "    and nucAssociation.association_type = "
						 , "    "
					}, new Sybase.PowerBuilder.IPBValue[]{ld_date, ls_ctr, ls_type_text}, transobj );
					
					// The forward RAM query joins ram_process_ctr to key2, with the entity on
					// key1, and binds ld_date as the cutoff, in the same way as the animal and
					// address queries.
					Sybase.PowerBuilder.DB.PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ramApplicationProcess );
					
					min_count = ( Sybase.PowerBuilder.PBLong )0;
					
					while( min_count == ( Sybase.PowerBuilder.PBLong )0 )
					{ 
						// ll_ctr is reused as the target for the RAM process counter. It is
						// fetched as a Long, along with the parent counter, year and number; the
						// other five columns are fetched as Strings.
						lv_fetch = new Sybase.PowerBuilder.IPBValue[]{ll_ctr, ll_ram_parent_ctr, ls_primary_group, ls_primary_category, ls_ram_id, ll_year, ll_ram_number, ls_decision, ls_status};
						Sybase.PowerBuilder.DB.PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ramApplicationProcess, new Sybase.PowerBuilder.DB.DBStatement( new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false )}, Sybase.PowerBuilder.DB.DBFetchDirection.Next ), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_fetch );
						ll_ctr = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 0 ];
						ll_ram_parent_ctr = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 1 ];
						ls_primary_group = ( Sybase.PowerBuilder.PBString )lv_fetch[ 2 ];
						ls_primary_category = ( Sybase.PowerBuilder.PBString )lv_fetch[ 3 ];
						ls_ram_id = ( Sybase.PowerBuilder.PBString )lv_fetch[ 4 ];
						ll_year = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 5 ];
						ll_ram_number = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 6 ];
						ls_decision = ( Sybase.PowerBuilder.PBString )lv_fetch[ 7 ];
						ls_status = ( Sybase.PowerBuilder.PBString )lv_fetch[ 8 ];
						
						min_count = transobj.SQLCode;
						
						// Only a fetch with SQLCode 0 adds a RAM row.
						if( min_count == ( Sybase.PowerBuilder.PBLong )0 )
						{ 
							li_pos += ( Sybase.PowerBuilder.PBLong )1;
							// Group, category, id, status and decision are changed from null to
							// empty text. The four numeric columns are written through String()
							// with no null default.
							if( PBSystemFunctions.IsNull( ls_primary_group ) )
							{ 
								ls_primary_group = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_primary_category ) )
							{ 
								ls_primary_category = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_ram_id ) )
							{ 
								ls_ram_id = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_status ) )
							{ 
								ls_status = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_decision ) )
							{ 
								ls_decision = ( "" );
							}
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data1 = PBSystemFunctions.String( ll_ctr );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data2 = PBSystemFunctions.String( ll_ram_parent_ctr );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data3 = ls_primary_group;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data4 = ls_primary_category;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data5 = ls_ram_id;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data6 = PBSystemFunctions.String( ll_year );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data7 = PBSystemFunctions.String( ll_ram_number );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data8 = ls_decision;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data9 = ls_status;
						}
					}
					// The RAM cursor is closed before control falls through to the remaining key
					// tests.
					Sybase.PowerBuilder.DB.PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ramApplicationProcess );
				}
				else
				{ 
					//RAM Application relationship search
					
					ramApplicationProcess = new Sybase.PowerBuilder.DB.DBCursor( "__DBVARPrefix_c6", new string[] {
						"   Select ramApplicationProcess.ram_process_ctr,ramApplicationProcess.ram_parent_ctr,ramApplicationProcess.ram_primary_group,   ramApplicationProcess.ram_primary_category,ramApplicationProcess.ram_id,ramApplicationProcess.ram_year,   ramApplicationProcess.ram_number,ramApplicationProcess.decision,ramApplicationProcess.status    From ramApplicationProcess (NOLOCK)   join nucAssociation (NOLOCK)on ramApplicationProcess.ram_process_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > "
						 , ")   and nucAssociation.key2 = "
						 , "    and nucAssociation.association_type = "
						 , "    "
					}, new Sybase.PowerBuilder.IPBValue[]{ld_date, ls_ctr, ls_type_text}, transobj );
					
					// The reverse RAM query swaps the roles of key1 and key2 and fills the same
					// nine data fields as the forward path.
					Sybase.PowerBuilder.DB.PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ramApplicationProcess );
					
					min_count = ( Sybase.PowerBuilder.PBLong )0;
					
					while( min_count == ( Sybase.PowerBuilder.PBLong )0 )
					{ 
						lv_fetch = new Sybase.PowerBuilder.IPBValue[]{ll_ctr, ll_ram_parent_ctr, ls_primary_group, ls_primary_category, ls_ram_id, ll_year, ll_ram_number, ls_decision, ls_status};
						Sybase.PowerBuilder.DB.PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ramApplicationProcess, new Sybase.PowerBuilder.DB.DBStatement( new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false )}, Sybase.PowerBuilder.DB.DBFetchDirection.Next ), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_fetch );
						ll_ctr = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 0 ];
						ll_ram_parent_ctr = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 1 ];
						ls_primary_group = ( Sybase.PowerBuilder.PBString )lv_fetch[ 2 ];
						ls_primary_category = ( Sybase.PowerBuilder.PBString )lv_fetch[ 3 ];
						ls_ram_id = ( Sybase.PowerBuilder.PBString )lv_fetch[ 4 ];
						ll_year = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 5 ];
						ll_ram_number = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 6 ];
						ls_decision = ( Sybase.PowerBuilder.PBString )lv_fetch[ 7 ];
						ls_status = ( Sybase.PowerBuilder.PBString )lv_fetch[ 8 ];
						
						min_count = transobj.SQLCode;
						
						if( min_count == ( Sybase.PowerBuilder.PBLong )0 )
						{ 
							li_pos += ( Sybase.PowerBuilder.PBLong )1;
							if( PBSystemFunctions.IsNull( ls_primary_group ) )
							{ 
								ls_primary_group = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_primary_category ) )
							{ 
								ls_primary_category = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_ram_id ) )
							{ 
								ls_ram_id = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_status ) )
							{ 
								ls_status = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_decision ) )
							{ 
								ls_decision = ( "" );
							}
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data1 = PBSystemFunctions.String( ll_ctr );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data2 = PBSystemFunctions.String( ll_ram_parent_ctr );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data3 = ls_primary_group;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data4 = ls_primary_category;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data5 = ls_ram_id;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data6 = PBSystemFunctions.String( ll_year );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data7 = PBSystemFunctions.String( ll_ram_number );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data8 = ls_decision;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data9 = ls_status;
						}
					}
					// Closing here ends the RAM branch in either direction.
					Sybase.PowerBuilder.DB.PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ramApplicationProcess );
				}
			}
			
			// Debtors match "DEBTORS" after upper-casing. The seven headers label the counter,
			// number, type, credit status, terms in days, credit limit and current balance.
			if( PBSystemFunctions.Upper( ls_type_key ) == ( "DEBTORS" ) )
			{ 
				//DEBTORS
				
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 1 ) ] = new Sybase.PowerBuilder.PBString( "Debtor Ctr" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 2 ) ] = new Sybase.PowerBuilder.PBString( "Debtor No" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 3 ) ] = new Sybase.PowerBuilder.PBString( "Debtor Type" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 4 ) ] = new Sybase.PowerBuilder.PBString( "Credit Status" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 5 ) ] = new Sybase.PowerBuilder.PBString( "Term In Days" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 6 ) ] = new Sybase.PowerBuilder.PBString( "Credit Limit" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 7 ) ] = new Sybase.PowerBuilder.PBString( "Current Balance" );
				
				// Both debtor queries bind ld_date as the cutoff. A type code of 1 or 2 puts the
				// entity on key1 and debtor_ctr on key2.
				if( ll_eisf_cnt == ( Sybase.PowerBuilder.PBLong )1 || ll_eisf_cnt == ( Sybase.PowerBuilder.PBLong )2 )
				{ 
					//Debtor searches
					
					debAccount = new Sybase.PowerBuilder.DB.DBCursor( "__DBVARPrefix_c7", new string[] {
						"   Select debAccount.debtor_ctr,debAccount.debtor_no,debAccount.debtor_type,debAccount.credit_status,   debAccount.terms_in_days,debAccount.credit_limit,debAccount.current_balance    From debAccount (NOLOCK)   join nucAssociation (NOLOCK)on debAccount.debtor_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > "
						 , ")   and nucAssociation.key1 = "
						 , "    and nucAssociation.association_type = "
						 , "    "
					}, new Sybase.PowerBuilder.IPBValue[]{ld_date, ls_ctr, ls_type_text}, transobj );
					
					Sybase.PowerBuilder.DB.PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, debAccount );
					
					min_count = ( Sybase.PowerBuilder.PBLong )0;
					
					while( min_count == ( Sybase.PowerBuilder.PBLong )0 )
					{ 
						// credit_status is fetched into ls_status, a variable the RAM, property
						// and theme branches also use. The two amounts are fetched as Decimals
						// into ldec_credit_limit and ldec_current_balance.
						lv_fetch = new Sybase.PowerBuilder.IPBValue[]{ll_ctr, ls_debtor_no, ls_debtor_type, ls_status, ll_terms_in_days, ldec_credit_limit, ldec_current_balance};
						// Fetch types for a debtor row: a Long counter, three Strings, a Long for
						// the terms, and two Decimals.
						Sybase.PowerBuilder.DB.PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, debAccount, new Sybase.PowerBuilder.DB.DBStatement( new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false )}, Sybase.PowerBuilder.DB.DBFetchDirection.Next ), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Decimal, Sybase.PowerBuilder.PBDataType.Decimal}, lv_fetch );
						ll_ctr = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 0 ];
						ls_debtor_no = ( Sybase.PowerBuilder.PBString )lv_fetch[ 1 ];
						ls_debtor_type = ( Sybase.PowerBuilder.PBString )lv_fetch[ 2 ];
						ls_status = ( Sybase.PowerBuilder.PBString )lv_fetch[ 3 ];
						ll_terms_in_days = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 4 ];
						// The decimals are replaced by the objects returned from the fetch, so the
						// null checks below act on this row's values.
						ldec_credit_limit = ( Sybase.PowerBuilder.PBDecimal )lv_fetch[ 5 ];
						ldec_current_balance = ( Sybase.PowerBuilder.PBDecimal )lv_fetch[ 6 ];
						
						min_count = transobj.SQLCode;
						
						if( min_count == ( Sybase.PowerBuilder.PBLong )0 )
						{ 
							li_pos += ( Sybase.PowerBuilder.PBLong )1;
							// Debtor number, type and credit status are changed from null to empty
							// text. The counter and the terms are written through String() with no
							// default.
							if( PBSystemFunctions.IsNull( ls_debtor_no ) )
							{ 
								ls_debtor_no = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_debtor_type ) )
							{ 
								ls_debtor_type = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_status ) )
							{ 
								ls_status = ( "" );
							}
							// A null amount is set to zero in place with AssignFrom, so a debtor
							// with no credit limit shows "$0.00" rather than a null field.
							if( PBSystemFunctions.IsNull( ldec_credit_limit ) )
							{ 
								ldec_credit_limit.AssignFrom( new Sybase.PowerBuilder.PBDecimal( 0 ) );
							}
							if( PBSystemFunctions.IsNull( ldec_current_balance ) )
							{ 
								ldec_current_balance.AssignFrom( new Sybase.PowerBuilder.PBDecimal( 0 ) );
							}
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data1 = PBSystemFunctions.String( ll_ctr );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data2 = ls_debtor_no;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data3 = ls_debtor_type;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data4 = ls_status;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data5 = PBSystemFunctions.String( ll_terms_in_days );
							// Amounts are formatted with "$#,##0.00". For example, a credit limit
							// of 12345.5 becomes "$12,345.50", and a balance of 0 becomes "$0.00".
							// Terms in days are written as a plain number.
							ls_temp = PBSystemFunctions.String( ldec_credit_limit, ( "$#,##0.00" ) );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data6 = ls_temp;
							ls_temp = PBSystemFunctions.String( ldec_current_balance, ( "$#,##0.00" ) );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data7 = ls_temp;
						}
					}
					Sybase.PowerBuilder.DB.PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, debAccount );
				}
				else
				{ 
					//Debtor relationships search
					
					debAccount = new Sybase.PowerBuilder.DB.DBCursor( "__DBVARPrefix_c8", new string[] {
						"   Select debAccount.debtor_ctr,debAccount.debtor_no,debAccount.debtor_type,debAccount.credit_status,   debAccount.terms_in_days,debAccount.credit_limit,debAccount.current_balance    From debAccount (NOLOCK)   join nucAssociation (NOLOCK)on debAccount.debtor_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > "
						 , ")   and nucAssociation.key2 = "
						 , "    and nucAssociation.association_type = "
						 , "    "
					}, new Sybase.PowerBuilder.IPBValue[]{ld_date, ls_ctr, ls_type_text}, transobj );
					
					// The reverse debtor query puts debtor_ctr on key1 and the entity on key2. It
					// uses the same columns, defaults and formatting as the forward path.
					Sybase.PowerBuilder.DB.PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, debAccount );
					
					min_count = ( Sybase.PowerBuilder.PBLong )0;
					
					while( min_count == ( Sybase.PowerBuilder.PBLong )0 )
					{ 
						lv_fetch = new Sybase.PowerBuilder.IPBValue[]{ll_ctr, ls_debtor_no, ls_debtor_type, ls_status, ll_terms_in_days, ldec_credit_limit, ldec_current_balance};
						Sybase.PowerBuilder.DB.PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, debAccount, new Sybase.PowerBuilder.DB.DBStatement( new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false )}, Sybase.PowerBuilder.DB.DBFetchDirection.Next ), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Decimal, Sybase.PowerBuilder.PBDataType.Decimal}, lv_fetch );
						ll_ctr = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 0 ];
						ls_debtor_no = ( Sybase.PowerBuilder.PBString )lv_fetch[ 1 ];
						ls_debtor_type = ( Sybase.PowerBuilder.PBString )lv_fetch[ 2 ];
						ls_status = ( Sybase.PowerBuilder.PBString )lv_fetch[ 3 ];
						ll_terms_in_days = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 4 ];
						ldec_credit_limit = ( Sybase.PowerBuilder.PBDecimal )lv_fetch[ 5 ];
						ldec_current_balance = ( Sybase.PowerBuilder.PBDecimal )lv_fetch[ 6 ];
						
						min_count = transobj.SQLCode;
						
						if( min_count == ( Sybase.PowerBuilder.PBLong )0 )
						{ 
							li_pos += ( Sybase.PowerBuilder.PBLong )1;
							if( PBSystemFunctions.IsNull( ls_debtor_no ) )
							{ 
								ls_debtor_no = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_debtor_type ) )
							{ 
								ls_debtor_type = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_status ) )
							{ 
								ls_status = ( "" );
							}
							// The same zero default as the forward path, applied before formatting
							// so the currency text is built from a non-null value.
							if( PBSystemFunctions.IsNull( ldec_credit_limit ) )
							{ 
								ldec_credit_limit.AssignFrom( new Sybase.PowerBuilder.PBDecimal( 0 ) );
							}
							if( PBSystemFunctions.IsNull( ldec_current_balance ) )
							{ 
								ldec_current_balance.AssignFrom( new Sybase.PowerBuilder.PBDecimal( 0 ) );
							}
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data1 = PBSystemFunctions.String( ll_ctr );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data2 = ls_debtor_no;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data3 = ls_debtor_type;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data4 = ls_status;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data5 = PBSystemFunctions.String( ll_terms_in_days );
							// The same currency pattern as the forward path. Both amount fields
							// use it, so the two directions show amounts in the same form.
							ls_temp = PBSystemFunctions.String( ldec_credit_limit, ( "$#,##0.00" ) );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data6 = ls_temp;
							ls_temp = PBSystemFunctions.String( ldec_current_balance, ( "$#,##0.00" ) );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data7 = ls_temp;
						}
					}
					Sybase.PowerBuilder.DB.PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, debAccount );
				}
			}
			
			// Properties match "PR" after upper-casing. The five headers label the property
			// number, assessment number, bank reference, charge balance and status, which are
			// written to data1 through data5 in that order.
			if( PBSystemFunctions.Upper( ls_type_key ) == ( "PR" ) )
			{ 
				//PROPERTIES
				
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 1 ) ] = new Sybase.PowerBuilder.PBString( "Property No" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 2 ) ] = new Sybase.PowerBuilder.PBString( "Assessment No" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 3 ) ] = new Sybase.PowerBuilder.PBString( "Bank Ref No" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 4 ) ] = new Sybase.PowerBuilder.PBString( "Charge Balance" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 5 ) ] = new Sybase.PowerBuilder.PBString( "Status" );
				
				// The property queries bind only ls_ctr and ls_type_text. Their cutoff is
				// getdate() inside the SQL, which takes the date from the database server's clock
				// rather than from ld_date.
				if( ll_eisf_cnt == ( Sybase.PowerBuilder.PBLong )1 || ll_eisf_cnt == ( Sybase.PowerBuilder.PBLong )2 )
				{ 
					//Property searches
					
					nucProperty = new Sybase.PowerBuilder.DB.DBCursor( "__DBVARPrefix_c13", new string[] {
						"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty (NOLOCK)   join nucAssociation (NOLOCK)on nucProperty.property_no = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key1 = "
						 , "    and nucAssociation.association_type = "
						 , "    "
					}, new Sybase.PowerBuilder.IPBValue[]{ls_ctr, ls_type_text}, transobj );
					
					// With two bound values, the SQL is put together from three fragments: the
					// entity key goes between the first two, and the association type between the
					// last two.
					Sybase.PowerBuilder.DB.PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucProperty );
					
					min_count = ( Sybase.PowerBuilder.PBLong )0;
					
					while( min_count == ( Sybase.PowerBuilder.PBLong )0 )
					{ 
						// Property number and bank reference are fetched as Longs. Assessment
						// number, status and charge balance are fetched as Strings.
						lv_fetch = new Sybase.PowerBuilder.IPBValue[]{ll_property_no, ls_assessment_no, ll_bank_reference_no, ls_status, ls_charge_balance};
						Sybase.PowerBuilder.DB.PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucProperty, new Sybase.PowerBuilder.DB.DBStatement( new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false )}, Sybase.PowerBuilder.DB.DBFetchDirection.Next ), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_fetch );
						ll_property_no = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 0 ];
						ls_assessment_no = ( Sybase.PowerBuilder.PBString )lv_fetch[ 1 ];
						ll_bank_reference_no = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 2 ];
						ls_status = ( Sybase.PowerBuilder.PBString )lv_fetch[ 3 ];
						// charge_balance arrives as text and is stored unchanged, so unlike the
						// debtor amounts it gets no currency formatting.
						ls_charge_balance = ( Sybase.PowerBuilder.PBString )lv_fetch[ 4 ];
						
						min_count = transobj.SQLCode;
						
						if( min_count == ( Sybase.PowerBuilder.PBLong )0 )
						{ 
							li_pos += ( Sybase.PowerBuilder.PBLong )1;
							if( PBSystemFunctions.IsNull( ls_assessment_no ) )
							{ 
								ls_assessment_no = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_status ) )
							{ 
								ls_status = ( "" );
							}
							// Assessment number, status and charge balance are changed from null
							// to empty text. Property number and bank reference go through
							// String() as fetched.
							if( PBSystemFunctions.IsNull( ls_charge_balance ) )
							{ 
								ls_charge_balance = ( "" );
							}
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data1 = PBSystemFunctions.String( ll_property_no );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data2 = ls_assessment_no;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data3 = PBSystemFunctions.String( ll_bank_reference_no );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data4 = ls_charge_balance;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data5 = ls_status;
						}
					}
					Sybase.PowerBuilder.DB.PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucProperty );
				}
				else
				{ 
					//Property relationship search
					
					nucProperty = new Sybase.PowerBuilder.DB.DBCursor( "__DBVARPrefix_c14", new string[] {
						"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty (NOLOCK)   join nucAssociation (NOLOCK)on nucProperty.property_no = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = "
						 , "    and nucAssociation.association_type = "
						 , "    "
					}, new Sybase.PowerBuilder.IPBValue[]{ls_ctr, ls_type_text}, transobj );
					
					// Opening runs the reverse property query, with property_no on key1 and the
					// entity on key2.
					Sybase.PowerBuilder.DB.PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucProperty );
					
					min_count = ( Sybase.PowerBuilder.PBLong )0;
					
					while( min_count == ( Sybase.PowerBuilder.PBLong )0 )
					{ 
						lv_fetch = new Sybase.PowerBuilder.IPBValue[]{ll_property_no, ls_assessment_no, ll_bank_reference_no, ls_status, ls_charge_balance};
						Sybase.PowerBuilder.DB.PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucProperty, new Sybase.PowerBuilder.DB.DBStatement( new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false )}, Sybase.PowerBuilder.DB.DBFetchDirection.Next ), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_fetch );
						ll_property_no = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 0 ];
						ls_assessment_no = ( Sybase.PowerBuilder.PBString )lv_fetch[ 1 ];
						ll_bank_reference_no = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 2 ];
						ls_status = ( Sybase.PowerBuilder.PBString )lv_fetch[ 3 ];
						ls_charge_balance = ( Sybase.PowerBuilder.PBString )lv_fetch[ 4 ];
						
						min_count = transobj.SQLCode;
						
						if( min_count == ( Sybase.PowerBuilder.PBLong )0 )
						{ 
							li_pos += ( Sybase.PowerBuilder.PBLong )1;
							if( PBSystemFunctions.IsNull( ls_assessment_no ) )
							{ 
								ls_assessment_no = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_status ) )
							{ 
								ls_status = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_charge_balance ) )
							{ 
								ls_charge_balance = ( "" );
							}
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data1 = PBSystemFunctions.String( ll_property_no );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data2 = ls_assessment_no;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data3 = PBSystemFunctions.String( ll_bank_reference_no );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data4 = ls_charge_balance;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data5 = ls_status;
						}
					}
					// Closing here ends the property branch.
					Sybase.PowerBuilder.DB.PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucProperty );
				}
			}
			
			// Special rates match "SPECRATES" after upper-casing. The rows below come from
			// nucProperty, using the five columns of the PR branch, and fill data1 through data5.
			if( PBSystemFunctions.Upper( ls_type_key ) == ( "SPECRATES" ) )
			{ 
				//SPECIAL RATES
				
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 1 ) ] = new Sybase.PowerBuilder.PBString( "Property No" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 2 ) ] = new Sybase.PowerBuilder.PBString( "Basic Units" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 3 ) ] = new Sybase.PowerBuilder.PBString( "Estimate Cost" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 4 ) ] = new Sybase.PowerBuilder.PBString( "Actual Cost" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 5 ) ] = new Sybase.PowerBuilder.PBString( "Principal Amt" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 6 ) ] = new Sybase.PowerBuilder.PBString( "Interest Amt" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 7 ) ] = new Sybase.PowerBuilder.PBString( "Installment Amt" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 8 ) ] = new Sybase.PowerBuilder.PBString( "Additional Charges" );
				
				// Direction follows the same type-code rule. Both special-rate queries use
				// getdate() as the cutoff and bind ls_ctr and ls_type_text.
				if( ll_eisf_cnt == ( Sybase.PowerBuilder.PBLong )1 || ll_eisf_cnt == ( Sybase.PowerBuilder.PBLong )2 )
				{ 
					//Sp Rate search
					
					nucProperty = new Sybase.PowerBuilder.DB.DBCursor( "__DBVARPrefix_c17", new string[] {
						"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty (NOLOCK)   join nucAssociation (NOLOCK)on nucProperty.property_no = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key1 = "
						 , "    and nucAssociation.association_type = "
						 , "    "
					}, new Sybase.PowerBuilder.IPBValue[]{ls_ctr, ls_type_text}, transobj );
					
					// Runs the forward special-rate query, with property_no on key2 and the entity
					// on key1.
					Sybase.PowerBuilder.DB.PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucProperty );
					
					min_count = ( Sybase.PowerBuilder.PBLong )0;
					
					while( min_count == ( Sybase.PowerBuilder.PBLong )0 )
					{ 
						lv_fetch = new Sybase.PowerBuilder.IPBValue[]{ll_property_no, ls_assessment_no, ll_bank_reference_no, ls_status, ls_charge_balance};
						Sybase.PowerBuilder.DB.PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucProperty, new Sybase.PowerBuilder.DB.DBStatement( new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false )}, Sybase.PowerBuilder.DB.DBFetchDirection.Next ), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_fetch );
						ll_property_no = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 0 ];
						ls_assessment_no = ( Sybase.PowerBuilder.PBString )lv_fetch[ 1 ];
						ll_bank_reference_no = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 2 ];
						ls_status = ( Sybase.PowerBuilder.PBString )lv_fetch[ 3 ];
						ls_charge_balance = ( Sybase.PowerBuilder.PBString )lv_fetch[ 4 ];
						
						min_count = transobj.SQLCode;
						
						if( min_count == ( Sybase.PowerBuilder.PBLong )0 )
						{ 
							li_pos += ( Sybase.PowerBuilder.PBLong )1;
							if( PBSystemFunctions.IsNull( ls_assessment_no ) )
							{ 
								ls_assessment_no = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_status ) )
							{ 
								ls_status = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_charge_balance ) )
							{ 
								ls_charge_balance = ( "" );
							}
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data1 = PBSystemFunctions.String( ll_property_no );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data2 = ls_assessment_no;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data3 = PBSystemFunctions.String( ll_bank_reference_no );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data4 = ls_charge_balance;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data5 = ls_status;
						}
					}
					Sybase.PowerBuilder.DB.PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucProperty );
				}
				else
				{ 
					//Sp rate relationships search
					
					nucProperty = new Sybase.PowerBuilder.DB.DBCursor( "__DBVARPrefix_c18", new string[] {
						"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty (NOLOCK)   join nucAssociation (NOLOCK)on nucProperty.property_no = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = "
						 , "    and nucAssociation.association_type = "
						 , "    "
					}, new Sybase.PowerBuilder.IPBValue[]{ls_ctr, ls_type_text}, transobj );
					
					// Runs the reverse special-rate query, with property_no on key1. The loop and
					// the field mapping match the forward path.
					Sybase.PowerBuilder.DB.PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucProperty );
					
					min_count = ( Sybase.PowerBuilder.PBLong )0;
					
					while( min_count == ( Sybase.PowerBuilder.PBLong )0 )
					{ 
						lv_fetch = new Sybase.PowerBuilder.IPBValue[]{ll_property_no, ls_assessment_no, ll_bank_reference_no, ls_status, ls_charge_balance};
						Sybase.PowerBuilder.DB.PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucProperty, new Sybase.PowerBuilder.DB.DBStatement( new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false )}, Sybase.PowerBuilder.DB.DBFetchDirection.Next ), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_fetch );
						ll_property_no = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 0 ];
						ls_assessment_no = ( Sybase.PowerBuilder.PBString )lv_fetch[ 1 ];
						ll_bank_reference_no = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 2 ];
						ls_status = ( Sybase.PowerBuilder.PBString )lv_fetch[ 3 ];
						ls_charge_balance = ( Sybase.PowerBuilder.PBString )lv_fetch[ 4 ];
						
						min_count = transobj.SQLCode;
						
						if( min_count == ( Sybase.PowerBuilder.PBLong )0 )
						{ 
							li_pos += ( Sybase.PowerBuilder.PBLong )1;
							if( PBSystemFunctions.IsNull( ls_assessment_no ) )
							{ 
								ls_assessment_no = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_status ) )
							{ 
								ls_status = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_charge_balance ) )
							{ 
								ls_charge_balance = ( "" );
							}
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data1 = PBSystemFunctions.String( ll_property_no );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data2 = ls_assessment_no;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data3 = PBSystemFunctions.String( ll_bank_reference_no );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data4 = ls_charge_balance;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data5 = ls_status;
						}
					}
					Sybase.PowerBuilder.DB.PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucProperty );
				}
			}
			
			// Themes match "NUCTHEME" after upper-casing. The five headers label the theme number,
			// type, description, status and synopsis.
			if( PBSystemFunctions.Upper( ls_type_key ) == ( "NUCTHEME" ) )
			{ 
				//THEMES
				
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 1 ) ] = new Sybase.PowerBuilder.PBString( "Theme No" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 2 ) ] = new Sybase.PowerBuilder.PBString( "Theme Type" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 3 ) ] = new Sybase.PowerBuilder.PBString( "Theme Desc" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 4 ) ] = new Sybase.PowerBuilder.PBString( "Status" );
				( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.field_txt )[ lstr_assoc_details.field_txt.Extend( 5 ) ] = new Sybase.PowerBuilder.PBString( "Synopsis" );
				
				// The two theme paths use different cutoffs. The forward query binds ld_nulldate
				// as the date_ended value, while the reverse query uses getdate() in its SQL and
				// binds only the key and the type.
				if( ll_eisf_cnt == ( Sybase.PowerBuilder.PBLong )1 || ll_eisf_cnt == ( Sybase.PowerBuilder.PBLong )2 )
				{ 
					//Theme searches
					
					nucTheme = new Sybase.PowerBuilder.DB.DBCursor( "__DBVARPrefix_c15", new string[] {
						"   Select nucTheme.theme_ctr,nucTheme.theme_type,nucTheme.theme_desc,nucTheme.theme_no,nucTheme.status,nucTheme.synopsis    From nucTheme (NOLOCK)   join nucAssociation (NOLOCK)on nucTheme.theme_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > "
						 , ")   and nucAssociation.key1 = "
						 , "    and nucAssociation.association_type = "
						 , "    "
					}, new Sybase.PowerBuilder.IPBValue[]{ld_nulldate, ls_ctr, ls_type_text}, transobj );
					
					// Opens the forward theme query with ld_nulldate, ls_ctr and ls_type_text
					// placed between the fragments in that order.
					Sybase.PowerBuilder.DB.PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucTheme );
					
					min_count = ( Sybase.PowerBuilder.PBLong )0;
					
					while( min_count == ( Sybase.PowerBuilder.PBLong )0 )
					{ 
						// theme_ctr is fetched into ll_ctr because it is the join column, but
						// data1 receives theme_no, which is fetched into ll_theme_no.
						lv_fetch = new Sybase.PowerBuilder.IPBValue[]{ll_ctr, ls_theme_type, ls_theme_desc, ll_theme_no, ls_status, ls_synopsis};
						// Six fetch types: a Long counter, two Strings, a Long theme number, and
						// two Strings.
						Sybase.PowerBuilder.DB.PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucTheme, new Sybase.PowerBuilder.DB.DBStatement( new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false )}, Sybase.PowerBuilder.DB.DBFetchDirection.Next ), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_fetch );
						ll_ctr = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 0 ];
						ls_theme_type = ( Sybase.PowerBuilder.PBString )lv_fetch[ 1 ];
						ls_theme_desc = ( Sybase.PowerBuilder.PBString )lv_fetch[ 2 ];
						ll_theme_no = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 3 ];
						ls_status = ( Sybase.PowerBuilder.PBString )lv_fetch[ 4 ];
						ls_synopsis = ( Sybase.PowerBuilder.PBString )lv_fetch[ 5 ];
						
						min_count = transobj.SQLCode;
						
						if( min_count == ( Sybase.PowerBuilder.PBLong )0 )
						{ 
							li_pos += ( Sybase.PowerBuilder.PBLong )1;
							
							// Type, description, status and synopsis are changed from null to
							// empty text. theme_no goes through String() with no default.
							if( PBSystemFunctions.IsNull( ls_theme_type ) )
							{ 
								ls_theme_type = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_theme_desc ) )
							{ 
								ls_theme_desc = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_status ) )
							{ 
								ls_status = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_synopsis ) )
							{ 
								ls_synopsis = ( "" );
							}
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data1 = PBSystemFunctions.String( ll_theme_no );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data2 = ls_theme_type;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data3 = ls_theme_desc;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data4 = ls_status;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data5 = ls_synopsis;
						}
					}
					Sybase.PowerBuilder.DB.PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucTheme );
				}
				else
				{ 
					//Theme relationships search
					
					nucTheme = new Sybase.PowerBuilder.DB.DBCursor( "__DBVARPrefix_c16", new string[] {
						"   Select nucTheme.theme_ctr,nucTheme.theme_type,nucTheme.theme_desc,nucTheme.theme_no,nucTheme.status,nucTheme.synopsis    From nucTheme (NOLOCK)   join nucAssociation (NOLOCK)on nucTheme.theme_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = "
						 , "    and nucAssociation.association_type = "
						 , "    "
					}, new Sybase.PowerBuilder.IPBValue[]{ls_ctr, ls_type_text}, transobj );
					
					// Opens the reverse theme query, in which theme_ctr is key1 and the entity is
					// key2.
					Sybase.PowerBuilder.DB.PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucTheme );
					
					min_count = ( Sybase.PowerBuilder.PBLong )0;
					
					while( min_count == ( Sybase.PowerBuilder.PBLong )0 )
					{ 
						lv_fetch = new Sybase.PowerBuilder.IPBValue[]{ll_ctr, ls_theme_type, ls_theme_desc, ll_theme_no, ls_status, ls_synopsis};
						Sybase.PowerBuilder.DB.PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucTheme, new Sybase.PowerBuilder.DB.DBStatement( new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false ), new Sybase.PowerBuilder.DB.DBOutputVarInfo( false )}, Sybase.PowerBuilder.DB.DBFetchDirection.Next ), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_fetch );
						ll_ctr = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 0 ];
						ls_theme_type = ( Sybase.PowerBuilder.PBString )lv_fetch[ 1 ];
						ls_theme_desc = ( Sybase.PowerBuilder.PBString )lv_fetch[ 2 ];
						ll_theme_no = ( Sybase.PowerBuilder.PBLong )lv_fetch[ 3 ];
						ls_status = ( Sybase.PowerBuilder.PBString )lv_fetch[ 4 ];
						ls_synopsis = ( Sybase.PowerBuilder.PBString )lv_fetch[ 5 ];
						
						min_count = transobj.SQLCode;
						
						if( min_count == ( Sybase.PowerBuilder.PBLong )0 )
						{ 
							li_pos += ( Sybase.PowerBuilder.PBLong )1;
							
							if( PBSystemFunctions.IsNull( ls_theme_type ) )
							{ 
								ls_theme_type = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_theme_desc ) )
							{ 
								ls_theme_desc = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_status ) )
							{ 
								ls_status = ( "" );
							}
							if( PBSystemFunctions.IsNull( ls_synopsis ) )
							{ 
								ls_synopsis = ( "" );
							}
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data1 = PBSystemFunctions.String( ll_theme_no );
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data2 = ls_theme_type;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data3 = ls_theme_desc;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data4 = ls_status;
							( ( c__pr_assoc_details )( ( Sybase.PowerBuilder.PBArray )lstr_assoc_details.assoc_details )[ lstr_assoc_details.assoc_details.Extend( ( int )li_pos ) ] ).data5 = ls_synopsis;
						}
					}
					// Closing here ends the theme branch, the last of the key tests.
					Sybase.PowerBuilder.DB.PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nucTheme );
				}
			}
			
			// Stop runs once whatever branch ran, including when no key matched and no cursor was
			// opened. Every cursor has already been closed by this point.
			Sybase.PowerBuilder.DB.PBSQL.Stop( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, transobj );
			
			// An unmatched key leaves field_txt empty. A matched key with no associated records
			// leaves the headers in place with no rows in assoc_details.
			return lstr_assoc_details;
		}
		
	}
	
