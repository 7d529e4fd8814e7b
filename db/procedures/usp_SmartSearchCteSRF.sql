-- usp_SmartSearchCteSRF: the services, requests and functions (the SRF) whose keywords
-- (sr_keywords) match the text searched for: a keyword found in the text, or the text found in
-- a keyword, case-insensitive; only those of the caller's data group (sr_data_service), as the
-- keyword look-up of ws_merit_admin does.
-- Arguments: ?1 the text searched for, ?2 the data group.
-- Rows: one per service, request and function found, the most matching keywords first:
-- count of keywords matched, a matched keyword, the codes and names, the active flags of the
-- service, request and function (they are what the web may offer), the service's exclusion
-- (not recorded: null), the request's annual allowance (number, day, month) and start date,
-- its count-only flag (its exclusion), need-function flag, the request and function priorities,
-- the automatic-help flags (the service's regular flag, the request's, the function's), the
-- name types, the count indicators, and the function's annual allowance and start date.
select count(*) as count_no, min(k.key_word) as key_word, k.service_code, k.request_code, k.function_code,
       s.service_name, r.request_name, f.function_name,
       s.active_ind as service_web_ind, r.active_ind as request_web_ind, f.active_ind as function_web_ind, null as service_exclude,
       r.allow_no, r.allow_day, r.allow_mth, r.on_date,
       r.count_only as request_exclude, r.need_function, r.priority_code as request_priority, f.priority_code as function_priority,
       s.service_regular as service_auto_help, r.auto_help_ind as request_auto_help, f.auto_help_ind as function_auto_help,
       r.name_type as request_name_type, f.name_type as function_name_type, r.count_ind as request_count_ind, f.count_ind as function_count_ind,
       f.allow_no as function_allow_no, f.allow_day as function_allow_day, f.allow_mth as function_allow_mth, f.on_date as function_on_date
  from sr_keywords k
  left outer join sr_service_types s on k.service_code = s.service_code
  left outer join sr_request_types r on k.service_code = r.service_code and k.request_code = r.request_code
  left outer join sr_request_fncts f on k.service_code = f.service_code and k.request_code = f.request_code and k.function_code = f.function_code
 where trim(ifnull(k.key_word, '')) <> '' and trim(ifnull(?1, '')) <> ''
   and (ifnull(?1, '') like '%' || trim(k.key_word) || '%' or k.key_word like '%' || trim(?1) || '%')
   and exists (select 1 from sr_data_service d
                where d.service_code = k.service_code and d.request_code = k.request_code and d.data_group = ?2)
 group by k.service_code, k.request_code, k.function_code
 order by count_no desc, s.service_name, r.request_name, f.function_name
