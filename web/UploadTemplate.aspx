<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="UploadTemplate" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="uploadtemplate" runat="server" class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4>Import Employees from a File</h4>
    </div>
    <div class="card-body">
      <p>A text file whose first line names the 17 columns, in this order: Employee Name, Father Name, Employee Code,
         Card No., Card Password, E-Mail, Phone, Department, Designation, Branch, Office Time Policy, Date of Birth,
         Date of Join, Shift Start Date, Shift Code, Weekly Off, Company. Dates as yyyy-MM-dd.</p>
      Delimiter:
      <asp:DropDownList ID="DropDownList1" runat="server">
        <asp:ListItem Value="," Text="Comma (,)" />
        <asp:ListItem Value=";" Text="Semicolon (;)" />
        <asp:ListItem Value="Tab" Text="Tab" />
      </asp:DropDownList>
      <asp:FileUpload ID="FileUpload1" runat="server" />
      <asp:Button ID="UploadExl" runat="server" Text="Upload" OnClick="UploadExl_Click" />
      <asp:Label ID="msg" runat="server" />
      <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="true" CssClass="table" />
      <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" />
    </div>
  </div>
</div>
</asp:Content>
