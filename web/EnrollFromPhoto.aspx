<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="EnrollFromPhoto" Title="Enrol from photo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="usermanger12" runat="server" class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4>Enrol a user on a face terminal from a photo</h4>
    </div>
    <div class="card-body">
      <p>Terminal: <asp:DropDownList ID="Device_List" runat="server" CssClass="form-control" AutoPostBack="true" OnSelectedIndexChanged="Device_List_SelectedIndexChanged" />
         <asp:Button ID="Button1" runat="server" Text="Connect" CssClass="btn btn-primary" OnClick="Button1_Click1" />
         <asp:Image ID="StatusImg" runat="server" ImageUrl="~/images/redon.png" /></p>
      <p>Model: <asp:Label ID="LDev_ID" runat="server" /> &nbsp; Name: <asp:Label ID="LDev_Name" runat="server" /> &nbsp;
         Serial: <asp:Label ID="deviceSRno" runat="server" /> &nbsp; Last report: <asp:Label ID="UpdateTimeTxt" runat="server" /></p>
      <p>Status: <asp:Label ID="StatusTxt" runat="server" /> &nbsp; Command: <asp:Label ID="mTransIdTxt" runat="server" /></p>
      <asp:Timer ID="Timer" runat="server" Interval="3000" Enabled="false" OnTick="Timer_Watch" />
      <table class="table">
        <tr><td>User id</td><td><asp:TextBox ID="txtuserid" runat="server" CssClass="form-control" /></td>
            <td>Name</td><td><asp:TextBox ID="txtusername" runat="server" CssClass="form-control" /></td></tr>
        <tr><td>Privilege</td><td><asp:DropDownList ID="UserPriv" runat="server" CssClass="form-control">
              <asp:ListItem>USER</asp:ListItem><asp:ListItem>MANAGER</asp:ListItem><asp:ListItem>OPERATOR</asp:ListItem><asp:ListItem>REGISTER</asp:ListItem>
            </asp:DropDownList></td>
            <td>Password</td><td><asp:TextBox ID="Password" runat="server" CssClass="form-control" /></td></tr>
        <tr><td>Card</td><td><asp:TextBox ID="CardNum" runat="server" CssClass="form-control" /></td>
            <td>Enrolled</td><td><asp:CheckBox ID="Fp" runat="server" Text="Finger" /> <asp:CheckBox ID="Face" runat="server" Text="Face" /></td></tr>
        <tr><td>Photo</td><td colspan="3"><asp:FileUpload ID="FileUpload1" runat="server" /></td></tr>
      </table>
      <asp:Button ID="Button2" runat="server" Text="Enrol from photo" CssClass="btn btn-primary" OnClick="Button2_Click" />
      <asp:Button ID="btnsetuser" runat="server" Text="Send user" CssClass="btn btn-default" OnClick="btnsetuser_Click" />
      <asp:Button ID="Button3" runat="server" Text="Enrol the photo folder" Visible="false" OnClick="Button3_Click" />
    </div>
  </div>
</div>
</asp:Content>
