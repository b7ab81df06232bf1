<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="uploadUserName_52" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4>Upload User Names to the Terminal</h4>
    </div>
    <div class="card-body">
      <asp:CheckBox ID="CheckBox1" runat="server" Text="Select All / Unselect All" AutoPostBack="true" OnCheckedChanged="CheckBox1_CheckedChanged" />
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="EmpId" CssClass="table" OnDataBound="Grid1_DataBound">
        <Columns>
          <asp:TemplateField HeaderText="Select">
            <ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate>
          </asp:TemplateField>
          <asp:BoundField DataField="Cardno" HeaderText="Card No." />
          <asp:BoundField DataField="EmpName" HeaderText="Employee Name" />
          <asp:BoundField DataField="EmpCode" HeaderText="Employee Code" />
          <asp:BoundField DataField="Dept_Name" HeaderText="Department" />
          <asp:BoundField DataField="Desig_Name" HeaderText="Designation" />
          <asp:BoundField DataField="Branch" HeaderText="Branch" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="btnsetusername" runat="server" Text="Send Names" OnClick="btnsetusername_Click" />
      <asp:Button ID="Button1" runat="server" Text="Back" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
