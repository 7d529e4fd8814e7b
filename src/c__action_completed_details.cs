using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
	// BEGIN GROUP INFORMATION: Do not edit this information
	// PBGroupName = "action_completed_details"
	// PBGroupType = structure
	// PBPB = c:\devt\merit\belnenor\talrotec.pbl
	[PBGroupAttribute("action_completed_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
	public class c__action_completed_details : PBStructure {
		public PBString	service_code = PBString.DefaultValue;
		public PBString	request_code = PBString.DefaultValue;
		public PBString	function_code = PBString.DefaultValue;
		public PBString	assign_code = PBString.DefaultValue;
		public PBString	action_code = PBString.DefaultValue;
		public PBString	action_name = PBString.DefaultValue;
		public PBString	active_ind = PBString.DefaultValue;
		public PBString	status_code = PBString.DefaultValue;
		public PBString	allow_man_ind = PBString.DefaultValue;
		public PBString	true_false_ind = PBString.DefaultValue;
		public PBString	note_ind = PBString.DefaultValue;
		public PBString	resubmit = PBString.DefaultValue;
		public PBString	outcome_finalised = PBString.DefaultValue;
		public PBString	email_notify_message = PBString.DefaultValue;
		public PBString	email_notify_subject = PBString.DefaultValue;
		public PBString	email_notify_doc = PBString.DefaultValue;
		public PBString	sms_notify_message = PBString.DefaultValue;
		public PBString	edit_cust_notify = PBString.DefaultValue;
		public PBLong   help_notes = PBLong.DefaultValue;

		public override object Clone () {
			c__action_completed_details _structure = (c__action_completed_details)base.Clone ();
			_structure.service_code = service_code;
			_structure.request_code = request_code;
			_structure.function_code = function_code;
			_structure.assign_code = assign_code;
			_structure.action_code = action_code;
			_structure.action_name = action_name;
			_structure.active_ind = active_ind;
			_structure.status_code = status_code;
			_structure.allow_man_ind = allow_man_ind;
			_structure.true_false_ind = true_false_ind;
			_structure.note_ind = note_ind;
			_structure.resubmit = resubmit;
			_structure.outcome_finalised = outcome_finalised;
			_structure.email_notify_message = email_notify_message;
			_structure.email_notify_subject = email_notify_subject;
			_structure.email_notify_doc = email_notify_doc;
			_structure.sms_notify_message = sms_notify_message;
			_structure.edit_cust_notify = edit_cust_notify;
			_structure.help_notes = help_notes;
			return _structure;
		}

		public static explicit operator c__action_completed_details(PBAny v) {
			if(v.Value is PBUnboundedArray) {
				PBUnboundedArray _array = (PBUnboundedArray)(PBArray)v;
				c__action_completed_details _structure = new c__action_completed_details();
				_structure.service_code = (PBString)(PBAny)_array [1];
				_structure.request_code = (PBString)(PBAny)_array [2];
				_structure.function_code = (PBString)(PBAny)_array [3];
				_structure.assign_code = (PBString)(PBAny)_array [4];
				_structure.action_code = (PBString)(PBAny)_array [5];
				_structure.action_name = (PBString)(PBAny)_array [6];
				_structure.active_ind = (PBString)(PBAny)_array [7];
				_structure.status_code = (PBString)(PBAny)_array [8];
				_structure.allow_man_ind = (PBString)(PBAny)_array [9];
				_structure.true_false_ind = (PBString)(PBAny)_array [10];
				_structure.note_ind = (PBString)(PBAny)_array [11];
				_structure.resubmit = (PBString)(PBAny)_array [12];
				_structure.outcome_finalised = (PBString)(PBAny)_array [13];
				_structure.email_notify_message = (PBString)(PBAny)_array [14];
				_structure.email_notify_subject = (PBString)(PBAny)_array [15];
				_structure.email_notify_doc = (PBString)(PBAny)_array [16];
				_structure.sms_notify_message = (PBString)(PBAny)_array [17];
				_structure.edit_cust_notify = (PBString)(PBAny)_array [18];
				_structure.help_notes = (PBLong)(PBAny)_array [19];
				return _structure;
			}
			else {
				return (c__action_completed_details)v.Value;
			}
		}

		public override PBUnboundedAnyArray ToUnboundedAnyArray () {
			PBUnboundedAnyArray _array = new PBUnboundedAnyArray();
			_array.Add(new PBAny(this.service_code));
			_array.Add(new PBAny(this.request_code));
			_array.Add(new PBAny(this.function_code));
			_array.Add(new PBAny(this.assign_code));
			_array.Add(new PBAny(this.action_code));
			_array.Add(new PBAny(this.action_name));
			_array.Add(new PBAny(this.active_ind));
			_array.Add(new PBAny(this.status_code));
			_array.Add(new PBAny(this.allow_man_ind));
			_array.Add(new PBAny(this.true_false_ind));
			_array.Add(new PBAny(this.note_ind));
			_array.Add(new PBAny(this.resubmit));
			_array.Add(new PBAny(this.outcome_finalised));
			_array.Add(new PBAny(this.email_notify_message));
			_array.Add(new PBAny(this.email_notify_subject));
			_array.Add(new PBAny(this.email_notify_doc));
			_array.Add(new PBAny(this.sms_notify_message));
			_array.Add(new PBAny(this.edit_cust_notify));
			_array.Add(new PBAny(this.help_notes));
			return _array;
		}
	}
	[StructLayout (LayoutKind.Sequential, Pack=1)]
	public struct c__action_completed_details_ansi {
		public string	service_code;
		public string	request_code;
		public string	function_code;
		public string	assign_code;
		public string	action_code;
		public string	action_name;
		public string	active_ind;
		public string	status_code;
		public string	allow_man_ind;
		public string	true_false_ind;
		public string	note_ind;
		public string	resubmit;
		public string	outcome_finalised;
		public string	email_notify_message;
		public string	email_notify_subject;
		public string	email_notify_doc;
		public string	sms_notify_message;
		public string	edit_cust_notify;
		public int   help_notes;
		public static implicit operator c__action_completed_details_ansi (c__action_completed_details other) {
			return new c__action_completed_details_ansi
			{
				service_code = other.service_code,
				request_code = other.request_code,
				function_code = other.function_code,
				assign_code = other.assign_code,
				action_code = other.action_code,
				action_name = other.action_name,
				active_ind = other.active_ind,
				status_code = other.status_code,
				allow_man_ind = other.allow_man_ind,
				true_false_ind = other.true_false_ind,
				note_ind = other.note_ind,
				resubmit = other.resubmit,
				outcome_finalised = other.outcome_finalised,
				email_notify_message = other.email_notify_message,
				email_notify_subject = other.email_notify_subject,
				email_notify_doc = other.email_notify_doc,
				sms_notify_message = other.sms_notify_message,
				edit_cust_notify = other.edit_cust_notify,
				help_notes = other.help_notes
			};
		}
		public static implicit operator c__action_completed_details (c__action_completed_details_ansi other) {
			c__action_completed_details _structure = new c__action_completed_details ();
			_structure.service_code = other.service_code;
			_structure.request_code = other.request_code;
			_structure.function_code = other.function_code;
			_structure.assign_code = other.assign_code;
			_structure.action_code = other.action_code;
			_structure.action_name = other.action_name;
			_structure.active_ind = other.active_ind;
			_structure.status_code = other.status_code;
			_structure.allow_man_ind = other.allow_man_ind;
			_structure.true_false_ind = other.true_false_ind;
			_structure.note_ind = other.note_ind;
			_structure.resubmit = other.resubmit;
			_structure.outcome_finalised = other.outcome_finalised;
			_structure.email_notify_message = other.email_notify_message;
			_structure.email_notify_subject = other.email_notify_subject;
			_structure.email_notify_doc = other.email_notify_doc;
			_structure.sms_notify_message = other.sms_notify_message;
			_structure.edit_cust_notify = other.edit_cust_notify;
			_structure.help_notes = other.help_notes;
			return _structure;
		}
	}
	[StructLayout (LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
	public struct c__action_completed_details_unicode {
		public string	service_code;
		public string	request_code;
		public string	function_code;
		public string	assign_code;
		public string	action_code;
		public string	action_name;
		public string	active_ind;
		public string	status_code;
		public string	allow_man_ind;
		public string	true_false_ind;
		public string	note_ind;
		public string	resubmit;
		public string	outcome_finalised;
		public string	email_notify_message;
		public string	email_notify_subject;
		public string	email_notify_doc;
		public string	sms_notify_message;
		public string	edit_cust_notify;
		public int   help_notes;
		public static implicit operator c__action_completed_details_unicode (c__action_completed_details other) {
			return new c__action_completed_details_unicode
			{
				service_code = other.service_code,
				request_code = other.request_code,
				function_code = other.function_code,
				assign_code = other.assign_code,
				action_code = other.action_code,
				action_name = other.action_name,
				active_ind = other.active_ind,
				status_code = other.status_code,
				allow_man_ind = other.allow_man_ind,
				true_false_ind = other.true_false_ind,
				note_ind = other.note_ind,
				resubmit = other.resubmit,
				outcome_finalised = other.outcome_finalised,
				email_notify_message = other.email_notify_message,
				email_notify_subject = other.email_notify_subject,
				email_notify_doc = other.email_notify_doc,
				sms_notify_message = other.sms_notify_message,
				edit_cust_notify = other.edit_cust_notify,
				help_notes = other.help_notes
			};
		}
		public static implicit operator c__action_completed_details (c__action_completed_details_unicode other) {
			c__action_completed_details _structure = new c__action_completed_details ();
			_structure.service_code = other.service_code;
			_structure.request_code = other.request_code;
			_structure.function_code = other.function_code;
			_structure.assign_code = other.assign_code;
			_structure.action_code = other.action_code;
			_structure.action_name = other.action_name;
			_structure.active_ind = other.active_ind;
			_structure.status_code = other.status_code;
			_structure.allow_man_ind = other.allow_man_ind;
			_structure.true_false_ind = other.true_false_ind;
			_structure.note_ind = other.note_ind;
			_structure.resubmit = other.resubmit;
			_structure.outcome_finalised = other.outcome_finalised;
			_structure.email_notify_message = other.email_notify_message;
			_structure.email_notify_subject = other.email_notify_subject;
			_structure.email_notify_doc = other.email_notify_doc;
			_structure.sms_notify_message = other.sms_notify_message;
			_structure.edit_cust_notify = other.edit_cust_notify;
			_structure.help_notes = other.help_notes;
			return _structure;
		}
	}
