using System;
using Sybase.PowerBuilder;

[PBGroup("st_rs_web_service", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__st_rs_web_service : PBStructure {
	public PBString a_mode = PBString.DefaultValue;

	public PBString a_url = PBString.DefaultValue;

	public PBString a_arguments = PBString.DefaultValue;

	public PBString a_xml = PBString.DefaultValue;

	public PBString a_type = PBString.DefaultValue;

	public PBString a_web_service = PBString.DefaultValue;

	/// <summary>
	/// a_document is the only PBBlob member and sits last, at position 7.
	/// </summary>
	public PBBlob a_document = PBBlob.DefaultValue;

	public c__st_rs_web_service() {
	}

	/// <summary>
	/// Seven members, the blob included, are assigned directly and not cloned.
	/// </summary>
	public override Object Clone() {
		c__st_rs_web_service o = (c__st_rs_web_service)base.Clone();
		o.a_mode = this.a_mode;
		o.a_url = this.a_url;
		o.a_arguments = this.a_arguments;
		o.a_xml = this.a_xml;
		o.a_type = this.a_type;
		o.a_web_service = this.a_web_service;
		o.a_document = this.a_document;
		return o;
	}

	/// <summary>
	/// A bare array needs six strings followed by a blob at position 7.
	/// </summary>
	public static explicit operator c__st_rs_web_service(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__st_rs_web_service r = new c__st_rs_web_service();
			r.a_mode = (PBString)(PBAny)a[1];
			r.a_url = (PBString)(PBAny)a[2];
			r.a_arguments = (PBString)(PBAny)a[3];
			r.a_xml = (PBString)(PBAny)a[4];
			r.a_type = (PBString)(PBAny)a[5];
			r.a_web_service = (PBString)(PBAny)a[6];
			r.a_document = (PBBlob)(PBAny)a[7];
			return r;
		}
		else
			return (c__st_rs_web_service)v.Value;
	}

	/// <summary>
	/// Seven entries in declaration order; a_document is added last.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(a_mode));
		a.Add(new PBAny(a_url));
		a.Add(new PBAny(a_arguments));
		a.Add(new PBAny(a_xml));
		a.Add(new PBAny(a_type));
		a.Add(new PBAny(a_web_service));
		a.Add(new PBAny(a_document));
		return a;
	}
}
