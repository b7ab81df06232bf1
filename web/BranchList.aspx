<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="BranchList" Title="Branch List" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="branchlist" runat="server">
  <div class="card">
    <div class="card-header"><asp:Label ID="lblListofBranches" runat="server" Text="List of Branches" /></div>
    <div class="card-body">
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="BranchId" EmptyDataText="There is no record" OnSelectedIndexChanged="Grid1_SelectedIndexChanged">
        <Columns>
          <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:HyperLinkField HeaderText="Branch Name" DataTextField="Branch_Name" DataNavigateUrlFields="BranchId" DataNavigateUrlFormatString="Branch.aspx?RowId={0}" />
          <asp:BoundField HeaderText="Address" DataField="Address" />
          <asp:BoundField HeaderText="Phone No" DataField="PhoneNo" />
          <asp:BoundField HeaderText="Email Id" DataField="EmailId" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="Btnadd" runat="server" Text="Add" OnClick="Btnadd_Click" />
      <asp:Button ID="BtnDel" runat="server" Text="Delete" OnClick="BtnDel_Click" OnClientClick="return confirm('Delete the ticked rows?');" />
      <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
