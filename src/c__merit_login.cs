/*
 * Holds the outcome of a login step as a PowerBuilder structure. It carries a status code and
 * message, two database connection results, login, officer-option, security and screen-setting
 * details, four unbounded arrays of detail records, and several text settings. Clone, the PBAny
 * conversion and ToUnboundedAnyArray each walk the same 21 fields. The conversion reads positions
 * 1 to 21 in exactly the order ToUnboundedAnyArray appends them. So any added, removed or
 * reordered field must be changed in all three places, and in the ansi and unicode structs too.
 */
using Sybase.PowerBuilder;

[PBGroup("merit_login", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__merit_login : PBStructure
{
  public PBString ws_message = PBString.DefaultValue;
  public PBLong ws_status = PBLong.DefaultValue;
  /// <summary>
  /// Each nested structure is created through the current session's CreateInstance, which is what
  /// lets Clone call Clone on it directly. The as cast gives null only if the created instance is
  /// not of the requested type.
  /// </summary>
  public c__db_connection_result merit_db_connection_result = PBSessionBase.GetCurrentSession().CreateInstance(typeof (c__db_connection_result)) as c__db_connection_result;
  public c__db_connection_result prop_db_connection_result = PBSessionBase.GetCurrentSession().CreateInstance(typeof (c__db_connection_result)) as c__db_connection_result;
  public c__login_result login_dets = PBSessionBase.GetCurrentSession().CreateInstance(typeof (c__login_result)) as c__login_result;

  /// <summary>
  /// The four unbounded arrays start as new arrays of their element type. Clone and the PBAny
  /// conversion carry them, but the ansi and unicode structs have no field for them.
  /// </summary>
  [PBArray(typeof (c__merit_ini_details))]
  public PBUnboundedArray merit_ini_det = new PBUnboundedArray(typeof (c__merit_ini_details));
  public c__officer_options officer_option_dets = PBSessionBase.GetCurrentSession().CreateInstance(typeof (c__officer_options)) as c__officer_options;

  [PBArray(typeof (c__screen_details))]
  public PBUnboundedArray screen_dets = new PBUnboundedArray(typeof (c__screen_details));

  [PBArray(typeof (c__officer_role_details))]
  public PBUnboundedArray merit_roles = new PBUnboundedArray(typeof (c__officer_role_details));
  public c__traveller_security traveller_security_det = PBSessionBase.GetCurrentSession().CreateInstance(typeof (c__traveller_security)) as c__traveller_security;
  public c__detail_screen_setting screen_settings_det = PBSessionBase.GetCurrentSession().CreateInstance(typeof (c__detail_screen_setting)) as c__detail_screen_setting;
  public PBString ws_edms_system = PBString.DefaultValue;
  public PBString edms_message = PBString.DefaultValue;

  [PBArray(typeof (c__link_details))]
  public PBUnboundedArray link_det = new PBUnboundedArray(typeof (c__link_details));
  public PBString backend_link_message = PBString.DefaultValue;
  public PBString property_system = PBString.DefaultValue;
  public PBString show_name_udf = PBString.DefaultValue;
  public PBString show_address_udf = PBString.DefaultValue;
  public PBString show_facility_udf = PBString.DefaultValue;
  public PBString asset_system = PBString.DefaultValue;
  public PBString show_facility = PBString.DefaultValue;

  /// <summary>
  /// Starts from base.Clone and then sets every field again. Nested structures and arrays get their
  /// own Clone, so the copy does not share them with the original. String and long values are
  /// assigned as they stand.
  /// </summary>
  public override object Clone()
  {
    c__merit_login cMeritLogin = (c__merit_login) base.Clone();
    cMeritLogin.ws_message = this.ws_message;
    cMeritLogin.ws_status = this.ws_status;
    cMeritLogin.merit_db_connection_result = (c__db_connection_result) this.merit_db_connection_result.Clone();
    cMeritLogin.prop_db_connection_result = (c__db_connection_result) this.prop_db_connection_result.Clone();
    cMeritLogin.login_dets = (c__login_result) this.login_dets.Clone();
    cMeritLogin.merit_ini_det = (PBUnboundedArray) this.merit_ini_det.Clone();
    cMeritLogin.officer_option_dets = (c__officer_options) this.officer_option_dets.Clone();
    cMeritLogin.screen_dets = (PBUnboundedArray) this.screen_dets.Clone();
    cMeritLogin.merit_roles = (PBUnboundedArray) this.merit_roles.Clone();
    cMeritLogin.traveller_security_det = (c__traveller_security) this.traveller_security_det.Clone();
    cMeritLogin.screen_settings_det = (c__detail_screen_setting) this.screen_settings_det.Clone();
    cMeritLogin.ws_edms_system = this.ws_edms_system;
    cMeritLogin.edms_message = this.edms_message;
    cMeritLogin.link_det = (PBUnboundedArray) this.link_det.Clone();
    cMeritLogin.backend_link_message = this.backend_link_message;
    cMeritLogin.property_system = this.property_system;
    cMeritLogin.show_name_udf = this.show_name_udf;
    cMeritLogin.show_address_udf = this.show_address_udf;
    cMeritLogin.show_facility_udf = this.show_facility_udf;
    cMeritLogin.asset_system = this.asset_system;
    cMeritLogin.show_facility = this.show_facility;
    return cMeritLogin;
  }

  /// <summary>
  /// Accepts either a PBAny holding the structure itself or one holding an unbounded array of its
  /// fields, such as ToUnboundedAnyArray produces. Any other content goes through a direct cast. A
  /// value of another type therefore throws InvalidCastException, and a null value gives null.
  /// </summary>
  public static explicit operator c__merit_login(PBAny v)
  {
    if (v.Value is PBUnboundedArray)
    {
      // Elements are read by 1-based position: element 1 becomes ws_message, 2 becomes ws_status,
      // 6 becomes merit_ini_det, and so on up to 21 for show_facility. The array is expected to
      // hold all 21 fields in this order, each of a type the matching cast accepts.
      PBUnboundedArray pbUnboundedArray = (PBUnboundedArray) (PBArray) v;
      return new c__merit_login()
      {
        ws_message = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[1],
        ws_status = (PBLong) (PBAny) ((PBArray) pbUnboundedArray)[2],
        merit_db_connection_result = (c__db_connection_result) (PBAny) ((PBArray) pbUnboundedArray)[3],
        prop_db_connection_result = (c__db_connection_result) (PBAny) ((PBArray) pbUnboundedArray)[4],
        login_dets = (c__login_result) (PBAny) ((PBArray) pbUnboundedArray)[5],
        merit_ini_det = (PBUnboundedArray) (PBArray) (PBAny) ((PBArray) pbUnboundedArray)[6],
        officer_option_dets = (c__officer_options) (PBAny) ((PBArray) pbUnboundedArray)[7],
        screen_dets = (PBUnboundedArray) (PBArray) (PBAny) ((PBArray) pbUnboundedArray)[8],
        merit_roles = (PBUnboundedArray) (PBArray) (PBAny) ((PBArray) pbUnboundedArray)[9],
        traveller_security_det = (c__traveller_security) (PBAny) ((PBArray) pbUnboundedArray)[10],
        screen_settings_det = (c__detail_screen_setting) (PBAny) ((PBArray) pbUnboundedArray)[11],
        ws_edms_system = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[12],
        edms_message = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[13],
        link_det = (PBUnboundedArray) (PBArray) (PBAny) ((PBArray) pbUnboundedArray)[14],
        backend_link_message = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[15],
        property_system = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[16],
        show_name_udf = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[17],
        show_address_udf = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[18],
        show_facility_udf = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[19],
        asset_system = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[20],
        show_facility = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[21]
      };
    }
    else
      return (c__merit_login) v.Value;
  }

  /// <summary>
  /// Wraps each field in a PBAny and appends it in declaration order, so ws_message lands at
  /// position 1 and show_facility at 21 when the PBAny conversion reads them back. Nested
  /// structures and arrays are wrapped as they are, not cloned, so the result shares them with this
  /// instance.
  /// </summary>
  public override PBUnboundedAnyArray ToUnboundedAnyArray()
  {
    PBUnboundedAnyArray unboundedAnyArray = new PBUnboundedAnyArray();
    unboundedAnyArray.Add(new PBAny(this.ws_message));
    unboundedAnyArray.Add(new PBAny(this.ws_status));
    unboundedAnyArray.Add(new PBAny(this.merit_db_connection_result));
    unboundedAnyArray.Add(new PBAny(this.prop_db_connection_result));
    unboundedAnyArray.Add(new PBAny(this.login_dets));
    unboundedAnyArray.Add(new PBAny(this.merit_ini_det));
    unboundedAnyArray.Add(new PBAny(this.officer_option_dets));
    unboundedAnyArray.Add(new PBAny(this.screen_dets));
    unboundedAnyArray.Add(new PBAny(this.merit_roles));
    unboundedAnyArray.Add(new PBAny(this.traveller_security_det));
    unboundedAnyArray.Add(new PBAny(this.screen_settings_det));
    unboundedAnyArray.Add(new PBAny(this.ws_edms_system));
    unboundedAnyArray.Add(new PBAny(this.edms_message));
    unboundedAnyArray.Add(new PBAny(this.link_det));
    unboundedAnyArray.Add(new PBAny(this.backend_link_message));
    unboundedAnyArray.Add(new PBAny(this.property_system));
    unboundedAnyArray.Add(new PBAny(this.show_name_udf));
    unboundedAnyArray.Add(new PBAny(this.show_address_udf));
    unboundedAnyArray.Add(new PBAny(this.show_facility_udf));
    unboundedAnyArray.Add(new PBAny(this.asset_system));
    unboundedAnyArray.Add(new PBAny(this.show_facility));
    return unboundedAnyArray;
  }
}
