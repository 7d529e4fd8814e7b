/*
 * Defines a flat, ANSI-marshalled struct for a request input, with implicit conversions to and
 * from c__request_input. It carries only the 22 scalar fields. The seven array fields have no
 * counterpart here, so they are neither copied out nor restored.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Sequential layout with one-byte packing and the default ANSI strings, so the native reader must
/// match this field order and packing exactly.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__request_input_ansi
{
	public int request_id;
	public string service_type;
	public string request_type;
	public string function_type;
	public string issue_type;
	public DateTime request_datetime;
	public DateTime due_datetime;
	public string count_only;
	public string centre;
	public string priority;
	public string refer_no;
	public string input_by;
	public string how_received;
	public string request_description;
	public string request_instruction;
	public int ws_status;
	public string ws_message;
	public string notify_insurance_officer;
	public string notify_customer;
	public string customer_notify_msg;
	public string customer_sms_msg;
	public string cancel_oninput_notify;
	
	/// <summary>
	/// Copies each scalar field. Assigning PBLong to int, PBString to string and PBDateTime to
	/// DateTime relies on conversions defined by those PowerBuilder types.
	/// </summary>
	public static implicit operator c__request_input_ansi(c__request_input other)
	{
		c__request_input_ansi result = new c__request_input_ansi();
		result.request_id = other.request_id;
		result.service_type = other.service_type;
		result.request_type = other.request_type;
		result.function_type = other.function_type;
		result.issue_type = other.issue_type;
		result.request_datetime = other.request_datetime;
		result.due_datetime = other.due_datetime;
		result.count_only = other.count_only;
		result.centre = other.centre;
		result.priority = other.priority;
		result.refer_no = other.refer_no;
		result.input_by = other.input_by;
		result.how_received = other.how_received;
		result.request_description = other.request_description;
		result.request_instruction = other.request_instruction;
		result.ws_status = other.ws_status;
		result.ws_message = other.ws_message;
		result.notify_insurance_officer = other.notify_insurance_officer;
		result.notify_customer = other.notify_customer;
		result.customer_notify_msg = other.customer_notify_msg;
		result.customer_sms_msg = other.customer_sms_msg;
		result.cancel_oninput_notify = other.cancel_oninput_notify;
		return result;
	}

    /// <summary>
    /// Creates a new c__request_input and fills only the scalar fields. Its array fields keep their
    /// initial empty arrays, so converting a request to this struct and back returns it without its
    /// detail lists.
    /// </summary>
    public static implicit operator c__request_input(c__request_input_ansi other)
    {
        c__request_input result = new c__request_input();
		result.request_id = other.request_id;
		result.service_type = other.service_type;
		result.request_type = other.request_type;
		result.function_type = other.function_type;
		result.issue_type = other.issue_type;
		result.request_datetime = other.request_datetime;
		result.due_datetime = other.due_datetime;
		result.count_only = other.count_only;
		result.centre = other.centre;
		result.priority = other.priority;
		result.refer_no = other.refer_no;
		result.input_by = other.input_by;
		result.how_received = other.how_received;
		result.request_description = other.request_description;
		result.request_instruction = other.request_instruction;
		result.ws_status = other.ws_status;
		result.ws_message = other.ws_message;
		result.notify_insurance_officer = other.notify_insurance_officer;
		result.notify_customer = other.notify_customer;
		result.customer_notify_msg = other.customer_notify_msg;
		result.customer_sms_msg = other.customer_sms_msg;
		result.cancel_oninput_notify = other.cancel_oninput_notify;
        return result;
    }
}
