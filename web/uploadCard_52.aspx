<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="aaaFaceAttenance.uploadCard_52" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4>Upload Cards to the Terminal</h4>
    </div>
    <div class="card-body">
      <p>A comma-separated file: a header line, then one line a card: enroll number, card number.</p>
      <asp:HyperLink ID="HyperLink2" runat="server" Visible="false" />
      <asp:FileUpload ID="FileUpload1" runat="server" />
      <asp:Button ID="UploadExl" runat="server" Text="Upload File" OnClick="UploadExl_Click" />
      <asp:Label ID="msg" runat="server" />
      <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="true" CssClass="table">
        <Columns>
          <asp:TemplateField HeaderText="Sr. No."><ItemTemplate><%# Container.DataItemIndex + 1 %></ItemTemplate></asp:TemplateField>
        </Columns>
      </asp:GridView>
      <asp:Button ID="cmdsave" runat="server" Text="Send to Terminal" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdsave0" runat="server" Text="Clear" OnClick="cmdsave0_Click" Visible="false" />
      <asp:Button ID="cmdcancel" runat="server" Text="Close" OnClick="cmdcancel_Click" />
    </div>
  </div>
</div>
</asp:Content>
