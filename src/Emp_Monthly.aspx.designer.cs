// Control declarations of Emp_Monthly.aspx (the fields the markup creates), in the style of the designer files.
public partial class Emp_Monthly {

    /// <summary>
    /// empmonthly control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl empmonthly;

    /// <summary>
    /// lblMonthlyReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMonthlyReport;

    /// <summary>
    /// lblReportDate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblReportDate;

    /// <summary>
    /// txtdate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdate;

    /// <summary>
    /// cal1 control.
    /// </summary>
    protected global::AjaxControlToolkit.CalendarExtender cal1;

    /// <summary>
    /// lblToDate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblToDate;

    /// <summary>
    /// txttodate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txttodate;

    /// <summary>
    /// CalendarExtender1 control.
    /// </summary>
    protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;

    /// <summary>
    /// lblSelectionBy control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblSelectionBy;

    /// <summary>
    /// CheckBox1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox1;

    /// <summary>
    /// lblCompanySelectAllDeSelectAll control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblCompanySelectAllDeSelectAll;

    /// <summary>
    /// SelectAllCommany control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton SelectAllCommany;

    /// <summary>
    /// lblAllCompany control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAllCompany;

    /// <summary>
    /// FewCompany control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton FewCompany;

    /// <summary>
    /// lblFewCompany control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFewCompany;

    /// <summary>
    /// chkcompanylist control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList chkcompanylist;

    /// <summary>
    /// CheckBox2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox2;

    /// <summary>
    /// lblBranchSelectAllDeSelectAll control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblBranchSelectAllDeSelectAll;

    /// <summary>
    /// Allshift control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton Allshift;

    /// <summary>
    /// lblAllBranch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAllBranch;

    /// <summary>
    /// Allshift1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton Allshift1;

    /// <summary>
    /// lblFewBranch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFewBranch;

    /// <summary>
    /// Chkshiftlist control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList Chkshiftlist;

    /// <summary>
    /// CheckBox3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox3;

    /// <summary>
    /// lblDepartmentSelectAllDeSelectAll control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDepartmentSelectAllDeSelectAll;

    /// <summary>
    /// AllDesignation control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton AllDesignation;

    /// <summary>
    /// lblAllDepartment control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAllDepartment;

    /// <summary>
    /// optfewDesignation control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optfewDesignation;

    /// <summary>
    /// lblFewDepartment control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFewDepartment;

    /// <summary>
    /// chkdepartmentlist control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList chkdepartmentlist;

    /// <summary>
    /// CheckBox4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox4;

    /// <summary>
    /// lblDesignationSelectAllDeSelectAll control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDesignationSelectAllDeSelectAll;

    /// <summary>
    /// RadioButton1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RadioButton1;

    /// <summary>
    /// lblAllDesignation control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAllDesignation;

    /// <summary>
    /// optFewEmployee0 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optFewEmployee0;

    /// <summary>
    /// lblFewDesignation control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFewDesignation;

    /// <summary>
    /// ChkDesignationList control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList ChkDesignationList;

    /// <summary>
    /// CheckBox5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox5;

    /// <summary>
    /// lblEmployeeSelectAllDeSelectAll control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEmployeeSelectAllDeSelectAll;

    /// <summary>
    /// optAllemployee control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optAllemployee;

    /// <summary>
    /// lblAllemployee control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAllemployee;

    /// <summary>
    /// optFewEmployee control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optFewEmployee;

    /// <summary>
    /// lblFewEmployee control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFewEmployee;

    /// <summary>
    /// chkemployeelist control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList chkemployeelist;

    /// <summary>
    /// lblSelectReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblSelectReport;

    /// <summary>
    /// optmonthlyperformence control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optmonthlyperformence;

    /// <summary>
    /// lblPerformance control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPerformance;

    /// <summary>
    /// optmonthlyattendence control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optmonthlyattendence;

    /// <summary>
    /// lblAttendence control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAttendence;

    /// <summary>
    /// optmonthlypresent control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optmonthlypresent;

    /// <summary>
    /// lblPresent control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPresent;

    /// <summary>
    /// RdMonthlyBreakwisePerformance control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdMonthlyBreakwisePerformance;

    /// <summary>
    /// optmonthlyearlydeparture control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optmonthlyearlydeparture;

    /// <summary>
    /// lblEarlyDeparture control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEarlyDeparture;

    /// <summary>
    /// optmonthlylatearrival control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optmonthlylatearrival;

    /// <summary>
    /// lblLateArrival control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLateArrival;

    /// <summary>
    /// optmonthlyabsent control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optmonthlyabsent;

    /// <summary>
    /// lblAbsent control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAbsent;

    /// <summary>
    /// optmonthlyOvertimesumay control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optmonthlyOvertimesumay;

    /// <summary>
    /// lblOTSummary control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblOTSummary;

    /// <summary>
    /// optmonthlymachinerowpunch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optmonthlymachinerowpunch;

    /// <summary>
    /// lblMachinepunch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMachinepunch;

    /// <summary>
    /// optmonthlymanualpunch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optmonthlymanualpunch;

    /// <summary>
    /// lblManualPunch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblManualPunch;

    /// <summary>
    /// optmispunch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optmispunch;

    /// <summary>
    /// lblMissingPunch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMissingPunch;

    /// <summary>
    /// RdMonthlyLeaveDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdMonthlyLeaveDetails;

    /// <summary>
    /// lblLeaveDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLeaveDetails;

    /// <summary>
    /// WorkingDurationreport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton WorkingDurationreport;

    /// <summary>
    /// TeaMonthlyBreak control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton TeaMonthlyBreak;

    /// <summary>
    /// LunchmonthlyBreak control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton LunchmonthlyBreak;

    /// <summary>
    /// lblBreakWiseReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblBreakWiseReport;

    /// <summary>
    /// OutDutymonthlyReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton OutDutymonthlyReport;

    /// <summary>
    /// lblOutDutyReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblOutDutyReport;

    /// <summary>
    /// MonthlyPunhingreport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton MonthlyPunhingreport;

    /// <summary>
    /// lblMonthlyInOutReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMonthlyInOutReport;

    /// <summary>
    /// MonthlySummaryDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton MonthlySummaryDetails;

    /// <summary>
    /// lblMonthlySummaryInExcel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMonthlySummaryInExcel;

    /// <summary>
    /// NytShiftReportWithDate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton NytShiftReportWithDate;

    /// <summary>
    /// Label1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label1;

    /// <summary>
    /// cmdShowReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdShowReport;

    /// <summary>
    /// btnClose control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnClose;
}
