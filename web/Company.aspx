<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Company" Title="Company" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="abcs" runat="server">
  <div class="card">
    <div id="cardheadergreen" runat="server"><asp:Label ID="lblCompanyDetails" runat="server" Text="Company Details" /></div>
    <div class="card-body">
      <table class="form">
        <tr><td><asp:Label ID="lblCompanyName" runat="server" Text="Company Name" /></td><td><asp:TextBox ID="txtComname" runat="server" MaxLength="100" /></td></tr>
        <tr><td><asp:Label ID="lblDescription" runat="server" Text="Description" /></td><td><asp:TextBox ID="txtComDesc" runat="server" MaxLength="150" /></td></tr>
        <tr><td><asp:Label ID="lblAddress" runat="server" Text="Address" /></td><td><asp:TextBox ID="txtComaddress" runat="server" MaxLength="250" /></td></tr>
      </table>
      <h4><asp:Label ID="lblAdvancedCompanyDetails" runat="server" Text="Advanced Company Details" /></h4>
      <table class="form">
        <tr><td><asp:Label ID="lblPhoneNo" runat="server" Text="Phone No" /></td><td><asp:TextBox ID="txtComPhone" runat="server" MaxLength="50" /></td></tr>
        <tr><td><asp:Label ID="lblEmailId" runat="server" Text="Email Id" /></td><td><asp:TextBox ID="txtComEmail" runat="server" MaxLength="50" /></td></tr>
        <tr><td><asp:Label ID="lblVATNo" runat="server" Text="VAT No" /></td><td><asp:TextBox ID="txtComvat" runat="server" MaxLength="20" /></td></tr>
        <tr><td><asp:Label ID="lblPFNo" runat="server" Text="PF No" /></td><td><asp:TextBox ID="txtComPf" runat="server" MaxLength="20" /></td></tr>
        <tr><td><asp:Label ID="lblTaxNo" runat="server" Text="TAN No" /></td><td><asp:TextBox ID="txtComtan" runat="server" MaxLength="20" /></td></tr>
        <tr><td><asp:Label ID="lblTinNo" runat="server" Text="TIN No" /></td><td><asp:TextBox ID="txtEmpDesignId" runat="server" MaxLength="20" /></td></tr>
        <tr><td><asp:Label ID="lblRegistrationNo" runat="server" Text="Registration No" /></td><td><asp:TextBox ID="txtComReg" runat="server" MaxLength="20" /></td></tr>
        <tr><td><asp:Label ID="lblESINo" runat="server" Text="ESI No" /></td><td><asp:TextBox ID="txtComEsi" runat="server" MaxLength="20" /></td></tr>
        <tr><td><asp:Label ID="lblPanCardNo" runat="server" Text="PAN No" /></td><td><asp:TextBox ID="txtComPancard" runat="server" MaxLength="20" /></td></tr>
        <tr><td><asp:Label ID="lblPF" runat="server" Text="PF %" /></td><td><asp:TextBox ID="txtpf" runat="server" Text="0" /></td></tr>
        <tr><td><asp:Label ID="lblEPF" runat="server" Text="EPF %" /></td><td><asp:TextBox ID="txtfpf" runat="server" Text="0" /></td></tr>
        <tr><td><asp:Label ID="lblPPF" runat="server" Text="PPF %" /></td><td><asp:TextBox ID="txtppf" runat="server" Text="0" /></td></tr>
        <tr><td><asp:Label ID="lblESI" runat="server" Text="ESI %" /></td><td><asp:TextBox ID="txtesi" runat="server" Text="0" /></td></tr>
      </table>
      <asp:Panel ID="Panel1" runat="server">
        <h4><asp:Label ID="lblDefineAdditionHeads" runat="server" Text="Define Addition Heads" /></h4>
        <table class="form">
        <tr><td><asp:Label ID="lblDefineAdditionHeadsHead1" runat="server" Text="Head 1" /></td><td><asp:TextBox ID="txtadd1" runat="server" MaxLength="30" /></td></tr>
        <tr><td><asp:Label ID="lblDefineAdditionHeadsHead2" runat="server" Text="Head 2" /></td><td><asp:TextBox ID="txtadd2" runat="server" MaxLength="30" /></td></tr>
        <tr><td><asp:Label ID="lblDefineAdditionHeadsHead3" runat="server" Text="Head 3" /></td><td><asp:TextBox ID="txtadd3" runat="server" MaxLength="30" /></td></tr>
        <tr><td><asp:Label ID="lblDefineAdditionHeadsHead4" runat="server" Text="Head 4" /></td><td><asp:TextBox ID="txtadd4" runat="server" MaxLength="30" /></td></tr>
        <tr><td><asp:Label ID="lblDefineAdditionHeadsHead5" runat="server" Text="Head 5" /></td><td><asp:TextBox ID="txtadd5" runat="server" MaxLength="30" /></td></tr>
        <tr><td><asp:Label ID="lblDefineAdditionHeadsHead6" runat="server" Text="Head 6" /></td><td><asp:TextBox ID="txtadd6" runat="server" MaxLength="30" /></td></tr>
        <tr><td><asp:Label ID="lblDefineAdditionHeadsHead7" runat="server" Text="Head 7" /></td><td><asp:TextBox ID="txtadd7" runat="server" MaxLength="30" /></td></tr>
        <tr><td><asp:Label ID="lblDefineAdditionHeadsHead8Fix" runat="server" Text="Head 8 (fixed)" /></td><td><asp:TextBox ID="txtadd8" runat="server" MaxLength="30" /></td></tr>
        <tr><td><asp:Label ID="lblDefineAdditionHeadsHead9Fix" runat="server" Text="Head 9 (fixed)" /></td><td><asp:TextBox ID="txtadd9" runat="server" MaxLength="30" /></td></tr>
        <tr><td><asp:Label ID="lblDefineAdditionHeadsHead10Fix" runat="server" Text="Head 10 (fixed)" /></td><td><asp:TextBox ID="txtadd10" runat="server" MaxLength="30" /></td></tr>
        </table>
        <h4><asp:Label ID="lblDefineDeductionHeads" runat="server" Text="Define Deduction Heads" /></h4>
        <table class="form">
        <tr><td><asp:Label ID="lblDefineDeductionHeadsHead1" runat="server" Text="Head 1" /></td><td><asp:TextBox ID="txtsub1" runat="server" MaxLength="30" /></td></tr>
        <tr><td><asp:Label ID="lblDefineDeductionHeadsHead2" runat="server" Text="Head 2" /></td><td><asp:TextBox ID="txtsub2" runat="server" MaxLength="30" /></td></tr>
        <tr><td><asp:Label ID="lblDefineDeductionHeadsHead3" runat="server" Text="Head 3" /></td><td><asp:TextBox ID="txtsub3" runat="server" MaxLength="30" /></td></tr>
        <tr><td><asp:Label ID="lblDefineDeductionHeadsHead4" runat="server" Text="Head 4" /></td><td><asp:TextBox ID="txtsub4" runat="server" MaxLength="30" /></td></tr>
        <tr><td><asp:Label ID="lblDefineDeductionHeadsHead5" runat="server" Text="Head 5" /></td><td><asp:TextBox ID="txtsub5" runat="server" MaxLength="30" /></td></tr>
        </table>
        <h4><asp:Label ID="lblFixedDeductionHeads" runat="server" Text="Fixed Deduction Heads" /></h4>
        <table class="form">
        <tr><td><asp:Label ID="lblFixedDeductionHeadsHead1" runat="server" Text="Head 1" /></td><td><asp:TextBox ID="txtFDed1" runat="server" MaxLength="30" /></td></tr>
        <tr><td><asp:Label ID="lblFixedDeductionHeadsHead2" runat="server" Text="Head 2" /></td><td><asp:TextBox ID="txtFDed2" runat="server" MaxLength="30" /></td></tr>
        <tr><td><asp:Label ID="lblFixedDeductionHeadsHead3" runat="server" Text="Head 3" /></td><td><asp:TextBox ID="txtFDed3" runat="server" MaxLength="30" /></td></tr>
        <tr><td><asp:Label ID="lblFixedDeductionHeadsHead4" runat="server" Text="Head 4" /></td><td><asp:TextBox ID="txtFDed4" runat="server" MaxLength="30" /></td></tr>
        <tr><td><asp:Label ID="lblFixedDeductionHeadsHead5" runat="server" Text="Head 5" /></td><td><asp:TextBox ID="txtFDed5" runat="server" MaxLength="30" Text="Loan/Advance" /></td></tr>
        </table>
      </asp:Panel>
      <div style="display:none"><asp:CheckBoxList ID="chkuser" runat="server" /></div>
      <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" />
    </div>
  </div>
</div>
</asp:Content>
