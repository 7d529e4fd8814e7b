/*
 * Defines four PowerBuilder structure types as PBStructure subclasses. For three of them it also
 * defines a pair of sequential-layout value structs, ANSI and Unicode, that carry only the scalar
 * fields for marshalling. Each structure class has three cooperating members: Clone copies every
 * field, ToUnboundedAnyArray flattens the fields into a PBAny list in declaration order, and the
 * explicit PBAny operator rebuilds an instance from such a list by 1-based position, or casts the
 * boxed value directly when it is not an array. Because the operator reads by position, the Add
 * order and the operator's indices form one contract and must change together. The companion
 * structs have no slot for the nested arrays, so a round trip through them returns an instance
 * whose array field is a freshly constructed one.
 */
using Sybase.PowerBuilder;


/// <summary>
/// Tags the class as a PowerBuilder structure named com_directory_srch_list. Its three members
/// below form slots 1 to 3 of the positional form, in declaration order.
/// </summary>
[PBGroupAttribute("com_directory_srch_list",PBGroupType.Structure,@"c:\devt\merit\belnenor\talrotec.pbl",null)]
public class c__com_directory_srch_list
 : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Starts from base.Clone() cast back to this type, then reassigns each field from this
	/// instance. The two scalars are assigned directly, while the array receives its own Clone()
	/// result, so the copy does not hold the source's array reference.
	/// </summary>
	public override object Clone()
	{
		c__com_directory_srch_list _value_ = (c__com_directory_srch_list) base.Clone();

		_value_.ws_status = this.ws_status; 
		_value_.ws_message = this.ws_message; 
		// Clone returns object, so the result is cast through PBArray to get back the
		// PBUnboundedArray the field is declared as.
		_value_.com_dir_dets = 	(PBUnboundedArray)(PBArray) this.com_dir_dets.Clone();
		return _value_;
	}


	/// <summary>
	/// When the boxed value is an unbounded array, it is read as the positional list that
	/// ToUnboundedAnyArray produces. Any other boxed value is cast straight to this class.
	/// </summary>
	public static explicit operator c__com_directory_srch_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBArray _array_ = (PBUnboundedArray) (PBArray) v;
			c__com_directory_srch_list _value_ = new c__com_directory_srch_list();

			// Indices are 1-based: slot 1 is ws_status, slot 2 ws_message and slot 3 com_dir_dets,
			// matching the Add order in ToUnboundedAnyArray. Swapping them here alone would feed
			// the string slot into the PBLong cast.
			_value_.ws_status = (PBLong)(PBAny)_array_[1]; 
			_value_.ws_message = (PBString)(PBAny)_array_[2]; 
			// Unlike Clone, no Clone() call is made on the nested array here.
			_value_.com_dir_dets = (PBUnboundedArray)(PBArray)(PBAny)_array_[3];
			return _value_;
		}
		else
		{
			return (c__com_directory_srch_list) v.Value;
		}

	}

	/// <summary>
	/// Produces the positional form that the explicit operator reads back. A new field must be
	/// added both here and at the matching index in the operator.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray _values_ = new PBUnboundedAnyArray();

		_values_.Add(new PBAny(ws_status)); 
		_values_.Add(new PBAny(ws_message)); 
		// The array is added as a single element, so the list always has three entries however
		// many entries com_dir_dets holds.
		_values_.Add(new PBAny(com_dir_dets));
		return _values_;
	}




	public PBLong ws_status = PBLong.DefaultValue;


	public PBString ws_message = PBString.DefaultValue;

	/// <summary>
	/// Declares the element type of the unbounded array. The constructor argument on the field
	/// names the same type, and the two should agree.
	/// </summary>
	[PBArrayAttribute(typeof(c__com_directory_details))]

	public PBUnboundedArray com_dir_dets = new PBUnboundedArray(typeof(c__com_directory_details));
}


/// <summary>
/// Sequential layout with Pack=1 keeps the fields in declared order without padding. No CharSet is
/// given, so the string takes the StructLayout default, which is ANSI.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,Pack=1)]
public struct c__com_directory_srch_list_ansi
{
	public int ws_status;

	public string ws_message;


	/// <summary>
	/// Copies only ws_status and ws_message. com_dir_dets has no counterpart in this struct, so its
	/// entries are not carried across.
	/// </summary>
	public static implicit operator c__com_directory_srch_list_ansi (c__com_directory_srch_list other)
	{
		c__com_directory_srch_list_ansi _struct_ = new c__com_directory_srch_list_ansi();

		_struct_.ws_status = (int)other.ws_status; 
		_struct_.ws_message = (string)other.ws_message;
		return _struct_;
	}

