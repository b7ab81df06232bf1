<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="UploadShift" Title="Upload Shifts" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="container">
  <div class="card">
    <div class="card-header">Upload Shifts</div>
    <div class="card-body">
      <p>A CSV file, first line the column names, one shift a line: Shift Code (3 characters), Shift Name, Start Time (hh:mm),
         End Time (hh:mm), Duration, Break, Half Day, Second Off, First Weekly Off (e.g. Sunday).</p>
      <asp:FileUpload ID="FileUpload1" runat="server" />
      <asp:Button ID="UploadExl" runat="server" Text="Upload" OnClick="UploadExl_Click" />
      <asp:Label ID="msg" runat="server" />
      <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="true" />
      <asp:Button ID="cmdShowReport" runat="server" Text="Create Shifts" OnClick="cmdShowReport_Click" />
      <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
    </div>
  </div>
</div>
</asp:Content>
