-- The main database of the traveller services in SQLite's plainest form: every table and column
-- the code reads or writes (views of the original are plain tables here, but the action-name views
-- view_sr_actn_reqd and view_sr_actn_comp, one row a code). Text compares as SQL
-- Server's default collation does: the runtime stand-in registers NOCASE as case- and
-- trailing-space-insensitive. Dates are stored as text 'yyyy-MM-dd HH:mm:ss.fff'. New keys come from
-- the counters in sr_parameters, as the code does it.

CREATE TABLE assessment (
  assess_legal_description TEXT COLLATE NOCASE,
  assess_number NUMERIC,
  assess_property_address TEXT COLLATE NOCASE,
  assess_property_locality TEXT COLLATE NOCASE,
  assess_property_postcode TEXT COLLATE NOCASE,
  assessment_id NUMERIC,
  assessment_status TEXT COLLATE NOCASE
);

CREATE TABLE batch_input (
  command TEXT COLLATE NOCASE,
  input_id INTEGER,
  priority INTEGER,
  system TEXT COLLATE NOCASE
);

CREATE TABLE class (
  abbrev TEXT COLLATE NOCASE,
  classid INTEGER,
  name TEXT COLLATE NOCASE,
  typeid INTEGER
);

CREATE TABLE create_wo (
  action_id TEXT COLLATE NOCASE,
  created DATETIME,
  crr_flag TEXT COLLATE NOCASE,
  cust_addr TEXT COLLATE NOCASE,
  cust_email_address TEXT COLLATE NOCASE,
  cust_mobile_no TEXT COLLATE NOCASE,
  cust_name TEXT COLLATE NOCASE,
  cust_telephone TEXT COLLATE NOCASE,
  cust_type TEXT COLLATE NOCASE,
  date_created DATETIME,
  facility_addr TEXT COLLATE NOCASE,
  facility_name TEXT COLLATE NOCASE,
  facility_no TEXT COLLATE NOCASE,
  facility_type TEXT COLLATE NOCASE,
  function_name TEXT COLLATE NOCASE,
  function_other_code TEXT COLLATE NOCASE,
  how_received TEXT COLLATE NOCASE,
  other_addr TEXT COLLATE NOCASE,
  priority_name TEXT COLLATE NOCASE,
  proc_flag TEXT COLLATE NOCASE,
  request_desc TEXT COLLATE NOCASE,
  request_id TEXT COLLATE NOCASE,
  request_name TEXT COLLATE NOCASE,
  request_other_code TEXT COLLATE NOCASE,
  service_name TEXT COLLATE NOCASE,
  service_other_code TEXT COLLATE NOCASE,
  task_nbri TEXT COLLATE NOCASE,
  work_sys_name TEXT COLLATE NOCASE
);

CREATE TABLE docset (
  classid INTEGER,
  currentversion INTEGER,
  docsetid INTEGER
);

CREATE TABLE document (
  author TEXT COLLATE NOCASE,
  currentflag INTEGER,
  docdate DATETIME,
  docid INTEGER,
  docsetid INTEGER,
  notetext INTEGER,
  precis TEXT COLLATE NOCASE,
  regdat DATETIME,
  revlong1 INTEGER,
  version INTEGER
);

CREATE TABLE i11docs (
  docsetid INTEGER,
  i11l1id TEXT COLLATE NOCASE
);

CREATE TABLE i11l1 (
  i11l1id TEXT COLLATE NOCASE,
  namenumber INTEGER
);

CREATE TABLE i13docs (
  docsetid INTEGER
);

CREATE TABLE i21docs (
  docsetid INTEGER,
  i21l1id TEXT COLLATE NOCASE,
  i21l5id TEXT COLLATE NOCASE
);

CREATE TABLE i21l1 (
  f1_intpropertyno INTEGER,
  i21l1id TEXT COLLATE NOCASE
);

CREATE TABLE i21l5 (
  f1_intapplicationno INTEGER,
  i21l5id TEXT COLLATE NOCASE
);

CREATE TABLE i29docs (
  docsetid INTEGER,
  i29l1id TEXT COLLATE NOCASE,
  i29l2id TEXT COLLATE NOCASE
);

CREATE TABLE i29l1 (
  i29l1id TEXT COLLATE NOCASE
);

CREATE TABLE i29l2 (
  i29l2id TEXT COLLATE NOCASE
);

CREATE TABLE i33docs (
  docsetid INTEGER,
  i33l1id TEXT COLLATE NOCASE
);

CREATE TABLE i33l1 (
  f1_property_no INTEGER,
  i33l1id TEXT COLLATE NOCASE
);

CREATE TABLE i70docs (
  docsetid INTEGER,
  i70l1id TEXT COLLATE NOCASE,
  i70l2id TEXT COLLATE NOCASE
);

CREATE TABLE i70l1 (
  f1_type TEXT COLLATE NOCASE,
  i70l1id TEXT COLLATE NOCASE
);

CREATE TABLE i70l2 (
  f1_sapid TEXT COLLATE NOCASE,
  f2_description TEXT COLLATE NOCASE,
  i70l2id TEXT COLLATE NOCASE
);

CREATE TABLE i70l2_detail (
  f1_sapid TEXT COLLATE NOCASE
);

CREATE TABLE i8docs (
  docsetid INTEGER
);

CREATE TABLE merit_confirm_lookup (
  code_type INTEGER,
  confirm_code TEXT COLLATE NOCASE,
  confirm_description TEXT COLLATE NOCASE,
  merit_code TEXT COLLATE NOCASE,
  wko_status_txt TEXT COLLATE NOCASE
);

CREATE TABLE na_associatecommunicationmap (
  associateid INTEGER,
  communicationid TEXT COLLATE NOCASE
);

CREATE TABLE na_communication (
  communicationid TEXT COLLATE NOCASE,
  communicationidupper TEXT COLLATE NOCASE,
  communicationtypeid TEXT COLLATE NOCASE,
  value NUMERIC
);

CREATE TABLE pb_audit (
  change_field TEXT COLLATE NOCASE,
  date_time_stamp DATETIME,
  entity TEXT COLLATE NOCASE,
  new_data TEXT COLLATE NOCASE,
  old_data TEXT COLLATE NOCASE,
  operation TEXT COLLATE NOCASE,
  record_key TEXT COLLATE NOCASE,
  rel_no INTEGER,
  sub_entity TEXT COLLATE NOCASE,
  user_id TEXT COLLATE NOCASE
);

CREATE TABLE pb_user (
  active_flag TEXT COLLATE NOCASE,
  date_last_changed DATETIME,
  login_id TEXT COLLATE NOCASE,
  password TEXT COLLATE NOCASE
);

