<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="MachineManagement" Title="Terminal set-up" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="MachineManagement12" runat="server" class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4><asp:Label ID="lblAddEditMachine" runat="server" Text="Add / Edit Terminal" /></h4>
    </div>
    <div class="card-body">
      <p>Server address for the terminals: <asp:Label ID="Label1" runat="server" /> <asp:Label ID="lbloldsrno" runat="server" Visible="false" /></p>
      <table class="table">
        <tr><td><asp:Label ID="Label39" runat="server" Text="Terminal No." /></td>
            <td><asp:TextBox ID="txtmachineno" runat="server" CssClass="form-control" />
                <asp:TextBox ID="txtDeviceId" runat="server" CssClass="form-control" placeholder="Device Id (FK terminals: its device name)" /></td></tr>
        <tr><td><asp:Label ID="lblMachineType" runat="server" Text="Model" /></td>
            <td><asp:DropDownList ID="cbomachinetype" runat="server" CssClass="form-control" AutoPostBack="true" OnSelectedIndexChanged="cbomachinetype_SelectedIndexChanged" />
                <img id="productimg" runat="server" alt="Model" style="max-height:120px" /></td></tr>
        <tr><td><asp:Label ID="Label38" runat="server" Text="Serial No." /></td>
            <td><asp:TextBox ID="txtmachineip" runat="server" CssClass="form-control" /></td></tr>
        <tr><td><asp:Label ID="lblPortNo" runat="server" Text="Port" /></td>
            <td><asp:TextBox ID="txtportno" runat="server" CssClass="form-control" /></td></tr>
        <tr><td><asp:Label ID="lblMachineName" runat="server" Text="Password" /></td>
            <td><asp:TextBox ID="txtpwd" runat="server" CssClass="form-control" /></td></tr>
        <tr><td><asp:Label ID="lblBranchName" runat="server" Text="Branch" /></td>
            <td><asp:DropDownList ID="CboBranch" runat="server" CssClass="form-control" /></td></tr>
        <tr><td><asp:Label ID="lblSelectCountrieTimeZone" runat="server" Text="Time zone" /></td>
            <td><asp:DropDownList ID="DropDownList2" runat="server" CssClass="form-control" /></td></tr>
        <tr><td><asp:Label ID="lblInOutOnlyforAccessControl" runat="server" Text="In / Out (access control only)" /></td>
            <td><asp:DropDownList ID="DropDownList1" runat="server" CssClass="form-control">
                  <asp:ListItem Text="" Value="" />
                  <asp:ListItem Text="In" Value="In" />
                  <asp:ListItem Text="Out" Value="Out" />
                </asp:DropDownList></td></tr>
      </table>
      <asp:Button ID="cmdsave" runat="server" Text="Save" CssClass="btn btn-primary" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" CssClass="btn btn-default" OnClick="cmdcancel_Click" />
    </div>
  </div>
</div>
</asp:Content>