	/// <summary>
	/// Builds a new class instance, so com_dir_dets keeps its field initializer rather than any
	/// array the struct came from.
	/// </summary>
	public static implicit operator c__com_directory_srch_list (c__com_directory_srch_list_ansi other)
	{
		c__com_directory_srch_list _struct_ = new c__com_directory_srch_list();

		_struct_.ws_status = (PBLong)other.ws_status; 
		_struct_.ws_message = (PBString)other.ws_message;
		return _struct_;
	}
}


/// <summary>
/// Same members and order as the ANSI struct. The only difference is CharSet.Unicode, which
/// marshals the string as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,CharSet=System.Runtime.InteropServices.CharSet.Unicode,Pack=1)]
public struct c__com_directory_srch_list_unicode
{
	public int ws_status;

	public string ws_message;


	/// <summary>
	/// Converts the same way as the ANSI struct: the scalars are cast, and the array is not carried
	/// in either direction.
	/// </summary>
	public static implicit operator c__com_directory_srch_list_unicode (c__com_directory_srch_list other)
	{
		c__com_directory_srch_list_unicode _struct_ = new c__com_directory_srch_list_unicode();

		_struct_.ws_status = (int)other.ws_status; 
		_struct_.ws_message = (string)other.ws_message;
		return _struct_;
	}

	public static implicit operator c__com_directory_srch_list (c__com_directory_srch_list_unicode other)
	{
		c__com_directory_srch_list _struct_ = new c__com_directory_srch_list();

		_struct_.ws_status = (PBLong)other.ws_status; 
		_struct_.ws_message = (PBString)other.ws_message;
		return _struct_;
	}
}





