<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Connect52_AccessOpen_CloseDoor" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="closedoor12" runat="server" class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4><asp:Label ID="Label1" runat="server" Text="Open / Close Door" /></h4>
    </div>
    <div class="card-body">
      <asp:DropDownList ID="Device_List" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Device_List_SelectedIndexChanged" />
      <asp:Button ID="Button1" runat="server" Text="Check Online" OnClick="Button1_Click1" />
      <br />
      <asp:Label ID="Label2" runat="server" Text="Device:" /> <asp:Label ID="LDev_ID" runat="server" />
      <asp:Label ID="Label3" runat="server" Text="Serial No.:" /> <asp:Label ID="LDev_Name" runat="server" />
      <br />
      <asp:Label ID="Label4" runat="server" Text="Gate:" Visible="false" />
      <asp:DropDownList ID="cbogate" runat="server" Visible="false" />
      <br />
      <asp:Label ID="Label11" runat="server" Text="Online:" /> <asp:Image ID="StatusImg" runat="server" ImageUrl="~/images/redon.png" AlternateText="status" />
      <asp:Label ID="Label9" runat="server" Text="Status:" /> <asp:Label ID="StatusTxt" runat="server" />
      <br />
      <asp:Button ID="Button3" runat="server" Text="Open Door" Visible="false" OnClick="Button3_Click" />
      <asp:Button ID="btnuploadcard" runat="server" Text="Lock Door" Visible="false" OnClick="btnuploadcard_Click" />
      <asp:Button ID="btnremoveAdmin" runat="server" Text="Remove Admins" Visible="false" OnClick="btnremoveAdmin_Click" />
      <asp:Button ID="Button2" runat="server" Text="Access Activity" OnClick="Button2_Click" />
    </div>
  </div>
</div>
</asp:Content>
