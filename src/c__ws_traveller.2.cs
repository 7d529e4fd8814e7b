using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller: PBNonVisualObject {

	/// <summary>
	/// Returns one person's record: contact details, audit history, addresses, service requests
	/// and, when the property system is in use, their animals. Status and message come from the
	/// login check; a failed login returns only those two.
	/// </summary>
	[PBFunctionAttribute("ws_get_name_details", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__name_details ws_get_name_details(PBString user_id, PBString password, PBLong name_id) {
		PBLong a = PBLong.DefaultValue;
		PBLong b = PBLong.DefaultValue;
		PBLong c = PBLong.DefaultValue;
		PBLong d = PBLong.DefaultValue;
		PBLong e = PBLong.DefaultValue;
		PBLong f = PBLong.DefaultValue;
		PBLong g = PBLong.DefaultValue;
		PBUnboundedLongArray h = new PBUnboundedLongArray();
		PBLong i = PBLong.DefaultValue;
		PBUnboundedLongArray j = new PBUnboundedLongArray();
		PBLong k = PBLong.DefaultValue;
		PBLong l = PBLong.DefaultValue;
		PBString m = PBString.DefaultValue;
		PBString n = PBString.DefaultValue;
		PBString o = PBString.DefaultValue;
		PBString p = PBString.DefaultValue;
		PBString q = PBString.DefaultValue;
		PBString r = PBString.DefaultValue;
		PBString s = PBString.DefaultValue;
		PBString t = PBString.DefaultValue;
		PBString u = PBString.DefaultValue;
		PBString v = PBString.DefaultValue;
		PBString w = PBString.DefaultValue;
		PBString x = PBString.DefaultValue;
		PBString y = PBString.DefaultValue;
		PBString z = PBString.DefaultValue;
		PBString aa = PBString.DefaultValue;
		PBString ab = PBString.DefaultValue;
		PBString ac = PBString.DefaultValue;
		PBString ad = PBString.DefaultValue;
		PBString ae = PBString.DefaultValue;
		PBString af = PBString.DefaultValue;
		PBString ag = PBString.DefaultValue;
		PBString ah = PBString.DefaultValue;
		PBString ai = PBString.DefaultValue;
		PBString aj = PBString.DefaultValue;
		PBString ak = PBString.DefaultValue;
		PBString al = PBString.DefaultValue;
		PBString am = PBString.DefaultValue;
		PBString an = PBString.DefaultValue;
		PBString ao = PBString.DefaultValue;
		PBString ap = PBString.DefaultValue;
		PBString aq = PBString.DefaultValue;
		PBString ar = PBString.DefaultValue;
		PBString @as = PBString.DefaultValue;
		PBString at = PBString.DefaultValue;
		PBString au = PBString.DefaultValue;
		PBString av = PBString.DefaultValue;
		PBString aw = PBString.DefaultValue;
		PBString ax = PBString.DefaultValue;
		PBString ay = PBString.DefaultValue;
		PBString az = PBString.DefaultValue;
		PBString ba = PBString.DefaultValue;
		PBString bb = PBString.DefaultValue;
		PBString bc = PBString.DefaultValue;
		PBString bd = PBString.DefaultValue;
		PBString be = PBString.DefaultValue;
		PBString bf = PBString.DefaultValue;
		PBString bg = PBString.DefaultValue;
		PBString bh = PBString.DefaultValue;
		PBString bi = PBString.DefaultValue;
		PBString bj = PBString.DefaultValue;
		PBString bk = PBString.DefaultValue;
		PBString bl = PBString.DefaultValue;
		PBString bm = PBString.DefaultValue;
		PBString bn = PBString.DefaultValue;
		PBDateTime bo = PBDateTime.DefaultValue;
		PBDateTime bp = PBDateTime.DefaultValue;
		PBDateTime bq = PBDateTime.DefaultValue;
		PBDateTime br = PBDateTime.DefaultValue;
		PBDateTime bs = PBDateTime.DefaultValue;
		PBDateTime bt = PBDateTime.DefaultValue;
		PBDateTime bu = PBDateTime.DefaultValue;
		PBDate bv = PBDate.DefaultValue;
		PBTime bw = PBTime.DefaultValue;
		PBBoolean bx = PBBoolean.DefaultValue;
		PBTransaction by = null;
		c__name_details bz = (c__name_details)CreateInstance(typeof(c__name_details));
		c__address_details ca = (c__address_details)CreateInstance(typeof(c__address_details));
		c__request_details cb = (c__request_details)CreateInstance(typeof(c__request_details));
		c__audit_details cc = (c__audit_details)CreateInstance(typeof(c__audit_details));
		c__login_result cd = (c__login_result)CreateInstance(typeof(c__login_result));
		c__db_connection_result ce = (c__db_connection_result)CreateInstance(typeof(c__db_connection_result));
		c__animal_details cf = (c__animal_details)CreateInstance(typeof(c__animal_details));
		DBCursor cg = null;
		DBCursor ch = null;
		DBCursor ci = null;
		DBCursor cj = null;
		DBCursor ck = null;
		DBCursor cl = null;
		IPBValue[] outputs;
		// The login result is cloned so later reads work on this method's own copy.
		cd = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		bx = cd.validated;
		a = cd.ws_status;
		m = cd.ws_message;
		// On a failed login no transaction is created and no query runs.
		if ((bool)(bx == new PBBoolean(false))) {
			bz.ws_status = a;
			bz.ws_message = m;
		} else {
			by = (PBTransaction)CreateInstance(typeof(PBTransaction));
			by.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			by.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			by.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			by.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			// This transaction is built from the application's sqlca settings. It serves the
			// per-request lookups and the description and comment cursors.
			PBSQL.Start(PBSession.CurrentSession.rtthis, by, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// String form of name_id, used as record_key for the audit rows.
			bj = PBSystemFunctions.String(name_id);
			outputs = new IPBValue[] {aw, ax};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select security_group,responsible_code     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, outputs, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			aw = (PBString)outputs[0];
			ax = (PBString)outputs[1];
			// The data group is looked up only for a non-empty security group. Otherwise ay keeps
			// its default and is passed as such to the request query.
			if ((bool)!(PBSystemFunctions.IsNull(aw) | aw == new PBString(""))) {
				outputs = new IPBValue[] {ay};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select gen_code     from sr_sys_funct_data    where security_group = ", "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' "}, new IPBValue[] {aw}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {aw}, outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ay = (PBString)outputs[0];
			}
			outputs = new IPBValue[] {o, p, q, r, s, t, u, v, w, x, b};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,fax_no,email_address,   company_name,name_ctr     from sr_new_name    where name_id = ", " "}, new IPBValue[] {name_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {name_id}, outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			o = (PBString)outputs[0];
			p = (PBString)outputs[1];
			q = (PBString)outputs[2];
			r = (PBString)outputs[3];
			s = (PBString)outputs[4];
			t = (PBString)outputs[5];
			u = (PBString)outputs[6];
			v = (PBString)outputs[7];
			w = (PBString)outputs[8];
			x = (PBString)outputs[9];
			b = (PBLong)outputs[10];
			// SQLCode 0 means the name row was found. Otherwise the result carries only
			// name-independent data: no contact details, audit, addresses, requests or animals.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
				// Null contact fields become empty strings so the returned record never holds
				// nulls for them.
				if ((bool)PBSystemFunctions.IsNull(o)) {
					o = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(p)) {
					p = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(q)) {
					q = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(r)) {
					r = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(s)) {
					s = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(t)) {
					t = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(u)) {
					u = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(v)) {
					v = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(w)) {
					w = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(x)) {
					x = new PBString("");
				}
				// A null name_ctr becomes 0, which later disables the animal lookup.
				if ((bool)PBSystemFunctions.IsNull(b)) {
					b = (PBLong)new PBInt(0);
				}
				bz.name_id = name_id;
				bz.surname = o;
				bz.given_names = p;
				bz.initials = q;
				bz.pref_title = r;
				bz.telephone = s;
				bz.work_phone = t;
				bz.mobile_no = u;
				bz.fax_no = v;
				bz.email_address = w;
				bz.company_name = x;
				// name_ctr is carried on the result as a decimal.
				bz.name_ctr.AssignFrom((PBDecimal)b);
				e = (PBLong)new PBInt(0);
				// History covers both DETAIL and OTHER DATA sub-entities for this name, oldest
				// first.
				cg = new DBCursor("__DBVARPrefix_c7", new string[] {"select date_time_stamp,change_field,operation,old_data,new_data    from pb_audit    where entity = 'NAME'    and (sub_entity = 'DETAIL' or sub_entity = 'OTHER DATA')   and record_key = ", "    order by date_time_stamp "}, new IPBValue[] {bj}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, cg);
				// Every fetch loop below has the same shape. The body checks SQLCode before using
				// the fetched values, so the final fetch that ends the loop (no more rows, or an
				// error) adds nothing. The loop then stops on that same non-zero code.
				do {
					outputs = new IPBValue[] {bu, bk, bl, bm, bn};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, cg, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, outputs);
					bu = (PBDateTime)outputs[0];
					bk = (PBString)outputs[1];
					bl = (PBString)outputs[2];
					bm = (PBString)outputs[3];
					bn = (PBString)outputs[4];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
						e++;
						cc.audit_date = bu;
						cc.audit_operation = bl;
						cc.audit_field = bk;
						cc.before_data = bm;
						cc.after_data = bn;
						// e counts only successful fetches, so the array grows one slot at a time
						// from 1 to e with no gaps.
						bz.audit_dets[bz.audit_dets.Extend((int)e)] = PBSystemFunctions.PBClone(cc);
					}
				} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
				PBSQL.Close(PBSession.CurrentSession.rtthis, cg);
				e = (PBLong)new PBInt(0);
				// Every address linked to the name through sr_name_addrs. No ordering is
				// requested.
				ch = new DBCursor("__DBVARPrefix_c1", new string[] {"   select addr.address_id,addr.house_number,addr.house_no_suffix,addr.street_name,addr.type_name,   addr.locality_name,addr.postcode,addr.property_no,addr.gis_x_coord,addr.gis_y_coord,   addr.address_ctr,addr.melway_map,addr.melway_ref    from sr_name_addrs,sr_new_address addr    where sr_name_addrs.name_id = ", "    and sr_name_addrs.address_id = addr.address_id "}, new IPBValue[] {name_id}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, ch);
				do {
					outputs = new IPBValue[] {c, y, z, aa, ab, ac, ad, ae, af, ag, d, ah, ai};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, ch, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String}, outputs);
					c = (PBLong)outputs[0];
					y = (PBString)outputs[1];
					z = (PBString)outputs[2];
					aa = (PBString)outputs[3];
					ab = (PBString)outputs[4];
					ac = (PBString)outputs[5];
					ad = (PBString)outputs[6];
					ae = (PBString)outputs[7];
					af = (PBString)outputs[8];
					ag = (PBString)outputs[9];
					d = (PBLong)outputs[10];
					ah = (PBString)outputs[11];
					ai = (PBString)outputs[12];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
						e++;
						ca.address_id = c;
						ca.house_number = y;
						ca.house_suffix = z;
						ca.street_name = aa;
						ca.street_type = ab;
						ca.locality = ac;
						ca.postcode = ad;
						ca.property_no = ae;
						ca.gis_x_coord = af;
						ca.gis_y_coord = ag;
						ca.address_ctr = d;
						ca.melway_map = ah;
						ca.melway_ref = ai;
						bz.address_det[bz.address_det.Extend((int)e)] = PBSystemFunctions.PBClone(ca);
					}
				} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
				PBSQL.Close(PBSession.CurrentSession.rtthis, ch);
				e = (PBLong)new PBInt(0);
				// Only requests whose service and request codes belong to the caller's data group
				// are listed, newest request_date first.
				ci = new DBCursor("__DBVARPrefix_c2", new string[] {"   select sr_req_names.request_id,r.service_code,r.request_code,r.function_code,request_time,booked_time,status_time,finalised_ind,responsible_code,   sr_req_names.name_type,status_code    from sr_req_names,sr_requests r,sr_data_service d    where sr_req_names.request_id = r.request_id and    r.service_code = d.service_code and    r.request_code = d.request_code and    d.data_group = ", " and    sr_req_names.name_id = ", "    order by r.request_date desc "}, new IPBValue[] {ay, name_id}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, ci);
				do {
					outputs = new IPBValue[] {g, aj, ak, al, bo, bp, bq, an, ao, am, n};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, ci, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, outputs);
					g = (PBLong)outputs[0];
					aj = (PBString)outputs[1];
					ak = (PBString)outputs[2];
					al = (PBString)outputs[3];
					bo = (PBDateTime)outputs[4];
					bp = (PBDateTime)outputs[5];
					bq = (PBDateTime)outputs[6];
					an = (PBString)outputs[7];
					ao = (PBString)outputs[8];
					am = (PBString)outputs[9];
					n = (PBString)outputs[10];
					// Outer loop control reads sqlca.SQLCode, while every per-request lookup and
					// inner cursor below runs on the separate transaction by. This keeps those
					// lookups from overwriting the code that decides whether the request cursor
					// continues.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
						e++;
						h[h.Extend((int)e)] = g;
						cb.request_id = g;
						cb.request_datetime = bo;
						cb.due_datetime = bp;
						cb.status_datetime = bq;
						cb.finalised_ind = an;
						// Status code and name are set only when the request has a status code.
						// The name is taken only when the lookup succeeds.
						if (!(bool)(PBSystemFunctions.IsNull(n) | n == new PBString(""))) {
							cb.status_code = n;
							outputs = new IPBValue[] {ap};
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select status_name     from sr_status_types    where status_code = ", " "}, new IPBValue[] {n}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {n}, outputs, new PBDataType[] {PBDataType.String}, by);
							ap = (PBString)outputs[0];
							if ((bool)(by.SQLCode == (PBLong)new PBInt(0))) {
								cb.status = ap;
							}
						}
						// ap is cleared before each lookup, so each request field starts empty
						// rather than holding text from the previous lookup.
						ap = new PBString("");
						outputs = new IPBValue[] {ap};
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select service_name     from sr_service_types    where service_code = ", " "}, new IPBValue[] {aj}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {aj}, outputs, new PBDataType[] {PBDataType.String}, by);
						ap = (PBString)outputs[0];
						// A missing service name is returned as an empty string.
						if ((bool)PBSystemFunctions.IsNull(ap)) {
							ap = new PBString("");
						}
						cb.service_name = ap;
						ap = new PBString("");
						outputs = new IPBValue[] {ap};
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select request_name     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new IPBValue[] {aj, ak}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {aj, ak}, outputs, new PBDataType[] {PBDataType.String}, by);
						ap = (PBString)outputs[0];
						// A missing request name is returned as an empty string.
						if ((bool)PBSystemFunctions.IsNull(ap)) {
							ap = new PBString("");
						}
						cb.request_name = ap;
						ap = new PBString("");
						// A function name is only looked up when the request has a function code;
						// otherwise function_name is empty.
						if ((bool)!(PBSystemFunctions.IsNull(al) | al == new PBString(""))) {
							outputs = new IPBValue[] {ap};
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select function_name     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[] {aj, ak, al}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {aj, ak, al}, outputs, new PBDataType[] {PBDataType.String}, by);
							ap = (PBString)outputs[0];
							if ((bool)PBSystemFunctions.IsNull(ap)) {
								ap = new PBString("");
							}
						}
						cb.function_name = ap;
						ap = new PBString("");
						outputs = new IPBValue[] {o, p};
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {ao}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ao}, outputs, new PBDataType[] {PBDataType.String, PBDataType.String}, by);
						o = (PBString)outputs[0];
						p = (PBString)outputs[1];
						// Null officer names become empty so the join below still works.
						if ((bool)PBSystemFunctions.IsNull(o)) {
							o = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(p)) {
							p = new PBString("");
						}
						// Trim drops the joining space when a part is missing. Given "" and
						// surname "Smith" gives "Smith", not " Smith".
						ap = PBSystemFunctions.Trim(p + new PBString(" ") + o);
						cb.officer_responsible_name = ap;
						ap = new PBString("");
						// Description parts are appended in part_no order. Nulls count as empty so
						// a missing part does not break the concatenation.
						cj = new DBCursor("__DBVARPrefix_c3", new string[] {"select part_text from sr_req_det_texts    where request_id = ", " order by request_id,part_no asc "}, new IPBValue[] {g}, by);
						PBSQL.Open(PBSession.CurrentSession.rtthis, cj);
						do {
							outputs = new IPBValue[] {ap};
							PBSQL.Fetch(PBSession.CurrentSession.rtthis, cj, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, outputs);
							ap = (PBString)outputs[0];
							if ((bool)(by.SQLCode == (PBLong)new PBInt(0))) {
								if ((bool)PBSystemFunctions.IsNull(ap)) {
									ap = new PBString("");
								}
								// aq accumulates the full description across all parts of this
								// request.
								aq += ap;
							}
						} while ((bool)(by.SQLCode == (PBLong)new PBInt(0)));
						PBSQL.Close(PBSession.CurrentSession.rtthis, cj);
						// aq is base64-encoded as a whole, then cleared so the comment text below
						// starts empty.
						cb.request_description = c__f_encode_base64_string.f_encode_base64_string(aq);
						aq = new PBString("");
						ap = new PBString("");
						ar = PBSystemFunctions.String(g);
						// The comment key is the request id as a string, the same form used for
						// the audit record_key.
						ck = new DBCursor("__DBVARPrefix_c4", new string[] {"declare C1 cursor for    select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible    where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code = ", "    and sr_comments.key_class = 'R'    order by sr_comments.key_time desc "}, new IPBValue[] {ar}, by);
						PBSQL.Open(PBSession.CurrentSession.rtthis, ck);
						do {
							outputs = new IPBValue[] {br, bs, @as, at, au, av};
							PBSQL.Fetch(PBSession.CurrentSession.rtthis, ck, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, outputs);
							br = (PBDateTime)outputs[0];
							bs = (PBDateTime)outputs[1];
							@as = (PBString)outputs[2];
							at = (PBString)outputs[3];
							au = (PBString)outputs[4];
							av = (PBString)outputs[5];
							if ((bool)(by.SQLCode == (PBLong)new PBInt(0))) {
								bv = PBSystemFunctions.Date(br);
								// Each comment is laid out as "<date dd-mmm-yy> @ <time hh:mm
								// AM/PM> by <given names> <surname>", a CRLF, the comment text,
								// and another CRLF. Newest key_time comes first.
								ap = PBSystemFunctions.String(bv, new PBString("dd-mmm-yy"));
								aq += ap;
								bw = PBSystemFunctions.Time(bs);
								ap = PBSystemFunctions.String(bw, new PBString("hh:mm AM/PM"));
								aq = aq + new PBString(" @ ") + ap;
								// Null officer names become empty so the comment header
								// concatenation keeps its layout.
								if ((bool)PBSystemFunctions.IsNull(au)) {
									au = new PBString("");
								}
								if ((bool)PBSystemFunctions.IsNull(av)) {
									av = new PBString("");
								}
								if ((bool)PBSystemFunctions.IsNull(at)) {
									at = new PBString("");
								}
								aq = aq + new PBString(" by ") + av + new PBString(" ") + au + new PBString("\r\n") + at + new PBString("\r\n");
							}
						} while ((bool)(by.SQLCode == (PBLong)new PBInt(0)));
						PBSQL.Close(PBSession.CurrentSession.rtthis, ck);
						// The comment text is base64-encoded like the description.
						cb.request_comments = c__f_encode_base64_string.f_encode_base64_string(aq);
						aq = new PBString("");
						// e here has been incremented once per fetched request, so req_dets stays
						// aligned with the request ids collected in h.
						bz.req_dets[bz.req_dets.Extend((int)e)] = PBSystemFunctions.PBClone(cb);
					}
				} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
				PBSQL.Close(PBSession.CurrentSession.rtthis, ci);
				// Animals are only read when the property-system connection reports status 0.
				ce = PBSystemFunctions.PBClone(ws_connect_prop_sys());
				i = ce.ws_status;
				if ((bool)(i == (PBLong)new PBInt(0))) {
					// Animals are read only when the property system flag is "P" and the name has
					// a positive name_ctr. A null name_ctr was turned into 0 above, so it is
					// skipped.
					if ((bool)(istr_property_sys == new PBString("P") & b > (PBLong)new PBInt(0))) {
						e = (PBLong)new PBInt(0);
						cl = new DBCursor("__DBVARPrefix_c5", new string[] {"select key1 from nucassociation where association_type = 'AniOwner' and key2 = ", " "}, new IPBValue[] {b}, proptransobj);
						PBSQL.Open(PBSession.CurrentSession.rtthis, cl);
						do {
							outputs = new IPBValue[] {k};
							PBSQL.Fetch(PBSession.CurrentSession.rtthis, cl, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, outputs);
							k = (PBLong)outputs[0];
							if ((bool)(proptransobj.SQLCode == (PBLong)new PBInt(0))) {
								e++;
								j[j.Extend((int)e)] = k;
							}
						} while ((bool)(proptransobj.SQLCode == (PBLong)new PBInt(0)));
						PBSQL.Close(PBSession.CurrentSession.rtthis, cl);
						// The animal keys are gathered first and the cursor is closed before the
						// per-animal selects run on the same proptransobj. The loop runs only when
						// at least one key was found.
						if ((bool)(PBSystemFunctions.UpperBound(j) > (PBLong)new PBInt(0))) {
							for (e = (PBLong)new PBInt(1); (bool)(e <= PBSystemFunctions.UpperBound(j)); e += (PBLong)1) {
								k = (PBLong)j[e];
								outputs = new IPBValue[] {az, ba, bt, l, bb, bc, bd, be, bf, bg, bh, bi};
								// ISNULL fills licence, chip number, date of birth and age with
								// defaults in the query itself. Gender maps 'M' and 'F' to words
								// and anything else to null.
								PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select 'Animal Type' = animal_type,'Licence No' = ISNULL (licence_no,''),'DOB' = ISNULL (ani.date_of_birth,0),'Age' = ISNULL (datediff (Year,ani.date_of_birth,getdate ()),0)  ,'Status' = disposal_desc,'Animal Name' = animal_name,'DeSexed' = desexed,'Breed' = brd.description,'Colour' = clr.description,'Class' = cla.description   ,'Gender' = (case ani.gender when 'M' then 'Male' when 'F' then 'Female' else Null end)  ,'Chip No' = ISNULL (chip_no,'')    from animaster ani with (nolock)   left outer join nucdescriptor clr with (nolock)on clr.descriptor_type = '#aniclr' and clr.descriptor_value = colour_desc    left outer join nucdescriptor brd with (nolock)ON brd.descriptor_type = '#anibrd' AND brd.descriptor_value = breed_desc    left outer join nucdescriptor cla with (nolock)ON cla.descriptor_type = '#anicls' AND cla.descriptor_value = animal_class    where ani.animal_ctr = ", " "}, new IPBValue[] {k}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {k}, outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
								az = (PBString)outputs[0];
								ba = (PBString)outputs[1];
								bt = (PBDateTime)outputs[2];
								l = (PBLong)outputs[3];
								bb = (PBString)outputs[4];
								bc = (PBString)outputs[5];
								bd = (PBString)outputs[6];
								be = (PBString)outputs[7];
								bf = (PBString)outputs[8];
								bg = (PBString)outputs[9];
								bh = (PBString)outputs[10];
								bi = (PBString)outputs[11];
								if ((bool)(proptransobj.SQLCode == (PBLong)new PBInt(0))) {
									// The animal number is the association key, in string form.
									cf.animal_no = PBSystemFunctions.String(k);
									cf.animal_type = az;
									cf.licence_no = ba;
									// Only the date part of the date of birth is returned.
									cf.dob = PBSystemFunctions.Date(bt);
									// Age in whole years is returned as text.
									cf.age = PBSystemFunctions.String(l);
									cf.status = bb;
									cf.animal_name = bc;
									cf.desexed = bd;
									cf.breed = be;
									cf.colour = bf;
									cf.@class = bg;
									cf.gender = bh;
									cf.chip_no = bi;
									// The slot index is the key's position in j, so an animal's
									// entry sits at the same index as its key.
									bz.animal_dets[bz.animal_dets.Extend((int)e)] = PBSystemFunctions.PBClone(cf);
								}
							}
						}
					}
				}
			}
			// The session connection is stopped only when the login message does not mention
			// "database".
			f = PBSystemFunctions.Pos(m, new PBString("database"));
			if ((bool)(f == (PBLong)new PBInt(0))) {
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Stop(PBSession.CurrentSession.rtthis, by);
		}
		return bz;
	}
}
