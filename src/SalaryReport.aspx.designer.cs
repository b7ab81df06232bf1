// Control declarations of SalaryReport.aspx (the fields the markup creates), in the style of the designer files.
public partial class SalaryReport {

    /// <summary>
    /// Salaryreport control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Salaryreport;

    /// <summary>
    /// lblSalaryReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblSalaryReport;

    /// <summary>
    /// lblSelectMonth control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblSelectMonth;

    /// <summary>
    /// lblForMonth control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblForMonth;

    /// <summary>
    /// txtdate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdate;

    /// <summary>
    /// Panel6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel6;

    /// <summary>
    /// txtdate1 control.
    /// </summary>
    protected global::Heidarpour.WebControlUI.DatePicker txtdate1;

    /// <summary>
    /// CheckBox6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox6;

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
    /// RdMonthlyStatement control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdMonthlyStatement;

    /// <summary>
    /// lblMonthlyStatement control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMonthlyStatement;

    /// <summary>
    /// Rdpayslip control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton Rdpayslip;

    /// <summary>
    /// lblPaySlip control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPaySlip;

    /// <summary>
    /// RdpayslipV control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdpayslipV;

    /// <summary>
    /// lblPaySlipvertical control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPaySlipvertical;

    /// <summary>
    /// RdPfStatement control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdPfStatement;

    /// <summary>
    /// lblPFStatement control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPFStatement;

    /// <summary>
    /// RdEsi control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdEsi;

    /// <summary>
    /// lblESIStatement control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblESIStatement;

    /// <summary>
    /// Overtime control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton Overtime;

    /// <summary>
    /// lblOverTime control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblOverTime;

    /// <summary>
    /// cmdShowReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdShowReport;

    /// <summary>
    /// btnClose control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnClose;
}