/// <summary>
/// Seventeen members, so the positional form used by the explicit operator and ToUnboundedAnyArray
/// has slots 1 to 17.
/// </summary>
[PBGroupAttribute("customer_name_details",PBGroupType.Structure,@"c:\devt\merit\belnenor\talrotec.pbl",null)]
public class c__customer_name_details
 : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// udf_dets is the only member replaced by its own Clone() result. The other sixteen are
	/// assigned directly from this instance.
	/// </summary>
	public override object Clone()
	{
		c__customer_name_details _value_ = (c__customer_name_details) base.Clone();

		_value_.name_id = this.name_id; 
		_value_.surname = this.surname; 
		_value_.given_names = this.given_names; 
		_value_.initials = this.initials; 
		_value_.pref_title = this.pref_title; 
		_value_.telephone = this.telephone; 
		_value_.work_phone = this.work_phone; 
		_value_.mobile_no = this.mobile_no; 
		_value_.fax_no = this.fax_no; 
		_value_.email_address = this.email_address; 
		_value_.company_name = this.company_name; 
		_value_.name_ctr = this.name_ctr; 
		_value_.name_type = this.name_type; 
		_value_.udf_dets = 	(PBUnboundedArray)(PBArray) this.udf_dets.Clone(); 
		_value_.address = this.address; 
		_value_.full_name = this.full_name; 
		_value_.responsible_code = this.responsible_code;
		return _value_;
	}


	/// <summary>
	/// The slot type matters: name_id at slot 1 and name_ctr at slot 12 are the two PBLong slots,
	/// and udf_dets at slot 14 is the only array. Every other slot is read as PBString.
	/// </summary>
	public static explicit operator c__customer_name_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBArray _array_ = (PBUnboundedArray) (PBArray) v;
			c__customer_name_details _value_ = new c__customer_name_details();

			_value_.name_id = (PBLong)(PBAny)_array_[1]; 
			_value_.surname = (PBString)(PBAny)_array_[2]; 
			_value_.given_names = (PBString)(PBAny)_array_[3]; 
			_value_.initials = (PBString)(PBAny)_array_[4]; 
			_value_.pref_title = (PBString)(PBAny)_array_[5]; 
			_value_.telephone = (PBString)(PBAny)_array_[6]; 
			_value_.work_phone = (PBString)(PBAny)_array_[7]; 
			_value_.mobile_no = (PBString)(PBAny)_array_[8]; 
			_value_.fax_no = (PBString)(PBAny)_array_[9]; 
			_value_.email_address = (PBString)(PBAny)_array_[10]; 
			_value_.company_name = (PBString)(PBAny)_array_[11]; 
			_value_.name_ctr = (PBLong)(PBAny)_array_[12]; 
			_value_.name_type = (PBString)(PBAny)_array_[13]; 
			// Slot 14 sits between name_type and address. In the companion structs, which omit the
			// array, address follows name_type directly instead.
			_value_.udf_dets = (PBUnboundedArray)(PBArray)(PBAny)_array_[14]; 
			_value_.address = (PBString)(PBAny)_array_[15]; 
			_value_.full_name = (PBString)(PBAny)_array_[16]; 
			_value_.responsible_code = (PBString)(PBAny)_array_[17];
			return _value_;
		}
		else
		{
			return (c__customer_name_details) v.Value;
		}

	}

	/// <summary>
	/// Emits the seventeen fields in the order the operator reads them. udf_dets takes one slot
	/// however many entries it has.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray _values_ = new PBUnboundedAnyArray();

		_values_.Add(new PBAny(name_id)); 
		_values_.Add(new PBAny(surname)); 
		_values_.Add(new PBAny(given_names)); 
		_values_.Add(new PBAny(initials)); 
		_values_.Add(new PBAny(pref_title)); 
		_values_.Add(new PBAny(telephone)); 
		_values_.Add(new PBAny(work_phone)); 
		_values_.Add(new PBAny(mobile_no)); 
		_values_.Add(new PBAny(fax_no)); 
		_values_.Add(new PBAny(email_address)); 
		_values_.Add(new PBAny(company_name)); 
		_values_.Add(new PBAny(name_ctr)); 
		_values_.Add(new PBAny(name_type)); 
		_values_.Add(new PBAny(udf_dets)); 
		_values_.Add(new PBAny(address)); 
		_values_.Add(new PBAny(full_name)); 
		_values_.Add(new PBAny(responsible_code));
		return _values_;
	}




	public PBLong name_id = PBLong.DefaultValue;


	public PBString surname = PBString.DefaultValue;


	public PBString given_names = PBString.DefaultValue;


	public PBString initials = PBString.DefaultValue;


	public PBString pref_title = PBString.DefaultValue;


	public PBString telephone = PBString.DefaultValue;


	public PBString work_phone = PBString.DefaultValue;


	public PBString mobile_no = PBString.DefaultValue;


	public PBString fax_no = PBString.DefaultValue;


	public PBString email_address = PBString.DefaultValue;


	public PBString company_name = PBString.DefaultValue;


	public PBLong name_ctr = PBLong.DefaultValue;


	public PBString name_type = PBString.DefaultValue;

	/// <summary>
	/// Element type of udf_dets. The constructor argument on the field names the same type.
	/// </summary>
	[PBArrayAttribute(typeof(c__udf_details))]

	public PBUnboundedArray udf_dets = new PBUnboundedArray(typeof(c__udf_details));


	public PBString address = PBString.DefaultValue;


	public PBString full_name = PBString.DefaultValue;


	public PBString responsible_code = PBString.DefaultValue;
}


/// <summary>
/// Sixteen fields: the class members minus udf_dets, in class order. name_id and name_ctr are the
/// first and twelfth fields and the only ints, and every other field is a string.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,Pack=1)]
public struct c__customer_name_details_ansi
{
	public int name_id;

	public string surname;

	public string given_names;

	public string initials;

	public string pref_title;

	public string telephone;

	public string work_phone;

	public string mobile_no;

	public string fax_no;

	public string email_address;

	public string company_name;

	public int name_ctr;

	public string name_type;

	public string address;

	public string full_name;

	public string responsible_code;


	/// <summary>
	/// Casts each PBLong to int and each PBString to string. udf_dets is not carried.
	/// </summary>
	public static implicit operator c__customer_name_details_ansi (c__customer_name_details other)
	{
		c__customer_name_details_ansi _struct_ = new c__customer_name_details_ansi();

		_struct_.name_id = (int)other.name_id; 
		_struct_.surname = (string)other.surname; 
		_struct_.given_names = (string)other.given_names; 
		_struct_.initials = (string)other.initials; 
		_struct_.pref_title = (string)other.pref_title; 
		_struct_.telephone = (string)other.telephone; 
		_struct_.work_phone = (string)other.work_phone; 
		_struct_.mobile_no = (string)other.mobile_no; 
		_struct_.fax_no = (string)other.fax_no; 
		_struct_.email_address = (string)other.email_address; 
		_struct_.company_name = (string)other.company_name; 
		_struct_.name_ctr = (int)other.name_ctr; 
		_struct_.name_type = (string)other.name_type; 
		_struct_.address = (string)other.address; 
		_struct_.full_name = (string)other.full_name; 
		_struct_.responsible_code = (string)other.responsible_code;
		return _struct_;
	}

