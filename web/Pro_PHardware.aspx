<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Pro_PHardware" Title="Face/finger terminal users" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="usermanger12" runat="server" class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4>Face / finger terminal: users</h4>
    </div>
    <div class="card-body">
      <fieldset>
        <legend>Terminal</legend>
        <p>Terminal: <asp:DropDownList ID="Device_List" runat="server" CssClass="form-control" AutoPostBack="true" OnSelectedIndexChanged="Device_List_SelectedIndexChanged" />
           <asp:Button ID="Button10" runat="server" Text="Connect" CssClass="btn btn-primary" OnClick="Button1_Click1" />
           <asp:Image ID="StatusImg" runat="server" ImageUrl="~/images/redon.png" /></p>
        <p>Model: <asp:Label ID="LDev_ID" runat="server" /> &nbsp; Name: <asp:Label ID="LDev_Name" runat="server" /> &nbsp;
           Last report: <asp:Label ID="UpdateTimeTxt" runat="server" /></p>
        <p>Status: <asp:Label ID="StatusTxt" runat="server" /> &nbsp; <asp:Label ID="Label16" runat="server" /> &nbsp;
           Command: <asp:Label ID="mTransIdTxt" runat="server" /></p>
        <asp:Timer ID="Timer" runat="server" Interval="3000" Enabled="false" OnTick="Timer_Watch" />
      </fieldset>
      <fieldset>
        <legend>Users on the terminal</legend>
        <p>User ids: <asp:DropDownList ID="DropDownList1" runat="server" CssClass="form-control" />
           <asp:DropDownList ID="UserList" runat="server" CssClass="form-control" Visible="false" /></p>
        <asp:Button ID="btngetuserlist" runat="server" Text="Get user list" CssClass="btn btn-primary" OnClick="Button8_Click1" />
        <asp:Button ID="Btnadd" runat="server" Text="Download all users" CssClass="btn btn-primary" OnClick="Btnadd_Click" />
        <asp:Button ID="Button2" runat="server" Text="Show stored users" CssClass="btn btn-default" OnClick="Button2_Click" />
        <asp:Button ID="Button8" runat="server" Text="Show employees' cards" CssClass="btn btn-default" OnClick="Button8_Click" />
        <asp:Button ID="btnshowfromDB" runat="server" Text="Read ticked user" CssClass="btn btn-default" OnClick="btnshowfromDB_Click" />
      </fieldset>
      <fieldset>
        <legend>Send to the terminal (ticked rows)</legend>
        <asp:Button ID="btnupload" runat="server" Text="Upload ticked users" CssClass="btn btn-primary" OnClick="Button9_Click1" />
        <asp:Button ID="Button5" runat="server" Text="Upload all stored users" CssClass="btn btn-primary" OnClick="Button5_Click" />
        <asp:Button ID="Button11" runat="server" Text="Upload cards" CssClass="btn btn-primary" OnClick="Button11_Click" />
        <asp:Button ID="Button12" runat="server" Text="Set admin" CssClass="btn btn-default" OnClick="Button12_Click" />
        <asp:Button ID="Button4" runat="server" Text="Remove admin" CssClass="btn btn-default" OnClick="Button4_Click" />
        <asp:Button ID="btnenableuser" runat="server" Text="Enable" CssClass="btn btn-default" OnClick="btnenableuser_Click" />
        <asp:Button ID="Btndisableuser" runat="server" Text="Disable" CssClass="btn btn-default" OnClick="Btndisableuser_Click" />
        <asp:Button ID="Btnuploadname" runat="server" Text="Send names" CssClass="btn btn-default" OnClick="Btnuploadname_Click" />
        <asp:Button ID="BtnDeleteUser" runat="server" Text="Delete from terminal" CssClass="btn btn-danger" OnClick="BtnDeleteUser_Click" />
        <asp:Button ID="Button7" runat="server" Text="Delete stored rows" CssClass="btn btn-danger" OnClick="Button7_Click" />
        <asp:Button ID="Button6" runat="server" Text="Clear all users on the terminal" CssClass="btn btn-danger" OnClick="Button6_Click" OnClientClick="return confirm('Clear every user on the terminal?');" />
        <asp:Button ID="Button3" runat="server" Text="Clear the terminal's log" CssClass="btn btn-danger" OnClick="Button3_Click" OnClientClick="return confirm('Clear the log?');" />
      </fieldset>
      <fieldset>
        <legend>User</legend>
        <asp:Image ID="UserPhoto" runat="server" AlternateText="" style="max-height:100px" />
        <table class="table">
          <tr><td>User id</td><td><asp:TextBox ID="UserID" runat="server" CssClass="form-control" /></td>
              <td>Name</td><td><asp:TextBox ID="UserName" runat="server" CssClass="form-control" /></td></tr>
          <tr><td>Privilege</td><td><asp:DropDownList ID="UserPriv" runat="server" CssClass="form-control">
                <asp:ListItem>USER</asp:ListItem><asp:ListItem>MANAGER</asp:ListItem><asp:ListItem>OPERATOR</asp:ListItem><asp:ListItem>REGISTER</asp:ListItem>
              </asp:DropDownList></td>
              <td>Password</td><td><asp:TextBox ID="Password" runat="server" CssClass="form-control" /></td></tr>
          <tr><td>Card</td><td><asp:TextBox ID="CardNum" runat="server" CssClass="form-control" /></td>
              <td>Enrolled</td><td><asp:CheckBox ID="Fp" runat="server" Text="Finger" /> <asp:CheckBox ID="Face" runat="server" Text="Face" /></td></tr>
        </table>
        <p>Terminal time: <asp:TextBox ID="TextBox3" runat="server" /> <asp:Button ID="btnsettime" runat="server" Text="Set time" CssClass="btn btn-default" OnClick="btnsettime_Click" /></p>
        <p>Remote enrol: id <asp:TextBox ID="txtcardno" runat="server" /> backup
           <asp:DropDownList ID="cbobackupno" runat="server">
             <asp:ListItem>0</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem>
             <asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem>
             <asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem>
           </asp:DropDownList>
           <asp:Button ID="Button9" runat="server" Text="Enrol" CssClass="btn btn-default" OnClick="Button9_Click" /></p>
      </fieldset>
      <asp:Panel ID="Panel2" runat="server">
        <p><asp:CheckBox ID="CheckBox3" runat="server" Text="All terminals" AutoPostBack="true" OnCheckedChanged="CheckBox3_CheckedChanged" /></p>
        <asp:GridView ID="Gridstatus" runat="server" AutoGenerateColumns="true" DataKeyNames="device_id" CssClass="table table-bordered">
          <Columns>
            <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="CheckBox2" runat="server" /></ItemTemplate></asp:TemplateField>
          </Columns>
        </asp:GridView>
      </asp:Panel>
      <p><asp:CheckBox ID="CheckBox1" runat="server" Text="Tick all" AutoPostBack="true" OnCheckedChanged="CheckBox1_CheckedChanged" /></p>
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="true" DataKeyNames="id" CssClass="table table-bordered" EmptyDataText="No Data Found">
        <Columns>
          <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate></asp:TemplateField>
        </Columns>
      </asp:GridView>
      <p><asp:Button ID="Button1" runat="server" Text="Close" CssClass="btn btn-default" OnClick="Button1_Click" /></p>
    </div>
  </div>
</div>
</asp:Content>
