<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="aaaFaceAttenance.Emp_Manual_Punch" Title="My Manual Punch" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Assembly="Heidarpour.WebControlUI" Namespace="Heidarpour.WebControlUI" TagPrefix="rhp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="empmanualpunch" runat="server" class="container">
  <div class="card">
    <div class="card-header"><asp:Label ID="lblManualPunch" runat="server" Text="My Manual Punch" /></div>
    <div class="card-body">
      <h4><asp:Label ID="lblManualPunchEntry" runat="server" Text="Manual punch entry" /></h4>
      <p><asp:Label ID="Label1" runat="server" Text="Punch Date (dd/MM/yyyy)" /> <asp:TextBox ID="TxtPunchDate" runat="server" /><ajaxToolkit:CalendarExtender ID="txtDate0_CalendarExtender" runat="server" TargetControlID="TxtPunchDate" Format="dd/MM/yyyy" /></p>
      <p><asp:Label ID="Label2" runat="server" Text="In Time (HH:mm)" /> <asp:TextBox ID="txttime" runat="server" OnTextChanged="txttime_TextChanged" />
         <asp:Label ID="Label5" runat="server" Text="Out Time (HH:mm)" /> <asp:TextBox ID="TxtOutTime" runat="server" OnTextChanged="TxtOutTime_TextChanged" /></p>
      <p><asp:Label ID="Label6" runat="server" Text="Remark" /> <asp:TextBox ID="txtremark" runat="server" /></p>
      <p><asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" /> <asp:Button ID="cmdShowReport" runat="server" Text="Save and Send" OnClick="cmdShowReport_Click" /> <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" /></p>
      <p><asp:Label ID="Label3" runat="server" /> <asp:Label ID="Label4" runat="server" /></p>
    </div>
  </div>
</div>
</asp:Content>
