-- The main database of the traveller services, in SQLite's plainest form: every table and column
-- the code reads or writes. Text columns compare without regard to case, as SQL Server's default
-- collation does. Dates are stored as text 'yyyy-MM-dd HH:mm:ss.fff'.

CREATE TABLE pb_user (
  login_id TEXT COLLATE NOCASE PRIMARY KEY,
  password TEXT COLLATE NOCASE,
  active_flag TEXT COLLATE NOCASE,
  date_last_changed DATETIME
);

CREATE TABLE sr_responsible (
  responsible_code TEXT COLLATE NOCASE PRIMARY KEY,
  user_id TEXT COLLATE NOCASE,
  surname TEXT COLLATE NOCASE,
  given_names TEXT COLLATE NOCASE,
  class_code TEXT COLLATE NOCASE,
  security_group TEXT COLLATE NOCASE,
  terminate_ind TEXT COLLATE NOCASE,
  crm_user TEXT COLLATE NOCASE
);

CREATE TABLE sr_merit_ini (
  ini_group TEXT COLLATE NOCASE,
  ini_name TEXT COLLATE NOCASE,
  ini_data TEXT COLLATE NOCASE
);

CREATE TABLE pb_audit (
  date_time_stamp DATETIME,
  rel_no INTEGER,
  user_id TEXT COLLATE NOCASE,
  entity TEXT COLLATE NOCASE,
  sub_entity TEXT COLLATE NOCASE,
  change_field TEXT COLLATE NOCASE,
  operation TEXT COLLATE NOCASE,
  record_key TEXT COLLATE NOCASE,
  old_data TEXT COLLATE NOCASE,
  new_data TEXT COLLATE NOCASE
);
