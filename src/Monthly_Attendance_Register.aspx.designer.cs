// Control declarations of the page (the fields its markup creates), in the style of the designer files.
public partial class Roaster_Shift {

    /// <summary>
    /// AllDesignation control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton AllDesignation;

    /// <summary>
    /// Allshift control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton Allshift;

    /// <summary>
    /// Allshift1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton Allshift1;

    /// <summary>
    /// CheckBox1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox1;

    /// <summary>
    /// CheckBox2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox2;

    /// <summary>
    /// CheckBox3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox3;

    /// <summary>
    /// CheckBox4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox4;

    /// <summary>
    /// CheckBox5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox5;

    /// <summary>
    /// ChkDesignationList control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList ChkDesignationList;

    /// <summary>
    /// Chkshiftlist control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList Chkshiftlist;

    /// <summary>
    /// FewCompany control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton FewCompany;

    /// <summary>
    /// Label1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label1;

    /// <summary>
    /// Label18 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label18;

    /// <summary>
    /// Label19 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label19;

    /// <summary>
    /// Panel6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel6;

    /// <summary>
    /// RadioButton1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RadioButton1;

    /// <summary>
    /// RdBreakMonthly control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdBreakMonthly;

    /// <summary>
    /// RdDaily control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdDaily;

    /// <summary>
    /// RdMonthly control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdMonthly;

    /// <summary>
    /// RdWeekly control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdWeekly;

    /// <summary>
    /// SelectAllCommany control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton SelectAllCommany;

    /// <summary>
    /// TxtDate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox TxtDate;

    /// <summary>
    /// btnClose control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnClose;

    /// <summary>
    /// btnadd control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnadd;

    /// <summary>
    /// btnremove control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnremove;

    /// <summary>
    /// cboAddpatern control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboAddpatern;

    /// <summary>
    /// cboRemovepat control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboRemovepat;

    /// <summary>
    /// chkcompanylist control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList chkcompanylist;

    /// <summary>
    /// chkdepartmentlist control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList chkdepartmentlist;

    /// <summary>
    /// chkemployeelist control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList chkemployeelist;

    /// <summary>
    /// cmdShowReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdShowReport;

    /// <summary>
    /// lblAllBranch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAllBranch;

    /// <summary>
    /// lblAllCompany control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAllCompany;

    /// <summary>
    /// lblAllDepartment control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAllDepartment;

    /// <summary>
    /// lblAllDesignation control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAllDesignation;

    /// <summary>
    /// lblAllemployee control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAllemployee;

    /// <summary>
    /// lblBreakMonth control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblBreakMonth;

    /// <summary>
    /// lblDaily control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDaily;

    /// <summary>
    /// lblDesignationSelectAllDeSelectAll control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDesignationSelectAllDeSelectAll;

    /// <summary>
    /// lblFewBranch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFewBranch;

    /// <summary>
    /// lblFewCompany control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFewCompany;

    /// <summary>
    /// lblFewDepartment control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFewDepartment;

    /// <summary>
    /// lblFewDesignation control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFewDesignation;

    /// <summary>
    /// lblFewEmployee control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFewEmployee;

    /// <summary>
    /// lblMonthly control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMonthly;

    /// <summary>
    /// lblRosterShiftDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblRosterShiftDetails;

    /// <summary>
    /// lblWeekly control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblWeekly;

    /// <summary>
    /// lblbranchSelectAllDeSelectAll control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblbranchSelectAllDeSelectAll;

    /// <summary>
    /// lblcompanySelectAllDeSelectAll control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblcompanySelectAllDeSelectAll;

    /// <summary>
    /// lbldays0 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbldays0;

    /// <summary>
    /// lbldeptSelectAllDeSelectAll control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbldeptSelectAllDeSelectAll;

    /// <summary>
    /// lblewEmployeeSelectAllDeSelectAll control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblewEmployeeSelectAllDeSelectAll;

    /// <summary>
    /// lblshiftorder control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblshiftorder;

    /// <summary>
    /// optAllemployee control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optAllemployee;

    /// <summary>
    /// optFewEmployee control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optFewEmployee;

    /// <summary>
    /// optFewEmployee0 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optFewEmployee0;

    /// <summary>
    /// optfewDesignation control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optfewDesignation;

    /// <summary>
    /// roastershift control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl roastershift;
}
