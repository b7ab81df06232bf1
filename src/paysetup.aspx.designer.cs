// Control declarations of Paysetup.aspx (the fields the markup creates), in the style of the designer files.
public partial class Paysetup {

    /// <summary>
    /// paysetup12 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl paysetup12;

    /// <summary>
    /// lblAddEditEmployeepaysetupDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAddEditEmployeepaysetupDetails;

    /// <summary>
    /// Label1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label1;

    /// <summary>
    /// Label2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label2;

    /// <summary>
    /// Label3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label3;

    /// <summary>
    /// Label4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label4;

    /// <summary>
    /// Label5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label5;

    /// <summary>
    /// Label6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label6;

    /// <summary>
    /// Label7 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label7;

    /// <summary>
    /// Label8 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label8;

    /// <summary>
    /// Label9 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label9;

    /// <summary>
    /// Label10 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label10;

    /// <summary>
    /// Label11 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label11;

    /// <summary>
    /// Label12 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label12;

    /// <summary>
    /// Label13 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label13;

    /// <summary>
    /// Label14 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label14;

    /// <summary>
    /// Label15 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label15;

    /// <summary>
    /// Label16 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label16;

    /// <summary>
    /// Label17 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label17;

    /// <summary>
    /// Label18 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label18;

    /// <summary>
    /// Label19 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label19;

    /// <summary>
    /// Label20 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label20;

    /// <summary>
    /// Label21 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label21;

    /// <summary>
    /// Label22 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label22;

    /// <summary>
    /// Label23 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label23;

    /// <summary>
    /// Label24 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label24;

    /// <summary>
    /// Label25 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label25;

    /// <summary>
    /// Label26 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label26;

    /// <summary>
    /// Label27 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label27;

    /// <summary>
    /// Label28 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label28;

    /// <summary>
    /// Label29 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label29;

    /// <summary>
    /// Label30 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label30;

    /// <summary>
    /// Label31 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label31;

    /// <summary>
    /// Label32 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label32;

    /// <summary>
    /// Label33 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label33;

    /// <summary>
    /// txtempcode control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtempcode;

    /// <summary>
    /// txtempname control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtempname;

    /// <summary>
    /// txtfname control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtfname;

    /// <summary>
    /// txtdept control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdept;

    /// <summary>
    /// lblEmployeeSalaryDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEmployeeSalaryDetails;

    /// <summary>
    /// lblOtherDeductionHead control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblOtherDeductionHead;

    /// <summary>
    /// lblFixedDeductionHead control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFixedDeductionHead;

    /// <summary>
    /// txtadd1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd1;

    /// <summary>
    /// ChkIsEsi1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsEsi1;

    /// <summary>
    /// ChkIsPF1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsPF1;

    /// <summary>
    /// ChkIsOt1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsOt1;

    /// <summary>
    /// txtadd2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd2;

    /// <summary>
    /// ChkIsEsi2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsEsi2;

    /// <summary>
    /// ChkIsPf2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsPf2;

    /// <summary>
    /// ChkIsOt2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsOt2;

    /// <summary>
    /// txtadd3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd3;

    /// <summary>
    /// ChkIsEsi3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsEsi3;

    /// <summary>
    /// ChkIsPf3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsPf3;

    /// <summary>
    /// ChkIsOt3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsOt3;

    /// <summary>
    /// txtadd4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd4;

    /// <summary>
    /// ChkIsEsi4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsEsi4;

    /// <summary>
    /// ChkIsPf4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsPf4;

    /// <summary>
    /// ChkIsOt4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsOt4;

    /// <summary>
    /// txtadd5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd5;

    /// <summary>
    /// ChkIsEsi5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsEsi5;

    /// <summary>
    /// ChkIsPf5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsPf5;

    /// <summary>
    /// ChkIsOt5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsOt5;

    /// <summary>
    /// txtadd6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd6;

    /// <summary>
    /// ChkIsEsi6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsEsi6;

    /// <summary>
    /// ChkIsPf6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsPf6;

    /// <summary>
    /// ChkIsOt6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsOt6;

    /// <summary>
    /// txtadd7 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd7;

    /// <summary>
    /// CHkIsEsi7 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CHkIsEsi7;

    /// <summary>
    /// ChkIsPf7 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsPf7;

    /// <summary>
    /// ChkIsOt7 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsOt7;

    /// <summary>
    /// txtadd8 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd8;

    /// <summary>
    /// ChkIsEsi8 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsEsi8;

    /// <summary>
    /// ChkIsPf8 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsPf8;

    /// <summary>
    /// ChkIsOt8 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsOt8;

    /// <summary>
    /// txtadd9 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd9;

    /// <summary>
    /// ChkIsEsi9 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsEsi9;

    /// <summary>
    /// ChkIsPf9 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsPf9;

    /// <summary>
    /// ChkIsOt9 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsOt9;

    /// <summary>
    /// txtadd10 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtadd10;

    /// <summary>
    /// ChkIsEsi10 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsEsi10;

    /// <summary>
    /// ChkIsPf10 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsPf10;

    /// <summary>
    /// ChkIsOt10 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkIsOt10;

    /// <summary>
    /// txtded1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtded1;

    /// <summary>
    /// txtded2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtded2;

    /// <summary>
    /// txtded3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtded3;

    /// <summary>
    /// txtded4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtded4;

    /// <summary>
    /// txtded5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtded5;

    /// <summary>
    /// TxtFDed1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox TxtFDed1;

    /// <summary>
    /// TxtFDed2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox TxtFDed2;

    /// <summary>
    /// TxtFDed3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox TxtFDed3;

    /// <summary>
    /// TxtFDed4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox TxtFDed4;

    /// <summary>
    /// TxtFDed5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox TxtFDed5;

    /// <summary>
    /// txtpfno control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtpfno;

    /// <summary>
    /// txtesino control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtesino;

    /// <summary>
    /// txtpf control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtpf;

    /// <summary>
    /// txtepf control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtepf;

    /// <summary>
    /// txtppf control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtppf;

    /// <summary>
    /// txtesi control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtesi;

    /// <summary>
    /// txtpflimit control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtpflimit;

    /// <summary>
    /// txtpflimitCheck control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox txtpflimitCheck;

    /// <summary>
    /// txtTdsAmount control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtTdsAmount;

    /// <summary>
    /// txtTdsper control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtTdsper;

    /// <summary>
    /// Showot control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox Showot;

    /// <summary>
    /// txtotrate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtotrate;

    /// <summary>
    /// RdDaywise control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdDaywise;

    /// <summary>
    /// RdMonthly control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdMonthly;

    /// <summary>
    /// RdHrs control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdHrs;

    /// <summary>
    /// cmdsave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdsave;

    /// <summary>
    /// cmdcancel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdcancel;

    /// <summary>
    /// Grid1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView Grid1;
}
