// Control declarations of Holiday.aspx (the fields the markup creates), in the style of the designer files.
public partial class Holiday {

    /// <summary>
    /// lblAddEditHoliDay control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAddEditHoliDay;

    /// <summary>
    /// lblHoliDayDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblHoliDayDetails;

    /// <summary>
    /// lblHolidayName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblHolidayName;

    /// <summary>
    /// txtholidayname control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtholidayname;

    /// <summary>
    /// lblHolidayDate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblHolidayDate;

    /// <summary>
    /// txtholidate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtholidate;

    /// <summary>
    /// CalendarExtender1 control.
    /// </summary>
    protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;

    /// <summary>
    /// Panel53 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel53;

    /// <summary>
    /// DatePicker1 control.
    /// </summary>
    protected global::Heidarpour.WebControlUI.DatePicker DatePicker1;

    /// <summary>
    /// lblDescription control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDescription;

    /// <summary>
    /// txtholidaydesc control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtholidaydesc;

    /// <summary>
    /// chkadjust control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkadjust;

    /// <summary>
    /// txtholiadjustdate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtholiadjustdate;

    /// <summary>
    /// CalendarExtender2 control.
    /// </summary>
    protected global::AjaxControlToolkit.CalendarExtender CalendarExtender2;

    /// <summary>
    /// lblSelectionBy control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblSelectionBy;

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
    /// optfewdept control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optfewdept;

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

    /// <summary>
    /// Holiday12 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Holiday12;

    /// <summary>
    /// cardheadergreen control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cardheadergreen;
}
