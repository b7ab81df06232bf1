<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="ClientList" Title="Client List" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="container">
  <div class="card">
    <div class="card-header">List of Clients</div>
    <div class="card-body">
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="ClientID" EmptyDataText="There is no record" OnSelectedIndexChanged="Grid1_SelectedIndexChanged">
        <Columns>
          <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:HyperLinkField HeaderText="Client Name" DataTextField="ClientName" DataNavigateUrlFields="ClientID" DataNavigateUrlFormatString="Client.aspx?RowId={0}" />
          <asp:BoundField HeaderText="Address" DataField="ClientAddress" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="BtnAdd" runat="server" Text="Add" OnClick="BtnAdd_Click" />
      <asp:Button ID="BtnDel" runat="server" Text="Delete" OnClick="BtnDel_Click" OnClientClick="return confirm('Delete the ticked rows?');" />
      <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
