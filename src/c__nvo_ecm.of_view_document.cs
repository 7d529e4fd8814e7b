/*
 * Fetches one stored document from a content web service and hands back its file name and Base64
 * content in a c__trim_view result. of_view_document first asks of_chk_available whether the
 * service can be reached, then builds a request URI from the istr_url and istr_repository instance
 * fields and sends a GET request. It splits the reply at its first "|" into a name and a data
 * part. Failures are reported through the result's ws_status and ws_message rather than thrown.
 * The create and destroy events and the cast operator bridge the class into the PowerBuilder
 * object lifecycle.
 */
using Sybase.PowerBuilder;
using System;

	public partial class c__nvo_ecm : PBNonVisualObject
	{
		#region Variable declarations

		[PBVariable(VariableTypeKind.Instance, nameof(il_cnt), null, "nvo_ecm", null, null, PBModifier.Public, "")]
		public PBLong il_cnt = PBLong.DefaultValue;
		[PBVariable(VariableTypeKind.Instance, nameof(il_name_id), null, "nvo_ecm", null, null, PBModifier.Public, "")]
		public PBLong il_name_id = PBLong.DefaultValue;
		[PBVariable(VariableTypeKind.Instance, nameof(istr_mt), null, "nvo_ecm", null, null, PBModifier.Public, ""), PBArray(typeof(PBString))]
		public PBUnboundedStringArray istr_mt = new PBUnboundedStringArray();
		[PBVariable(VariableTypeKind.Instance, nameof(istr_md), null, "nvo_ecm", null, null, PBModifier.Public, ""), PBArray(typeof(PBString))]
		public PBUnboundedStringArray istr_md = new PBUnboundedStringArray();
		[PBVariable(VariableTypeKind.Instance, nameof(istr_header), null, "nvo_ecm", null, null, PBModifier.Public, "")]
		public PBString istr_header = PBString.DefaultValue;
		[PBVariable(VariableTypeKind.Instance, nameof(istr_part1), null, "nvo_ecm", null, null, PBModifier.Public, "")]
		public PBString istr_part1 = PBString.DefaultValue;
		[PBVariable(VariableTypeKind.Instance, nameof(istr_part2), null, "nvo_ecm", null, null, PBModifier.Public, "")]
		public PBString istr_part2 = PBString.DefaultValue;
		/// <summary>
		/// Together with istr_url, this field is concatenated unchanged into the request URI, so
		/// any separator between the two must already be part of one of the values.
		/// </summary>
		[PBVariable(VariableTypeKind.Instance, nameof(istr_repository), null, "nvo_ecm", null, null, PBModifier.Public, "")]
		public PBString istr_repository = PBString.DefaultValue;
		[PBVariable(VariableTypeKind.Instance, nameof(istr_url), null, "nvo_ecm", null, null, PBModifier.Public, "")]
		public PBString istr_url = PBString.DefaultValue;
		[PBVariable(VariableTypeKind.Instance, nameof(ib_connected), null, "nvo_ecm", false, typeof(PBBoolean), PBModifier.Public, nameof(ib_connected) + " = false")]
		public PBBoolean ib_connected = new PBBoolean(false);
		[PBVariable(VariableTypeKind.Instance, nameof(itrans_dw), null, "nvo_ecm", null, null, PBModifier.Public, "")]
		public PBTransaction itrans_dw = null;
		[PBVariable(VariableTypeKind.Instance, nameof(proptransobj), null, "nvo_ecm", null, null, PBModifier.Public, "")]
		public PBTransaction proptransobj = null;

		#endregion Variable declarations

		#region Function declarations

		/// <summary>
		/// Returns a new c__trim_view every time; on failure only ws_status (-1) and ws_message are
		/// set, and on success only file_name and base64_string are set.
		/// </summary>
		[PBFunction(nameof(of_view_document), PBModifier.Public, PBFunctionType.Function)]
		public virtual c__trim_view of_view_document(PBString user_id, PBString doc_id, PBLong request_id)
		{
			#region Local Variable Declarations
			PBLong l_result = PBLong.DefaultValue;
			PBLong l_pos = PBLong.DefaultValue;
			PBString ls_base64str = PBString.DefaultValue;
			PBString ls_filename = PBString.DefaultValue;
			PBString ls_uri = PBString.DefaultValue;
			PBString lstr_data64 = PBString.DefaultValue;
			c__ws_result lws_result = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
			c__trim_view lds_result = (c__trim_view) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__trim_view));
			c__st_rs_web_service lstr_web_service = (c__st_rs_web_service) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_web_service));
			#endregion Local Variable Declarations

			ls_base64str = c__f_rs_get_ini_value.f_rs_get_ini_value((PBString)(@"DocMgmt"), (PBString)(@"AttributeLink"), (PBString)(@"None"));
			// A nonzero ws_status from the availability check stops the call before any request,
			// and that check's message is passed straight to the caller.
			lws_result = PBSystemFunctions.PBClone(of_chk_available());
			if (lws_result.ws_status != (PBLong)(0))
			{
				lds_result.ws_status = (PBLong)(-1);
				lds_result.ws_message = lws_result.ws_message;
			}
			else
			{
				l_result = PBSystemFunctions.Long((PBAny) doc_id);
				// The document id appears twice in the query, so for doc_id "42" the query ends
				// with "id=document-42&streamId=streamorig-42".
				ls_uri = istr_url + istr_repository + (PBString)(@"/content/?id=document-") + doc_id + (PBString)(@"&streamId=streamorig-") + doc_id;
				lstr_web_service.a_mode = (PBString)(@"GET");
				lstr_web_service.a_url = ls_uri;
				lstr_web_service.a_arguments = (PBString)(@"");
				lstr_web_service.a_xml = (PBString)(@"");
				lstr_web_service.a_type = (PBString)(@"DOCUMENT");
				lstr_web_service.a_web_service = (PBString)(@"VIEW");
				// The reply is expected to be a single string of the form "name|data".
				lstr_data64 = c__f_rs_web_service_call.f_rs_web_service_call(lstr_web_service);
				l_pos = PBSystemFunctions.Pos(lstr_data64, (PBString)(@"|"));
				// Pos returns 0 when no "|" is present, which includes an empty reply; that case
				// is treated as a failed retrieval.
				if (l_pos <= (PBLong)(0))
				{
					lds_result.ws_status = (PBLong)(-1);
					lds_result.ws_message = (PBString)(@"Unable to retrieve file attachment");
				}
				else
				{
					// For the reply "report.pdf | QUJD", l_pos is 12, so Mid(1, 11) gives
					// "report.pdf " and Trim makes it "report.pdf".
					ls_filename = PBSystemFunctions.Trim(PBSystemFunctions.Mid(lstr_data64, (PBLong)(1), l_pos - (PBLong)(1)));
					// Everything after the first "|" is kept as the data, so in the same example
					// Mid from position 13 gives " QUJD", which trims to "QUJD".
					lstr_data64 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(lstr_data64, l_pos + (PBLong)(1)));
					lds_result.file_name = ls_filename;
					lds_result.base64_string = lstr_data64;
				}
			}
			return lds_result;
		}

		#endregion Function declarations

		#region User Events
		#region create

		/// <summary>
		/// The base setup runs before the constructor event fires, so constructor scripts can use
		/// an initialised object.
		/// </summary>
		[PBEvent(nameof(create))]
		public override void create()
		{
			base.create();
			TriggerEvent((PBString) (@"constructor"));
		}
		#endregion create

		#region destroy

		/// <summary>
		/// The order is the reverse of create: the destructor event runs while the base object is
		/// still intact.
		/// </summary>
		[PBEvent(nameof(destroy))]
		public override void destroy()
		{
			TriggerEvent((PBString) (@"destructor"));
			base.destroy();
		}
		#endregion destroy

		#endregion User Events

		public c__nvo_ecm()
		{
			_init();
		}

		#region CAST OPERATORS

		/// <summary>
		/// An unbounded any array is turned into a new instance filled from that array, and null is
		/// returned unless FromUnboundedAnyArray reports a positive count; any other value is cast
		/// directly.
		/// </summary>
		public static explicit operator c__nvo_ecm(PBAny v)
		{
			PBUnboundedAnyArray dyn;
			c__nvo_ecm myinstance;
		
			if (v.Value is PBUnboundedAnyArray)
			{
				dyn = (PBUnboundedAnyArray) v.Value;
				myinstance = new c__nvo_ecm();
				if (myinstance.FromUnboundedAnyArray(dyn) > 0)
				{
					return myinstance;
				}
				else
				{
					return null;
				}
			}
			else
				return (c__nvo_ecm) v.Value;
		}
		#endregion CAST OPERATORS
	}
