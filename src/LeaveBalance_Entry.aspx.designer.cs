// Control declarations of LeaveBalance_Entry.aspx (the fields the markup creates), in the style of the designer files.
public partial class LeaveBalance_Entry {

    /// <summary>
    /// Leavebalance control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Leavebalance;

    /// <summary>
    /// lblAddEditLeaveOpeningEntry control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAddEditLeaveOpeningEntry;

    /// <summary>
    /// lblLeaveOpeningEntry control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLeaveOpeningEntry;

    /// <summary>
    /// lblYearName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblYearName;

    /// <summary>
    /// txtyear control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtyear;

    /// <summary>
    /// Label1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label1;

    /// <summary>
    /// txt1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt1;

    /// <summary>
    /// Label3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label3;

    /// <summary>
    /// txt2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt2;

    /// <summary>
    /// Label4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label4;

    /// <summary>
    /// txt3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt3;

    /// <summary>
    /// Label5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label5;

    /// <summary>
    /// txt4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt4;

    /// <summary>
    /// Label6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label6;

    /// <summary>
    /// txt5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt5;

    /// <summary>
    /// Label8 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label8;

    /// <summary>
    /// txt6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt6;

    /// <summary>
    /// lblselectioncriteria control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblselectioncriteria;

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
    /// cmdchangeshift control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdchangeshift;

    /// <summary>
    /// cmdcancel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdcancel;
}
