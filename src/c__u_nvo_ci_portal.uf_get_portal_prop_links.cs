/*
 * Builds the list of portal service entries for one property counter. It first connects to the
 * "CI" system through uf_connect_sys. On success it checks name/address links to decide whether a
 * "Property" entry applies, then loads associations into the shared ist_assoc_list field and turns
 * recognised association types into service entries. On connection failure it returns the list
 * with a status of -1 and a message. PBSQL.Stop is called on transobj on both paths before
 * returning.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__u_nvo_ci_portal : PBNonVisualObject
{
    [PBFunction("uf_get_portal_prop_links", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__portal_services_list uf_get_portal_prop_links(PBLong prop_ctr)
    {
        PBLong i = PBLong.DefaultValue;
        PBLong j = PBLong.DefaultValue;
        PBLong k = PBLong.DefaultValue;
        PBString lstr_assoc = PBString.DefaultValue;
        PBBoolean lb_owner = PBBoolean.DefaultValue;
        PBBoolean lb_animal = PBBoolean.DefaultValue;
        // lstr_services starts with no entries; k counts the entries added so far and gives the
        // slot each new entry is written to.
        c__portal_services_list lstr_services = (c__portal_services_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_services_list));
        c__name_addr_link_list lstr_name_links = (c__name_addr_link_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_addr_link_list));
        c__db_connection_result lstr_property_conn = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
        // Only a status of 0 counts as connected; any other value takes the error branch.
        lstr_property_conn = PBSystemFunctions.PBClone(this.uf_connect_sys(new PBString("CI")));
        i = lstr_property_conn.ws_status;
        if (PBBoolean.op_True(i == 0))
        {
            // The owner flag is set when the "NAME" lookup returns at least one address link; it
            // is only acted on after all association entries are added.
            lstr_name_links = PBSystemFunctions.PBClone(this.uf_ci_name_addr_links(new PBString("NAME"), prop_ctr));
            if (PBBoolean.op_True(PBSystemFunctions.UpperBound(lstr_name_links.addr_links) > 0))
            {
                lb_owner = new PBBoolean(true);
            }
            else
            {
                lb_owner = new PBBoolean(false);
            }
            // The return value is not used; the call fills this.ist_assoc_list, which the loop
            // below reads, so it must run before the loop.
            this.uf_get_ci_associations_name(prop_ctr, new PBString("Y"));
            if (PBBoolean.op_True(PBSystemFunctions.UpperBound(this.ist_assoc_list.assoc_sum_det) > 0))
            {
                // Association entries are walked from index 1 up to the upper bound, keeping their
                // order in the output.
                for (j = 1; j <= PBSystemFunctions.UpperBound(this.ist_assoc_list.assoc_sum_det); j += 1)
                {
                    lstr_assoc = ((c__assoc_sum_details)this.ist_assoc_list.assoc_sum_det[j]).type_text;
                    // Types are uppercased before comparing, so matching ignores case. All three
                    // animal codes fold into a single "Animal" entry.
                    if (PBBoolean.op_True(PBSystemFunctions.Upper(lstr_assoc) == new PBString("ANIOWNER") || PBSystemFunctions.Upper(lstr_assoc) == new PBString("ANIFEEPAY") || PBSystemFunctions.Upper(lstr_assoc) == new PBString("ANIPROP")))
                    {
                        // Only the first animal association adds an entry. For example, ANIOWNER
                        // followed by ANIPROP gives one "A" entry carrying the ANIOWNER details.
                        if (PBBoolean.op_True(lb_animal == new PBBoolean(false)))
                        {
                            k++;
                            ((c__portal_services_details)lstr_services.portal_services_dets[lstr_services.portal_services_dets.Extend((int)k)]).service_id = new PBString("A");
                            ((c__portal_services_details)lstr_services.portal_services_dets[lstr_services.portal_services_dets.Extend((int)k)]).service_desc = new PBString("Animal");
                            ((c__portal_services_details)lstr_services.portal_services_dets[lstr_services.portal_services_dets.Extend((int)k)]).ext_id = PBSystemFunctions.String(prop_ctr);
                            ((c__portal_services_details)lstr_services.portal_services_dets[lstr_services.portal_services_dets.Extend((int)k)]).assoc_sum_dets = PBSystemFunctions.PBClone((c__assoc_sum_details)this.ist_assoc_list.assoc_sum_det[j]);
                            lb_animal = new PBBoolean(true);
                        }
                        // The later animal associations are skipped here as well, so none of them
                        // reach the RAMAPPLICT or DEBTOR checks.
                        continue;
                    }
                    if (PBBoolean.op_True(PBSystemFunctions.Upper(lstr_assoc) == new PBString("RAMAPPLICT")))
                    {
                        // Each RAMAPPLICT association adds its own entry, so two of them give two
                        // "ramAP" entries.
                        k++;
                        ((c__portal_services_details)lstr_services.portal_services_dets[lstr_services.portal_services_dets.Extend((int)k)]).service_id = new PBString("ramAP");
                        ((c__portal_services_details)lstr_services.portal_services_dets[lstr_services.portal_services_dets.Extend((int)k)]).service_desc = new PBString("Building");
                        ((c__portal_services_details)lstr_services.portal_services_dets[lstr_services.portal_services_dets.Extend((int)k)]).ext_id = PBSystemFunctions.String(prop_ctr);
                        ((c__portal_services_details)lstr_services.portal_services_dets[lstr_services.portal_services_dets.Extend((int)k)]).assoc_sum_dets = PBSystemFunctions.PBClone((c__assoc_sum_details)this.ist_assoc_list.assoc_sum_det[j]);
                        continue;
                    }
                    // Each DEBTOR association adds its own "Debtor" entry. Types matching none of
                    // the checks add nothing.
                    if (PBBoolean.op_True(PBSystemFunctions.Upper(lstr_assoc) == new PBString("DEBTOR")))
                    {
                        k++;
                        ((c__portal_services_details)lstr_services.portal_services_dets[lstr_services.portal_services_dets.Extend((int)k)]).service_id = new PBString("Debtor");
                        ((c__portal_services_details)lstr_services.portal_services_dets[lstr_services.portal_services_dets.Extend((int)k)]).service_desc = new PBString("Accounts");
                        ((c__portal_services_details)lstr_services.portal_services_dets[lstr_services.portal_services_dets.Extend((int)k)]).ext_id = PBSystemFunctions.String(prop_ctr);
                        ((c__portal_services_details)lstr_services.portal_services_dets[lstr_services.portal_services_dets.Extend((int)k)]).assoc_sum_dets = PBSystemFunctions.PBClone((c__assoc_sum_details)this.ist_assoc_list.assoc_sum_det[j]);
                    }
                }
            }
            // The Property entry always comes after the association entries and carries no
            // association details. For example, links present plus associations DEBTOR then
            // ANIPROP give Debtor at 1, A at 2 and Pr at 3.
            if (PBBoolean.op_True(lb_owner == new PBBoolean(true)))
            {
                k++;
                ((c__portal_services_details)lstr_services.portal_services_dets[lstr_services.portal_services_dets.Extend((int)k)]).service_id = new PBString("Pr");
                ((c__portal_services_details)lstr_services.portal_services_dets[lstr_services.portal_services_dets.Extend((int)k)]).service_desc = new PBString("Property");
                ((c__portal_services_details)lstr_services.portal_services_dets[lstr_services.portal_services_dets.Extend((int)k)]).ext_id = PBSystemFunctions.String(prop_ctr);
            }
        }
        else
        {
            // On this path no entries are added, so callers see an empty list with the error
            // status.
            lstr_services.ws_status = -1;
            lstr_services.ws_message = new PBString("Error Connecting to the Property System");
        }
        // Runs after both branches, so the transaction is stopped whether or not the connection
        // succeeded.
        PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, transobj);
        return lstr_services;
    }
}
