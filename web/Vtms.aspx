<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Vtms" Title="Visitors" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
  // the code-behind calls these after a visitor is saved: show the gate pass and the visitor's photo on it
  function openModal() { document.getElementById('gatepass').style.display = 'block'; }
  function loadvisitimg() {
    var v = document.getElementById('<%= HiddenField1.ClientID %>').value;
    if (v.length > 10) { document.getElementById('gatepassimg').src = v; }
  }
  // the camera shows live; on save its picture goes into HiddenField1, which the code-behind saves as the visitor's photo
  window.addEventListener('load', function () {
    navigator.mediaDevices.getUserMedia({ video: true }).then(function (stream) { document.getElementById('camera').srcObject = stream; });
  });
  function takephoto() {
    var video = document.getElementById('camera'), canvas = document.getElementById('snapshot');
    if (!video.srcObject) return;
    canvas.getContext('2d').drawImage(video, 0, 0, canvas.width, canvas.height);
    document.getElementById('<%= HiddenField1.ClientID %>').value = canvas.toDataURL('image/png');
  }
</script>
<div class="container">
  <div class="box">
    <h2>Visitor registration</h2>
    <table>
      <tr><td>Visitor name</td><td><asp:TextBox ID="txtVisitorName" runat="server" /></td>
          <td>Contact number</td><td><asp:TextBox ID="txtContactNumber" runat="server" AutoPostBack="true" OnTextChanged="txtContactNumber_TextChanged" /></td></tr>
      <tr><td>Company</td><td><asp:TextBox ID="txtVisitorCompany" runat="server" /></td>
          <td>E-mail</td><td><asp:TextBox ID="txtEmailaddress" runat="server" /></td></tr>
      <tr><td>Address</td><td colspan="3"><asp:TextBox ID="txtAddress" runat="server" Columns="60" /></td></tr>
      <tr><td>Id proof</td><td><asp:DropDownList ID="cboIdProofCategory" runat="server">
            <asp:ListItem Value="Passport">Passport</asp:ListItem>
            <asp:ListItem Value="Driving licence">Driving licence</asp:ListItem>
            <asp:ListItem Value="National id card">National id card</asp:ListItem>
            <asp:ListItem Value="Other">Other</asp:ListItem>
          </asp:DropDownList></td>
          <td>Id proof number</td><td><asp:TextBox ID="txtIdProof" runat="server" /></td></tr>
      <tr><td>To meet</td><td><asp:DropDownList ID="cboToMeet" runat="server" /></td>
          <td>Purpose of visit</td><td><asp:TextBox ID="visitper" runat="server" /></td></tr>
      <tr><td>Department</td><td><asp:DropDownList ID="cboDeptid" runat="server" /></td>
          <td>Designation</td><td><asp:DropDownList ID="cboDesigid" runat="server" /></td></tr>
      <tr><td>Floor</td><td><asp:TextBox ID="txtFloorNo" runat="server" /></td>
          <td>Accessories</td><td><asp:TextBox ID="txtAccessories" runat="server" /></td></tr>
      <tr><td>Cards issued</td><td><asp:TextBox ID="txtNumberofIssueCard" runat="server" /></td>
          <td>Card validity</td><td><asp:DropDownList ID="cbocarddvalidity" runat="server">
            <asp:ListItem>1 Hour</asp:ListItem>
            <asp:ListItem>2 Hours</asp:ListItem>
            <asp:ListItem>4 Hours</asp:ListItem>
            <asp:ListItem>1 Day</asp:ListItem>
          </asp:DropDownList></td></tr>
      <tr><td>Status</td><td><asp:DropDownList ID="cboStatus" runat="server">
            <asp:ListItem Value="Sign In">Sign In</asp:ListItem>
            <asp:ListItem Value="Sign Out">Sign Out</asp:ListItem>
          </asp:DropDownList></td>
          <td>Remark</td><td><asp:TextBox ID="txtRemark" runat="server" /></td></tr>
    </table>
    <p><video id="camera" width="240" height="180" autoplay></video><canvas id="snapshot" width="240" height="180" style="display: none;"></canvas></p>
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <p><asp:Button ID="BtnSave" runat="server" Text="Save" OnClick="BtnSave_Click" OnClientClick="takephoto();" />
       <asp:CheckBox ID="CheckBox1" runat="server" Text="Edit: a row's button loads the visitor into the form" /></p>
  </div>
  <div id="gatepass" class="box" style="display: none;">
    <h3>Gate pass <asp:Label ID="lblgatepassno" runat="server" /></h3>
    <p><asp:Label ID="lblcompvisitpass" runat="server" /></p>
    <img id="gatepassimg" alt="" style="max-width: 120px;" />
    <table class="grid">
      <tr><td>Date</td><td><asp:Label ID="lbldate" runat="server" /> <asp:Label ID="lbltime" runat="server" /></td></tr>
      <tr><td>Visitor</td><td><asp:Label ID="lblvisitorname" runat="server" /></td></tr>
      <tr><td>Company</td><td><asp:Label ID="lblcompany" runat="server" /></td></tr>
      <tr><td>Contact number</td><td><asp:Label ID="lblcontactno" runat="server" /></td></tr>
      <tr><td>To meet</td><td><asp:Label ID="lbltomeet" runat="server" /></td></tr>
      <tr><td>Department</td><td><asp:Label ID="lbldepartment" runat="server" /></td></tr>
      <tr><td>Designation</td><td><asp:Label ID="lbldesignation" runat="server" /></td></tr>
      <tr><td>Accessories</td><td><asp:Label ID="lblaccessories" runat="server" /></td></tr>
      <tr><td>Floor</td><td><asp:Label ID="lblfloorno" runat="server" /></td></tr>
      <tr><td>Purpose</td><td><asp:Label ID="lblperpose" runat="server" /></td></tr>
      <tr><td>Valid for</td><td><asp:Label ID="lblvalidtime" runat="server" /></td></tr>
    </table>
  </div>
  <div class="box">
    <h3>Visitors of the last three days</h3>
    <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" CssClass="grid" OnRowCommand="Grid1_RowCommand">
      <Columns>
        <asp:BoundField DataField="id" HeaderText="Pass no." />
        <asp:BoundField DataField="VisitorNAme" HeaderText="Visitor" />
        <asp:BoundField DataField="contactNumber" HeaderText="Contact number" />
        <asp:BoundField DataField="EMailAddress" HeaderText="E-mail" />
        <asp:BoundField DataField="Visitorcompany" HeaderText="Company" />
        <asp:BoundField DataField="EntryDate" HeaderText="Date" />
        <asp:BoundField DataField="InTime" HeaderText="In" />
        <asp:BoundField DataField="OutTime" HeaderText="Out" />
        <asp:TemplateField HeaderText="Status (click to change)">
          <ItemTemplate><asp:Button ID="btnSendMail" runat="server" CommandName="SendMail" CommandArgument='<%# Eval("id") %>' Text='<%# Eval("Status") %>' /></ItemTemplate>
        </asp:TemplateField>
      </Columns>
    </asp:GridView>
  </div>
</div>
</asp:Content>
