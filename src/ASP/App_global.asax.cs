/*
 * Wires up device-data collection when the ASP.NET application starts. Ports for the finger and
 * face devices come from connection strings. A thread-pool loop hosts a LogServer on the face port
 * until the stopping flag is raised. Depending on configuration, a timer every 18 seconds drains
 * DeviceEventQueue and stores new punches in Tran_MachineRawPunch, a frmMain port is opened, and a
 * WebSocketLoader listens on the finger port. Session_End and Application_Error reset session keys
 * and redirect.
 */
namespace ASP {
    using System;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class global_asax : System.Web.HttpApplication {
        
        /// <summary>
        /// Static, so it is shared by every application instance; the constructor sets it the first
        /// time one is built.
        /// </summary>
        private static bool @__initialized;

        //定义委托原型
        public delegate void delegateAppendMessage(string message);

        /// <summary>
        /// Bound to AppendMessage in Application_Start; that method has an empty body, so invoking
        /// it has no effect.
        /// </summary>
        public delegateAppendMessage theDelegateAppendMessage;

        /// <summary>
        /// Read in a loop by WatchEventThread on a pool thread; once true, that loop exits and
        /// disposes the log server.
        /// </summary>
        private bool stopping;

        /// <summary>
        /// Created unsignalled by StartWatchEventThread and set by the worker after the log server
        /// is disposed.
        /// </summary>
        private System.Threading.ManualResetEvent stoppedEvent;

        private ThreadState watchState;

        private  void Application_Start(object sender, EventArgs e)
        {
            Database.FingerDevicePort = System.Configuration.ConfigurationManager.ConnectionStrings["FingerDevicePort"].ConnectionString;
            Database.FaceDevicePort = System.Configuration.ConfigurationManager.ConnectionStrings["FaceDevicePort"].ConnectionString;

            //实例化委托
            theDelegateAppendMessage = new delegateAppendMessage(AppendMessage);
            watchState = ThreadState.STOPPED;

            // Runs before the timer and socket setup, so the log server loop is queued even if a
            // later step fails.
            StartWatchEventThread();

            System.Timers.Timer tim = new System.Timers.Timer();
            string ActiveSmakbio = System.Configuration.ConfigurationManager.ConnectionStrings["ActiveSmakbio"].ConnectionString;
            // Exact match on "1" with no trimming, unlike the ActivePro2kDevice check below.
            if (ActiveSmakbio == "1")
            {
                // The interval is in milliseconds, so queued device events are drained every 18
                // seconds.
                tim.Interval = 18000;
                tim.Enabled = true;
                tim.Elapsed += new System.Timers.ElapsedEventHandler(timScheduledTask_Elapsed);
                tim.Start();
            }

            string ActivePro2kDevice = System.Configuration.ConfigurationManager.ConnectionStrings["ActivePro2kDevice"].ConnectionString;
            if (ActivePro2kDevice.Trim() == "1")
            {
                try
                {
                    frmMain FrmMain = new frmMain();
                    FrmMain.openproport();
                }
                catch (Exception ex)
                {

                }
            }

            try
            {
                Database.FingerDevicePort = System.Configuration.ConfigurationManager.ConnectionStrings["FingerDevicePort"].ConnectionString;
                // A port that is not a number makes Int32.Parse throw, and the empty catch lets
                // startup finish without the socket.
                WebSocketLoader.startsocket(System.Int32.Parse(Database.FingerDevicePort));
            }
            catch (Exception ex)
            {

            }


        }

        private void WatchEventThread(object state)
        {
            Database.FingerDevicePort = System.Configuration.ConfigurationManager.ConnectionStrings["FingerDevicePort"].ConnectionString;
            Database.FaceDevicePort = System.Configuration.ConfigurationManager.ConnectionStrings["FaceDevicePort"].ConnectionString;

            // Parsed here on the worker thread, so a bad FaceDevicePort value fails inside the
            // pool work item, not in Application_Start.
            int port = Convert.ToInt32(Database.FaceDevicePort);
            LogServerApp.LogServer s = new LogServerApp.LogServer(port);

            while (!stopping)
            {
                // Polls the flag every 100 ms instead of blocking on a wait handle.
                System.Threading.Thread.Sleep(100);

            }

            s.Dispose();
            stoppedEvent.Set();
        }

        private string sReplicate1(string sVal, int maxlength)
        {
            int val = 0;
            string zero = "";
            string ret1 = "";
            // The pad count is maxlength minus the length of the value; for example, "123" with 8
            // gives 5 zeros and "00000123". If the value is already longer, the loop does not run.
            val = maxlength - sVal.ToString().Length;
            for (int l = 0; l < val; l++)
            {
                zero = zero + "0";
            }
            ret1 = zero + sVal.ToString().Trim();
            return ret1;
        }

        public  string Between1(string Text, string FirstString, string LastString)
        {
            string STR = Text;
            string FinalString;
            // The start is the index just past FirstString. For
            // "TerminalID&gt;7&lt;/TerminalID&gt;", Pos1 = 0 + 14 = 14 and Pos2 = 15, so the
            // result is "7". Substring throws if LastString is missing or appears before Pos1.
            int Pos1 = STR.IndexOf(FirstString) + FirstString.Length;
            int Pos2 = STR.IndexOf(LastString);
            FinalString = STR.Substring(Pos1, Pos2 - Pos1);
            return FinalString;
        }

        private void timScheduledTask_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {

                // A GridView bound through an ObjectDataSource copies the queued events into rows.
                // Cell text is HTML-encoded, which is why the tag delimiters below use &gt; and
                // &lt;.
                System.Web.UI.WebControls.GridView dgSms = new System.Web.UI.WebControls.GridView();
                System.Web.UI.WebControls.ObjectDataSource oDS1 = new System.Web.UI.WebControls.ObjectDataSource();
                oDS1.TypeName = "SmackBio.WebSocketSDK.Sample.DeviceEventQueue";
                oDS1.SelectMethod = "GetQueuedEvents";
                dgSms.DataSource = oDS1;
                dgSms.DataBind();
                // The queue is cleared after DataBind, so the events already copied into dgSms
                // stay available to the loop.
                SmackBio.WebSocketSDK.Sample.DeviceEventQueue.Clear();
                for (int loop = 0; loop <= dgSms.Rows.Count - 1;loop++)
                {
                    string xmlString;
                    xmlString = dgSms.Rows[loop].Cells[2].Text;
                    xmlString = xmlString.Trim();
                    string TerminalID= Between1(xmlString, "TerminalID&gt;", "&lt;/TerminalID&gt;");
                    string UserID = Between1(xmlString, "UserID&gt;", "&lt;/UserID");
                    string DeviceSerialNo = Between1(xmlString, "DeviceSerialNo&gt;", "&lt;/DeviceSerialNo");
                    string Time = Between1(xmlString, "Time&gt;", "&lt;/Time");
                    // Turns the device timestamp into a form the SQL insert accepts, by replacing
                    // "-T" with a space and dropping the trailing Z.
                    Time = Time.Replace("-T"," ");
                    Time = Time.Replace("Z", "");

                    // A UserID that is not numeric throws here and jumps to the outer catch, so
                    // the remaining rows of this batch are not stored.
                    if(int.Parse(UserID)>0)
                    {
                        UserID = sReplicate1(UserID,8);
                        string connection = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
                        System.Data.DataTable dtOfflinedata3 = Database.ExecuteTextDataTable(connection, "Select * from  Tran_MachineRawPunch Where cardno='" + UserID.Replace("'", "''") + "' and punchdatetime= '" + Time.Replace("'", "''") + "'");
                        // Inserts only when no row has the same padded card number and punch time,
                        // so an event seen twice is stored once; ISManual 'N' marks it as from a
                        // device.
                        if (dtOfflinedata3.Rows.Count <= 0)
                        {
                            Database.ExecuteTextDataTable(connection, "insert into Tran_MachineRawPunch(cardno,PunchDateTime,machineno,ISManual) values('" + UserID.Replace("'", "''")  + "','" + Time.Replace("'", "''") + "','" + TerminalID.Replace("'", "''") + "','N')" );
                        }
                    }
                   
               
                   
                }
            }
            catch (Exception ex)
            {

            }
        }


