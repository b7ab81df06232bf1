/*
 * Provides helpers for ASP.NET Web Forms pages: it builds report header and footer HTML from the
 * current session, selects or locks controls, pads slash-separated dates, spells integers in
 * English words, runs a stored procedure into a DataSet and empties directories. Several methods
 * read HttpContext.Current, so they need a live request with a session. NumbersToWords drives
 * GroupPartToWords, and both only read the three word arrays. Failures during control and
 * directory work are logged through Log and the static log4net logger instead of being thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using log4net;

public class clsServices
{

    /// <summary>
    /// One logger for the class, named after clsServices, shared by every instance and used by Log.
    /// </summary>
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    public clsServices()
	{
	}

    public string URL_MASTERS; 
    public string URL_TRANSACTION; 
    public string LoginUser; 
    public string LoginPassword; 

    public string FormName; 
    public string ControlName; 

    public string SQLString; 

    public string VisitorsIPAddr;

    //***Variables For Number To Words***
    private String[] _lowNamesArray = new string[20] { "", "One ", "Two ", "Three ", "Four ", "Five ", "Six ", "Seven ", "Eight ", "Nine ", "Ten ", "Eleven ", "Twelve ", "Thirteen ", "Fourteen ", "Fifteen ", "Sixteen ", "Seventeen ", "Eighteen ", "Nineteen " };

    /// <summary>
    /// Indexed by the tens digit. Entries 0 and 1 are empty because values under 20 are taken whole
    /// from _lowNamesArray.
    /// </summary>
    private String[] _tensNamesArray = new string[10] { "", "", "Twenty ", "Thirty ", "Forty ", "Fifty ", "Sixty ", "Seventy ", "Eighty ", "Ninety " };

    /// <summary>
    /// Indexed by the three-digit group counting from the right. An int tops out at 2,147,483,647,
    /// so group 3 is the largest ever needed.
    /// </summary>
    private String[] _groupNamesArray = new string[4] { "", "Thousand ", "Million ", "Billion " };

    public string StrCon_Report;
    
    

    /// <summary>
    /// Writes at Info level with a "--&gt; " prefix; the catch blocks in this class use it to
    /// record exceptions.
    /// </summary>
    public static void Log(string Msg)
    {
        

        log.Info("--> " + Msg);

    }
   
    public bool blnPrintFooter;

    //Report Buttons Variables
    public bool blnRepButtons;
    public bool blnCancel;
    public bool blnAttachLogFile;

    //Header Information For The Report
    public string reportcomname;
    public string reportaddr1;
    public string reportaddr2;
    public string reportaddr3;
    public string reportaddr4;
    public string reportphone;
    public string reportfax;
    public string reportemail;
    public string reportcst;
    public string reporttin;
    public string reportecc;
    public string reportgstno;
    public string reporturl;
    public string reportLocation;


    /// <summary>
    /// Returns the header HTML when pblnHeader is true and the footer HTML when pblnFooter is true,
    /// header first. When both are false it returns an empty string.
    /// </summary>
    public string PageBreak(bool pblnHeader, bool pblnFooter, int pintLeftMargin,string pstrReportTitle,string pstrReportPeriod,string pstrFilterCriteria,string pstrEmployeeType, string pstrBranch,string pstrLocation,string pstrDepartment,string pstrGrade, string pstrCategory,string pstrEmployee)
    {
        
        //-- Start: Insert PageBreak --
        string strPageBreak;
        strPageBreak = "";
        if (pblnHeader == true)
        {
            // The header begins with the session's FormName text, placed before the opening div.
            strPageBreak = Convert.ToString(HttpContext.Current.Session["FormName"]);
            strPageBreak = strPageBreak + "<div align=\"center\"><table width=\"98%\">";
            strPageBreak = strPageBreak + "<tr style=''FONT-SIZE:0.8em'' valign=\"top\">";
            strPageBreak = strPageBreak + "<td align=\"left\">";
            strPageBreak = strPageBreak + "<table>";
            strPageBreak = strPageBreak + "<tr><td align=\"left\" colspan=2><b>" + Convert.ToString(HttpContext.Current.Session["Branch_Name"]) + "</b></td></tr>";
            strPageBreak = strPageBreak + "<tr><td align=\"left\" colspan=2>" + Convert.ToString(HttpContext.Current.Session["Branch_Name"])+ "</td></tr>";
            // A missing session value becomes an empty string through Convert.ToString, so the
            // label rows still appear with blank values.
            strPageBreak = strPageBreak + "<tr><td align=\"left\">PinCode:</td><td align=\"left\">" + Convert.ToString(HttpContext.Current.Session["Branch_Pin"]) + "</td></tr>";
            strPageBreak = strPageBreak + "<tr><td align=\"left\">Tel:</td><td align=\"left\">" + Convert.ToString(HttpContext.Current.Session["Branch_Phone"])+ "</td></tr>";
            strPageBreak = strPageBreak + "<tr><td align=\"left\">Email:</td><td align=\"left\">" + Convert.ToString(HttpContext.Current.Session["Branch_Email"]) + "</td></tr>";
            strPageBreak = strPageBreak + "<tr><td align=\"left\">URL:</td><td align=\"left\">" + Convert.ToString(HttpContext.Current.Session["Branch_url"])+ "</td></tr>";
            strPageBreak = strPageBreak + "</table>";    
            strPageBreak = strPageBreak + "</td>";
            
            strPageBreak = strPageBreak + "<td align=\"right\">";
            // The logo path joins the Root_Path and CompanyLogo session values directly, with
            // nothing inserted between them. The image is fixed at 47 by 45 pixels.
            strPageBreak = strPageBreak + "<img src=''" + HttpContext.Current.Session["Root_Path"] + HttpContext.Current.Session["CompanyLogo"] + "'' width=\"47\" height=\"45\">";
            strPageBreak = strPageBreak + "</td>";
            strPageBreak = strPageBreak + "</tr>";
            strPageBreak = strPageBreak + "</table></div>";

            //Report Title
            strPageBreak = strPageBreak + "<div align=\"center\"><table  width=\"98%\" style=''FONT-SIZE:0.8em''>";

            // The title, period and filter rows are emitted only for non-empty text. A null passes
            // the check and yields an empty bold row, since concatenating null adds nothing.
            if(pstrReportTitle != "")
            {
                strPageBreak = strPageBreak + "<tr valign=\"top\">";
                strPageBreak = strPageBreak + "<td align=\"center\">";
                strPageBreak = strPageBreak + "<b>"+pstrReportTitle+"</b>";
                strPageBreak = strPageBreak + "</td>";
                strPageBreak = strPageBreak + "</tr>";
            }

            if(pstrReportPeriod != "")
            {
                strPageBreak = strPageBreak + "<tr valign=\"top\">";
                strPageBreak = strPageBreak + "<td align=\"center\">";
                strPageBreak = strPageBreak + "<b>" + pstrReportPeriod+"</b>";
                strPageBreak = strPageBreak + "</td>";
                strPageBreak = strPageBreak + "</tr>";
            }

            if (pstrFilterCriteria != "")
            {
                strPageBreak = strPageBreak + "<tr valign=\"top\">";
                strPageBreak = strPageBreak + "<td align=\"center\">";
                strPageBreak = strPageBreak + "<b>" + pstrFilterCriteria+"</b>";
                strPageBreak = strPageBreak + "</td>";
                strPageBreak = strPageBreak + "</tr>";

            }


            // Employee type uses "0" to mean no filter, while branch, department, category, grade
            // and employee use "All". Passing "All" for employee type prints the literal text All.
            if (pstrEmployeeType != "0")
            {
                strPageBreak = strPageBreak + "<tr valign=\"top\">";
                strPageBreak = strPageBreak + "<td align=\"center\">";
                strPageBreak = strPageBreak + "<b>" + pstrEmployeeType + "</b>";
                strPageBreak = strPageBreak + "</td>";
                strPageBreak = strPageBreak + "</tr>";
            }
            else
            {
                strPageBreak = strPageBreak + "<tr valign=\"top\">";
                strPageBreak = strPageBreak + "<td align=\"center\">";
                strPageBreak = strPageBreak + "<b>EMPLOYEE Type : All </b>";
                strPageBreak = strPageBreak + "</td>";
                strPageBreak = strPageBreak + "</tr>";
            }

            // Any value other than "All" is printed as given, with no label prefix added, unlike
            // defaults such as "BRANCH : All".
            if (pstrBranch != "All")
            {
                strPageBreak = strPageBreak + "<tr valign=\"top\">";
                strPageBreak = strPageBreak + "<td align=\"center\">";
                strPageBreak = strPageBreak + "<b>" + pstrBranch + "</b>";
                strPageBreak = strPageBreak + "</td>";
                strPageBreak = strPageBreak + "</tr>";
            }
            else
            {
                strPageBreak = strPageBreak + "<tr valign=\"top\">";
                strPageBreak = strPageBreak + "<td align=\"center\">";
                strPageBreak = strPageBreak + "<b>BRANCH : All </b>";
                strPageBreak = strPageBreak + "</td>";
                strPageBreak = strPageBreak + "</tr>";
            }

            if (pstrDepartment != "All")
            {
                strPageBreak = strPageBreak + "<tr valign=\"top\">";
                strPageBreak = strPageBreak + "<td align=\"center\">";
                strPageBreak = strPageBreak + "<b>" + pstrDepartment + "</b>";
                strPageBreak = strPageBreak + "</td>";
                strPageBreak = strPageBreak + "</tr>";
            }
            else
            {
                strPageBreak = strPageBreak + "<tr valign=\"top\">";
                strPageBreak = strPageBreak + "<td align=\"center\">";
                strPageBreak = strPageBreak + "<b>DEPARTMENT : All </b>";
                strPageBreak = strPageBreak + "</td>";
                strPageBreak = strPageBreak + "</tr>";
            }

            if (pstrCategory != "All")
            {
                strPageBreak = strPageBreak + "<tr valign=\"top\">";
                strPageBreak = strPageBreak + "<td align=\"center\">";
                strPageBreak = strPageBreak + "<b>" + pstrCategory + "</b>";
                strPageBreak = strPageBreak + "</td>";
                strPageBreak = strPageBreak + "</tr>";
            }
            else
            {
                strPageBreak = strPageBreak + "<tr valign=\"top\">";
                strPageBreak = strPageBreak + "<td align=\"center\">";
                strPageBreak = strPageBreak + "<b>CATEGORY : All </b>";
                strPageBreak = strPageBreak + "</td>";
                strPageBreak = strPageBreak + "</tr>";
            }

            if (pstrGrade != "All")
            {
                strPageBreak = strPageBreak + "<tr valign=\"top\">";
                strPageBreak = strPageBreak + "<td align=\"center\">";
                strPageBreak = strPageBreak + "<b>" + pstrGrade + "</b>";
                strPageBreak = strPageBreak + "</td>";
                strPageBreak = strPageBreak + "</tr>";
            }
            else
            {
                strPageBreak = strPageBreak + "<tr valign=\"top\">";
                strPageBreak = strPageBreak + "<td align=\"center\">";
                strPageBreak = strPageBreak + "<b>GRADE : All </b>";
                strPageBreak = strPageBreak + "</td>";
                strPageBreak = strPageBreak + "</tr>";
            }

            if (pstrEmployee != "All")
            {
                strPageBreak = strPageBreak + "<tr valign=\"top\">";
                strPageBreak = strPageBreak + "<td align=\"center\">";
                strPageBreak = strPageBreak + "<b>" + pstrEmployee + "</b>";
                strPageBreak = strPageBreak + "</td>";
                strPageBreak = strPageBreak + "</tr>";
            }
            else
            {
                strPageBreak = strPageBreak + "<tr valign=\"top\">";
                strPageBreak = strPageBreak + "<td align=\"center\">";
                strPageBreak = strPageBreak + "<b>EMPLOYEE : All </b>";
                strPageBreak = strPageBreak + "</td>";
                strPageBreak = strPageBreak + "</tr>";
            }

            strPageBreak = strPageBreak + "</table></div>";
        }

        // The footer is a three-cell row: generated-by text or a warning on the left, a blank
        // middle, and an empty span on the right.
        if (pblnFooter == true)
        {
            //Footer
            strPageBreak = strPageBreak + "<div align=\"center\">";
            strPageBreak = strPageBreak + "<hr width=\"100%\" height=\"0\">";

            strPageBreak = strPageBreak + "<table width=\"98%\">";
            strPageBreak = strPageBreak + "<tr>";

            strPageBreak = strPageBreak+"<td width=\"25%\" valign=\"bottom\" align=\"left\" style=\"font-size: 8pt;\">";
            // An Administrator user gets an empty left cell. For other users, a Branch_Code of -1
            // replaces the generated-by line with a red warning; a missing Branch_Code converts to
            // 0 and still gets the generated-by line.
            if (Convert.ToString(HttpContext.Current.Session["UserName"]) != "Administrator")
            {
                if (Convert.ToInt32(HttpContext.Current.Session["Branch_Code"]) != -1)
                {
                    // The timestamp is DateTime.Now formatted with the server's current culture.
                    strPageBreak = strPageBreak + "Generated BY : " + HttpContext.Current.Session["UserName"] + " At "+System.DateTime.Now.ToString();            
                }
                else
                {
                    strPageBreak = strPageBreak + "<font color=\"red\" style=\"font-size: 8pt;\">***Warning:Database Connectivity Is Lost. Report Contains Incorrect Information***</font>";
                }
            }

            strPageBreak = strPageBreak+"</td>";

            strPageBreak = strPageBreak + "<td width=\"50%\" valign=\"bottom\" style=\"font-size: 8pt;\">&nbsp;</td>";

            strPageBreak = strPageBreak + "<td  width=\"23%\" valign=\"bottom\" align=\"right\" style=\"font-size: 8pt;\">";
            strPageBreak = strPageBreak + " <span ></span> ";
            strPageBreak = strPageBreak + "</td>";

            strPageBreak = strPageBreak + "</tr>";

            strPageBreak = strPageBreak + "</table>";
            strPageBreak = strPageBreak + "</div>";
        }
        //--- Return the Page Break ---
        return (strPageBreak);
       
    }

  

    /// <summary>
    /// Sets the button image to the relative path Images/ImgMaster.gif; the change shows on the
    /// next render.
    /// </summary>
    public void Button_MouseMoveUp(ImageButton pImageAttach)
    {
        string savefilepath = HttpContext.Current.Server.MapPath("images//ImgMaster.gif");
        pImageAttach.ImageUrl = "Images/ImgMaster.gif";
    }

    /// <summary>
    /// Sets Images/ImgMaster1.gif, so together with Button_MouseMoveUp it swaps the button between
    /// the two images.
    /// </summary>
    public void Button_MouseMoveDown(ImageButton pImageAttach)
    {
        string savefilepath = HttpContext.Current.Server.MapPath("images//ImgMaster1.gif");
        pImageAttach.ImageUrl = "Images/ImgMaster1.gif";
    }


    public ListItem ListItemSelect(ListBox pListBox, string pListBoxEvent)
    {
        // Returns the first selected item in list order, or null when nothing is selected. In a
        // multi-select list, later selections are ignored.
        int i;
        ListItem ListItemSelect;

        ListItemSelect = null;

        //---Display ListBox ---
        for (i = 0; i <= (pListBox.Items.Count - 1); i++)
        {
            if (pListBox.Items[i].Selected == true)
            {
                ListItemSelect = pListBox.Items[i];
                break;
            }
        }
        return ListItemSelect;
    }

    //Date Format To M/d/yyyy
    public string DateFormat(string pstrDate)
    {
        // Keeps the parts in their order and pads the first two to two digits, so "3/7/" followed
        // by a year becomes "03/07/" followed by the same year text. Fewer than three slash parts
        // throws IndexOutOfRangeException. A non-numeric first or second part throws
        // FormatException.
        string[] ArrDate;
        string FromFormat;
        int intMonth, intDate;
        string strMonth, strDate;

        FromFormat = pstrDate;
        ArrDate = FromFormat.Split('/');

        intDate = Convert.ToInt32(ArrDate[1]);
        intMonth = Convert.ToInt32(ArrDate[0]);

        if (intDate < 10)
            strDate = "0" + intDate;
        else
            strDate = Convert.ToString(intDate);

        if (intMonth < 10)
            strMonth = "0" + intMonth;
        else
            strMonth = Convert.ToString(intMonth);

        pstrDate = strMonth + "/" + strDate + "/" + ArrDate[2];

        return (pstrDate);
    }


    /// <summary>
    /// Toggles the sort direction kept in session GridSortExp, starting at ASC when the value is
    /// empty. ASC shows Asc.GIF and stores DESC; DESC shows Desc.GIF and stores ASC, so the image
    /// reflects the state before the toggle. A null grid returns before the session is touched, and
    /// any other stored value leaves both the image and the session unchanged.
    /// </summary>
    public void getArrangementSortImageDisplay(GridView pGridView, System.Web.UI.WebControls.Image pImageSet)
    {
        if (pGridView == null)
        {
            return;
        }
        System.Web.UI.WebControls.Image output = new System.Web.UI.WebControls.Image();
        // output now refers to the caller's image control, so the changes below apply to pImageSet
        // itself.
        output = pImageSet;
        output.ImageAlign = ImageAlign.AbsMiddle;

        if (clsCommon.getString(HttpContext.Current.Session["GridSortExp"]) == "")
        {
            HttpContext.Current.Session["GridSortExp"] = "ASC";
        }
        if (clsCommon.getString(HttpContext.Current.Session["GridSortExp"]) == "ASC")
        {
            output.ImageUrl = "~/Images/Asc.GIF";
            HttpContext.Current.Session["GridSortExp"] = "DESC";
        }
        else if (clsCommon.getString(HttpContext.Current.Session["GridSortExp"]) == "DESC")
        {
            output.ImageUrl = "~/Images/Desc.GIF";
            HttpContext.Current.Session["GridSortExp"] = "ASC";
        }
    }

    //to Search the particular value in combo and display it
    //pCombo :combobox to be seached
    //pString :search string
    public void SelectComboWithValue(System.Web.UI.WebControls.DropDownList pCombo, string pString)
    {
        // Picks the first item whose Value equals pString using case-sensitive ordinal comparison.
        // With no match, the current selection stays as it was.
        for (int i = 0; i < pCombo.Items.Count; i++)
        {
            if (pCombo.Items[i].Value == pString)
            {
                pCombo.SelectedIndex = i;
                break;
            }
        }
    }



    //to Search the particular text in combo and display it
    //pCombo :combobox to be seached
    //pString :search string

    public void SelectComboWithText(System.Web.UI.WebControls.DropDownList pCombo, string pString)
    {
        // Runs the same search against Text; when several items share a text, the earliest one
        // wins.
        for (int i = 0; i < pCombo.Items.Count; i++)
        {
            if (pCombo.Items[i].Text == (pString))
            {
                pCombo.SelectedIndex = i;
                break;
            }
        }
    }

    /// <summary>
    /// Trims the input, turns an empty result into "**", then replaces each "36$" with "=", so "
    /// a36$b " gives "a=b". Because the empty check runs first, "36$" becomes "=" rather than "**".
    /// A null input throws on Trim.
    /// </summary>
    public string RepaceString(string pstrOrgString)
    {

        pstrOrgString = pstrOrgString.Trim();
        
        if (pstrOrgString == "")
        {
            pstrOrgString = "**";
        }
        
        pstrOrgString = pstrOrgString.Replace("36$", "=");
        
        
        

        return pstrOrgString;
    }

    public void EnableDisableControls(ControlCollection ctrlCollection, bool Status)
    {
        foreach (Control ctrl in ctrlCollection)
        {
            try
            {
                // Children are processed before the control itself, so the whole subtree is
                // visited depth-first.
                if (ctrl.HasControls() == true)
                {
                    this.EnableDisableControls(ctrl.Controls, Status);
                }

                // Matching uses the exact runtime type name, so subclasses of the listed types are
                // skipped. TextBox is switched to ReadOnly and the HTML controls use Disabled, so
                // Status false locks them and true unlocks them.
                if (("System.Web.UI.WebControls.TextBox") == ctrl.GetType().ToString())
                {
                    ((TextBox)ctrl).ReadOnly = !Status;

                }
                else if (("System.Web.UI.WebControls.RadioButton") == ctrl.GetType().ToString())
                {
                    ((RadioButton)ctrl).Enabled = Status;

                }
                else if (("System.Web.UI.WebControls.RadioButtonList") == ctrl.GetType().ToString())
                {
                    ((RadioButtonList)ctrl).Enabled = Status;

                }
                else if (("System.Web.UI.HtmlControls.HtmlInputRadioButton") == ctrl.GetType().ToString())
                {
                    ((HtmlInputRadioButton)ctrl).Disabled = !Status;

                }
                else if (("System.Web.UI.WebControls.CheckBox") == ctrl.GetType().ToString())
                {
                    ((CheckBox)ctrl).Enabled = Status;

                }
                else if (("System.Web.UI.HtmlControls.HtmlInputText") == ctrl.GetType().ToString())
                {
                    ((HtmlControl)ctrl).Disabled = !Status;

                }
                else if (("AjaxControlToolkit.TabContainer") == ctrl.GetType().ToString())
                {
                    ((AjaxControlToolkit.TabContainer)ctrl).Enabled = Status;

                }
                else if (("System.Web.UI.HtmlControls.HtmlTable") == ctrl.GetType().ToString())
                {
                    ((HtmlControl)ctrl).Disabled = !Status;

                }
                else if (("System.Web.UI.HtmlControls.HtmlSelect") == ctrl.GetType().ToString())
                {
                    ((HtmlControl)ctrl).Disabled = !Status;

                }
                else if (("System.Web.UI.HtmlControls.HtmlTextArea") == ctrl.GetType().ToString())
                {
                    ((HtmlControl)ctrl).Disabled = !Status;

                }

            }
            catch (Exception ex)
            {
                // A failure on one control is logged and the loop moves on to the next sibling.
                Log(ex.ToString());
            }
        }
    }

    

    /// <summary>
    /// Splits the number into three-digit groups from the right and prepends each non-zero group's
    /// words with its group name. For 1,234,005 it builds "Five ", then "Two Hundred and Thirty
    /// Four Thousand " before that, then "One Million ", and returns "One Million Two Hundred and
    /// Thirty Four Thousand Five" after trimming. Zero and negative numbers give an empty string
    /// because the loop never runs.
    /// </summary>
    public string NumbersToWords(int Numbers)
    {
        String strWords;
        strWords = "";

        int left, right, group = 0;
        left = Numbers / 1000;
        right = Numbers % 1000;
        while (left > 0 || right > 0)
        {
            if (right > 0)
            {
                // A zero group adds nothing, not even its group name, while group still advances,
                // so 1,000,000 gives "One Million".
                strWords = GroupPartToWords(right, 100) + GroupPartToWords(right, 10) + _groupNamesArray[group] + strWords;
            }
            right = left % 1000;
            left = left / 1000;
            group++;
        }
        return strWords.Trim();
    }


    
    private String GroupPartToWords(int Number, int SubNumber)
    {
        String strWords;
        int retVal;
        strWords = "";
        
        
        // Words of one part of a three-digit group: SubNumber 100 gives its hundreds, e.g. 345
        // gives "Three Hundred and ", SubNumber 10 its last two digits, e.g. 345 gives "Forty Five ".
        if (SubNumber == 100)
        {
            // 300 gives "Three Hundred " with no "and", because the remainder after the hundreds
            // is 0.
            retVal = Number / 100;
            if (retVal > 0)
            {
                strWords = _lowNamesArray[retVal] + "Hundred ";
                if (Number % 100 > 0)
                    strWords = strWords + "and ";
            }
        }
        else
        {
            // Any SubNumber other than 100 takes this branch. 15 gives "Fifteen " and 40 gives
            // "Forty ", since _lowNamesArray[0] is empty.
            retVal = Number % 100;
            if (retVal >= 20)
                strWords = _tensNamesArray[retVal / 10] + _lowNamesArray[retVal % 10];
            else
                strWords = _lowNamesArray[retVal];
        }
        return strWords;
    }



    /// <summary>
    /// Runs the stored procedure Select_SQLCommand_SubReport on the connection string in session
    /// key ConnectionString, passing strFileName, strKeyPair and strQuery. Its result sets come
    /// back as tables of a new DataSet. CommandTimeout 0 lets the call run with no time limit.
    /// </summary>
    public DataSet DBAccess_SQLDataSet_GET(string strFileName, string strKeyPair, string strQuery)
    {
        SqlConnection objConnection;
        SqlCommand objCommand;
        SqlDataAdapter objAdapter;
        string strProvider;
        SqlParameter prmSqlType;

        DataSet objDs = new DataSet();

        strProvider = Convert.ToString(HttpContext.Current.Session["ConnectionString"]);

        objConnection = new SqlConnection();

        objConnection.ConnectionString = strProvider;

        // Open sits outside the try, so a failed open throws before anything needs closing. Once
        // the connection is open, the finally closes it even when Fill fails.
        objConnection.Open();

        objCommand = new SqlCommand();
        objCommand.CommandTimeout = 0;
        objCommand.Connection = objConnection;
        objCommand.CommandText = "Select_SQLCommand_SubReport";


        objAdapter = new SqlDataAdapter(objCommand);
        // SelectCommand is objCommand, so this sets the stored procedure type on the command that
        // Fill runs.
        objAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;

        //Command-Type
        prmSqlType = objCommand.Parameters.Add("@CommandType", SqlDbType.NVarChar, 15);
        // @CommandType is always the fixed text "Stored Procedure". The declared sizes of 15, 50,
        // 1000 and 1000 bound the four parameter values.
        prmSqlType.Value = "Stored Procedure";

        //CommandText
        prmSqlType = objCommand.Parameters.Add("@CommandText", SqlDbType.VarChar, 50);
        prmSqlType.Value = strFileName;

        //Key Pair
        prmSqlType = objCommand.Parameters.Add("@KeyPair", SqlDbType.VarChar, 1000);
        prmSqlType.Value = strKeyPair;

        //Query
        prmSqlType = objCommand.Parameters.Add("@Query", SqlDbType.VarChar, 1000);
        prmSqlType.Value = strQuery;

        try
        {
            // Each result set becomes its own table, named Table, Table1 and so on.
            objAdapter.Fill(objDs);
        }
        finally
        {
            objConnection.Close();
        }
        return objDs;
    }

    /// <summary>
    /// Removes all files and subfolders under strpath but keeps strpath itself. It recurses into
    /// each subfolder first, then deletes this folder's files, then removes the emptied subfolders.
    /// </summary>
    public void Empty_Directory_Content(string strpath)
    {
        // A missing strpath makes GetFiles throw DirectoryNotFoundException, which is not caught
        // here.
        System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo(strpath);
        // The file and folder lists are taken before any recursion, so they reflect the folder as
        // it was on entry.
        System.IO.FileInfo[] files = directory.GetFiles();
        string[] dirs = System.IO.Directory.GetDirectories(strpath);

        //this calls itself recursively to get to the last subfolder 
        // and then delete the files and folders from there on
        foreach (string dir in dirs)
        {
            Empty_Directory_Content(dir);
        }

        //delete the files in the actual folder
        foreach (System.IO.FileInfo file in files)
        {
            try
            {
                file.Delete();
            }
            catch (Exception ex)
            {
                // A file that cannot be deleted is logged and skipped. Its folder then stays
                // non-empty, so the later Directory.Delete on it fails and is logged as well.
                Log(ex.ToString());
            }
        }

        //finally delete the folder - ensures that there are only files deleted and the folder structure stays in location
        foreach (string dir in dirs)
        {
            try
            {
                // Directory.Delete without the recursive flag removes only an empty folder, which
                // is why the recursion must empty each subfolder first.
                System.IO.Directory.Delete(dir);
            }
            catch (Exception ex)
            {
                Log(ex.ToString());
            }
        }
    }

    

    
}
