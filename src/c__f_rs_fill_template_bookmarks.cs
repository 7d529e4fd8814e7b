using System;
using System.ComponentModel;
using System.Diagnostics;
using Sybase.PowerBuilder;

[PBGroupAttribute("f_rs_fill_template_bookmarks", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_fill_template_bookmarks : PBFunction_Object
{
    /// <summary>
    /// Works on a clone of the parameters and returns it, so the caller's structure is untouched.
    /// Mode "G" reads the next bookmark name, mode "F" fills the next bookmark; any other mode
    /// returns the clone unchanged.
    /// </summary>
    [PBFunctionAttribute("f_rs_fill_template_bookmarks", PBModifier.Public, PBFunctionType.Function)]
    public static c__st_bm_gf_bms f_rs_fill_template_bookmarks(c__st_bm_gf_bms a_params)
    {
        //********************************************************************
        //  Object     :  f_rs_fill_template_bookmarks
        //********************************************************************

        //  Variables

        PBLong		ll_pos = PBLong.DefaultValue;
        PBLong		ll_posA = PBLong.DefaultValue;
        PBLong		ll_posB = PBLong.DefaultValue;
        PBLong		ll_posa = PBLong.DefaultValue;
        PBLong		ll_posC = PBLong.DefaultValue;
        PBLong		ll_posc = PBLong.DefaultValue;
        PBLong		ll_posd = PBLong.DefaultValue;
        PBLong		ll_pose = PBLong.DefaultValue;
        PBLong		ll_posf = PBLong.DefaultValue;

        PBString		ls_name = PBString.DefaultValue;
        PBString		ls_mode = PBString.DefaultValue;
        PBString		ls_html = PBString.DefaultValue;
        PBString		ls_htmlA = PBString.DefaultValue;
        PBString		ls_htmlB = PBString.DefaultValue;
        PBString		ls_htmlC = PBString.DefaultValue;
        PBString		ls_htmlD = PBString.DefaultValue;
        PBString		ls_data = PBString.DefaultValue;
        PBString		ls_aname = PBString.DefaultValue;
        PBString		ls_bname = PBString.DefaultValue;
        PBString		ls_cname = PBString.DefaultValue;
        PBString		ls_field = PBString.DefaultValue;


        c__st_bm_gf_bms lst_bms = (c__st_bm_gf_bms)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_bm_gf_bms));


        lst_bms = PBSystemFunctions.PBClone(a_params) ;

        ls_aname = new PBString("<a name=\"");
        ls_bname = new PBString("/>");
        ls_cname = new PBString("/>");

        ls_mode = lst_bms.s_mode ;

        ls_data = lst_bms.s_data ;

        ls_html = lst_bms.s_html ;

        ls_field = lst_bms.s_field ;

        // Switch to proper function
        //  G - Start of a Bookmark
        //    return value of Bookmark name, set start position of where to continue looking
        // *F - Fill in  Bookmark - Fills in the existing string w/ the new bookmark data
        //    return HTML text containing bookmark

        if ((bool)(ls_mode == new PBString("G"))) // get bookmark *start
        {
            //if no start position, set to 1
            ll_pos = lst_bms.s_position ;

            // A null or zero position means a fresh scan; Pos positions are 1-based, so 1 is the
            // first character.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)ll_pos) | ll_pos == (PBLong)new PBInt(0)))
            {
                ll_pos = (PBLong)new PBInt(1) ;
            } //endif


            // find next instance of the start
            ll_posA = PBSystemFunctions.Pos( ls_html, ls_aname, ll_pos) ;

            // there is no start in this HTML - exit
            if ((bool)(ll_posA == (PBLong)new PBInt(0)))
            {
                // "END" tells the caller no further bookmark exists from this position on, so a
                // scanning loop can stop.
                lst_bms.s_return = new PBString("END") ;
            } else
            {
                // look for the closing
                ll_posB = PBSystemFunctions.Pos( ls_html, new PBString("</a>"), ll_posA)  ;

                // When a closing anchor tag exists anywhere after the start, the name ends at the
                // first ">"; otherwise the tag is treated as self-closing and ends at "/>".
                if ((bool)(ll_posB > (PBLong)new PBInt(0)))
                {
                    // look for the closing of the a tag
                    ll_posC = PBSystemFunctions.Pos( ls_html, new PBString(">"), ll_posA) ;
                } else
                {
                    ll_posC = PBSystemFunctions.Pos( ls_html, ls_cname, ll_posA) ;
                }//endif

                // there is no closing to this tag OR a
                if ((bool)(ll_posC == (PBLong)new PBInt(0)))
                {
                    // This "END" is also returned when a start tag has no terminator, so a
                    // malformed tag ends the scan rather than being skipped.
                    lst_bms.s_return = new PBString("END") ;
                } else
                {
                    // remember this position
                    lst_bms.s_position = ll_posA ;

                    // get the name (move 9 spaces forward, (name = ) length) and
                    // find closing tag
                    ll_posd = ll_posC - ll_posA - (PBLong)new PBInt(10) ;

                    // name is between the <a> and </a> tags
                    ls_name = PBSystemFunctions.Mid( ls_html, ll_posA + (PBLong)new PBInt(9), ll_posd)  ;

                    // assign to return object
                    lst_bms.s_name = ls_name ;
                }//endif
            }//endif
        }

        // Not an else of the "G" branch; the modes are exclusive only because one string cannot
        // equal both.
        if ((bool)(ls_mode == new PBString("F"))) // fill in bookmark *fill
        {
            //if no start position, set to 1
            ll_pos = lst_bms.s_position ;

            if ((bool)(PBSystemFunctions.IsNull((PBAny)ll_pos) | ll_pos == (PBLong)new PBInt(0)))
            {
                ll_pos = (PBLong)new PBInt(1) ;
            } //endif

            // find next instance of the start
            ll_posA = PBSystemFunctions.Pos( ls_html, ls_aname, ll_pos) ;

            // there is no start in this HTML - exit
            if ((bool)(ll_posA == (PBLong)new PBInt(0)))
            {
                lst_bms.s_return = new PBString("END") ;
            } else
            {
                // look for the closing of the a tag
                ll_posB = PBSystemFunctions.Pos( ls_html, new PBString("</a>"), ll_posA)  ;

                if ((bool)(ll_posB > (PBLong)new PBInt(0)))
                {
                    // look for the closing of the a tag
                    ll_posC = PBSystemFunctions.Pos( ls_html, new PBString(">"), ll_posA) ;
                } else
                {
                    ll_posC = PBSystemFunctions.Pos( ls_html, ls_cname, ll_posA) ;
                }//endif

                // there is no closing to this tag
                if ((bool)(ll_posC == (PBLong)new PBInt(0)))
                {
                    lst_bms.s_return = new PBString("END") ;
                } else
                {
                    // remember this position
                    lst_bms.s_position = ll_posA ;

                    // Paired anchor: text between the start tag's ">" and the next "</a>" is kept,
                    // and only occurrences of s_field inside it are replaced with s_data.
                    if ((bool)(ll_posB > (PBLong)new PBInt(0)))
                    {
                        //is there another close of tag
                        ll_posc = PBSystemFunctions.Pos( ls_html, new PBString(">"), ll_posA) ;

                        if ((bool)(ll_posc > (PBLong)new PBInt(0)))
                        {
                            // get before tag
                            ls_htmlA = PBSystemFunctions.Mid( ls_html, (PBLong)new PBInt(1), ll_posc) ;

                            // get the middle section - current value
                            ls_htmlB = PBSystemFunctions.Mid( ls_html, ll_posc + (PBLong)new PBInt(1)) ;

                            // find the end
                            ll_posc = PBSystemFunctions.Pos( ls_htmlB, new PBString("</a>")) ;

                            if ((bool)(ll_posc > (PBLong)new PBInt(0)))
                            {
                                //get the middle portion
                                ls_htmlC = PBSystemFunctions.Mid( ls_htmlB, (PBLong)new PBInt(1), ll_posc + (PBLong)new PBInt(3))  ;

                                // get the rest
                                ls_htmlB = PBSystemFunctions.Mid( ls_htmlB, ll_posc + (PBLong)new PBInt(4)) ;

                                ls_htmlC = c__f_global_replace.f_global_replace( ls_htmlC, ls_field, ls_data) ;

                                // put it together
                                ls_html = ls_htmlA + ls_htmlC + ls_htmlB ;

                                // The filled HTML is returned in s_name, not s_html; the caller
                                // must copy it back before the next call.
                                lst_bms.s_name = ls_html ;

                                // remember this position
                                lst_bms.s_position = PBSystemFunctions.Len( ls_htmlA) + PBSystemFunctions.Len( ls_htmlC) ;
                            }//endif
                        }//endif
                    } else
                    {
                        // there is an inline insert - just find the closing tag
                        ll_posc = PBSystemFunctions.Pos( ls_html, ls_bname, ll_posA) ;

                        // Self-closing anchor: the left part drops the "/>" and the character
                        // before it, and the result is rebuilt as a paired anchor holding s_data.
                        ls_htmlA = PBSystemFunctions.Mid( ls_html, (PBLong)new PBInt(1), ll_posc - (PBLong)new PBInt(2)) ;

                        ls_htmlB = PBSystemFunctions.Mid( ls_html, ll_posc + (PBLong)new PBInt(2))  ;

                        // A "<span" anywhere after the tag makes the data go inside the first
                        // quoted tag ending in "\">", keeping any span content that follows it.
                        ll_posd = PBSystemFunctions.Pos(ls_htmlB , new PBString("<span")) ;

                        // there are more close tags before the value start
                        if ((bool)(ll_posd > (PBLong)new PBInt(0)))
                        {
                            // locate it

                            ll_pose = PBSystemFunctions.Pos( ls_htmlB, new PBString("\">")) ;

                            if ((bool)(ll_pose > (PBLong)new PBInt(0)))
                            {
                                ls_htmlC = PBSystemFunctions.Mid( ls_htmlB, (PBLong)new PBInt(1), ll_pose + (PBLong)new PBInt(1)) ;

                                ls_htmlB = PBSystemFunctions.Mid( ls_htmlB, ll_pose + (PBLong)new PBInt(2)) ;

                                ll_posf = PBSystemFunctions.Pos( ls_htmlB, new PBString("</span>")) ;

                                if ((bool)(ll_posf > (PBLong)new PBInt(0)))
                                {
                                    // Adding the length of "</span" (6) keeps the closing span
                                    // through its last letter; the following cut starts at its
                                    // ">".
                                    ls_htmlD = PBSystemFunctions.Mid( ls_htmlB, (PBLong)new PBInt(1), ll_posf + PBSystemFunctions.Len( new PBString("</span"))) ;

                                    ls_htmlB = PBSystemFunctions.Mid( ls_htmlB, ll_posf + PBSystemFunctions.Len( new PBString("</span"))) ;
                                }//endif

                                ll_posa = PBSystemFunctions.Pos( ls_htmlB, new PBString(">")) ;

                                if ((bool)(ll_posa > (PBLong)new PBInt(0)))
                                {
                                    // Drops one leading character, intended to be the ">" left
                                    // over from the closing span.
                                    ls_htmlB = PBSystemFunctions.Mid( ls_htmlB, (PBLong)new PBInt(2))  ;
                                }//endif

                                // assemble the string
                                ls_html = ls_htmlA + new PBString(">") + ls_htmlC + ls_data + ls_htmlD + new PBString("</a>") + ls_htmlB ;
                            }//endif
                        } else
                        {
                            // No span follows: the data becomes the whole anchor body.
                            ls_html = ls_htmlA + new PBString(">") + ls_data + new PBString("</a>") + ls_htmlB ;
                        }//endif

                        lst_bms.s_name = ls_html ;

                        // The position saved here is a plain offset into the
                        // original text, not into the rebuilt string.
                        lst_bms.s_position =  ll_posc ;
                    }//endif
                }//endif
            }//endif
        }

        return lst_bms ;

    }


    public c__f_rs_fill_template_bookmarks() {}
}
