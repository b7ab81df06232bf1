// Control declarations of AutoShiftMaster.aspx (the fields the markup creates), in the style of the designer files.
public partial class AutoShiftMaster {

    /// <summary>
    /// lblAutoShift control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAutoShift;

    /// <summary>
    /// ChkAutoshift control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkAutoshift;

    /// <summary>
    /// lblisautoshift control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblisautoshift;

    /// <summary>
    /// lblSelectShiftforAutoShift control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblSelectShiftforAutoShift;

    /// <summary>
    /// ChkAutoshift1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList ChkAutoshift1;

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
    /// RadioButton1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RadioButton1;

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
    /// AllDesignation control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton AllDesignation;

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
    /// CheckBox1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox1;

    /// <summary>
    /// lblcompanySelectAllDeSelectAll control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblcompanySelectAllDeSelectAll;

    /// <summary>
    /// CheckBox2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox2;

    /// <summary>
    /// lblbranchSelectAllDeSelectAll control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblbranchSelectAllDeSelectAll;

    /// <summary>
    /// CheckBox3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox3;

    /// <summary>
    /// lbldeptSelectAllDeSelectAll control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbldeptSelectAllDeSelectAll;

    /// <summary>
    /// CheckBox4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox4;

    /// <summary>
    /// lblDesignationSelectAllDeSelectAll control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDesignationSelectAllDeSelectAll;

    /// <summary>
    /// CheckBox5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox5;

    /// <summary>
    /// lblemployeeSelectAllDeSelectAll control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblemployeeSelectAllDeSelectAll;

    /// <summary>
    /// chkcompanylist control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList chkcompanylist;

    /// <summary>
    /// Chkshiftlist control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList Chkshiftlist;

    /// <summary>
    /// chkdepartmentlist control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList chkdepartmentlist;

    /// <summary>
    /// ChkDesignationList control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList ChkDesignationList;

    /// <summary>
    /// chkemployeelist control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList chkemployeelist;

    /// <summary>
    /// cmdShowReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdShowReport;

    /// <summary>
    /// btnClose control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnClose;
}
