// Control declarations of Company.aspx (the fields the markup creates), in the style of the designer files.
public partial class Company {

    /// <summary>
    /// lblCompanyDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblCompanyDetails;

    /// <summary>
    /// lblCompanyName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblCompanyName;

    /// <summary>
    /// txtComname control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtComname;

    /// <summary>
    /// lblDescription control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDescription;

    /// <summary>
    /// txtComDesc control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtComDesc;

    /// <summary>
    /// lblAddress control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAddress;

    /// <summary>
    /// txtComaddress control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtComaddress;

    /// <summary>
    /// lblAdvancedCompanyDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAdvancedCompanyDetails;

    /// <summary>
    /// lblPhoneNo control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPhoneNo;

    /// <summary>
    /// txtComPhone control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtComPhone;

    /// <summary>
    /// lblEmailId control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEmailId;

    /// <summary>
    /// txtComEmail control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtComEmail;

    /// <summary>
    /// lblVATNo control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblVATNo;

    /// <summary>
    /// txtComvat control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtComvat;

    /// <summary>
    /// lblPFNo control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPFNo;

    /// <summary>
    /// txtComPf control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtComPf;

    /// <summary>
    /// lblTaxNo control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblTaxNo;

    /// <summary>
    /// txtComtan control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtComtan;

    /// <summary>
    /// lblTinNo control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblTinNo;

    /// <summary>
    /// txtEmpDesignId control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtEmpDesignId;

    /// <summary>
    /// lblRegistrationNo control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblRegistrationNo;

    /// <summary>
    /// txtComReg control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtComReg;

    /// <summary>
    /// lblESINo control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblESINo;

    /// <summary>
    /// txtComEsi control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtComEsi;

    /// <summary>
    /// lblPanCardNo control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPanCardNo;

    /// <summary>
    /// txtComPancard control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtComPancard;

    /// <summary>
    /// lblPF control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPF;

    /// <summary>
    /// txtpf control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtpf;

    /// <summary>
    /// lblEPF control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEPF;

    /// <summary>
    /// txtfpf control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtfpf;

    /// <summary>
    /// lblPPF control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPPF;

    /// <summary>
    /// txtppf control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtppf;

    /// <summary>
    /// lblESI control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblESI;

    /// <summary>
    /// txtesi control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtesi;

    /// <summary>
    /// Panel1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel1;

    /// <summary>
    /// lblDefineAdditionHeads control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineAdditionHeads;

    /// <summary>
    /// lblDefineAdditionHeadsHead1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineAdditionHeadsHead1;

    /// <summary>
    /// txtadd1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd1;

    /// <summary>
    /// lblDefineAdditionHeadsHead2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineAdditionHeadsHead2;

    /// <summary>
    /// txtadd2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd2;

    /// <summary>
    /// lblDefineAdditionHeadsHead3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineAdditionHeadsHead3;

    /// <summary>
    /// txtadd3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd3;

    /// <summary>
    /// lblDefineAdditionHeadsHead4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineAdditionHeadsHead4;

    /// <summary>
    /// txtadd4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd4;

    /// <summary>
    /// lblDefineAdditionHeadsHead5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineAdditionHeadsHead5;

    /// <summary>
    /// txtadd5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd5;

    /// <summary>
    /// lblDefineAdditionHeadsHead6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineAdditionHeadsHead6;

    /// <summary>
    /// txtadd6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd6;

    /// <summary>
    /// lblDefineAdditionHeadsHead7 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineAdditionHeadsHead7;

    /// <summary>
    /// txtadd7 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd7;

    /// <summary>
    /// lblDefineAdditionHeadsHead8Fix control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineAdditionHeadsHead8Fix;

    /// <summary>
    /// txtadd8 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd8;

    /// <summary>
    /// lblDefineAdditionHeadsHead9Fix control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineAdditionHeadsHead9Fix;

    /// <summary>
    /// txtadd9 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd9;

    /// <summary>
    /// lblDefineAdditionHeadsHead10Fix control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineAdditionHeadsHead10Fix;

    /// <summary>
    /// txtadd10 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd10;

    /// <summary>
    /// lblDefineDeductionHeads control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineDeductionHeads;

    /// <summary>
    /// lblDefineDeductionHeadsHead1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineDeductionHeadsHead1;

    /// <summary>
    /// txtsub1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtsub1;

    /// <summary>
    /// lblDefineDeductionHeadsHead2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineDeductionHeadsHead2;

    /// <summary>
    /// txtsub2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtsub2;

    /// <summary>
    /// lblDefineDeductionHeadsHead3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineDeductionHeadsHead3;

    /// <summary>
    /// txtsub3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtsub3;

    /// <summary>
    /// lblDefineDeductionHeadsHead4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineDeductionHeadsHead4;

    /// <summary>
    /// txtsub4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtsub4;

    /// <summary>
    /// lblDefineDeductionHeadsHead5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineDeductionHeadsHead5;

    /// <summary>
    /// txtsub5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtsub5;

    /// <summary>
    /// lblFixedDeductionHeads control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFixedDeductionHeads;

    /// <summary>
    /// lblFixedDeductionHeadsHead1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFixedDeductionHeadsHead1;

    /// <summary>
    /// txtFDed1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtFDed1;

    /// <summary>
    /// lblFixedDeductionHeadsHead2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFixedDeductionHeadsHead2;

    /// <summary>
    /// txtFDed2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtFDed2;

    /// <summary>
    /// lblFixedDeductionHeadsHead3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFixedDeductionHeadsHead3;

    /// <summary>
    /// txtFDed3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtFDed3;

    /// <summary>
    /// lblFixedDeductionHeadsHead4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFixedDeductionHeadsHead4;

    /// <summary>
    /// txtFDed4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtFDed4;

    /// <summary>
    /// lblFixedDeductionHeadsHead5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFixedDeductionHeadsHead5;

    /// <summary>
    /// txtFDed5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtFDed5;

    /// <summary>
    /// chkuser control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList chkuser;

    /// <summary>
    /// cmdsave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdsave;

    /// <summary>
    /// cmdcancel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdcancel;

    /// <summary>
    /// abcs control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl abcs;

    /// <summary>
    /// cardheadergreen control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cardheadergreen;
}
