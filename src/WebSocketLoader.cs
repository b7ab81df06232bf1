/*
 * Runs a WebSocket server that attendance and access devices connect to, keeps a map from each
 * device's serial number to its session id, and turns the devices' JSON messages into SQL Server
 * rows. appServer1_NewMessageReceived parses every message and branches on its "cmd" field for
 * exchanges the device starts (registration, punch logs, user uploads), or on its "ret" field for
 * replies to commands that the static sender methods further down sent. Each sender finds its
 * session through GetSessionByID, so a device can only be reached after one of its messages has
 * put its serial number into the map. Paged transfers go on by sending "stn":false until the
 * reply's to or index reaches count.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.Data;

using SuperSocket.SocketBase;
using SuperSocket.SocketBase.Config;
using SuperWebSocket;
using SuperWebSocket.Protocol;
using CloseReason = SuperSocket.SocketBase.CloseReason;
using Newtonsoft.Json.Linq;
using System.Data.SqlClient;


/// <summary>
/// All state is static, so a process holds one device map. Instances exist only so Setup can run
/// the private constructor and attach logging handlers to a server passed in from outside.
/// </summary>
public class WebSocketLoader
{
	//设备在线信息，索引是SN号，值是session.sessionId,相当于一台设备对应一个session,一个session连接一到多台设备
	public static Dictionary<string, string> _registeredDevices = new Dictionary<string, string>();

	/// <summary>
	/// Groups one user's enrollment fields: id, backup slot, admin level, name, password and
	/// fingerprint data. tmpuserinfo below is a single static copy, so every caller reads and
	/// writes the same value.
	/// </summary>
	public struct struct_userinfo
	{
		public int enrollid;
		public int backupnum;
		public int admin;
		public string name;
		public uint password;
		public string fpdata;
	}
	public static struct_userinfo tmpuserinfo;

	/// <summary>
	/// If the supplied server is not a WebSocketServer, the cast yields null. The handler
	/// registration in AddNewSessionConnected then fails with a null reference.
	/// </summary>
	private WebSocketLoader(IWorkItem server)
	{
		WebSocketServer ws = server as WebSocketServer;
		WebSocketLoader.webSocketServer = ws;
	}

	/// <summary>
	/// Set only through Setup. In this class it receives the connect and close logging handlers;
	/// session lookups go through appServer1 instead.
	/// </summary>
	private static WebSocketServer webSocketServer;
	/// <summary>
	/// Created by startsocket. It owns the message handler and is the server that GetSessionByID
	/// and stopsocket act on, so both need startsocket to have run first.
	/// </summary>
	static WebSocketServer appServer1;
	public static int userlistindex;

	/// <summary>
	/// Both handlers are attached before Setup(portno) and Start, so the first connection and the
	/// first message already reach them. Only this server dispatches messages to
	/// appServer1_NewMessageReceived.
	/// </summary>
	public static void startsocket(int portno)
	{
		appServer1 = new WebSocketServer();
		appServer1.NewSessionConnected += appServer1_NewSessionConnected;
		appServer1.NewMessageReceived += appServer1_NewMessageReceived;
		appServer1.Setup(portno);
		appServer1.Start();
	}
	//停止所有服务
	public static void stopsocket(int portno)
	{
		// Stopping does not clear _registeredDevices. Serial numbers keep pointing at session ids
		// of the stopped server until the devices register again.
		appServer1.Stop();

	}
	//通过SN取得session
	public static WebSocketSession GetSessionByID(string sn)
	{
		// A serial number that has never been registered gives null. Every sender below checks for
		// that and returns without sending. A registered one yields whatever session the server
		// holds for the stored id.
		if (_registeredDevices.ContainsKey(sn))
		{
			return appServer1.GetAppSessionByID(_registeredDevices[sn]);
		}
		else
		{
			return null;
		}
	}
	//启动websocket服务
	public static void Setup(IWorkItem server)
	{
		// The instance is built only to run the constructor and to wire connect and close logging
		// onto the supplied server.
		WebSocketLoader wsloader = new WebSocketLoader(server);
		wsloader.AddNewSessionConnected();
		wsloader.AddSessionClosed();
		// The dictionary is replaced here. Any serial number registered before Setup is forgotten,
		// and that device cannot be reached until it sends reg or a log message again. The Clear
		// that follows acts on the new, empty instance.
		_registeredDevices = new Dictionary<string, string>();
		_registeredDevices.Clear();
	}

	public void AddNewSessionConnected()
	{
		webSocketServer.NewSessionConnected += new SessionHandler<WebSocketSession>(webSocketServer_NewSessionConnected);
	}

	/// <summary>
	/// Only logs the remote endpoint. A session is not tied to a device until its first message
	/// carries a serial number or matches an existing map entry.
	/// </summary>
	static  void appServer1_NewSessionConnected(WebSocketSession session)
	{

		LogHelper.Receive("NewConnected[" + session.RemoteEndPoint + "]", "");
	}

	public void AddSessionClosed()
	{
		// Close events are logged only for the externally supplied server, not for appServer1.
		webSocketServer.SessionClosed += new SessionHandler<WebSocketSession, CloseReason>(webSocketServer_SessionClosed);
	}
	void webSocketServer_NewSessionConnected(WebSocketSession session)
	{
		LogHelper.Receive("NewConnected[" + session.RemoteEndPoint + "]", "");
	}

	/// <summary>
	/// Logs the endpoint and the close reason. Entries in _registeredDevices are left as they are.
	/// </summary>
	void webSocketServer_SessionClosed(WebSocketSession session, CloseReason reason)
	{
		LogHelper.Receive("Closed[" + session.RemoteEndPoint + "],Reason:" + reason, "");
	}

	/// <summary>
	/// Returns the current time in the named country as text in the current culture's default
	/// format, or an empty string for a name that is not listed. Names must match exactly,
	/// including case and spelling.
	/// </summary>
	public static string GetCountryTime(string country)
	{
		// The base dt is the server clock minus 330 minutes, and each case adds its own minute
		// offset to it. India and Sri Lanka return the clock unchanged, so the method treats the
		// server clock as GMT+5:30. Example: with the server at 12:00, dt is 06:30; France adds 60
		// and gets 07:30, Brazil adds -180 and gets 03:30.
		DateTime dt = DateTime.Now.AddMinutes(-330);
		switch (country)
		{
			//GMT+5.5
			case "India":
			case "Sri Lanka":
				return DateTime.Now.ToString();
			//GMT
			case "United Kingdom":
			case "Portugal":
			case "Sierra Leone":
			case "Senegal":
			case "Morocco":
			case "Mali":
				return dt.ToString();
			//GMT+1
			case "France":
			case "Spain":
			case "Slovenia":
			case "Slovakia":
			case "Poland":
			case "Nigeria":
			case "Niger":
			case "Hungary":
			case "Denmark":
			case "Czech Republic":
				return dt.AddMinutes(60).ToString();
			//GMT+2
			case "Botswana":
			case "Moldova":
			case "South Africa":
			case "Malawi":
			case "Lithuania":
			case "Libya":
			case "Turkey":
			case "Finland":
			case "Egypt":
				return dt.AddMinutes(120).ToString();
			//GMT+3
			case "Bahrain":
			case "Somalia":
			case "Saudi Arabia":
			case "Russia":
			case "Qatar":
			case "Sudan":
			case "Madagascar":
			case "Iraq":
				return dt.AddMinutes(180).ToString();
			//GMT+3.5
			case "Iran":
				return dt.AddMinutes(220).ToString();
			//GMT+4
			case "Armenia":
			case "Seychelles":
			case "Reunion":
			case "Oman":
			case "Mauritius":
			case "United Arab Emirates":
			case "Georgia":
			case "Azerbaijan":
				return dt.AddMinutes(240).ToString();
			//GMT+4.5
			case "Afghanistan":
				return dt.AddMinutes(270).ToString();
			//GMT+5
			case "Pakistan":
			case "Maldives":
			case "Kyrgyzstan":
				return dt.AddMinutes(300).ToString();
			//GMT+5.75
			case "Nepal":
				return dt.AddMinutes(345).ToString();
			//GMT+6
			case "Bangladesh":
			case "Kazakhstan":
				return dt.AddMinutes(360).ToString();
			//GMT+6.5
			case "Myanmar":
				return dt.AddMinutes(390).ToString();
			//GMT+7
			case "Cambodia":
			case "Laos":
				return dt.AddMinutes(420).ToString();
			//GMT+8
			case "Philippines":
			case "Malaysia":
			case "Hong Kong":
			case "China":
				return dt.AddMinutes(480).ToString();
			//GMT+9
			case "Japan":
			case "Korea":
				return dt.AddMinutes(540).ToString();
			//GMT+10
			case "Micronesia":
				return dt.AddMinutes(720).ToString();
			//GMT+9.5
			case "Papua New Guinea":
			case "Australia":
				return dt.AddMinutes(600).ToString();
			//GMT+11
			case "New Caledonia":
				return dt.AddMinutes(660).ToString();
			//GMT+12
			case "New Zealand":
			case "Fiji":
				return dt.AddMinutes(720).ToString();
			//GMT-3
			case "Argentina":
			case "Brazil":
				return dt.AddMinutes(-180).ToString();
			//GMT-5
			case "Cuba":
				return dt.AddMinutes(-300).ToString();
			//GMT-4
			case "Aruba":
			case "Paraguay":
			case "Netherlands Antilles":
			case "Barbados":
			case "Chile":
			case "Dominican Republic":
			case "Guyana":
				return dt.AddMinutes(-240).ToString();
			//GMT-4
			case "Bahamas":
				return dt.AddMinutes(-240).ToString();
			//GMT-5
			case "Peru":
			case "Panama":
			case "Jamaica":
			case "Haiti":
			case "Colombia":
			case "Canary Islands":
				return dt.AddMinutes(-300).ToString();
			//GMT+6
			case "Bhutan":
				return dt.AddMinutes(360).ToString();
			//GMT-6
			case "Belize":
			case "Mexico":
			case "Honduras":
			case "Canada":
				return dt.AddMinutes(-360).ToString();
			//GMT-5
			case "Nicaragua":
				return dt.AddMinutes(-300).ToString();
			//GMT-8
			case "United States Of America":
				return dt.AddMinutes(-480).ToString();
			//GMT+12
			case "French Polynesia":
				return dt.AddMinutes(720).ToString();
			//GMT-11
			case "Samoa":
				return dt.AddMinutes(-660).ToString();
			//GMT+8
			case "Singapore":
				return dt.AddMinutes(480).ToString();
			case "Slovak Republic":
				return dt.AddMinutes(60).ToString();
			//GMT+11
			case "Solomon Islands":
				return dt.AddMinutes(660).ToString();
			//GMT
			case "St Helena":
				return dt.AddMinutes(0).ToString();
			//GMT-4
			case "St Kitts & Nevia":
			case "St Lucia":
				return dt.AddMinutes(-240).ToString();
			//GMT-3
			case "Surinam":
				return dt.AddMinutes(-180).ToString();
			//GMT+2
			case "Swaziland":
				return dt.AddMinutes(120).ToString();
			//GMT+1
			case "Sweden":
				return dt.AddMinutes(60).ToString();
			//GMT+1
			case "Switzerland":
				return dt.AddMinutes(60).ToString();
			//GMT+2
			case "Syria":
				return dt.AddMinutes(120).ToString();
			//GMT+8
			case "Taiwan":
				return dt.AddMinutes(480).ToString();
			//Tajikistan	GMT+5
			case "Tajikistan":
				return dt.AddMinutes(300).ToString();
			//GMT+3
			case "Tanzania":
				return dt.AddMinutes(180).ToString();
			//GMT+7
			case "Thailand":
				return dt.AddMinutes(420).ToString();
			//GMT+13
			case "Tonga":
				return dt.AddMinutes(0).ToString();
			//GMT-4
			case "Trinidad & Tobago":
				return dt.AddMinutes(-240).ToString();
			//GMT+1
			case "Tunisia":
				return dt.AddMinutes(60).ToString();
			//GMT+5
			case "Turkmenistan":
				return dt.AddMinutes(300).ToString();
			//GMT-4
			case "Turks & Caicos Islands":
				return dt.AddMinutes(-240).ToString();
			//GMT+12
			case "Tuvalu":
				return dt.AddMinutes(720).ToString();
			//GMT+3
			case "Uganda":
				return dt.AddMinutes(180).ToString();
			//GMT+2
			case "Ukraine":
				return dt.AddMinutes(120).ToString();
			//GMT-3
			case "Uruguay":
				return dt.AddMinutes(-180).ToString();
			//GMT-8
			case "USA":
				return dt.AddMinutes(-480).ToString();
			//GMT+5
			case "Uzbekistan":
				return dt.AddMinutes(300).ToString();
			//GMT+11
			case "Vanuatu":
				return dt.AddMinutes(660).ToString();
			//GMT-4
			case "Venezuela":
				return dt.AddMinutes(-240).ToString();
			//GMT+7
			case "Vietnam":
				return dt.AddMinutes(420).ToString();
			//GMT+12
			case "Wallis & Futuna Islands":
				return dt.AddMinutes(720).ToString();
			//GMT+3
			case "Yemen":
				return dt.AddMinutes(180).ToString();
			//GMT+2
			case "Zambia":
			case "Zimbabwe":
				return dt.AddMinutes(120).ToString();
			// Any unlisted or differently spelled name ends here as an empty string rather than an
			// exception, so callers have to test for it.
			default:
				return "";
		}

	}

	/// <summary>
	/// Handles one text message from a device. Any exception thrown anywhere in the handler ends in
	/// the catch at the bottom, which logs only the exception message. In that case the device gets
	/// no reply to this message unless a reply was already sent.
	/// </summary>
	static  void appServer1_NewMessageReceived(WebSocketSession session, string message)
	{
		try
		{
			string sn;
			bool result;
			string ret;
			string cmd;
			int backupnum;
			int admin;
			int enrollid;
			int inout;


			// JObject.Parse needs a JSON object at the top level. An array or malformed text
			// throws to the final catch.
			JObject jo = JObject.Parse(message);
			cmd = jo.Value<string>("cmd");
			ret = jo.Value<string>("ret");

			string sendmsg = string.Empty;

			// A non-empty cmd wins over ret. A message with both fields missing or empty passes
			// through both branches and gets no reply.
			if (!string.IsNullOrEmpty(cmd))
			{
				enrollid = 0;
				switch (cmd)
				{
					// Registration. A devinfo time that DateTime.Parse cannot read throws to the
					// outer catch, so the device is neither answered nor mapped. The reply depends
					// only on the serial number's row in Mst_MachineType1.
					case "reg":
						{
							//注册设备SN
							sn = jo.Value<string>("sn");
							JToken devinfo = jo["devinfo"];
							string modelname = devinfo.Value<string>("modelname");
							int usersize = devinfo.Value<int>("usersize");
							int fpsize = devinfo.Value<int>("fpsize");
							int cardsize = devinfo.Value<int>("cardsize");
							int pwdsize = devinfo.Value<int>("pwdsize");
							int logsize = devinfo.Value<int>("logsize");
							int useduser = devinfo.Value<int>("useduser");
							int usedfp = devinfo.Value<int>("usedfp");
							int usedcard = devinfo.Value<int>("usedcard");
							int usedpwd = devinfo.Value<int>("usedpwd");
							int usedlog = devinfo.Value<int>("usedlog");
							int usednewlog = devinfo.Value<int>("usednewlog");
							string fpalgo = devinfo.Value<string>("fpalgo");
							string firmware = devinfo.Value<string>("firmware");
							string time1 = devinfo.Value<string>("time");
							DateTime dt1 = System.DateTime.Parse(time1);

							DateTime dtNow = System.DateTime.Now;
							String devtime = "";

							//公有云对时
							DataTable dt = null;

							string connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;

							// The serial number is compared with the MAchineip column, with single
							// quotes doubled so an apostrophe stays inside the SQL literal. A null
							// sn is looked up as an empty string.
							dt = Database.ExecuteTextDataTable(connstr, "select * from Mst_MachineType1 where MAchineip='" + (sn ?? "").Replace("'", "''") + "'");

							if (dt.Rows.Count > 0)
							{
								try
								{
									// The TimeZone1 column must hold a system time zone id, and
									// the current server time is converted into that zone.
									// Example: for a zone two hours behind the server, 10:00
									// becomes 08:00 and is sent as cloudtime in the form
									// yyyy-MM-dd HH:mm:ss. An id the system does not know throws,
									// and the catch sends the reply without cloudtime.
									DateTime dt2 = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(System.DateTime.Now, TimeZoneInfo.Local.Id, dt.Rows[0]["TimeZone1"].ToString());
									String strTime = dt2.ToString("yyyy-MM-dd HH:mm:ss");
									devtime = "{\"ret\":\"reg\",\"result\":true,\"cloudtime\":\"" + strTime + "\"}";

								}
								catch (System.Exception ex)
								{
									//如果时差处理发生错误，采用本地时间
									devtime = "{\"ret\":\"reg\",\"result\":true}";
								}
							}
							else
							{
								// With no matching row, the reply carries only the success flag
								// and no cloudtime.
								devtime = "{\"ret\":\"reg\",\"result\":true}";
							}
							// The reply goes out before the device is recorded. A failure in the
							// mapping step below therefore still leaves the device with a positive
							// answer.
							session.Send(devtime);


							//begin 注册设备
							String sessionId = session.SessionID;
							try
							{
								// A null sn makes Remove throw, and the empty catch absorbs that.
								// The Add below then throws, which reaches the outer catch and is
								// logged.
								_registeredDevices.Remove(sn);
							}
							catch (System.Exception ex)
							{

							}

							_registeredDevices.Add(sn, sessionId);
							//end
						}
						break;
					// Punch records pushed by the device. The handler maps the device, stores each
					// punch whose enrollid is above zero, recalculates attendance for new punches
					// and then replies. The reply says result false if the processing of any
					// stored record failed.
					case "sendlog":
						//发送记录

						string logCount = "";
						bool logsaved = true;
						try
						{

							DataTable dt = null;
							String count = jo.Value<string>("count");

							// count is kept as text and copied unchanged into the reply.
							logCount = count; JToken record = jo["record"];

							string sn1 = "";
							try
							{
								// A message without "sn" leaves sn1 null here rather than
								// throwing. The Length check below then throws, and control goes
								// to the fallback that finds the serial number by session id.
								sn1 = jo.Value<string>("sn");

							}
							catch (System.Exception ex)
							{


							}
							//注册设备
							//begin

							string sessionId = session.SessionID;
							try
							{
								// A serial number needs at least two characters. A one-character
								// value neither registers nor triggers the fallback, and the later
								// length check then skips every record.
								if (sn1.Length > 1)
								{
									try
									{
										_registeredDevices.Remove(sn1);
									}
									catch (System.Exception ex)
									{

									}

									try
									{
										_registeredDevices.Add(sn1, sessionId);
									}
									catch (System.Exception ex)
									{

									}
								}
							}
							catch (System.Exception ex)
							{

								// Reverse lookup: the serial number already mapped to this session
								// becomes sn1, and Remove then Add store the same pair again. The
								// break is required, because continuing a foreach over a
								// dictionary that was just changed would throw.
								foreach (KeyValuePair<string, string> item in _registeredDevices)
								{
									if (item.Value == sessionId)
									{
										sn1 = item.Key;
										try
										{
											_registeredDevices.Remove(sn1);
										}
										catch (System.Exception ex1)
										{

										}

										try
										{
											_registeredDevices.Add(sn1, sessionId);
										}
										catch (System.Exception ex1)
										{

										}
										break;

									}
								}
							}
							//end
							sn1 = sn1.Trim();
							// If neither the message nor the session map gave a serial number, sn1
							// is still null and the Trim above throws. The catch at the end of
							// this case absorbs it, no record is stored, and the reply is sent
							// with logsaved unchanged.
							if (sn1.Length > 1)
							{
								foreach (JToken item in record)
								{

									// Each record supplies enrollid, time, mode, inout and event.
									// A time that DateTime.Parse rejects throws outside the
									// per-record try, so the loop stops at that record and
									// logsaved is not changed.
									enrollid = item.Value<int>("enrollid");
									string time = item.Value<string>("time");
									int mode = item.Value<int>("mode");
									inout = item.Value<int>("inout");
									int event1 = item.Value<int>("event");
									DateTime dt1 = System.DateTime.Parse(time);

									if (enrollid > 0)
									{
										try
										{
											// Card numbers are stored as eight-digit, zero-padded
											// text, so enrollid 123 becomes "00000123".
											string strempid = sReplicate1(enrollid.ToString(), 8);

											string connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;


											string machineno = "0";
											dt = Database.ExecuteTextDataTable(connstr, "select * from Mst_MachineType1 where MAchineip='" + sn1.Replace("'", "''") + "'");
											if (dt.Rows.Count > 0)
											{
												// For the T-2D and T-4D types the machine number
												// comes from the device's inout flag: 0 gives "1"
												// and 1 gives "2". Other types use the row's
												// Machineno column, and an unknown serial number
												// falls back to "1". Only the first comparison trims
												// the column value.
												if (dt.Rows[0]["Machinetype"].ToString().Trim() == "T-2D" || dt.Rows[0]["Machinetype"].ToString() == "T-4D")
												{
													machineno = (inout + 1).ToString();
												}
												else
												{
													machineno = dt.Rows[0]["Machineno"].ToString();
												}
											}
											else
											{
												machineno = "1";
											}

											{
												// The duplicate check matches the card number and
												// the punch minute on any machine, so a punch the
												// device sends again is stored once. The format
												// drops seconds: punches at 08:15:10 and 08:15:50
												// share the key 08:15, and only the first is
												// inserted.
												dt = Database.ExecuteTextDataTable(connstr, "Select * from  Tran_MachineRawPunch Where cardno='" + strempid
													+ "' and punchdatetime= '" + dt1.ToString("MM/dd/yyyy HH:mm") + "'");
												if (dt.Rows.Count <= 0)
												{

													// Both tables are loaded again for every new punch
													// and passed to CalculateAttendanceFast: all Sms_Api
													// rows, and the shifts ordered by shiftcode.
													DataTable dtSelvalix = Database.ExecuteTextDataTable(connstr, "Select * from  Sms_Api");
													DataTable dt1Selvalix = Database.ExecuteTextDataTable(connstr, "Select * from mst_shift order by shiftcode");

													// PunchDateTime receives the same minute-precision
													// text, so stored punches never carry seconds. The
													// slashes in the custom format are written as the
													// current culture's date separator, so the database
													// must accept that text as a date.
													string sql = "insert into Tran_MachineRawPunch(cardno,PunchDateTime,machineno,ISManual,P_Day) values('" + strempid + "','"
													+ dt1.ToString("MM/dd/yyyy HH:mm")
													+ "','" + machineno + "','N','N')";

													Database.ExecuteTextDataTable(connstr, sql);

													//begin 自动计算
													{
														// The employee is found by the same padded card
														// number. An unknown card still keeps its inserted
														// punch but skips recalculation.
														DataTable dt2 = Database.ExecuteTextDataTable(connstr, "Select * from  Mst_Employee Where cardno='" + strempid.Trim() + "'");

														if (dt2.Rows.Count > 0)
														{
															try
															{

																// Recalculation covers only the punch's own day:
																// start and end are both the punch time cut to the
																// minute. The duty register is generated first and
																// attendance is calculated after it. Each call has
																// its own empty catch, so a failed register step
																// still lets the calculation run, and neither
																// failure changes logsaved.
																AttendanceCalculation.GenerateDutyRegisterforMonthFast((int.Parse(dt2.Rows[0]["Empid"].ToString())),
																	DateTime.Parse(dt1.ToString("MM/dd/yyyy HH:mm")),
																	DateTime.Parse(dt1.ToString("MM/dd/yyyy HH:mm")), connstr);
															}
															catch (System.Exception ex)
															{
															}
															try
															{
																AttendanceCalculation.CalculateAttendanceFast(int.Parse(dt2.Rows[0]["Empid"].ToString()),
																		DateTime.Parse(dt1.ToString("MM/dd/yyyy HH:mm")),
																		DateTime.Parse(dt1.ToString("MM/dd/yyyy HH:mm")), connstr, dt1Selvalix, dtSelvalix, 1);
															}
															catch (System.Exception ex)
															{
															}
														}
													}

												}
											}
										}
										catch (System.Exception ex)
										{
											// A failure in this record's padding, lookups, insert
											// or employee query lands here. The whole batch is
											// then reported as result false, while the records
											// after it are still processed.
											logsaved = false;
										}

									}
								}
							}
						}
						catch (System.Exception ex)
						{

						}

						try
						{
							// The reply copies count and logindex in as bare JSON numbers.
							// Example: count "5" and logindex "120" give
							// {"ret":"sendlog","result":true,"count":5,"logindex":120}. A missing
							// logindex is null, its ToString throws, and the shorter reply without
							// count or logindex is sent instead.
							string logindex = jo.Value<string>("logindex");
							sendmsg = "{\"ret\":\"sendlog\",\"result\":" + (logsaved ? "true" : "false") + ",\"count\":" + logCount.ToString() + ",\"logindex\":" + logindex.ToString() + "}";
						}
						catch (System.Exception ex)
						{
							sendmsg = "{\"ret\":\"sendlog\",\"result\":" + (logsaved ? "true" : "false") + "}";

						}
						DateTime NowTime1 = System.DateTime.Now;
						session.Send(sendmsg);


						break;

					// A device uploads one credential of one user. Delete then insert keeps a
					// single tblEnroll row per EnrollNumber and FingerNumber pair in the
					// configured SqlConnFkWeb database. backupnum 0 to 9 carries fingerprint text,
					// 11 an integer saved as text in FpData, and 10 an integer saved in pwd. Any
					// other value writes nothing, and the reply still reports success.
					case "senduser":

						enrollid = jo.Value<int>("enrollid");
						backupnum = jo.Value<int>("backupnum");
						admin = jo.Value<int>("admin");

						string svcon = "";
						svcon = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;

						//清除重复的数据
						//begin
						if (backupnum >= 0 && backupnum < 10)
						{
							string fdata = jo.Value<string>("record");
							// Only the FpData text has its single quotes doubled. The numeric
							// enrollid, backupnum and admin are joined in directly as numbers.
							Database.ExecuteText(svcon, "Delete From tblEnroll Where  EnrollNumber=" + enrollid + "  and  FingerNumber=" + backupnum);
							Database.ExecuteText(svcon, "Insert into  tblEnroll(EnrollNumber,FingerNumber,FpData,Privilige) Values(" + enrollid + "," + backupnum + ",'" + (fdata ?? "").Replace("'", "''") + "'," + admin + ")");
						}
						else if (backupnum == 11)
						{
							int fdata = jo.Value<int>("record");
							Database.ExecuteText(svcon, "Delete From tblEnroll Where  EnrollNumber=" + enrollid + "  and  FingerNumber=" + backupnum);
							Database.ExecuteText(svcon, "Insert into  tblEnroll(EnrollNumber,FingerNumber,FpData,Privilige) Values(" + enrollid + "," + backupnum + ",'" + fdata + "'," + admin + ")");

						}
						else if (backupnum == 10)
						{
							int cardnumber = jo.Value<int>("record");
							Database.ExecuteText(svcon, "Delete From tblEnroll Where  EnrollNumber=" + enrollid + "  and  FingerNumber=" + backupnum);
							Database.ExecuteText(svcon, "Insert into  tblEnroll(EnrollNumber,FingerNumber,pwd,Privilige) Values(" + enrollid + "," + backupnum + "," + cardnumber + "," + admin + ")");
						}
						DateTime NowTime = System.DateTime.Now;
						sendmsg = "{\"ret\":\"senduser\",\"result\":true}";

						session.Send(sendmsg);

						break;

				}

			}
			else if (!string.IsNullOrEmpty(ret))
			{
				switch (ret)
				{
					// Reply to getuserlist. Each page's records are appended to temp_enrollData in
					// Database.tempconstr, which getuserlist(sn) emptied before it asked.
					case "getuserlist":
						//{"ret":"getuserlist","result":true,"count":2,"from":1,"to":2,"record":[{"enrollid":1,"backupnum":15,"admin":0},
						//{"enrollid":2,"backupnum":15,"admin":0}]}

						result = jo.Value<bool>("result");
						if (result)
						{


							int count = jo.Value<int>("count");
							int fromindex = jo.Value<int>("from");
							int toindex = jo.Value<int>("to");
							JToken record = jo["record"];
							foreach (JToken item in record)
							{
								int enrollid1 = item.Value<int>("enrollid");
								int admin1 = item.Value<int>("admin");
								int backupnum1 = item.Value<int>("backupnum");
								// The three integers are inserted as quoted text into whatever
								// database tempconstr names at the moment the reply arrives.
								Database.ExecuteText(Database.tempconstr, "Insert into temp_enrollData(enrollid,admin,backupnum) Values('" + enrollid1 + "','" + admin1 + "','" + backupnum1 + "')");

							}



							// Paging. Example: count 250 and a page ending at to 100 trigger a
							// request for the next page; the page whose to reaches 250 ends the
							// exchange.
							if (toindex < count)
							{
								sendmsg = "{\"cmd\":\"getuserlist\",\"stn\":false}";
								session.Send(sendmsg);
							}

						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}

						break;
					// Reply to getuserinfo. The one credential is stored in tblEnroll through
					// Database.tempconstr with the same delete-then-insert rule and backupnum
					// ranges as senduser, but without the Privilige column.
					case "getuserinfo":

						result = jo.Value<bool>("result");
						if (result)
						{

							enrollid = jo.Value<int>("enrollid");

							backupnum = jo.Value<int>("backupnum");
							admin = jo.Value<int>("admin");

							if (backupnum >= 0 && backupnum < 10)
							{
								string fdata = jo.Value<string>("record");
								Database.ExecuteText(Database.tempconstr, "Delete From tblEnroll Where  EnrollNumber=" + enrollid + "  and  FingerNumber=" + backupnum);
								Database.ExecuteText(Database.tempconstr, "Insert into  tblEnroll(EnrollNumber,FingerNumber,FpData) Values(" + enrollid + "," + backupnum + ",'" + (fdata ?? "").Replace("'", "''") + "')");
							}
							else if (backupnum == 11)  //卡的数据
							{
								string fdata = "";
								try
								{
									// The backupnum 11 value is read as text here, while senduser
									// and getallusers read it as an integer. If the read throws,
									// the value stays an empty string.
									fdata = jo.Value<string>("record");
								}
								catch (System.Exception ex)
								{
								}
								Database.ExecuteText(Database.tempconstr, "Delete From tblEnroll Where  EnrollNumber=" + enrollid + "  and  FingerNumber=" + backupnum);
								Database.ExecuteText(Database.tempconstr, "Insert into  tblEnroll(EnrollNumber,FingerNumber,FpData) Values(" + enrollid + "," + backupnum + ",'" + (fdata ?? "").Replace("'", "''") + "')");

							}
							else if (backupnum == 10)//卡的数据（密码）
							{
								int cardnumber = jo.Value<int>("record");
								Database.ExecuteText(Database.tempconstr, "Delete From tblEnroll Where  EnrollNumber=" + enrollid + "  and  FingerNumber=" + backupnum);
								Database.ExecuteText(Database.tempconstr, "Insert into  tblEnroll(EnrollNumber,FingerNumber,pwd) Values(" + enrollid + "," + backupnum + "," + cardnumber + ")");


							}
						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}

						break;
					// Reply stream for getallusers. Each message carries one user's credential
					// plus index and count, and is stored like senduser but in
					// Database.tempconstr. Any error is swallowed by this case's own catch, and
					// then no further request is sent, so the stream stops there.
					case "getallusers":

						try
						{
							result = jo.Value<bool>("result");
							string sn1 = jo.Value<string>("sn");

							if (result)
							{
								string svcon1 = "";
								svcon1 = Database.tempconstr; // the company whose page asked (as getuserinfo): its pages read tblEnroll there


								int count = jo.Value<int>("count");
								int index = jo.Value<int>("index");
								enrollid = jo.Value<int>("enrollid");
								string name = jo.Value<string>("name");

								int backupnum1 = jo.Value<int>("backupnum");
								int admin1 = jo.Value<int>("admin");
								if (backupnum1 >= 0 && backupnum1 < 10)
								{
									string fdata = jo.Value<string>("record");

									Database.ExecuteText(svcon1, "Delete From tblEnroll Where  EnrollNumber=" + enrollid + "  and  FingerNumber=" + backupnum1);
									Database.ExecuteText(svcon1, "Insert into  tblEnroll(EnrollNumber,FingerNumber,FpData,Privilige) Values(" + enrollid + "," + backupnum1 + ",'" + (fdata ?? "").Replace("'", "''") + "'," + admin1 + ")");
								}
								else if (backupnum1 == 11)
								{
									int fdata = jo.Value<int>("record");
									Database.ExecuteText(svcon1, "Delete From tblEnroll Where  EnrollNumber=" + enrollid + "  and  FingerNumber=" + backupnum1);
									Database.ExecuteText(svcon1, "Insert into  tblEnroll(EnrollNumber,FingerNumber,FpData,Privilige) Values(" + enrollid + "," + backupnum1 + ",'" + fdata + "'," + admin1 + ")");

								}
								else if (backupnum1 == 10)
								{
									int cardnumber = jo.Value<int>("record");
									Database.ExecuteText(svcon1, "Delete From tblEnroll Where  EnrollNumber=" + enrollid + "  and  FingerNumber=" + backupnum1);
									Database.ExecuteText(svcon1, "Insert into  tblEnroll(EnrollNumber,FingerNumber,pwd,Privilige) Values("
										+ enrollid + "," + backupnum1 + "," + cardnumber + "," + admin1 + ")");
								}



								// While index is below count, another stn:false request fetches
								// the next user. Example: count 40 with index 39 asks again, and
								// index 40 ends the transfer.
								if (index < count)
								{
									sendmsg = "{\"cmd\":\"getallusers\",\"stn\":false}";

									session.Send(sendmsg);
								}
							}
							else if (!result)
							{
								int reason = jo.Value<int>("reason");
							}
						}
						catch (System.Exception ex)
						{


						}

						break;
					case "setuserinfo":


						result = jo.Value<bool>("result");
						if (result)
						{
							// Each successful setuserinfo acknowledgement adds one to the shared
							// counter Database.result1; a failed one leaves it unchanged.
							Database.result1 = Database.result1 + 1;
						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					// This case and the acknowledgement cases like it below read result and, on
					// failure, reason. They write nothing to the database or to the device map.
					case "setfp":

						result = jo.Value<bool>("result");
						if (result)
						{
						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					case "setcard":

						result = jo.Value<bool>("result");
						if (result)
						{
						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					case "setpwd":

						result = jo.Value<bool>("result");
						if (result)
						{
						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					case "deleteuser":

						result = jo.Value<bool>("result");
						if (result)
						{
						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					case "cleanuser":

						result = jo.Value<bool>("result");
						if (result)
						{
						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					case "enableuser":

						result = jo.Value<bool>("result");
						break;
					case "getusername":

						result = jo.Value<bool>("result");
						if (result)
						{

							string username = jo.Value<string>("record");

							LogHelper.utf8_gb2312(username);
						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					case "setusername":

						result = jo.Value<bool>("result");
						if (result)
						{
						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					// Reply to getnewlog. Pages of punches are stored through Database.tempconstr,
					// not through the SqlConnFkWeb connection that sendlog uses, and no attendance
					// recalculation runs. The device mapping step repeats sendlog's, including the
					// session-id fallback when sn is missing, but sn1 is not trimmed here.
					case "getnewlog":

						//接收新记录
						result = jo.Value<bool>("result");
						if (result)
						{
							int count = jo.Value<int>("count");
							int fromindex = jo.Value<int>("from");
							int toindex = jo.Value<int>("to");
							JToken record = jo["record"];
							string sn1 = "";
							try
							{
								sn1 = jo.Value<string>("sn");

							}
							catch (System.Exception ex) { }
							//begin
							//注册设备
							string sessionId = session.SessionID;
							try
							{
								if (sn1.Length > 1)
								{
									try
									{
										_registeredDevices.Remove(sn1);
									}
									catch (System.Exception ex)
									{

									}

									try
									{
										_registeredDevices.Add(sn1, sessionId);
									}
									catch (System.Exception ex)
									{

									}
								}
							}
							catch (System.Exception ex)
							{

								foreach (KeyValuePair<string, string> item in _registeredDevices)
								{
									if (item.Value == sessionId)
									{
										sn1 = item.Key;
										try
										{
											_registeredDevices.Remove(sn1);
										}
										catch (System.Exception ex1)
										{

										}

										try
										{
											_registeredDevices.Add(sn1, sessionId);
										}
										catch (System.Exception ex1)
										{

										}
										break;

									}
								}
							}
							//end


							if (sn1.Length > 1)
							{
								foreach (JToken item in record)
								{
									enrollid = item.Value<int>("enrollid");
									string time = item.Value<string>("time");
									int mode = item.Value<int>("mode");
									inout = item.Value<int>("inout");
									int event1 = item.Value<int>("event");
									DateTime dt1 = System.DateTime.Parse(time);
									if (enrollid > 0)
									{
										try
										{


											string strempid = sReplicate1(enrollid.ToString(), 8);

											string strCon = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;

											string connstr = Database.tempconstr; // the company whose page asked (Download52 sets it): its pages read tran_machinerawpunch there

											DataTable dt;

											string machineno = "0";
											dt = Database.ExecuteTextDataTable(connstr, "select * from Mst_MachineType1 where MAchineip='" + sn1.Replace("'", "''") + "'");
											if (dt.Rows.Count > 0)
											{
												if (dt.Rows[0]["Machinetype"].ToString().Trim() == "T-2D" || dt.Rows[0]["Machinetype"].ToString() == "T-4D")
												{
													machineno = (inout + 1).ToString();
												}
												else
												{
													machineno = dt.Rows[0]["MachineNo"].ToString();
												}
											}
											else
											{
												machineno = "1";
											}

											DataTable DTCHK;

											// Unlike sendlog, this duplicate check also includes
											// machineno. One card punching in the same minute with
											// inout 0 and inout 1 on a T-2D device therefore
											// yields two rows, machines "1" and "2".
											DTCHK = Database.ExecuteTextDataTable(connstr, "Select * from  Tran_MachineRawPunch Where cardno='" + strempid + "' and punchdatetime= '" + dt1.ToString("MM/dd/yyyy HH:mm") + "'  and  machineno='" + machineno + "'");
											if (DTCHK.Rows.Count <= 0)
											{

												Database.ExecuteTextDataTable(connstr, "insert into Tran_MachineRawPunch(cardno,PunchDateTime,machineno,ISManual,P_Day) values('" + strempid + "','"
											+ dt1.ToString("MM/dd/yyyy HH:mm")
											+ "','" + machineno + "','N','N')");
											}
										}
										catch (System.Exception ex)
										{

										}

									}



								}
							}



							// While to is below count, another stn:false request asks for the
							// rest. Example: count 300 and to 100 send the request; to 300 stops.
							if (toindex < count)
							{
								//获取剩余记录
								sendmsg = "{\"cmd\":\"getnewlog\",\"stn\":false}";

								session.Send(sendmsg);
							}
						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					// Same storage as getnewlog, started by getalllog(sn) with stn:true. The
					// follow-up request names getalllog so the device continues the same transfer.
					case "getalllog":

						result = jo.Value<bool>("result");
						if (result)
						{
							int count = jo.Value<int>("count");
							int fromindex = jo.Value<int>("from");
							int toindex = jo.Value<int>("to");
							JToken record = jo["record"];
							string sn1 = "";
							try
							{
								sn1 = jo.Value<string>("sn");

							}
							catch (System.Exception ex)
							{

							}

							//begin
							//注册设备
							string sessionId = session.SessionID;
							try
							{
								if (sn1.Length > 1)
								{
									try
									{
										_registeredDevices.Remove(sn1);
									}
									catch (System.Exception ex)
									{

									}

									try
									{
										_registeredDevices.Add(sn1, sessionId);
									}
									catch (System.Exception ex)
									{

									}
								}
							}
							catch (System.Exception ex)
							{

								foreach (KeyValuePair<string, string> item in _registeredDevices)
								{
									if (item.Value == sessionId)
									{
										sn1 = item.Key;
										try
										{
											_registeredDevices.Remove(sn1);
										}
										catch (System.Exception ex1)
										{

										}

										try
										{
											_registeredDevices.Add(sn1, sessionId);
										}
										catch (System.Exception ex1)
										{

										}
										break;

									}
								}
							}
							//end
							if (sn1.Length > 1)
							{

								foreach (JToken item in record)
								{
									enrollid = item.Value<int>("enrollid");
									string time = item.Value<string>("time");
									int mode = item.Value<int>("mode");
									inout = item.Value<int>("inout");
									int event1 = item.Value<int>("event");
									DateTime dt1 = System.DateTime.Parse(time);
									if (enrollid > 0)
									{
										try
										{

											string strempid = sReplicate1(enrollid.ToString(), 8);

											string strCon = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;

											string connstr = Database.tempconstr; // the company whose page asked (Download52 or the app's DownloadLogfromT52 sets it): its pages read tran_machinerawpunch there

											DataTable dt;

											string machineno = "0";
											dt = Database.ExecuteTextDataTable(connstr, "select * from Mst_MachineType1 where MAchineip='" + sn1.Replace("'", "''") + "'");
											if (dt.Rows.Count > 0)
											{
												if (dt.Rows[0]["Machinetype"].ToString().Trim() == "T-2D" || dt.Rows[0]["Machinetype"].ToString() == "T-4D")
												{
													machineno = (inout + 1).ToString();
												}
												else
												{
													machineno = dt.Rows[0]["MachineNo"].ToString();
												}
											}
											else
											{
												machineno = "1";
											}

											DataTable DTCHK;

											DTCHK = Database.ExecuteTextDataTable(connstr, "Select * from  Tran_MachineRawPunch Where cardno='" + strempid + "' and punchdatetime= '" + dt1.ToString("MM/dd/yyyy HH:mm") + "'  and  machineno='" + machineno + "'");
											if (DTCHK.Rows.Count <= 0)
											{

												Database.ExecuteTextDataTable(connstr, "insert into Tran_MachineRawPunch(cardno,PunchDateTime,machineno,ISManual,P_Day) values('" + strempid + "','"
											+ dt1.ToString("MM/dd/yyyy HH:mm")
											+ "','" + machineno + "','N','N')");
											}
										}
										catch (System.Exception ex)
										{

										}

									}
								}
							}


							if (toindex < count)
							{
								//获取剩余记录
								sendmsg = "{\"cmd\":\"getalllog\",\"stn\":false}";

								session.Send(sendmsg);
							}
						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}

						break;
					case "cleanlog":

						result = jo.Value<bool>("result");
						if (result)
						{

						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					case "initsys":

						result = jo.Value<bool>("result");
						if (result)
						{

						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					case "cleanadmin":

						result = jo.Value<bool>("result");
						if (result)
						{

						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					case "setdevinfo":
						result = jo.Value<bool>("result");
						if (result)
						{

						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					case "getdevinfo":

						result = jo.Value<bool>("result");
						if (result)
						{
							int deviceid = jo.Value<int>("deviceid");
							int language = jo.Value<int>("language");
							int volume = jo.Value<int>("volume");
							int screensaver = jo.Value<int>("screensaver");
							int verifymode = jo.Value<int>("verifymode");
							int sleep = jo.Value<int>("sleep");
							int userfpnum = jo.Value<int>("userfpnum");
							int loghint = jo.Value<int>("loghint");
							int reverifytime = jo.Value<int>("reverifytime");

						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					case "opendoor":

						result = jo.Value<bool>("result");
						if (result)
						{

						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					case "setdevlock":

						result = jo.Value<bool>("result");
						if (result)
						{

						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					// The nested loops walk the same shape that setdevlock builds: day zones made
					// of sections, and week zones made of days.
					case "getdevlock":

						result = jo.Value<bool>("result");
						if (result)
						{
							int opendelay = jo.Value<int>("opendelay");
							int doorsensor = jo.Value<int>("doorsensor");
							int alarmdelay = jo.Value<int>("alarmdelay");
							int threat = jo.Value<int>("threat");
							int InputAlarm = jo.Value<int>("InputAlarm");
							int antpass = jo.Value<int>("antpass");
							int interlock = jo.Value<int>("interlock");
							int mutiopen = jo.Value<int>("mutiopen");
							int tryalarm = jo.Value<int>("tryalarm");
							int tamper = jo.Value<int>("tamper");
							int wgformat = jo.Value<int>("wgformat");
							int wgoutput = jo.Value<int>("wgoutput");
							int cardoutput = jo.Value<int>("cardoutput");
							JToken dayzone = jo["dayzone"];
							foreach (JToken item in dayzone)
							{
								JArray day = item.Value<JArray>("day");
								foreach (JToken item1 in day)
								{
									string section = item1.Value<string>("section");
								}
							}
							JToken weekzone = jo["weekzone"];
							foreach (JToken item in weekzone)
							{
								JArray week = item.Value<JArray>("week");
								foreach (JToken item1 in week)
								{
									int day = item1.Value<int>("day");
								}
							}

						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					case "getuserlock":

						result = jo.Value<bool>("result");
						if (result)
						{
							int opendelay = jo.Value<int>("enrollid");
							int weekzone = jo.Value<int>("weekzone");
							int group = jo.Value<int>("group");
							string starttime = jo.Value<string>("starttime");
							string endtime = jo.Value<string>("endtime");
							// Both dates must parse. A bad value throws to the outer catch, which
							// logs it.
							DateTime st = System.DateTime.Parse(starttime);
							DateTime ed = System.DateTime.Parse(endtime);
						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					case "setuserlock":

						result = jo.Value<bool>("result");
						if (result)
						{

						}
						else if (!result)
						{
							int reason = jo.Value<int>("reason");
						}
						break;
					// A ret value not listed above is ignored without any logging.
					default:
						break;
				}

			}
		}
		catch (System.Exception ex)
		{
			LogHelper.Error(ex.Message, "");
		}
	}

	//停用
	public static void disabledevice(string sn)
	{
		// Like every sender below, the command is dropped silently when the serial number has no
		// registered session, and nothing tells the caller.
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		string senddata = "{\"cmd\":\"disabledevice\"}";
		session.Send(senddata);
	}
	//获取所有用户
	public static void getallusers(string sn)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		// stn:true starts the transfer from the first user. The ret handler asks for each
		// following user with stn:false.
		string senddata = "{\"cmd\":\"getallusers\",\"stn\":true}";
		session.Send(senddata);
	}

	public static void settime(string sn, string contry, string time)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		String senddata;
		DateTime d1 = DateTime.Now;
		// Today's server date is joined to the caller's time text. Example: time "09:30:00" gives
		// cloudtime "<server date as yyyy-MM-dd> 09:30:00". The time is inserted exactly as given.
		String s1 = d1.ToString("yyyy-MM-dd");
		s1 = s1 + " " + time;
		senddata = "{\"cmd\":\"settime\",\"cloudtime\":\"" + s1 + "\"}";
		session.Send(senddata);
	}
	//启用
	public static void enabledevice(string sn)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		string senddata = "{\"cmd\":\"enabledevice\"}";
		session.Send(senddata);
	}
	//获取用户列表
	public static void getuserlist(string sn)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		// The temporary table is emptied before asking, so the rows the getuserlist reply handler
		// collects come from this download. Both the truncate and those inserts go through
		// Database.tempconstr.
		Database.ExecuteText(Database.tempconstr, "Truncate table  temp_enrollData ");
		string senddata = "{\"cmd\":\"getuserlist\",\"stn\":true}";
		session.Send(senddata);
	}

	/// <summary>
	/// Left-pads with zeros up to maxlength. Example: ("123", 8) gives "00000123". A value already
	/// at or above maxlength gets no padding, so "123456789" comes back unchanged. The count uses
	/// the untrimmed length but the trimmed value is appended, so " 12" gives five zeros plus "12",
	/// seven characters.
	/// </summary>
	public static String sReplicate1(string sVal, int maxlength)
	{
		int i;
		string sPadding = "";
		string returnString = "";
		//门禁系统所有卡号在新平台都要转化成8位的卡号
		i = maxlength - sVal.ToString().Length;
		for (int j = 0; j < i; j++)
		{
			sPadding = sPadding + "0";
		}
		returnString = sPadding + sVal.ToString().Trim();
		return returnString;

	}
	//获取指定用户
	public static void getuserinfo(string sn, int enrollid, int backupnum)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		// The device answers with ret getuserinfo, and that handler stores the credential in
		// tblEnroll through Database.tempconstr.
		string senddata = "{\"cmd\":\"getuserinfo\",\"enrollid\":" + enrollid + ",\"backupnum\":" + backupnum + "}";
		session.Send(senddata);
	}
	//设置用户
	public static void setuserinfo(string sn,
		int enrollid, string username, int backupnum, int admin, int carddata, string fpdata)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}

		string senddata;
		// The name passes through LogHelper.gb2312_utf8 and is then placed between quotes as it
		// comes out.
		String username1 = LogHelper.gb2312_utf8(username);
		// backupnum decides the record's form. 0 to 9 send fpdata as a quoted string; 11 embeds
		// fpdata unquoted, so it must already be valid JSON such as a number; 10 sends carddata as
		// a number. Any other value leaves senddata null, and that null is passed to Send.
		if (backupnum >= 0 && backupnum < 10)
		{
			senddata = "{\"cmd\":\"setuserinfo\",\"enrollid\":" + enrollid + ",\"name\":\"" + username1
				+ "\",\"backupnum\":" + backupnum + ",\"admin\":" + admin + ",\"record\":\"" + fpdata + "\"}";

		}
		else if (backupnum == 11)//门禁设备卡的情况
		{

			senddata = "{\"cmd\":\"setuserinfo\",\"enrollid\":" + enrollid + ",\"name\":\"" + username1 + "\",\"backupnum\":"
				+ backupnum + ",\"admin\":" + admin + ",\"record\":" + fpdata + "}";

		}
		else if (backupnum == 10)//门禁设备卡密码
		{

			senddata = "{\"cmd\":\"setuserinfo\",\"enrollid\":" + enrollid + ",\"name\":\"" + username1 + "\",\"backupnum\":" + backupnum + ",\"admin\":" + admin + ",\"record\":" + carddata + "}";

		}
		else
		{
			senddata = null;
		}
		session.Send(senddata);
	}
	//设置指纹
	public static void setfp(string sn, int enrollid, int backupnum, int admin, string fpdata)
	{

		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		string senddata;

		// fpdata is placed between quotes as given, with no escaping, so it must not contain a
		// double quote or a backslash.
		senddata = "{\"cmd\":\"setfp\",\"enrollid\":" + enrollid + ",\"backupnum\":" + backupnum + ",\"admin\":"
			+ admin + ",\"record\":\"" + fpdata + "\"}";
		session.Send(senddata);

	}
	//设置卡号
	public static void setusercard(string sn)
	{

		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}


		string senddata;

		// The payload is a fixed literal of three records. Only which device receives it depends
		// on sn.
		senddata = "{\"cmd\":\"setcard\",\"count\":3,\"record\":[{\"enrollid\":1,\"admin\":0,\"data\":3621133},{\"enrollid\":2,\"admin\":0,\"data\":2355871},{\"enrollid\":3,\"admin\":0,\"data\":2352253}]}";
		session.Send(senddata);

	}
	//设置密码
	public static void setuserpwd(string sn)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		string senddata;
		// As with setusercard, the three records are a fixed literal, and sn only selects the
		// device.
		senddata = "{\"cmd\":\"setpwd\",\"count\":3,\"record\":[{\"enrollid\":1,\"admin\":0,\"data\":1234},{\"enrollid\":2,\"admin\":0,\"data\":5678},{\"enrollid\":3,\"admin\":0,\"data\":12345678}]}";
		session.Send(senddata);
	}
	//删除用户
	public static void deleteuser(string sn, int enrollid, int backupnum)
	{

		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		string senddata;
		senddata = "{\"cmd\":\"deleteuser\",\"enrollid\":" + enrollid + ",\"backupnum\":" + backupnum + "}";
		session.Send(senddata);
	}
	//清除所有用户
	public static void cleanuser(string sn)
	{

		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}

		string senddata;
		senddata = "{\"cmd\":\"cleanuser\"}";
		session.Send(senddata);
	}
	//获取指定用户名称
	public static void getusername(string sn, int enrollid)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		string senddata;
		senddata = "{\"cmd\":\"getusername\",\"enrollid\":" + enrollid + "}";
		session.Send(senddata);
	}
	//设置指定用户名称
	public static void setusername(string sn, string enrollno, string username, String jqry)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}

		String senddata;
		// The caller builds the full JSON command in jqry, and it is sent as the entire message.
		senddata = jqry;
		session.Send(senddata);
	}
	//获取新记录
	public static void getnewlog(string sn)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		string senddata;

		// Starts a paged log download. The getnewlog reply handler stores each page and asks for
		// the next until to reaches count.
		senddata = "{\"cmd\":\"getnewlog\",\"stn\":true}";
		session.Send(senddata);
	}
	//获取所有记录
	public static void getalllog(string sn)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}

		string senddata;
		// Starts a full log download, paged the same way by the getalllog reply handler.
		senddata = "{\"cmd\":\"getalllog\",\"stn\":true}";
		session.Send(senddata);
	}
	//清空所有记录
	public static void cleanlog(string sn)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}

		string senddata;
		senddata = "{\"cmd\":\"cleanlog\"}";
		session.Send(senddata);
	}
	//远程登记指纹
	public static void RemoteEnroll(string sn, int enrollId, int backupNo, int admin)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		string senddata = "";
		// The device is asked to enroll through its "adduser" command for the given id, backup
		// slot and admin level. All three are written as bare JSON numbers.
		senddata = "{\"cmd\":\"adduser\",\"enrollid\":" + enrollId.ToString() + ",\"backupnum\":" + backupNo.ToString() + ",\"admin\":" + admin.ToString() + "}";

		session.Send(senddata);

	}
	//初始化系统
	public static void initsys(string sn)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}

		string senddata;
		senddata = "{\"cmd\":\"initsys\"}";
		session.Send(senddata);
	}
	//清除管理员权限
	public static void cleanadmin(string sn)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}

		string senddata;
		senddata = "{\"cmd\":\"cleanadmin\"}";
		session.Send(senddata);
	}
	//设置系统参数
	public static void setdevinfo(string sn)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		string senddata;
		// Every parameter is a fixed literal, so each call sends the same settings.
		int deviceid = 1;
		int language = 1;
		int volume = 6;
		int screensaver = 1;
		int verifymode = 0;
		int sleep = 0;
		int userfpnum = 3;
		int loghint = 1000;
		int reverifytime = 5;
		senddata = "{\"cmd\":\"setdevinfo\",\"deviceid\":" + deviceid +
			",\"language\":" + language +
			",\"volume\":" + volume +
			",\"screensaver\":" + screensaver +
			",\"verifymode\":" + verifymode +
			",\"sleep\":" + sleep +
			",\"userfpnum\":" + userfpnum +
			",\"loghint\":" + loghint +
			",\"reverifytime\":" + reverifytime + "}";
		session.Send(senddata);
	}
	//删除用户门禁权限
	public static void deleteuserlock(string sn, int enrollid)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}

		string senddata;
		senddata = "{\"cmd\":\"deleteuserlock\",\"enrollid\":" + enrollid + "}";
		session.Send(senddata);
	}
	//清除所有用户门禁权限
	public static void cleanuserlock(string sn)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}

		string senddata;
		senddata = "{\"cmd\":\"cleanuserlock\"}";
		session.Send(senddata);
	}
	//获取设备参数
	public static void getdevinfo(string sn)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		string senddata;
		senddata = "{\"cmd\":\"getdevinfo\"}";
		session.Send(senddata);
	}
	//开门
	public static void opendoor(string sn, string doorno)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		string senddata;
		// An empty doorno leaves out doornum. Otherwise the text is embedded unquoted and must be
		// a JSON number such as "2".
		if (doorno == "")
		{
			senddata = "{\"cmd\":\"opendoor\"}";
		}
		else
		{
			senddata = "{\"cmd\":\"opendoor\",\"doornum\":" + doorno + "}";
		}
		session.Send(senddata);
	}
	//启用用户
	public static void enableuser(string sn, int userid, int enflag)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		string senddata;
		senddata = "{\"cmd\":\"enableuser\",\"enrollid\":" + userid + ",\"enflag\":" + enflag + "}";
		session.Send(senddata);
	}

	public static void uploadTImeZone(string sn, String str)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		// str is sent unchanged as the whole message.
		session.Send(str);
	}

	//设置门禁参数
	public static void setdevlock(string sn)
	{
		// Builds a fixed lock configuration: scalar options first, then the dayzone, weekzone and
		// lockgroup arrays in turn, and the closing brace only at the very end.
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		string senddata;
		int opendelay = 5;
		int doorsensor = 0;
		int alarmdelay = 0;
		int threat = 0;
		int InputAlarm = 0;
		int antpass = 0;
		int interlock = 0;
		int mutiopen = 0;
		int tryalarm = 0;
		int tamper = 0;
		int wgformat = 0;
		int wgoutput = 0;
		int cardoutput = 0;
		int day, week;

		// The object is left open after cardoutput so the arrays below can be appended before the
		// final brace.
		senddata = "{\"cmd\":\"setdevlock\",\"opendelay\":" + opendelay +
			",\"doorsensor\":" + doorsensor +
			",\"alarmdelay\":" + alarmdelay +
			",\"threat\":" + threat +
			",\"InputAlarm\":" + InputAlarm +
			",\"antpass\":" + antpass +
			",\"interlock\":" + interlock +
			",\"mutiopen\":" + mutiopen +
			",\"tryalarm\":" + tryalarm +
			",\"tamper\":" + tamper +
			",\"wgformat\":" + wgformat +
			",\"wgoutput\":" + wgoutput +
			",\"cardoutput\":" + cardoutput +

			"";


		// Dimensions are 8 day zones, 5 sections each, and 4 numbers per section, which the format
		// below prints as two HH:MM values joined by "~". Only section 0 of each zone is set, with
		// its first number zone+1 and the rest 0. Example: zone 2 section 0 prints "03:00~00:00",
		// and every other section prints "00:00~00:00".
		var dayzone = new int[8, 5, 4];
		dayzone.Initialize();
		for (day = 0; day < 8; day++)
		{
			dayzone[day, 0, 0] = day + 1;
			dayzone[day, 0, 1] = 0;
		}
		senddata = senddata + ",\"dayzone\":[";
		for (day = 0; day < 8; day++)
		{
			senddata = senddata + "{\"day\":[";
			for (week = 0; week < 5; week++)
			{
				string timestr = "";
				timestr = string.Format("{0:D2}:{1:D2}~{2:D2}:{3:D2}",
					dayzone[day, week, 0], dayzone[day, week, 1], dayzone[day, week, 2], dayzone[day, week, 3]);

				senddata = senddata + "{\"section\":\"" + timestr + "\"}";
				// Commas go only between items: after sections 0 to 3 and after zones 0 to 6, so
				// the last item of each list has none.
				if (week < 4) senddata = senddata + ",";
			}
			senddata = senddata + "]}";
			if (day < 7) senddata = senddata + ",";
		}
		senddata = senddata + "]";

		var weekzone = new int[8, 7];
		weekzone.Initialize();
		for (day = 0; day < 8; day++)
		{
			for (week = 0; week < 7; week++)
			{
				// Each of the 8 week zones lists 7 numbers, computed as zone*10+day. Example: zone
				// 2 gives 20 to 26, and zone 7 gives 70 to 76.
				weekzone[day, week] = day * 10 + week;
			}
		}
		senddata = senddata + ",\"weekzone\":[";
		for (day = 0; day < 8; day++)
		{
			senddata = senddata + "{\"week\":[";
			for (week = 0; week < 7; week++)
			{
				senddata = senddata + "{\"day\":" + weekzone[day, week] + "}";
				if (week < 6) senddata = senddata + ",";
			}
			senddata = senddata + "]}";
			if (day < 7) senddata = senddata + ",";
		}
		senddata = senddata + "]";

		var lockgroup = new int[5];
		weekzone.Initialize();
		for (day = 0; day < 5; day++)
		{
			// lockgroup holds 0 to 4 in order and is written as five group objects.
			lockgroup[day] = day;
		}
		senddata = senddata + ",\"lockgroup\":[";
		for (day = 0; day < 5; day++)
		{
			senddata = senddata + "{\"group\":" + lockgroup[day] + "}";
			if (day < 4) senddata = senddata + ",";
		}
		senddata = senddata + "]";

		senddata = senddata + "}";

		session.Send(senddata);
	}
	//获取门禁设备参数
	public static void getdevlock(string sn)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		string senddata;
		senddata = "{\"cmd\":\"getdevlock\"}";
		session.Send(senddata);
	}
	//获取门禁权限
	public static void getuserlock(string sn, int enrollid)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		string senddata;
		senddata = "{\"cmd\":\"getuserlock\",\"enrollid\":" + enrollid + "}";
		session.Send(senddata);
	}
	//设置门禁权限 1D 2D 4D
	public static void setuserlock(string sn, string sdate, string edate, string empid, int weekzoneid)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}

		string senddata;
		int weekzone = weekzoneid;
		int group = 1;
		string starttime, endtime;

		// empid must parse as an int. The round trip strips leading zeros, so "00000123" is sent
		// as 123. A non-numeric id throws to the caller before anything is sent.
		int i = int.Parse(empid);
		empid = i.ToString();
		// Both dates get a midnight time appended, so a date string becomes "<date> 00:00:00".
		// group is fixed at 1, and a single record is sent.
		starttime = sdate + " 00:00:00";
		endtime = edate + " 00:00:00";
		{
			senddata = "{\"cmd\":\"setuserlock\",\"count\":1,\"record\":[{\"enrollid\":" + empid +
			",\"weekzone\":" + weekzone +
			",\"group\":" + group +
			",\"starttime\":\"" + starttime +
			"\",\"endtime\":\"" + endtime +
			"\"}]}";
		}
		session.Send(senddata);
	}
	//设置门禁权限 2D
	public static void setuserlock2D(string sn, string sdate, string edate, string empid, int weekzoneid, int weekzoneid2)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}

		string senddata;
		int weekzone = weekzoneid;
		int group = 1;
		string starttime, endtime;

		int i = int.Parse(empid);
		empid = i.ToString();
		starttime = sdate + " 00:00:00";
		endtime = edate + " 00:00:00";
		{
			// Adds weekzone2 next to weekzone; the empid parsing, the fixed group and the midnight
			// times are the same as in setuserlock.
			senddata = "{\"cmd\":\"setuserlock\",\"count\":1,\"record\":[{\"enrollid\":" + empid +
			",\"weekzone\":" + weekzone +
			",\"weekzone2\":" + weekzoneid2 +
			",\"group\":" + group +
			",\"starttime\":\"" + starttime +
			"\",\"endtime\":\"" + endtime +
			"\"}]}";
		}
		session.Send(senddata);
	}
	//设置门禁权限 4D
	public static void setuserlock4D(string sn, string sdate, string edate, string empid, int weekzoneid,
		int weekzoneid2, int weekzoneid3, int weekzoneid4)
	{
		WebSocketSession session = GetSessionByID(sn);
		if (session == null)
		{
			return;
		}
		string senddata;
		int weekzone = weekzoneid;
		int group = 1;
		string starttime, endtime;

		int i = int.Parse(empid);
		empid = i.ToString();
		starttime = sdate + " 00:00:00";
		endtime = edate + " 00:00:00";
		{
			// Carries four week zone values, weekzone to weekzone4, plus the same fixed group and
			// midnight start and end times as the other setuserlock senders.
			senddata = "{\"cmd\":\"setuserlock\",\"count\":1,\"record\":[{\"enrollid\":" + empid +
			",\"weekzone\":" + weekzone +
			",\"weekzone2\":" + weekzoneid2 +
			",\"weekzone3\":" + weekzoneid3 +
			",\"weekzone4\":" + weekzoneid4 +
			",\"group\":" + group +
			",\"starttime\":\"" + starttime +
			"\",\"endtime\":\"" + endtime +
			"\"}]}";
		}
		session.Send(senddata);
	}



}
