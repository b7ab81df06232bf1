// The generated parts that Select_MonthlySubPerformanceReport_BravoniaDD.cs (a typed DataSet fragment) uses but does
// not hold: the table's column fields and constructor, the column properties its row reads, its row events
// and their event class. Written from the fragment's own use (the columns as its InitClass makes them).
#pragma warning disable 1591

public partial class Select_MonthlySubPerformanceReport_BravoniaDD {

    /// <summary>
    /// Handler type for the four row events of the table below; the sender is typed as object, and
    /// the second argument carries the typed row and the DataRowAction that caused the event.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public delegate void Select_MonthlySubPerformanceReport_BravoniaRowChangeEventHandler(object sender, Select_MonthlySubPerformanceReport_BravoniaRowChangeEvent e);

    public partial class Select_MonthlySubPerformanceReport_BravoniaDataTable {

        /// <summary>
        /// Each field holds one DataColumn of the table, one field per column, 78 in all. The
        /// ...Column properties below hand out these objects by reference, so a caller reading a
        /// property gets the table's own column, not a copy.
        /// </summary>
        private global::System.Data.DataColumn columnPayCode;
        private global::System.Data.DataColumn columnEmpname;
        private global::System.Data.DataColumn columnDept_name;
        private global::System.Data.DataColumn columnpresentvalue;
        private global::System.Data.DataColumn columnOverTime;
        private global::System.Data.DataColumn columnabsentvalue;
        private global::System.Data.DataColumn columnLeave;
        private global::System.Data.DataColumn columnShift;
        private global::System.Data.DataColumn columnHours_Worked;
        private global::System.Data.DataColumn columnHoliday;
        private global::System.Data.DataColumn columnWO;
        private global::System.Data.DataColumn columnShiftStartTime;
        /// <summary>
        /// columnInTime and columnOutTime are separate fields from columnInTime1 and columnOutTime1
        /// further down, as columnLeave is from columnLeave1. Each name maps to its own field, so
        /// changing one leaves the other untouched.
        /// </summary>
        private global::System.Data.DataColumn columnInTime;
        private global::System.Data.DataColumn columnOutTime;
        private global::System.Data.DataColumn columnHoursWorks;
        private global::System.Data.DataColumn columnBSalary;
        private global::System.Data.DataColumn columnStatus;
        /// <summary>
        /// These names differ only by letter case, a prefix or a suffix: columnLateArrival and
        /// columnClatearrival, columnEarlyArrival and columnearlyarrival1, columnEarlyDeparture and
        /// columncearlydeparture, columnOTDuration1 and columnOTDuration. Each pair is two distinct
        /// fields, so match the exact spelling when editing.
        /// </summary>
        private global::System.Data.DataColumn columnLateArrival;
        private global::System.Data.DataColumn columnClatearrival;
        private global::System.Data.DataColumn columnOTDuration1;
        private global::System.Data.DataColumn columncotduration;
        private global::System.Data.DataColumn columnLunchOut;
        private global::System.Data.DataColumn columnLunchIn;
        private global::System.Data.DataColumn columnEarlyArrival;
        private global::System.Data.DataColumn columnearlyarrival1;
        private global::System.Data.DataColumn columnEarlyDeparture;
        private global::System.Data.DataColumn columncearlydeparture;
        private global::System.Data.DataColumn columnExcessLunchHour;
        private global::System.Data.DataColumn columnOTDuration;
        private global::System.Data.DataColumn columnOTAmount;
        private global::System.Data.DataColumn columnOverStay;
        private global::System.Data.DataColumn columnPerformanceDate;
        private global::System.Data.DataColumn columnLeave1;
        private global::System.Data.DataColumn columnTOTALLOSSHRS;
        private global::System.Data.DataColumn columnAccessLunch;
        private global::System.Data.DataColumn columnBreakTime;
        private global::System.Data.DataColumn columntimeloss;
        private global::System.Data.DataColumn columnLUNCHEARLYDEPARTURE;
        private global::System.Data.DataColumn columnLUNCHLATEARRIVAL;
        private global::System.Data.DataColumn columnCleave;
        private global::System.Data.DataColumn columnCAbsent;
        private global::System.Data.DataColumn columnCpresent;
        private global::System.Data.DataColumn columnTotalEmp;
        private global::System.Data.DataColumn columnDays;
        private global::System.Data.DataColumn columnInTime1;
        private global::System.Data.DataColumn columnOutTime1;
        private global::System.Data.DataColumn columnBranch_Name;
        private global::System.Data.DataColumn columnCompanyNAme;
        private global::System.Data.DataColumn columnCompanyAddress;
        /// <summary>
        /// columntemp1 through columntemp29 are 29 fields declared the same way, one per numbered
        /// column. Only the first six columns, PayCode through absentvalue, get a public ...Column
        /// accessor below; the temp fields and the other columns have no such accessor here.
        /// </summary>
        private global::System.Data.DataColumn columntemp1;
        private global::System.Data.DataColumn columntemp2;
        private global::System.Data.DataColumn columntemp3;
        private global::System.Data.DataColumn columntemp4;
        private global::System.Data.DataColumn columntemp5;
        private global::System.Data.DataColumn columntemp6;
        private global::System.Data.DataColumn columntemp7;
        private global::System.Data.DataColumn columntemp8;
        private global::System.Data.DataColumn columntemp9;
        private global::System.Data.DataColumn columntemp10;
        private global::System.Data.DataColumn columntemp11;
        private global::System.Data.DataColumn columntemp12;
        private global::System.Data.DataColumn columntemp13;
        private global::System.Data.DataColumn columntemp14;
        private global::System.Data.DataColumn columntemp15;
        private global::System.Data.DataColumn columntemp16;
        private global::System.Data.DataColumn columntemp17;
        private global::System.Data.DataColumn columntemp18;
        private global::System.Data.DataColumn columntemp19;
        private global::System.Data.DataColumn columntemp20;
        private global::System.Data.DataColumn columntemp21;
        private global::System.Data.DataColumn columntemp22;
        private global::System.Data.DataColumn columntemp23;
        private global::System.Data.DataColumn columntemp24;
        private global::System.Data.DataColumn columntemp25;
        private global::System.Data.DataColumn columntemp26;
        private global::System.Data.DataColumn columntemp27;
        private global::System.Data.DataColumn columntemp28;
        private global::System.Data.DataColumn columntemp29;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public Select_MonthlySubPerformanceReport_BravoniaDataTable() {
            // The name is set before InitClass runs, so the table already has its final TableName
            // while its columns are set up. A DataSet's Tables collection looks tables up by this
            // name.
            this.TableName = "Select_MonthlySubPerformanceReport_Bravonia";
            // BeginInit and EndInit bracket InitClass. EndInit has to come last so that the
            // initialization it ends covers every change InitClass makes; dropping it would leave
            // the begun initialization unfinished.
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public global::System.Data.DataColumn PayCodeColumn {
            // Returns the stored field as it is. A DataColumn field defaults to null, so this
            // yields null if it is read before the field has been assigned.
            get {
                return this.columnPayCode;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public global::System.Data.DataColumn EmpnameColumn {
            get {
                return this.columnEmpname;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public global::System.Data.DataColumn Dept_nameColumn {
            get {
                return this.columnDept_name;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public global::System.Data.DataColumn presentvalueColumn {
            // Property names such as presentvalueColumn and absentvalueColumn keep the lower-case
            // column names exactly. C# is case-sensitive, so callers must use this spelling.
            get {
                return this.columnpresentvalue;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public global::System.Data.DataColumn OverTimeColumn {
            get {
                return this.columnOverTime;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public global::System.Data.DataColumn absentvalueColumn {
            get {
                return this.columnabsentvalue;
            }
        }

        /// <summary>
        /// These are field-like events: with no subscribers their backing delegate is null, so any
        /// code raising one must check for null before invoking it. Subscribers receive the row and
        /// its DataRowAction through the event class below.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public event Select_MonthlySubPerformanceReport_BravoniaRowChangeEventHandler Select_MonthlySubPerformanceReport_BravoniaRowChanging;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public event Select_MonthlySubPerformanceReport_BravoniaRowChangeEventHandler Select_MonthlySubPerformanceReport_BravoniaRowChanged;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public event Select_MonthlySubPerformanceReport_BravoniaRowChangeEventHandler Select_MonthlySubPerformanceReport_BravoniaRowDeleting;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public event Select_MonthlySubPerformanceReport_BravoniaRowChangeEventHandler Select_MonthlySubPerformanceReport_BravoniaRowDeleted;
    }

    /// <summary>
    /// Carries the row and the action to handlers. Both are fixed at construction and exposed
    /// read-only, so a handler cannot swap the row it was given, though it can still change that
    /// row's values.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public class Select_MonthlySubPerformanceReport_BravoniaRowChangeEvent : global::System.EventArgs {

        private Select_MonthlySubPerformanceReport_BravoniaRow eventRow;

        private global::System.Data.DataRowAction eventAction;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public Select_MonthlySubPerformanceReport_BravoniaRowChangeEvent(Select_MonthlySubPerformanceReport_BravoniaRow row, global::System.Data.DataRowAction action) {
            // There is no null check here: a null row is stored as given, and Row then returns
            // null.
            this.eventRow = row;
            // The action is a DataRowAction flag value such as Add, Change or Delete, and it is
            // stored unchanged.
            this.eventAction = action;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public Select_MonthlySubPerformanceReport_BravoniaRow Row {
            get {
                return this.eventRow;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public global::System.Data.DataRowAction Action {
            get {
                return this.eventAction;
            }
        }
    }
}
