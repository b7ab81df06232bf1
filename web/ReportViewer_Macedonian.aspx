<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="ReportViewer" Title="Report Viewer" %>
<%@ Register Assembly="Microsoft.ReportViewer.WebForms" Namespace="Microsoft.Reporting.WebForms" TagPrefix="rsweb" %>
<%@ Register Assembly="TelreVo" Namespace="System.Web.UI.HtmlControls" TagPrefix="html" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="ReportViewer12" runat="server">
  <div class="card">
    <div class="card-body">
      <asp:Button ID="cmdsave" runat="server" Text="Back" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Close" OnClick="cmdcancel_Click" />
      <rsweb:ReportViewer ID="ReportViewer1" runat="server" Width="100%" />
      <html:HtmlIframe ID="frmPrint" runat="server" style="display:none" />
    </div>
  </div>
</div>
</asp:Content>
