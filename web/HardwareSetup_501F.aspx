<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="HardwareSetup_501F" Title="Terminals on line" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="hardwaresetup501" runat="server" class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4><asp:Label ID="lblConnectDevice" runat="server" Text="Connect Device" /></h4>
    </div>
    <div class="card-body">
      <asp:ObjectDataSource ID="online_devices_datasource" runat="server" TypeName="HardwareSetup_501FOnlineDevices" SelectMethod="Select" OnSelecting="online_devices_datasource_Selecting" />
      <asp:Timer ID="Timer1" runat="server" Interval="30000" OnTick="Timer1_Tick" />
      <asp:GridView ID="online_devices" runat="server" AutoGenerateColumns="false" DataSourceID="online_devices_datasource" CssClass="table table-bordered"
          OnRowCommand="online_devices_RowCommand" OnRowDataBound="online_devices_RowDataBound" OnSelectedIndexChanged="online_devices_SelectedIndexChanged">
        <Columns>
          <asp:BoundField DataField="DeviceSN" HeaderText="Terminal" />
          <asp:BoundField DataField="SessionID" HeaderText="Session" />
          <asp:ButtonField CommandName="Open" Text="Open" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="btnrefreash" runat="server" Text="Refresh" CssClass="btn btn-default" OnClick="btnrefreash_Click" />
      <asp:Button ID="Button1" runat="server" Text="Close" CssClass="btn btn-default" OnClick="Button1_Click1" />
    </div>
  </div>
</div>
</asp:Content>
