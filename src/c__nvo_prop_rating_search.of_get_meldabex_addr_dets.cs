/*
 * Reads one customer's postal and street address lines from vn_view_merit_customers, keyed by the
 * instance field il_name_ctr, and tries to match them to a row of ra_view_merit through the
 * proptransobj transaction. The street address is tried first. It is split by of_split_address,
 * and the locality is cut just before a trailing ' VIC', ' NSW', ' SA', ' WA' or ' QLD'. A
 * house-number value and a LIKE pattern are then built for the property query. The postal address
 * goes through the same steps only when the street lookup left no property id. The outcome lands
 * in the locals ll_pid and ls_match_flag, and the method returns nothing.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_prop_rating_search : PBNonVisualObject {
	/// <summary>
	/// Takes no arguments. The customer key comes from il_name_ctr, and every query in the method
	/// runs on proptransobj.
	/// </summary>
	[PBFunction("of_get_meldabex_addr_dets", PBModifier.Public, PBFunctionType.Function)]
	public virtual void of_get_meldabex_addr_dets() {
		PBLong ll_pid = PBLong.DefaultValue, ll_sqlcode = PBLong.DefaultValue, ll_pos = PBLong.DefaultValue;
		PBString ls_addr_1 = PBString.DefaultValue, ls_addr_2 = PBString.DefaultValue, ls_addr_3 = PBString.DefaultValue, ls_addr_4 = PBString.DefaultValue, ls_addr_pc = PBString.DefaultValue;
		PBString ls_raddr_1 = PBString.DefaultValue, ls_raddr_2 = PBString.DefaultValue, ls_raddr_3 = PBString.DefaultValue, ls_raddr_4 = PBString.DefaultValue, ls_raddr_pc = PBString.DefaultValue;
		PBString ls_build_addr = PBString.DefaultValue;
		PBString ls_house_no = PBString.DefaultValue, ls_street_1 = PBString.DefaultValue, ls_street_2 = PBString.DefaultValue, ls_street_3 = PBString.DefaultValue;
		PBString ls_pc = PBString.DefaultValue, ls_raddrpos = PBString.DefaultValue, ls_pos_flag = PBString.DefaultValue, ls_match_flag = PBString.DefaultValue;
		PBString ls_addr = PBString.DefaultValue;
		// Select writes each fetched column into the matching slot of this array, in select-list
		// order. Slots 0 to 4 are the postal lines and postcode, and slots 5 to 9 are the street
		// lines and postcode. They are read back after the call.
		IPBValue[] lib_args = new IPBValue[10];
		lib_args[ 0] = ls_addr_1;
		lib_args[ 1] = ls_addr_2;
		lib_args[ 2] = ls_addr_3;
		lib_args[ 3] = ls_addr_4;
		lib_args[ 4] = ls_addr_pc;
		lib_args[ 5] = ls_raddr_1;
		lib_args[ 6] = ls_raddr_2;
		lib_args[ 7] = ls_raddr_3;
		lib_args[ 8] = ls_raddr_4;
		lib_args[ 9] = ls_raddr_pc;
		// The SQL text is split around its single bound parameter, il_name_ctr, which fills the
		// customer_id comparison.
		DBStatement lstmt = new DBStatement(new string[]{"select distinct postal_address_1,postal_address_2,postal_address_3,postal_address_4,postal_address_postcode,   "+
			"street_address_1,street_address_2,street_address_3,street_address_4,street_address_postcode     from vn_view_merit_customers    where customer_id = "," "}, new IPBValue[]{this.il_name_ctr});
		// There is one output descriptor per selected column, so this count must stay equal to the
		// ten columns and the ten array slots.
		lstmt = new DBStatement(lstmt, new DBOutputVarInfo[10]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)});
		// proptransobj.SQLCode is read straight after this call, before any other statement can
		// change it.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt, new IPBValue[]{this.il_name_ctr}, lib_args, new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}, proptransobj);
		ls_addr_1 = (PBString)lib_args[0];
		ls_addr_2 = (PBString)lib_args[1];
		ls_addr_3 = (PBString)lib_args[2];
		ls_addr_4 = (PBString)lib_args[3];
		ls_addr_pc = (PBString)lib_args[4];
		ls_raddr_1 = (PBString)lib_args[5];
		ls_raddr_2 = (PBString)lib_args[6];
		ls_raddr_3 = (PBString)lib_args[7];
		ls_raddr_4 = (PBString)lib_args[8];
		ls_raddr_pc = (PBString)lib_args[9];
		// Only SQLCode 0 means a row was fetched. On any other code, such as no matching customer
		// or a database error, the method ends without doing anything more.
		ll_sqlcode = proptransobj.SQLCode;
		if (ll_sqlcode == new PBInt( 0 )) {
			// A PowerBuilder null string makes comparisons and concatenations null, so every
			// column is turned into an empty string before the tests and joins below.
			if (PBSystemFunctions.IsNull( ls_addr_1 )) {
				ls_addr_1 =  new PBString("");
			}
			if (PBSystemFunctions.IsNull( ls_addr_2 )) {
				ls_addr_2 =  new PBString("");
			}
			if (PBSystemFunctions.IsNull( ls_addr_3 )) {
				ls_addr_3 =  new PBString("");
			}
			if (PBSystemFunctions.IsNull( ls_addr_4 )) {
				ls_addr_4 =  new PBString("");
			}
			if (PBSystemFunctions.IsNull( ls_addr_pc )) {
				ls_addr_pc =  new PBString("");
			}
			if (PBSystemFunctions.IsNull( ls_raddr_1 )) {
				ls_raddr_1 =  new PBString("");
			}
			if (PBSystemFunctions.IsNull( ls_raddr_2 )) {
				ls_raddr_2 =  new PBString("");
			}
			if (PBSystemFunctions.IsNull( ls_raddr_3 )) {
				ls_raddr_3 =  new PBString("");
			}
			if (PBSystemFunctions.IsNull( ls_raddr_4 )) {
				ls_raddr_4 =  new PBString("");
			}
			if (PBSystemFunctions.IsNull( ls_raddr_pc )) {
				ls_raddr_pc =  new PBString("");
			}
			// With neither a first street line nor a first postal line there is nothing to match,
			// so the method stops here.
			if (ls_raddr_1 == new PBString("") & ls_addr_1 == new PBString("")) {
				return;
			}
			if (ls_raddr_1 != new PBString("")) {
				// The first street line is split into a house number and up to three street parts.
				// The second street line is treated as the locality, and the street postcode as
				// ls_pc.
				of_split_address(ls_raddr_1,ref ls_house_no,ref ls_street_1,ref ls_street_2,ref ls_street_3);
				ls_raddrpos =  ls_raddr_2;
				ls_pc =  ls_raddr_pc;
				// Each search cuts the locality just after the space before the last match. For
				// example, 'Richmond VIC 3121' has ' VIC' at position 9, so Mid(1, 9) gives
				// 'Richmond ', and the Trim below leaves 'Richmond'. The cuts run one after
				// another, so each later suffix is searched only in the already shortened text.
				ll_pos =  PBSystemFunctions.LastPos( ls_raddrpos , new PBString(" VIC"));
				if (ll_pos > new PBInt( 0 )) {
					ls_raddrpos =  PBSystemFunctions.Mid( ls_raddrpos , new PBInt( 1 ), ll_pos ) ;
				}
				ll_pos =  PBSystemFunctions.LastPos( ls_raddrpos , new PBString(" NSW"));
				if (ll_pos > new PBInt( 0 )) {
					ls_raddrpos =  PBSystemFunctions.Mid( ls_raddrpos , new PBInt( 1 ), ll_pos ) ;
				}
				ll_pos =  PBSystemFunctions.LastPos( ls_raddrpos , new PBString(" SA"));
				if (ll_pos > new PBInt( 0 )) {
					ls_raddrpos =  PBSystemFunctions.Mid( ls_raddrpos , new PBInt( 1 ), ll_pos ) ;
				}
				ll_pos =  PBSystemFunctions.LastPos( ls_raddrpos , new PBString(" WA"));
				if (ll_pos > new PBInt( 0 )) {
					ls_raddrpos =  PBSystemFunctions.Mid( ls_raddrpos , new PBInt( 1 ), ll_pos ) ;
				}
				ll_pos =  PBSystemFunctions.LastPos( ls_raddrpos , new PBString(" QLD"));
				if (ll_pos > new PBInt( 0 )) {
					ls_raddrpos =  PBSystemFunctions.Mid( ls_raddrpos , new PBInt( 1 ), ll_pos ) ;
				}
				// A missing or non-numeric house number is replaced by whatever of_strip_house_no
				// returns for the first street part.
				if (PBSystemFunctions.IsNull(  ls_house_no  ) | ls_house_no == new PBString("") | !PBSystemFunctions.IsNumber( ls_house_no) ) {
					ls_house_no =  of_strip_house_no(ls_street_1);
				}
				// ls_street_1 becomes the value compared with the house_no column. It is the first
				// street part capped at 25 characters, or the house number when that part is
				// empty.
				if (PBSystemFunctions.IsNull(  ls_street_1  ) | ls_street_1 == new PBString("")) {
					ls_street_1 =  ls_house_no;
				} else {
					ls_street_1 =  PBSystemFunctions.Mid( ls_street_1 , new PBInt( 1 ), new PBInt( 25 ) ) ;
				}
				if (PBSystemFunctions.IsNull(  ls_street_2  ) | ls_street_2 == new PBString("") ) {
					ls_street_2 =  new PBString("");
				}
				if (PBSystemFunctions.IsNull(  ls_street_3  ) | ls_street_3 == new PBString("")) {
					ls_street_3 =  new PBString("");
				}
				if (PBSystemFunctions.IsNull(  ls_raddrpos  ) | ls_raddrpos == new PBString("")) {
					ls_raddrpos =  new PBString("");
				}
				if (PBSystemFunctions.IsNull(  ls_pc  ) | ls_pc == new PBString("")) {
					ls_pc =  new PBString("");
				}
				// Trim removes the space left by the suffix cut. WordCap then gives each word a
				// capital first letter and a lower-case rest before the values are used in the
				// queries.
				ls_street_2 =  PBSystemFunctions.Trim( ls_street_2 );
				ls_street_3 =  PBSystemFunctions.Trim( ls_street_3 );
				ls_raddrpos =  PBSystemFunctions.Trim( ls_raddrpos );
				ls_pc =  PBSystemFunctions.Trim( ls_pc );
				ls_street_2 =  PBSystemFunctions.WordCap( ls_street_2 );
				ls_street_3 =  PBSystemFunctions.WordCap( ls_street_3 );
				ls_raddrpos =  PBSystemFunctions.WordCap( ls_raddrpos );
				// Both outputs start from 0 and empty, so the test after the query reflects this
				// lookup alone.
				ll_pid =  new PBInt( 0 );
				ls_pos_flag =  new PBString("");
				// The LIKE pattern is the second street part, a space, the first letter of the
				// third part and a wildcard. 'Smith' and 'Street' give 'Smith S%', and an empty
				// third part gives 'Smith %'.
				ls_build_addr =  ls_street_2 + new PBString(" ") + PBSystemFunctions.Mid( ls_street_3 , new PBInt( 1 ), new PBInt( 1 ) ) + new PBString("%");
				// With no house-number value, the query asks for rows whose house_no is null;
				// otherwise it needs an exact house_no match. Both forms also match
				// street_address_1 against the pattern and street_address_2 against the locality.
				if (ls_street_1 == new PBString("")) {
					IPBValue[] lib_args1 = new IPBValue[2];
					lib_args1[ 0] = ll_pid;
					lib_args1[ 1] = ls_pos_flag;
					DBStatement lstmt1 = new DBStatement(new string[]{"select property_id,assessment_id     from ra_view_merit    where house_no is null and street_address_1 like "," and street_address_2 = ","    "}, new IPBValue[]{ls_build_addr,ls_raddrpos});
					lstmt1 = new DBStatement(lstmt1, new DBOutputVarInfo[2]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)});
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt1, new IPBValue[]{ls_build_addr,ls_raddrpos}, lib_args1, new PBDataType[]{PBDataType.Long,PBDataType.String}, proptransobj);
					ll_pid = (PBLong)lib_args1[0];
					ls_pos_flag = (PBString)lib_args1[1];
				} else {
					IPBValue[] lib_args2 = new IPBValue[2];
					lib_args2[ 0] = ll_pid;
					lib_args2[ 1] = ls_pos_flag;
					DBStatement lstmt2 = new DBStatement(new string[]{"select property_id,assessment_id     from ra_view_merit    where house_no = "," and street_address_1 like "," and street_address_2 = ","    "}, new IPBValue[]{ls_street_1,ls_build_addr,ls_raddrpos});
					lstmt2 = new DBStatement(lstmt2, new DBOutputVarInfo[2]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)});
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt2, new IPBValue[]{ls_street_1,ls_build_addr,ls_raddrpos}, lib_args2, new PBDataType[]{PBDataType.Long,PBDataType.String}, proptransobj);
					ll_pid = (PBLong)lib_args2[0];
					ls_pos_flag = (PBString)lib_args2[1];
				}
				// A nonzero property id counts as a match, and the assessment id read with it
				// becomes the match flag. Zero leaves the flag empty.
				if (ll_pid != new PBInt( 0 )) {
					ls_match_flag =  ls_pos_flag;
				} else {
					ls_match_flag =  new PBString("");
				}
			}
			// The postal address lookup runs after the street address lookup and reuses the same
			// working variables. It runs only when the street address found no property, so a
			// street match is kept.
			if (ls_addr_1 != new PBString("") & ll_pid == new PBInt( 0 )) {
				if (ls_addr_4 != new PBString("")) {
					ls_addr =  ls_addr_1 + new PBString(" ") + ls_addr_2 + new PBString(" ") + ls_addr_3 ;
					ls_raddrpos =  ls_addr_4 ;
				} else {
					if (ls_addr_3 != new PBString("")) {
						ls_addr =  ls_addr_1 + new PBString(" ") + ls_addr_2 ;
						ls_raddrpos =  ls_addr_3 ;
					} else {
						if (ls_addr_2 != new PBString("")) {
							ls_addr =  ls_addr_1 ;
							ls_raddrpos =  ls_addr_2 ;
						}
					}
				}
				// From here the street-branch steps repeat on the postal values, with the postal
				// postcode in place of the street one.
				of_split_address(ls_addr,ref ls_house_no,ref ls_street_1,ref ls_street_2,ref ls_street_3);
				ls_pc =  ls_addr_pc;
				// These are the same suffix cuts as for the street locality, in the same order.
				ll_pos =  PBSystemFunctions.LastPos( ls_raddrpos , new PBString(" VIC"));
				if (ll_pos > new PBInt( 0 )) {
					ls_raddrpos =  PBSystemFunctions.Mid( ls_raddrpos , new PBInt( 1 ), ll_pos ) ;
				}
				ll_pos =  PBSystemFunctions.LastPos( ls_raddrpos , new PBString(" NSW"));
				if (ll_pos > new PBInt( 0 )) {
					ls_raddrpos =  PBSystemFunctions.Mid( ls_raddrpos , new PBInt( 1 ), ll_pos ) ;
				}
				ll_pos =  PBSystemFunctions.LastPos( ls_raddrpos , new PBString(" SA"));
				if (ll_pos > new PBInt( 0 )) {
					ls_raddrpos =  PBSystemFunctions.Mid( ls_raddrpos , new PBInt( 1 ), ll_pos ) ;
				}
				ll_pos =  PBSystemFunctions.LastPos( ls_raddrpos , new PBString(" WA"));
				if (ll_pos > new PBInt( 0 )) {
					ls_raddrpos =  PBSystemFunctions.Mid( ls_raddrpos , new PBInt( 1 ), ll_pos ) ;
				}
				ll_pos =  PBSystemFunctions.LastPos( ls_raddrpos , new PBString(" QLD"));
				if (ll_pos > new PBInt( 0 )) {
					ls_raddrpos =  PBSystemFunctions.Mid( ls_raddrpos , new PBInt( 1 ), ll_pos ) ;
				}
				if (PBSystemFunctions.IsNull(  ls_house_no  ) | ls_house_no == new PBString("") | !PBSystemFunctions.IsNumber( ls_house_no) ) {
					ls_house_no =  of_strip_house_no(ls_street_1);
				}
				// The same 25-character cap and house-number fallback apply, since this value is
				// again compared with house_no.
				if (PBSystemFunctions.IsNull(  ls_street_1 ) | ls_street_1 == new PBString("")) {
					ls_street_1 =  ls_house_no;
				} else {
					ls_street_1 =  PBSystemFunctions.Mid( ls_street_1 , new PBInt( 1 ), new PBInt( 25 ) ) ;
				}
				if (PBSystemFunctions.IsNull(  ls_street_2 ) | ls_street_2  == new PBString("")) {
					ls_street_2 =  new PBString("");
				}
				if (PBSystemFunctions.IsNull(  ls_street_3 ) | ls_street_3 == new PBString("")  ) {
					ls_street_3 =  new PBString("");
				}
				if (PBSystemFunctions.IsNull(  ls_raddrpos ) | ls_raddrpos == new PBString("") ) {
					ls_raddrpos =  new PBString("");
				}
				if (PBSystemFunctions.IsNull(  ls_pc ) | ls_pc == new PBString("")) {
					ls_pc =  new PBString("");
				}
				ls_street_2 =  PBSystemFunctions.Trim( ls_street_2 );
				ls_street_3 =  PBSystemFunctions.Trim( ls_street_3 );
				ls_raddrpos =  PBSystemFunctions.Trim( ls_raddrpos );
				ls_pc =  PBSystemFunctions.Trim( ls_pc );
				ls_street_2 =  PBSystemFunctions.WordCap( ls_street_2 );
				ls_street_3 =  PBSystemFunctions.WordCap( ls_street_3 );
				ls_raddrpos =  PBSystemFunctions.WordCap( ls_raddrpos );
				// The outputs are reset so the result reflects the postal lookup only.
				ll_pid =  new PBInt( 0 );
				ls_pos_flag =  new PBString("");
				ls_build_addr =  ls_street_2 + new PBString(" ") + PBSystemFunctions.Mid( ls_street_3 , new PBInt( 1 ), new PBInt( 1 ) ) + new PBString("%");
				// As in the street branch, an empty house-number value switches to the house_no is
				// null query.
				if (ls_street_1 == new PBString("")) {
					IPBValue[] lib_args3 = new IPBValue[2];
					lib_args3[ 0] = ll_pid;
					lib_args3[ 1] = ls_pos_flag;
					DBStatement lstmt3 = new DBStatement(new string[]{"select property_id,assessment_id     from ra_view_merit    where house_no is null and street_address_1 like "," and street_address_2 = ","    "}, new IPBValue[]{ls_build_addr,ls_raddrpos});
					lstmt3 = new DBStatement(lstmt3, new DBOutputVarInfo[2]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)});
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt3, new IPBValue[]{ls_build_addr,ls_raddrpos}, lib_args3, new PBDataType[]{PBDataType.Long,PBDataType.String}, proptransobj);
					ll_pid = (PBLong)lib_args3[0];
					ls_pos_flag = (PBString)lib_args3[1];
				} else {
					IPBValue[] lib_args4 = new IPBValue[2];
					lib_args4[ 0] = ll_pid;
					lib_args4[ 1] = ls_pos_flag;
					DBStatement lstmt4 = new DBStatement(new string[]{"select property_id,assessment_id     from ra_view_merit    where house_no = "," and street_address_1 like "," and street_address_2 = ","    "}, new IPBValue[]{ls_street_1,ls_build_addr,ls_raddrpos});
					lstmt4 = new DBStatement(lstmt4, new DBOutputVarInfo[2]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)});
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt4, new IPBValue[]{ls_street_1,ls_build_addr,ls_raddrpos}, lib_args4, new PBDataType[]{PBDataType.Long,PBDataType.String}, proptransobj);
					ll_pid = (PBLong)lib_args4[0];
					ls_pos_flag = (PBString)lib_args4[1];
				}
				// When the postal lookup finds a property, its assessment id becomes the match
				// flag; otherwise the flag is set empty.
				if (ll_pid != new PBInt( 0 )) {
					ls_match_flag =  ls_pos_flag;
				} else {
					ls_match_flag =  new PBString("");
				}
			}
		}
	}
}
