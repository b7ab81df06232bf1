/*
 * Serves name/value lists to AJAX Control Toolkit cascading drop-downs, callable from page script
 * through the ScriptService attribute. Most methods take a DataTable from a BusinessObject query
 * and turn each row into one entry, with column 1 as the display text and column 0 as the value,
 * in the table's row order. BindCompany and BindBranch instead query through
 * Database.ExecuteTextDataTable. They use the connection string in Session["con"] and limit rows
 * to the ID lists held in Session["Company_per"] and Session["Branch_per"], which ToIdList reduces
 * to plain integers first. Those session keys must be set before these methods run.
 * SelectMst_approvedStatus alone builds a fixed list without any query.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using AjaxControlToolkit;
using TelreVo;
using System.Collections.Specialized;

/// <summary>
/// Every method here has the signature a CascadingDropDown calls, (knownCategoryValues, category)
/// returning CascadingDropDownNameValue[], so any of them can be named as a drop-down's
/// ServiceMethod.
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[System.Web.Script.Services.ScriptService]
public class WebService : System.Web.Services.WebService
{

    public WebService()
    {
    }

    /// <summary>
    /// Rebuilds a comma-separated ID list so that only integers are kept, because the result is
    /// pasted straight into an SQL IN (...) clause by BindCompany and BindBranch. For example, " 3,
    /// x,007" gives "3,7": parts are trimmed, "x" fails to parse and is dropped, and "007" is
    /// written back as 7.
    /// </summary>
    private static string ToIdList(string ids)
    {
        List<string> parts = new List<string>();
        // A null ids throws NullReferenceException here, and both callers pass Session values
        // through ToString(), so a missing session key fails one step earlier.
        foreach (string part in ids.Split(','))
        {
            int id;
            // TryParse rejects blanks, words and values outside the int range, so "99999999999" is
            // dropped rather than overflowing.
            if (int.TryParse(part.Trim(), out id))
                parts.Add(id.ToString());
        }
        // If nothing parses, for example an empty string, the list is empty and the result is "",
        // which leaves the IN clause with nothing between its parentheses.
        return string.Join(",", parts);
    }

    /// <summary>
    /// Unlike BindCompany, this list is not filtered by Session["Company_per"], but it needs the
    /// session: BusinessObject reads the connection string from Session["con"].
    /// </summary>
    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectCompanyList(string knownCategoryValues, string category)
    {
        {
            // The whole company table comes back unfiltered; per-user limits apply only in
            // BindCompany.
            System.Data.DataTable dt = BusinessObject.SelectMst_CompanyList();
            List<CascadingDropDownNameValue> retCompany = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Column 1 is the text shown in the drop-down and column 0 is the value posted
                // back, so the query behind SelectMst_CompanyList must return the ID first and the
                // name second.
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                retCompany.Add(new CascadingDropDownNameValue(name, value));
            }
            // An empty table gives an empty array, which leaves the drop-down with no choices.
            return retCompany.ToArray();
        }
    }

    /// <summary>
    /// EnableSession is required here because the method reads Session, as it is on the lists of
    /// this class, whose BusinessObject methods read Session["con"].
    /// </summary>
    [System.Web.Services.WebMethod(Description = "Per session Hit Counter", EnableSession = true)]
    public CascadingDropDownNameValue[] BindCompany(string knownCategoryValues, string category)
    {
        {
            System.Data.DataTable dt;
            // Only companies whose ID is in the session's permission list are returned, ordered by
            // CompanyId. For example, a Company_per of "2,5" gives rows for companies 2 and 5. The
            // two selected columns put the ID at index 0 and the name at index 1, matching the
            // reads below.
            dt = Database.ExecuteTextDataTable(Session["con"].ToString(), " SELECT CompanyId,CompanyName  FROM [Mst_Company]  where companyId in(" + ToIdList(Session["Company_per"].ToString()) + ") Order by [CompanyId] ");
            List<CascadingDropDownNameValue> retCompany = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string value = dt.Rows[i][0].ToString();
                string name = dt.Rows[i][1].ToString();
                retCompany.Add(new CascadingDropDownNameValue(name, value));
            }
            return retCompany.ToArray();
        }
    }

    [System.Web.Services.WebMethod(Description = "Per session Hit Counter", EnableSession = true)]
    public CascadingDropDownNameValue[] BindBranch(string knownCategoryValues, string category)
    {
        // The toolkit passes the parent drop-downs' current choices as "Category:value;" pairs, so
        // "Company:5;" becomes a dictionary with Cate["Company"] = "5".
        StringDictionary Cate = CascadingDropDown.ParseKnownCategoryValuesString(knownCategoryValues);
        int Companyid;
        // If no "Company" entry exists, the indexer yields null and Convert.ToInt32 returns 0,
        // which picks the first branch below. A non-numeric value throws FormatException.
        Companyid = Convert.ToInt32(Cate["Company"]);

        // A Companyid of 0 lists every permitted branch regardless of company, and any other value
        // lists only that company's permitted branches.
        if (Companyid == 0)
        {
            System.Data.DataTable dt;
            // DISTINCT on (Branchid, Branch_Name) collapses repeated rows, and the branches are
            // ordered by Branchid. The set is limited to the IDs in Session["Branch_per"].
            dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select Distinct Branchid,Branch_Name from Mst_Branch where BranchId in(" + ToIdList(Session["Branch_per"].ToString()) + ") order By Branchid ");
            List<CascadingDropDownNameValue> retBranch = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string value = dt.Rows[i][0].ToString();
                string name = dt.Rows[i][1].ToString();


                retBranch.Add(new CascadingDropDownNameValue(name, value));
            }
            return retBranch.ToArray();
        }
        else
        {
            System.Data.DataTable dt;
            // Companyid is an int, so its text can only be digits and a sign. Because this query
            // selects *, indexes 0 and 1 are the first two columns of Mst_Branch in table order,
            // unlike the named columns in the query above, and no ORDER BY is given.
            dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from Mst_Branch  where CompanyID=" + Companyid + " And BranchId in(" + ToIdList(Session["Branch_per"].ToString()) + ")");
            List<CascadingDropDownNameValue> retBranch = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string value = dt.Rows[i][0].ToString();
                string name = dt.Rows[i][1].ToString();
                retBranch.Add(new CascadingDropDownNameValue(name, value));
            }
            return retBranch.ToArray();
        }
    }


    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectDepartmentList(string knownCategoryValues, string category)
    {
        {
            // Same row-to-entry mapping as SelectCompanyList: column 1 is the text and column 0 is
            // the value.
            System.Data.DataTable dt = BusinessObject.SelectMst_DepartmentList();
            List<CascadingDropDownNameValue> retDepartment = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                retDepartment.Add(new CascadingDropDownNameValue(name, value));
            }
            return retDepartment.ToArray();
        }
    }

    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectBranchList(string knownCategoryValues, string category)
    {
        {
            // This list is not limited by Session["Branch_per"], unlike BindBranch.
            System.Data.DataTable dt = BusinessObject.SelectMst_BranchList();
            List<CascadingDropDownNameValue> retBranch = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                retBranch.Add(new CascadingDropDownNameValue(name, value));
            }
            return retBranch.ToArray();
        }
    }

    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectBankList(string knownCategoryValues, string category)
    {
        {
            // Bank entries come from SelectMst_BankList, with its first column as the value and
            // its second as the text.
            System.Data.DataTable dt = BusinessObject.SelectMst_BankList();
            List<CascadingDropDownNameValue> retBank = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                retBank.Add(new CascadingDropDownNameValue(name, value));
            }
            return retBank.ToArray();
        }
    }

    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectGradeList(string knownCategoryValues, string category)
    {
        {
            // Grade entries use the same column order: ID at index 0, name at index 1.
            System.Data.DataTable dt = BusinessObject.SelectMst_GradeList();
            List<CascadingDropDownNameValue> retGrade = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                retGrade.Add(new CascadingDropDownNameValue(name, value));
            }
            return retGrade.ToArray();
        }
    }

    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectEmploymentTypeList(string knownCategoryValues, string category)
    {
        {
            // One drop-down entry is made for each row of the employment type table, in the order
            // the query returns them.
            System.Data.DataTable dt = BusinessObject.SelectMst_EmploymentTypeList();
            List<CascadingDropDownNameValue> retEmploymentType = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                retEmploymentType.Add(new CascadingDropDownNameValue(name, value));
            }
            return retEmploymentType.ToArray();
        }
    }

    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectDesigntionList(string knownCategoryValues, string category)
    {
        {
            // Designation entries come from SelectMst_DesignationList, with the usual column
            // order.
            System.Data.DataTable dt = BusinessObject.SelectMst_DesignationList();
            List<CascadingDropDownNameValue> retDesigntion = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                retDesigntion.Add(new CascadingDropDownNameValue(name, value));
            }
            return retDesigntion.ToArray();
        }
    }

    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectHolidayList(string knownCategoryValues, string category)
    {
        {
            // The entries come from the leave type list, the same source used by
            // SelectLeaveTYpeList and SelectMst_Leave_Name, so all three return identical lists.
            System.Data.DataTable dt = BusinessObject.SelectMst_LeaveTypeList();
            List<CascadingDropDownNameValue> retHoliday = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                retHoliday.Add(new CascadingDropDownNameValue(name, value));
            }
            return retHoliday.ToArray();
        }
    }

    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectShiftDetailList(string knownCategoryValues, string category)
    {
        {
            // Shift entries come from SelectMst_ShiftList; SelectMst_Shift_List1 and
            // SelectMst_ShiftDetails_ForEmpHday each use a separate shift query.
            System.Data.DataTable dt = BusinessObject.SelectMst_ShiftList();
            List<CascadingDropDownNameValue> retShiftDetail = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                retShiftDetail.Add(new CascadingDropDownNameValue(name, value));
            }
            return retShiftDetail.ToArray();
        }
    }

    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectSectionList(string knownCategoryValues, string category)
    {
        {
            // Section entries use the same column order: ID at index 0, name at index 1.
            System.Data.DataTable dt = BusinessObject.SelectMst_SectionList();
            List<CascadingDropDownNameValue> retSection = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                retSection.Add(new CascadingDropDownNameValue(name, value));
            }
            return retSection.ToArray();
        }
    }

    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectLeaveTYpeList(string knownCategoryValues, string category)
    {
        {
            // Same source as SelectHolidayList and SelectMst_Leave_Name.
            System.Data.DataTable dt = BusinessObject.SelectMst_LeaveTypeList();
            List<CascadingDropDownNameValue> retleaveType = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                retleaveType.Add(new CascadingDropDownNameValue(name, value));
            }
            return retleaveType.ToArray();
        }
    }
    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectShiftTypeList(string knownCategoryValues, string category)
    {
        {
            // Shift types come from Select_ShifttypeList, with column 0 as the value and column 1
            // as the text.
            System.Data.DataTable dt = BusinessObject.Select_ShifttypeList();
            List<CascadingDropDownNameValue> retshifttypeList = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                retshifttypeList.Add(new CascadingDropDownNameValue(name, value));
            }
            return retshifttypeList.ToArray();
        }
    }

    public CascadingDropDownNameValue[] SelectweekdaysList(string knownCategoryValues, string category)
    {
        {
            // Weekday entries come from Select_weekdaysList, mapped the same way as the other
            // lists.
            System.Data.DataTable dt = BusinessObject.Select_weekdaysList();
            List<CascadingDropDownNameValue> retWeekdays = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                retWeekdays.Add(new CascadingDropDownNameValue(name, value));
            }
            return retWeekdays.ToArray();
        }
    }

    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectweekdayNamesList(string knownCategoryValues, string category)
    {
        {
            // Weekday name entries come from a separate query, Select_weekdayNamesList, with the
            // same column order.
            System.Data.DataTable dt = BusinessObject.Select_weekdayNamesList();
            List<CascadingDropDownNameValue> retWeekdayNames = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                retWeekdayNames.Add(new CascadingDropDownNameValue(name, value));
            }
            return retWeekdayNames.ToArray();
        }
    }

    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectIIWOtypeList(string knownCategoryValues, string category)
    {
        {
            // Entries come from Select_IIWOtypeList, with the value from column 0 and the text
            // from column 1.
            System.Data.DataTable dt = BusinessObject.Select_IIWOtypeList();
            List<CascadingDropDownNameValue> retIIWOType = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                retIIWOType.Add(new CascadingDropDownNameValue(name, value));
            }
            return retIIWOType.ToArray();
        }
    }

    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectMst_EmpOfficeTimeList(string knownCategoryValues, string category)
    {
        {
            // Office time entries take their display text from column 1 and their value from
            // column 0.
            System.Data.DataTable dt = BusinessObject.SelectMst_EmpOfficeTimeList();
            List<CascadingDropDownNameValue> OfficetimeList = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                OfficetimeList.Add(new CascadingDropDownNameValue(name, value));
            }
            return OfficetimeList.ToArray();
        }
    }


    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectMst_MachineTypeList(string knownCategoryValues, string category)
    {
        {
            // Machine type entries come from SelectMst_MachineTypeList, one per row.
            System.Data.DataTable dt = BusinessObject.SelectMst_MachineTypeList();
            List<CascadingDropDownNameValue> retMachineType = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                retMachineType.Add(new CascadingDropDownNameValue(name, value));
            }
            return retMachineType.ToArray();
        }
    }

    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectMst_Shift_List1(string knownCategoryValues, string category)
    {
        {
            // Entries come from SelectMst_ShiftList1, a separate shift query from the one in
            // SelectShiftDetailList.
            System.Data.DataTable dt = BusinessObject.SelectMst_ShiftList1();
            List<CascadingDropDownNameValue> details = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                details.Add(new CascadingDropDownNameValue(name, value));
            }
            return details.ToArray();
        }
    }



    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectMst_UserList(string knownCategoryValues, string category)
    {
        {
            // User entries show column 1 and post back column 0 of SelectMst_UserList.
            System.Data.DataTable dt = BusinessObject.SelectMst_UserList();
            List<CascadingDropDownNameValue> details = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                details.Add(new CascadingDropDownNameValue(name, value));
            }
            return details.ToArray();
        }
    }

    /// <summary>
    /// This method reads neither Session nor the database, so it is declared without EnableSession.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] SelectMst_approvedStatus(string knownCategoryValues, string category)
    {
        {
            List<CascadingDropDownNameValue> details = new List<CascadingDropDownNameValue>();
            // The loop runs exactly twice, giving "UnApproved" with value "0" and then "Approved"
            // with value "1", in that order.
            for (int i = 0; i <= 1; i++)
            {
                if (i == 0)
                {
                    string name = "UnApproved";
                    details.Add(new CascadingDropDownNameValue(name, "0"));
                }
                if (i == 1)
                {
                    string name = "Approved";
                    details.Add(new CascadingDropDownNameValue(name, "1"));
                }
            }
            return details.ToArray();
        }
    }

    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectMst_ShiftDetails_ForEmpHday(string knownCategoryValues, string category)
    {
        {
            // Shift entries for this list come from SelectMst_ShiftListforEmpHalfday, mapped with
            // the usual column order.
            System.Data.DataTable dt = BusinessObject.SelectMst_ShiftListforEmpHalfday();
            List<CascadingDropDownNameValue> shiftDetails = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                shiftDetails.Add(new CascadingDropDownNameValue(name, value));
            }
            return shiftDetails.ToArray();
        }
    }

    [WebMethod(EnableSession = true)]
    public CascadingDropDownNameValue[] SelectMst_Leave_Name(string knownCategoryValues, string category)
    {
        {
            // The same leave type list as SelectLeaveTYpeList and SelectHolidayList, under another
            // method name.
            System.Data.DataTable dt = BusinessObject.SelectMst_LeaveTypeList();
            List<CascadingDropDownNameValue> retLeaveName = new List<CascadingDropDownNameValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i][1].ToString();
                string value = dt.Rows[i][0].ToString();
                retLeaveName.Add(new CascadingDropDownNameValue(name, value));
            }
            return retLeaveName.ToArray();
        }
    }
}
