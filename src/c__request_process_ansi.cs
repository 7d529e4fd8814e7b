/*
 * Gives a flat, sequentially laid-out struct form of c__request_process that carries only its 32
 * scalar fields; none of the 12 arrays appear here. Two implicit operators convert between the
 * struct and the PowerBuilder structure, casting each PB value to or from a CLR type. Because
 * arrays are not carried, converting a record to this struct and back gives a record whose array
 * fields are the new instances from its field initializers.
 */
using System;
using System.Data.Common;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;


/// <summary>
/// Sequential layout with Pack = 1 places the fields in declaration order with no padding between
/// them. Reordering, adding or retyping a field therefore changes the layout seen by anything that
/// marshals this struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__request_process_ansi
{
		/// <summary>
		/// The fields follow the scalar order of c__request_process with the array fields skipped,
		/// so for example req_final_ind is directly followed by req_colour_r.
		/// </summary>
		public int request_id;
		public string request_description;
		public string centre_name;
		public string priority_txt;
		public string priority_code;
		public string status_txt;
		public string status_code;
		public string srf_txt;
		public string service_code;
		public string request_code;
		public string function_code;
		public string customer_txt;
		public int customer_id;
		public string via_txt;
		public string location_txt;
		public int location_id;
		public DateTime req_received_dt;
		public string responsible_txt;
		public string responsible_code;
		public DateTime req_due_dt;
		public string req_final_ind;
		public short req_colour_r;
		public short req_colour_g;
		public short req_colour_b;
		public string ws_message;
		public int ws_status;
		public string count_only_ind;
		public string notify_customer_ind;
		public string customer_type;
		public string linked_officer_code;
		public string facility_name;
		public int facility_id;

		/// <summary>
		/// Copies each scalar field through an explicit cast from its PB type to int, short, string
		/// or DateTime. The array fields of other are not read. A null other throws
		/// NullReferenceException on the first field access.
		/// </summary>
		public static implicit operator c__request_process_ansi(c__request_process other)
		{
			return new c__request_process_ansi{ 
				request_id= (int) other.request_id, 
			   request_description= (string) other.request_description, 
				centre_name= (string) other.centre_name, 
				priority_txt= (string) other.priority_txt, 
				priority_code= (string) other.priority_code, 
				status_txt= (string) other.status_txt, 
				status_code= (string) other.status_code, 
				srf_txt= (string) other.srf_txt, 
				service_code= (string) other.service_code, 
				request_code= (string) other.request_code, 
				function_code= (string) other.function_code, 
				customer_txt= (string) other.customer_txt, 
				customer_id= (int) other.customer_id, 
				via_txt= (string) other.via_txt, 
				location_txt= (string) other.location_txt, 
				location_id= (int) other.location_id, 
				req_received_dt= (DateTime) other.req_received_dt, 
				responsible_txt= (string) other.responsible_txt, 
				responsible_code= (string) other.responsible_code, 
				req_due_dt= (DateTime) other.req_due_dt, 
				req_final_ind= (string) other.req_final_ind, 
				req_colour_r= (short) other.req_colour_r, 
				req_colour_g= (short) other.req_colour_g, 
				req_colour_b= (short) other.req_colour_b, 
				ws_message= (string) other.ws_message, 
				ws_status= (int) other.ws_status, 
				count_only_ind= (string) other.count_only_ind, 
				notify_customer_ind= (string) other.notify_customer_ind, 
				customer_type= (string) other.customer_type, 
				linked_officer_code= (string) other.linked_officer_code, 
				facility_name= (string) other.facility_name, 
				facility_id= (int) other.facility_id};
		}

		/// <summary>
		/// Starts from a new c__request_process, so every field not set below, which means all 12
		/// arrays, keeps its initializer value. Each CLR value is cast back to its PB type, for
		/// example the colour shorts back to PBInt.
		/// </summary>
		public static implicit operator c__request_process(c__request_process_ansi other)
		{
			c__request_process ret = new c__request_process();
		
			ret.request_id= (PBLong) other.request_id;
 			ret.request_description=	(PBString) other.request_description; 
ret.centre_name=	(PBString) other.centre_name; 
ret.priority_txt=	(PBString) other.priority_txt; 
ret.priority_code=	(PBString) other.priority_code; 
ret.status_txt=	(PBString) other.status_txt; 
ret.status_code=	(PBString) other.status_code; 
ret.srf_txt=	(PBString) other.srf_txt; 
ret.service_code=	(PBString) other.service_code; 
ret.request_code=	(PBString) other.request_code; 
ret.function_code=	(PBString) other.function_code; 
ret.customer_txt=	(PBString) other.customer_txt; 
			ret.customer_id= (PBLong) other.customer_id;
		
 			ret.via_txt=	(PBString) other.via_txt; 
ret.location_txt=	(PBString) other.location_txt; 
			ret.location_id= (PBLong) other.location_id;
		
			ret.req_received_dt= (PBDateTime) other.req_received_dt;
		
 			ret.responsible_txt=	(PBString) other.responsible_txt; 
ret.responsible_code=	(PBString) other.responsible_code; 
			ret.req_due_dt= (PBDateTime) other.req_due_dt;
		
 			ret.req_final_ind=	(PBString) other.req_final_ind; 
			ret.req_colour_r= (PBInt) other.req_colour_r;
		
			ret.req_colour_g= (PBInt) other.req_colour_g;
		
			ret.req_colour_b= (PBInt) other.req_colour_b;
		
 			ret.ws_message=	(PBString) other.ws_message; 
			ret.ws_status= (PBLong) other.ws_status;
		
 			ret.count_only_ind=	(PBString) other.count_only_ind; 
ret.notify_customer_ind=	(PBString) other.notify_customer_ind; 
ret.customer_type=	(PBString) other.customer_type; 
ret.linked_officer_code=	(PBString) other.linked_officer_code; 
ret.facility_name=	(PBString) other.facility_name; 
			ret.facility_id= (PBLong) other.facility_id;
		
			// The returned record is a new object, separate from any record that the struct was
			// first built from.
			return ret;
	}
}