        private void StartWatchEventThread()
        {
            // Reset before the work item is queued, because the pool thread reads stopping and
            // later sets stoppedEvent.
            stopping = false;
            //创建一个初始状态为无信号的事件，并最终将其设置为有信号
            stoppedEvent = new System.Threading.ManualResetEvent(false);
            //将函数排入队列以便执行.将在一个线程池线程中执行该函数。
            //此方法在分配工作线程之后立即返回.此方法存储调用线程的执行上下文。当线程池线程对该工作项进行处理时
            //将使用此上下文。如果调用线程的执行上下文中包含一个安全上下文，则该上下文将在工作项执行时流过
            //（即复制并使用于线程池线程）
            if (System.Threading.ThreadPool.QueueUserWorkItem(this.WatchEventThread))
            {
                // RUNNING is recorded only when QueueUserWorkItem accepted the item; otherwise the
                // state stays STOPPED.
                watchState = ThreadState.RUNNING;
            }
        }

        //追加事件
        public void AppendMessage(string message)
        {
        }

        void Application_End(object sender, EventArgs e)
        {
            //  在应用程序关闭时运行的代码
        }

          void Application_Error(object sender, EventArgs e)
        {
            // Any unhandled request error sends the client to default.aspx.
            Response.Redirect("default.aspx");
        }

        void Session_Start(object sender, EventArgs e)
        {

        }

        void Session_End(object sender, EventArgs e)
        {
            // uid is reset to "0" while the other keys are set to empty strings.
            Session["uid"] = "0";
            Session["uname"] = "";
            Session["DisplayName"] = "";
            Session["ReportName"] = ""; 
            Session["rptfrdt"] = "";
            Session["rpttodt"] = "";
            Session["rptfrdt"] = "";
            Session["rpttodt"] = "";
            Session["Parent_UserId"] = "";            
            Session["per"] = "";
            Session["SetPer"] = "";
            Session["utype"] = "";
            Session["Companyname"] = "";
            Session["empid"] = "";
            Session["Branch_per"] = "";
            Session["Company_per"] = "";
            Session["AccountType"] = "";
            Session["DbName"] = "";
            Session["Addtocart"] = "";
            Session["con"] = "";
            Session["smscon"] = "";
            Session["smsuserId"] = "";
            Session["smsreportname"] = "";
        }
        #region Web Form Designer generated code
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global_asax() {
            if ((@__initialized == false)) {
                @__initialized = true;
            }
        }
        
        /// <summary>
        ///Profile 的自动属性。
        ///</summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                // Casts the context profile to DefaultProfile, the type this property exposes.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        //线程的运行状态
        private enum ThreadState
        {
            /// <summary>
            /// RUNNING after the watch thread is queued; STOPPED is the value set at the start of
            /// Application_Start.
            /// </summary>
            RUNNING,
            STOPPED
        }
        #endregion
    }
}
