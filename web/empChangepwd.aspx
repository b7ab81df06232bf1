<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="empChangepwd" Title="Change password" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <div id="empchangepassword" runat="server">
    <div class="box" style="max-width: 480px;">
      <h2><asp:Label ID="lblChangePassword" runat="server" Text="Change Password" /></h2>
      <div class="form-row"><asp:Label ID="lblOldPassword" runat="server" Text="Old Password" AssociatedControlID="txtOld" />
        <asp:TextBox ID="txtOld" runat="server" TextMode="Password" /></div>
      <div class="form-row"><asp:Label ID="lblNewPassword" runat="server" Text="New Password" AssociatedControlID="txtNew" />
        <asp:TextBox ID="txtNew" runat="server" TextMode="Password" /></div>
      <div class="form-row">
        <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
        <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" CausesValidation="false" />
      </div>
    </div>
  </div>
</asp:Content>
