/*
 * Sends an SMS by passing the phone number, message and sender to f_rs_send_sms_messagenet and
 * returning its boolean result unchanged. The hourglass pointer is set before the send and is not
 * restored here.
 */
using System.Data.Common;
using System.Resources;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
[PBGroup("f_rs_gen_send_sms", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl")]
public class c__f_rs_gen_send_sms : PBFunction_Object
{
	[PBFunction("f_rs_gen_send_sms", PBModifier.None, PBFunctionType.GlobalFunction)]
	public static PBBoolean f_rs_gen_send_sms(PBLong a_req_id, PBString a_phone_no, PBString a_msg, PBString a_doc, PBString 
		a_from)
	{
		PBLong ll_req_id = new PBLong();
		PBString ls_msg = new PBString();
		PBString ls_from = new PBString();
		PBString ls_phone_no = new PBString();
		PBBoolean lb_result = new PBBoolean();
		Sybase.PowerBuilder.Web.PBSystemFunctions.SetPointer(new PBPointerValue(PBPointer.HourGlass));
		ll_req_id = a_req_id;
		ls_phone_no = a_phone_no;
		ls_msg = a_msg;
		ls_from = a_from;
		// The false value is always replaced by the callee's result on the next line.
		lb_result = new PBBoolean(false);
		lb_result = c__f_rs_send_sms_messagenet.f_rs_send_sms_messagenet(ls_phone_no, ls_msg, 
			ls_from);
		return lb_result;
	}

	public c__f_rs_gen_send_sms()
	{
		return;
	}

}
