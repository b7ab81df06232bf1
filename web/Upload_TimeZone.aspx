<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Upload_TimeZone" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="Uploadtimezone12" runat="server" class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4><asp:Label ID="lbluploadtimezone" runat="server" Text="Upload Time Zones" /></h4>
    </div>
    <div class="card-body">
      <fieldset>
        <legend><asp:Label ID="Label2" runat="server" Text="Day Time Zone" /></legend>
        <asp:Label ID="lblTimeZone" runat="server" Text="Time Zone No." />
        <asp:DropDownList ID="ddltimezone" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem></asp:DropDownList>
        <asp:Button ID="btnget" runat="server" Text="Get" OnClick="btnget_Click" />
        <asp:Button ID="btnset" runat="server" Text="Save" OnClick="btnset_Click" />
        <table>
        <tr><th></th><th>Start</th><th>End</th></tr>
        <tr><td><asp:Label ID="lblTimeZone1" runat="server" Text="Section 1" /></td><td><asp:TextBox ID="txttzstart1" runat="server" Text="00:00" /></td><td><asp:TextBox ID="txttzend1" runat="server" Text="00:00" /></td></tr>
        <tr><td><asp:Label ID="lblTimeZone2" runat="server" Text="Section 2" /></td><td><asp:TextBox ID="txttzstart2" runat="server" Text="00:00" /></td><td><asp:TextBox ID="txttzend2" runat="server" Text="00:00" /></td></tr>
        <tr><td><asp:Label ID="lblTimeZone3" runat="server" Text="Section 3" /></td><td><asp:TextBox ID="txttzstart3" runat="server" Text="00:00" /></td><td><asp:TextBox ID="txttzend3" runat="server" Text="00:00" /></td></tr>
        <tr><td><asp:Label ID="lblTimeZone4" runat="server" Text="Section 4" /></td><td><asp:TextBox ID="txttzstart4" runat="server" Text="00:00" /></td><td><asp:TextBox ID="txttzend4" runat="server" Text="00:00" /></td></tr>
        <tr><td><asp:Label ID="lblTimeZone5" runat="server" Text="Section 5" /></td><td><asp:TextBox ID="txttzstart5" runat="server" Text="00:00" /></td><td><asp:TextBox ID="txttzend5" runat="server" Text="00:00" /></td></tr>
        </table>
      </fieldset>
      <fieldset>
        <legend><asp:Label ID="lblWeekPassTimeZone" runat="server" Text="Week Pass Time Zone" /></legend>
        <asp:Label ID="lblWeekTimeZone" runat="server" Text="Week Time Zone No." />
        <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem></asp:DropDownList>
        <asp:Button ID="Button1" runat="server" Text="Get" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="Save" OnClick="Button2_Click" />
        <table>
        <tr><td><asp:Label ID="Label4" runat="server" Text="Sunday" /></td><td><asp:TextBox ID="txtsun" runat="server" Text="0" /></td></tr>
        <tr><td><asp:Label ID="Label5" runat="server" Text="Monday" /></td><td><asp:TextBox ID="txtmon" runat="server" Text="0" /></td></tr>
        <tr><td><asp:Label ID="Label6" runat="server" Text="Tuesday" /></td><td><asp:TextBox ID="txttue" runat="server" Text="0" /></td></tr>
        <tr><td><asp:Label ID="Label7" runat="server" Text="Wednesday" /></td><td><asp:TextBox ID="txtwed" runat="server" Text="0" /></td></tr>
        <tr><td><asp:Label ID="Label8" runat="server" Text="Thursday" /></td><td><asp:TextBox ID="txtthu" runat="server" Text="0" /></td></tr>
        <tr><td><asp:Label ID="Label9" runat="server" Text="Friday" /></td><td><asp:TextBox ID="txtfri" runat="server" Text="0" /></td></tr>
        <tr><td><asp:Label ID="Label10" runat="server" Text="Saturday" /></td><td><asp:TextBox ID="txtsat" runat="server" Text="0" /></td></tr>
        </table>
      </fieldset>
      <fieldset>
        <legend><asp:Label ID="Label1" runat="server" Text="Device" /></legend>
        <asp:Label ID="lblSerialNo" runat="server" Text="Serial No." />
        <asp:DropDownList ID="Device_List" runat="server" />
        <asp:Button ID="btnconnect" runat="server" Text="Connect" OnClick="btnconnect_Click" />
        <asp:Label ID="Label11Status" runat="server" Text="Status" />
        <asp:Image ID="StatusImg" runat="server" ImageUrl="~/images/redon.png" AlternateText="status" />
        <asp:Label ID="Label3" runat="server" />
        <asp:Button ID="btntransfer" runat="server" Text="Upload to Device" Visible="false" OnClick="btntransfer_Click" />
        <asp:Button ID="btnexit" runat="server" Text="Close" OnClick="btnexit_Click" />
      </fieldset>
    </div>
  </div>
</div>
</asp:Content>
