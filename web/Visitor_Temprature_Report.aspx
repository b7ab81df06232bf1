<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Visitor_Temprature_Report" Title="Visitor Temperature Report" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Assembly="Heidarpour.WebControlUI" Namespace="Heidarpour.WebControlUI" TagPrefix="rhp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="approvemanualpunch" runat="server">
  <div class="card">
    <div class="card-header"><h4><asp:Label ID="lblGPSPunchListWithLocation" runat="server" Text="Visitor Temperature Report" /></h4></div>
    <div class="card-body">
      <p><asp:Label ID="lblSelectMonth" runat="server" Text="Date (MM/dd/yyyy)" /> <asp:TextBox ID="txtdate" runat="server" AutoPostBack="true" OnTextChanged="txtdate_TextChanged" /><ajaxToolkit:CalendarExtender ID="cal1" runat="server" TargetControlID="txtdate" Format="MM/dd/yyyy" />
         <asp:Panel ID="Panel6" runat="server" Visible="false"><rhp:DatePicker ID="txtdate1" runat="server" AutoPostBack="true" OnTextChanged="txtdate1_TextChanged" /></asp:Panel>
         <asp:Label ID="Label2" runat="server" Text="Show" /> <asp:DropDownList ID="DropDownList1" runat="server" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem>All</asp:ListItem><asp:ListItem>Normal</asp:ListItem><asp:ListItem>High Temperature</asp:ListItem></asp:DropDownList> <asp:Label ID="Label31" runat="server" Text="Count:" /> <asp:Label ID="Label1" runat="server" Text="" /></p>
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" CssClass="grid" DataKeyNames="Tran_MachineRawPunchid" OnDataBound="Grid1_DataBound" OnRowDataBound="Grid1_RowDataBound"
           OnSelectedIndexChanging="Grid1_SelectedIndexChanging" OnSelectedIndexChanged="Grid1_SelectedIndexChanged" OnRowEditing="Grid1_RowEditing" OnRowDeleting="Grid1_RowDeleting" OnRowUpdating="Grid1_RowUpdating">
        <Columns>
        <asp:BoundField DataField="DeviceID" HeaderText="Device ID" ReadOnly="true" />
        <asp:BoundField DataField="Biometric ID" HeaderText="Biometric ID" ReadOnly="true" />
        <asp:BoundField DataField="Name" HeaderText="Name" />
        <asp:BoundField DataField="Address" HeaderText="Address" />
        <asp:BoundField DataField="Contact No" HeaderText="Contact No" />
        <asp:BoundField DataField="Punch_Date" HeaderText="Date" ReadOnly="true" />
        <asp:BoundField DataField="Punch_Time" HeaderText="Time" ReadOnly="true" />
        <asp:BoundField DataField="Temp_In_Celsius" HeaderText="Temperature (C)" ReadOnly="true" />
        <asp:BoundField DataField="Temp_In_Fahrenheit" HeaderText="Temperature (F)" ReadOnly="true" />
          <asp:TemplateField HeaderText="Photo"><ItemTemplate><asp:Label ID="lblID" runat="server" Text='<%# Eval("Tran_MachineRawPunchid") %>' Visible="false" /><asp:Image ID="Image1" runat="server" Width="50" /></ItemTemplate></asp:TemplateField>
          <asp:CommandField ShowEditButton="true" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="Btnadd" runat="server" Text="Export Excel" OnClick="Btnadd_Click" /> <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
