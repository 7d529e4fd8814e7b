/*
 * Looks up the lot, plan description and plan number of the land parcel linked to a property
 * through a current 'PropLand' association, and turns them into one map key with of_join_key. The
 * one-argument overload runs a single query on the application's default transaction (sqlca). The
 * two-argument overload runs the same query on the caller's transaction; if that does not give
 * SQLCode 0, it retries with the association's key1 and key2 swapped, and returns "" when both
 * fail. Each query reads its results back by position, so the selected column order must stay lot,
 * plan_desc, plan_no.
 */
using System;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
[PBGroup("f_rs_get_intramaps_mapkey", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl")]
public class c__f_rs_get_intramaps_mapkey : PBFunction_Object
{
    [PBFunction("f_rs_get_intramaps_mapkey", PBModifier.None, PBFunctionType.GlobalFunction)]
    public static PBString f_rs_get_intramaps_mapkey(PBString property_no)
    {
        PBString lot = PBString.DefaultValue;
        PBString plan_desc = PBString.DefaultValue;
        PBString plan_number = PBString.DefaultValue;
        PBString s_rtrn = PBString.DefaultValue;
        PBString s_prty = PBString.DefaultValue;
        s_prty = property_no;
        IntPtr rtthis = PBSession.CurrentSession.rtthis;
        // The three locals are output slots in the same order as the selected columns; the select
        // writes the fetched values into this array, which is why they are read back from it by
        // index afterwards.
        IPBValue[] p_repl_args = new IPBValue[] { lot, plan_desc, plan_number };
        // The property number is the only host variable; it is bound where the statement text
        // splits, right after 'nucAssociation.key1 = '.
        IPBValue[] p_host_vars = new IPBValue[] { s_prty };
        // Only associations with no end date, or an end date after the database's current time,
        // count. Top 1 keeps a single row when a property has several current parcels; with no
        // order by, which row that is is not fixed.
        DBStatement statement = new DBStatement(new DBStatement(new string[] { "select top 1 nucLand.lot,nucLand.plan_desc,nucLand.plan_no     from nucLand,nucAssociation    Where nucLand.land_no = nucAssociation.key2    and nucAssociation.key1 = ", "    and (nucAssociation.date_ended is null or nucAssociation.date_ended > Getdate ())   and nucAssociation.association_type = 'PropLand' " }, p_host_vars), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
        PBSQL.Select(rtthis, statement, p_host_vars, p_repl_args, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        lot = (PBString) p_repl_args[0];
        plan_desc = (PBString) p_repl_args[1];
        plan_number = (PBString) p_repl_args[2];
        // On any nonzero SQLCode, such as no row found or a database error, no key is built and
        // s_rtrn is returned with the default value it got at the top.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
        {
            s_rtrn = of_join_key(lot, plan_desc, plan_number);
        }
        return s_rtrn;
    }

    [PBFunction("f_rs_get_intramaps_mapkey", PBModifier.None, PBFunctionType.GlobalFunction)]
    public static PBString f_rs_get_intramaps_mapkey(PBString property_no, PBTransaction prop_tran)
    {
        PBString lot = PBString.DefaultValue;
        PBString plan_desc = PBString.DefaultValue;
        PBString plan_number = PBString.DefaultValue;
        PBString s_rtrn = PBString.DefaultValue;
        PBString s_prty = PBString.DefaultValue;
        s_prty = property_no;
        IntPtr rtthis = PBSession.CurrentSession.rtthis;
        IPBValue[] p_repl_args = new IPBValue[] { lot, plan_desc, plan_number };
        IPBValue[] p_host_vars = new IPBValue[] { s_prty };
        DBStatement statement = new DBStatement(new DBStatement(new string[] { "select top 1 nucLand.lot,nucLand.plan_desc,nucLand.plan_no     from nucLand,nucAssociation    Where nucLand.land_no = nucAssociation.key2    and nucAssociation.key1 = ", "    and (nucAssociation.date_ended is null or nucAssociation.date_ended > Getdate ())   and nucAssociation.association_type = 'PropLand'    " }, p_host_vars), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
        // This runs on the caller's transaction, so prop_tran's SQLCode decides the result below,
        // not sqlca's.
        PBSQL.Select(rtthis, statement, p_host_vars, p_repl_args, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, prop_tran);
        lot = (PBString) p_repl_args[0];
        plan_desc = (PBString) p_repl_args[1];
        plan_number = (PBString) p_repl_args[2];
        if (prop_tran.SQLCode == 0)
        {
            s_rtrn = of_join_key(lot, plan_desc, plan_number);
        }
        else
        {
            IntPtr p_rtthis = PBSession.CurrentSession.rtthis;
            // The arrays are rebuilt from the current locals before the second select fills them.
            p_repl_args = new IPBValue[] { lot, plan_desc, plan_number };
            p_host_vars = new IPBValue[] { s_prty };
            // Second try with the join reversed: the property number is matched against key2 and
            // the land number is taken from key1. It is reached on any nonzero SQLCode from the
            // first query, not only when no row was found.
            DBStatement statement1 = new DBStatement(new DBStatement(new string[] { "select top 1 nucLand.lot,nucLand.plan_desc,nucLand.plan_no     from nucLand,nucAssociation    Where nucLand.land_no = nucAssociation.key1    and nucAssociation.key2 = ", "    and (nucAssociation.date_ended is null or nucAssociation.date_ended > Getdate ())   and nucAssociation.association_type = 'PropLand'    " }, p_host_vars), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
            PBSQL.Select(p_rtthis, statement1, p_host_vars, p_repl_args, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, prop_tran);
            lot = (PBString) p_repl_args[0];
            plan_desc = (PBString) p_repl_args[1];
            plan_number = (PBString) p_repl_args[2];
            if (prop_tran.SQLCode == 0)
            {
                s_rtrn = of_join_key(lot, plan_desc, plan_number);
            }
            else
            {
                // Both lookups failed, so "" is returned, unlike the one-argument overload, which
                // returns the untouched default.
                s_rtrn = "";
            }
        }
        return s_rtrn;
    }

    /// <summary>
    /// The map key of a parcel: each part trimmed and joined with no separator, a null part
    /// counting as "", so that one missing part does not make the whole key null. For example,
    /// lot "12 ", plan_desc "DP" and plan_number " 34567" give "12DP34567".
    /// </summary>
    private static PBString of_join_key(PBString lot, PBString plan_desc, PBString plan_number)
    {
        if (PBSystemFunctions.IsNull(lot) == true)
        {
            lot = "";
        }
        if (PBSystemFunctions.IsNull(plan_desc) == true)
        {
            plan_desc = "";
        }
        if (PBSystemFunctions.IsNull(plan_number) == true)
        {
            plan_number = "";
        }
        return PBSystemFunctions.Trim(lot) + PBSystemFunctions.Trim(plan_desc) + PBSystemFunctions.Trim(plan_number);
    }
}
