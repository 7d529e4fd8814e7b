/*
 * Gives c__merit_login a fixed-layout value form for native calls that take ANSI strings, with
 * conversions in both directions. The struct keeps the two scalar fields, the six nested
 * structures in their ansi forms and the nine strings. It has no field for the four unbounded
 * arrays, so only those values survive a trip through it.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack = 1 places the fields in declaration order with no padding, so
/// moving a field here changes the native layout the callee sees. No CharSet is given, so the
/// strings use the default ANSI marshaling.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__merit_login_ansi
{
  public string ws_message;
  public int ws_status;
  /// <summary>
  /// Nested structures are embedded by value, so their own packed layouts become part of this one.
  /// </summary>
  public c__db_connection_result_ansi merit_db_connection_result;
  public c__db_connection_result_ansi prop_db_connection_result;
  public c__login_result_ansi login_dets;
  public c__officer_options_ansi officer_option_dets;
  public c__traveller_security_ansi traveller_security_det;
  public c__detail_screen_setting_ansi screen_settings_det;
  public string ws_edms_system;
  public string edms_message;
  public string backend_link_message;
  public string property_system;
  public string show_name_udf;
  public string show_address_udf;
  public string show_facility_udf;
  public string asset_system;
  public string show_facility;

  /// <summary>
  /// Copies each field through its type's conversion, scalars to string and int, nested structures
  /// to their ansi forms. The four arrays of the source are dropped.
  /// </summary>
  public static implicit operator c__merit_login_ansi(c__merit_login other)
  {
    return new c__merit_login_ansi()
    {
      ws_message = (string) other.ws_message,
      ws_status = (int) other.ws_status,
      merit_db_connection_result = (c__db_connection_result_ansi) other.merit_db_connection_result,
      prop_db_connection_result = (c__db_connection_result_ansi) other.prop_db_connection_result,
      login_dets = (c__login_result_ansi) other.login_dets,
      officer_option_dets = (c__officer_options_ansi) other.officer_option_dets,
      traveller_security_det = (c__traveller_security_ansi) other.traveller_security_det,
      screen_settings_det = (c__detail_screen_setting_ansi) other.screen_settings_det,
      ws_edms_system = (string) other.ws_edms_system,
      edms_message = (string) other.edms_message,
      backend_link_message = (string) other.backend_link_message,
      property_system = (string) other.property_system,
      show_name_udf = (string) other.show_name_udf,
      show_address_udf = (string) other.show_address_udf,
      show_facility_udf = (string) other.show_facility_udf,
      asset_system = (string) other.asset_system,
      show_facility = (string) other.show_facility
    };
  }

  /// <summary>
  /// Builds a new c__merit_login from the struct. The arrays are not set here, so they come from
  /// the field initializers as newly constructed arrays. Any array contents held before conversion
  /// to this struct are therefore gone after converting back.
  /// </summary>
  public static implicit operator c__merit_login(c__merit_login_ansi other)
  {
    return new c__merit_login()
    {
      ws_message = (PBString) other.ws_message,
      ws_status = (PBLong) other.ws_status,
      merit_db_connection_result = (c__db_connection_result) other.merit_db_connection_result,
      prop_db_connection_result = (c__db_connection_result) other.prop_db_connection_result,
      login_dets = (c__login_result) other.login_dets,
      officer_option_dets = (c__officer_options) other.officer_option_dets,
      traveller_security_det = (c__traveller_security) other.traveller_security_det,
      screen_settings_det = (c__detail_screen_setting) other.screen_settings_det,
      ws_edms_system = (PBString) other.ws_edms_system,
      edms_message = (PBString) other.edms_message,
      backend_link_message = (PBString) other.backend_link_message,
      property_system = (PBString) other.property_system,
      show_name_udf = (PBString) other.show_name_udf,
      show_address_udf = (PBString) other.show_address_udf,
      show_facility_udf = (PBString) other.show_facility_udf,
      asset_system = (PBString) other.asset_system,
      show_facility = (PBString) other.show_facility
    };
  }
}
