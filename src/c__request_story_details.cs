using System;
using Sybase.PowerBuilder;

[PBGroup("request_story_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__request_story_details : PBStructure {
	public PBLong id = PBLong.DefaultValue;

	public PBDateTime storydate = PBDateTime.DefaultValue;

	public PBLong actionid = PBLong.DefaultValue;

	public PBString story_type = PBString.DefaultValue;

	public PBString firstname = PBString.DefaultValue;

	public PBString lastname = PBString.DefaultValue;

	public PBString notecode = PBString.DefaultValue;

	public PBString notename = PBString.DefaultValue;

	public PBString status = PBString.DefaultValue;

	public PBDateTime duedate = PBDateTime.DefaultValue;

	public PBString finalised_ind = PBString.DefaultValue;

	public PBDateTime outcomedate = PBDateTime.DefaultValue;

	public PBString comments = PBString.DefaultValue;

	public c__request_story_details() {
	}

	public override Object Clone() {
		c__request_story_details o = (c__request_story_details)base.Clone();
		o.id = this.id;
		o.storydate = this.storydate;
		o.actionid = this.actionid;
		o.story_type = this.story_type;
		o.firstname = this.firstname;
		o.lastname = this.lastname;
		o.notecode = this.notecode;
		o.notename = this.notename;
		o.status = this.status;
		o.duedate = this.duedate;
		o.finalised_ind = this.finalised_ind;
		o.outcomedate = this.outcomedate;
		o.comments = this.comments;
		return o;
	}

	/// <summary>
	/// Slot numbers start at 1, so a[1] is the first value that ToUnboundedAnyArray adds.
	/// Reordering fields on only one side breaks the round-trip. A non-array value is cast
	/// directly, and a null Value comes back as null.
	/// </summary>
	public static explicit operator c__request_story_details(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__request_story_details r = new c__request_story_details();
			r.id = (PBLong)(PBAny)a[1];
			r.storydate = (PBDateTime)(PBAny)a[2];
			r.actionid = (PBLong)(PBAny)a[3];
			r.story_type = (PBString)(PBAny)a[4];
			r.firstname = (PBString)(PBAny)a[5];
			r.lastname = (PBString)(PBAny)a[6];
			r.notecode = (PBString)(PBAny)a[7];
			r.notename = (PBString)(PBAny)a[8];
			r.status = (PBString)(PBAny)a[9];
			r.duedate = (PBDateTime)(PBAny)a[10];
			r.finalised_ind = (PBString)(PBAny)a[11];
			r.outcomedate = (PBDateTime)(PBAny)a[12];
			r.comments = (PBString)(PBAny)a[13];
			return r;
		}
		else
			return (c__request_story_details)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(id));
		a.Add(new PBAny(storydate));
		a.Add(new PBAny(actionid));
		a.Add(new PBAny(story_type));
		a.Add(new PBAny(firstname));
		a.Add(new PBAny(lastname));
		a.Add(new PBAny(notecode));
		a.Add(new PBAny(notename));
		a.Add(new PBAny(status));
		a.Add(new PBAny(duedate));
		a.Add(new PBAny(finalised_ind));
		a.Add(new PBAny(outcomedate));
		a.Add(new PBAny(comments));
		return a;
	}
}
