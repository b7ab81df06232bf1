<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="ProHardwareSetup" Title="Pro2k Set-up" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="container">
  <div class="card">
    <div class="card-header">Pro2k terminal users</div>
    <div class="card-body">
      <p>
        Device
        <asp:DropDownList ID="Device_List" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Device_List_SelectedIndexChanged" />
        <asp:Button ID="btnConnect" runat="server" Text="Connect" OnClick="Button1_Click1" />
        <asp:Image ID="StatusImg" runat="server" ImageUrl="~/images/redon.png" AlternateText="Status" />
      </p>
      <table>
        <tr><td>Device Type</td><td><asp:Label ID="LDev_ID" runat="server" /></td></tr>
        <tr><td>Serial No.</td><td><asp:Label ID="LDev_Name" runat="server" /></td></tr>
      </table>
      <p>
        <asp:Button ID="BtnDownloaduser" runat="server" Text="Download Users" OnClick="BtnDownloaduser_Click" />
        <asp:Button ID="Button7" runat="server" Text="Download Photos" OnClick="Button7_Click" />
        <asp:Button ID="Button2" runat="server" Text="Show Users" OnClick="Button2_Click" />
      </p>
      <p>
        <asp:Button ID="Button3" runat="server" Text="Upload Users" OnClick="Button3_Click" />
        <asp:Button ID="Button5" runat="server" Text="Upload Users and Photos" OnClick="Button5_Click" />
        <asp:Button ID="Button6" runat="server" Text="Upload Users with Photo" OnClick="Button6_Click" />
        <asp:Button ID="btndeletefromdb" runat="server" Text="Delete from List" OnClick="btndeletefromdb_Click" />
        <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
      </p>
      <p><asp:CheckBox ID="checkid" runat="server" Text="Select all" AutoPostBack="true" OnCheckedChanged="checkid_CheckedChanged" /></p>
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="id" ShowHeaderWhenEmpty="true" EmptyDataText="No Data Found">
        <Columns>
          <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:BoundField DataField="UserNo" HeaderText="User No." />
          <asp:BoundField DataField="UserName" HeaderText="Name" />
          <asp:BoundField DataField="UserDepartment" HeaderText="Department" />
          <asp:BoundField DataField="UserPosition" HeaderText="Position" />
          <asp:BoundField DataField="CardNo" HeaderText="Card No." />
          <asp:BoundField DataField="Face" HeaderText="Face" />
          <asp:BoundField DataField="Numberoffingerprint" HeaderText="Fingerprints" />
          <asp:BoundField DataField="UserID" HeaderText="Identity" />
          <asp:BoundField DataField="ExpirationDate" HeaderText="Expiry" />
          <asp:BoundField DataField="EffectiveTimes" HeaderText="Time Group" />
          <asp:BoundField DataField="status" HeaderText="Status" />
        </Columns>
      </asp:GridView>
    </div>
  </div>
</div>
</asp:Content>
