<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="CorporatePolicy" Title="Corporate Policy" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="container">
  <div class="card">
    <div class="card-header">Corporate Attendance Policy</div>
    <div class="card-body">
      <table class="form">
        <tr><td>Remove duplicate punch within (hh:mm)</td><td><asp:TextBox ID="txtchekmin" runat="server" MaxLength="5" OnTextChanged="txtchekmin_TextChanged" /></td></tr>
        <tr><td>Max early coming allowed (hh:mm)</td><td><asp:TextBox ID="txtmaxearly" runat="server" MaxLength="5" OnTextChanged="txtmaxearly_TextChanged" /></td></tr>
        <tr><td>Max late going allowed (hh:mm)</td><td><asp:TextBox ID="txtmaxrate" runat="server" MaxLength="5" OnTextChanged="txtmaxrate_TextChanged" /></td></tr>
        <tr><td>Presents needed for a paid weekly off</td><td><asp:TextBox ID="txtnoofweek" runat="server" MaxLength="5" /></td></tr>
        <tr><td>Mark absent-weekly off-absent as AAA</td><td><asp:CheckBox ID="chkaaa" runat="server" /></td></tr>
        <tr><td>Show payroll</td><td><asp:CheckBox ID="chkpayroll" runat="server" /></td></tr>
        <tr><td>Absent on single punch</td><td><asp:CheckBox ID="chk2" runat="server" /></td></tr>
        <tr><td>Fixed salary calculation</td><td><asp:CheckBox ID="Chkfix" runat="server" /></td></tr>
      </table>
      <h4>Overtime</h4>
      <p><asp:RadioButton ID="optout" runat="server" GroupName="ot" Text="Out time - shift end time" Checked="true" /><br />
         <asp:RadioButton ID="optworking" runat="server" GroupName="ot" Text="Working hours - shift hours" /><br />
         <asp:RadioButton ID="optearly" runat="server" GroupName="ot" Text="Early coming + late departure" /></p>
      <h4>Working hours</h4>
      <p><asp:RadioButton ID="rdcalallinout" runat="server" GroupName="work" Text="Calculate all in-outs" Checked="true" /><br />
         <asp:RadioButton ID="RdCalFirstinLastOut" runat="server" GroupName="work" Text="First in - last out" /><br />
         <asp:RadioButton ID="RdCalFirstInLastOutWithLunch" runat="server" GroupName="work" Text="First in - last out with lunch" /></p>
      <asp:Button ID="BtnAdd" runat="server" Text="Save" OnClick="BtnAdd_Click" />
      <asp:Button ID="Button2" runat="server" Text="Close" OnClick="Button2_Click" />
    </div>
  </div>
</div>
</asp:Content>
