<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="SiftDetailsList" Title="Shift List" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="siftdetaillist" runat="server">
  <div class="card">
    <div id="cardheadergreen" runat="server"><asp:Label ID="lblListofShift" runat="server" Text="List of Shifts" /></div>
    <div class="card-body">
      <p><asp:Label ID="lblmsg" runat="server" Text="A shift that employees use cannot be deleted." /></p>
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="ShiftId" EmptyDataText="There is no record">
        <Columns>
          <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:HyperLinkField HeaderText="Shift Code" DataTextField="ShiftCode" DataNavigateUrlFields="ShiftId" DataNavigateUrlFormatString="SiftDetails.aspx?RowId={0}" />
          <asp:BoundField HeaderText="Shift Name" DataField="ShiftName" />
          <asp:BoundField HeaderText="Start Time" DataField="StartTime" />
          <asp:BoundField HeaderText="End Time" DataField="EndTime" />
          <asp:BoundField HeaderText="Duration" DataField="ShiftDuration" />
        </Columns>
      </asp:GridView>
      <p><asp:Label ID="Label2" runat="server" /></p>
      <asp:Button ID="Btnadd" runat="server" Text="Add" OnClick="Btnadd_Click" />
      <asp:Button ID="Button2" runat="server" Text="Upload Shifts" OnClick="Button2_Click" />
      <asp:Button ID="BtnDel" runat="server" Text="Delete" OnClick="BtnDel_Click" OnClientClick="return confirm('Delete the ticked rows?');" />
      <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
