-- rpt_service_standard_report: how the requests received between two dates kept to their service
-- standard (the response days of their request type; the due date is the request's booked_date,
-- the completion date its status_date once finalised).
-- Arguments: ?1 start date, ?2 end date (both whole days), ?3 report type (the report's own name,
-- not a filter), ?4 count_only ('' or A all, 'Y' count-only requests, 'N' referred ones),
-- ?5 division, ?6 department, ?7 officer (responsible code), ?8 service, ?9 request, ?10 function:
-- '' or ALL means all, else a name or a code.
-- Rows: the totals of every request found, then one row per service and request. Days overdue
-- are the days from the due date to completion (closed) or to today (open) of the requests not
-- in time (in_time_ind not 'Y'), counted in three bands: under 5, 5 to 29, 30 and more.
-- Percentages and the average overdue days are text with two decimals. Each row also gives a
-- division of its requests (the totals row none), the earliest date received and the latest due
-- date ('yyyy-mm-dd hh:mm:ss').
with req as (
  select ifnull(s.service_name, r.service_code) as service_name, ifnull(t.request_name, r.request_code) as request_name,
         r.service_code, r.request_code, ifnull(dv.div_name, r.div_code) as division_name, t.normal_response,
         r.request_date, r.booked_date,
         case when r.finalised_ind = 'Y' then 1 else 0 end as closed_ind,
         case when r.in_time_ind = 'Y' then 1 else 0 end as in_time_ind,
         case when r.escalated_ind = 'Y' then 1 else 0 end as escalated_ind,
         case when r.finalised_ind = 'Y' then datediff(dd, r.request_date, r.status_date) end as days_to_complete,
         case when r.in_time_ind = 'Y' then null
              when r.finalised_ind = 'Y' then ifnull(datediff(dd, r.booked_date, r.status_date), 0)
              else ifnull(datediff(dd, r.booked_date, getdate()), 0) end as days_over
    from sr_requests r
    left outer join sr_div_codes dv on dv.div_code = r.div_code
    left outer join sr_dep_codes dp on dp.div_code = r.div_code and dp.dep_code = r.dep_code
    left outer join sr_service_types s on s.service_code = r.service_code
    left outer join sr_request_types t on t.service_code = r.service_code and t.request_code = r.request_code
    left outer join sr_request_fncts f on f.service_code = r.service_code and f.request_code = r.request_code and f.function_code = r.function_code
   where r.request_date >= ?1 and r.request_date < dateadd(dd, 1, ?2)
     and (ifnull(?4, '') in ('', 'A') or ifnull(r.count_only, 'N') = ?4)
     and (ifnull(?5, '') in ('', 'ALL') or r.div_code = ?5 or dv.div_name = ?5)
     and (ifnull(?6, '') in ('', 'ALL') or r.dep_code = ?6 or dp.dep_name = ?6)
     and (ifnull(?7, '') in ('', 'ALL') or r.responsible_code = ?7)
     and (ifnull(?8, '') in ('', 'ALL') or r.service_code = ?8 or s.service_name = ?8)
     and (ifnull(?9, '') in ('', 'ALL') or r.request_code = ?9 or t.request_name = ?9)
     and (ifnull(?10, '') in ('', 'ALL') or r.function_code = ?10 or f.function_name = ?10)
),
band as (
  select req.*,
         closed_ind * in_time_ind as intime_closed, closed_ind * (1 - in_time_ind) as outtime_closed,
         (1 - closed_ind) * in_time_ind as intime_open, (1 - closed_ind) * (1 - in_time_ind) as outtime_open,
         case when days_over < 5 then 1 else 0 end as less5, case when days_over >= 5 and days_over < 30 then 1 else 0 end as less30,
         case when days_over >= 30 then 1 else 0 end as greater30
    from req
),
totals as (
  select 0 as row_kind, '' as service_name, '' as request_name, '' as division_name, null as service_standard,
         count(*) as total_cnt, sum(intime_closed) as intime_closed, sum(outtime_closed) as outtime_closed,
         sum(closed_ind * less5) as less5_closed, sum(closed_ind * less30) as less30_closed, sum(closed_ind * greater30) as greater30_closed,
         sum(closed_ind) as closed_cnt, sum(days_to_complete) as days_to_complete,
         sum(intime_open) as intime_open, sum(outtime_open) as outtime_open,
         sum((1 - closed_ind) * less5) as less5_open, sum((1 - closed_ind) * less30) as less30_open, sum((1 - closed_ind) * greater30) as greater30_open,
         sum(1 - closed_ind) as open_cnt, sum(escalated_ind) as escalated, avg(case when closed_ind = 1 then days_over end) as avg_over_closed,
         min(request_date) as received, max(booked_date) as due
    from band
  union all
  select 1, service_name, request_name, division_name, normal_response,
         count(*), sum(intime_closed), sum(outtime_closed),
         sum(closed_ind * less5), sum(closed_ind * less30), sum(closed_ind * greater30),
         sum(closed_ind), sum(days_to_complete),
         sum(intime_open), sum(outtime_open),
         sum((1 - closed_ind) * less5), sum((1 - closed_ind) * less30), sum((1 - closed_ind) * greater30),
         sum(1 - closed_ind), sum(escalated_ind), avg(case when closed_ind = 1 then days_over end),
         min(request_date), max(booked_date)
    from band
   group by service_code, request_code, service_name, request_name
)
select service_name, request_name, division_name, total_cnt, ifnull(service_standard, 0),
       ifnull(intime_closed, 0), ifnull(outtime_closed, 0), ifnull(less5_closed, 0), ifnull(less30_closed, 0), ifnull(greater30_closed, 0),
       case when closed_cnt > 0 then printf('%.2f', 100.0 * intime_closed / closed_cnt) else '0.00' end,
       case when closed_cnt > 0 then printf('%.2f', 100.0 * outtime_closed / closed_cnt) else '0.00' end,
       ifnull(days_to_complete, 0), case when closed_cnt > 0 then ifnull(days_to_complete, 0) / closed_cnt else 0 end,
       ifnull(intime_open, 0), ifnull(outtime_open, 0), ifnull(less5_open, 0), ifnull(less30_open, 0), ifnull(greater30_open, 0),
       case when open_cnt > 0 then printf('%.2f', 100.0 * intime_open / open_cnt) else '0.00' end,
       case when open_cnt > 0 then printf('%.2f', 100.0 * outtime_open / open_cnt) else '0.00' end,
       ifnull(escalated, 0), printf('%.2f', ifnull(avg_over_closed, 0)),
       ifnull(substr(received, 1, 19), ''), ifnull(substr(due, 1, 19), '')
  from totals
 order by row_kind, service_name, request_name
