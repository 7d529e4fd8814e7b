/*
 * Looks up one name record by a numeric key and returns a display name built from title, given
 * names and surname, cut to at most 100 characters. Each of the two methods runs a single-row
 * select of name and contact columns on proptransobj and copies the fetched values back out of the
 * output array. It then turns null columns into empty strings and joins the name parts with
 * spaces. The first method reads Merit_Names keyed on Entity_Name_Address_Id. The second reads
 * ev_name keyed on name_num, also folds a middle name into the given names, and blanks the titles
 * "Company" and "Unknown". The methods share no state beyond the transaction object and can be
 * called in any order.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject
{
	/// <summary>
	/// Returns the display name for a_key_id from Merit_Names. Phone, fax and email columns are
	/// fetched and null-checked, but only title, given names and surname reach the returned string.
	/// </summary>
	[ PBFunctionAttribute( Name = @"of_get_propgov_phone_no", Modifier = PBModifier.Public, ReturnType = PBFunctionReturnType.PBString, ArgumentCount = 1, Argument1Type = typeof(PBLong), Argument1Name = @"a_key_id", Argument1AccessType = PBArgumentAccessType.Value ) ]
	public virtual PBString of_get_propgov_phone_no( PBLong a_key_id )
	{
		PBLong vl_key_id = PBLong.DefaultValue;
		PBLong vl_count = PBLong.DefaultValue;
		PBString vl_phone = PBString.DefaultValue;
		PBString vl_surname = PBString.DefaultValue;
		PBString vl_given_names = PBString.DefaultValue;
		PBString vl_title = PBString.DefaultValue;
		PBString vl_home_phone = PBString.DefaultValue;
		PBString vl_office_phone = PBString.DefaultValue;
		PBString vl_mobile_phone = PBString.DefaultValue;
		PBString vl_fax_phone = PBString.DefaultValue;
		PBString vl_email_address = PBString.DefaultValue;
		PBString vl_work_email = PBString.DefaultValue;
		PBString vl_name = PBString.DefaultValue;
		vl_key_id = a_key_id;
		IPBValue[] __query2_value = new IPBValue[8];
		DBStatement sqlselect;
		__query2_value[0] = vl_surname;
		__query2_value[1] = vl_given_names;
		__query2_value[2] = vl_title;
		__query2_value[3] = vl_home_phone;
		__query2_value[4] = vl_office_phone;
		__query2_value[5] = vl_mobile_phone;
		__query2_value[6] = vl_fax_phone;
		__query2_value[7] = vl_work_email;
		// a_key_id is passed as an input value placed between the two SQL text pieces, so the
		// select targets the row whose Entity_Name_Address_Id equals it.
		sqlselect = new DBStatement( new string[]{ "select ENA_Surname,ENA_Given_Names,ENA_Title,Entity_Phone_Number_Private,Entity_Phone_Number_Business,   Entity_Phone_Number_Mobile,Entity_Fax_Number,Entity_Email_Address     from Merit_Names    where Entity_Name_Address_Id = ", "    " }, new IPBValue[]{ vl_key_id } );
		// Eight output descriptors, one per selected column, in the same order as the value slots
		// filled above.
		sqlselect = new DBStatement( sqlselect, new DBOutputVarInfo[]{ new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) } );
		IPBValue[] __query2_input = new IPBValue[1];
		__query2_input[0] = vl_key_id;
		IPBValue[] __query2_output = __query2_value;
		// All eight result columns are typed as strings to match the PBString slots they are
		// written into.
		PBDataType[] __query2_resultsets = new PBDataType[8];
		__query2_resultsets[0] = PBDataType.String;
		__query2_resultsets[1] = PBDataType.String;
		__query2_resultsets[2] = PBDataType.String;
		__query2_resultsets[3] = PBDataType.String;
		__query2_resultsets[4] = PBDataType.String;
		__query2_resultsets[5] = PBDataType.String;
		__query2_resultsets[6] = PBDataType.String;
		__query2_resultsets[7] = PBDataType.String;
		// Select writes the fetched row into the slots of __query2_value. That is why each local
		// is reassigned from the array afterwards instead of being read directly.
		PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlselect, __query2_input, __query2_output, __query2_resultsets, proptransobj );
		vl_surname = ( PBString )__query2_value[0];
		vl_given_names = ( PBString )__query2_value[1];
		vl_title = ( PBString )__query2_value[2];
		vl_home_phone = ( PBString )__query2_value[3];
		vl_office_phone = ( PBString )__query2_value[4];
		vl_mobile_phone = ( PBString )__query2_value[5];
		vl_fax_phone = ( PBString )__query2_value[6];
		vl_work_email = ( PBString )__query2_value[7];
		vl_count = proptransobj.SQLCode;
		// Surname and given names are trimmed as well as defaulted because they are concatenated
		// into the result, where edge spaces would widen the gaps between words.
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_surname ) )
			vl_surname = new PBString( "" );
		else
			vl_surname = PBSystemFunctions.Trim( vl_surname );
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_given_names ) )
			vl_given_names = new PBString( "" );
		else
			vl_given_names = PBSystemFunctions.Trim( vl_given_names );
		// The remaining columns only have null replaced with an empty string and are not trimmed.
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_home_phone ) )
			vl_home_phone = new PBString( "" );
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_office_phone ) )
			vl_office_phone = new PBString( "" );
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_mobile_phone ) )
			vl_mobile_phone = new PBString( "" );
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_email_address ) )
			vl_email_address = new PBString( "" );
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_fax_phone ) )
			vl_fax_phone = new PBString( "" );
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_work_email ) )
			vl_work_email = new PBString( "" );
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_title ) )
			vl_title = new PBString( "" );
		vl_phone = new PBString( "" );
		// Parts are joined with single spaces and the whole is trimmed, so an empty title drops
		// its leading gap: title "", given "A", surname "B" gives " A B", trimmed to "A B". An
		// empty middle part still leaves two spaces, as in "Dr  B".
		vl_name = PBSystemFunctions.Trim( vl_title + new PBString( " " ) + vl_given_names + new PBString( " " ) + vl_surname );
		vl_phone += vl_name;
		vl_count = PBSystemFunctions.Len( vl_phone );
		// Mid is 1-based, so a 130-character name keeps characters 1 through 100; names of 100
		// characters or fewer pass unchanged.
		if( ( bool )( vl_count > ( PBLong )new PBInt( 100 ) ) )
			vl_phone = PBSystemFunctions.Mid( vl_phone, ( PBLong )new PBInt( 1 ), ( PBLong )new PBInt( 100 ) );
		// Returns an empty string when every name part is null or blank.
		return vl_phone;
	}

	/// <summary>
	/// Follows the same steps as the method above, but against ev_name keyed on name_num with nine
	/// columns, and adds middle-name handling and a title filter.
	/// </summary>
	[ PBFunctionAttribute( Name = @"of_get_authority_phone_no", Modifier = PBModifier.Public, ReturnType = PBFunctionReturnType.PBString, ArgumentCount = 1, Argument1Type = typeof(PBLong), Argument1Name = @"a_key_id", Argument1AccessType = PBArgumentAccessType.Value ) ]
	public virtual PBString of_get_authority_phone_no( PBLong a_key_id )
	{
		PBLong vl_key_id = PBLong.DefaultValue;
		PBLong vl_count = PBLong.DefaultValue;
		PBString vl_phone = PBString.DefaultValue;
		PBString vl_surname = PBString.DefaultValue;
		PBString vl_given_names = PBString.DefaultValue;
		PBString vl_email_address = PBString.DefaultValue;
		PBString vl_titile = PBString.DefaultValue;
		PBString vl_home_phone = PBString.DefaultValue;
		PBString vl_bus_phone = PBString.DefaultValue;
		PBString vl_mobile_phone = PBString.DefaultValue;
		PBString vl_bus_fax = PBString.DefaultValue;
		PBString vl_work_email = PBString.DefaultValue;
		PBString vl_middle_name = PBString.DefaultValue;
		PBString vl_name = PBString.DefaultValue;
		vl_key_id = a_key_id;
		IPBValue[] __query3_value = new IPBValue[9];
		DBStatement sqlselect;
		__query3_value[0] = vl_surname;
		__query3_value[1] = vl_given_names;
		__query3_value[2] = vl_middle_name;
		__query3_value[3] = vl_titile;
		__query3_value[4] = vl_home_phone;
		__query3_value[5] = vl_bus_phone;
		__query3_value[6] = vl_mobile_phone;
		__query3_value[7] = vl_bus_fax;
		__query3_value[8] = vl_work_email;
		// Nine columns are selected, in the same order as the nine value slots; the key goes in as
		// the single input value.
		sqlselect = new DBStatement( new string[]{ "select surname,given_name,middle_name,title,home_1_phn,bus_phn,mobile_phn,bus_fax,email_adr     from ev_name    where name_num = ", "    " }, new IPBValue[]{ vl_key_id } );
		sqlselect = new DBStatement( sqlselect, new DBOutputVarInfo[]{ new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) } );
		IPBValue[] __query3_input = new IPBValue[1];
		__query3_input[0] = vl_key_id;
		IPBValue[] __query3_output = __query3_value;
		PBDataType[] __query3_resultsets = new PBDataType[9];
		__query3_resultsets[0] = PBDataType.String;
		__query3_resultsets[1] = PBDataType.String;
		__query3_resultsets[2] = PBDataType.String;
		__query3_resultsets[3] = PBDataType.String;
		__query3_resultsets[4] = PBDataType.String;
		__query3_resultsets[5] = PBDataType.String;
		__query3_resultsets[6] = PBDataType.String;
		__query3_resultsets[7] = PBDataType.String;
		__query3_resultsets[8] = PBDataType.String;
		// As in the first method, the fetched values land in __query3_value and are copied back to
		// the locals below.
		PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlselect, __query3_input, __query3_output, __query3_resultsets, proptransobj );
		vl_surname = ( PBString )__query3_value[0];
		vl_given_names = ( PBString )__query3_value[1];
		vl_middle_name = ( PBString )__query3_value[2];
		vl_titile = ( PBString )__query3_value[3];
		vl_home_phone = ( PBString )__query3_value[4];
		vl_bus_phone = ( PBString )__query3_value[5];
		vl_mobile_phone = ( PBString )__query3_value[6];
		vl_bus_fax = ( PBString )__query3_value[7];
		vl_work_email = ( PBString )__query3_value[8];
		vl_count = proptransobj.SQLCode;
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_surname ) )
			vl_surname = new PBString( "" );
		else
			vl_surname = PBSystemFunctions.Trim( vl_surname );
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_given_names ) )
			vl_given_names = new PBString( "" );
		else
			vl_given_names = PBSystemFunctions.Trim( vl_given_names );
		// The middle name is trimmed and, when non-empty, appended to the given names after one
		// space. For example, given "A" and middle "M" become "A M" before the full name is
		// joined.
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_middle_name ) )
			vl_middle_name = new PBString( "" );
		else
			vl_middle_name = PBSystemFunctions.Trim( vl_middle_name );
		if( ( bool )( vl_middle_name != new PBString( "" ) ) )
			vl_given_names += new PBString( " " ) + vl_middle_name;
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_home_phone ) )
			vl_home_phone = new PBString( "" );
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_bus_phone ) )
			vl_bus_phone = new PBString( "" );
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_mobile_phone ) )
			vl_mobile_phone = new PBString( "" );
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_email_address ) )
			vl_email_address = new PBString( "" );
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_bus_fax ) )
			vl_bus_fax = new PBString( "" );
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_work_email ) )
			vl_work_email = new PBString( "" );
		// The title is trimmed before the comparison below, so a padded " Company " still matches.
		if( ( bool )PBSystemFunctions.IsNull( ( PBAny )vl_titile ) )
			vl_titile = new PBString( "" );
		else
			vl_titile = PBSystemFunctions.Trim( vl_titile );
		// The titles "Company" and "Unknown" are cleared so they never prefix the name. With title
		// "Unknown", given "A" and surname "B", the result is "A B".
		if( ( bool )( ( vl_titile == new PBString( "Company" ) ) | ( vl_titile == new PBString( "Unknown" ) ) ) )
			vl_titile = new PBString( "" );
		vl_phone = new PBString( "" );
		vl_name = PBSystemFunctions.Trim( vl_titile + new PBString( " " ) + vl_given_names + new PBString( " " ) + vl_surname );
		vl_phone += vl_name;
		vl_count = PBSystemFunctions.Len( vl_phone );
		// Applies the same 100-character cap as the first method.
		if( ( bool )( vl_count > ( PBLong )new PBInt( 100 ) ) )
			vl_phone = PBSystemFunctions.Mid( vl_phone, ( PBLong )new PBInt( 1 ), ( PBLong )new PBInt( 100 ) );
		return vl_phone;
	}

}