	/// <summary>
	/// Returns a new class instance whose udf_dets is the array from its field initializer, not one
	/// carried from the struct.
	/// </summary>
	public static implicit operator c__customer_name_details (c__customer_name_details_ansi other)
	{
		c__customer_name_details _struct_ = new c__customer_name_details();

		_struct_.name_id = (PBLong)other.name_id; 
		_struct_.surname = (PBString)other.surname; 
		_struct_.given_names = (PBString)other.given_names; 
		_struct_.initials = (PBString)other.initials; 
		_struct_.pref_title = (PBString)other.pref_title; 
		_struct_.telephone = (PBString)other.telephone; 
		_struct_.work_phone = (PBString)other.work_phone; 
		_struct_.mobile_no = (PBString)other.mobile_no; 
		_struct_.fax_no = (PBString)other.fax_no; 
		_struct_.email_address = (PBString)other.email_address; 
		_struct_.company_name = (PBString)other.company_name; 
		_struct_.name_ctr = (PBLong)other.name_ctr; 
		_struct_.name_type = (PBString)other.name_type; 
		_struct_.address = (PBString)other.address; 
		_struct_.full_name = (PBString)other.full_name; 
		_struct_.responsible_code = (PBString)other.responsible_code;
		return _struct_;
	}
}


/// <summary>
/// Same sixteen fields in the same order as the ANSI struct, with strings marshalled as Unicode
/// instead.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,CharSet=System.Runtime.InteropServices.CharSet.Unicode,Pack=1)]
public struct c__customer_name_details_unicode
{
	public int name_id;

	public string surname;

	public string given_names;

	public string initials;

	public string pref_title;

	public string telephone;

	public string work_phone;

	public string mobile_no;

	public string fax_no;

	public string email_address;

	public string company_name;

	public int name_ctr;

	public string name_type;

	public string address;

	public string full_name;

	public string responsible_code;


	/// <summary>
	/// Converts the same way as the ANSI struct, with udf_dets left out in both directions.
	/// </summary>
	public static implicit operator c__customer_name_details_unicode (c__customer_name_details other)
	{
		c__customer_name_details_unicode _struct_ = new c__customer_name_details_unicode();

		_struct_.name_id = (int)other.name_id; 
		_struct_.surname = (string)other.surname; 
		_struct_.given_names = (string)other.given_names; 
		_struct_.initials = (string)other.initials; 
		_struct_.pref_title = (string)other.pref_title; 
		_struct_.telephone = (string)other.telephone; 
		_struct_.work_phone = (string)other.work_phone; 
		_struct_.mobile_no = (string)other.mobile_no; 
		_struct_.fax_no = (string)other.fax_no; 
		_struct_.email_address = (string)other.email_address; 
		_struct_.company_name = (string)other.company_name; 
		_struct_.name_ctr = (int)other.name_ctr; 
		_struct_.name_type = (string)other.name_type; 
		_struct_.address = (string)other.address; 
		_struct_.full_name = (string)other.full_name; 
		_struct_.responsible_code = (string)other.responsible_code;
		return _struct_;
	}

	public static implicit operator c__customer_name_details (c__customer_name_details_unicode other)
	{
		c__customer_name_details _struct_ = new c__customer_name_details();

		_struct_.name_id = (PBLong)other.name_id; 
		_struct_.surname = (PBString)other.surname; 
		_struct_.given_names = (PBString)other.given_names; 
		_struct_.initials = (PBString)other.initials; 
		_struct_.pref_title = (PBString)other.pref_title; 
		_struct_.telephone = (PBString)other.telephone; 
		_struct_.work_phone = (PBString)other.work_phone; 
		_struct_.mobile_no = (PBString)other.mobile_no; 
		_struct_.fax_no = (PBString)other.fax_no; 
		_struct_.email_address = (PBString)other.email_address; 
		_struct_.company_name = (PBString)other.company_name; 
		_struct_.name_ctr = (PBLong)other.name_ctr; 
		_struct_.name_type = (PBString)other.name_type; 
		_struct_.address = (PBString)other.address; 
		_struct_.full_name = (PBString)other.full_name; 
		_struct_.responsible_code = (PBString)other.responsible_code;
		return _struct_;
	}
}





