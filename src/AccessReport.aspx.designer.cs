public partial class AccessReport
{
    protected global::System.Web.UI.WebControls.TextBox txtdate;
    protected global::AjaxControlToolkit.CalendarExtender cal1;
    protected global::System.Web.UI.WebControls.TextBox txttodate;
    protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected global::System.Web.UI.WebControls.RadioButton SelectAllCommany;
    protected global::System.Web.UI.WebControls.RadioButton FewCompany;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
    protected global::System.Web.UI.WebControls.CheckBoxList chkcompanylist;
    protected global::System.Web.UI.WebControls.RadioButton Allshift;
    protected global::System.Web.UI.WebControls.RadioButton Allshift1;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox2;
    protected global::System.Web.UI.WebControls.CheckBoxList Chkshiftlist;
    protected global::System.Web.UI.WebControls.RadioButton AllDesignation;
    protected global::System.Web.UI.WebControls.RadioButton optfewDesignation;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox3;
    protected global::System.Web.UI.WebControls.CheckBoxList chkdepartmentlist;
    protected global::System.Web.UI.WebControls.RadioButton RadioButton1;
    protected global::System.Web.UI.WebControls.RadioButton optFewEmployee0;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox4;
    protected global::System.Web.UI.WebControls.CheckBoxList ChkDesignationList;
    protected global::System.Web.UI.WebControls.RadioButton optAllemployee;
    protected global::System.Web.UI.WebControls.RadioButton optFewEmployee;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox5;
    protected global::System.Web.UI.WebControls.CheckBoxList chkemployeelist;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.RadioButton optmonthlyperformence;
    protected global::System.Web.UI.WebControls.RadioButton optperformance;
    protected global::System.Web.UI.WebControls.Button cmdShowReport;
    protected global::System.Web.UI.WebControls.Button btnClose;
}
