/*
 * Holds 25 values (address parts, coordinates, a long request_id, several codes and three from/to
 * date pairs) as a PowerBuilder structure, and moves them between three shapes. Clone copies the
 * values field by field onto a base clone. The explicit PBAny conversion rebuilds an instance from
 * a positional PBUnboundedArray, and ToUnboundedAnyArray produces that same positional array.
 * Slots are matched by position only, so the field order in the conversion and in
 * ToUnboundedAnyArray must stay identical.
 */
using Sybase.PowerBuilder;

[PBGroupAttribute("address_list_input", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl")]
public class c__address_list_input : PBStructure
{
	/// <summary>
	/// Takes the object returned by base.Clone and reassigns all 25 fields from this instance. A
	/// field added to the class must be added here too, or it will not be assigned explicitly on
	/// the clone.
	/// </summary>
	public override object Clone()
	{
		c__address_list_input retVal = (c__address_list_input) base.Clone();
		retVal.street_number = street_number;
		retVal.street_suffix = street_suffix;
		retVal.street_name = street_name;
		retVal.street_type = street_type;
		retVal.locality = locality;
		retVal.property_no = property_no;
		retVal.road_resp = road_resp;
		retVal.addr_desc = addr_desc;
		retVal.x_coord = x_coord;
		retVal.y_coord = y_coord;
		retVal.request_id = request_id;
		retVal.priority_code = priority_code;
		retVal.status_code = status_code;
		retVal.division_code = division_code;
		retVal.department_code = department_code;
		retVal.provider = provider;
		retVal.service_code = service_code;
		retVal.request_code = request_code;
		retVal.function_code = function_code;
		retVal.request_date_from = request_date_from;
		retVal.request_date_to = request_date_to;
		retVal.due_date_from = due_date_from;
		retVal.due_date_to = due_date_to;
		retVal.status_date_from = status_date_from;
		retVal.status_date_to = status_date_to;
		return retVal;
	}
	
	/// <summary>
	/// Accepts a PBAny in two forms. When its Value is a PBUnboundedArray, the structure is rebuilt
	/// from slots 1 to 25 in declaration order. Any other Value is cast straight to this type.
	/// </summary>
	public static explicit operator c__address_list_input(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray pb = (PBUnboundedArray) v;
			c__address_list_input newStruct = new c__address_list_input();
			// Indexing starts at 1, which is the first item ToUnboundedAnyArray adds. For example,
			// slot 11 must hold request_id, the only PBLong, and slots 20 to 25 must hold the six
			// PBDate values in from/to order.
			newStruct.street_number = (PBString) (PBAny) pb[1];
            newStruct.street_suffix = (PBString) (PBAny) pb[2];
            newStruct.street_name = (PBString) (PBAny) pb[3];
            newStruct.street_type = (PBString) (PBAny) pb[4];
            newStruct.locality = (PBString) (PBAny) pb[5];
            newStruct.property_no = (PBString) (PBAny) pb[6];
            newStruct.road_resp = (PBString) (PBAny) pb[7];
            newStruct.addr_desc = (PBString) (PBAny) pb[8];
            newStruct.x_coord = (PBString) (PBAny) pb[9];
            newStruct.y_coord = (PBString) (PBAny) pb[10];
            newStruct.request_id = (PBLong) (PBAny) pb[11];
            newStruct.priority_code = (PBString) (PBAny) pb[12];
            newStruct.status_code = (PBString) (PBAny) pb[13];
            newStruct.division_code = (PBString) (PBAny) pb[14];
            newStruct.department_code = (PBString) (PBAny) pb[15];
            newStruct.provider = (PBString) (PBAny) pb[16];
            newStruct.service_code = (PBString) (PBAny) pb[17];
            newStruct.request_code = (PBString) (PBAny) pb[18];
            newStruct.function_code = (PBString) (PBAny) pb[19];
            newStruct.request_date_from = (PBDate) (PBAny) pb[20];
            newStruct.request_date_to = (PBDate) (PBAny) pb[21];
            newStruct.due_date_from = (PBDate) (PBAny) pb[22];
            newStruct.due_date_to = (PBDate) (PBAny) pb[23];
            newStruct.status_date_from = (PBDate) (PBAny) pb[24];
            newStruct.status_date_to = (PBDate) (PBAny) pb[25];
            return newStruct;
		}
		else
		{
			// When the Value is not an array, the PBAny is expected to already wrap an instance of
			// this structure.
			return (c__address_list_input) v.Value;
		}
	}
	
	/// <summary>
	/// Flattens the fields into a new array in exactly the order the PBAny conversion reads them,
	/// so each slot lines up with the field that the conversion assigns from it. Moving one Add
	/// call without the matching read shifts every later value into the wrong field.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray pb = new PBUnboundedAnyArray();
		pb.Add(new PBAny(street_number));
		pb.Add(new PBAny(street_suffix));
		pb.Add(new PBAny(street_name));
		pb.Add(new PBAny(street_type));
		pb.Add(new PBAny(locality));
		pb.Add(new PBAny(property_no));
		pb.Add(new PBAny(road_resp));
		pb.Add(new PBAny(addr_desc));
		pb.Add(new PBAny(x_coord));
		pb.Add(new PBAny(y_coord));
		pb.Add(new PBAny(request_id));
		pb.Add(new PBAny(priority_code));
		pb.Add(new PBAny(status_code));
		pb.Add(new PBAny(division_code));
		pb.Add(new PBAny(department_code));
		pb.Add(new PBAny(provider));
		pb.Add(new PBAny(service_code));
		pb.Add(new PBAny(request_code));
		pb.Add(new PBAny(function_code));
		pb.Add(new PBAny(request_date_from));
		pb.Add(new PBAny(request_date_to));
		pb.Add(new PBAny(due_date_from));
		pb.Add(new PBAny(due_date_to));
		pb.Add(new PBAny(status_date_from));
		pb.Add(new PBAny(status_date_to));
		return pb;
	}
	
	/// <summary>
	/// Every field starts at its type's DefaultValue, and a freshly created instance keeps those
	/// values until they are overwritten. The interop conversions rely on this: they start from new
	/// c__address_list_input().
	/// </summary>
	public PBString street_number = PBString.DefaultValue;
	public PBString street_suffix = PBString.DefaultValue;
	public PBString street_name = PBString.DefaultValue;
	public PBString street_type = PBString.DefaultValue;
	public PBString locality = PBString.DefaultValue;
	public PBString property_no = PBString.DefaultValue;
	public PBString road_resp = PBString.DefaultValue;
	public PBString addr_desc = PBString.DefaultValue;
	public PBString x_coord = PBString.DefaultValue;
	public PBString y_coord = PBString.DefaultValue;
	/// <summary>
	/// request_id is the only long-typed field. The interop structs carry it as an int.
	/// </summary>
	public PBLong request_id = PBLong.DefaultValue;
	public PBString priority_code = PBString.DefaultValue;
	public PBString status_code = PBString.DefaultValue;
	public PBString division_code = PBString.DefaultValue;
	public PBString department_code = PBString.DefaultValue;
	public PBString provider = PBString.DefaultValue;
	public PBString service_code = PBString.DefaultValue;
	public PBString request_code = PBString.DefaultValue;
	public PBString function_code = PBString.DefaultValue;
	/// <summary>
	/// The six dates form three from/to pairs and occupy positions 20 to 25 of the positional
	/// array.
	/// </summary>
	public PBDate request_date_from = PBDate.DefaultValue;
	public PBDate request_date_to = PBDate.DefaultValue;
	public PBDate due_date_from = PBDate.DefaultValue;
	public PBDate due_date_to = PBDate.DefaultValue;
	public PBDate status_date_from = PBDate.DefaultValue;
	public PBDate status_date_to = PBDate.DefaultValue;
}
