<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Download52Access" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="Uploadusertimezone12" runat="server" class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4><asp:Label ID="lblconnectdevice" runat="server" Text="Upload Users' Door Access" /></h4>
    </div>
    <div class="card-body">
      <asp:Label ID="Label1" runat="server" Text="Device" />
      <asp:DropDownList ID="Device_List" runat="server" />
      <asp:Button ID="Button1" runat="server" Text="Connect" OnClick="Button1_Click1" />
      <br />
      <asp:Label ID="lblDeviceInfo" runat="server" Text="Device Info" />
      <asp:Label ID="Label2" runat="server" Text="Device:" /> <asp:Label ID="LDev_ID" runat="server" />
      <asp:Label ID="Label3" runat="server" Text="Serial No.:" /> <asp:Label ID="LDev_Name" runat="server" />
      <asp:Label ID="Label11" runat="server" Text="Online:" /> <asp:Image ID="StatusImg" runat="server" ImageUrl="~/images/redon.png" AlternateText="status" />
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="EmpId" OnSelectedIndexChanged="Grid1_SelectedIndexChanged" CssClass="table">
        <Columns>
          <asp:TemplateField HeaderText="Select">
            <ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate>
          </asp:TemplateField>
          <asp:BoundField DataField="EmpCode" HeaderText="Employee Code" />
          <asp:BoundField DataField="EmpName" HeaderText="Employee Name" />
          <asp:BoundField DataField="Cardno" HeaderText="Card No." />
          <asp:BoundField DataField="Validitystart" HeaderText="Valid From" />
          <asp:BoundField DataField="Validityend" HeaderText="Valid To" />
          <asp:BoundField DataField="WeekTimeZone" HeaderText="Week Zone" />
          <asp:BoundField DataField="WeekTimeZone2" HeaderText="Week Zone 2" />
          <asp:BoundField DataField="WeekTimeZone3" HeaderText="Week Zone 3" />
          <asp:BoundField DataField="WeekTimeZone4" HeaderText="Week Zone 4" />
          <asp:BoundField DataField="Dept_Name" HeaderText="Department" />
          <asp:BoundField DataField="Branch" HeaderText="Branch" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="Button3" runat="server" Text="Upload Access" Visible="false" OnClick="Button3_Click" />
      <asp:Button ID="btnDeleteUserAccess" runat="server" Text="Delete Access" Visible="false" OnClick="btnDeleteUserAccess_Click" />
      <asp:Button ID="Button2" runat="server" Text="Close" OnClick="Button2_Click" />
    </div>
  </div>
</div>
</asp:Content>
