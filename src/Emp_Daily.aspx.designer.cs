// Control declarations of Emp_Daily.aspx (the fields the markup creates), in the style of the designer files.
public partial class Emp_Daily {

    /// <summary>
    /// empdaily control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl empdaily;

    /// <summary>
    /// lblDailyReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDailyReport;

    /// <summary>
    /// lblReportDate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblReportDate;

    /// <summary>
    /// txtdate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdate;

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
    /// optperfomence control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optperfomence;

    /// <summary>
    /// lblPerformence control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPerformence;

    /// <summary>
    /// optattendence control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optattendence;

    /// <summary>
    /// lblAttendence control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAttendence;

    /// <summary>
    /// optpresent control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optpresent;

    /// <summary>
    /// lblPresent control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPresent;

    /// <summary>
    /// optabsent control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optabsent;

    /// <summary>
    /// lblAbsent control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAbsent;

    /// <summary>
    /// optdeptsummry control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optdeptsummry;

    /// <summary>
    /// lblDepartmentSummary control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDepartmentSummary;

    /// <summary>
    /// optlatearrival control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optlatearrival;

    /// <summary>
    /// lblLateArrival control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLateArrival;

    /// <summary>
    /// optearlydeparture control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optearlydeparture;

    /// <summary>
    /// lblEarlyDeparture control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEarlyDeparture;

    /// <summary>
    /// optmanualpunch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optmanualpunch;

    /// <summary>
    /// lblManualPunch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblManualPunch;

    /// <summary>
    /// DailyPunhingreport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton DailyPunhingreport;

    /// <summary>
    /// lblDailyPunchingReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDailyPunchingReport;

    /// <summary>
    /// NytShiftReportWithDate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton NytShiftReportWithDate;

    /// <summary>
    /// lblNytShiftReportWithDate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblNytShiftReportWithDate;

    /// <summary>
    /// optmispunch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optmispunch;

    /// <summary>
    /// lblMissingPunch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMissingPunch;

    /// <summary>
    /// Leave_Detail control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton Leave_Detail;

    /// <summary>
    /// TeaBreak control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton TeaBreak;

    /// <summary>
    /// LunchBreak control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton LunchBreak;

    /// <summary>
    /// OutDutyReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton OutDutyReport;

    /// <summary>
    /// lblOutDutyReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblOutDutyReport;

    /// <summary>
    /// AllIn_OutReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton AllIn_OutReport;

    /// <summary>
    /// lblAllInOutReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAllInOutReport;

    /// <summary>
    /// RdPerformancewithLeave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdPerformancewithLeave;

    /// <summary>
    /// lblPerformanceWithLeave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPerformanceWithLeave;

    /// <summary>
    /// BreakwisePerformance control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton BreakwisePerformance;

    /// <summary>
    /// OptEmpwiseinExcel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton OptEmpwiseinExcel;

    /// <summary>
    /// lblEmpWiseSummary control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEmpWiseSummary;

    /// <summary>
    /// cmdShowReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdShowReport;

    /// <summary>
    /// btnClose control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnClose;
}
