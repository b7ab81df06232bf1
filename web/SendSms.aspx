<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="SendSmsPage" Title="Bulk SMS" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="container">
  <div class="box">
    <h2>Bulk SMS</h2>
    <div class="form-row"><label>Message (up to 160 characters)</label><textarea id="TextBox1" runat="server" rows="4" cols="60" maxlength="160"></textarea></div>
    <div class="form-row"><label>List of mobile numbers</label><asp:FileUpload ID="FileUpload1" runat="server" />
      <asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="~/Template/SmsList.csv" Text="Sample list" /></div>
    <p>The list is a comma-separated text file whose first line names the columns; the first column holds the mobile number.</p>
    <div class="form-row">
      <asp:Button ID="UploadExl" runat="server" Text="Upload list" OnClick="UploadExl_Click" />
      <asp:Button ID="Button1" runat="server" Text="Send SMS" OnClick="Button1_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Close" OnClick="cmdcancel_Click" />
    </div>
    <p><asp:Label ID="msg" runat="server" CssClass="message" /></p>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="true" CssClass="grid" />
  </div>
</div>
</asp:Content>
