/*
 * Looks up one property's address in an external property system and returns it as a one-address
 * lookup result. of_property_lookup reads which system is in use from sr_parameters through the
 * application's default transaction. If that value is P or L, it connects through
 * of_connect_prop_sys and caches the status in il_prop_connect. When that status is zero, it hands
 * the property number to the matching system-specific lookup. The Lynx lookup queries proptransobj
 * for the address row, then maps the locality name to a code through the default transaction. Its
 * st_rs_assno_addr structure is copied field by field into the caller's address_lookup_result.
 */
using System;
using System.Linq;
namespace solvinex
{
    using pb = Sybase.PowerBuilder;

    public partial class nvo_prop_rating_search : pb.PBNonVisualObject
    {
        /// <summary>
        /// The result is built from three steps: read the ownership flag, optionally connect, then
        /// dispatch to the Proclaim or Lynx lookup. If il_prop_connect is non-zero when checked, no
        /// lookup runs and the freshly created address_list is returned as created.
        /// </summary>
        [pb.PBFunction("of_property_lookup", pb.PBModifier.Public, pb.PBFunctionType.Function)]
        virtual public address_lookup_result of_property_lookup(pb.PBString property_no, pb.PBLong request_id)
        {
            // Starts at the PowerBuilder default and is replaced by the sr_parameters select
            // below.
            pb.PBString system_ownership  = pb.PBString.DefaultValue;

            #region Local Variables
            
            // All three structures are created through the current session so they are
            // PowerBuilder instances. address_list is returned on every path, even when no lookup
            // runs.
            address_lookup_result address_list  = (address_lookup_result)((pb.IPBSession)pb.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(address_lookup_result));
            st_rs_assno_addr address  = (st_rs_assno_addr)((pb.IPBSession)pb.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(st_rs_assno_addr));
            db_connection_result db_connect  = (db_connection_result)((pb.IPBSession)pb.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(db_connection_result));
            #endregion
            
            #region Function Body
            
            // The ownership is the property system chosen in sr_parameters.
            pb.IPBValue[] __outvals__ = new pb.IPBValue[] { system_ownership };
            // Single-column select with no bound inputs, run on the application's sqlca rather
            // than proptransobj. The fetched value is written into the __outvals__ slot and only
            // reaches system_ownership through the copy-back that follows.
            pb.DB.PBSQL.Select(((pb.PBSessionBase)pb.Web.PBSession.CurrentSession).rtthis, new pb.DB.DBStatement(new pb.DB.DBStatement(new string[] {"select sys_property     from sr_parameters "}, null), new pb.DB.DBOutputVarInfo[] {
                    new pb.DB.DBOutputVarInfo(false)}), null, __outvals__, new pb.PBDataType[] { pb.PBDataType.String }, traveller.GetCurrentApplication().sqlca);
            system_ownership = (pb.PBString)__outvals__[0];
            
            // The non-short-circuit | evaluates both comparisons. For any other ownership value
            // the connect step is skipped, and il_prop_connect keeps whatever value it already
            // holds.
            if ( (bool)(system_ownership == new pb.PBString("P") | system_ownership == new pb.PBString("L")) )
            {
            	// PBClone copies the returned structure so db_connect holds its own value,
            	// matching PowerBuilder's by-value structure assignment.
            	db_connect = (db_connection_result)pb.PBSystemFunctions.PBClone(of_connect_prop_sys());
            	// Stored on the instance rather than locally so the status check below reads it
            	// whether or not the connect ran in this call.
            	il_prop_connect = db_connect.ws_status;
            }
            
            // Zero status is treated as a usable connection. For example, ownership "L" with
            // ws_status 0 runs the Lynx lookup, while ws_status -1 returns address_list without
            // adding any address.
            if ( (bool)(il_prop_connect == (pb.PBLong)new pb.PBInt(0)) )
            {
            	// If ownership is neither P nor L but il_prop_connect is still zero, neither
            	// branch runs. The blank address created above is then what gets copied.
            	if ( (bool)(system_ownership == new pb.PBString("P")) )
            	{
            		address = (st_rs_assno_addr)pb.PBSystemFunctions.PBClone(of_get_proclaim_address_lookup(property_no,request_id));
            	}
            	else if ( (bool)(system_ownership == new pb.PBString("L")) )
            	{
            		address = (st_rs_assno_addr)pb.PBSystemFunctions.PBClone(of_get_lynx_address_lookup(property_no,request_id));
            	}
            	((address_lookup_det)address_list.address_list[address_list.address_list.Extend(1)]).house_number = address.s_house_no;
            	((address_lookup_det)address_list.address_list[address_list.address_list.Extend(1)]).house_suffix = address.s_house_full;
            	((address_lookup_det)address_list.address_list[address_list.address_list.Extend(1)]).street_name = address.s_street_name;
            	((address_lookup_det)address_list.address_list[address_list.address_list.Extend(1)]).street_type = address.s_street_type;
            	((address_lookup_det)address_list.address_list[address_list.address_list.Extend(1)]).locality = address.s_locality_name;
            	((address_lookup_det)address_list.address_list[address_list.address_list.Extend(1)]).postcode = address.s_pcode;
            	((address_lookup_det)address_list.address_list[address_list.address_list.Extend(1)]).property_no = address.s_property_no;
            	((address_lookup_det)address_list.address_list[address_list.address_list.Extend(1)]).address_ctr = address.s_address_ctr;
            	((address_lookup_det)address_list.address_list[address_list.address_list.Extend(1)]).address_id = address.s_address_id;
            	((address_lookup_det)address_list.address_list[address_list.address_list.Extend(1)]).unit_no = address.s_unit_no;
            	((address_lookup_det)address_list.address_list[address_list.address_list.Extend(1)]).street_suffix = address.s_street_suffix;
            }
            
            return address_list;
            #endregion
        }

