<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="DailyAbsentEmployee" Title="Absent today" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="dailyabsent123" runat="server">
  <div class="card">
    <div class="card-header"><h4><asp:Label ID="lblDayofPresent" runat="server" Text="Absent today" /></h4></div>
    <div class="card-body">
      <asp:Panel ID="Panel1" runat="server"><asp:Label ID="lblmsg" runat="server" /></asp:Panel>
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" CssClass="grid" OnDataBound="Grid1_DataBound" OnSelectedIndexChanged="Grid1_SelectedIndexChanged">
        <Columns>
        <asp:BoundField DataField="EmpCode" HeaderText="Employee Code" />
        <asp:BoundField DataField="EmployeeName" HeaderText="Employee Name" />
        <asp:BoundField DataField="InTime" HeaderText="In Time" />
        <asp:BoundField DataField="OutTime" HeaderText="Out-Time" />
        <asp:BoundField DataField="Status" HeaderText="Status" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="BtnImportFromExcel" runat="server" Text="Export Excel" OnClick="BtnImportFromExcel_Click" />
      <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
