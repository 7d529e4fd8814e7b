/*
 * Holds a status, an error message, a hash string and a hash blob. It converts them between the
 * runtime's positional any-array form and two sequential-layout structs used for marshaling.
 * ToUnboundedAnyArray writes the four fields in the order the explicit PBAny conversion reads
 * them. Only status, error_message and hashvalue cross into the marshaling structs.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;


[Sybase.PowerBuilder.PBGroup("hash_chk",Sybase.PowerBuilder.PBGroupType.Structure,"c:\\devt\\merit\\belnenor\\velsavik.pbl",null)]
public class c__hash_chk : PBStructure
{
	/// <summary>
	/// Each field, the blob included, is assigned from this instance without a separate Clone call.
	/// </summary>
	public override Object Clone()
	{
		c__hash_chk retval = (c__hash_chk)base.Clone();
		retval.status = this.status;
		retval.error_message = this.error_message;
		retval.hashvalue = this.hashvalue;
		retval.hashblob = this.hashblob;
		return retval;
	}
	public static explicit operator c__hash_chk(PBAny v)
	{
		// Positions are 1-based: 1 status, 2 error_message, 3 hashvalue, 4 hashblob; a value that
		// is not an unbounded array is cast directly.
		if(v.Value is PBUnboundedArray)
		{
			PBUnboundedArray array = (PBUnboundedArray)((PBArray)v);
			c__hash_chk retval = new c__hash_chk();
			retval.status = (PBLong)((PBAny)((PBArray)array)[1]);
			retval.error_message = (PBString)((PBAny)((PBArray)array)[2]);
			retval.hashvalue = (PBString)((PBAny)((PBArray)array)[3]);
			retval.hashblob = (PBBlob)((PBAny)((PBArray)array)[4]);
			return retval;
		}
		return (c__hash_chk)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray retval = new PBUnboundedAnyArray();
		retval.Add(new PBAny(this.status));
		retval.Add(new PBAny(this.error_message));
		retval.Add(new PBAny(this.hashvalue));
		retval.Add(new PBAny(this.hashblob));
		return retval;
	}

	public PBLong status = PBLong.DefaultValue;

	public PBString error_message = PBString.DefaultValue;

	public PBString hashvalue = PBString.DefaultValue;

	/// <summary>
	/// Fourth positional slot; it has no counterpart in the ANSI or Unicode structs.
	/// </summary>
	public PBBlob hashblob = PBBlob.DefaultValue;
	public c__hash_chk()
	{
	}
}

/// <summary>
/// Strings use the default ANSI marshaling, and fields are byte-packed in declaration order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__hash_chk_ansi
{
	public int status;
	public string error_message;
	public string hashvalue;
	public static implicit operator c__hash_chk_ansi(c__hash_chk other)
	{
		c__hash_chk_ansi external = new c__hash_chk_ansi();
		external.status = (int)other.status;
		external.error_message = (string)other.error_message;
		external.hashvalue = (string)other.hashvalue;
		return external;
	}
	/// <summary>
	/// Builds a new structure, so hashblob keeps its default value after converting back.
	/// </summary>
	public static implicit operator c__hash_chk(c__hash_chk_ansi other)
	{
		c__hash_chk ext = new c__hash_chk();
		ext.status = (PBLong)other.status;
		ext.error_message = (PBString)other.error_message;
		ext.hashvalue = (PBString)other.hashvalue;
		return ext;
	}
}

/// <summary>
/// Unicode twin of the ANSI struct: same fields, with strings marshaled as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__hash_chk_unicode
{
	public int status;
	public string error_message;
	public string hashvalue;
	public static implicit operator c__hash_chk_unicode(c__hash_chk other)
	{
		c__hash_chk_unicode external = new c__hash_chk_unicode();
		external.status = (int)other.status;
		external.error_message = (string)other.error_message;
		external.hashvalue = (string)other.hashvalue;
		return external;
	}
	public static implicit operator c__hash_chk(c__hash_chk_unicode other)
	{
		c__hash_chk ext = new c__hash_chk();
		ext.status = (PBLong)other.status;
		ext.error_message = (PBString)other.error_message;
		ext.hashvalue = (PBString)other.hashvalue;
		return ext;
	}
}
