<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Map" Title="Map" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Assembly="Heidarpour.WebControlUI" Namespace="Heidarpour.WebControlUI" TagPrefix="rhp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="map123" runat="server">
  <div class="card">
    <div class="card-header"><h4>Punches on the map</h4></div>
    <div class="card-body">
      <p><asp:Label ID="lblReportDate" runat="server" Text="From Date" /> <asp:TextBox ID="txtdate" runat="server" /><ajaxToolkit:CalendarExtender ID="cal1" runat="server" TargetControlID="txtdate" Format="dd/MM/yyyy" />
         <asp:Panel ID="Panel53" runat="server" Visible="false"><rhp:DatePicker ID="txtdate1" runat="server" /></asp:Panel>
         <asp:Label ID="Label1" runat="server" Text="To Date" /> <asp:TextBox ID="txttodate" runat="server" /><ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txttodate" Format="dd/MM/yyyy" />
         <asp:CheckBox ID="chknewwindow" runat="server" Text="Open in a new window" /></p>
      <p>Employee <asp:DropDownList ID="cbodeptname" runat="server" OnSelectedIndexChanged="cbodeptname_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></p>
      <table class="grid">
        <tr><th>Name</th><th>Date</th><th>Time</th><th>Latitude</th><th>Longitude</th><th>Place</th><th>Photo</th></tr>
        <asp:Repeater ID="rptMarkers" runat="server">
          <ItemTemplate>
            <tr><td><%# Eval("Name") %></td><td><%# Eval("date1") %></td><td><%# Eval("time1") %></td><td><%# Eval("Latitude") %></td><td><%# Eval("Longitude") %></td>
                <td><a href="https://www.openstreetmap.org/?mlat=<%# Eval("Latitude") %>&amp;mlon=<%# Eval("Longitude") %>"><%# Eval("Description") %></a></td>
                <td><img alt="" width="60" src="data:image/jpg;base64,<%# Eval("ImageData") %>" /></td></tr>
          </ItemTemplate>
        </asp:Repeater>
      </table>
    </div>
  </div>
</div>
</asp:Content>
