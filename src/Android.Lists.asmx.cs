using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class Android : System.Web.Services.WebService
{
    /// <summary>
    /// Doubles every single quote so the value can sit inside a single-quoted SQL literal built by
    /// string concatenation; for example O'Neil becomes O''Neil. A null value stays null, and the
    /// concatenation then adds nothing between the quotes.
    /// </summary>
    private static string EscapeSqlText(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// Returns "Update" when the flow completes, "Already exists" when the duplicate check matches,
    /// or the exception text when the shift lookup or the update fails. Before the update it turns
    /// each display name (department, designation, branch, company, office time policy, shift) into
    /// its numeric id by looking it up by name. Exceptions raised by the name lookups before the
    /// try block are not caught here and reach the caller.
    /// </summary>
    [WebMethod]
    public string Update_Employee(string loginname, string empid, string username, string Empcode, string Cardno, string Employeename, string Company, string Branch, string Department, string Designation, string Shift, string OfficeTimePolicy,string allownotification="0")
    {
        int billid1 = 0;
        int billid2 = 0;
        int billid3 = 0;
        int billid4 = 0;
        int billid5 = 0;

        string savemessage1 = "Update";
        string connstr = "";

        // Every method in this class picks its connection string the same way: this one fixed
        // login value uses setcon(), and any other login takes the configured SqlConnFkWeb string
        // passed through WithLoginName with the trimmed login name. Because of that, loginname
        // must not be null on the second path, since Trim is called on it.
        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }

        // The empid inequality leaves the employee being edited out of the check. Saving that
        // employee again with the same code and card therefore does not count as a clash. The
        // check fires only when a different employee already holds this code or this card number,
        // with the card number going through sReplicate with 8 exactly as it does when it is
        // stored.
        DataTable result_chk = Database.ExecuteTextDataTable(connstr, "select 1 from dbo.mst_employee  Where (empcode='" + EscapeSqlText(Empcode) + "' or  cardno='" + EscapeSqlText(sReplicate(Cardno, 8)) + "') and empid !='" + EscapeSqlText(empid) + "'");

        if (result_chk.Rows.Count > 0)
        {
            savemessage1 = "Already exists";
            return savemessage1;
        }


        SqlConnection conn = new SqlConnection(connstr);
        conn.Open();
        SqlCommand objCmd = new SqlCommand("Select * from dbo.Mst_Department where Dept_Name=@name", conn);
        objCmd.Parameters.AddWithValue("@name", Department.Trim());
        SqlDataReader rd = null;
        rd = objCmd.ExecuteReader();

        if (rd.Read())
        {
            // Only the first matching row is used; when no department has this name, billid1 stays
            // 0 and deptid is written as 0.
            billid1 = Convert.ToInt32(rd["Deptid"].ToString());
        }

        SqlCommand objCm2d = new SqlCommand("Select * from dbo.Mst_Designation where Desig_name=@name", conn);
        objCm2d.Parameters.AddWithValue("@name", Designation.Trim());

        SqlDataReader trd = null;
        trd = objCm2d.ExecuteReader();

        if (trd.Read())
        {
            // Same as the department lookup: with no designation of this name, billid2 stays 0.
            billid2 = Convert.ToInt32(trd["Desigid"].ToString());
        }

        SqlCommand objCm3d = new SqlCommand("select * from dbo.mst_Branch where Branch_name=@name", conn);
        objCm3d.Parameters.AddWithValue("@name", Branch.Trim());

        SqlDataReader trd1 = null;
        trd1 = objCm3d.ExecuteReader();

        if (trd1.Read())
        {
            // With no branch of this name, billid3 stays 0.
            billid3 = Convert.ToInt32(trd1["Branchid"].ToString());
        }

        SqlCommand objCm4d = new SqlCommand("select * from dbo.mst_company where Companyname=@name", conn);
        objCm4d.Parameters.AddWithValue("@name", Company.Trim());

        SqlDataReader trd2 = null;
        trd2 = objCm4d.ExecuteReader();

        if (trd2.Read())
        {
            billid4 = Convert.ToInt32(trd2["CompanyID"].ToString());
        }
        else
        {
            // Unlike department, designation and branch, an unknown company name falls back to
            // company id 1 rather than 0.
            billid4 = 1;
        }

        SqlCommand objCm5d = new SqlCommand("select * from dbo.Mst_EmpOfficeTime where OfficeTimePolicyName=@name", conn);
        objCm5d.Parameters.AddWithValue("@name", OfficeTimePolicy.Trim());

        SqlDataReader trd3 = null;
        trd3 = objCm5d.ExecuteReader();

        if (trd3.Read())
        {
            billid5 = Convert.ToInt32(trd3["OTimePoliceId"].ToString());
        }
        else
        {
            // An unknown office time policy name also falls back to id 1.
            billid5 = 1;
        }

        try
        {
            DataTable dt = Database.ExecuteTextDataTable(connstr, "select * from dbo.mst_shift Where ShiftCode='" + EscapeSqlText(Shift.Trim()) + "'");
            // The shift id defaults to the text "0" when no shift has this code. It is spliced
            // unquoted into the update below, so it must stay numeric text.
            string shiftid = "0";
            if (dt.Rows.Count > 0)
            {
                shiftid = dt.Rows[0]["ShiftId"].ToString();
            }
            try
            {
                // The looked-up ids are concatenated straight into the SQL as numbers, and any
                // "&nbsp;" text is stripped from the shift id first. The free-text fields go in as
                // parameters. ExecuteReader runs the update, and its reader is not read.
                SqlCommand objCom2d = new SqlCommand("update dbo.mst_employee set  empname=@empname,empcode=@empcode,cardno=@cardno,Companyid=" + billid4 + ",deptid=" + billid1 + ",desigid=" + billid2 + ",Branchid=" + billid3 + ",OTimePoliceId=" + billid5 + ",Shiftid=" + shiftid.Replace("&nbsp;","") + ",shiftcode=@shiftcode,adminnotification=@adminnotification  where empid=@empid", conn);
                // The ?? "" keeps a null argument from reaching AddWithValue. A null value there
                // leaves the parameter without a value and the command fails, while "" stores an
                // empty string.
                objCom2d.Parameters.AddWithValue("@empname", Employeename ?? "");
                objCom2d.Parameters.AddWithValue("@empcode", Empcode ?? "");
                objCom2d.Parameters.AddWithValue("@cardno", sReplicate(Cardno, 8) ?? "");
                objCom2d.Parameters.AddWithValue("@shiftcode", Shift ?? "");
                objCom2d.Parameters.AddWithValue("@adminnotification", allownotification ?? "");
                objCom2d.Parameters.AddWithValue("@empid", empid ?? "");
                SqlDataReader dtr5 = null;
                dtr5 = objCom2d.ExecuteReader();

            }
            catch (Exception ex)
            {
                // A failed update replaces "Update" with the exception text. Execution continues
                // afterwards, so the connection is still closed below.
                savemessage1 = ex.ToString();
            }

            rd = null;
            trd = null;
            trd1 = null;
            trd2 = null;
            trd3 = null;
            // The connection is closed here only when the inner block finished or its exception
            // was caught. An exception from the shift lookup skips this line and goes to the outer
            // catch.
            conn.Close();
        }

        catch (Exception exp)
        {
            // Reached when the shift lookup itself throws; the caller receives the exception text
            // instead of "Update".
            savemessage1 = exp.ToString();
        }

        return savemessage1;
    }

    /// <summary>
    /// Returns the count followed by the names: element 0 holds the row count as text and elements
    /// 1 to n hold Branch_name. For example, three branches A, B and C give {"3","A","B","C"}, and
    /// an empty table gives {"0"}. The username argument is not used.
    /// </summary>
    [WebMethod]
    public string[] Select_All_Branch(string loginname, string username)
    {
        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }

        DataTable result = Database.ExecuteTextDataTable(connstr, "Select * from  Mst_Branch");
        // The array is one longer than the row count so that slot 0 can hold the count.
        string[] arr = new string[result.Rows.Count + 1];
        arr[0] = result.Rows.Count.ToString();
        for (int i = 0; i <= result.Rows.Count - 1; i++)
        {
            arr[i + 1] = result.Rows[i]["Branch_name"].ToString();
        }
        return arr;

    }


    /// <summary>
    /// Same count-then-names layout as Select_All_Branch, filled from Dept_name.
    /// </summary>
    [WebMethod]
    public string[] Select_All_Department(string loginname, string username)
    {
        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }

        DataTable result = Database.ExecuteTextDataTable(connstr, "Select * from  Mst_department");
        string[] arr = new string[result.Rows.Count + 1];
        arr[0] = result.Rows.Count.ToString();
        for (int i = 0; i <= result.Rows.Count - 1; i++)
        {
            arr[i + 1] = result.Rows[i]["Dept_name"].ToString();
        }
        return arr;

    }

    /// <summary>
    /// Same count-then-names layout, filled from Desig_name; only that column is selected.
    /// </summary>
    [WebMethod]
    public string[] Select_All_Designation(string loginname, string username)
    {
        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }

        DataTable result = Database.ExecuteTextDataTable(connstr, "Select Desig_name from  Mst_Designation");
        string[] arr = new string[result.Rows.Count + 1];
        arr[0] = result.Rows.Count.ToString();
        for (int i = 0; i <= result.Rows.Count - 1; i++)
        {
            arr[i + 1] = result.Rows[i]["Desig_name"].ToString();
        }
        return arr;

    }


    /// <summary>
    /// Same layout, filled from ShiftCode. These codes are the values Update_Employee expects in
    /// its Shift argument.
    /// </summary>
    [WebMethod]
    public string[] Select_All_Shift(string loginname, string username)
    {
        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }

        DataTable result = Database.ExecuteTextDataTable(connstr, "Select * from  Mst_shift");
        string[] arr = new string[result.Rows.Count + 1];
        arr[0] = result.Rows.Count.ToString();
        for (int i = 0; i <= result.Rows.Count - 1; i++)
        {
            arr[i + 1] = result.Rows[i]["ShiftCode"].ToString();
        }
        return arr;

    }


    /// <summary>
    /// Same layout, filled from OfficeTimePolicyName. These names are the ones Update_Employee
    /// matches when it resolves OTimePoliceId.
    /// </summary>
    [WebMethod]
    public string[] Select_All_OfficeTimePolicy(string loginname, string username)
    {
        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }

        DataTable result = Database.ExecuteTextDataTable(connstr, "Select * from  Mst_EmpOfficeTime");
        string[] arr = new string[result.Rows.Count + 1];
        arr[0] = result.Rows.Count.ToString();
        for (int i = 0; i <= result.Rows.Count - 1; i++)
        {
            arr[i + 1] = result.Rows[i]["OfficeTimePolicyName"].ToString();
        }
        return arr;

    }




    /// <summary>
    /// Returns an XML string of the companies the user may see. The user's Company_per text is
    /// inserted as-is into an IN list, so it has to be a comma-separated list of numeric ids, for
    /// example "1,3" gives in(1,3). A blank permission becomes "0", which matches only a company
    /// whose id is 0.
    /// </summary>
    [WebMethod]
    public string CompanyList(string loginname, string username)
    {
        String xmlStr = "";
        string complistid = "";
        DataTable dataTable_company = null;

        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }


        DataTable resultus = Database.ExecuteTextDataTable(connstr,"Select * from Mst_User Where user_Login_Id='" + EscapeSqlText(username) + "'");
        if (resultus.Rows.Count > 0)
        {
            if (resultus.Rows[0]["Company_per"].ToString().Trim() != "")
            {
                complistid = resultus.Rows[0]["Company_per"].ToString().Trim();
            }
            else
            {
                complistid = "0";
            }
            // Companies come back ordered by name, with only the name and address columns.
            dataTable_company = Database.ExecuteTextDataTable(connstr, "Select CompanyName,Address from mst_company  where companyId in(" + complistid + ") order by CompanyName");
        }

        // The table name "listrow" becomes the element name of each row in the XML that WriteXml
        // produces, so clients read one listrow element per record.
        dataTable_company.TableName = "listrow";
        dataTable_company.TableName = "listrow";
        using (TextWriter writer = new  StringWriter())
        {
            // WriteXml writes the rows without a schema. Each column appears as a child element
            // named after the column inside its listrow element.
            dataTable_company.WriteXml(writer);
            xmlStr = writer.ToString();
        }
        //Serialize into XmlString
        return xmlStr;



    }


    /// <summary>
    /// Works like CompanyList but reads the user's Branch_per list and returns the matching branch
    /// names and addresses, ordered by branch name.
    /// </summary>
    [WebMethod]
    public string BranchList(string loginname, string username)
    {
        String xmlStr = "";
        string complistid = "";
        DataTable dataTable_company = null;

        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }


        DataTable resultus = Database.ExecuteTextDataTable(connstr, "Select * from Mst_User Where user_Login_Id='" + EscapeSqlText(username) + "'");
        if (resultus.Rows.Count > 0)
        {
            if (resultus.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                complistid = resultus.Rows[0]["Branch_per"].ToString().Trim();
            }
            else
            {
                complistid = "0";
            }
            dataTable_company = Database.ExecuteTextDataTable(connstr, "select Branch_Name,Address from  mst_branch where  Branchid   in(" + complistid + ") order by Branch_Name");
        }

        dataTable_company.TableName = "listrow";
        dataTable_company.TableName = "listrow";
        using (TextWriter writer = new StringWriter())
        {
            dataTable_company.WriteXml(writer);
            xmlStr = writer.ToString();
        }
        //Serialize into XmlString
        return xmlStr;
    }


    /// <summary>
    /// Filters employees by the user's Branch_per list, so a user sees only the employees in
    /// branches they are permitted. The result carries name, card number and code, ordered by name.
    /// </summary>
    [WebMethod]
    public string EmployeeList(string loginname, string username)
    {
        String xmlStr = "";
        string complistid = "";
        DataTable dataTable_company = null;

        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }


        DataTable resultus = Database.ExecuteTextDataTable(connstr, "Select * from Mst_User Where user_Login_Id='" + EscapeSqlText(username) + "'");
        if (resultus.Rows.Count > 0)
        {
            if (resultus.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                complistid = resultus.Rows[0]["Branch_per"].ToString().Trim();
            }
            else
            {
                complistid = "0";
            }
            dataTable_company = Database.ExecuteTextDataTable(connstr, "select EmpName,CardNo,EmpCode  from  Mst_Employee  where   Branchid   in(" + complistid + ") order by EmpName");
        }

        dataTable_company.TableName = "listrow";
        dataTable_company.TableName = "listrow";
        using (TextWriter writer = new StringWriter())
        {
            dataTable_company.WriteXml(writer);
            xmlStr = writer.ToString();
        }
        //Serialize into XmlString
        return xmlStr;
    }


    /// <summary>
    /// Also filtered by Branch_per. The inner joins drop any employee whose company, branch,
    /// department or office time policy row is missing. Designation is a left join, so an employee
    /// without a designation still appears with an empty Desig_Name.
    /// </summary>
    [WebMethod]
    public string EmployeeListwithdetails(string loginname, string username)
    {
        String xmlStr = "";
        string complistid = "";
        DataTable dataTable_company = null;

        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }


        DataTable resultus = Database.ExecuteTextDataTable(connstr, "Select * from Mst_User Where user_Login_Id='" + EscapeSqlText(username) + "'");
        if (resultus.Rows.Count > 0)
        {
            if (resultus.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                complistid = resultus.Rows[0]["Branch_per"].ToString().Trim();
            }
            else
            {
                complistid = "0";
            }
            // adminnotification is aliased to allownotification, which is the same name as the
            // Update_Employee parameter that writes it.
            dataTable_company = Database.ExecuteTextDataTable(connstr, "select empid,EmpName,CardNo,EmpCode,c.CompanyName,e.companyid,b.Branch_Name,e.Branchid,e.DeptId,d.Dept_Name,e.DeptId,e.shiftid,e.shiftcode,de.Desig_Name,o.otimepoliceid,o.OfficeTimePolicyName,e.ProfilePic,e.adminnotification as allownotification  from  Mst_Employee e inner join Mst_Company c on e.companyid=c.companyid inner join Mst_Branch b on b.Branchid=e.branchid inner join Mst_Department d on d.DeptId=e.DeptId inner join Mst_EmpOfficeTime o on o.otimepoliceid=e.otimepoliceid left join  Mst_Designation de on de.DesigId=e.DesigId   where   e.Branchid   in(" + complistid + ") order by EmpName");
        }

        dataTable_company.TableName = "listrow";
        dataTable_company.TableName = "listrow";
        using (TextWriter writer = new StringWriter())
        {
            dataTable_company.WriteXml(writer);
            xmlStr = writer.ToString();
        }
        //Serialize into XmlString
        return xmlStr;
    }


    /// <summary>
    /// Unlike the employee and branch lists, this returns every department name with no permission
    /// filter, ordered by name.
    /// </summary>
    [WebMethod]
    public string DepartmentList(string loginname, string username)
    {
        String xmlStr = "";
        DataTable dataTable_company = null;

        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }


        dataTable_company = Database.ExecuteTextDataTable(connstr, "select Dept_Name  from  Mst_Department  order by Dept_Name ");


        dataTable_company.TableName = "listrow";
        dataTable_company.TableName = "listrow";
        using (TextWriter writer = new StringWriter())
        {
            dataTable_company.WriteXml(writer);
            xmlStr = writer.ToString();
        }
        //Serialize into XmlString
        return xmlStr;
    }


    /// <summary>
    /// Returns every designation name, ordered by name, with no permission filter.
    /// </summary>
    [WebMethod]
    public string DesignationList(string loginname, string username)
    {
        String xmlStr = "";
        DataTable dataTable_company = null;

        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }


        dataTable_company = Database.ExecuteTextDataTable(connstr, "select Desig_Name from  Mst_Designation  order by Desig_Name");


        dataTable_company.TableName = "listrow";
        dataTable_company.TableName = "listrow";
        using (TextWriter writer = new StringWriter())
        {
            dataTable_company.WriteXml(writer);
            xmlStr = writer.ToString();
        }
        //Serialize into XmlString
        return xmlStr;
    }

    /// <summary>
    /// Returns each shift code with its start and end times, ordered by code.
    /// </summary>
    [WebMethod]
    public string shiftList(string loginname, string username)
    {
        String xmlStr = "";
        DataTable dataTable_company = null;

        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }


        dataTable_company = Database.ExecuteTextDataTable(connstr, "select ShiftCode,StartTime,EndTime  from  Mst_Shift  order by ShiftCode");


        dataTable_company.TableName = "listrow";
        dataTable_company.TableName = "listrow";
        using (TextWriter writer = new StringWriter())
        {
            dataTable_company.WriteXml(writer);
            xmlStr = writer.ToString();
        }
        //Serialize into XmlString
        return xmlStr;
    }


    /// <summary>
    /// Returns each office time policy with its LateHour, EarlyHour and PresentDuration values,
    /// ordered by policy name.
    /// </summary>
    [WebMethod]
    public string OfficeTimePolicyNameList(string loginname, string username)
    {
        String xmlStr = "";
        DataTable dataTable_company = null;

        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }


        dataTable_company = Database.ExecuteTextDataTable(connstr,"Select OfficeTimePolicyName,LateHour,EarlyHour,PresentDuration from Mst_EmpOfficeTime order by OfficeTimePolicyName");


        dataTable_company.TableName = "listrow";
        dataTable_company.TableName = "listrow";
        using (TextWriter writer = new StringWriter())
        {
            dataTable_company.WriteXml(writer);
            xmlStr = writer.ToString();
        }
        //Serialize into XmlString
        return xmlStr;
    }





    /// <summary>
    /// Returns the code and name of every leave type, with no ordering clause.
    /// </summary>
    [WebMethod]
    public string LeaveTypeList(string loginname, string username)
    {
        String xmlStr = "";
        DataTable dataTable_company = null;

        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }


        dataTable_company = Database.ExecuteTextDataTable(connstr, "Select LTypeCode,LTypeName from  Mst_LeaveType");


        dataTable_company.TableName = "listrow";
        dataTable_company.TableName = "listrow";
        using (TextWriter writer = new StringWriter())
        {
            dataTable_company.WriteXml(writer);
            xmlStr = writer.ToString();
        }
        //Serialize into XmlString
        return xmlStr;
    }




    /// <summary>
    /// Returns every holiday, with the date already formatted by the database.
    /// </summary>
    [WebMethod]
    public string HolidayList(string loginname, string username)
    {
        String xmlStr = "";
        DataTable dataTable_company = null;

        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }


        // Conversion style 103 renders the date as dd/mm/yyyy text in a char(10) column, so the
        // client receives a string rather than a date value.
        dataTable_company = Database.ExecuteTextDataTable(connstr, "Select HolidayName,convert(char(10),HolidayDate,103) as HolidayDate  from  Mst_Holiday  order by HolidayDate  asc ");


        dataTable_company.TableName = "listrow";
        dataTable_company.TableName = "listrow";
        using (TextWriter writer = new StringWriter())
        {
            dataTable_company.WriteXml(writer);
            xmlStr = writer.ToString();
        }
        //Serialize into XmlString
        return xmlStr;
    }


    /// <summary>
    /// Proposes the next device number: the highest MachineNo plus one. If the table holds
    /// MachineNo values 3 and 7, the result is "8". If the table is empty, isnull turns the missing
    /// maximum into 1 and the result is "2". Before that it tries to add the In_out column and
    /// ignores the failure when the column already exists.
    /// </summary>
    [WebMethod]
    public string GetLastDeviceid(string loginname, string username)
    {
        string returnstr = "";

        string connstr = "";

        DataTable dataTable;

        if (loginname == "5550100100")
        {
            connstr = setcon();
            try
            {
                // Any exception from the ALTER is swallowed, so the method still runs on a
                // database that already has In_out. This adds the column as varchar(20), while
                // AddDevice adds it as varchar(60); whichever runs first sets the width.
                Database.ExecuteTextDataTable(connstr, "Alter Table mst_machineType1 Add In_out varchar(20) ");
            }

            catch (Exception)
            {
            }


            dataTable = Database.ExecuteTextDataTable(connstr, " Select  isnull(Max(MachineNo),1) as DeviceId  from mst_machineType1");
            if (dataTable.Rows.Count > 0)
            {
                // int.Parse requires the maximum MachineNo to be numeric text; a non-numeric value
                // makes this throw.
                int value = int.Parse(dataTable.Rows[0]["DeviceId"].ToString().Trim()) + 1;
                returnstr = value.ToString();
            }
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());

            try
            {
                Database.ExecuteTextDataTable(connstr, "Alter Table mst_machineType1 Add In_out varchar(20) ");
            }

            catch (Exception)
            {
            }


            DataTable dataTable1 = Database.ExecuteTextDataTable(connstr, " Select  isnull(Max(MachineNo),1) as DeviceId  from mst_machineType1");
            if (dataTable1.Rows.Count > 0)
            {
                int value = int.Parse(dataTable1.Rows[0]["DeviceId"].ToString().Trim()) + 1;
                returnstr = value.ToString();
            }
        }

        return returnstr;
    }


    /// <summary>
    /// Inserts one device row into mst_machineType1 for the named branch and returns a fixed
    /// success message. Deviceno is stored both as MachineNo and as IsDyndns. Port and In_out are
    /// stored empty, pwd is stored as '0' and UserId as 0.
    /// </summary>
    [WebMethod]
    public string AddDevice(string loginname, string username,string Deviceno,string srno,string ip,string machinetype,string branch)
    {
        string returnstr = "";

        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();

            string branchid = "0";

            DataTable dataTablebr = Database.ExecuteTextDataTable(connstr, "Select * from  Mst_Branch where Branch_name='" + EscapeSqlText(branch.Trim()) +"' ");

            // The branch name must exist: Rows[0] throws when the lookup returns no row, and in
            // that case nothing is inserted on this path.
            branchid = dataTablebr.Rows[0]["Branchid"].ToString();

            try
            {
                // The failure is ignored when In_out already exists, so the insert below can
                // always name that column.
                Database.ExecuteText(connstr, "Alter Table dbo.mst_machineType1 add In_out varchar(60)");
            }

            catch (Exception)
            {
            }


            string con = connstr;

            Database.ExecuteText(con, "Insert into dbo.mst_machineType1(MachineNo,MachineType,MachineIp,Port,pwd,BranchId,UserId,IsDyndns,In_out) Values('" + EscapeSqlText(Deviceno) + "','" + EscapeSqlText(machinetype.Trim()) + "','"+EscapeSqlText(ip)+"','','0'," + branchid +",0,'"+ EscapeSqlText(Deviceno) +"','')");

            returnstr = "Device Add Successfully";
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;




            // The MachineDetails insert runs against the configured connection string before
            // WithLoginName adapts it, so the row lands in that database rather than in the
            // per-login one.
            string mstrcon = connstr;

            string branchid = "0";

            // Domain stores the configured connection string with the text selmeliowebuser
            // replaced by the trimmed login name, and srno stores Deviceno. Because this runs
            // before the branch lookup, an unknown branch name still leaves this row inserted.
            Database.ExecuteText(mstrcon, "Insert Into MachineDetails(Domain,srno) Values('" + EscapeSqlText(connstr.Replace("selmeliowebuser", loginname.Trim())) +"','"+ EscapeSqlText(Deviceno) +"')");

            connstr = WithLoginName(connstr, loginname.Trim());
            DataTable dataTablebr = Database.ExecuteTextDataTable(connstr, "Select * from  Mst_Branch where Branch_name='" + EscapeSqlText(branch.Trim()) + "' ");

            // As on the other path, a missing branch makes Rows[0] throw, and the device row is
            // then not inserted.
            branchid = dataTablebr.Rows[0]["Branchid"].ToString();


            try
            {
                Database.ExecuteText(connstr, "Alter Table dbo.mst_machineType1 add In_out varchar(60)");
            }

            catch (Exception)
            {
            }


            Database.ExecuteText(connstr, "Insert into dbo.mst_machineType1(MachineNo,MachineType,MachineIp,Port,pwd,BranchId,UserId,IsDyndns,In_out) Values('" + EscapeSqlText(Deviceno) + "','" + EscapeSqlText(machinetype.Trim()) + "','" + EscapeSqlText(ip) + "','','0'," + branchid + ",0,'" + EscapeSqlText(Deviceno) + "','')");


            returnstr = "Device Add Successfully";


        }
       

        return returnstr;
    }

    /// <summary>
    /// Returns machines with their branch names, ordered by MachineNo. The comma join keeps only
    /// machines whose branchid matches an existing branch, so a machine with no matching branch is
    /// left out.
    /// </summary>
    [WebMethod]
    public string getDeviceList(string loginname, string username)
    {
        String xmlStr = "";
        DataTable dataTable_company = null;

        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }


        dataTable_company = Database.ExecuteTextDataTable(connstr, "Select MachineId,MachineNo,MachineType,MachineIp,Port,Branch_Name from dbo.mst_machineType1 m , dbo.mst_branch b where m.branchid=b.branchId order BY MachineNo ");


        dataTable_company.TableName = "listrow";
        dataTable_company.TableName = "listrow";
        using (TextWriter writer = new StringWriter())
        {
            dataTable_company.WriteXml(writer);
            xmlStr = writer.ToString();
        }
        //Serialize into XmlString
        return xmlStr;
    }



    /// <summary>
    /// Passes the leave code and name to TelreVo.BusinessObject.InsertMst_LeaveTypeandroid, along
    /// with fixed values for the remaining arguments and the chosen connection string. The
    /// single-element result "Inserted" is returned whenever that call completes without throwing.
    /// </summary>
    [WebMethod]
    public string[] Insert_Leave(string loginname, string username, string leavecode, string leavename)
    {
        string[] output=new string[1];
        
        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }

        TelreVo.BusinessObject.InsertMst_LeaveTypeandroid(leavecode, leavename,false, false, false, "", 0.0m, 0.0m, 0.0m, 0.0m, 0.0m, false, 1, connstr);
        output[0] = "Inserted";
        return output;

    }

    /// <summary>
    /// Returns location punches for one day within the user's permitted branches, newest first. It
    /// returns null when no user row matches the username.
    /// </summary>
    [WebMethod]
    public DataTable Gps_Punchlist(string loginname, string username, string Entrydate)
    {
        DataTable deviceData = null;
        string connstr = "";

        if (loginname == "5550100100")
        {
            connstr = setcon();
        }
        else
        {
            connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connstr = WithLoginName(connstr, loginname.Trim());
        }




        // The username is trimmed before the lookup here, unlike the lookups in the list methods.
        DataTable dataTable1 = Database.ExecuteTextDataTable(connstr, "Select * from  Mst_user Where  User_Login_Id='" + EscapeSqlText(username.Trim()) + "'");
        if (dataTable1.Rows.Count > 0)
        {
            string comp = dataTable1.Rows[0]["Branch_per"].ToString();

            // Branch_per must not be empty, because reading the last character of an empty string
            // throws. One trailing comma is removed so the IN list stays valid; for example "1,2,"
            // becomes "1,2".
            char lastletter = comp[comp.Length - 1];
            if (lastletter.ToString() == ",")
            {
                comp = comp.Remove(comp.Length - 1);
            }

            // Entrydate is compared with the punch date converted by style 112, so it must be
            // given as yyyymmdd text. Only punches with an image, with null Temp2 and with null
            // AttendanceType are returned. Dates go out as dd/mm/yyyy and times as hh:mm.
            deviceData = Database.ExecuteTextDataTable(connstr, " Select t.id, e.empname,e.Empcode,COnvert(Char(10),t.Punchdatetime,103) as PunchDate,convert(char(5),t.PunchDatetime,108) as Time1,location,Remark1 from Tran_ManualPunch_loc  T,Mst_Employee E Where t.cardno = e.cardNo   and e.BranchId in(" + comp + ")   And  Temp2 is NUll and  COnvert(Char(10), t.Punchdatetime, 112) = '" + EscapeSqlText(Entrydate) + "'   And ImageData is not null  and AttendanceType is null  Order By  Punchdatetime  Desc  ");
            // A DataTable needs a table name to be serialized as a web method return value, so the
            // table is named before it is returned.
            deviceData.TableName = "ss";
        }
        return deviceData;
    }
}
