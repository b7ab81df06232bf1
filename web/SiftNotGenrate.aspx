<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="SiftNotGenrate" Title="Shift Not Generated" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="siftnotgenrate" runat="server" class="container">
  <div class="card">
    <div class="card-header"><asp:Label ID="lblSiftNotGenrate" runat="server" Text="Shift Not Generated" /></div>
    <div class="card-body">
      <p>Employees with no attendance register in this month. Tick them and generate.</p>
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="empid" ShowHeaderWhenEmpty="true" EmptyDataText="No Data Found" OnDataBound="Grid1_DataBound">
        <Columns>
          <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:BoundField DataField="empid" HeaderText="Emp Id" />
          <asp:BoundField DataField="count" HeaderText="Count" />
          <asp:BoundField DataField="Empcode" HeaderText="Employee Code" />
          <asp:BoundField DataField="EmpName" HeaderText="Employee Name" />
          <asp:BoundField DataField="ShiftStartDate" HeaderText="Shift Start Date" />
        </Columns>
      </asp:GridView>
      <p><asp:Button ID="BtSelect" runat="server" Text="Select" /> <asp:Button ID="Btnadd" runat="server" Text="Generate" OnClick="Btnadd_Click" /> <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" /></p>
      <p><asp:Label ID="Label3" runat="server" /></p>
    </div>
  </div>
</div>
</asp:Content>
