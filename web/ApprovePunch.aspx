<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="ApprovePunch" Title="Approve Employee Manual Punch" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Assembly="Heidarpour.WebControlUI" Namespace="Heidarpour.WebControlUI" TagPrefix="rhp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="approvepunch" runat="server" class="container">
  <div class="card">
    <div class="card-header"><asp:Label ID="lblApprovedEmployeeManualPunch" runat="server" Text="Approve Employee Manual Punch" /></div>
    <div class="card-body">
      <p><asp:Label ID="lblSelectMonth" runat="server" Text="Date (MM/dd/yyyy)" /> <asp:TextBox ID="txtdate" runat="server" AutoPostBack="true" OnTextChanged="txtdate_TextChanged" /><ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtdate" Format="MM/dd/yyyy" /><asp:Panel ID="Panel6" runat="server" Visible="false"><asp:TextBox ID="txtdate1" runat="server" AutoPostBack="true" OnTextChanged="txtdate1_TextChanged" /></asp:Panel></p>
      <p><asp:CheckBox ID="CheckBox1" runat="server" Text="Select all" AutoPostBack="true" OnCheckedChanged="CheckBox1_CheckedChanged" /></p>
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="id" ShowHeaderWhenEmpty="true" OnDataBound="Grid1_DataBound">
        <Columns>
          <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:BoundField DataField="cardno" HeaderText="Card No" />
          <asp:BoundField DataField="empname" HeaderText="Employee" />
          <asp:BoundField DataField="Empcode" HeaderText="Employee Code" />
          <asp:BoundField DataField="PunchDate" HeaderText="Date" />
          <asp:BoundField DataField="Time1" HeaderText="Time" />
          <asp:BoundField DataField="location" HeaderText="Location" />
        </Columns>
      </asp:GridView>
      <p><asp:Button ID="Btnadd" runat="server" Text="Approve" OnClick="Btnadd_Click" /> <asp:Button ID="BtnDel" runat="server" Text="Delete" OnClick="BtnDel_Click" /> <asp:Button ID="BtSelect" runat="server" Text="Select" OnClick="BtSelect_Click" /> <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" /></p>
    </div>
  </div>
</div>
</asp:Content>
