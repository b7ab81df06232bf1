<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="UserManager_52" Title="Terminal users" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="usermanger12" runat="server" class="container">
  <div class="card">
    <div id="cardheadergreen" runat="server" class="card-header card-header-warning card-header-green">
      <h4><asp:Label ID="Label1" runat="server" Text="Terminal users" /></h4>
    </div>
    <div class="card-body">
      <fieldset>
        <legend><asp:Label ID="Label9" runat="server" Text="Terminal" /></legend>
        <p><asp:Label ID="Label11" runat="server" Text="Terminal" />:
           <asp:DropDownList ID="Device_List" runat="server" CssClass="form-control" AutoPostBack="true" OnSelectedIndexChanged="Device_List_SelectedIndexChanged" />
           <asp:Button ID="Button10" runat="server" Text="Connect" CssClass="btn btn-primary" OnClick="Button1_Click1" />
           <asp:Image ID="StatusImg" runat="server" ImageUrl="~/images/redon.png" /></p>
        <p><asp:Label ID="lblDeviceInfo" runat="server" Text="Terminal information" />:
           <asp:Label ID="Label10" runat="server" Text="Model" /> <asp:Label ID="LDev_ID" runat="server" />
           <asp:Label ID="Label12" runat="server" Text="Name" /> <asp:Label ID="LDev_Name" runat="server" />
           <asp:Label ID="UpdateTimeTxt" runat="server" /></p>
        <p><asp:Label ID="StatusTxt" runat="server" /> <asp:Label ID="mTransIdTxt" runat="server" /></p>
      </fieldset>
      <asp:Panel ID="Panel2" runat="server">
        <asp:Button ID="Btnadd" runat="server" Text="Download users" CssClass="btn btn-primary" OnClick="Btnadd_Click" />
        <asp:Button ID="Button2" runat="server" Text="Show stored users" CssClass="btn btn-default" OnClick="Button2_Click" />
        <asp:Button ID="Button5" runat="server" Text="Upload ticked users" CssClass="btn btn-primary" OnClick="Button5_Click" />
        <asp:Button ID="Button12" runat="server" Text="Set admin" CssClass="btn btn-default" OnClick="Button12_Click" />
        <asp:Button ID="Button4" runat="server" Text="Remove admin" CssClass="btn btn-default" OnClick="Button4_Click" />
        <asp:Button ID="btnsetusername" runat="server" Text="Send names" CssClass="btn btn-default" OnClick="btnsetusername_Click" />
        <asp:Button ID="BtnDeleteUser" runat="server" Text="Delete from terminal" CssClass="btn btn-danger" OnClick="BtnDeleteUser_Click" />
        <asp:Button ID="Button7" runat="server" Text="Delete stored rows" CssClass="btn btn-danger" OnClick="Button7_Click" />
        <asp:Button ID="Button6" runat="server" Text="Clear all users on the terminal" CssClass="btn btn-danger" OnClick="Button6_Click" OnClientClick="return confirm('Clear every user on the terminal?');" />
        <asp:Button ID="Button3" runat="server" Text="Clear the terminal's log" CssClass="btn btn-danger" OnClick="Button3_Click" OnClientClick="return confirm('Clear the log?');" />
        <asp:Button ID="Button8" runat="server" Text="Show employees' cards" CssClass="btn btn-default" OnClick="Button8_Click" />
        <asp:Button ID="Button11" runat="server" Text="Upload cards" CssClass="btn btn-primary" OnClick="Button11_Click" />
      </asp:Panel>
      <p><a href="UploadUserName_52.aspx?srno=<%= Server.UrlEncode(Request.QueryString["srno"]) %>">Upload employees' names</a> &nbsp;
         <a href="uploadCard_52.aspx?srno=<%= Server.UrlEncode(Request.QueryString["srno"]) %>">Upload cards from a file</a></p>
      <asp:Panel ID="Panel1" runat="server">
        <table class="table">
          <tr><td><asp:Label ID="Label2" runat="server" Text="Remote enrol" /></td>
              <td><asp:Label ID="Label3" runat="server" Text="Enrol id" /> <asp:TextBox ID="txtcardno" runat="server" />
                  <asp:Label ID="Label8" runat="server" Text="Backup" />
                  <asp:DropDownList ID="cbobackupno" runat="server">
                    <asp:ListItem>0</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem>
                    <asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem>
                    <asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem>
                  </asp:DropDownList>
                  <asp:Button ID="Button9" runat="server" Text="Enrol" CssClass="btn btn-default" OnClick="Button9_Click" /></td></tr>
          <tr><td><asp:Label ID="Label4" runat="server" Text="Card" /></td>
              <td><asp:TextBox ID="txtsmartcardno" runat="server" /> <asp:Label ID="Label5" runat="server" Text="Employee" />
                  <asp:TextBox ID="TxtemployeeNAme" runat="server" />
                  <asp:Button ID="btnsetuser" runat="server" Text="Send card" CssClass="btn btn-default" OnClick="btnsetuser_Click" /></td></tr>
          <tr><td><asp:Label ID="Label6" runat="server" Text="Terminal time" /></td>
              <td><asp:Label ID="Label7" runat="server" Text="Time" /> <asp:TextBox ID="TextBox3" runat="server" />
                  <asp:Button ID="btnsettime" runat="server" Text="Set time" CssClass="btn btn-default" OnClick="btnsettime_Click" />
                  <asp:TextBox ID="TextBox1" runat="server" Visible="false" /> <asp:TextBox ID="TextBox2" runat="server" Visible="false" /></td></tr>
          <tr><td><asp:Label ID="Label13" runat="server" Text="User id" /></td><td><asp:TextBox ID="UserID" runat="server" />
              <asp:Label ID="Label14" runat="server" Text="Name" /> <asp:TextBox ID="UserName" runat="server" />
              <asp:DropDownList ID="UserPriv" runat="server">
                <asp:ListItem>USER</asp:ListItem><asp:ListItem>MANAGER</asp:ListItem><asp:ListItem>OPERATOR</asp:ListItem><asp:ListItem>REGISTER</asp:ListItem>
              </asp:DropDownList>
              <asp:DropDownList ID="UserList" runat="server" Visible="false" /></td></tr>
          <tr><td><asp:Label ID="Label15" runat="server" Text="Card / password" /></td><td><asp:TextBox ID="CardNum" runat="server" /> <asp:TextBox ID="Password" runat="server" />
              <asp:CheckBox ID="EnableUser" runat="server" Text="Enabled" /> <asp:CheckBox ID="Fp" runat="server" Text="Finger" /> <asp:CheckBox ID="Face" runat="server" Text="Face" /></td></tr>
        </table>
        <asp:Image ID="UserPhoto" runat="server" AlternateText="" style="max-height:100px" />
      </asp:Panel>
      <p><asp:CheckBox ID="CheckBox1" runat="server" Text="Tick all" AutoPostBack="true" OnCheckedChanged="CheckBox1_CheckedChanged" /></p>
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="Id" CssClass="table table-bordered" EmptyDataText="No Data Found">
        <Columns>
          <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:BoundField DataField="EnrollNumber" HeaderText="Enrol No." />
          <asp:BoundField DataField="FingerNumber" HeaderText="Finger No." />
          <asp:BoundField DataField="Privilige" HeaderText="Admin / user" />
          <asp:BoundField DataField="pwd" HeaderText="Password" />
          <asp:BoundField DataField="fpData" HeaderText="Enrol data" />
        </Columns>
      </asp:GridView>
      <p><asp:Button ID="Button1" runat="server" Text="Close" CssClass="btn btn-default" OnClick="Button1_Click" /></p>
    </div>
  </div>
</div>
</asp:Content>
