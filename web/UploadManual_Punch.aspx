<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="UploadManual_Punch" Title="Upload Manual Punch" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="uploadmanualpunch" runat="server" class="container">
  <div class="card">
    <div class="card-header"><asp:Label ID="lblUploadManualPunch" runat="server" Text="Upload Manual Punch" /></div>
    <div class="card-body">
      <p><asp:Label ID="lblDownloadFormatfromthisLink" runat="server" Text="A CSV file, first line the column names:" /> <asp:Label ID="lblDownload" runat="server" Text="Download" />: Date,EmpCode,Name,CardNo,Department,Shift,inTime,OutTime</p>
      <p><asp:Label ID="lblTimeFormat" runat="server" Text="Date as dd/MM/yyyy, times as HH:mm." /></p>
      <p><asp:Label ID="lblUploadManualPunchfromCSV" runat="server" Text="Upload manual punches from CSV" /> <asp:FileUpload ID="FileUpload1" runat="server" /> <asp:Button ID="UploadExl" runat="server" Text="Upload" OnClick="UploadExl_Click" /> <asp:Label ID="msg" runat="server" /></p>
      <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="true" />
      <p><asp:Button ID="cmdShowReport" runat="server" Text="Save Punches" OnClick="cmdShowReport_Click" /> <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" /></p>
    </div>
  </div>
</div>
</asp:Content>