/// <summary>
/// Same member types as c__com_directory_srch_list, but with ws_message first and ws_status second.
/// Slots 1 and 2 of the positional form are therefore swapped, so a list built from one type cannot
/// be read back as the other.
/// </summary>
[PBGroupAttribute("customer_notifications",PBGroupType.Structure,@"c:\devt\merit\belnenor\talrotec.pbl",null)]
public class c__customer_notifications
 : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Copies both scalars directly and gives notify_dets its own Clone() result, so the copy does
	/// not hold the source's array reference.
	/// </summary>
	public override object Clone()
	{
		c__customer_notifications _value_ = (c__customer_notifications) base.Clone();

		_value_.ws_message = this.ws_message; 
		_value_.ws_status = this.ws_status; 
		_value_.notify_dets = 	(PBUnboundedArray)(PBArray) this.notify_dets.Clone();
		return _value_;
	}


	/// <summary>
	/// Slot 1 is read as PBString and slot 2 as PBLong, the reverse of the
	/// c__com_directory_srch_list operator. Slot 3 is the nested array.
	/// </summary>
	public static explicit operator c__customer_notifications(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBArray _array_ = (PBUnboundedArray) (PBArray) v;
			c__customer_notifications _value_ = new c__customer_notifications();

			_value_.ws_message = (PBString)(PBAny)_array_[1]; 
			_value_.ws_status = (PBLong)(PBAny)_array_[2]; 
			_value_.notify_dets = (PBUnboundedArray)(PBArray)(PBAny)_array_[3];
			return _value_;
		}
		else
		{
			return (c__customer_notifications) v.Value;
		}

	}

	/// <summary>
	/// Adds ws_message, ws_status and notify_dets in that order. That yields three entries, which
	/// the operator reads back by position.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray _values_ = new PBUnboundedAnyArray();

		_values_.Add(new PBAny(ws_message)); 
		_values_.Add(new PBAny(ws_status)); 
		_values_.Add(new PBAny(notify_dets));
		return _values_;
	}




	public PBString ws_message = PBString.DefaultValue;


	public PBLong ws_status = PBLong.DefaultValue;

	/// <summary>
	/// The element type here is c__notes_details. It is named both in this attribute and in the
	/// constructor argument on the field.
	/// </summary>
	[PBArrayAttribute(typeof(c__notes_details))]

	public PBUnboundedArray notify_dets = new PBUnboundedArray(typeof(c__notes_details));
}


/// <summary>
/// ws_message precedes ws_status here as well, so the marshalled layout begins with the string
/// field.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,Pack=1)]
public struct c__customer_notifications_ansi
{
	public string ws_message;

	public int ws_status;


	/// <summary>
	/// Copies only the two scalars. notify_dets has no field in this struct.
	/// </summary>
	public static implicit operator c__customer_notifications_ansi (c__customer_notifications other)
	{
		c__customer_notifications_ansi _struct_ = new c__customer_notifications_ansi();

		_struct_.ws_message = (string)other.ws_message; 
		_struct_.ws_status = (int)other.ws_status;
		return _struct_;
	}

	/// <summary>
	/// The returned instance keeps notify_dets at its field initializer.
	/// </summary>
	public static implicit operator c__customer_notifications (c__customer_notifications_ansi other)
	{
		c__customer_notifications _struct_ = new c__customer_notifications();

		_struct_.ws_message = (PBString)other.ws_message; 
		_struct_.ws_status = (PBLong)other.ws_status;
		return _struct_;
	}
}


/// <summary>
/// Same two fields and order as the ANSI struct, with the string marshalled as Unicode.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,CharSet=System.Runtime.InteropServices.CharSet.Unicode,Pack=1)]
public struct c__customer_notifications_unicode
{
	public string ws_message;

	public int ws_status;


	public static implicit operator c__customer_notifications_unicode (c__customer_notifications other)
	{
		c__customer_notifications_unicode _struct_ = new c__customer_notifications_unicode();

		_struct_.ws_message = (string)other.ws_message; 
		_struct_.ws_status = (int)other.ws_status;
		return _struct_;
	}

	public static implicit operator c__customer_notifications (c__customer_notifications_unicode other)
	{
		c__customer_notifications _struct_ = new c__customer_notifications();

		_struct_.ws_message = (PBString)other.ws_message; 
		_struct_.ws_status = (PBLong)other.ws_status;
		return _struct_;
	}
}





