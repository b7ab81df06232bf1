// Control declarations of GpsReport.aspx (the fields the markup creates), in the style of the designer files.
public partial class GpsReport {

    /// <summary>
    /// gps12 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl gps12;

    /// <summary>
    /// lblGpsDailyReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblGpsDailyReport;

    /// <summary>
    /// lblReportDate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblReportDate;

    /// <summary>
    /// txtdate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdate;

    /// <summary>
    /// txtdate1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdate1;

    /// <summary>
    /// Label1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label1;

    /// <summary>
    /// txttodate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txttodate;

    /// <summary>
    /// chknewwindow control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chknewwindow;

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
    /// rdDistance control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton rdDistance;

    /// <summary>
    /// lblRoutingDistanceReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblRoutingDistanceReport;

    /// <summary>
    /// RdWorkinghrs control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdWorkinghrs;

    /// <summary>
    /// lblRoutingWorkingHrsReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblRoutingWorkingHrsReport;

    /// <summary>
    /// RdOther control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdOther;

    /// <summary>
    /// lblGpsReportWithPhoto control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblGpsReportWithPhoto;

    /// <summary>
    /// RadioButton2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RadioButton2;

    /// <summary>
    /// cmdShowReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdShowReport;

    /// <summary>
    /// btnClose control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnClose;
}
