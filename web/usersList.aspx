<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="usersList" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="userlist12" runat="server" class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4><asp:Label ID="txtListofUsers" runat="server" Text="List of Users" /></h4>
    </div>
    <div class="card-body">
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="User_Id" AllowPaging="true" PageSize="50"
          OnPageIndexChanging="Grid1_PageIndexChanging" CssClass="table">
        <Columns>
          <asp:TemplateField HeaderText="Select">
            <ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate>
          </asp:TemplateField>
          <asp:BoundField DataField="User_Login_Id" HeaderText="Login Name" />
          <asp:BoundField DataField="User_Name" HeaderText="User Name" />
          <asp:BoundField DataField="email" HeaderText="E-Mail" />
          <asp:BoundField DataField="Mobile" HeaderText="Mobile" />
          <asp:HyperLinkField Text="Edit" DataNavigateUrlFields="User_Id" DataNavigateUrlFormatString="User.aspx?RowId={0}" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="Btnadd" runat="server" Text="Add" OnClick="Btnadd_Click" />
      <asp:Button ID="BtnDel" runat="server" Text="Delete" OnClick="BtnDel_Click" OnClientClick="return confirm('Delete the ticked users?');" />
      <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
