<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Welcome" Title="Dashboard" %>
<%@ Register Assembly="System.Web.DataVisualization" Namespace="System.Web.UI.DataVisualization.Charting" TagPrefix="asp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="abc" runat="server" class="container">

  <div class="box">
    Menu:
    <asp:Button ID="btnVertical" runat="server" Text="Vertical" OnClick="btnVertical_Click" />
    <asp:Button ID="btnHorzental" runat="server" Text="Horizontal" OnClick="btnHorzental_Click" />
    &nbsp; Colour:
    <asp:DropDownList ID="cbocolor" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbocolor_SelectedIndexChanged">
      <asp:ListItem Value="" Text="Default" />
      <asp:ListItem Value="theme-blue" Text="Blue" />
      <asp:ListItem Value="theme-green" Text="Green" />
      <asp:ListItem Value="theme-red" Text="Red" />
      <asp:ListItem Value="theme-dark" Text="Dark" />
    </asp:DropDownList>
    <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click" Visible="false" />
    <asp:LinkButton ID="LinkButton2" runat="server" OnClientClick="location.href='GenrateShift.aspx'; return false;" Visible="false" />
  </div>

  <div class="tiles">
    <div class="tile"><div id="color_tpe" runat="server">
      <span id="color_icon_tpe" runat="server"></span>
      <asp:Label ID="txtTotalPresentEmployees" runat="server" Text="Total Present Employees" />
      <asp:Label ID="LblPresent" runat="server" CssClass="count" Text="0" />
      <a href="DailyPresentEmployee.aspx"><asp:Label ID="txtViewDetails1" runat="server" Text="View Details" /></a>
    </div></div>
    <div class="tile"><div id="color_te" runat="server">
      <span id="color_icon_te" runat="server"></span>
      <asp:Label ID="txtTotalEmployees" runat="server" Text="Total Employees" />
      <asp:Label ID="lbltotalemp" runat="server" CssClass="count" Text="0" />
      <a href="EmployeeList.aspx"><asp:Label ID="txtViewDetails2" runat="server" Text="View Details" /></a>
    </div></div>
    <div class="tile"><div id="color_tae" runat="server">
      <span id="color_icon_tae" runat="server"></span>
      <asp:Label ID="txtTotalAbsentEmployees" runat="server" Text="Total Absent Employees" />
      <asp:Label ID="LblAbsent" runat="server" CssClass="count" Text="0" />
      <a href="DailyAbsent.aspx"><asp:Label ID="txtViewDetails3" runat="server" Text="View Details" /></a>
    </div></div>
    <div class="tile"><div id="color_tle" runat="server">
      <span id="color_icon_tle" runat="server"></span>
      <asp:Label ID="txtTotalLateEmployees" runat="server" Text="Total Late Employees" />
      <asp:Label ID="LblLAteArrival" runat="server" CssClass="count" Text="0" />
      <a href="DailyLateEmployee.aspx"><asp:Label ID="txtViewDetails4" runat="server" Text="View Details" /></a>
    </div></div>
  </div>

  <div class="box">
    <h3><asp:Label ID="lblDepartmentAttendanceChart" runat="server" Text="Department-wise attendance" /></h3>
    <asp:Chart ID="Chart1" runat="server"><Series><asp:Series Name="Series1" /></Series></asp:Chart>
    <h3><asp:Label ID="lblDepartmentwiseAbsentChart" runat="server" Text="Department-wise absence" /></h3>
    <asp:Chart ID="chtCategoriesProductCountBarChart" runat="server"><Series><asp:Series Name="Categories" /></Series></asp:Chart>
  </div>

  <div class="box">
    <h3><asp:Label ID="txtTodayMachineConnectionStatus" runat="server" Text="Terminals connected today" /></h3>
    <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" CssClass="grid">
      <Columns>
        <asp:TemplateField HeaderText="S.N."><ItemTemplate><%# Container.DataItemIndex + 1 %></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="machineno" HeaderText="Terminal No" />
        <asp:BoundField DataField="totalpunch" HeaderText="Punches" />
        <asp:BoundField DataField="location" HeaderText="Location" />
        <asp:BoundField DataField="LastStatus" HeaderText="Last Punch" />
      </Columns>
    </asp:GridView>
    <h3><asp:Label ID="txtLastMachineConnectionStatus" runat="server" Text="Terminals not connected today" /></h3>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" CssClass="grid">
      <Columns>
        <asp:BoundField DataField="MachineNo" HeaderText="Terminal No" />
        <asp:BoundField DataField="MachineType" HeaderText="Type" />
        <asp:BoundField DataField="MachineIp" HeaderText="IP" />
        <asp:BoundField DataField="Branch_Name" HeaderText="Branch" />
        <asp:BoundField DataField="LastOnline" HeaderText="Last Online" />
      </Columns>
    </asp:GridView>
  </div>

  <asp:Timer ID="Timer1" runat="server" Interval="60000" OnTick="Timer1_Tick" />
  <asp:UpdatePanel ID="MyPanel" runat="server" OnUnload="MyPanel_Unload">
    <ContentTemplate>
      <asp:Timer ID="Timer2" runat="server" Interval="10000" OnTick="Timer2_Tick" />
      <div class="box">
        <h3>Last punch today <asp:Button ID="Button1" runat="server" Text="Refresh" OnClick="Button1_Click" /></h3>
        <asp:Panel ID="gg" runat="server" Visible="false">
          <table>
            <tr><td>Person</td><td><asp:Label ID="lblvisitorno" runat="server" /></td></tr>
            <tr><td>Terminal</td><td><asp:Label ID="lblgateName" runat="server" /></td></tr>
            <tr><td>Body temperature</td><td><asp:Label ID="lblbodytemp" runat="server" /></td></tr>
            <tr><td>Date</td><td><asp:Label ID="txtdate" runat="server" /></td></tr>
            <tr><td>Time</td><td><asp:Label ID="lbltime" runat="server" /></td></tr>
          </table>
          <asp:Image ID="Image1" runat="server" Width="120" AlternateText="Punch photo" />
        </asp:Panel>
      </div>
    </ContentTemplate>
  </asp:UpdatePanel>
</div>
</asp:Content>
