<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Paysetup" Title="Pay Setup" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="paysetup12" runat="server" class="container">
  <div class="card">
    <div class="card-header"><h4><asp:Label ID="lblAddEditEmployeepaysetupDetails" runat="server" Text="Add / Edit Employee Pay Setup" /></h4></div>
    <div class="card-body">
      <table class="form">
        <tr><td><asp:Label ID="Label22" runat="server" Text="Employee Code" /></td>
            <td><asp:TextBox ID="txtempcode" runat="server" AutoPostBack="true" OnTextChanged="txtholidayname_TextChanged" /></td>
            <td><asp:Label ID="Label21" runat="server" Text="Employee Name" /></td>
            <td><asp:TextBox ID="txtempname" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label13" runat="server" Text="Father's Name" /></td>
            <td><asp:TextBox ID="txtfname" runat="server" /></td>
            <td><asp:Label ID="Label12" runat="server" Text="Department" /></td>
            <td><asp:TextBox ID="txtdept" runat="server" /></td></tr>
      </table>
      <h4><asp:Label ID="lblEmployeeSalaryDetails" runat="server" Text="Salary Heads" /></h4>
      <table class="form">
        <tr><td><asp:Label ID="Label1" runat="server" /></td><td><asp:TextBox ID="txtadd1" runat="server" Text="0" Visible="false" /></td>
            <td><asp:CheckBox ID="ChkIsEsi1" runat="server" Text="ESI" Visible="false" /> <asp:CheckBox ID="ChkIsPF1" runat="server" Text="PF" Visible="false" /> <asp:CheckBox ID="ChkIsOt1" runat="server" Text="OT" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label2" runat="server" /></td><td><asp:TextBox ID="txtadd2" runat="server" Text="0" Visible="false" /></td>
            <td><asp:CheckBox ID="ChkIsEsi2" runat="server" Text="ESI" Visible="false" /> <asp:CheckBox ID="ChkIsPf2" runat="server" Text="PF" Visible="false" /> <asp:CheckBox ID="ChkIsOt2" runat="server" Text="OT" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label3" runat="server" /></td><td><asp:TextBox ID="txtadd3" runat="server" Text="0" Visible="false" /></td>
            <td><asp:CheckBox ID="ChkIsEsi3" runat="server" Text="ESI" Visible="false" /> <asp:CheckBox ID="ChkIsPf3" runat="server" Text="PF" Visible="false" /> <asp:CheckBox ID="ChkIsOt3" runat="server" Text="OT" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label4" runat="server" /></td><td><asp:TextBox ID="txtadd4" runat="server" Text="0" Visible="false" /></td>
            <td><asp:CheckBox ID="ChkIsEsi4" runat="server" Text="ESI" Visible="false" /> <asp:CheckBox ID="ChkIsPf4" runat="server" Text="PF" Visible="false" /> <asp:CheckBox ID="ChkIsOt4" runat="server" Text="OT" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label5" runat="server" /></td><td><asp:TextBox ID="txtadd5" runat="server" Text="0" Visible="false" /></td>
            <td><asp:CheckBox ID="ChkIsEsi5" runat="server" Text="ESI" Visible="false" /> <asp:CheckBox ID="ChkIsPf5" runat="server" Text="PF" Visible="false" /> <asp:CheckBox ID="ChkIsOt5" runat="server" Text="OT" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label6" runat="server" /></td><td><asp:TextBox ID="txtadd6" runat="server" Text="0" Visible="false" /></td>
            <td><asp:CheckBox ID="ChkIsEsi6" runat="server" Text="ESI" Visible="false" /> <asp:CheckBox ID="ChkIsPf6" runat="server" Text="PF" Visible="false" /> <asp:CheckBox ID="ChkIsOt6" runat="server" Text="OT" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label7" runat="server" /></td><td><asp:TextBox ID="txtadd7" runat="server" Text="0" Visible="false" /></td>
            <td><asp:CheckBox ID="CHkIsEsi7" runat="server" Text="ESI" Visible="false" /> <asp:CheckBox ID="ChkIsPf7" runat="server" Text="PF" Visible="false" /> <asp:CheckBox ID="ChkIsOt7" runat="server" Text="OT" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label8" runat="server" /></td><td><asp:TextBox ID="txtadd8" runat="server" Text="0" Visible="false" /></td>
            <td><asp:CheckBox ID="ChkIsEsi8" runat="server" Text="ESI" Visible="false" /> <asp:CheckBox ID="ChkIsPf8" runat="server" Text="PF" Visible="false" /> <asp:CheckBox ID="ChkIsOt8" runat="server" Text="OT" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label9" runat="server" /></td><td><asp:TextBox ID="txtadd9" runat="server" Text="0" Visible="false" /></td>
            <td><asp:CheckBox ID="ChkIsEsi9" runat="server" Text="ESI" Visible="false" /> <asp:CheckBox ID="ChkIsPf9" runat="server" Text="PF" Visible="false" /> <asp:CheckBox ID="ChkIsOt9" runat="server" Text="OT" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label10" runat="server" /></td><td><asp:TextBox ID="txtadd10" runat="server" Text="0" Visible="false" /></td>
            <td><asp:CheckBox ID="ChkIsEsi10" runat="server" Text="ESI" Visible="false" /> <asp:CheckBox ID="ChkIsPf10" runat="server" Text="PF" Visible="false" /> <asp:CheckBox ID="ChkIsOt10" runat="server" Text="OT" Visible="false" /></td></tr>
      </table>
      <h4><asp:Label ID="lblOtherDeductionHead" runat="server" Text="Deductions" /></h4>
      <table class="form">
        <tr><td><asp:Label ID="Label15" runat="server" Visible="false" /></td><td><asp:TextBox ID="txtded1" runat="server" Text="0" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label16" runat="server" Visible="false" /></td><td><asp:TextBox ID="txtded2" runat="server" Text="0" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label19" runat="server" Visible="false" /></td><td><asp:TextBox ID="txtded3" runat="server" Text="0" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label23" runat="server" Visible="false" /></td><td><asp:TextBox ID="txtded4" runat="server" Text="0" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label24" runat="server" Visible="false" /></td><td><asp:TextBox ID="txtded5" runat="server" Text="0" Visible="false" /></td></tr>
      </table>
      <h4><asp:Label ID="lblFixedDeductionHead" runat="server" Text="Fixed Deductions" /></h4>
      <table class="form">
        <tr><td><asp:Label ID="Label11" runat="server" Visible="false" /></td><td><asp:TextBox ID="TxtFDed1" runat="server" Text="0" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label14" runat="server" Visible="false" /></td><td><asp:TextBox ID="TxtFDed2" runat="server" Text="0" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label20" runat="server" Visible="false" /></td><td><asp:TextBox ID="TxtFDed3" runat="server" Text="0" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label25" runat="server" Visible="false" /></td><td><asp:TextBox ID="TxtFDed4" runat="server" Text="0" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label26" runat="server" Visible="false" /></td><td><asp:TextBox ID="TxtFDed5" runat="server" Text="0" Visible="false" /></td></tr>
      </table>
      <table class="form">
        <tr><td><asp:Label ID="Label27" runat="server" Text="PF No." /></td><td><asp:TextBox ID="txtpfno" runat="server" MaxLength="20" /></td>
            <td><asp:Label ID="Label28" runat="server" Text="ESI No." /></td><td><asp:TextBox ID="txtesino" runat="server" MaxLength="20" /></td></tr>
        <tr><td><asp:Label ID="Label29" runat="server" Text="PF %" /></td><td><asp:TextBox ID="txtpf" runat="server" Text="0" /></td>
            <td><asp:Label ID="Label30" runat="server" Text="EPF %" /></td><td><asp:TextBox ID="txtepf" runat="server" Text="0" /></td></tr>
        <tr><td><asp:Label ID="Label31" runat="server" Text="PPF %" /></td><td><asp:TextBox ID="txtppf" runat="server" Text="0" /></td>
            <td><asp:Label ID="Label32" runat="server" Text="ESI %" /></td><td><asp:TextBox ID="txtesi" runat="server" Text="0" /></td></tr>
        <tr><td><asp:CheckBox ID="txtpflimitCheck" runat="server" Text="Fixed PF wage" /></td><td><asp:TextBox ID="txtpflimit" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label17" runat="server" Text="TDS yearly limit" /></td><td><asp:TextBox ID="txtTdsAmount" runat="server" Text="0" /></td>
            <td><asp:Label ID="Label18" runat="server" Text="TDS %" /></td><td><asp:TextBox ID="txtTdsper" runat="server" Text="0" /></td></tr>
        <tr><td><asp:CheckBox ID="Showot" runat="server" Text="Overtime" /></td><td></td>
            <td><asp:Label ID="Label33" runat="server" Text="OT Rate" /></td><td><asp:TextBox ID="txtotrate" runat="server" Text="0" /></td></tr>
        <tr><td colspan="4">
            <asp:RadioButton ID="RdDaywise" runat="server" GroupName="payrate" Text="Day-wise" />
            <asp:RadioButton ID="RdMonthly" runat="server" GroupName="payrate" Text="Monthly" Checked="true" />
            <asp:RadioButton ID="RdHrs" runat="server" GroupName="payrate" Text="Hourly" /></td></tr>
      </table>
      <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" />
      <h4>Employees without a pay setup</h4>
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" CssClass="table"
          OnPageIndexChanging="Grid1_PageIndexChanging" OnRowCommand="Grid1_RowCommand" OnDataBound="Grid1_DataBound">
        <Columns>
          <asp:ButtonField CommandName="empid" Text="Select" HeaderText="Select" />
          <asp:BoundField DataField="EmpName" HeaderText="Employee Name" />
          <asp:BoundField DataField="EmpCode" HeaderText="Employee Code" />
          <asp:BoundField DataField="FatherName" HeaderText="Father's Name" />
          <asp:BoundField DataField="Dept_Name" HeaderText="Department" />
          <asp:BoundField DataField="Desig_Name" HeaderText="Designation" />
          <asp:BoundField DataField="Branch" HeaderText="Branch" />
        </Columns>
      </asp:GridView>
    </div>
  </div>
</div>
</asp:Content>
