public partial class Select_MonthlySubPerformanceReport_BravoniaDD : global::System.Data.DataSet {
    public partial class Select_MonthlySubPerformanceReport_BravoniaDataTable : global::System.Data.TypedTableBase<Select_MonthlySubPerformanceReport_BravoniaRow> {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            // Each column is created with a name, a CLR type, no expression and
            // MappingType.Element, so it is written as an XML element when the data is serialized.
            // Data loaded by name, for example by an adapter fill, only reaches a column whose
            // name matches exactly.
            this.columnPayCode = new global::System.Data.DataColumn("PayCode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPayCode);
            this.columnEmpname = new global::System.Data.DataColumn("Empname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnEmpname);
            this.columnDept_name = new global::System.Data.DataColumn("Dept_name", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnDept_name);
            // Decimal columns such as presentvalue accept fractional values like 0.5. Int columns
            // such as OverTime accept whole numbers only.
            this.columnpresentvalue = new global::System.Data.DataColumn("presentvalue", typeof(decimal), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpresentvalue);
            this.columnOverTime = new global::System.Data.DataColumn("OverTime", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnOverTime);
            this.columnabsentvalue = new global::System.Data.DataColumn("absentvalue", typeof(decimal), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnabsentvalue);
            this.columnLeave = new global::System.Data.DataColumn("Leave", typeof(decimal), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnLeave);
            this.columnShift = new global::System.Data.DataColumn("Shift", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnShift);
            this.columnHours_Worked = new global::System.Data.DataColumn("Hours_Worked", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnHours_Worked);
            this.columnHoliday = new global::System.Data.DataColumn("Holiday", typeof(decimal), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnHoliday);
            this.columnWO = new global::System.Data.DataColumn("WO", typeof(decimal), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnWO);
            this.columnShiftStartTime = new global::System.Data.DataColumn("ShiftStartTime", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnShiftStartTime);
            // InTime and OutTime hold DateTime values, while columns such as InTime1 hold strings,
            // so readers must use the matching property type or cast.
            this.columnInTime = new global::System.Data.DataColumn("InTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnInTime);
            this.columnOutTime = new global::System.Data.DataColumn("OutTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnOutTime);
            this.columnHoursWorks = new global::System.Data.DataColumn("HoursWorks", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnHoursWorks);
            this.columnBSalary = new global::System.Data.DataColumn("BSalary", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnBSalary);
            this.columnStatus = new global::System.Data.DataColumn("Status", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnStatus);
            this.columnLateArrival = new global::System.Data.DataColumn("LateArrival", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnLateArrival);
            // Some columns have similar names but different types, as LateArrival (string) and
            // Clatearrival (int). Each is a separate column, and setting one never changes the
            // other.
            this.columnClatearrival = new global::System.Data.DataColumn("Clatearrival", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnClatearrival);
            this.columnOTDuration1 = new global::System.Data.DataColumn("OTDuration1", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnOTDuration1);
            this.columncotduration = new global::System.Data.DataColumn("cotduration", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncotduration);
            this.columnLunchOut = new global::System.Data.DataColumn("LunchOut", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnLunchOut);
            this.columnLunchIn = new global::System.Data.DataColumn("LunchIn", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnLunchIn);
            this.columnEarlyArrival = new global::System.Data.DataColumn("EarlyArrival", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnEarlyArrival);
            this.columnearlyarrival1 = new global::System.Data.DataColumn("earlyarrival1", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnearlyarrival1);
            this.columnEarlyDeparture = new global::System.Data.DataColumn("EarlyDeparture", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnEarlyDeparture);
            this.columncearlydeparture = new global::System.Data.DataColumn("cearlydeparture", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncearlydeparture);
            this.columnExcessLunchHour = new global::System.Data.DataColumn("ExcessLunchHour", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnExcessLunchHour);
            this.columnOTDuration = new global::System.Data.DataColumn("OTDuration", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnOTDuration);
            this.columnOTAmount = new global::System.Data.DataColumn("OTAmount", typeof(decimal), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnOTAmount);
            this.columnOverStay = new global::System.Data.DataColumn("OverStay", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnOverStay);
            // PerformanceDate is one of six columns marked non-nullable below. The others are
            // PayCode, Empname, Branch_Name, CompanyNAme and CompanyAddress.
            this.columnPerformanceDate = new global::System.Data.DataColumn("PerformanceDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPerformanceDate);
            this.columnLeave1 = new global::System.Data.DataColumn("Leave1", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnLeave1);
            this.columnTOTALLOSSHRS = new global::System.Data.DataColumn("TOTALLOSSHRS", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnTOTALLOSSHRS);
            this.columnAccessLunch = new global::System.Data.DataColumn("AccessLunch", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnAccessLunch);
            this.columnBreakTime = new global::System.Data.DataColumn("BreakTime", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnBreakTime);
            this.columntimeloss = new global::System.Data.DataColumn("timeloss", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntimeloss);
            this.columnLUNCHEARLYDEPARTURE = new global::System.Data.DataColumn("LUNCHEARLYDEPARTURE", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnLUNCHEARLYDEPARTURE);
            this.columnLUNCHLATEARRIVAL = new global::System.Data.DataColumn("LUNCHLATEARRIVAL", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnLUNCHLATEARRIVAL);
            this.columnCleave = new global::System.Data.DataColumn("Cleave", typeof(decimal), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnCleave);
            this.columnCAbsent = new global::System.Data.DataColumn("CAbsent", typeof(decimal), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnCAbsent);
            this.columnCpresent = new global::System.Data.DataColumn("Cpresent", typeof(decimal), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnCpresent);
            this.columnTotalEmp = new global::System.Data.DataColumn("TotalEmp", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnTotalEmp);
            this.columnDays = new global::System.Data.DataColumn("Days", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnDays);
            this.columnInTime1 = new global::System.Data.DataColumn("InTime1", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnInTime1);
            this.columnOutTime1 = new global::System.Data.DataColumn("OutTime1", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnOutTime1);
            this.columnBranch_Name = new global::System.Data.DataColumn("Branch_Name", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnBranch_Name);
            this.columnCompanyNAme = new global::System.Data.DataColumn("CompanyNAme", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnCompanyNAme);
            this.columnCompanyAddress = new global::System.Data.DataColumn("CompanyAddress", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnCompanyAddress);
            this.columntemp1 = new global::System.Data.DataColumn("temp1", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp1);
            this.columntemp2 = new global::System.Data.DataColumn("temp2", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp2);
            this.columntemp3 = new global::System.Data.DataColumn("temp3", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp3);
            this.columntemp4 = new global::System.Data.DataColumn("temp4", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp4);
            this.columntemp5 = new global::System.Data.DataColumn("temp5", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp5);
            this.columntemp6 = new global::System.Data.DataColumn("temp6", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp6);
            this.columntemp7 = new global::System.Data.DataColumn("temp7", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp7);
            this.columntemp8 = new global::System.Data.DataColumn("temp8", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp8);
            this.columntemp9 = new global::System.Data.DataColumn("temp9", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp9);
            // temp10 is the only temp column typed int and the other 28 are strings, which is why
            // it is also the only temp column given no MaxLength below.
            this.columntemp10 = new global::System.Data.DataColumn("temp10", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp10);
            this.columntemp11 = new global::System.Data.DataColumn("temp11", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp11);
            this.columntemp12 = new global::System.Data.DataColumn("temp12", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp12);
            this.columntemp13 = new global::System.Data.DataColumn("temp13", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp13);
            this.columntemp14 = new global::System.Data.DataColumn("temp14", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp14);
            this.columntemp15 = new global::System.Data.DataColumn("temp15", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp15);
            this.columntemp16 = new global::System.Data.DataColumn("temp16", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp16);
            this.columntemp17 = new global::System.Data.DataColumn("temp17", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp17);
            this.columntemp18 = new global::System.Data.DataColumn("temp18", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp18);
            this.columntemp19 = new global::System.Data.DataColumn("temp19", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp19);
            this.columntemp20 = new global::System.Data.DataColumn("temp20", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp20);
            this.columntemp21 = new global::System.Data.DataColumn("temp21", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp21);
            this.columntemp22 = new global::System.Data.DataColumn("temp22", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp22);
            this.columntemp23 = new global::System.Data.DataColumn("temp23", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp23);
            this.columntemp24 = new global::System.Data.DataColumn("temp24", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp24);
            this.columntemp25 = new global::System.Data.DataColumn("temp25", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp25);
            this.columntemp26 = new global::System.Data.DataColumn("temp26", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp26);
            this.columntemp27 = new global::System.Data.DataColumn("temp27", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp27);
            this.columntemp28 = new global::System.Data.DataColumn("temp28", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp28);
            this.columntemp29 = new global::System.Data.DataColumn("temp29", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntemp29);
            // Constraints are applied only after all 78 columns exist. Add order fixes ordinals,
            // so PayCode is ordinal 0 and temp29 is ordinal 77, and any positional reads depend on
            // it. With AllowDBNull false, a row whose PayCode is still DBNull is refused with a
            // NoNullAllowedException when it is added or its edit ends. A new row starts as
            // DBNull, so callers must set PayCode before adding the row.
            this.columnPayCode.AllowDBNull = false;
            // MaxLength only limits string columns: assigning an 11-character PayCode throws an
            // ArgumentException, while 10 characters is accepted.
            this.columnPayCode.MaxLength = 10;
            this.columnEmpname.AllowDBNull = false;
            this.columnEmpname.MaxLength = 50;
            // Dept_name stays nullable, which is why its typed getter below has to guard against
            // DBNull.
            this.columnDept_name.MaxLength = 100;
            this.columnShift.MaxLength = 3;
            // A read-only column can be set while the row is still detached. Once the row belongs
            // to the table, any assignment throws a ReadOnlyException, so these values must be in
            // place before the row is added.
            this.columnShiftStartTime.ReadOnly = true;
            // A MaxLength of 5 admits a value like "12:45" and rejects "123:45".
            this.columnShiftStartTime.MaxLength = 5;
            this.columnHoursWorks.ReadOnly = true;
            this.columnHoursWorks.MaxLength = 5;
            this.columnBSalary.MaxLength = 50;
            this.columnStatus.MaxLength = 20;
            this.columnLateArrival.ReadOnly = true;
            this.columnLateArrival.MaxLength = 5;
            this.columnOTDuration1.ReadOnly = true;
            this.columnOTDuration1.MaxLength = 5;
            // LunchOut is read-only yet has no MaxLength because it is an int column, and the
            // length limit applies only to text.
            this.columnLunchOut.ReadOnly = true;
            this.columnLunchIn.ReadOnly = true;
            this.columnLunchIn.MaxLength = 5;
            this.columnEarlyArrival.ReadOnly = true;
            this.columnEarlyArrival.MaxLength = 5;
            this.columnEarlyDeparture.ReadOnly = true;
            this.columnEarlyDeparture.MaxLength = 5;
            this.columnExcessLunchHour.ReadOnly = true;
            this.columnExcessLunchHour.MaxLength = 5;
            this.columnOTDuration.ReadOnly = true;
            this.columnOTDuration.MaxLength = 5;
            this.columnOverStay.ReadOnly = true;
            this.columnOverStay.MaxLength = 5;
            this.columnPerformanceDate.AllowDBNull = false;
            this.columnLeave1.MaxLength = 3;
            this.columnAccessLunch.ReadOnly = true;
            this.columnAccessLunch.MaxLength = 5;
            this.columnBreakTime.ReadOnly = true;
            this.columnBreakTime.MaxLength = 5;
            this.columntimeloss.ReadOnly = true;
            this.columntimeloss.MaxLength = 5;
            // TotalEmp and Days are read-only int columns, so like the other read-only ones they
            // can only be assigned before the row joins the table.
            this.columnTotalEmp.ReadOnly = true;
            this.columnDays.ReadOnly = true;
            this.columnInTime1.ReadOnly = true;
            this.columnInTime1.MaxLength = 5;
            // Branch_Name, CompanyNAme and CompanyAddress must all be set before a row is added,
            // with limits of 100, 100 and 250 characters.
            this.columnBranch_Name.AllowDBNull = false;
            this.columnBranch_Name.MaxLength = 100;
            this.columnCompanyNAme.AllowDBNull = false;
            this.columnCompanyNAme.MaxLength = 100;
            this.columnCompanyAddress.AllowDBNull = false;
            this.columnCompanyAddress.MaxLength = 250;
            // Every temp column from temp1 to temp29 is read-only. Their MaxLength values range
            // from 13 for temp4, temp5 and temp7 down to 1 for temp16 onward.
            this.columntemp1.ReadOnly = true;
            this.columntemp1.MaxLength = 10;
            this.columntemp2.ReadOnly = true;
            this.columntemp2.MaxLength = 10;
            this.columntemp3.ReadOnly = true;
            this.columntemp3.MaxLength = 3;
            this.columntemp4.ReadOnly = true;
            this.columntemp4.MaxLength = 13;
            this.columntemp5.ReadOnly = true;
            this.columntemp5.MaxLength = 13;
            this.columntemp6.ReadOnly = true;
            this.columntemp6.MaxLength = 5;
            this.columntemp7.ReadOnly = true;
            this.columntemp7.MaxLength = 13;
            this.columntemp8.ReadOnly = true;
            this.columntemp8.MaxLength = 5;
            this.columntemp9.ReadOnly = true;
            this.columntemp9.MaxLength = 5;
            this.columntemp10.ReadOnly = true;
            this.columntemp11.ReadOnly = true;
            this.columntemp11.MaxLength = 5;
            this.columntemp12.ReadOnly = true;
            this.columntemp12.MaxLength = 5;
            this.columntemp13.ReadOnly = true;
            this.columntemp13.MaxLength = 5;
            this.columntemp14.ReadOnly = true;
            this.columntemp14.MaxLength = 5;
            this.columntemp15.ReadOnly = true;
            this.columntemp15.MaxLength = 5;
            this.columntemp16.ReadOnly = true;
            // From temp16 to temp29 each column holds at most one character, so assigning a
            // two-character string such as "AB" throws an ArgumentException.
            this.columntemp16.MaxLength = 1;
            this.columntemp17.ReadOnly = true;
            this.columntemp17.MaxLength = 1;
            this.columntemp18.ReadOnly = true;
            this.columntemp18.MaxLength = 1;
            this.columntemp19.ReadOnly = true;
            this.columntemp19.MaxLength = 1;
            this.columntemp20.ReadOnly = true;
            this.columntemp20.MaxLength = 1;
            this.columntemp21.ReadOnly = true;
            this.columntemp21.MaxLength = 1;
            this.columntemp22.ReadOnly = true;
            this.columntemp22.MaxLength = 1;
            this.columntemp23.ReadOnly = true;
            this.columntemp23.MaxLength = 1;
            this.columntemp24.ReadOnly = true;
            this.columntemp24.MaxLength = 1;
            this.columntemp25.ReadOnly = true;
            this.columntemp25.MaxLength = 1;
            this.columntemp26.ReadOnly = true;
            this.columntemp26.MaxLength = 1;
            this.columntemp27.ReadOnly = true;
            this.columntemp27.MaxLength = 1;
            this.columntemp28.ReadOnly = true;
            this.columntemp28.MaxLength = 1;
            this.columntemp29.ReadOnly = true;
            this.columntemp29.MaxLength = 1;
        }

        /// <summary>
        /// Creates a detached row with this table's schema and default values. It is not in Rows
        /// until the caller adds it, which is when the non-null checks above apply.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public Select_MonthlySubPerformanceReport_BravoniaRow NewSelect_MonthlySubPerformanceReport_BravoniaRow() {
            // The cast succeeds because the base NewRow builds its row through NewRowFromBuilder
            // below.
            return ((Select_MonthlySubPerformanceReport_BravoniaRow)(this.NewRow()));
        }

        /// <summary>
        /// The base DataTable calls this whenever it needs a row object, so every row of this table
        /// is a Select_MonthlySubPerformanceReport_BravoniaRow.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new Select_MonthlySubPerformanceReport_BravoniaRow(builder);
        }

        /// <summary>
        /// Reports the row class to the base table, matching the rows NewRowFromBuilder creates.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override global::System.Type GetRowType() {
            return typeof(Select_MonthlySubPerformanceReport_BravoniaRow);
        }

        /// <summary>
        /// Runs after a row change is committed. The base call comes first, so handlers on the
        /// untyped RowChanged event run before the typed event below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
            base.OnRowChanged(e);
            // The null check skips raising the event when nothing has subscribed, so the delegate
            // is never invoked while null.
            if ((this.Select_MonthlySubPerformanceReport_BravoniaRowChanged != null)) {
                // Wraps the row and its DataRowAction, such as Add or Change, in the typed event
                // args. The cast cannot fail because every row here comes from NewRowFromBuilder.
                this.Select_MonthlySubPerformanceReport_BravoniaRowChanged(this, new Select_MonthlySubPerformanceReport_BravoniaRowChangeEvent(((Select_MonthlySubPerformanceReport_BravoniaRow)(e.Row)), e.Action));
            }
        }

