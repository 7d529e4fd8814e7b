/*
 * Adds a blank user-defined-field value row in sr_data_udf for one key and class. A cursor first
 * gathers every udf_no in sr_gen_udf whose active_ind is 'Y' into an array. Then, for each number,
 * it reads that field's order_no and udf_type for the given class and skips the number if no row
 * is found. Otherwise it inserts a row with an empty data_value and commits it on its own.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

	public class c__f_rs_create_udfs : PBFunction_Object
	{
		#region f_rs_create_udfs
		// f_rs_create_udfs
		[PBFunction("f_rs_create_udfs")  ]
		public static void f_rs_create_udfs(PBLong a_key_id,PBString a_class)
		{
			PBLong ll_sqlcode = PBLong.DefaultValue;
			PBLong numfiles = PBLong.DefaultValue;
			PBLong row = PBLong.DefaultValue;
			PBLong i = PBLong.DefaultValue;
			// Filled from index 1 in fetch order, then walked by the second loop.
			PBUnboundedLongArray udfs = new PBUnboundedLongArray();
			PBLong order_no = PBLong.DefaultValue;
			PBLong key_id = PBLong.DefaultValue;
			PBString class_code = PBString.DefaultValue;
			PBString udf_type = PBString.DefaultValue;
			PBString data_value = PBString.DefaultValue;
			PBString yn = PBString.DefaultValue;
			DBCursor get_udf_no = null;

			// KEY_ID
			key_id = a_key_id;
			// CLASS_CODE
			class_code = a_class;
			// DATA_VALUE
			data_value = (PBString)("");
			// YN
			yn = (PBString)("Y");
			numfiles = 0;
			get_udf_no = new DBCursor("__DBVARPrefix_c1", new string[] {"   select udf_no    from sr_gen_udf    where active_ind = ", " "}, new IPBValue[]{yn},c__traveller.GetCurrentApplication().sqlca);
			if( get_udf_no == null )
			{
				get_udf_no = new DBCursor("__DBVARPrefix_c1", new string[] {"   select udf_no    from sr_gen_udf    where active_ind = ", " "}, new IPBValue[]{yn},c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis,get_udf_no);
			// Seeding 0 makes the fetch loop run at least once. It stops at the first non-zero
			// SQLCode, so end of rows and a database error both end it.
			ll_sqlcode = 0;

			while( (bool)(ll_sqlcode == 0) )
			{
				IPBValue[] _refargs = { row };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis,get_udf_no , new DBStatement(new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[1] { PBDataType.Int }, _refargs);
				// The fetched udf_no comes back only through _refargs, so it must be copied into
				// row here.
				row = (PBLong)(_refargs[0]);
				ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if( (bool)(ll_sqlcode == 0) )
				{
					numfiles = (numfiles + 1);
					// Each fetch grows the array to numfiles and stores there, so the third
					// fetched value lands at index 3.
					udfs[udfs.Extend(numfiles)] = row;
				}
			}
			PBSQL.Close(PBSession.CurrentSession.rtthis,get_udf_no);
			// If nothing was fetched, the bound is below 1 and the function returns without
			// inserting.
			numfiles = PBSystemFunctions.UpperBound(udfs);
			if( (bool)((numfiles < 1) != false ) )
			{
				return;
			}
			i = 0;
			while( (bool)(i < numfiles) )
			{
				// Incrementing first walks i over 1..numfiles, matching the array's base.
				i = (i + 1);
				row = (PBLong)(udfs[i]);
				IPBValue[] _Out0 = { order_no, udf_type };

				PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {
"select order_no,udf_type     from sr_gen_udf    where class_code = ", "    and udf_no = ", " "}, new IPBValue[]{class_code, row}), new DBOutputVarInfo[2] { new DBOutputVarInfo(
false), new DBOutputVarInfo(false) }), new IPBValue[]{class_code, row}, _Out0 , new Sybase.PowerBuilder.PBDataType[2] { Sybase.PowerBuilder.PBDataType.Int, Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				order_no = (PBLong)(_Out0[0]);
				udf_type = (PBString)(_Out0[1]);
				// The SQLCode of this select is checked before the insert. If the field has no
				// row for this class, it is skipped.
				ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if( (bool)(ll_sqlcode != 0) )
				{
					continue;
				}
				// With AutoCommit off, the explicit commit below closes each insert's transaction;
				// AutoCommit is turned back on afterwards.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
				// data_value is the empty string, so each row is a placeholder to fill later.
				PBSQL.Insert(PBSession.CurrentSession.rtthis,new DBStatement(new string[] {
"insert INTO sr_data_udf    (key_id,   order_no,   class_code,   udf_no,   udf_type,   data_value)   VALUES (", ",   ", 
",   ", ",   ", ",   ", ",   ", ")"}, new IPBValue[]{key_id, order_no, class_code, row, udf_type, data_value}), new IPBValue[]{key_id, order_no, class_code, row, udf_type, data_value}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
				ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
			}
			return;
		}
		#endregion

		#region constructor

		#region public constructor
		// PUBLIC CONSTRUCTOR
		public c__f_rs_create_udfs() : base()
		{}

		#endregion


		#endregion
	}
