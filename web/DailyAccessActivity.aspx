<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="DailyAccessActivity" Title="Daily Access Activity" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="dailyaccessactivity" runat="server">
  <div class="card">
    <div class="card-header"><h4><asp:Label ID="lblDailyAccessActivity" runat="server" Text="Daily Access Activity" /></h4></div>
    <div class="card-body">
      <div id="Div1" runat="server">
      <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" CssClass="grid">
        <Columns>
        <asp:BoundField DataField="Empname" HeaderText="Employee Name" />
        <asp:BoundField DataField="Cardno" HeaderText="Card No" />
        <asp:BoundField DataField="punchdate" HeaderText="Date" />
        <asp:BoundField DataField="InGateName" HeaderText="In Gate" />
        <asp:BoundField DataField="In" HeaderText="In Time" />
        <asp:BoundField DataField="Out" HeaderText="Out Time" />
        <asp:BoundField DataField="OutGateName" HeaderText="Out Gate" />
        <asp:BoundField DataField="Status" HeaderText="Status" />
        <asp:BoundField DataField="FromDate" HeaderText="From Date" />
        <asp:BoundField DataField="Todate" HeaderText="To Date" />
        </Columns>
      </asp:GridView>
      </div>
      <asp:Button ID="BtnAdd" runat="server" Text="Open / Close Door" OnClick="BtnAdd_Click" /> <asp:Button ID="BtnDel" runat="server" Text="Export Excel" OnClick="BtnDel_Click" /> <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