        /// <summary>
        /// Parses the property number, selects the matching address row from the property database,
        /// blanks null columns, and translates the locality name into an sr_locality code. It fills
        /// and returns one st_rs_assno_addr. When no address row matches, it shows a message and
        /// returns the structure unfilled.
        /// </summary>
        [pb.PBFunction("of_get_lynx_address_lookup", pb.PBModifier.Public, pb.PBFunctionType.Function)]
        virtual public st_rs_assno_addr of_get_lynx_address_lookup(pb.PBString a_input, pb.PBLong a_req_id)
        {
            // Each local starts at its type's PowerBuilder default, and that default is what lands
            // in the result unless a later step assigns the variable.
            pb.PBString l_street_type  = pb.PBString.DefaultValue;
            pb.PBString l_property_no  = pb.PBString.DefaultValue;
            pb.PBString l_input_string  = pb.PBString.DefaultValue;
            pb.PBString l_assess_no  = pb.PBString.DefaultValue;
            pb.PBString l_street_no  = pb.PBString.DefaultValue;
            pb.PBString l_house_suffix  = pb.PBString.DefaultValue;
            pb.PBString l_street_name  = pb.PBString.DefaultValue;
            pb.PBString l_locality  = pb.PBString.DefaultValue;
            pb.PBString l_post_code  = pb.PBString.DefaultValue;
            pb.PBString l_street  = pb.PBString.DefaultValue;
            pb.PBString l_type  = pb.PBString.DefaultValue;
            pb.PBString l_sar_locality  = pb.PBString.DefaultValue;
            pb.PBString l_street_no_to  = pb.PBString.DefaultValue;
            pb.PBString l_unit_no  = pb.PBString.DefaultValue;
            pb.PBString l_address_desc  = pb.PBString.DefaultValue;
            pb.PBString l_legal_description  = pb.PBString.DefaultValue;
            pb.PBLong l_street_segment  = pb.PBLong.DefaultValue;
            pb.PBLong a_lot  = pb.PBLong.DefaultValue;
            pb.PBLong a_id  = pb.PBLong.DefaultValue;
            pb.PBBoolean found  = pb.PBBoolean.DefaultValue;

            #region Local Variables
            
            // These scratch arrays are reused by both selects below, so each select rebuilds them
            // before running.
            pb.PBDataType[] __dtarr__;
            pb.IPBValue[] __outvals__;
            pb.DB.DBStatement __dbtype__;
            // Created up front so the early return on a failed lookup still hands back a valid,
            // empty structure.
            st_rs_assno_addr l_internal_address  = (st_rs_assno_addr)((pb.IPBSession)pb.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(st_rs_assno_addr));
            #endregion
            
            #region Statement Block
            
            #region Statement
            
            // Shows the busy cursor while the two database round trips run.
            pb.Web.PBSystemFunctions.SetPointer(new pb.PBPointerValue(pb.PBPointer.HourGlass));
            
            #endregion
            
            #region Statement
            
            l_input_string = a_input;
            
            #endregion
            
            #region Statement
            
            // Numeric form of the input, for example "1234" becomes 1234. The select below
            // overwrites it with the fetched property column.
            a_id = pb.PBSystemFunctions.Long((pb.PBAny)l_input_string);
            
            #endregion
            
            #region Into
            
            // One type per selected column, in select order: the leading Long is a.property, and
            // the remaining eight are strings.
            __dtarr__ = new pb.PBDataType[9];
            __dtarr__[0] = pb.PBDataType.Long;
            __dtarr__[1] = pb.PBDataType.String;
            __dtarr__[2] = pb.PBDataType.String;
            __dtarr__[3] = pb.PBDataType.String;
            __dtarr__[4] = pb.PBDataType.String;
            __dtarr__[5] = pb.PBDataType.String;
            __dtarr__[6] = pb.PBDataType.String;
            __dtarr__[7] = pb.PBDataType.String;
            __dtarr__[8] = pb.PBDataType.String;
            // The SQL text is split around the bind point, so l_input_string is placed right after
            // "a.property =". Column order here must line up with __dtarr__ and __outvals__.
            __dbtype__ = new pb.DB.DBStatement(new pb.DB.DBStatement(new string[] {"select a.property,a.unitno,a.streetnofrom,a.streetnoto,s.Name,t.Type,l.locality,l.postcode,a.lot     from propertys a,streets s,localities l,streettype t    where a.streetid = s.id and    s.type = t.id and    s.locality = l.id and    a.property = ", " "}, new pb.IPBValue[] {
                        l_input_string}), new pb.DB.DBOutputVarInfo[] {
                    new pb.DB.DBOutputVarInfo(false),
                    new pb.DB.DBOutputVarInfo(false),
                    new pb.DB.DBOutputVarInfo(false),
                    new pb.DB.DBOutputVarInfo(false),
                    new pb.DB.DBOutputVarInfo(false),
                    new pb.DB.DBOutputVarInfo(false),
                    new pb.DB.DBOutputVarInfo(false),
                    new pb.DB.DBOutputVarInfo(false),
                    new pb.DB.DBOutputVarInfo(false)});
            // Output slots in the same order as the select list. Reordering either list would put
            // values into the wrong variables.
            __outvals__ = new pb.IPBValue[] {
                        a_id,
                        l_unit_no,
                        l_street_no,
                        l_street_no_to,
                        l_street_name,
                        l_street_type,
                        l_locality,
                        l_post_code,
                        l_legal_description};
            // Runs on proptransobj, the property-system transaction, rather than the application's
            // sqlca.
            pb.DB.PBSQL.Select(((pb.PBSessionBase)pb.Web.PBSession.CurrentSession).rtthis, __dbtype__, new pb.IPBValue[] {
                        l_input_string}, __outvals__, __dtarr__, proptransobj);
            // Each fetched value is copied back from the array, because the select fills the array
            // slots and not the local variables.
            a_id = (pb.PBLong)__outvals__[0];
            l_unit_no = (pb.PBString)__outvals__[1];
            l_street_no = (pb.PBString)__outvals__[2];
            l_street_no_to = (pb.PBString)__outvals__[3];
            l_street_name = (pb.PBString)__outvals__[4];
            l_street_type = (pb.PBString)__outvals__[5];
            l_locality = (pb.PBString)__outvals__[6];
            l_post_code = (pb.PBString)__outvals__[7];
            // The ninth column, a.lot, is read into l_legal_description.
            l_legal_description = (pb.PBString)__outvals__[8];
            
            #endregion
            
            #region If
            
            // Only SQLCode 0 counts as a match. Both "no row" and database errors take the else
            // branch.
            if ( (bool)(proptransobj.SQLCode == (pb.PBLong)new pb.PBInt(0)) )
            {
            	#region Statement
            	
            	// The property number is the raw input text, and no assessment number is supplied
            	// by this system.
            	l_property_no = l_input_string;
            	
            	#endregion
            	
            	#region Statement
            	
            	l_assess_no = new pb.PBString("");
            	
            	#endregion
            }
            else
            {
            	#region Statement
            	
            	// Tells the user the lookup failed, then returns the empty structure created at
            	// the start.
            	pb.Web.PBSystemFunctions.MessageBox(new pb.PBString("Lynx Address Input"), new pb.PBString("No matching address found for ") + l_input_string, new pb.PBIconValue(pb.PBIcon.Information));
            	
            	#endregion
            	
            	#region Return
            	
            	return l_internal_address;
            	
            	#endregion
            }
            #endregion
            
            #region Statement
            
            // Each nullable text column is replaced with an empty string, so later assignments and
            // the locality lookup work with "" instead of null.
            if ( (bool)pb.PBSystemFunctions.IsNull((pb.PBAny)l_unit_no) )
            {
            	l_unit_no = new pb.PBString("");
            }
            
            #endregion
            
            #region Statement
            
            if ( (bool)pb.PBSystemFunctions.IsNull((pb.PBAny)l_street_no) )
            {
            	l_street_no = new pb.PBString("");
            }
            
            #endregion
            
            #region Statement
            
            if ( (bool)pb.PBSystemFunctions.IsNull((pb.PBAny)l_street_no_to) )
            {
            	l_street_no_to = new pb.PBString("");
            }
            
            #endregion
            
            #region Statement
            
            if ( (bool)pb.PBSystemFunctions.IsNull((pb.PBAny)l_street_name) )
            {
            	l_street_name = new pb.PBString("");
            }
            
            #endregion
            
            #region Statement
            
            if ( (bool)pb.PBSystemFunctions.IsNull((pb.PBAny)l_street_type) )
            {
            	l_street_type = new pb.PBString("");
            }
            
            #endregion
            
            #region Statement
            
            if ( (bool)pb.PBSystemFunctions.IsNull((pb.PBAny)l_locality) )
            {
            	l_locality = new pb.PBString("");
            }
            
            #endregion
            
            #region Statement
            
            if ( (bool)pb.PBSystemFunctions.IsNull((pb.PBAny)l_legal_description) )
            {
            	l_legal_description = new pb.PBString("");
            }
            
            #endregion
            
            #region Statement
            
            // Set before the locality lookup, which can clear it.
            found = new pb.PBBoolean(true);
            
            #endregion
            
            #region Into
            
            // Second select: one string column, sr_locality.locality_code, keyed by the locality
            // name fetched above.
            __dtarr__ = new pb.PBDataType[1];
            __dtarr__[0] = pb.PBDataType.String;
            // Runs on the application's sqlca, so the locality code comes from the local
            // sr_locality table, not the property system. An empty locality name is looked up as
            // "".
            __dbtype__ = new pb.DB.DBStatement(new pb.DB.DBStatement(new string[] {"select locality_code  from sr_locality    where locality_name = ", " "}, new pb.IPBValue[] {
                        l_locality}), new pb.DB.DBOutputVarInfo[] {
                    new pb.DB.DBOutputVarInfo(false)});
            __outvals__ = new pb.IPBValue[] {
                        l_sar_locality};
            pb.DB.PBSQL.Select(((pb.PBSessionBase)pb.Web.PBSession.CurrentSession).rtthis, __dbtype__, new pb.IPBValue[] {
                        l_locality}, __outvals__, __dtarr__, traveller.GetCurrentApplication().sqlca);
            l_sar_locality = (pb.PBString)__outvals__[0];
            
            #endregion
            
            #region Statement
            
            // A non-zero SQLCode from the locality lookup marks the address as not found in
            // sr_locality.
            if ( (bool)(traveller.GetCurrentApplication().sqlca.SQLCode != (pb.PBLong)new pb.PBInt(0)) )
            {
            	found = new pb.PBBoolean(false);
            }
            
            #endregion
            
            #region Statement
            
            // Copies the gathered values into the result. The Lynx lookup itself assigns only the
            // fields filled above, and the others keep their defaults.
            l_internal_address.s_house_no = l_street_no;
            l_internal_address.s_house_full = l_house_suffix;
            l_internal_address.s_street = l_street;
            l_internal_address.s_type = l_type;
            // s_locality receives the sr_locality code, while s_locality_name below keeps the raw
            // name from the property database.
            l_internal_address.s_locality = l_sar_locality;
            l_internal_address.s_pcode = l_post_code;
            l_internal_address.s_property_no = l_property_no;
            l_internal_address.s_assess_no = l_assess_no;
            l_internal_address.s_street_id = l_street_segment;
            l_internal_address.s_address_id = a_lot;
            l_internal_address.s_addr_desc = l_address_desc;
            l_internal_address.s_legal_desc = l_legal_description;
            l_internal_address.s_street_name = l_street_name;
            l_internal_address.s_street_type = l_street_type;
            l_internal_address.s_locality_name = l_locality;
            // Counter derived from the property number text, for example "1234" gives 1234.
            l_internal_address.s_address_ctr = pb.PBSystemFunctions.Long((pb.PBAny)l_property_no);
            
            #endregion
            
            #region Return
            
            // Returned to of_property_lookup, which clones it and copies its fields into the
            // lookup result.
            return l_internal_address;
            
            #endregion
            
            #endregion
        }
    } // end nvo_prop_rating_search

} // end solvinex
