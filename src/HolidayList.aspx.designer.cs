// Control declarations of HolidayList.aspx (the fields the markup creates), in the style of the designer files.
public partial class HolidayList {

    /// <summary>
    /// lblListofHoliday control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblListofHoliday;

    /// <summary>
    /// Grid1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView Grid1;

    /// <summary>
    /// BtnAdd control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button BtnAdd;

    /// <summary>
    /// BtnCancel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button BtnCancel;

    /// <summary>
    /// Button1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;

    /// <summary>
    /// Holidaylist control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Holidaylist;

    /// <summary>
    /// cardheadergreen control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cardheadergreen;
}