/// <summary>
/// Thirteen members and no nested array, so the positional form has slots 1 to 13.
/// </summary>
[PBGroupAttribute("cust_notify_details",PBGroupType.Structure,@"c:\devt\merit\belnenor\talrotec.pbl",null)]
public class c__cust_notify_details
 : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// With no array member, every field is assigned directly from this instance after
	/// base.Clone().
	/// </summary>
	public override object Clone()
	{
		c__cust_notify_details _value_ = (c__cust_notify_details) base.Clone();

		_value_.notification_datetime = this.notification_datetime; 
		_value_.notification_method = this.notification_method; 
		_value_.notification_reason = this.notification_reason; 
		_value_.officer_code = this.officer_code; 
		_value_.officer_name = this.officer_name; 
		_value_.edit_ind = this.edit_ind; 
		_value_.notification_msg = this.notification_msg; 
		_value_.notification_sms = this.notification_sms; 
		_value_.position_no = this.position_no; 
		_value_.notification_subject = this.notification_subject; 
		_value_.attach_name = this.attach_name; 
		_value_.attach_path = this.attach_path; 
		_value_.sms_edit = this.sms_edit;
		return _value_;
	}


	/// <summary>
	/// Slot 1 is the only PBDateTime and slot 9 the only PBLong. The other eleven slots are read as
	/// PBString.
	/// </summary>
	public static explicit operator c__cust_notify_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBArray _array_ = (PBUnboundedArray) (PBArray) v;
			c__cust_notify_details _value_ = new c__cust_notify_details();

			_value_.notification_datetime = (PBDateTime)(PBAny)_array_[1]; 
			_value_.notification_method = (PBString)(PBAny)_array_[2]; 
			_value_.notification_reason = (PBString)(PBAny)_array_[3]; 
			_value_.officer_code = (PBString)(PBAny)_array_[4]; 
			_value_.officer_name = (PBString)(PBAny)_array_[5]; 
			_value_.edit_ind = (PBString)(PBAny)_array_[6]; 
			_value_.notification_msg = (PBString)(PBAny)_array_[7]; 
			_value_.notification_sms = (PBString)(PBAny)_array_[8]; 
			_value_.position_no = (PBLong)(PBAny)_array_[9]; 
			_value_.notification_subject = (PBString)(PBAny)_array_[10]; 
			_value_.attach_name = (PBString)(PBAny)_array_[11]; 
			_value_.attach_path = (PBString)(PBAny)_array_[12]; 
			_value_.sms_edit = (PBString)(PBAny)_array_[13];
			return _value_;
		}
		else
		{
			return (c__cust_notify_details) v.Value;
		}

	}

	/// <summary>
	/// Emits the thirteen fields in the order the operator reads them. Moving notification_datetime
	/// from slot 1, for example, would send a PBString slot into the PBDateTime cast.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray _values_ = new PBUnboundedAnyArray();

		_values_.Add(new PBAny(notification_datetime)); 
		_values_.Add(new PBAny(notification_method)); 
		_values_.Add(new PBAny(notification_reason)); 
		_values_.Add(new PBAny(officer_code)); 
		_values_.Add(new PBAny(officer_name)); 
		_values_.Add(new PBAny(edit_ind)); 
		_values_.Add(new PBAny(notification_msg)); 
		_values_.Add(new PBAny(notification_sms)); 
		_values_.Add(new PBAny(position_no)); 
		_values_.Add(new PBAny(notification_subject)); 
		_values_.Add(new PBAny(attach_name)); 
		_values_.Add(new PBAny(attach_path)); 
		_values_.Add(new PBAny(sms_edit));
		return _values_;
	}




	public PBDateTime notification_datetime = PBDateTime.DefaultValue;


	public PBString notification_method = PBString.DefaultValue;


	public PBString notification_reason = PBString.DefaultValue;


	public PBString officer_code = PBString.DefaultValue;


	public PBString officer_name = PBString.DefaultValue;


	public PBString edit_ind = PBString.DefaultValue;


	public PBString notification_msg = PBString.DefaultValue;


	public PBString notification_sms = PBString.DefaultValue;


	/// <summary>
	/// position_no is the only numeric member and sits at slot 9 of the positional form.
	/// </summary>
	public PBLong position_no = PBLong.DefaultValue;


	public PBString notification_subject = PBString.DefaultValue;


	public PBString attach_name = PBString.DefaultValue;


	public PBString attach_path = PBString.DefaultValue;


	public PBString sms_edit = PBString.DefaultValue;
}
