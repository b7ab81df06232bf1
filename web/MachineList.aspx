<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="MachineList" Title="Terminal list" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="Machinelist" runat="server" class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4><asp:Label ID="lblListofMachine" runat="server" Text="List of Terminals" /></h4>
    </div>
    <div class="card-body">
      <p>
        <asp:Button ID="Btnadd" runat="server" Text="Add" CssClass="btn btn-primary" OnClick="Btnadd_Click" />
        <asp:Button ID="BtnDel" runat="server" Text="Delete" CssClass="btn btn-danger" OnClick="BtnDel_Click" OnClientClick="return confirm('Delete the ticked terminals?');" />
        <asp:Button ID="Button1" runat="server" Text="Close" CssClass="btn btn-default" OnClick="Button1_Click" />
      </p>
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="MachineId" CssClass="table table-bordered"
          AllowPaging="true" PageSize="20" OnPageIndexChanging="Grid1_PageIndexChanging" EmptyDataText="There is no record">
        <Columns>
          <asp:BoundField DataField="MachineNo" HeaderText="Terminal No." />
          <asp:BoundField DataField="MachineType" HeaderText="Model" />
          <asp:BoundField DataField="MachineIp" HeaderText="Serial No. / IP" />
          <asp:BoundField DataField="Port" HeaderText="Port" />
          <asp:BoundField DataField="Branch_Name" HeaderText="Branch" />
          <asp:HyperLinkField Text="Edit" DataNavigateUrlFields="MachineId" DataNavigateUrlFormatString="MachineManagement.aspx?RowId={0}" />
          <asp:TemplateField HeaderText="Select">
            <ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate>
          </asp:TemplateField>
        </Columns>
      </asp:GridView>
    </div>
  </div>
</div>
</asp:Content>
