/*
 * Defines a datastore on the d_rs_chk_name_list data object that keeps the latest database or
 * runtime error text in istr_err. The dberror event stores the driver message only for a non-zero
 * code and returns 1, and the error event stores the error text, so callers read istr_err after an
 * operation to learn what failed.
 */
using Sybase.PowerBuilder;
using PBWeb = Sybase.PowerBuilder.Web;
using System.Xml.Serialization;
using System.Data.SqlTypes;
[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] {"DataObject","d_rs_chk_name_list",typeof(Sybase.PowerBuilder.PBString)})]
[Sybase.PowerBuilder.PBGroupAttribute("nvo_datastore",Sybase.PowerBuilder.PBGroupType.UserObject,"c:\\devt\\merit\\belnenor\\velsavik.pbl",null)]
public partial class c__nvo_datastore : Sybase.PowerBuilder.PBDataStore
{
	#region "Instance Variables"
	// Only the two error events here write istr_err, and this class does not clear it, so it holds
	// the latest message until a caller resets it.
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_err",null,"nvo_datastore",null,null,Sybase.PowerBuilder.PBModifier.None,"")]
	public PBString istr_err = PBString.DefaultValue;
	#endregion
	#region "Events"
	#region "Create Event"
	[Sybase.PowerBuilder.PBEventAttribute("create")]
	public override  void create() {
		base.create();
		TriggerEvent("constructor");
	}
	#endregion
	#region "Destroy Event"
	[Sybase.PowerBuilder.PBEventAttribute("destroy")]
	public override  void destroy() {
		TriggerEvent("destructor");
		base.destroy();
	}
	#endregion
	#region "Dberror Event"
	[Sybase.PowerBuilder.PBEventAttribute("dberror")]
	[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.PBDberror)]
	public override PBLong dberror(PBLong sqldbcode, PBString sqlerrtext, PBString sqlsyntax, PBDWBufferValue buffer, PBLong row)
	{
		PBLong rc_dberror = PBLong.DefaultValue;
		// A zero sqldbcode leaves istr_err unchanged, so an earlier message survives.
		if(((sqldbcode!=new PBInt(0))))
		{
			istr_err=sqlerrtext;
		}
		// Returning 1 lets processing continue without the default error display, leaving the
		// caller to read istr_err.
		return new PBLong(1);
	}
	#endregion
	#region "Error Event"
	[Sybase.PowerBuilder.PBEventAttribute("error")]
	public override  void error(PBUInt errornumber, [Sybase.PowerBuilder.PBReadOnlyAttribute] PBString errortext, [Sybase.PowerBuilder.PBReadOnlyAttribute] PBString errorwindowmenu, [Sybase.PowerBuilder.PBReadOnlyAttribute] PBString errorobject, [Sybase.PowerBuilder.PBReadOnlyAttribute] PBString errorscript, PBUInt errorline, ref PBExceptionActionValue action, ref PBAny returnvalue) {
		// Only the text is kept; action and returnvalue are left as they arrive.
		istr_err=errortext;
	}
	#endregion
	#endregion
	#region "Constructor"
	public c__nvo_datastore() {
		_init();
	}
	// An unbounded any array fills a new datastore, or gives null when loading returns zero or
	// less; anything else is cast directly and raises an invalid cast if it is not this type.
	public static explicit operator c__nvo_datastore(PBAny v) {
		if(v.Value is PBUnboundedAnyArray) {
			PBUnboundedAnyArray array = (PBUnboundedAnyArray)v.Value;
			c__nvo_datastore ds = new c__nvo_datastore();
			if(ds.FromUnboundedAnyArray(array) > 0) {
				return ds;
			}
			else {
				return null;
			}
		}
		else {
			return (c__nvo_datastore)v.Value;
		}
	}
	#endregion
}
