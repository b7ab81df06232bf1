<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Temprature_Reportold" Title="Temperature Report" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="approvemanualpunch" runat="server">
  <div class="card">
    <div class="card-header"><h4>Temperature Report</h4></div>
    <div class="card-body">
      <p>Date (MM/dd/yyyy) <asp:TextBox ID="txtdate" runat="server" AutoPostBack="true" OnTextChanged="txtdate_TextChanged" />
         <asp:Panel ID="Panel6" runat="server" Visible="false"><asp:TextBox ID="txtdate1" runat="server" AutoPostBack="true" OnTextChanged="txtdate1_TextChanged" /></asp:Panel>
         <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>All</asp:ListItem><asp:ListItem>Normal</asp:ListItem><asp:ListItem>High Temperature</asp:ListItem></asp:DropDownList> Count: <asp:Label ID="Label1" runat="server" /></p>
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" CssClass="grid" OnDataBound="Grid1_DataBound" OnRowDataBound="Grid1_RowDataBound"
           OnSelectedIndexChanging="Grid1_SelectedIndexChanging" OnSelectedIndexChanged="Grid1_SelectedIndexChanged">
        <Columns>
        <asp:BoundField DataField="DeviceID" HeaderText="Device ID" />
        <asp:BoundField DataField="Biometric ID" HeaderText="Biometric ID" />
        <asp:BoundField DataField="Emp Name" HeaderText="Employee Name" />
        <asp:BoundField DataField="branchName" HeaderText="Branch" />
        <asp:BoundField DataField="Emp Code" HeaderText="Employee Code" />
        <asp:BoundField DataField="Department" HeaderText="Department" />
        <asp:BoundField DataField="Designation" HeaderText="Designation" />
        <asp:BoundField DataField="Punch_Date" HeaderText="Date" />
        <asp:BoundField DataField="Punch_Time" HeaderText="Time" />
        <asp:BoundField DataField="Temp_In_Celsius" HeaderText="Temperature (C)" />
        <asp:BoundField DataField="Temp_In_Fahrenheit" HeaderText="Temperature (F)" />
          <asp:TemplateField HeaderText="Photo"><ItemTemplate><asp:Image ID="Image1" runat="server" Width="50" /></ItemTemplate></asp:TemplateField>
        </Columns>
      </asp:GridView>
      <asp:Button ID="Btnadd" runat="server" Text="Export Excel" OnClick="Btnadd_Click" /> <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