        /// <summary>
        /// Runs before a change is applied; a handler that throws stops the change. The base
        /// RowChanging event again fires before the typed one.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
            base.OnRowChanging(e);
            if ((this.Select_MonthlySubPerformanceReport_BravoniaRowChanging != null)) {
                this.Select_MonthlySubPerformanceReport_BravoniaRowChanging(this, new Select_MonthlySubPerformanceReport_BravoniaRowChangeEvent(((Select_MonthlySubPerformanceReport_BravoniaRow)(e.Row)), e.Action));
            }
        }

        /// <summary>
        /// Runs after a row is deleted. The typed event carries the row, but its current values can
        /// no longer be read through the typed properties.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
            base.OnRowDeleted(e);
            if ((this.Select_MonthlySubPerformanceReport_BravoniaRowDeleted != null)) {
                this.Select_MonthlySubPerformanceReport_BravoniaRowDeleted(this, new Select_MonthlySubPerformanceReport_BravoniaRowChangeEvent(((Select_MonthlySubPerformanceReport_BravoniaRow)(e.Row)), e.Action));
            }
        }

        /// <summary>
        /// Runs before a delete takes effect, in the same order: base event first, typed event
        /// second.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
            base.OnRowDeleting(e);
            if ((this.Select_MonthlySubPerformanceReport_BravoniaRowDeleting != null)) {
                this.Select_MonthlySubPerformanceReport_BravoniaRowDeleting(this, new Select_MonthlySubPerformanceReport_BravoniaRowChangeEvent(((Select_MonthlySubPerformanceReport_BravoniaRow)(e.Row)), e.Action));
            }
        }

        /// <summary>
        /// Rows.Remove takes the row out of the collection outright instead of marking it Deleted,
        /// so an adapter update will not see it as a deletion.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public void RemoveSelect_MonthlySubPerformanceReport_BravoniaRow(Select_MonthlySubPerformanceReport_BravoniaRow row) {
            this.Rows.Remove(row);
        }

        /// <summary>
        /// Builds the XML schema type that describes this table to schema-aware serializers. It
        /// registers the dataset's schema in xs unless an identical one is already there.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            // A fresh dataset instance is made only to read its Namespace and its serializable
            // schema.
            Select_MonthlySubPerformanceReport_BravoniaDD ds = new Select_MonthlySubPerformanceReport_BravoniaDD();
            // The first wildcard admits any number of elements from the XML Schema namespace, with
            // decimal.MaxValue meaning unbounded. Lax processing validates them when a declaration
            // is available and skips them otherwise.
            global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
            any1.Namespace = "http://www.w3.org/2001/XMLSchema";
            any1.MinOccurs = new decimal(0);
            any1.MaxOccurs = decimal.MaxValue;
            any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
            sequence.Items.Add(any1);
            // The second wildcard requires at least one element from the diffgram namespace, and
            // its MaxOccurs keeps the default of 1.
            global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
            any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
            any2.MinOccurs = new decimal(1);
            any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
            sequence.Items.Add(any2);
            // Two fixed attributes tie the type to the dataset's namespace and to this table's
            // type name.
            global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
            attribute1.Name = "namespace";
            attribute1.FixedValue = ds.Namespace;
            type.Attributes.Add(attribute1);
            global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
            attribute2.Name = "tableTypeName";
            attribute2.FixedValue = "Select_MonthlySubPerformanceReport_BravoniaDataTable";
            type.Attributes.Add(attribute2);
            type.Particle = sequence;
            // Obtains the dataset's schema so it can be compared with, or added to, the set.
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            // A byte comparison is needed only when xs already holds schemas under the same target
            // namespace; otherwise the schema is added straight away.
            if (xs.Contains(dsSchema.TargetNamespace)) {
                // s1 holds the dataset's schema, written once, and s2 holds each candidate from
                // the set, rewritten per candidate.
                global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    dsSchema.Write(s1);
                    // Walks every schema in xs registered under the dataset schema's target
                    // namespace.
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        // s2 is truncated before each write so bytes from an earlier, longer
                        // candidate cannot remain.
                        s2.SetLength(0);
                        schema.Write(s2);
                        // Schemas of different byte length cannot match, so the byte scan is
                        // skipped for them.
                        if ((s1.Length == s2.Length)) {
                            s1.Position = 0;
                            s2.Position = 0;
                            // The loop body is empty because the condition itself advances both
                            // streams a byte at a time. It stops at the end of s1 or at the first
                            // byte that differs.
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            // Reaching the end of s1 means the candidate matched, so the type is
                            // returned without adding a duplicate schema.
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    // Both streams are closed on every path, including the early return from
                    // inside the loop.
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            // Reached when no existing schema matched, or none shared the namespace, so the
            // dataset schema is added to the set.
            xs.Add(dsSchema);
            return type;
        }
    }
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    public partial class Select_MonthlySubPerformanceReport_BravoniaRow : global::System.Data.DataRow {

        /// <summary>
        /// Holds the owning table, cast once in the constructor, so each property can index by its
        /// DataColumn object instead of looking a column up by name.
        /// </summary>
        private Select_MonthlySubPerformanceReport_BravoniaDataTable tableSelect_MonthlySubPerformanceReport_Bravonia;

        /// <summary>
        /// Internal, so rows come from the table's NewRowFromBuilder rather than from outside code.
        /// The builder ties the row to its table before this body runs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal Select_MonthlySubPerformanceReport_BravoniaRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            // The cast relies on this row having been built by
            // Select_MonthlySubPerformanceReport_BravoniaDataTable.
            this.tableSelect_MonthlySubPerformanceReport_Bravonia = ((Select_MonthlySubPerformanceReport_BravoniaDataTable)(this.Table));
        }

        /// <summary>
        /// PayCode has no DBNull guard because its column disallows nulls. Reading it on a new row
        /// before it is set still throws InvalidCastException from the cast, not a
        /// StrongTypingException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public string PayCode {
            get {
                return ((string)(this[this.tableSelect_MonthlySubPerformanceReport_Bravonia.PayCodeColumn]));
            }
            set {
                // Assignment goes through the column's rules, so a value longer than 10 characters
                // throws an ArgumentException.
                this[this.tableSelect_MonthlySubPerformanceReport_Bravonia.PayCodeColumn] = value;
            }
        }

        /// <summary>
        /// Empname follows the same pattern as PayCode: a non-nullable column, a direct cast, and a
        /// 50-character limit on assignment.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public string Empname {
            get {
                return ((string)(this[this.tableSelect_MonthlySubPerformanceReport_Bravonia.EmpnameColumn]));
            }
            set {
                this[this.tableSelect_MonthlySubPerformanceReport_Bravonia.EmpnameColumn] = value;
            }
        }

        /// <summary>
        /// Dept_name may hold DBNull, so the getter turns the InvalidCastException from casting
        /// DBNull into a StrongTypingException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public string Dept_name {
            get {
                try {
                    return ((string)(this[this.tableSelect_MonthlySubPerformanceReport_Bravonia.Dept_nameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    // Callers catching this exception can reach the original InvalidCastException
                    // through InnerException.
                    throw new global::System.Data.StrongTypingException("The value for column \'Dept_name\' in table \'Select_MonthlySubPerformanceReport_Smart" +
                            "ime\' is DBNull.", e);
                }
            }
            set {
                this[this.tableSelect_MonthlySubPerformanceReport_Bravonia.Dept_nameColumn] = value;
            }
        }

        /// <summary>
        /// Unboxing DBNull to decimal also fails with InvalidCastException, so presentvalue uses
        /// the same guard even though decimal is a value type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public decimal presentvalue {
            get {
                try {
                    return ((decimal)(this[this.tableSelect_MonthlySubPerformanceReport_Bravonia.presentvalueColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'presentvalue\' in table \'Select_MonthlySubPerformanceReport_Sm" +
                            "artime\' is DBNull.", e);
                }
            }
            // The setter takes a plain decimal, so DBNull cannot be written through this property.
            set {
                this[this.tableSelect_MonthlySubPerformanceReport_Bravonia.presentvalueColumn] = value;
            }
        }

        /// <summary>
        /// OverTime returns int. A DBNull column value raises a StrongTypingException rather than
        /// returning zero.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public int OverTime {
            get {
                try {
                    return ((int)(this[this.tableSelect_MonthlySubPerformanceReport_Bravonia.OverTimeColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'OverTime\' in table \'Select_MonthlySubPerformanceReport_Smartim" +
                            "e\' is DBNull.", e);
                }
            }
            set {
                this[this.tableSelect_MonthlySubPerformanceReport_Bravonia.OverTimeColumn] = value;
            }
        }

        /// <summary>
        /// absentvalue mirrors presentvalue: a nullable decimal column, a guarded getter, and a
        /// setter that only writes non-null values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public decimal absentvalue {
            get {
                try {
                    return ((decimal)(this[this.tableSelect_MonthlySubPerformanceReport_Bravonia.absentvalueColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'absentvalue\' in table \'Select_MonthlySubPerformanceReport_Sm" +
                            "artime\' is DBNull.", e);
                }
            }
            set {
                this[this.tableSelect_MonthlySubPerformanceReport_Bravonia.absentvalueColumn] = value;
            }
        }
    }
}

#pragma warning restore 1591
