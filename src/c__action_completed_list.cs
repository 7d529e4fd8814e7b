using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
	// BEGIN GROUP INFORMATION: Do not edit this information
	// PBGroupName = "action_completed_list"
	// PBGroupType = structure
	// PBPB = c:\devt\merit\belnenor\talrotec.pbl
	[PBGroupAttribute("action_completed_list", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
	public class c__action_completed_list : PBStructure {
		[PBArrayAttribute(typeof(c__action_completed_details))]
		public PBUnboundedArray action_completed_det = new PBUnboundedArray(typeof(c__action_completed_details));
		public PBLong   ws_status = PBLong.DefaultValue;
		public PBString	ws_message = PBString.DefaultValue;
		public PBString	assign_name = PBString.DefaultValue;
		public PBString	finalised_ind = PBString.DefaultValue;
		public PBString	action_format = PBString.DefaultValue;
		public PBString	doc_path = PBString.DefaultValue;
		public PBString	doc_filename = PBString.DefaultValue;

		public override object Clone () {
			c__action_completed_list _structure = (c__action_completed_list)base.Clone ();
			_structure.action_completed_det = (PBUnboundedArray)(this.action_completed_det).Clone ();
			_structure.ws_status = ws_status;
			_structure.ws_message = ws_message;
			_structure.assign_name = assign_name;
			_structure.finalised_ind = finalised_ind;
			_structure.action_format = action_format;
			_structure.doc_path = doc_path;
			_structure.doc_filename = doc_filename;
			return _structure;
		}

		public static explicit operator c__action_completed_list(PBAny v) {
			if(v.Value is PBUnboundedArray) {
				PBUnboundedArray _array = (PBUnboundedArray)(PBArray)v;
				c__action_completed_list _structure = new c__action_completed_list();
				_structure.action_completed_det = (PBUnboundedArray)((PBArray)((PBAny)_array [1]));
				_structure.ws_status = (PBLong)(PBAny)_array [2];
				_structure.ws_message = (PBString)(PBAny)_array [3];
				_structure.assign_name = (PBString)(PBAny)_array [4];
				_structure.finalised_ind = (PBString)(PBAny)_array [5];
				_structure.action_format = (PBString)(PBAny)_array [6];
				_structure.doc_path = (PBString)(PBAny)_array [7];
				_structure.doc_filename = (PBString)(PBAny)_array [8];
				return _structure;
			}
			else {
				return (c__action_completed_list)v.Value;
			}
		}

		public override PBUnboundedAnyArray ToUnboundedAnyArray () {
			PBUnboundedAnyArray _array = new PBUnboundedAnyArray();
			_array.Add(new PBAny(this.action_completed_det));
			_array.Add(new PBAny(this.ws_status));
			_array.Add(new PBAny(this.ws_message));
			_array.Add(new PBAny(this.assign_name));
			_array.Add(new PBAny(this.finalised_ind));
			_array.Add(new PBAny(this.action_format));
			_array.Add(new PBAny(this.doc_path));
			_array.Add(new PBAny(this.doc_filename));
			return _array;
		}
	}
	[StructLayout (LayoutKind.Sequential, Pack=1)]
	public struct c__action_completed_list_ansi {
		public int   ws_status;
		public string	ws_message;
		public string	assign_name;
		public string	finalised_ind;
		public string	action_format;
		public string	doc_path;
		public string	doc_filename;
		public static implicit operator c__action_completed_list_ansi (c__action_completed_list other) {
			return new c__action_completed_list_ansi
			{
				ws_status = other.ws_status,
				ws_message = other.ws_message,
				assign_name = other.assign_name,
				finalised_ind = other.finalised_ind,
				action_format = other.action_format,
				doc_path = other.doc_path,
				doc_filename = other.doc_filename
			};
		}
		public static implicit operator c__action_completed_list (c__action_completed_list_ansi other) {
			c__action_completed_list _structure = new c__action_completed_list ();
			_structure.ws_status = other.ws_status;
			_structure.ws_message = other.ws_message;
			_structure.assign_name = other.assign_name;
			_structure.finalised_ind = other.finalised_ind;
			_structure.action_format = other.action_format;
			_structure.doc_path = other.doc_path;
			_structure.doc_filename = other.doc_filename;
			return _structure;
		}
	}
	[StructLayout (LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
	public struct c__action_completed_list_unicode {
		public int   ws_status;
		public string	ws_message;
		public string	assign_name;
		public string	finalised_ind;
		public string	action_format;
		public string	doc_path;
		public string	doc_filename;
		public static implicit operator c__action_completed_list_unicode (c__action_completed_list other) {
			return new c__action_completed_list_unicode
			{
				ws_status = other.ws_status,
				ws_message = other.ws_message,
				assign_name = other.assign_name,
				finalised_ind = other.finalised_ind,
				action_format = other.action_format,
				doc_path = other.doc_path,
				doc_filename = other.doc_filename
			};
		}
		public static implicit operator c__action_completed_list (c__action_completed_list_unicode other) {
			c__action_completed_list _structure = new c__action_completed_list ();
			_structure.ws_status = other.ws_status;
			_structure.ws_message = other.ws_message;
			_structure.assign_name = other.assign_name;
			_structure.finalised_ind = other.finalised_ind;
			_structure.action_format = other.action_format;
			_structure.doc_path = other.doc_path;
			_structure.doc_filename = other.doc_filename;
			return _structure;
		}
	}
