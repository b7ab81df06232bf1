// Control declarations of Vtms.aspx (the fields the markup creates), in the style of the designer files.
public partial class Vtms {

    /// <summary>
    /// txtVisitorName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtVisitorName;

    /// <summary>
    /// txtVisitorCompany control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtVisitorCompany;

    /// <summary>
    /// txtAddress control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtAddress;

    /// <summary>
    /// txtContactNumber control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtContactNumber;

    /// <summary>
    /// txtEmailaddress control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtEmailaddress;

    /// <summary>
    /// cboIdProofCategory control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboIdProofCategory;

    /// <summary>
    /// txtIdProof control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtIdProof;

    /// <summary>
    /// txtAccessories control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtAccessories;

    /// <summary>
    /// txtNumberofIssueCard control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtNumberofIssueCard;

    /// <summary>
    /// cboStatus control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboStatus;

    /// <summary>
    /// cboDeptid control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboDeptid;

    /// <summary>
    /// cboDesigid control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboDesigid;

    /// <summary>
    /// cboToMeet control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboToMeet;

    /// <summary>
    /// txtFloorNo control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtFloorNo;

    /// <summary>
    /// visitper control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox visitper;

    /// <summary>
    /// txtRemark control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtRemark;

    /// <summary>
    /// cbocarddvalidity control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cbocarddvalidity;

    /// <summary>
    /// HiddenField1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField HiddenField1;

    /// <summary>
    /// BtnSave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button BtnSave;

    /// <summary>
    /// CheckBox1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox1;

    /// <summary>
    /// Grid1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView Grid1;

    /// <summary>
    /// lblcompvisitpass control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblcompvisitpass;

    /// <summary>
    /// lblgatepassno control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblgatepassno;

    /// <summary>
    /// lbldate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbldate;

    /// <summary>
    /// lbltime control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbltime;

    /// <summary>
    /// lblvisitorname control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblvisitorname;

    /// <summary>
    /// lblcompany control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblcompany;

    /// <summary>
    /// lblcontactno control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblcontactno;

    /// <summary>
    /// lbltomeet control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbltomeet;

    /// <summary>
    /// lbldepartment control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbldepartment;

    /// <summary>
    /// lbldesignation control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbldesignation;

    /// <summary>
    /// lblaccessories control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblaccessories;

    /// <summary>
    /// lblfloorno control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblfloorno;

    /// <summary>
    /// lblperpose control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblperpose;

    /// <summary>
    /// lblvalidtime control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblvalidtime;
}
