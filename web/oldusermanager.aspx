<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="oldUserManager_52" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="usermanger12" runat="server" class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4><asp:Label ID="Label1" runat="server" Text="User Manager" /></h4>
    </div>
    <div class="card-body">
      <asp:DropDownList ID="Device_List" runat="server" OnSelectedIndexChanged="Device_List_SelectedIndexChanged" />
      <asp:Button ID="btnCheckOnline" runat="server" Text="Check Online" OnClick="Button1_Click1" />
      <asp:Image ID="StatusImg" runat="server" ImageUrl="~/images/redon.png" AlternateText="status" />
      <asp:Label ID="LDev_ID" runat="server" /> <asp:Label ID="LDev_Name" runat="server" />
      <asp:Panel ID="Panel1" runat="server">
        <asp:Button ID="Btnadd" runat="server" Text="Download Finger" OnClick="Btnadd_Click" />
        <asp:Button ID="Button5" runat="server" Text="Upload Finger" OnClick="Button5_Click" />
        <asp:Button ID="Button2" runat="server" Text="Load DB" OnClick="Button2_Click" />
        <asp:Button ID="Button8" runat="server" Text="Load proximity CardNo" OnClick="Button8_Click" />
        <asp:Button ID="Button10" runat="server" Text="Upload Cards" OnClick="Button10_Click" />
        <asp:Button ID="Button7" runat="server" Text="Delete From DB" OnClick="Button7_Click" />
        <asp:Button ID="BtnDeleteUser" runat="server" Text="Delete User" OnClick="BtnDeleteUser_Click" />
        <asp:Button ID="Button6" runat="server" Text="Delete All User" OnClick="Button6_Click" />
        <asp:Button ID="Button4" runat="server" Text="Remove Admin" OnClick="Button4_Click" />
        <asp:Button ID="Button3" runat="server" Text="Clear Log" OnClick="Button3_Click" />
        <asp:Button ID="btnsetusername" runat="server" Text="Set User Name" OnClick="btnsetusername_Click" />
        <br />
        <asp:CheckBox ID="CheckBox1" runat="server" Text="Select All/Deselect All" AutoPostBack="true" OnCheckedChanged="CheckBox1_CheckedChanged" />
        <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="Id" CssClass="table">
          <Columns>
            <asp:TemplateField HeaderText="Select">
              <ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="EnrollNumber" HeaderText="Enroll No." />
            <asp:BoundField DataField="FingerNumber" HeaderText="Finger No." />
            <asp:BoundField DataField="Privilige" HeaderText="Admin/User" />
            <asp:BoundField DataField="pwd" HeaderText="Password" />
            <asp:BoundField DataField="fpData" HeaderText="Data" />
          </Columns>
        </asp:GridView>
        <fieldset>
          <legend><asp:Label ID="Label2" runat="server" Text="Upload in Device" /></legend>
          <asp:Label ID="Label3" runat="server" Text="Enrollment Id" /> <asp:TextBox ID="txtcardno" runat="server" />
          <asp:Label ID="Label4" runat="server" Text="proximity card No." /> <asp:TextBox ID="txtsmartcardno" runat="server" />
          <asp:Label ID="Label5" runat="server" Text="Employee Name" /> <asp:TextBox ID="TxtemployeeNAme" runat="server" />
          <asp:Button ID="btnsetuser" runat="server" Text="Upload in Device" OnClick="btnsetuser_Click" />
        </fieldset>
        <fieldset>
          <legend><asp:Label ID="Label6" runat="server" Text="Set Time" /></legend>
          <asp:Label ID="Label7" runat="server" Text="Time" /> <asp:TextBox ID="TextBox3" runat="server" placeholder="HH:mm:ss" />
          <asp:Button ID="btnsettime" runat="server" Text="Set Time" OnClick="btnsettime_Click" />
        </fieldset>
      </asp:Panel>
      <asp:Button ID="Button1" runat="server" Text="Back" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
