using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

/// <summary>
/// Transaction object for the Conquest asset database. Besides the connection it declares the
/// Conquest stored procedure that registers a customer request as a work order.
/// </summary>
[PBGroup("u_nvo_asset_trans_object", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__u_nvo_asset_trans_object : PBTransaction
{
    /// <summary>
    /// Runs the Conquest procedure p_insertrequest with the request, customer and address details.
    /// Its result row holds the procedure's return value and the new work order reference, which is
    /// passed back in a_wko_ref. SQLCode on this transaction reports the outcome; when the call or
    /// the fetch fails, a_wko_ref is left as it was.
    /// </summary>
    [PBFunction("p_insertrequest", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBLong p_insertrequest(PBString a_surname, PBString a_description, PBString a_req_name, PBString a_email, PBInt a_ckreq, PBDateTime a_reqdate,
        PBInt a_requesttype, PBString a_requestids, PBString a_given_names, PBString a_street, PBString a_locality, PBString a_postcode, PBString a_phone,
        PBString a_work_phone, PBString a_mobile, PBString a_fax, PBString a_batch, PBInt a_requestor_type, PBInt a_requestor_cat, PBString a_location,
        PBDateTime a_bookdate, PBInt a_requestor_sec, PBInt a_requestor_pri, PBInt a_requestcat, PBByte a_ckreq_ind, PBString a_pref_title,
        PBDateTime a_actdate, ref PBString a_wko_ref)
    {
        PBLong ll_return = PBLong.DefaultValue;
        IPBValue[] lv_args = new IPBValue[] { a_surname, a_description, a_req_name, a_email, a_ckreq, a_reqdate, a_requesttype, a_requestids, a_given_names,
            a_street, a_locality, a_postcode, a_phone, a_work_phone, a_mobile, a_fax, a_batch, a_requestor_type, a_requestor_cat, a_location, a_bookdate,
            a_requestor_sec, a_requestor_pri, a_requestcat, a_ckreq_ind, a_pref_title, a_actdate };
        string[] ls_sql = new string[lv_args.Length + 1];
        ls_sql[0] = "execute p_insertrequest (";
        for (int li_part = 1; li_part < lv_args.Length; li_part++)
        {
            ls_sql[li_part] = ",";
        }
        ls_sql[lv_args.Length] = ")";
        DBProc lproc_insert = new DBProc("__DBVARPrefix_p_insertrequest", ls_sql, lv_args, this);
        PBSQL.Execute(PBSessionBase.CurrentSession.rtthis, lproc_insert);
        if ((bool)(this.SQLCode == new PBLong(0)))
        {
            IPBValue[] lv_out = new IPBValue[] { ll_return, a_wko_ref };
            PBSQL.Fetch(PBSessionBase.CurrentSession.rtthis, lproc_insert, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                new PBDataType[] { PBDataType.Long, PBDataType.String }, lv_out);
            if ((bool)(this.SQLCode == new PBLong(0)))
            {
                ll_return = (PBLong)lv_out[0];
                a_wko_ref = (PBString)lv_out[1];
                PBSQL.Close(PBSessionBase.CurrentSession.rtthis, lproc_insert);
            }
        }
        return ll_return;
    }

    public c__u_nvo_asset_trans_object()
    {
    }

}
