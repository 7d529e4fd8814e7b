/*
 * Defines PowerBuilder structure classes for request bookmarks and request codes, along with
 * fixed-layout twin structs that pass action details and bookmarks across a marshalling boundary
 * in Unicode or ANSI form. Implicit operators copy values field by field between the PB-typed
 * structure (PBLong, PBString, PBDateTime) and the CLR-typed struct. The structure classes can
 * also be flattened into a PBUnboundedAnyArray and rebuilt from a PBAny holding such an array.
 * Both directions rely on one fixed field order. Clone copies the scalar fields by assignment and
 * replaces each array field with that array's own Clone result.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack = 1 places the fields in declared order with no padding, and
/// CharSet.Unicode marshals the string fields as UTF-16, so the order and types here must match the
/// native layout exactly.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__request_actions_details_unicode
{
	/// <summary>
	/// Int32 matches PBLong, which is a 32-bit signed integer, so the casts in both operators keep
	/// the full range.
	/// </summary>
	public System.Int32 action_id;
	public System.String action_officer;
	public System.String action_required;
	public System.String action_completed;
	public System.String priority;
	public System.String action_type;
	public System.String finalised_ind;
	public System.String in_time_ind;
	public System.String escalated_ind;
	public System.DateTime assign_time;
	public System.DateTime outcome_time;
	public System.DateTime due_time;
	public System.String comments;
	public System.String status;
	public System.String status_code;
	public System.String outcome;
	public System.String can_modify_act_due;
	public System.String escalation_officer;
	public System.DateTime escalation_datetime;
	public System.String act_intime;
	/// <summary>
	/// Builds the interop struct by casting every PB-typed field of the structure to its CLR type,
	/// one assignment per field; a field added to either side must be added to all four operators
	/// to survive the round trip.
	/// </summary>
	public static implicit operator c__request_actions_details_unicode(c__request_actions_details other)
	{
		return new c__request_actions_details_unicode()
		{
			action_id = (System.Int32)other.action_id,
			action_officer = (System.String)other.action_officer,
			action_required = (System.String)other.action_required,
			action_completed = (System.String)other.action_completed,
			priority = (System.String)other.priority,
			action_type = (System.String)other.action_type,
			finalised_ind = (System.String)other.finalised_ind,
			in_time_ind = (System.String)other.in_time_ind,
			escalated_ind = (System.String)other.escalated_ind,
			assign_time = (System.DateTime)other.assign_time,
			outcome_time = (System.DateTime)other.outcome_time,
			due_time = (System.DateTime)other.due_time,
			comments = (System.String)other.comments,
			status = (System.String)other.status,
			status_code = (System.String)other.status_code,
			outcome = (System.String)other.outcome,
			can_modify_act_due = (System.String)other.can_modify_act_due,
			escalation_officer = (System.String)other.escalation_officer,
			escalation_datetime = (System.DateTime)other.escalation_datetime,
			act_intime = (System.String)other.act_intime
		};
	}
	/// <summary>
	/// Reverse of the operator above: starts from a fresh structure and wraps each CLR value back
	/// into its PB type before assigning it.
	/// </summary>
	public static implicit operator c__request_actions_details(c__request_actions_details_unicode other)
	{
		c__request_actions_details tmp = new c__request_actions_details();
		tmp.action_id = (PBLong)other.action_id;
		tmp.action_officer = (PBString)other.action_officer;
		tmp.action_required = (PBString)other.action_required;
		tmp.action_completed = (PBString)other.action_completed;
		tmp.priority = (PBString)other.priority;
		tmp.action_type = (PBString)other.action_type;
		tmp.finalised_ind = (PBString)other.finalised_ind;
		tmp.in_time_ind = (PBString)other.in_time_ind;
		tmp.escalated_ind = (PBString)other.escalated_ind;
		tmp.assign_time = (PBDateTime)other.assign_time;
		tmp.outcome_time = (PBDateTime)other.outcome_time;
		tmp.due_time = (PBDateTime)other.due_time;
		tmp.comments = (PBString)other.comments;
		tmp.status = (PBString)other.status;
		tmp.status_code = (PBString)other.status_code;
		tmp.outcome = (PBString)other.outcome;
		tmp.can_modify_act_due = (PBString)other.can_modify_act_due;
		tmp.escalation_officer = (PBString)other.escalation_officer;
		tmp.escalation_datetime = (PBDateTime)other.escalation_datetime;
		tmp.act_intime = (PBString)other.act_intime;
		return tmp;
	}
}
/// <summary>
/// With no CharSet given, C# marshals these string fields as ANSI strings; apart from that, the
/// field list and the packing match the Unicode struct above.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__request_actions_details_ansi
{
	public System.Int32 action_id;
	public System.String action_officer;
	public System.String action_required;
	public System.String action_completed;
	public System.String priority;
	public System.String action_type;
	public System.String finalised_ind;
	public System.String in_time_ind;
	public System.String escalated_ind;
	public System.DateTime assign_time;
	public System.DateTime outcome_time;
	public System.DateTime due_time;
	public System.String comments;
	public System.String status;
	public System.String status_code;
	public System.String outcome;
	public System.String can_modify_act_due;
	public System.String escalation_officer;
	public System.DateTime escalation_datetime;
	public System.String act_intime;
	/// <summary>
	/// Same per-field copy as the Unicode variant, so the two structs carry identical values and
	/// differ only in how their strings are marshalled.
	/// </summary>
	public static implicit operator c__request_actions_details_ansi(c__request_actions_details other)
	{
		return new c__request_actions_details_ansi()
		{
			action_id = (System.Int32)other.action_id,
			action_officer = (System.String)other.action_officer,
			action_required = (System.String)other.action_required,
			action_completed = (System.String)other.action_completed,
			priority = (System.String)other.priority,
			action_type = (System.String)other.action_type,
			finalised_ind = (System.String)other.finalised_ind,
			in_time_ind = (System.String)other.in_time_ind,
			escalated_ind = (System.String)other.escalated_ind,
			assign_time = (System.DateTime)other.assign_time,
			outcome_time = (System.DateTime)other.outcome_time,
			due_time = (System.DateTime)other.due_time,
			comments = (System.String)other.comments,
			status = (System.String)other.status,
			status_code = (System.String)other.status_code,
			outcome = (System.String)other.outcome,
			can_modify_act_due = (System.String)other.can_modify_act_due,
			escalation_officer = (System.String)other.escalation_officer,
			escalation_datetime = (System.DateTime)other.escalation_datetime,
			act_intime = (System.String)other.act_intime
		};
	}
	/// <summary>
	/// Rebuilds the PowerBuilder structure from the ANSI struct, wrapping each field back into
	/// PBLong, PBString or PBDateTime.
	/// </summary>
	public static implicit operator c__request_actions_details(c__request_actions_details_ansi other)
	{
		c__request_actions_details tmp = new c__request_actions_details();
		tmp.action_id = (PBLong)other.action_id;
		tmp.action_officer = (PBString)other.action_officer;
		tmp.action_required = (PBString)other.action_required;
		tmp.action_completed = (PBString)other.action_completed;
		tmp.priority = (PBString)other.priority;
		tmp.action_type = (PBString)other.action_type;
		tmp.finalised_ind = (PBString)other.finalised_ind;
		tmp.in_time_ind = (PBString)other.in_time_ind;
		tmp.escalated_ind = (PBString)other.escalated_ind;
		tmp.assign_time = (PBDateTime)other.assign_time;
		tmp.outcome_time = (PBDateTime)other.outcome_time;
		tmp.due_time = (PBDateTime)other.due_time;
		tmp.comments = (PBString)other.comments;
		tmp.status = (PBString)other.status;
		tmp.status_code = (PBString)other.status_code;
		tmp.outcome = (PBString)other.outcome;
		tmp.can_modify_act_due = (PBString)other.can_modify_act_due;
		tmp.escalation_officer = (PBString)other.escalation_officer;
		tmp.escalation_datetime = (PBDateTime)other.escalation_datetime;
		tmp.act_intime = (PBString)other.act_intime;
		return tmp;
	}
}
/// <summary>
/// Tags the class as a PowerBuilder structure named request_bookmarks and records the library it
/// belongs to.
/// </summary>
[PBGroupAttribute("request_bookmarks", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__request_bookmarks : PBStructure
{
	/// <summary>
	/// Starts from base.Clone, which returns an object of this type, then sets each field
	/// explicitly so that the copy carries this instance's values.
	/// </summary>
	public override Object Clone()
	{
		c__request_bookmarks tmp = (c__request_bookmarks)base.Clone();
		tmp.ws_status = this.ws_status;
		tmp.ws_message = this.ws_message;
		// The array is replaced by the result of its own Clone call rather than assigned by
		// reference, so resizing the copy's bmarks does not go through the same array object as
		// the source.
		tmp.bmarks = (PBUnboundedArray)this.bmarks.Clone();

		return tmp;
	}
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// The attribute names c__bookmarks as the element type, and the constructor below receives the
	/// same type; the two must stay in agreement.
	/// </summary>
	[PBArrayAttribute(typeof(c__bookmarks))]
	public PBUnboundedArray bmarks = new PBUnboundedArray(typeof(c__bookmarks));

	public c__request_bookmarks()
	{
	}

	/// <summary>
	/// Accepts either a flattened form, a PBAny holding a PBUnboundedArray as produced by
	/// ToUnboundedAnyArray, or a PBAny that already wraps this structure.
	/// </summary>
	public static explicit operator c__request_bookmarks(PBAny v)
	{
		if(v.Value is PBUnboundedArray)
		{
			PBUnboundedArray wrap = (PBUnboundedArray)v;
			c__request_bookmarks cast = new c__request_bookmarks();
			// Indexes start at 1 and follow the order used in ToUnboundedAnyArray: ws_status is
			// added first, so it is read back from wrap[1], and bmarks is read from wrap[3].
			cast.ws_status = (PBLong)(PBAny)wrap[1];
			cast.ws_message = (PBString)(PBAny)wrap[2];
			cast.bmarks = (PBUnboundedArray)(PBAny)wrap[3];

			return cast;
		}
		// For the non-array case, this is an ordinary reference cast on Value, which throws
		// InvalidCastException when Value holds some other type.
		return (c__request_bookmarks)v.Value;
	}
	/// <summary>
	/// Flattens the fields in a fixed order (status, message, bookmarks) so that the explicit
	/// operator can unpack them by position; changing this order requires the same change there.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		result.Add(new PBAny(ws_status));
		result.Add(new PBAny(ws_message));
		result.Add(new PBAny(bmarks));

		return result;
	}
}
/// <summary>
/// Only ws_status and ws_message cross into this struct; the bmarks array has no counterpart here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__request_bookmarks_unicode
{
	public System.Int32 ws_status;
	public System.String ws_message;
	public static implicit operator c__request_bookmarks_unicode(c__request_bookmarks other)
	{
		return new c__request_bookmarks_unicode()
		{
			ws_status = (System.Int32)other.ws_status,
			ws_message = (System.String)other.ws_message
		};
	}
	/// <summary>
	/// Since the struct has no bookmark list, the rebuilt structure keeps the new c__bookmarks
	/// array from the field initializer, and any bookmarks from before the conversion are not
	/// carried over.
	/// </summary>
	public static implicit operator c__request_bookmarks(c__request_bookmarks_unicode other)
	{
		c__request_bookmarks tmp = new c__request_bookmarks();
		tmp.ws_status = (PBLong)other.ws_status;
		tmp.ws_message = (PBString)other.ws_message;
		return tmp;
	}
}
/// <summary>
/// ANSI counterpart of the bookmark struct, with the same two fields and the same omission of
/// bmarks.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__request_bookmarks_ansi
{
	public System.Int32 ws_status;
	public System.String ws_message;
	public static implicit operator c__request_bookmarks_ansi(c__request_bookmarks other)
	{
		return new c__request_bookmarks_ansi()
		{
			ws_status = (System.Int32)other.ws_status,
			ws_message = (System.String)other.ws_message
		};
	}
	public static implicit operator c__request_bookmarks(c__request_bookmarks_ansi other)
	{
		c__request_bookmarks tmp = new c__request_bookmarks();
		tmp.ws_status = (PBLong)other.ws_status;
		tmp.ws_message = (PBString)other.ws_message;
		return tmp;
	}
}
/// <summary>
/// Tags the class as the PowerBuilder structure request_codes, which gathers many lookup lists into
/// one object.
/// </summary>
[PBGroupAttribute("request_codes", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__request_codes : PBStructure
{
	/// <summary>
	/// The 19 array fields are each replaced by their own Clone result, while the 6 scalar fields
	/// (four strings and two longs) are assigned directly; this matches the 25 positions used when
	/// flattening.
	/// </summary>
	public override Object Clone()
	{
		c__request_codes tmp = (c__request_codes)base.Clone();
		tmp.ws_message = this.ws_message;
		tmp.ws_status = this.ws_status;
		tmp.keyword_dets = (PBUnboundedArray)this.keyword_dets.Clone();
		tmp.ws_edms_system = this.ws_edms_system;
		tmp.edms_message = this.edms_message;
		tmp.other_stats_dets = (PBUnboundedArray)this.other_stats_dets.Clone();
		tmp.priority_det = (PBUnboundedArray)this.priority_det.Clone();
		tmp.facility_type_det = (PBUnboundedArray)this.facility_type_det.Clone();
		tmp.merit_officer_details = (PBUnboundedArray)this.merit_officer_details.Clone();
		tmp.adhoc_officer_details = (PBUnboundedArray)this.adhoc_officer_details.Clone();
		tmp.division_det = (PBUnboundedArray)this.division_det.Clone();
		tmp.department_det = (PBUnboundedArray)this.department_det.Clone();
		tmp.how_received_det = (PBUnboundedArray)this.how_received_det.Clone();
		tmp.centre_det = (PBUnboundedArray)this.centre_det.Clone();
		tmp.name_types_det = (PBUnboundedArray)this.name_types_det.Clone();
		tmp.provider_det = (PBUnboundedArray)this.provider_det.Clone();
		tmp.locality_det = (PBUnboundedArray)this.locality_det.Clone();
		tmp.req_type_dets = (PBUnboundedArray)this.req_type_dets.Clone();
		tmp.address_types_det = (PBUnboundedArray)this.address_types_det.Clone();
		tmp.link_det = (PBUnboundedArray)this.link_det.Clone();
		tmp.backend_link_message = this.backend_link_message;
		tmp.service_types_det = (PBUnboundedArray)this.service_types_det.Clone();
		tmp.list = (PBUnboundedArray)this.list.Clone();
		tmp.closure_code_dets = (PBUnboundedArray)this.closure_code_dets.Clone();
		tmp.next_request_id = this.next_request_id;

		return tmp;
	}
	/// <summary>
	/// Unlike request_bookmarks, the message comes before the status here, and this declaration
	/// order is the one the flattened array follows.
	/// </summary>
	public PBString ws_message = PBString.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;
	[PBArrayAttribute(typeof(c__keyword_details))]
	public PBUnboundedArray keyword_dets = new PBUnboundedArray(typeof(c__keyword_details));
	public PBString ws_edms_system = PBString.DefaultValue;
	public PBString edms_message = PBString.DefaultValue;
	[PBArrayAttribute(typeof(c__other_stats_details))]
	public PBUnboundedArray other_stats_dets = new PBUnboundedArray(typeof(c__other_stats_details));
	[PBArrayAttribute(typeof(c__priority_details))]
	public PBUnboundedArray priority_det = new PBUnboundedArray(typeof(c__priority_details));
	[PBArrayAttribute(typeof(c__facility_type_details))]
	public PBUnboundedArray facility_type_det = new PBUnboundedArray(typeof(c__facility_type_details));
	/// <summary>
	/// Both officer lists hold c__officer_details elements; they differ only by name and by
	/// position, 9 and 10, in the flattened array.
	/// </summary>
	[PBArrayAttribute(typeof(c__officer_details))]
	public PBUnboundedArray merit_officer_details = new PBUnboundedArray(typeof(c__officer_details));
	[PBArrayAttribute(typeof(c__officer_details))]
	public PBUnboundedArray adhoc_officer_details = new PBUnboundedArray(typeof(c__officer_details));
	[PBArrayAttribute(typeof(c__division_details))]
	public PBUnboundedArray division_det = new PBUnboundedArray(typeof(c__division_details));
	[PBArrayAttribute(typeof(c__department_details))]
	public PBUnboundedArray department_det = new PBUnboundedArray(typeof(c__department_details));
	[PBArrayAttribute(typeof(c__how_received_details))]
	public PBUnboundedArray how_received_det = new PBUnboundedArray(typeof(c__how_received_details));
	[PBArrayAttribute(typeof(c__centre_details))]
	public PBUnboundedArray centre_det = new PBUnboundedArray(typeof(c__centre_details));
	[PBArrayAttribute(typeof(c__name_types_details))]
	public PBUnboundedArray name_types_det = new PBUnboundedArray(typeof(c__name_types_details));
	[PBArrayAttribute(typeof(c__provider_details))]
	public PBUnboundedArray provider_det = new PBUnboundedArray(typeof(c__provider_details));
	[PBArrayAttribute(typeof(c__locality_details))]
	public PBUnboundedArray locality_det = new PBUnboundedArray(typeof(c__locality_details));
	[PBArrayAttribute(typeof(c__req_type_details))]
	public PBUnboundedArray req_type_dets = new PBUnboundedArray(typeof(c__req_type_details));
	[PBArrayAttribute(typeof(c__address_types_details))]
	public PBUnboundedArray address_types_det = new PBUnboundedArray(typeof(c__address_types_details));
	[PBArrayAttribute(typeof(c__link_details))]
	public PBUnboundedArray link_det = new PBUnboundedArray(typeof(c__link_details));
	public PBString backend_link_message = PBString.DefaultValue;
	[PBArrayAttribute(typeof(c__service_types_details))]
	public PBUnboundedArray service_types_det = new PBUnboundedArray(typeof(c__service_types_details));
	/// <summary>
	/// The field named list holds c__std_letters elements and sits at position 23 in the flattened
	/// form.
	/// </summary>
	[PBArrayAttribute(typeof(c__std_letters))]
	public PBUnboundedArray list = new PBUnboundedArray(typeof(c__std_letters));
	[PBArrayAttribute(typeof(c__closure_codes_details))]
	public PBUnboundedArray closure_code_dets = new PBUnboundedArray(typeof(c__closure_codes_details));
	/// <summary>
	/// Last field, stored at position 25 of the flattened array.
	/// </summary>
	public PBLong next_request_id = PBLong.DefaultValue;

	public c__request_codes()
	{
	}

	/// <summary>
	/// Unpacks a flattened PBUnboundedArray into a new structure by position, or else casts the
	/// wrapped value directly.
	/// </summary>
	public static explicit operator c__request_codes(PBAny v)
	{
		if(v.Value is PBUnboundedArray)
		{
			PBUnboundedArray wrap = (PBUnboundedArray)v;
			c__request_codes cast = new c__request_codes();
			// Position 1 holds the message here, not the status as in request_bookmarks, so the
			// two structures' flattened forms are not interchangeable.
			cast.ws_message = (PBString)(PBAny)wrap[1];
			cast.ws_status = (PBLong)(PBAny)wrap[2];
			cast.keyword_dets = (PBUnboundedArray)(PBAny)wrap[3];
			cast.ws_edms_system = (PBString)(PBAny)wrap[4];
			cast.edms_message = (PBString)(PBAny)wrap[5];
			cast.other_stats_dets = (PBUnboundedArray)(PBAny)wrap[6];
			cast.priority_det = (PBUnboundedArray)(PBAny)wrap[7];
			cast.facility_type_det = (PBUnboundedArray)(PBAny)wrap[8];
			cast.merit_officer_details = (PBUnboundedArray)(PBAny)wrap[9];
			cast.adhoc_officer_details = (PBUnboundedArray)(PBAny)wrap[10];
			cast.division_det = (PBUnboundedArray)(PBAny)wrap[11];
			cast.department_det = (PBUnboundedArray)(PBAny)wrap[12];
			cast.how_received_det = (PBUnboundedArray)(PBAny)wrap[13];
			cast.centre_det = (PBUnboundedArray)(PBAny)wrap[14];
			cast.name_types_det = (PBUnboundedArray)(PBAny)wrap[15];
			cast.provider_det = (PBUnboundedArray)(PBAny)wrap[16];
			cast.locality_det = (PBUnboundedArray)(PBAny)wrap[17];
			cast.req_type_dets = (PBUnboundedArray)(PBAny)wrap[18];
			cast.address_types_det = (PBUnboundedArray)(PBAny)wrap[19];
			cast.link_det = (PBUnboundedArray)(PBAny)wrap[20];
			cast.backend_link_message = (PBString)(PBAny)wrap[21];
			cast.service_types_det = (PBUnboundedArray)(PBAny)wrap[22];
			cast.list = (PBUnboundedArray)(PBAny)wrap[23];
			cast.closure_code_dets = (PBUnboundedArray)(PBAny)wrap[24];
			// Index 25 is the last slot; an array shorter than this fails on whichever index is
			// missing.
			cast.next_request_id = (PBLong)(PBAny)wrap[25];

			return cast;
		}
		// Any non-array value must already be a c__request_codes instance, or this cast throws.
		return (c__request_codes)v.Value;
	}
	/// <summary>
	/// Adds the 25 fields in declaration order, which the explicit operator's indexes 1 to 25
	/// mirror exactly.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		result.Add(new PBAny(ws_message));
		result.Add(new PBAny(ws_status));
		result.Add(new PBAny(keyword_dets));
		result.Add(new PBAny(ws_edms_system));
		result.Add(new PBAny(edms_message));
		result.Add(new PBAny(other_stats_dets));
		result.Add(new PBAny(priority_det));
		result.Add(new PBAny(facility_type_det));
		result.Add(new PBAny(merit_officer_details));
		result.Add(new PBAny(adhoc_officer_details));
		result.Add(new PBAny(division_det));
		result.Add(new PBAny(department_det));
		result.Add(new PBAny(how_received_det));
		result.Add(new PBAny(centre_det));
		result.Add(new PBAny(name_types_det));
		result.Add(new PBAny(provider_det));
		result.Add(new PBAny(locality_det));
		result.Add(new PBAny(req_type_dets));
		result.Add(new PBAny(address_types_det));
		result.Add(new PBAny(link_det));
		result.Add(new PBAny(backend_link_message));
		result.Add(new PBAny(service_types_det));
		result.Add(new PBAny(list));
		result.Add(new PBAny(closure_code_dets));
		// next_request_id is added last to line up with wrap[25] in the explicit operator.
		result.Add(new PBAny(next_request_id));

		return result;
	}
}