CREATE TABLE sr_acknowledge_via (
  acknowledge_code TEXT COLLATE NOCASE,
  acknowledge_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_act_udf (
  act_level_ind TEXT COLLATE NOCASE,
  action_id INTEGER,
  data_value TEXT COLLATE NOCASE,
  order_no INTEGER,
  udf_no INTEGER,
  udf_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_action_text (
  action_id INTEGER,
  part_no INTEGER,
  part_text TEXT COLLATE NOCASE
);

CREATE TABLE sr_actn_comp_code (
  action_code TEXT COLLATE NOCASE,
  action_name TEXT COLLATE NOCASE,
  active_ind TEXT COLLATE NOCASE,
  allow_man_ind TEXT COLLATE NOCASE,
  assign_code TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  new_function_code TEXT COLLATE NOCASE,
  new_request_code TEXT COLLATE NOCASE,
  new_request_ind TEXT COLLATE NOCASE,
  new_service_code TEXT COLLATE NOCASE,
  note_ind TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  status_code TEXT COLLATE NOCASE,
  true_false_ind TEXT COLLATE NOCASE
);

CREATE TABLE sr_actn_reqd_code (
  action_format TEXT COLLATE NOCASE,
  active_ind TEXT COLLATE NOCASE,
  allow_man_ind TEXT COLLATE NOCASE,
  assign_code TEXT COLLATE NOCASE,
  assign_name TEXT COLLATE NOCASE,
  atime_act_off TEXT COLLATE NOCASE,
  atime_inp_off TEXT COLLATE NOCASE,
  atime_log TEXT COLLATE NOCASE,
  atime_oth_off TEXT COLLATE NOCASE,
  atime_res_off TEXT COLLATE NOCASE,
  atime_sup_off TEXT COLLATE NOCASE,
  esc1_priority TEXT COLLATE NOCASE,
  esc1_up_priority TEXT COLLATE NOCASE,
  esc2_act_off TEXT COLLATE NOCASE,
  esc2_esc_ind TEXT COLLATE NOCASE,
  esc2_inp_off TEXT COLLATE NOCASE,
  esc2_log TEXT COLLATE NOCASE,
  esc2_oth_off TEXT COLLATE NOCASE,
  esc2_over_days INTEGER,
  esc2_over_hrs INTEGER,
  esc2_priority TEXT COLLATE NOCASE,
  esc2_res_off TEXT COLLATE NOCASE,
  esc2_sup_off TEXT COLLATE NOCASE,
  esc2_up_priority TEXT COLLATE NOCASE,
  esc3_act_off TEXT COLLATE NOCASE,
  esc3_esc_ind TEXT COLLATE NOCASE,
  esc3_inp_off TEXT COLLATE NOCASE,
  esc3_log TEXT COLLATE NOCASE,
  esc3_oth_off TEXT COLLATE NOCASE,
  esc3_over_days INTEGER,
  esc3_over_hrs INTEGER,
  esc3_priority TEXT COLLATE NOCASE,
  esc3_res_off TEXT COLLATE NOCASE,
  esc3_sup_off TEXT COLLATE NOCASE,
  esc3_up_priority TEXT COLLATE NOCASE,
  esc4_act_off TEXT COLLATE NOCASE,
  esc4_esc_ind TEXT COLLATE NOCASE,
  esc4_inp_off TEXT COLLATE NOCASE,
  esc4_log TEXT COLLATE NOCASE,
  esc4_oth_off TEXT COLLATE NOCASE,
  esc4_over_days INTEGER,
  esc4_over_hrs INTEGER,
  esc4_priority TEXT COLLATE NOCASE,
  esc4_res_off TEXT COLLATE NOCASE,
  esc4_sup_off TEXT COLLATE NOCASE,
  esc4_up_priority TEXT COLLATE NOCASE,
  esc5_act_off TEXT COLLATE NOCASE,
  esc5_esc_ind TEXT COLLATE NOCASE,
  esc5_inp_off TEXT COLLATE NOCASE,
  esc5_log TEXT COLLATE NOCASE,
  esc5_oth_off TEXT COLLATE NOCASE,
  esc5_over_days INTEGER,
  esc5_over_hrs INTEGER,
  esc5_priority TEXT COLLATE NOCASE,
  esc5_res_off TEXT COLLATE NOCASE,
  esc5_sup_off TEXT COLLATE NOCASE,
  esc5_up_priority TEXT COLLATE NOCASE,
  escalation_ind TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  if_over_days INTEGER,
  if_over_hrs INTEGER,
  if_under_days INTEGER,
  if_under_hrs INTEGER,
  over_act_off TEXT COLLATE NOCASE,
  over_inp_off TEXT COLLATE NOCASE,
  over_log TEXT COLLATE NOCASE,
  over_oth_off TEXT COLLATE NOCASE,
  over_res_off TEXT COLLATE NOCASE,
  over_sup_off TEXT COLLATE NOCASE,
  priority_code TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  under_act_off TEXT COLLATE NOCASE,
  under_inp_off TEXT COLLATE NOCASE,
  under_log TEXT COLLATE NOCASE,
  under_oth_off TEXT COLLATE NOCASE,
  under_res_off TEXT COLLATE NOCASE,
  under_sup_off TEXT COLLATE NOCASE
);

CREATE TABLE sr_addr_allow (
  address_id INTEGER,
  date_used DATETIME,
  function_code TEXT COLLATE NOCASE,
  no_used INTEGER,
  property_no TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_address (
  address_id INTEGER,
  street_id INTEGER
);

CREATE TABLE sr_address_gen (
  active_ind TEXT COLLATE NOCASE,
  from_date DATETIME,
  from_time DATETIME,
  link_id INTEGER,
  locality_name TEXT COLLATE NOCASE,
  responsible_code TEXT COLLATE NOCASE,
  set_date DATETIME,
  set_time DATETIME,
  street_name TEXT COLLATE NOCASE,
  to_date DATETIME,
  to_time DATETIME,
  type_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_address_note (
  link_id INTEGER,
  part_no INTEGER,
  part_test TEXT COLLATE NOCASE
);

CREATE TABLE sr_address_notes (
  link_id INTEGER
);

CREATE TABLE sr_address_spec (
  active_ind TEXT COLLATE NOCASE,
  address_id INTEGER,
  from_date DATETIME,
  from_time DATETIME,
  link_id INTEGER,
  responsible_code TEXT COLLATE NOCASE,
  set_date DATETIME,
  set_time DATETIME,
  to_date DATETIME,
  to_time DATETIME
);

CREATE TABLE sr_appoint_dates (
  appd_cnt INTEGER,
  appd_date DATETIME,
  appd_dt DATETIME,
  appd_guid TEXT COLLATE NOCASE,
  appt_guid TEXT COLLATE NOCASE
);

CREATE TABLE sr_appoint_dets (
  appa_guid TEXT COLLATE NOCASE,
  appd_guid TEXT COLLATE NOCASE,
  request_id INTEGER
);

CREATE TABLE sr_appoint_type (
  appt_active_ind TEXT COLLATE NOCASE,
  appt_day TEXT COLLATE NOCASE,
  appt_f_code TEXT COLLATE NOCASE,
  appt_guid TEXT COLLATE NOCASE,
  appt_location TEXT COLLATE NOCASE,
  appt_max_slot INTEGER,
  appt_r_code TEXT COLLATE NOCASE,
  appt_reason TEXT COLLATE NOCASE,
  appt_responsible_code TEXT COLLATE NOCASE,
  appt_s_code TEXT COLLATE NOCASE,
  appt_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_area_group (
  group_code TEXT COLLATE NOCASE,
  group_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_area_types (
  area_code TEXT COLLATE NOCASE,
  area_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_assigned_to (
  action_format TEXT COLLATE NOCASE,
  action_id INTEGER,
  after_pos_no INTEGER,
  amount_held NUMERIC,
  assign_date DATETIME,
  assign_time DATETIME,
  booked_date DATETIME,
  booked_time DATETIME,
  change_action_officer TEXT COLLATE NOCASE,
  change_action_reqd TEXT COLLATE NOCASE,
  change_booked_date TEXT COLLATE NOCASE,
  change_priority TEXT COLLATE NOCASE,
  client_notified TEXT COLLATE NOCASE,
  collect_extras INTEGER,
  comments TEXT COLLATE NOCASE,
  date_notified DATETIME,
  dep_code TEXT COLLATE NOCASE,
  div_code TEXT COLLATE NOCASE,
  escalated_ind TEXT COLLATE NOCASE,
  finalised_ind TEXT COLLATE NOCASE,
  gen_wflow_code TEXT COLLATE NOCASE,
  in_time_ind TEXT COLLATE NOCASE,
  length_no NUMERIC,
  notified_via TEXT COLLATE NOCASE,
  officer_notified TEXT COLLATE NOCASE,
  outcome_code TEXT COLLATE NOCASE,
  outcome_date DATETIME,
  outcome_time DATETIME,
  over_hrs INTEGER,
  position_no INTEGER,
  posted_ind TEXT COLLATE NOCASE,
  priority TEXT COLLATE NOCASE,
  priority_code TEXT COLLATE NOCASE,
  reason_assigned TEXT COLLATE NOCASE,
  request_id INTEGER,
  responsible_code TEXT COLLATE NOCASE,
  serial_no TEXT COLLATE NOCASE,
  skip_time_taken TEXT COLLATE NOCASE,
  status_code TEXT COLLATE NOCASE,
  taken_hrs INTEGER,
  udf_ind TEXT COLLATE NOCASE,
  under_hrs INTEGER,
  width_no NUMERIC
);

CREATE TABLE sr_backend_link (
  link_name TEXT COLLATE NOCASE,
  link_param TEXT COLLATE NOCASE,
  link_screen TEXT COLLATE NOCASE,
  numeric_ind TEXT COLLATE NOCASE,
  order_no INTEGER
);

CREATE TABLE sr_bin_service (
  address_id INTEGER,
  service_id INTEGER
);

CREATE TABLE sr_bin_share (
  bin_id INTEGER,
  service_id INTEGER
);

CREATE TABLE sr_bin_stock (
  bin_id INTEGER,
  bin_serial_no TEXT COLLATE NOCASE
);

CREATE TABLE sr_bus_dets_pending (
  name_id INTEGER
);

CREATE TABLE sr_bus_dir_cats (
  active_ind TEXT COLLATE NOCASE,
  category_1 TEXT COLLATE NOCASE,
  category_2 TEXT COLLATE NOCASE,
  category_3 TEXT COLLATE NOCASE,
  category_id TEXT COLLATE NOCASE
);

CREATE TABLE sr_bus_dir_dets (
  business_logo BLOB,
  category_1 TEXT COLLATE NOCASE,
  category_2 TEXT COLLATE NOCASE,
  category_3 TEXT COLLATE NOCASE,
  category_4 TEXT COLLATE NOCASE,
  company_desc TEXT COLLATE NOCASE,
  ebulletin_ind TEXT COLLATE NOCASE,
  heard_about TEXT COLLATE NOCASE,
  name_id INTEGER,
  password TEXT COLLATE NOCASE,
  pay_amex TEXT COLLATE NOCASE,
  pay_bpay TEXT COLLATE NOCASE,
  pay_cash TEXT COLLATE NOCASE,
  pay_cheque TEXT COLLATE NOCASE,
  pay_eftpos TEXT COLLATE NOCASE,
  pay_master TEXT COLLATE NOCASE,
  pay_ppal TEXT COLLATE NOCASE,
  pay_visa TEXT COLLATE NOCASE,
  po_addr_1 TEXT COLLATE NOCASE,
  po_addr_2 TEXT COLLATE NOCASE,
  po_pcode TEXT COLLATE NOCASE,
  po_suburb TEXT COLLATE NOCASE,
  portal_id TEXT COLLATE NOCASE,
  search_string TEXT COLLATE NOCASE,
  service_desc TEXT COLLATE NOCASE,
  status_ind TEXT COLLATE NOCASE,
  user_id TEXT COLLATE NOCASE,
  web_url TEXT COLLATE NOCASE
);

CREATE TABLE sr_bus_dir_dets_pending (
  business_logo BLOB,
  category_1 TEXT COLLATE NOCASE,
  category_2 TEXT COLLATE NOCASE,
  category_3 TEXT COLLATE NOCASE,
  category_4 TEXT COLLATE NOCASE,
  company_desc TEXT COLLATE NOCASE,
  company_name TEXT COLLATE NOCASE,
  ebulletin_ind TEXT COLLATE NOCASE,
  email_address TEXT COLLATE NOCASE,
  heard_about TEXT COLLATE NOCASE,
  name_id INTEGER,
  password TEXT COLLATE NOCASE,
  pay_amex TEXT COLLATE NOCASE,
  pay_bpay TEXT COLLATE NOCASE,
  pay_cash TEXT COLLATE NOCASE,
  pay_cheque TEXT COLLATE NOCASE,
  pay_eftpos TEXT COLLATE NOCASE,
  pay_master TEXT COLLATE NOCASE,
  pay_ppal TEXT COLLATE NOCASE,
  pay_visa TEXT COLLATE NOCASE,
  po_addr_1 TEXT COLLATE NOCASE,
  po_addr_2 TEXT COLLATE NOCASE,
  po_pcode TEXT COLLATE NOCASE,
  po_suburb TEXT COLLATE NOCASE,
  portal_id TEXT COLLATE NOCASE,
  request_id INTEGER,
  search_string TEXT COLLATE NOCASE,
  service_desc TEXT COLLATE NOCASE,
  status_ind TEXT COLLATE NOCASE,
  telephone TEXT COLLATE NOCASE,
  user_id TEXT COLLATE NOCASE,
  web_url TEXT COLLATE NOCASE
);

CREATE TABLE sr_cal_dates (
  cal_code TEXT COLLATE NOCASE,
  cal_date DATETIME
);

CREATE TABLE sr_calendars (
  cal_code TEXT COLLATE NOCASE,
  cal_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_cd_category (
  category_code TEXT COLLATE NOCASE,
  cd_cat_guid TEXT COLLATE NOCASE,
  cd_ldet_guid TEXT COLLATE NOCASE
);

CREATE TABLE sr_cd_contacts (
  active_ind TEXT COLLATE NOCASE,
  cd_cont_guid TEXT COLLATE NOCASE,
  cd_ldet_guid TEXT COLLATE NOCASE,
  contact_name TEXT COLLATE NOCASE,
  email_addr TEXT COLLATE NOCASE,
  fax_no TEXT COLLATE NOCASE,
  mobile_no TEXT COLLATE NOCASE,
  phone_no TEXT COLLATE NOCASE,
  position_txt TEXT COLLATE NOCASE,
  private_ind TEXT COLLATE NOCASE
);

CREATE TABLE sr_cd_keywords (
  category_code TEXT COLLATE NOCASE,
  cdkword_guid TEXT COLLATE NOCASE,
  keyword TEXT COLLATE NOCASE
);

CREATE TABLE sr_cd_kword_det (
  cd_ldet_guid TEXT COLLATE NOCASE,
  cdkword_guid TEXT COLLATE NOCASE,
  sr_cd_kw_guid TEXT COLLATE NOCASE
);

CREATE TABLE sr_cd_language (
  cd_lang_guid TEXT COLLATE NOCASE,
  cd_ldet_guid TEXT COLLATE NOCASE,
  language_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_cd_ldet_list (
  cd_ldet_guid TEXT COLLATE NOCASE,
  cd_status TEXT COLLATE NOCASE
);

CREATE TABLE sr_cd_list_det (
  affiliate_txt TEXT COLLATE NOCASE,
  agm_desc TEXT COLLATE NOCASE,
  audience_type TEXT COLLATE NOCASE,
  cd_ldet_guid TEXT COLLATE NOCASE,
  cd_status TEXT COLLATE NOCASE,
  comment_txt TEXT COLLATE NOCASE,
  contact_name TEXT COLLATE NOCASE,
  eligibility_desc TEXT COLLATE NOCASE,
  email_addr TEXT COLLATE NOCASE,
  facebook_txt TEXT COLLATE NOCASE,
  fax_no TEXT COLLATE NOCASE,
  finalised_ind TEXT COLLATE NOCASE,
  free_ind TEXT COLLATE NOCASE,
  hrs_of_op TEXT COLLATE NOCASE,
  involvement TEXT COLLATE NOCASE,
  list_desc TEXT COLLATE NOCASE,
  loc_addr_txt TEXT COLLATE NOCASE,
  loc_loc_code TEXT COLLATE NOCASE,
  meet_addr_ind TEXT COLLATE NOCASE,
  meet_addr_txt TEXT COLLATE NOCASE,
  mobile_no TEXT COLLATE NOCASE,
  more_info_desc TEXT COLLATE NOCASE,
  organise_name TEXT COLLATE NOCASE,
  organise_type TEXT COLLATE NOCASE,
  phone_no TEXT COLLATE NOCASE,
  po_addr_ind TEXT COLLATE NOCASE,
  po_addr_txt TEXT COLLATE NOCASE,
  portal_id TEXT COLLATE NOCASE,
  position_txt TEXT COLLATE NOCASE,
  pub_tran_acc_ind TEXT COLLATE NOCASE,
  referral_desc TEXT COLLATE NOCASE,
  service_amt NUMERIC,
  service_area TEXT COLLATE NOCASE,
  service_cost_desc TEXT COLLATE NOCASE,
  service_name TEXT COLLATE NOCASE,
  twitter_txt TEXT COLLATE NOCASE,
  volunteer_op_ind TEXT COLLATE NOCASE,
  waiting_list_ind TEXT COLLATE NOCASE,
  wchair_acc_ind TEXT COLLATE NOCASE,
  website_txt TEXT COLLATE NOCASE
);

CREATE TABLE sr_cd_raw_det (
  affiliate_txt TEXT COLLATE NOCASE,
  agm_desc TEXT COLLATE NOCASE,
  audience_type TEXT COLLATE NOCASE,
  cd_ldet_guid TEXT COLLATE NOCASE,
  cd_status TEXT COLLATE NOCASE,
  comment_txt TEXT COLLATE NOCASE,
  contact_name TEXT COLLATE NOCASE,
  eligibility_desc TEXT COLLATE NOCASE,
  email_addr TEXT COLLATE NOCASE,
  facebook_txt TEXT COLLATE NOCASE,
  fax_no TEXT COLLATE NOCASE,
  finalised_ind TEXT COLLATE NOCASE,
  free_ind TEXT COLLATE NOCASE,
  hrs_of_op TEXT COLLATE NOCASE,
  involvement TEXT COLLATE NOCASE,
  list_desc TEXT COLLATE NOCASE,
  loc_addr_txt TEXT COLLATE NOCASE,
  loc_loc_code TEXT COLLATE NOCASE,
  meet_addr_ind TEXT COLLATE NOCASE,
  meet_addr_txt TEXT COLLATE NOCASE,
  mobile_no TEXT COLLATE NOCASE,
  more_info_desc TEXT COLLATE NOCASE,
  organise_name TEXT COLLATE NOCASE,
  organise_type TEXT COLLATE NOCASE,
  phone_no TEXT COLLATE NOCASE,
  po_addr_ind TEXT COLLATE NOCASE,
  po_addr_txt TEXT COLLATE NOCASE,
  portal_id TEXT COLLATE NOCASE,
  position_txt TEXT COLLATE NOCASE,
  pub_tran_acc_ind TEXT COLLATE NOCASE,
  referral_desc TEXT COLLATE NOCASE,
  request_id INTEGER,
  service_amt NUMERIC,
  service_area TEXT COLLATE NOCASE,
  service_cost_desc TEXT COLLATE NOCASE,
  service_name TEXT COLLATE NOCASE,
  twitter_txt TEXT COLLATE NOCASE,
  volunteer_op_ind TEXT COLLATE NOCASE,
  waiting_list_ind TEXT COLLATE NOCASE,
  wchair_acc_ind TEXT COLLATE NOCASE,
  website_txt TEXT COLLATE NOCASE
);

CREATE TABLE sr_centre_type (
  centre_code TEXT COLLATE NOCASE,
  centre_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_closure_codes (
  description TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  order_no INTEGER,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  system_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_comments (
  comment_txt TEXT COLLATE NOCASE,
  key_class TEXT COLLATE NOCASE,
  key_code TEXT COLLATE NOCASE,
  key_date DATETIME,
  key_id INTEGER,
  key_time DATETIME,
  key_type TEXT COLLATE NOCASE,
  responsible_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_common_codes (
  code_code TEXT COLLATE NOCASE,
  code_desc TEXT COLLATE NOCASE,
  code_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_conq_look_xref (
  conquest_code INTEGER,
  merit_code TEXT COLLATE NOCASE,
  type_code INTEGER
);

CREATE TABLE sr_crr_case_active (
  actv_id INTEGER,
  request_id INTEGER
);

CREATE TABLE sr_crr_case_dets (
  case_title TEXT COLLATE NOCASE,
  case_type TEXT COLLATE NOCASE,
  comment_id INTEGER,
  finalised_ind TEXT COLLATE NOCASE,
  input_dt DATETIME,
  request_id INTEGER,
  status_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_crr_case_notify (
  actn_reqd TEXT COLLATE NOCASE,
  request_id INTEGER,
  send_dt DATETIME
);

CREATE TABLE sr_crr_case_types (
  case_type TEXT COLLATE NOCASE,
  case_type_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_crr_comments (
  com_id INTEGER,
  com_txt TEXT COLLATE NOCASE
);

CREATE TABLE sr_crr_status_codes (
  status_code TEXT COLLATE NOCASE,
  status_name TEXT COLLATE NOCASE,
  status_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_cust_notify (
  action_code TEXT COLLATE NOCASE,
  assign_code TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  oc_email_doc TEXT COLLATE NOCASE,
  oc_email_msg TEXT COLLATE NOCASE,
  oc_email_subject TEXT COLLATE NOCASE,
  oc_notify_type TEXT COLLATE NOCASE,
  oc_sms_msg TEXT COLLATE NOCASE,
  oe_email_doc TEXT COLLATE NOCASE,
  oe_email_msg TEXT COLLATE NOCASE,
  oe_email_subject TEXT COLLATE NOCASE,
  oe_notify_type TEXT COLLATE NOCASE,
  oe_sms_msg TEXT COLLATE NOCASE,
  oi_email_doc TEXT COLLATE NOCASE,
  oi_email_edit TEXT COLLATE NOCASE,
  oi_email_msg TEXT COLLATE NOCASE,
  oi_email_subject TEXT COLLATE NOCASE,
  oi_notify_type TEXT COLLATE NOCASE,
  oi_sms_edit TEXT COLLATE NOCASE,
  oi_sms_msg TEXT COLLATE NOCASE,
  oo_email_doc TEXT COLLATE NOCASE,
  oo_email_msg TEXT COLLATE NOCASE,
  oo_email_subject TEXT COLLATE NOCASE,
  oo_notify_type TEXT COLLATE NOCASE,
  oo_sms_msg TEXT COLLATE NOCASE,
  position_no INTEGER,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_data_group (
  data_group TEXT COLLATE NOCASE,
  group_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_data_service (
  data_group TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_data_udf (
  class_code TEXT COLLATE NOCASE,
  data_value TEXT COLLATE NOCASE,
  key_id INTEGER,
  order_no INTEGER,
  udf_no INTEGER,
  udf_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_dep_codes (
  dep_code TEXT COLLATE NOCASE,
  dep_name TEXT COLLATE NOCASE,
  div_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_div_codes (
  div_code TEXT COLLATE NOCASE,
  div_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_document_info (
  doc_info_1 TEXT COLLATE NOCASE,
  doc_info_2 TEXT COLLATE NOCASE,
  doc_info_3 TEXT COLLATE NOCASE,
  doc_link_id TEXT COLLATE NOCASE,
  doc_title TEXT COLLATE NOCASE
);

CREATE TABLE sr_document_link (
  doc_link_id TEXT COLLATE NOCASE,
  request_id TEXT COLLATE NOCASE
);

CREATE TABLE sr_email_addrs (
  email_address TEXT COLLATE NOCASE,
  key_code TEXT COLLATE NOCASE,
  key_id INTEGER,
  rel_no INTEGER,
  system_no TEXT COLLATE NOCASE
);

CREATE TABLE sr_enews_maillist (
  email_addr TEXT COLLATE NOCASE,
  newsletter_id TEXT COLLATE NOCASE
);

CREATE TABLE sr_enewsletter (
  active_ind TEXT COLLATE NOCASE,
  newsletter_id TEXT COLLATE NOCASE,
  newsletter_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_escalate_log (
  action_id INTEGER,
  auto_ind TEXT COLLATE NOCASE,
  comment_id INTEGER,
  comments TEXT COLLATE NOCASE,
  escalate_date DATETIME,
  escalate_time DATETIME,
  log_type TEXT COLLATE NOCASE,
  notify_attach TEXT COLLATE NOCASE,
  officer_type TEXT COLLATE NOCASE,
  request_id INTEGER,
  responsible_code TEXT COLLATE NOCASE,
  sender_code TEXT COLLATE NOCASE,
  sent_from TEXT COLLATE NOCASE,
  sent_to TEXT COLLATE NOCASE
);

CREATE TABLE sr_event_det (
  event_datetime DATETIME,
  event_desc TEXT COLLATE NOCASE,
  event_type TEXT COLLATE NOCASE,
  key_class TEXT COLLATE NOCASE,
  key_id INTEGER,
  responsible_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_facility_spec (
  active_ind DATETIME,
  facility_id INTEGER,
  from_time DATETIME,
  link_id INTEGER,
  responsible_code TEXT COLLATE NOCASE,
  set_date DATETIME,
  set_time TEXT COLLATE NOCASE,
  to_time TEXT COLLATE NOCASE
);

CREATE TABLE sr_filters (
  filter_data TEXT COLLATE NOCASE,
  filter_name TEXT COLLATE NOCASE,
  filter_no INTEGER,
  filter_share TEXT COLLATE NOCASE,
  filter_type TEXT COLLATE NOCASE,
  group_code TEXT COLLATE NOCASE,
  user_id TEXT COLLATE NOCASE
);

CREATE TABLE sr_gen_udf (
  active_ind TEXT COLLATE NOCASE,
  class_code TEXT COLLATE NOCASE,
  depend_on INTEGER,
  field_size INTEGER,
  look_type TEXT COLLATE NOCASE,
  mandatory_ind TEXT COLLATE NOCASE,
  op_code TEXT COLLATE NOCASE,
  order_no INTEGER,
  udf_name TEXT COLLATE NOCASE,
  udf_no INTEGER,
  udf_type TEXT COLLATE NOCASE,
  udf_value TEXT COLLATE NOCASE
);

CREATE TABLE sr_help_texts (
  doc_name TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  part_no INTEGER,
  part_text TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_holiday_dates (
  holiday_date DATETIME,
  special_ind TEXT COLLATE NOCASE
);

CREATE TABLE sr_how_received (
  active_ind TEXT COLLATE NOCASE,
  output_flag TEXT COLLATE NOCASE,
  print_flag TEXT COLLATE NOCASE,
  received_code TEXT COLLATE NOCASE,
  received_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_kbase_det (
  kb_back_ind TEXT COLLATE NOCASE,
  kb_c_bottom_txt TEXT COLLATE NOCASE,
  kb_c_doc TEXT COLLATE NOCASE,
  kb_c_heading TEXT COLLATE NOCASE,
  kb_c_name TEXT COLLATE NOCASE,
  kb_c_top_txt TEXT COLLATE NOCASE,
  kb_c_url TEXT COLLATE NOCASE,
  kb_called_by_key INTEGER,
  kb_f_code TEXT COLLATE NOCASE,
  kb_key INTEGER,
  kb_next_ind TEXT COLLATE NOCASE,
  kb_o_bottom_txt TEXT COLLATE NOCASE,
  kb_o_doc TEXT COLLATE NOCASE,
  kb_o_heading TEXT COLLATE NOCASE,
  kb_o_name TEXT COLLATE NOCASE,
  kb_o_top_txt TEXT COLLATE NOCASE,
  kb_o_url TEXT COLLATE NOCASE,
  kb_order_no INTEGER,
  kb_r_code TEXT COLLATE NOCASE,
  kb_s_code TEXT COLLATE NOCASE,
  kb_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_keywords (
  function_code TEXT COLLATE NOCASE,
  key_word TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_language (
  language_code TEXT COLLATE NOCASE,
  language_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_locality (
  locality_code TEXT COLLATE NOCASE,
  locality_name TEXT COLLATE NOCASE,
  other_name TEXT COLLATE NOCASE,
  postcode TEXT COLLATE NOCASE
);

CREATE TABLE sr_look_category (
  acknowledge_text TEXT COLLATE NOCASE,
  active_ind TEXT COLLATE NOCASE,
  bypass_alloc TEXT COLLATE NOCASE,
  category_desc TEXT COLLATE NOCASE,
  category_id TEXT COLLATE NOCASE,
  category_txt TEXT COLLATE NOCASE,
  default_field_names TEXT COLLATE NOCASE,
  display_fields TEXT COLLATE NOCASE,
  email_cust_ind TEXT COLLATE NOCASE,
  email_offr_ind TEXT COLLATE NOCASE,
  from_email_addr TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  kb_key INTEGER,
  mandatory_fields TEXT COLLATE NOCASE,
  notify_off_code TEXT COLLATE NOCASE,
  notify_on_submit_ind TEXT COLLATE NOCASE,
  notify_on_submit_text TEXT COLLATE NOCASE,
  officer_code TEXT COLLATE NOCASE,
  order_no INTEGER,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  show_inlist TEXT COLLATE NOCASE,
  timestamp DATETIME,
  web_url TEXT COLLATE NOCASE
);

CREATE TABLE sr_look_det (
  look_name TEXT COLLATE NOCASE,
  look_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_look_list (
  look_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_merit_ini (
  ini_data TEXT COLLATE NOCASE,
  ini_group TEXT COLLATE NOCASE,
  ini_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_message (
  comment_id INTEGER,
  message_id INTEGER PRIMARY KEY,
  message_txt TEXT COLLATE NOCASE,
  message_type TEXT COLLATE NOCASE,
  read_ind TEXT COLLATE NOCASE,
  request_id INTEGER,
  responsible_code TEXT COLLATE NOCASE,
  sent_by_responsible_code TEXT COLLATE NOCASE,
  sent_date DATETIME,
  sent_time DATETIME,
  subject_txt TEXT COLLATE NOCASE
);

CREATE TABLE sr_municipality (
  municip_code TEXT COLLATE NOCASE,
  municip_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_mview_fields (
  field_id TEXT COLLATE NOCASE,
  field_name TEXT COLLATE NOCASE,
  table_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_mview_filter (
  and_or TEXT COLLATE NOCASE,
  end_nest TEXT COLLATE NOCASE,
  field_id TEXT COLLATE NOCASE,
  operator TEXT COLLATE NOCASE,
  order_no INTEGER,
  start_nest TEXT COLLATE NOCASE,
  udf_name TEXT COLLATE NOCASE,
  value TEXT COLLATE NOCASE,
  view_id TEXT COLLATE NOCASE
);

CREATE TABLE sr_mview_general (
  access TEXT COLLATE NOCASE,
  data_group TEXT COLLATE NOCASE,
  date_range TEXT COLLATE NOCASE,
  date_type_ind TEXT COLLATE NOCASE,
  description TEXT COLLATE NOCASE,
  general_ind TEXT COLLATE NOCASE,
  officer_code TEXT COLLATE NOCASE,
  officer_group TEXT COLLATE NOCASE,
  title TEXT COLLATE NOCASE,
  view_id TEXT COLLATE NOCASE,
  view_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_mview_output (
  field_id TEXT COLLATE NOCASE,
  fld_order INTEGER,
  fld_size INTEGER,
  heading TEXT COLLATE NOCASE,
  udf_name TEXT COLLATE NOCASE,
  view_id TEXT COLLATE NOCASE
);

CREATE TABLE sr_name (
  name_id INTEGER,
  name_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_name_addrs (
  address_id INTEGER,
  name_id INTEGER
);

CREATE TABLE sr_name_assocs (
  name_id INTEGER,
  village_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_name_spec (
  active_ind TEXT COLLATE NOCASE,
  from_date DATETIME,
  from_time DATETIME,
  link_id INTEGER,
  name_id INTEGER,
  responsible_code TEXT COLLATE NOCASE,
  set_date DATETIME,
  set_time DATETIME,
  to_date DATETIME,
  to_time DATETIME
);

CREATE TABLE sr_name_type (
  input_add TEXT COLLATE NOCASE,
  name_type TEXT COLLATE NOCASE,
  officer_ind TEXT COLLATE NOCASE,
  type_desc TEXT COLLATE NOCASE
);

CREATE TABLE sr_new_address (
  address_ctr INTEGER,
  address_id INTEGER,
  conf_ind TEXT COLLATE NOCASE,
  gis_x_coord TEXT COLLATE NOCASE,
  gis_y_coord TEXT COLLATE NOCASE,
  group_code TEXT COLLATE NOCASE,
  house_no_suffix TEXT COLLATE NOCASE,
  house_number TEXT COLLATE NOCASE,
  locality_name TEXT COLLATE NOCASE,
  melway_map TEXT COLLATE NOCASE,
  melway_ref TEXT COLLATE NOCASE,
  municip_code TEXT COLLATE NOCASE,
  postcode TEXT COLLATE NOCASE,
  property_no TEXT COLLATE NOCASE,
  road_resp_code TEXT COLLATE NOCASE,
  road_type_code TEXT COLLATE NOCASE,
  street_id INTEGER,
  street_name TEXT COLLATE NOCASE,
  type_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_new_attach (
  action_id INTEGER,
  comment_id INTEGER,
  doc_name TEXT COLLATE NOCASE,
  note_code TEXT COLLATE NOCASE,
  note_date DATETIME,
  note_desc TEXT COLLATE NOCASE,
  note_time DATETIME,
  officer_code TEXT COLLATE NOCASE,
  request_id INTEGER
);

CREATE TABLE sr_new_facility (
  active_ind TEXT COLLATE NOCASE,
  address_id INTEGER,
  facility_desc TEXT COLLATE NOCASE,
  facility_id INTEGER,
  facility_name TEXT COLLATE NOCASE,
  facility_no TEXT COLLATE NOCASE,
  facility_type TEXT COLLATE NOCASE,
  responsible_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_new_name (
  company_name TEXT COLLATE NOCASE,
  email_address TEXT COLLATE NOCASE,
  fax_no TEXT COLLATE NOCASE,
  given_names TEXT COLLATE NOCASE,
  initials TEXT COLLATE NOCASE,
  mobile_no TEXT COLLATE NOCASE,
  name_ctr INTEGER,
  name_id INTEGER,
  pref_title TEXT COLLATE NOCASE,
  responsible_code TEXT COLLATE NOCASE,
  surname TEXT COLLATE NOCASE,
  telephone TEXT COLLATE NOCASE,
  work_phone TEXT COLLATE NOCASE
);

CREATE TABLE sr_new_note_text (
  action_id INTEGER,
  comment_id INTEGER,
  note_code TEXT COLLATE NOCASE,
  note_date DATETIME,
  note_time DATETIME,
  part_no INTEGER,
  part_text TEXT COLLATE NOCASE,
  request_id INTEGER
);

CREATE TABLE sr_new_reassign (
  action_id INTEGER,
  active_ind TEXT COLLATE NOCASE,
  change_date DATETIME,
  change_officer TEXT COLLATE NOCASE,
  change_time DATETIME,
  new_responsible TEXT COLLATE NOCASE,
  old_responsible TEXT COLLATE NOCASE,
  reassign_code TEXT COLLATE NOCASE,
  reassign_comments TEXT COLLATE NOCASE,
  reassign_type TEXT COLLATE NOCASE,
  request_id INTEGER
);

CREATE TABLE sr_note_types (
  note_code TEXT COLLATE NOCASE,
  note_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_notify_cust (
  function_code TEXT COLLATE NOCASE,
  oc_email_doc TEXT COLLATE NOCASE,
  oc_email_edit TEXT COLLATE NOCASE,
  oc_email_ind TEXT COLLATE NOCASE,
  oc_email_msg TEXT COLLATE NOCASE,
  oc_email_subject TEXT COLLATE NOCASE,
  oc_sms_doc TEXT COLLATE NOCASE,
  oc_sms_edit TEXT COLLATE NOCASE,
  oc_sms_ind TEXT COLLATE NOCASE,
  oc_sms_msg TEXT COLLATE NOCASE,
  oc_template BLOB,
  oi_email_doc TEXT COLLATE NOCASE,
  oi_email_edit TEXT COLLATE NOCASE,
  oi_email_ind TEXT COLLATE NOCASE,
  oi_email_msg TEXT COLLATE NOCASE,
  oi_email_subject TEXT COLLATE NOCASE,
  oi_sms_doc TEXT COLLATE NOCASE,
  oi_sms_edit TEXT COLLATE NOCASE,
  oi_sms_ind TEXT COLLATE NOCASE,
  oi_sms_msg TEXT COLLATE NOCASE,
  oi_template BLOB,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  wf_email_doc TEXT COLLATE NOCASE,
  wf_email_edit TEXT COLLATE NOCASE,
  wf_email_ind TEXT COLLATE NOCASE,
  wf_email_msg TEXT COLLATE NOCASE,
  wf_email_subject TEXT COLLATE NOCASE,
  wf_sms_doc TEXT COLLATE NOCASE,
  wf_sms_ind TEXT COLLATE NOCASE,
  wf_sms_msg TEXT COLLATE NOCASE,
  wf_template BLOB
);

CREATE TABLE sr_notify_engine (
  action_id INTEGER,
  comment_id INTEGER,
  email_attach TEXT COLLATE NOCASE,
  email_body_txt TEXT COLLATE NOCASE,
  email_from TEXT COLLATE NOCASE,
  email_subject TEXT COLLATE NOCASE,
  email_to TEXT COLLATE NOCASE,
  event_officer TEXT COLLATE NOCASE,
  event_type TEXT COLLATE NOCASE,
  link_to TEXT COLLATE NOCASE,
  name_id INTEGER,
  notify_id INTEGER,
  officer_code TEXT COLLATE NOCASE,
  officer_type TEXT COLLATE NOCASE,
  request_id INTEGER
);

CREATE TABLE sr_officer_classes (
  class_code TEXT COLLATE NOCASE,
  class_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_officer_groups (
  group_code TEXT COLLATE NOCASE,
  group_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_officer_role (
  officer_code TEXT COLLATE NOCASE,
  sec_grp_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_out_format (
  format_code TEXT COLLATE NOCASE,
  format_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_parameters (
  dbms_type TEXT COLLATE NOCASE,
  default_prov TEXT COLLATE NOCASE,
  insurance_officer TEXT COLLATE NOCASE,
  next_action_id INTEGER,
  next_address_id INTEGER,
  next_name_id INTEGER,
  next_other_id INTEGER,
  next_request_id INTEGER,
  next_street_id INTEGER,
  next_weekend TEXT COLLATE NOCASE,
  priority_code TEXT COLLATE NOCASE,
  profile_name TEXT COLLATE NOCASE,
  profile_password TEXT COLLATE NOCASE,
  responsible_code TEXT COLLATE NOCASE,
  sys_property TEXT COLLATE NOCASE,
  village_code TEXT COLLATE NOCASE,
  wb_atype TEXT COLLATE NOCASE,
  wb_ltype TEXT COLLATE NOCASE,
  wb_ntype TEXT COLLATE NOCASE,
  web_show_due_date TEXT COLLATE NOCASE,
  web_text TEXT COLLATE NOCASE
);

CREATE TABLE sr_portal_categories (
  category_group TEXT COLLATE NOCASE,
  category_id TEXT COLLATE NOCASE
);

CREATE TABLE sr_portal_chat_log (
  chat_date DATETIME,
  chat_guid TEXT COLLATE NOCASE,
  chat_txt TEXT COLLATE NOCASE,
  from_officer TEXT COLLATE NOCASE,
  received_ind TEXT COLLATE NOCASE,
  to_officer TEXT COLLATE NOCASE
);

CREATE TABLE sr_portal_know (
  actn_comp TEXT COLLATE NOCASE,
  actn_reqd TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  know_text TEXT COLLATE NOCASE,
  pknow_dt DATETIME,
  pknow_guid TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  responsible_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_portal_link (
  active_ind TEXT COLLATE NOCASE,
  link_key TEXT COLLATE NOCASE,
  plink_guid TEXT COLLATE NOCASE,
  portal_id TEXT COLLATE NOCASE,
  service_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_portal_screen (
  active_ind TEXT COLLATE NOCASE,
  category_group TEXT COLLATE NOCASE,
  item_colour TEXT COLLATE NOCASE,
  item_icon TEXT COLLATE NOCASE,
  item_name TEXT COLLATE NOCASE,
  item_order INTEGER,
  item_source TEXT COLLATE NOCASE,
  item_tip TEXT COLLATE NOCASE,
  screen_name TEXT COLLATE NOCASE,
  user_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_portal_services (
  function_code TEXT COLLATE NOCASE,
  pserv_guid TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  service_name TEXT COLLATE NOCASE,
  service_order INTEGER,
  user_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_portal_srf (
  active_ind TEXT COLLATE NOCASE,
  entry_type TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  resp_officer TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  task_reqd TEXT COLLATE NOCASE,
  time_reqd INTEGER,
  trigger_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_portal_user (
  active_ind TEXT COLLATE NOCASE,
  address_id NUMERIC,
  address_type TEXT COLLATE NOCASE,
  created_dt DATETIME,
  email_address TEXT COLLATE NOCASE,
  last_logon_dt DATETIME,
  name_id NUMERIC,
  name_type TEXT COLLATE NOCASE,
  password TEXT COLLATE NOCASE,
  portal_id TEXT COLLATE NOCASE,
  quest_answer TEXT COLLATE NOCASE,
  quest_no INTEGER,
  user_address TEXT COLLATE NOCASE,
  user_status TEXT COLLATE NOCASE,
  user_type TEXT COLLATE NOCASE,
  verified_dt DATETIME
);

CREATE TABLE sr_priority_codes (
  priority_code TEXT COLLATE NOCASE,
  priority_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_profile_doc (
  doc_name TEXT COLLATE NOCASE,
  edms_asset TEXT COLLATE NOCASE,
  edms_customer TEXT COLLATE NOCASE,
  edms_property TEXT COLLATE NOCASE,
  edms_subject TEXT COLLATE NOCASE,
  edms_subject_idx TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  position_no INTEGER,
  request_code TEXT COLLATE NOCASE,
  request_id INTEGER,
  service_code TEXT COLLATE NOCASE,
  tran_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_providers (
  address_line_1 TEXT COLLATE NOCASE,
  address_line_2 TEXT COLLATE NOCASE,
  ah_telephone TEXT COLLATE NOCASE,
  bh_telephone TEXT COLLATE NOCASE,
  contact_mobile TEXT COLLATE NOCASE,
  contact_name TEXT COLLATE NOCASE,
  contact_phone TEXT COLLATE NOCASE,
  email_address TEXT COLLATE NOCASE,
  fax_no TEXT COLLATE NOCASE,
  notify_ind TEXT COLLATE NOCASE,
  postcode TEXT COLLATE NOCASE,
  provider_name TEXT COLLATE NOCASE,
  provider_no TEXT COLLATE NOCASE
);

CREATE TABLE sr_read_help (
  function_code TEXT COLLATE NOCASE,
  last_viewed DATETIME,
  request_code TEXT COLLATE NOCASE,
  responsible_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_reminders (
  active_ind TEXT COLLATE NOCASE,
  notify_id NUMERIC,
  portal_id TEXT COLLATE NOCASE,
  remind_dt DATETIME,
  remind_guid TEXT COLLATE NOCASE,
  remind_txt TEXT COLLATE NOCASE,
  remind_type TEXT COLLATE NOCASE,
  repeat_days INTEGER,
  repeat_mths INTEGER,
  sent_ind TEXT COLLATE NOCASE
);

CREATE TABLE sr_reports (
  report_data TEXT COLLATE NOCASE,
  report_no INTEGER
);

CREATE TABLE sr_req_addrs (
  addr_description TEXT COLLATE NOCASE,
  address_class TEXT COLLATE NOCASE,
  address_id INTEGER,
  address_type TEXT COLLATE NOCASE,
  request_id INTEGER
);

CREATE TABLE sr_req_det_texts (
  part_no INTEGER,
  part_text TEXT COLLATE NOCASE,
  request_id INTEGER
);

CREATE TABLE sr_req_facilities (
  address_id INTEGER,
  facility_id INTEGER,
  rel_no INTEGER,
  request_id INTEGER
);

CREATE TABLE sr_req_fields (
  field_01 TEXT COLLATE NOCASE,
  field_02 TEXT COLLATE NOCASE,
  field_03 TEXT COLLATE NOCASE,
  field_04 TEXT COLLATE NOCASE,
  field_05 TEXT COLLATE NOCASE,
  field_06 TEXT COLLATE NOCASE,
  field_07 TEXT COLLATE NOCASE,
  field_08 TEXT COLLATE NOCASE,
  field_09 TEXT COLLATE NOCASE,
  field_10 TEXT COLLATE NOCASE,
  field_11 TEXT COLLATE NOCASE,
  field_12 TEXT COLLATE NOCASE,
  field_13 TEXT COLLATE NOCASE,
  field_14 TEXT COLLATE NOCASE,
  field_15 TEXT COLLATE NOCASE,
  field_16 TEXT COLLATE NOCASE,
  field_17 TEXT COLLATE NOCASE,
  field_18 TEXT COLLATE NOCASE,
  field_19 TEXT COLLATE NOCASE,
  field_20 TEXT COLLATE NOCASE,
  field_21 TEXT COLLATE NOCASE,
  field_22 TEXT COLLATE NOCASE,
  field_23 TEXT COLLATE NOCASE,
  field_24 TEXT COLLATE NOCASE,
  field_25 TEXT COLLATE NOCASE,
  field_26 TEXT COLLATE NOCASE,
  field_27 TEXT COLLATE NOCASE,
  field_28 TEXT COLLATE NOCASE,
  field_29 TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_req_inst_texts (
  part_no INTEGER,
  part_text TEXT COLLATE NOCASE,
  request_id INTEGER
);

CREATE TABLE sr_req_manual_act (
  acknowledge_code TEXT COLLATE NOCASE,
  action_format TEXT COLLATE NOCASE,
  action_id INTEGER,
  after_action_id INTEGER,
  after_pos_no INTEGER,
  after_pos_no_outcome TEXT COLLATE NOCASE,
  allow_reject TEXT COLLATE NOCASE,
  assign_code TEXT COLLATE NOCASE,
  cal_code TEXT COLLATE NOCASE,
  change_action_officer TEXT COLLATE NOCASE,
  change_action_reqd TEXT COLLATE NOCASE,
  change_booked_date TEXT COLLATE NOCASE,
  change_priority TEXT COLLATE NOCASE,
  create_now TEXT COLLATE NOCASE,
  created_by TEXT COLLATE NOCASE,
  created_on DATETIME,
  fasttrack TEXT COLLATE NOCASE,
  in_id_no INTEGER,
  include_hols TEXT COLLATE NOCASE,
  include_sat TEXT COLLATE NOCASE,
  include_shols TEXT COLLATE NOCASE,
  include_sun TEXT COLLATE NOCASE,
  mail_notify TEXT COLLATE NOCASE,
  notify_client TEXT COLLATE NOCASE,
  on_reject_ind TEXT COLLATE NOCASE,
  position_no INTEGER,
  priority_code TEXT COLLATE NOCASE,
  request_id INTEGER,
  response_date DATETIME,
  response_days INTEGER,
  response_hrs INTEGER,
  response_mins INTEGER,
  response_time DATETIME,
  responsible_code TEXT COLLATE NOCASE,
  skip_time_taken TEXT COLLATE NOCASE,
  trigger_date DATETIME,
  trigger_time DATETIME,
  weekend_ind TEXT COLLATE NOCASE
);

CREATE TABLE sr_req_names (
  name_id INTEGER,
  name_type TEXT COLLATE NOCASE,
  request_id INTEGER
);

CREATE TABLE sr_req_points (
  nearest_addr TEXT COLLATE NOCASE,
  point_desc TEXT COLLATE NOCASE,
  request_id INTEGER,
  x_coord_txt TEXT COLLATE NOCASE,
  y_coord_txt TEXT COLLATE NOCASE
);

CREATE TABLE sr_req_profile (
  acknowledge_code TEXT COLLATE NOCASE,
  action_format TEXT COLLATE NOCASE,
  after_pos_no INTEGER,
  after_pos_no_outcome TEXT COLLATE NOCASE,
  assign_code TEXT COLLATE NOCASE,
  cal_code TEXT COLLATE NOCASE,
  change_action_officer TEXT COLLATE NOCASE,
  change_action_reqd TEXT COLLATE NOCASE,
  change_booked_date TEXT COLLATE NOCASE,
  change_priority TEXT COLLATE NOCASE,
  comments TEXT COLLATE NOCASE,
  cust_email_ind TEXT COLLATE NOCASE,
  cust_sms_ind TEXT COLLATE NOCASE,
  false_pos_no INTEGER,
  fasttrack TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  in_id_no INTEGER,
  include_hols TEXT COLLATE NOCASE,
  include_sat TEXT COLLATE NOCASE,
  include_shols TEXT COLLATE NOCASE,
  include_sun TEXT COLLATE NOCASE,
  mail_notify TEXT COLLATE NOCASE,
  notify_client TEXT COLLATE NOCASE,
  notify_oth_officer TEXT COLLATE NOCASE,
  notify_oth_sys TEXT COLLATE NOCASE,
  on_input TEXT COLLATE NOCASE,
  on_reject_ind TEXT COLLATE NOCASE,
  op_code TEXT COLLATE NOCASE,
  pos_c_no INTEGER,
  pos_d_no INTEGER,
  pos_e_no INTEGER,
  pos_f_no INTEGER,
  pos_g_no INTEGER,
  pos_h_no INTEGER,
  pos_i_no INTEGER,
  pos_j_no INTEGER,
  pos_k_no INTEGER,
  pos_l_no INTEGER,
  position_no INTEGER,
  priority_code TEXT COLLATE NOCASE,
  prompt_for_time TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  response_days INTEGER,
  response_hrs INTEGER,
  response_mins INTEGER,
  responsible_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  skip_time_taken TEXT COLLATE NOCASE,
  trigger_priority TEXT COLLATE NOCASE,
  true_pos_no INTEGER,
  udf_level TEXT COLLATE NOCASE,
  udf_no INTEGER,
  udf_srf_level TEXT COLLATE NOCASE,
  udf_value TEXT COLLATE NOCASE,
  weekend_ind TEXT COLLATE NOCASE
);

CREATE TABLE sr_req_udf (
  data_value TEXT COLLATE NOCASE,
  order_no INTEGER,
  request_id INTEGER,
  udf_level TEXT COLLATE NOCASE,
  udf_no INTEGER,
  udf_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_req_ufields (
  language_code TEXT COLLATE NOCASE,
  request_id INTEGER,
  utext1 TEXT COLLATE NOCASE,
  utext2 TEXT COLLATE NOCASE,
  utext3 TEXT COLLATE NOCASE,
  utext4 TEXT COLLATE NOCASE,
  utext5 TEXT COLLATE NOCASE
);

CREATE TABLE sr_request_doc_save (
  edms_srf_link TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  rwb_attach_save TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  storybd_save TEXT COLLATE NOCASE,
  user_def_dtype TEXT COLLATE NOCASE
);

CREATE TABLE sr_request_fncts (
  acknowledge_code TEXT COLLATE NOCASE,
  action_format TEXT COLLATE NOCASE,
  active_ind TEXT COLLATE NOCASE,
  allow_day INTEGER,
  allow_mth INTEGER,
  allow_no INTEGER,
  auto_help_ind TEXT COLLATE NOCASE,
  cal_code TEXT COLLATE NOCASE,
  count_ind TEXT COLLATE NOCASE,
  count_only TEXT COLLATE NOCASE,
  esc_notify TEXT COLLATE NOCASE,
  esc_officer TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  function_name TEXT COLLATE NOCASE,
  function_note TEXT COLLATE NOCASE,
  include_hols TEXT COLLATE NOCASE,
  include_sat TEXT COLLATE NOCASE,
  include_shols TEXT COLLATE NOCASE,
  include_sun TEXT COLLATE NOCASE,
  internal_ind TEXT COLLATE NOCASE,
  mail_notify TEXT COLLATE NOCASE,
  max_no INTEGER,
  name_type TEXT COLLATE NOCASE,
  need_function TEXT COLLATE NOCASE,
  need_provider TEXT COLLATE NOCASE,
  normal_hours INTEGER,
  normal_mins INTEGER,
  normal_response INTEGER,
  notify_client TEXT COLLATE NOCASE,
  notify_off_ind TEXT COLLATE NOCASE,
  notify_officer TEXT COLLATE NOCASE,
  on_date DATETIME,
  oride_ind TEXT COLLATE NOCASE,
  other_code TEXT COLLATE NOCASE,
  priority_code TEXT COLLATE NOCASE,
  profile_ind TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  resp_from_actns TEXT COLLATE NOCASE,
  responsible_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  service_ind TEXT COLLATE NOCASE,
  set_esc_ind TEXT COLLATE NOCASE,
  set_in_out_ind TEXT COLLATE NOCASE,
  web_template BLOB,
  weekend_ind TEXT COLLATE NOCASE
);

CREATE TABLE sr_request_group (
  group_code TEXT COLLATE NOCASE,
  group_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_request_link (
  link_id INTEGER,
  request_id INTEGER
);

CREATE TABLE sr_request_look (
  date_time_stamp DATETIME,
  entity TEXT COLLATE NOCASE,
  record_key INTEGER,
  responsible_code TEXT COLLATE NOCASE,
  scrn_no INTEGER
);

CREATE TABLE sr_request_types (
  acknowledge_code TEXT COLLATE NOCASE,
  action_format TEXT COLLATE NOCASE,
  active_ind TEXT COLLATE NOCASE,
  allow_day INTEGER,
  allow_mth INTEGER,
  allow_no INTEGER,
  auto_help_ind TEXT COLLATE NOCASE,
  cal_code TEXT COLLATE NOCASE,
  count_ind TEXT COLLATE NOCASE,
  count_only TEXT COLLATE NOCASE,
  esc_notify TEXT COLLATE NOCASE,
  esc_officer TEXT COLLATE NOCASE,
  include_hols TEXT COLLATE NOCASE,
  include_sat TEXT COLLATE NOCASE,
  include_shols TEXT COLLATE NOCASE,
  include_sun TEXT COLLATE NOCASE,
  internal_ind TEXT COLLATE NOCASE,
  mail_notify TEXT COLLATE NOCASE,
  max_no INTEGER,
  name_type TEXT COLLATE NOCASE,
  need_function TEXT COLLATE NOCASE,
  need_provider TEXT COLLATE NOCASE,
  normal_hours INTEGER,
  normal_mins INTEGER,
  normal_response INTEGER,
  notify_client TEXT COLLATE NOCASE,
  notify_off_ind TEXT COLLATE NOCASE,
  notify_officer TEXT COLLATE NOCASE,
  on_date DATETIME,
  other_code TEXT COLLATE NOCASE,
  priority_code TEXT COLLATE NOCASE,
  profile_ind TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  request_name TEXT COLLATE NOCASE,
  request_note TEXT COLLATE NOCASE,
  resp_from_actns TEXT COLLATE NOCASE,
  responsible_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  service_ind TEXT COLLATE NOCASE,
  set_esc_ind TEXT COLLATE NOCASE,
  set_in_out_ind TEXT COLLATE NOCASE,
  web_template BLOB,
  weekend_ind TEXT COLLATE NOCASE
);

CREATE TABLE sr_requests (
  acknowledge_code TEXT COLLATE NOCASE,
  address_id INTEGER,
  area_code TEXT COLLATE NOCASE,
  booked_date DATETIME,
  booked_ind TEXT COLLATE NOCASE,
  booked_time DATETIME,
  category_txt TEXT COLLATE NOCASE,
  centre_code TEXT COLLATE NOCASE,
  collect_extras INTEGER,
  comments TEXT COLLATE NOCASE,
  count_only TEXT COLLATE NOCASE,
  date_notified DATETIME,
  dep_code TEXT COLLATE NOCASE,
  div_code TEXT COLLATE NOCASE,
  escalated_ind TEXT COLLATE NOCASE,
  est_length NUMERIC,
  est_width NUMERIC,
  finalised_ind TEXT COLLATE NOCASE,
  from_code TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  in_time_ind TEXT COLLATE NOCASE,
  inp_time DATETIME,
  location_id INTEGER,
  member_code TEXT COLLATE NOCASE,
  member_notified TEXT COLLATE NOCASE,
  name_id INTEGER,
  notify_cust_ind TEXT COLLATE NOCASE,
  notify_off_ind TEXT COLLATE NOCASE,
  notify_officer TEXT COLLATE NOCASE,
  officer_notified TEXT COLLATE NOCASE,
  over_hrs INTEGER,
  priority TEXT COLLATE NOCASE,
  priority_code TEXT COLLATE NOCASE,
  provider_no TEXT COLLATE NOCASE,
  provider_notified TEXT COLLATE NOCASE,
  received_by TEXT COLLATE NOCASE,
  received_code TEXT COLLATE NOCASE,
  refer_no TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  request_date DATETIME,
  request_id INTEGER,
  request_time DATETIME,
  responsible_code TEXT COLLATE NOCASE,
  sec_cont_ind TEXT COLLATE NOCASE,
  serial_no TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  status_code TEXT COLLATE NOCASE,
  status_date DATETIME,
  status_time DATETIME,
  subarea_code TEXT COLLATE NOCASE,
  taken_hrs INTEGER,
  under_hrs INTEGER,
  week_ending DATETIME,
  weeks_to_collect INTEGER
);

CREATE TABLE sr_responsible (
  calendar_code TEXT COLLATE NOCASE,
  case_mgr TEXT COLLATE NOCASE,
  class_code TEXT COLLATE NOCASE,
  comments TEXT COLLATE NOCASE,
  computer_point TEXT COLLATE NOCASE,
  crm_user TEXT COLLATE NOCASE,
  def_printer TEXT COLLATE NOCASE,
  dep_code TEXT COLLATE NOCASE,
  div_code TEXT COLLATE NOCASE,
  fax_no TEXT COLLATE NOCASE,
  given_name TEXT COLLATE NOCASE,
  given_names TEXT COLLATE NOCASE,
  group_code TEXT COLLATE NOCASE,
  launch_browser TEXT COLLATE NOCASE,
  level_no TEXT COLLATE NOCASE,
  local_ini_file TEXT COLLATE NOCASE,
  location TEXT COLLATE NOCASE,
  mail_client_type TEXT COLLATE NOCASE,
  mail_id TEXT COLLATE NOCASE,
  mobile_no TEXT COLLATE NOCASE,
  officer_type TEXT COLLATE NOCASE,
  online_ind TEXT COLLATE NOCASE,
  other_officer TEXT COLLATE NOCASE,
  profile_name TEXT COLLATE NOCASE,
  profile_password TEXT COLLATE NOCASE,
  responsible_code TEXT COLLATE NOCASE,
  security_group TEXT COLLATE NOCASE,
  status_ind TEXT COLLATE NOCASE,
  supervisor_code TEXT COLLATE NOCASE,
  surname TEXT COLLATE NOCASE,
  telephone TEXT COLLATE NOCASE,
  terminate_ind TEXT COLLATE NOCASE,
  unavail_from DATETIME,
  unavail_to DATETIME,
  use_local_ini TEXT COLLATE NOCASE,
  user_id TEXT COLLATE NOCASE,
  user_profile TEXT COLLATE NOCASE
);

CREATE TABLE sr_road_resp (
  resp_code TEXT COLLATE NOCASE,
  road_resp_desc TEXT COLLATE NOCASE
);

CREATE TABLE sr_road_types (
  road_type_desc TEXT COLLATE NOCASE,
  type_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_root_cause (
  root_code TEXT COLLATE NOCASE,
  root_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_sarea_types (
  area_code TEXT COLLATE NOCASE,
  subarea_code TEXT COLLATE NOCASE,
  subarea_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_schedule (
  frequency TEXT COLLATE NOCASE,
  report_no INTEGER,
  report_type TEXT COLLATE NOCASE,
  schedule_id INTEGER,
  user_id TEXT COLLATE NOCASE
);

CREATE TABLE sr_serv_a_prov (
  area_code TEXT COLLATE NOCASE,
  provider_no TEXT COLLATE NOCASE,
  responsible_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_serv_offs (
  group_code TEXT COLLATE NOCASE,
  officer_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_serv_prov_hlp (
  area_code TEXT COLLATE NOCASE,
  doc_name TEXT COLLATE NOCASE,
  part_no INTEGER,
  part_text TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  subarea_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_serv_provis (
  area_code TEXT COLLATE NOCASE,
  responsible_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  subarea_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_serv_resp_hlp (
  area_code TEXT COLLATE NOCASE,
  doc_name TEXT COLLATE NOCASE,
  part_no INTEGER,
  part_text TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_serv_udf (
  act_comp_code TEXT COLLATE NOCASE,
  act_level_ind TEXT COLLATE NOCASE,
  act_reqd_code TEXT COLLATE NOCASE,
  active_ind TEXT COLLATE NOCASE,
  depend_on INTEGER,
  field_size INTEGER,
  function_code TEXT COLLATE NOCASE,
  look_type TEXT COLLATE NOCASE,
  mandatory_ind TEXT COLLATE NOCASE,
  op_code TEXT COLLATE NOCASE,
  order_no INTEGER,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  show_text TEXT COLLATE NOCASE,
  showtext_inline TEXT COLLATE NOCASE,
  udf_display TEXT COLLATE NOCASE,
  udf_name TEXT COLLATE NOCASE,
  udf_no INTEGER,
  udf_role TEXT COLLATE NOCASE,
  udf_type TEXT COLLATE NOCASE,
  udf_value TEXT COLLATE NOCASE
);

CREATE TABLE sr_service_area (
  action_officer TEXT COLLATE NOCASE,
  area_code TEXT COLLATE NOCASE,
  cal_code TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  inc_hols TEXT COLLATE NOCASE,
  inc_sat TEXT COLLATE NOCASE,
  inc_shols TEXT COLLATE NOCASE,
  inc_sun TEXT COLLATE NOCASE,
  max_no INTEGER,
  norm_days INTEGER,
  norm_hrs INTEGER,
  provider_no TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  responsible_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  weekend_ind TEXT COLLATE NOCASE
);

CREATE TABLE sr_service_susp (
  comments TEXT COLLATE NOCASE,
  from_date DATETIME,
  function_code TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  to_date DATETIME
);

CREATE TABLE sr_service_types (
  active_ind TEXT COLLATE NOCASE,
  max_no INTEGER,
  other_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  service_name TEXT COLLATE NOCASE,
  service_note TEXT COLLATE NOCASE,
  service_regular TEXT COLLATE NOCASE
);

CREATE TABLE sr_site_setup (
  m_actn TEXT COLLATE NOCASE,
  m_area TEXT COLLATE NOCASE,
  m_associate TEXT COLLATE NOCASE,
  m_centre TEXT COLLATE NOCASE,
  m_customer TEXT COLLATE NOCASE,
  m_dep TEXT COLLATE NOCASE,
  m_div TEXT COLLATE NOCASE,
  m_entity TEXT COLLATE NOCASE,
  m_function TEXT COLLATE NOCASE,
  m_location TEXT COLLATE NOCASE,
  m_officer TEXT COLLATE NOCASE,
  m_outcome TEXT COLLATE NOCASE,
  m_processed TEXT COLLATE NOCASE,
  m_provider TEXT COLLATE NOCASE,
  m_req_type TEXT COLLATE NOCASE,
  m_request TEXT COLLATE NOCASE,
  m_response TEXT COLLATE NOCASE,
  m_sarea TEXT COLLATE NOCASE,
  m_service TEXT COLLATE NOCASE,
  p_affected TEXT COLLATE NOCASE,
  p_allow_suspend TEXT COLLATE NOCASE,
  p_associate TEXT COLLATE NOCASE,
  p_bookings TEXT COLLATE NOCASE,
  p_del_action TEXT COLLATE NOCASE,
  p_del_request TEXT COLLATE NOCASE,
  p_edit_act_other TEXT COLLATE NOCASE,
  p_edit_act_text TEXT COLLATE NOCASE,
  p_edit_req_na TEXT COLLATE NOCASE,
  p_edit_req_other TEXT COLLATE NOCASE,
  p_edit_req_text TEXT COLLATE NOCASE,
  p_outcome TEXT COLLATE NOCASE,
  p_processing TEXT COLLATE NOCASE,
  p_provider TEXT COLLATE NOCASE,
  p_reopen_act TEXT COLLATE NOCASE,
  p_reopen_req TEXT COLLATE NOCASE,
  p_req_type TEXT COLLATE NOCASE,
  p_service_area TEXT COLLATE NOCASE,
  system_code TEXT COLLATE NOCASE,
  t_act_id TEXT COLLATE NOCASE,
  t_action_id TEXT COLLATE NOCASE,
  t_actn TEXT COLLATE NOCASE,
  t_area TEXT COLLATE NOCASE,
  t_associate TEXT COLLATE NOCASE,
  t_centre TEXT COLLATE NOCASE,
  t_customer TEXT COLLATE NOCASE,
  t_dep TEXT COLLATE NOCASE,
  t_div TEXT COLLATE NOCASE,
  t_entity TEXT COLLATE NOCASE,
  t_function TEXT COLLATE NOCASE,
  t_location TEXT COLLATE NOCASE,
  t_officer TEXT COLLATE NOCASE,
  t_outcome TEXT COLLATE NOCASE,
  t_processed TEXT COLLATE NOCASE,
  t_provider TEXT COLLATE NOCASE,
  t_req_id TEXT COLLATE NOCASE,
  t_req_type TEXT COLLATE NOCASE,
  t_request TEXT COLLATE NOCASE,
  t_request_id TEXT COLLATE NOCASE,
  t_response TEXT COLLATE NOCASE,
  t_sarea TEXT COLLATE NOCASE,
  t_service TEXT COLLATE NOCASE
);

CREATE TABLE sr_special_dates (
  date_type TEXT COLLATE NOCASE,
  from_time DATETIME,
  special_date DATETIME,
  special_name TEXT COLLATE NOCASE,
  to_time DATETIME
);

CREATE TABLE sr_status_types (
  finalised_ind TEXT COLLATE NOCASE,
  letter_code TEXT COLLATE NOCASE,
  log_letter TEXT COLLATE NOCASE,
  resubmit_ind TEXT COLLATE NOCASE,
  status_code TEXT COLLATE NOCASE,
  status_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_std_letters (
  doc_name TEXT COLLATE NOCASE,
  letter_code TEXT COLLATE NOCASE,
  letter_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_stop_booking (
  book_date DATETIME,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_street_detail (
  area_code TEXT COLLATE NOCASE,
  group_code TEXT COLLATE NOCASE,
  locality_code TEXT COLLATE NOCASE,
  melway_map TEXT COLLATE NOCASE,
  melway_ref TEXT COLLATE NOCASE,
  municip_code TEXT COLLATE NOCASE,
  range_even_high INTEGER,
  range_even_low INTEGER,
  range_odd_high INTEGER,
  range_odd_low INTEGER,
  road_resp_code TEXT COLLATE NOCASE,
  road_type_code TEXT COLLATE NOCASE,
  street_code TEXT COLLATE NOCASE,
  street_id INTEGER,
  subarea_code TEXT COLLATE NOCASE,
  type_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_street_type (
  type_code TEXT COLLATE NOCASE,
  type_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_sum_action (
  action_code TEXT COLLATE NOCASE,
  call_no INTEGER,
  closed_no INTEGER,
  count_no INTEGER,
  escalated_no INTEGER,
  function_code TEXT COLLATE NOCASE,
  open_no INTEGER,
  out_time_no INTEGER,
  refer_no INTEGER,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  sum_date DATETIME
);

CREATE TABLE sr_sum_centre (
  call_no INTEGER,
  centre_code TEXT COLLATE NOCASE,
  closed_no INTEGER,
  count_no INTEGER,
  escalated_no INTEGER,
  function_code TEXT COLLATE NOCASE,
  open_no INTEGER,
  out_time_no INTEGER,
  refer_no INTEGER,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  sum_date DATETIME
);

CREATE TABLE sr_sum_client (
  call_no INTEGER,
  closed_no INTEGER,
  count_no INTEGER,
  escalated_no INTEGER,
  function_code TEXT COLLATE NOCASE,
  name_type TEXT COLLATE NOCASE,
  open_no INTEGER,
  out_time_no INTEGER,
  refer_no INTEGER,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  sum_date DATETIME
);

CREATE TABLE sr_sum_locality (
  call_no INTEGER,
  closed_no INTEGER,
  count_no INTEGER,
  escalated_no INTEGER,
  function_code TEXT COLLATE NOCASE,
  locality_code TEXT COLLATE NOCASE,
  open_no INTEGER,
  out_time_no INTEGER,
  postcode TEXT COLLATE NOCASE,
  refer_no INTEGER,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  sum_date DATETIME
);

CREATE TABLE sr_sum_officer (
  action_code TEXT COLLATE NOCASE,
  call_no INTEGER,
  closed_no INTEGER,
  count_no INTEGER,
  escalated_no INTEGER,
  function_code TEXT COLLATE NOCASE,
  officer_code TEXT COLLATE NOCASE,
  officer_type TEXT COLLATE NOCASE,
  open_no INTEGER,
  out_time_no INTEGER,
  refer_no INTEGER,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  sum_date DATETIME
);

CREATE TABLE sr_sum_outcome (
  call_no INTEGER,
  closed_no INTEGER,
  count_no INTEGER,
  escalated_no INTEGER,
  function_code TEXT COLLATE NOCASE,
  open_no INTEGER,
  out_time_no INTEGER,
  outcome_code TEXT COLLATE NOCASE,
  refer_no INTEGER,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  sum_date DATETIME
);

CREATE TABLE sr_sum_provider (
  call_no INTEGER,
  closed_no INTEGER,
  count_no INTEGER,
  escalated_no INTEGER,
  function_code TEXT COLLATE NOCASE,
  open_no INTEGER,
  out_time_no INTEGER,
  provider_no TEXT COLLATE NOCASE,
  refer_no INTEGER,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  sum_date DATETIME
);

CREATE TABLE sr_sum_service (
  call_no INTEGER,
  closed_no INTEGER,
  count_no INTEGER,
  escalated_no INTEGER,
  function_code TEXT COLLATE NOCASE,
  open_no INTEGER,
  out_time_no INTEGER,
  refer_no INTEGER,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  sum_date DATETIME
);

CREATE TABLE sr_sum_structure (
  call_no INTEGER,
  closed_no INTEGER,
  count_no INTEGER,
  dep_code TEXT COLLATE NOCASE,
  div_code TEXT COLLATE NOCASE,
  escalated_no INTEGER,
  function_code TEXT COLLATE NOCASE,
  open_no INTEGER,
  out_time_no INTEGER,
  refer_no INTEGER,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  sum_date DATETIME
);

CREATE TABLE sr_suppliers (
  supp_name TEXT COLLATE NOCASE,
  supplier_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_suspend_det (
  act_auto_ind TEXT COLLATE NOCASE,
  act_officer TEXT COLLATE NOCASE,
  act_txt_id INTEGER,
  action_id INTEGER,
  activate_date DATETIME,
  activate_time DATETIME,
  open_ind TEXT COLLATE NOCASE,
  request_id INTEGER,
  sus_auto_ind TEXT COLLATE NOCASE,
  sus_officer TEXT COLLATE NOCASE,
  sus_set_date DATETIME,
  sus_set_time DATETIME,
  sus_txt_id INTEGER,
  suspend_date DATETIME,
  suspend_time DATETIME
);

CREATE TABLE sr_suspend_txt (
  part_no INTEGER,
  part_text TEXT COLLATE NOCASE,
  txt_id INTEGER
);

CREATE TABLE sr_sw_types (
  type_code TEXT COLLATE NOCASE,
  type_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_sys_funct_data (
  add_ind TEXT COLLATE NOCASE,
  avail_ind TEXT COLLATE NOCASE,
  delete_ind TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  gen_code TEXT COLLATE NOCASE,
  modify_ind TEXT COLLATE NOCASE,
  order_no INTEGER,
  other1_ind TEXT COLLATE NOCASE,
  other2_ind TEXT COLLATE NOCASE,
  other3_ind TEXT COLLATE NOCASE,
  other4_ind TEXT COLLATE NOCASE,
  other5_ind TEXT COLLATE NOCASE,
  security_group TEXT COLLATE NOCASE,
  sys_code TEXT COLLATE NOCASE,
  wb_code TEXT COLLATE NOCASE
);

CREATE TABLE sr_syst_closure (
  description TEXT COLLATE NOCASE,
  system_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_telephone_nos (
  key_code TEXT COLLATE NOCASE,
  key_id INTEGER,
  rel_no INTEGER,
  system_no INTEGER,
  telephone_no INTEGER
);

CREATE TABLE sr_template_fields (
  field_code TEXT COLLATE NOCASE,
  field_desc TEXT COLLATE NOCASE,
  field_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_timer_tasks (
  action_id INTEGER,
  course_code TEXT COLLATE NOCASE,
  process_type TEXT COLLATE NOCASE,
  request_id INTEGER,
  timer_date DATETIME,
  timer_time DATETIME
);

CREATE TABLE sr_unique_street (
  street_code TEXT COLLATE NOCASE,
  street_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_user_display (
  fld_no_01 TEXT COLLATE NOCASE,
  fld_no_02 TEXT COLLATE NOCASE,
  fld_no_03 TEXT COLLATE NOCASE,
  fld_no_04 TEXT COLLATE NOCASE,
  fld_no_05 TEXT COLLATE NOCASE,
  fld_no_06 TEXT COLLATE NOCASE,
  fld_no_07 TEXT COLLATE NOCASE,
  fld_no_08 TEXT COLLATE NOCASE,
  fld_no_09 TEXT COLLATE NOCASE,
  fld_no_10 TEXT COLLATE NOCASE,
  fld_no_11 TEXT COLLATE NOCASE,
  fld_no_12 TEXT COLLATE NOCASE,
  fld_no_13 TEXT COLLATE NOCASE,
  fld_no_14 TEXT COLLATE NOCASE,
  fld_no_15 TEXT COLLATE NOCASE,
  fld_no_16 TEXT COLLATE NOCASE,
  fld_no_17 TEXT COLLATE NOCASE,
  fld_no_18 TEXT COLLATE NOCASE,
  fld_no_19 TEXT COLLATE NOCASE,
  fld_no_20 TEXT COLLATE NOCASE,
  fld_no_21 TEXT COLLATE NOCASE,
  fld_no_22 TEXT COLLATE NOCASE,
  fld_no_23 TEXT COLLATE NOCASE,
  fld_no_24 TEXT COLLATE NOCASE,
  fld_no_25 TEXT COLLATE NOCASE,
  fld_no_26 TEXT COLLATE NOCASE,
  fld_no_27 TEXT COLLATE NOCASE,
  fld_no_28 TEXT COLLATE NOCASE,
  fld_no_29 TEXT COLLATE NOCASE,
  fld_no_30 TEXT COLLATE NOCASE,
  fld_no_31 TEXT COLLATE NOCASE,
  fld_no_32 TEXT COLLATE NOCASE,
  fld_no_33 TEXT COLLATE NOCASE,
  fld_no_34 TEXT COLLATE NOCASE,
  fld_no_35 TEXT COLLATE NOCASE,
  fld_no_36 TEXT COLLATE NOCASE,
  fld_no_37 TEXT COLLATE NOCASE,
  fld_no_38 TEXT COLLATE NOCASE,
  fld_no_39 TEXT COLLATE NOCASE,
  fld_no_40 TEXT COLLATE NOCASE,
  fld_no_41 TEXT COLLATE NOCASE,
  fld_no_42 TEXT COLLATE NOCASE,
  fld_no_43 TEXT COLLATE NOCASE,
  fld_no_44 TEXT COLLATE NOCASE,
  fld_no_45 TEXT COLLATE NOCASE,
  fld_no_46 TEXT COLLATE NOCASE,
  fld_no_47 TEXT COLLATE NOCASE,
  fld_no_48 TEXT COLLATE NOCASE,
  fld_no_49 TEXT COLLATE NOCASE,
  fld_no_50 TEXT COLLATE NOCASE,
  init_filter_no INTEGER,
  user_id TEXT COLLATE NOCASE,
  window_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_user_options (
  ass_filter_no INTEGER,
  ass_if_i_ass TEXT COLLATE NOCASE,
  ass_mail_id TEXT COLLATE NOCASE,
  centre_code TEXT COLLATE NOCASE,
  double_click_open TEXT COLLATE NOCASE,
  esc_filter_no INTEGER,
  esc_if_i_ass TEXT COLLATE NOCASE,
  esc_mail_ind TEXT COLLATE NOCASE,
  grey_closed TEXT COLLATE NOCASE,
  merit_theme INTEGER,
  name_format TEXT COLLATE NOCASE,
  new_filter_no INTEGER,
  new_if_assigned TEXT COLLATE NOCASE,
  new_if_i_add TEXT COLLATE NOCASE,
  new_mail_ind TEXT COLLATE NOCASE,
  received_code TEXT COLLATE NOCASE,
  show_tooltips TEXT COLLATE NOCASE,
  start_window TEXT COLLATE NOCASE,
  status_format TEXT COLLATE NOCASE,
  user_id TEXT COLLATE NOCASE
);

CREATE TABLE sr_village_com (
  village_code TEXT COLLATE NOCASE,
  village_name TEXT COLLATE NOCASE
);

CREATE TABLE sr_web_attach (
  attach_data BLOB,
  attach_date DATETIME,
  description TEXT COLLATE NOCASE,
  file_id INTEGER,
  filename TEXT COLLATE NOCASE,
  note_desc TEXT COLLATE NOCASE,
  officer_code TEXT COLLATE NOCASE,
  request_id INTEGER
);

CREATE TABLE sr_web_details (
  function_code TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  show_due_date TEXT COLLATE NOCASE,
  web_text TEXT COLLATE NOCASE
);

CREATE TABLE sr_web_hold_udfs (
  data_value TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  order_no INTEGER,
  request_code TEXT COLLATE NOCASE,
  request_id INTEGER,
  service_code TEXT COLLATE NOCASE,
  udf_level TEXT COLLATE NOCASE,
  udf_no INTEGER,
  udf_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_web_inp_udfs (
  data_value TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  order_no INTEGER,
  request_code TEXT COLLATE NOCASE,
  request_id INTEGER,
  service_code TEXT COLLATE NOCASE,
  udf_level TEXT COLLATE NOCASE,
  udf_no INTEGER,
  udf_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_web_input (
  addr_desc TEXT COLLATE NOCASE,
  address_id INTEGER,
  category_txt TEXT COLLATE NOCASE,
  centre_code TEXT COLLATE NOCASE,
  company TEXT COLLATE NOCASE,
  cust_x_coord TEXT COLLATE NOCASE,
  cust_y_coord TEXT COLLATE NOCASE,
  data_source TEXT COLLATE NOCASE,
  desc_issue TEXT COLLATE NOCASE,
  e_mail TEXT COLLATE NOCASE,
  email_actn_ind TEXT COLLATE NOCASE,
  email_resp_ind TEXT COLLATE NOCASE,
  facility_id INTEGER,
  fax_no TEXT COLLATE NOCASE,
  function_code TEXT COLLATE NOCASE,
  given_names TEXT COLLATE NOCASE,
  house_no TEXT COLLATE NOCASE,
  house_no1 TEXT COLLATE NOCASE,
  house_no_suffix TEXT COLLATE NOCASE,
  house_no_suffix1 TEXT COLLATE NOCASE,
  initals TEXT COLLATE NOCASE,
  inp_date DATETIME,
  inp_time DATETIME,
  loc_name TEXT COLLATE NOCASE,
  loc_no_desc TEXT COLLATE NOCASE,
  loc_suburb TEXT COLLATE NOCASE,
  loc_type TEXT COLLATE NOCASE,
  locality_name TEXT COLLATE NOCASE,
  location_id INTEGER,
  location_ind TEXT COLLATE NOCASE,
  locn_nearest_addr TEXT COLLATE NOCASE,
  locn_x_coord TEXT COLLATE NOCASE,
  locn_y_coord TEXT COLLATE NOCASE,
  mobile_no TEXT COLLATE NOCASE,
  name_id INTEGER,
  notify_cust_ind TEXT COLLATE NOCASE,
  postcode TEXT COLLATE NOCASE,
  pref_title TEXT COLLATE NOCASE,
  priority_code TEXT COLLATE NOCASE,
  provider_no TEXT COLLATE NOCASE,
  received_by TEXT COLLATE NOCASE,
  received_code TEXT COLLATE NOCASE,
  ref_no TEXT COLLATE NOCASE,
  req_instr TEXT COLLATE NOCASE,
  req_type TEXT COLLATE NOCASE,
  request_code TEXT COLLATE NOCASE,
  request_id INTEGER,
  responsible_code TEXT COLLATE NOCASE,
  service_code TEXT COLLATE NOCASE,
  status_txt TEXT COLLATE NOCASE,
  street_name TEXT COLLATE NOCASE,
  surname TEXT COLLATE NOCASE,
  telephone TEXT COLLATE NOCASE,
  type_name TEXT COLLATE NOCASE,
  waiting_cust TEXT COLLATE NOCASE,
  work_phone TEXT COLLATE NOCASE
);

CREATE TABLE sr_window_type (
  description TEXT COLLATE NOCASE,
  window_type TEXT COLLATE NOCASE
);

CREATE TABLE sr_wor_batch (
  act_finish_date DATETIME,
  act_start_date DATETIME,
  action_id TEXT COLLATE NOCASE,
  address_text TEXT COLLATE NOCASE,
  cust_name_text TEXT COLLATE NOCASE,
  date_created DATETIME,
  finalised_ind TEXT COLLATE NOCASE,
  location_text TEXT COLLATE NOCASE,
  merit_officer TEXT COLLATE NOCASE,
  rel_no INTEGER,
  request_desc TEXT COLLATE NOCASE,
  request_doc_links TEXT COLLATE NOCASE,
  request_id TEXT COLLATE NOCASE,
  status_id INTEGER,
  wko_id INTEGER
);

CREATE TABLE sr_wor_t1_batch (
  rel_no INTEGER,
  wko_request_id TEXT COLLATE NOCASE,
  wko_request_status_txt TEXT COLLATE NOCASE,
  wko_status_txt TEXT COLLATE NOCASE,
  wko_tid TEXT COLLATE NOCASE,
  wko_user_tid TEXT COLLATE NOCASE
);

CREATE TABLE type (
  ext TEXT COLLATE NOCASE,
  name TEXT COLLATE NOCASE,
  typeid INTEGER
);

CREATE TABLE ut_name (
  cnames TEXT COLLATE NOCASE,
  fone_work TEXT COLLATE NOCASE,
  name_id INTEGER,
  phone_ah TEXT COLLATE NOCASE,
  phone_mob2 TEXT COLLATE NOCASE,
  surname TEXT COLLATE NOCASE
);

CREATE TABLE view_mfrbs (
  propdesc1 TEXT COLLATE NOCASE,
  propdesc2 TEXT COLLATE NOCASE,
  propno_8_6 TEXT COLLATE NOCASE,
  ratepayer1 TEXT COLLATE NOCASE
);

CREATE VIEW view_sr_actn_comp AS
  SELECT action_code, action_name FROM sr_actn_comp_code GROUP BY action_code;

CREATE VIEW view_sr_actn_reqd AS
  SELECT assign_code, assign_name FROM sr_actn_reqd_code GROUP BY assign_code;
