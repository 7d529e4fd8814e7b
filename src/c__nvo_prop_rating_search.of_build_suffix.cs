/*
 * Builds an address label from a house number, prefix and suffix by joining the parts that are
 * present with "/". The property system code can then replace that result.
 */
using System;
using Sybase.PowerBuilder;

[PBGroup("nvo_prop_rating_search", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_prop_rating_search : PBNonVisualObject {

	[PBFunction("of_build_suffix", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString of_build_suffix(PBLong house_no, PBString suffix, PBString prefix, PBString prop_sys) {
		PBLong ll_house;
		PBInt li_pos;
		PBString lc_str;
		PBString ls_suffix;
		PBString ls_prefix;
		PBString ls_housechar;
		PBString ls_addrtemp;
		PBString ls_prop_sys;
		
		ls_suffix = suffix;
		ls_prefix = prefix;
		ll_house = house_no;
		ls_prop_sys = prop_sys;
		ls_housechar = PBSystemFunctions.String(ll_house);
		
		// When there is no prefix and no suffix, the house number is not shown and an empty string
		// is returned.
		if (ls_suffix == new PBString("") & ls_prefix == new PBString("")) {
			lc_str = new PBString("");
		} 
		else {
			if (ll_house > (PBLong)new PBInt(0)) {
				if (ls_prefix != new PBString("")) {	
					ls_addrtemp = ls_prefix + new PBString("/") + ls_housechar;
					ls_housechar = ls_addrtemp;
				}
				if (ls_suffix != new PBString("")) {
					// A suffix containing "-" attaches directly: house 12 with prefix "A" and
					// suffix "-3" gives "A/12-3", while suffix "B" gives "A/12/B".
					li_pos = (PBInt)PBSystemFunctions.Pos(ls_suffix, new PBString("-"));		
		   			if (li_pos > (PBLong)new PBInt(0)) {
						ls_addrtemp = ls_housechar + ls_suffix;
		     		} 
					else {
						ls_addrtemp = ls_housechar + new PBString("/") +ls_suffix;
					}	
					ls_housechar = ls_addrtemp;
					}	//Suffix
			} 
			else {
				// A house number of zero or below is left out, leaving the prefix, the suffix or
				// both.
				ls_housechar = new PBString("");
				if (ls_prefix != new PBString("")) {
					ls_housechar = ls_prefix;
				}	//Prefix
				if (ls_suffix != new PBString("")) {
					if (ls_housechar != new PBString("")) {
						ls_addrtemp = ls_housechar + new PBString("/") + ls_suffix;
					} 
					else {
						ls_addrtemp = ls_suffix;
					}	
					ls_housechar = ls_addrtemp;
				}	//Suffix
			}
				
		// The property system checks run last, so they override the label built above.
		if (ls_prop_sys == new PBString("C") | ls_prop_sys == new PBString("G")) {
			ls_housechar = ls_prefix;
		}
		// These codes drop the house number, giving the suffix alone or prefix "/" suffix, even
		// when the suffix is empty.
		if (ls_prop_sys == new PBString("B") | ls_prop_sys == new PBString("D") | ls_prop_sys == new PBString("M") | ls_prop_sys == new PBString("L")) {
			if (ls_prefix == new PBString("")) {
				ls_housechar = ls_suffix;
		     	} 
		    	else {
				ls_housechar = ls_prefix + new PBString("/") + ls_suffix;
		     		}		
		    }
			lc_str = ls_housechar;
		}
		return lc_str;
	}
}
