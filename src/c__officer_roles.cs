/*
 * Holds an array of c__officer_role_details entries together with a status number, a message and a
 * security group string, as a PowerBuilder structure. The ansi struct mirrors only the three
 * single values, so converting through it drops merit_roles. The explicit operator and
 * ToUnboundedAnyArray share a four-slot order: roles array, status, message, security group.
 */
using System.Data.Common;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__officer_roles_ansi {
    public int ws_status;
    
    public string ws_message;
    
    public string security_group;

    public static implicit operator c__officer_roles_ansi (c__officer_roles other) {
        c__officer_roles_ansi ret;
        ret.ws_status = (int)other.ws_status;
        ret.ws_message = (string)other.ws_message;
        ret.security_group = (string)other.security_group;
        return ret;
    }

    /// <summary>
    /// The new instance's merit_roles is the fresh array from its field initializer, since the
    /// struct has no roles to copy.
    /// </summary>
    public static implicit operator c__officer_roles (c__officer_roles_ansi other) {
        c__officer_roles ret = new c__officer_roles();
        ret.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
        ret.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
        ret.security_group = (Sybase.PowerBuilder.PBString)other.security_group;
        return ret;
    }
}

[Sybase.PowerBuilder.PBGroupAttribute("officer_roles", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__officer_roles : Sybase.PowerBuilder.PBStructure {
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(c__officer_role_details))]
    public Sybase.PowerBuilder.PBUnboundedArray merit_roles = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__officer_role_details));
    
    public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
    
    public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
    
    public Sybase.PowerBuilder.PBString security_group = Sybase.PowerBuilder.PBString.DefaultValue;

    public override object Clone() {
        c__officer_roles __pbvalue = (c__officer_roles)base.Clone();
        // merit_roles is set from the array's Clone call rather than assigned, so the copy does
        // not take this instance's array reference.
        __pbvalue.merit_roles = (PBUnboundedArray)(this.merit_roles).Clone();
        __pbvalue.ws_status = this.ws_status;
        __pbvalue.ws_message = this.ws_message;
        __pbvalue.security_group = this.security_group;
        return __pbvalue;
    }

    public static explicit operator c__officer_roles (PBAny v) {
        if ((v.Value is PBUnboundedArray)) {
            PBUnboundedArray __pbanyarray = (PBUnboundedArray)(PBArray)v;
            c__officer_roles result = new c__officer_roles();
            // Slot 1 must hold the roles array. The other fields sit one slot later than their
            // place in the ansi struct: ws_status is the struct's first field but is read from
            // slot 2, and security_group, the third, from slot 4.
            result.merit_roles = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)__pbanyarray)[1];
            result.ws_status = (Sybase.PowerBuilder.PBLong)(PBAny)((PBArray)__pbanyarray)[2];
            result.ws_message = (Sybase.PowerBuilder.PBString)(PBAny)((PBArray)__pbanyarray)[3];
            result.security_group = (Sybase.PowerBuilder.PBString)(PBAny)((PBArray)__pbanyarray)[4];
            return result;
        } else {
            return (c__officer_roles)(v.Value);
        }
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray __pbanyarray = new PBUnboundedAnyArray();
        __pbanyarray.Add(new PBAny(this.merit_roles));
        __pbanyarray.Add(new PBAny(this.ws_status));
        __pbanyarray.Add(new PBAny(this.ws_message));
        __pbanyarray.Add(new PBAny(this.security_group));
        return __pbanyarray;
    }

    public c__officer_roles () {}
}
