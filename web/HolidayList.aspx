<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="HolidayList" Title="Holiday List" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="Holidaylist" runat="server">
  <div class="card">
    <div id="cardheadergreen" runat="server"><asp:Label ID="lblListofHoliday" runat="server" Text="List of Holidays" /></div>
    <div class="card-body">
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="HolidayId" EmptyDataText="There is no record" OnSelectedIndexChanged="Grid1_SelectedIndexChanged">
        <Columns>
          <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:HyperLinkField HeaderText="Holiday Name" DataTextField="HolidayName" DataNavigateUrlFields="HolidayId" DataNavigateUrlFormatString="Holiday.aspx?RowId={0}" />
          <asp:BoundField HeaderText="Holiday Date" DataField="HolidayDate" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="BtnAdd" runat="server" Text="Add" OnClick="BtnAdd_Click" />
      <asp:Button ID="BtnCancel" runat="server" Text="Delete" OnClick="BtnCancel_Click" OnClientClick="return confirm('Delete the ticked rows?');" />
      <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
