/*
 * Loads the details of one assigned action into this object's instance fields through a chain of
 * single-row embedded SQL selects on the application's shared transaction object. The action row
 * gives the request id and position number, and these key every later lookup: first the request's
 * service, request and function codes, then the four inclusion flags, then the calendar code. The
 * flags and the calendar code each come from the most specific table that returns a row, falling
 * back through the manual-action, profile and request-type tables. Each result is judged by
 * reading SQLCode right after its select, so a new select must not be placed between a select and
 * its check.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;


public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
   /// <summary>
   /// Needs il_act_id to be set before the call; it returns nothing and leaves its results only in
   /// the instance fields it assigns.
   /// </summary>
   [PBFunction(@"uf_get_act_dets", PBModifier.Public, PBFunctionType.Function)]
   public virtual void uf_get_act_dets()
   {
      // Holds the SQLCode of the latest select; in PowerBuilder embedded SQL, zero is success and
      // any other value means no row or an error.
      PBLong ll_sqlcode = PBLong.DefaultValue;

      // First holds the request function's override indicator; later it is reused as a "profile
      // row missing" flag, and then as an empty function code for the last calendar lookup.
      PBString ls_function = PBString.DefaultValue;

      // The function_code value used for the profile flag lookup: the request's own function code
      // when its override indicator is "Y", else an empty string.
      PBString ls_oride_ind = PBString.DefaultValue;

      // Each select receives its output variables through this array, and the fields are then
      // copied back from it by cast.
      IPBValue[] la_into;

      // Reads the action's request id, the three timestamps, the position and the finalised
      // indicator from its sr_assigned_to row; the SQLCode read after it is not checked.
      la_into = new IPBValue[] { il_req_id, idt_assign, idt_due, idt_ocome, ii_pos_no, istr_final };
      PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select request_id,assign_time,booked_time,outcome_time,position_no,finalised_ind     from sr_assigned_to    where action_id = ", @" " }, new IPBValue[] { il_act_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { il_act_id }, la_into, new PBDataType[] { PBDataType.ULONG, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.Int, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
      il_req_id = ((PBLong)la_into[0]);
      idt_assign = ((PBDateTime)la_into[1]);
      idt_due = ((PBDateTime)la_into[2]);
      idt_ocome = ((PBDateTime)la_into[3]);
      ii_pos_no = ((PBInt)la_into[4]);
      istr_final = ((PBString)la_into[5]);
      ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

      // Gets the service, request and function codes of the action's request; these key the
      // fallback lookups below.
      la_into = new IPBValue[] { istr_service, istr_request, istr_function };
      PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select service_code,request_code,function_code     from sr_requests    where request_id = ", @" " }, new IPBValue[] { il_req_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { il_req_id }, la_into, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
      istr_service = ((PBString)la_into[0]);
      istr_request = ((PBString)la_into[1]);
      istr_function = ((PBString)la_into[2]);
      ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

      // The most specific source of the flags is the manual-action row for this request and
      // position.
      la_into = new IPBValue[] { istr_inc_sat, istr_inc_sun, istr_inc_hol, istr_inc_shol };
      PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select include_sat,include_sun,include_hols,include_shols     from sr_req_manual_act    where request_id = ", @"    and position_no = ", @" " }, new IPBValue[] { il_req_id, ii_pos_no }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { il_req_id, ii_pos_no }, la_into, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
      istr_inc_sat = ((PBString)la_into[0]);
      istr_inc_sun = ((PBString)la_into[1]);
      istr_inc_hol = ((PBString)la_into[2]);
      istr_inc_shol = ((PBString)la_into[3]);
      ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
      // A nonzero SQLCode here means no manual-action flags were read, so they are resolved
      // through the profile tables instead.
      if (ll_sqlcode != (PBLong)0)
      {
         // With no function code there is nothing to check for an override, so the indicator is
         // treated as "N".
         if ((PBSystemFunctions.IsNull(istr_function) | istr_function == @""))
         {
            ls_function = @"N";
         }
         else
         {
            la_into = new IPBValue[] { ls_function };
            // Reads the override indicator of this service, request and function combination.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select oride_ind     from sr_request_fncts    where service_code = ", @"    and request_code = ", @"    and function_code = ", @" " }, new IPBValue[] { istr_service, istr_request, istr_function }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { istr_service, istr_request, istr_function }, la_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_function = ((PBString)la_into[0]);
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // A missing row, an error, or a null or empty indicator all count as "N".
            if ((ll_sqlcode != (PBLong)0 | PBSystemFunctions.IsNull(ls_function) | ls_function == @""))
            {
               ls_function = @"N";
            }
         }
         // For example, function code F with indicator "Y" looks up the profile where
         // function_code is F, while indicator "N" looks it up where function_code is empty.
         if ((ls_function == @"Y"))
         {
            ls_oride_ind = istr_function;
         }
         else
         {
            ls_oride_ind = @"";
         }
         la_into = new IPBValue[] { istr_inc_sat, istr_inc_sun, istr_inc_hol, istr_inc_shol };
         // Reads the flags from the profile row matching service, request, chosen function code
         // and position.
         PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select include_sat,include_sun,include_hols,include_shols     from sr_req_profile    where service_code = ", @"    and request_code = ", @"    and function_code = ", @"    and position_no = ", @" " }, new IPBValue[] { istr_service, istr_request, ls_oride_ind, ii_pos_no }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { istr_service, istr_request, ls_oride_ind, ii_pos_no }, la_into, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
         istr_inc_sat = ((PBString)la_into[0]);
         istr_inc_sun = ((PBString)la_into[1]);
         istr_inc_hol = ((PBString)la_into[2]);
         istr_inc_shol = ((PBString)la_into[3]);
         ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
         // Here ls_function turns into a flag: "Y" means the profile select failed, so the
         // request-type defaults are needed.
         if (ll_sqlcode == (PBLong)0)
         {
            ls_function = @"N";
         }
         else
         {
            ls_function = @"Y";
         }
         if ((ls_function == @"Y"))
         {
            la_into = new IPBValue[] { istr_inc_sat, istr_inc_sun, istr_inc_hol, istr_inc_shol };
            // The last fallback keys only on service and request, so every position and function
            // of a request type shares these flags.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select include_sat,include_sun,include_hols,include_shols     from sr_request_types    where service_code = ", @"    and request_code = ", @" " }, new IPBValue[] { istr_service, istr_request }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { istr_service, istr_request }, la_into, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            istr_inc_sat = ((PBString)la_into[0]);
            istr_inc_sun = ((PBString)la_into[1]);
            istr_inc_hol = ((PBString)la_into[2]);
            istr_inc_shol = ((PBString)la_into[3]);
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
         }
      }
      // Whatever source was used, a null or empty flag defaults to "N", so each flag leaves here
      // as a non-empty value.
      if ((PBSystemFunctions.IsNull(istr_inc_sat) | istr_inc_sat == @""))
      {
         istr_inc_sat = @"N";
      }
      if ((PBSystemFunctions.IsNull(istr_inc_sun) | istr_inc_sun == @""))
      {
         istr_inc_sun = @"N";
      }
      if ((PBSystemFunctions.IsNull(istr_inc_hol) | istr_inc_hol == @""))
      {
         istr_inc_hol = @"N";
      }
      if ((PBSystemFunctions.IsNull(istr_inc_shol) | istr_inc_shol == @""))
      {
         istr_inc_shol = @"N";
      }
      // The calendar code has its own fallback chain, independent of the one used for the flags.
      la_into = new IPBValue[] { istr_cal_code };
      PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select cal_code     from sr_req_manual_act    where request_id = ", @"    and position_no = ", @" " }, new IPBValue[] { il_req_id, ii_pos_no }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { il_req_id, ii_pos_no }, la_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
      istr_cal_code = ((PBString)la_into[0]);
      ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
      // Any nonzero SQLCode, whether no row or an error, moves on to the profile lookup.
      if (ll_sqlcode != (PBLong)0)
      {
         la_into = new IPBValue[] { istr_cal_code };
         // Unlike the flag lookup, this profile select uses the request's function code directly,
         // whatever its override indicator.
         PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select cal_code     from sr_req_profile    where service_code = ", @"    and request_code = ", @"    and function_code = ", @"    and position_no = ", @" " }, new IPBValue[] { istr_service, istr_request, istr_function, ii_pos_no }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { istr_service, istr_request, istr_function, ii_pos_no }, la_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
         istr_cal_code = ((PBString)la_into[0]);
         ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
         if ((ll_sqlcode != (PBLong)0))
         {
            // Clearing ls_function makes it the empty function code, so this retry reads the
            // profile row shared by functions without their own row.
            ls_function = @"";
            la_into = new IPBValue[] { istr_cal_code };
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select cal_code     from sr_req_profile    where service_code = ", @"    and request_code = ", @"    and function_code = ", @"    and position_no = ", @" " }, new IPBValue[] { istr_service, istr_request, ls_function, ii_pos_no }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { istr_service, istr_request, ls_function, ii_pos_no }, la_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            istr_cal_code = ((PBString)la_into[0]);
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
         }
      }
      // Turns a null calendar code into an empty string so that callers need not test for null.
      if ((PBSystemFunctions.IsNull(istr_cal_code)))
      {
         istr_cal_code = @"";
      }
   }
}
