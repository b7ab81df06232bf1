<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="HardwareSetup_52" Title="Terminal set-up" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="hardwaresetup52" runat="server" class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4><asp:Label ID="lblHardwareSetupforT" runat="server" Text="Hardware set-up" /></h4>
    </div>
    <div class="card-body">
      <h5><asp:Label ID="lblConnectDevice" runat="server" Text="Connect terminal" /></h5>
      <p><asp:Label ID="Label1" runat="server" Text="Terminal" />:
         <asp:DropDownList ID="Device_List" runat="server" CssClass="form-control" OnSelectedIndexChanged="Device_List_SelectedIndexChanged" />
         <asp:Button ID="Button1" runat="server" Text="Connect" CssClass="btn btn-primary" OnClick="Button1_Click1" />
         <asp:Button ID="btnrefreash" runat="server" Text="Refresh" CssClass="btn btn-default" OnClick="btnrefreash_Click" />
         <asp:Image ID="StatusImg" runat="server" ImageUrl="~/images/redon.png" /></p>
      <p><asp:Label ID="lblDeviceInfo" runat="server" Text="Terminal information" />:
         <asp:Label ID="Label2" runat="server" Text="Serial" /> <asp:Label ID="LDev_ID" runat="server" />
         <asp:Label ID="Label3" runat="server" Text="Name" /> <asp:Label ID="LDev_Name" runat="server" /></p>
      <p><asp:Label ID="Label11" runat="server" Text="Status" />: <asp:Label ID="StatusTxt" runat="server" />
         <asp:Label ID="Label9" runat="server" /> <asp:Label ID="lblMessage" runat="server" /></p>
      <asp:Button ID="Button3" runat="server" Text="Users" CssClass="btn btn-primary" OnClick="Button3_Click" />
      <asp:Button ID="Button2" runat="server" Text="Close" CssClass="btn btn-default" OnClick="Button2_Click" />
    </div>
  </div>
</div>
</asp:Content>
