<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="DeviceselectionEP" Title="Device selection" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="userlist12" runat="server" class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4><asp:Label ID="txtListofUsers" runat="server" Text="Enrol from photo: select the terminal model" /></h4>
    </div>
    <div class="card-body">
      <p>Model: <asp:DropDownList ID="DropDownList1" runat="server" CssClass="form-control" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /></p>
      <asp:Button ID="Btnadd" runat="server" Text="Next" CssClass="btn btn-primary" OnClick="Btnadd_Click" />
      <asp:Button ID="Button1" runat="server" Text="Close" CssClass="btn btn-default" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
