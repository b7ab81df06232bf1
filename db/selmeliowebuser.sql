-- The master database selmeliowebuser (connection string SqlConnFkWeb,
-- Database._WF_APPLICATION / _WF_APPLICATION1): the register of companies,
-- renewals and dealers, and the traffic of the FK web terminals.
-- Batches are split on lines holding only GO.

-- ---------------------------------------------------------------- companies
-- One row per company signed up (Android.SignUp): Domain is the login name and
-- Sqlcon the company's database name; freesub_month (trial months) and users
-- (user limit) come from Web.config. The face-terminal pages also keep the users
-- they read from a terminal here (UserNo ... imagedata), as on the company database.
CREATE TABLE dbo.user_info (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    CompanyName nvarchar(200) NULL,
    CompanyAddress nvarchar(500) NULL,
    CompanyEmail nvarchar(200) NULL,
    companyPhone nvarchar(50) NULL,
    SecurityQuestion nvarchar(200) NULL,
    SecirityAns nvarchar(200) NULL,
    Sqlcon nvarchar(200) NULL,
    remark nvarchar(500) NULL,
    Domain nvarchar(200) NULL,
    UserID nvarchar(250) NULL,
    Pwd nvarchar(100) NULL,
    Account_type int NULL,
    on_date datetime NULL DEFAULT GETDATE(),
    active int NULL DEFAULT 1,
    freesub_month int NULL,
    users int NULL,
    Partnerid nvarchar(20) NULL,
    Lastlogin datetime NULL,
    UserNo nvarchar(250) NULL,
    UserName nvarchar(250) NULL,
    UserDepartment nvarchar(250) NULL,
    UserPosition nvarchar(250) NULL,
    CardNo nvarchar(250) NULL,
    Password_1 nvarchar(250) NULL,
    ExpirationDate nvarchar(250) NULL,
    OpeningTimePeriod nvarchar(250) NULL,
    EffectiveTimes nvarchar(250) NULL,
    Normallyopenprivilege nvarchar(250) NULL,
    Status nvarchar(250) NULL,
    Face nvarchar(250) NULL,
    Numberoffingerprint nvarchar(250) NULL,
    DeviceSrno nvarchar(100) NULL,
    imagedata nvarchar(max) NULL
)
GO
CREATE TABLE dbo.user_info_temp (
    userno int NULL,
    Imagedata nvarchar(max) NULL
)
GO
-- One-time passwords of the mobile sign-in.
CREATE TABLE dbo.ValidOTP (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EMail nvarchar(120) NULL,
    mobileno nvarchar(20) NULL,
    OTP nvarchar(10) NULL,
    Validtop datetime NULL
)
GO

-- ---------------------------------------------------------------- renewals and dealers
-- The renewal prices (NewPrice.aspx): up to six plans, a label and an amount each.
CREATE TABLE dbo.Mst_PriceCollectionManage (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UserDefine1 nvarchar(100) NULL,
    Amount1 decimal(18,2) NULL,
    UserDefine2 nvarchar(100) NULL,
    Amount2 decimal(18,2) NULL,
    UserDefine3 nvarchar(100) NULL,
    Amount3 decimal(18,2) NULL,
    UserDefine4 nvarchar(100) NULL,
    Amount4 decimal(18,2) NULL,
    UserDefine5 nvarchar(100) NULL,
    Amount5 decimal(18,2) NULL,
    UserDefine6 nvarchar(100) NULL,
    Amount6 decimal(18,2) NULL
)
GO
CREATE TABLE dbo.couponcode (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Couponcode nvarchar(50) NULL,
    Type1 nvarchar(50) NULL,
    CreateTime datetime NULL,
    Endtime datetime NULL,
    Status int NULL DEFAULT 0
)
GO
CREATE TABLE dbo.Payment_TRan (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Domain nvarchar(200) NULL,
    noofmonth varchar(5) NULL,
    Amount varchar(25) NULL,
    users varchar(5) NULL,
    Paymentdate datetime NULL
)
GO
CREATE TABLE dbo.Onlinesupportpayment (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Transactionid nvarchar(100) NULL,
    PaymentStatus nvarchar(50) NULL,
    CompanyName nvarchar(200) NULL,
    Contactnumber nvarchar(50) NULL,
    CompanyAddress nvarchar(500) NULL,
    ContactPerson nvarchar(200) NULL,
    EmailID nvarchar(200) NULL,
    MachineModel nvarchar(100) NULL,
    Amount int NULL,
    Amountwithtax nvarchar(50) NULL,
    PaymentDate datetime NULL,
    ServiceEndDate datetime NULL
)
GO
-- Dealer registrations (registration.aspx).
CREATE TABLE dbo.Delaers (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    companyName nvarchar(200) NULL,
    contact nvarchar(200) NULL,
    Mobileno nvarchar(50) NULL,
    telno nvarchar(50) NULL,
    email nvarchar(200) NULL,
    Address nvarchar(500) NULL,
    city nvarchar(100) NULL,
    stat nvarchar(100) NULL,
    pin nvarchar(20) NULL,
    type1 nvarchar(50) NULL,
    Desc1 nvarchar(1000) NULL,
    nooftech nvarchar(20) NULL,
    noofsale nvarchar(20) NULL,
    On_Date datetime NULL DEFAULT GETDATE()
)
GO
-- Licences sold (Selmeliolicence.asmx).
CREATE TABLE dbo.user_licence (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    companyname nvarchar(200) NULL,
    Address nvarchar(500) NULL,
    Mobileno nvarchar(50) NULL,
    Emailid nvarchar(200) NULL,
    Invoiceno nvarchar(100) NULL,
    lastdate datetime NULL,
    on_Date datetime NULL
)
GO

-- ---------------------------------------------------------------- terminals
-- Which company a terminal serial number belongs to (Android AddDevice).
CREATE TABLE dbo.MachineDetails (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Domain nvarchar(500) NULL,
    srno nvarchar(100) NULL
)
GO
CREATE TABLE dbo.VtpData (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    imei nvarchar(100) NULL
)
GO
-- Finger data kept by the dget service.
CREATE TABLE dbo.SdiFinder (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    StudentID int NULL,
    VtpRegno nvarchar(100) NULL,
    BatchId int NULL,
    FPData1 nvarchar(max) NULL,
    FPData2 nvarchar(max) NULL,
    ProfileImage nvarchar(max) NULL
)
GO
-- FK web terminals: the pages read columns by position (0 device_id, 1 Device_Name,
-- 2 connected, 3 last_update_time, 5 the terminal's status as JSON text).
CREATE TABLE dbo.tbl_fkdevice_status (
    device_id nvarchar(24) NOT NULL PRIMARY KEY,
    Device_Name nvarchar(100) NULL,
    connected int NOT NULL DEFAULT 0,
    last_update_time datetime NULL,
    connected_time datetime NULL,
    device_info nvarchar(max) NULL
)
GO
-- Commands queued for a terminal and their progress (status e.g. 'RESULT').
CREATE TABLE dbo.tbl_fkcmd_trans (
    trans_id nvarchar(16) NOT NULL PRIMARY KEY,
    device_id nvarchar(24) NULL,
    cmd_code nvarchar(32) NULL,
    status nvarchar(16) NULL,
    update_time datetime NULL DEFAULT GETDATE()
)
GO
CREATE TABLE dbo.tbl_fkcmd_trans_cmd_param (
    trans_id nvarchar(16) NOT NULL,
    device_id nvarchar(24) NULL,
    cmd_param varbinary(max) NULL
)
GO
CREATE TABLE dbo.tbl_fkcmd_trans_cmd_result (
    trans_id nvarchar(16) NOT NULL,
    device_id nvarchar(24) NULL,
    cmd_result varbinary(max) NULL
)
GO
CREATE TABLE dbo.tbl_fkcmd_trans_cmd_result_log_data (
    trans_id nvarchar(16) NOT NULL,
    device_id nvarchar(24) NULL,
    user_id nvarchar(24) NULL,
    verify_mode nvarchar(50) NULL,
    io_mode nvarchar(50) NULL,
    io_time datetime NULL
)
GO
CREATE TABLE dbo.tbl_fkcmd_trans_cmd_result_user_id_list (
    trans_id nvarchar(16) NOT NULL,
    device_id nvarchar(24) NULL,
    user_id nvarchar(24) NULL
)
GO
CREATE TABLE dbo.tbl_user (
    dev_id nvarchar(24) NULL,
    user_id nvarchar(24) NULL
)
GO
CREATE TABLE dbo.tblEnroll (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EMachineNumber int NULL,
    EnrollNumber int NULL,
    FingerNumber int NULL,
    Privilige int NULL,
    pwd int NULL,
    FpData nvarchar(max) NULL,
    DeviceModel varchar(60) NULL,
    user_Data varbinary(max) NULL
)
GO

-- ---------------------------------------------------------------- company tables also reached here
-- ProHardwareSetup, EnrollFromPhoto and downloadPro2k write employees, punches and
-- punch photos through SqlConnFkWeb; the tables are those of App_Data/DbScript.sql.
CREATE TABLE dbo.Mst_Employee (
    EmpId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EmpName nvarchar(100) NULL,
    FatherName nvarchar(100) NULL,
    EmpCode nvarchar(50) NULL,
    pwd nvarchar(50) NULL,
    CardNo nvarchar(50) NULL,
    cardno1 varchar(10) NULL,
    CompanyId int NULL,
    DeptId int NULL,
    DesigId int NULL,
    BranchId int NULL,
    OTimePoliceId int NULL,
    CorpPolicyid int NULL,
    DateofJoin datetime NULL,
    ReginDate nvarchar(20) NULL DEFAULT '',
    DateofBirth datetime NULL,
    SuperiourName int NULL,
    ShiftId int NULL,
    ShiftType nvarchar(20) NULL,
    ShiftPatternId nvarchar(50) NULL,
    IsAutoShift bit NULL DEFAULT 0,
    Auto_Shifts nvarchar(50) NULL,
    FirstOffDay nvarchar(15) NULL,
    SecondOffDayType nvarchar(15) NULL,
    SecondOffDay nvarchar(15) NULL,
    HalfDayShiftId int NULL,
    SecondWeekOffDays nvarchar(20) NULL,
    ShiftRemaindays int NULL,
    CDays int NULL,
    ShiftStartDate datetime NULL,
    ShiftCode nvarchar(10) NULL,
    HalfDayShiftCode nvarchar(10) NULL,
    ImagePath nvarchar(200) NULL,
    ProfilePic image NULL,
    active int NULL DEFAULT 1,
    On_Date datetime NULL DEFAULT GETDATE(),
    By_User int NULL,
    BSalary nvarchar(50) NULL,
    LeaveActive nvarchar(10) NULL,
    LaveBalance nvarchar(10) NULL,
    PhoneNo nvarchar(50) NULL,
    EmailAddress varchar(5000) NULL,
    EAddress varchar(400) NULL,
    TourAmt varchar(10) NULL DEFAULT '0',
    GPSActive int NULL DEFAULT 0,
    minuts int NULL,
    ActiveFlag int NULL DEFAULT 1,
    Validitystart datetime NULL,
    Validityend datetime NULL,
    WeekTimeZone int NULL,
    WeekTimeZone2 int NULL,
    WeekTimeZone3 int NULL,
    WeekTimeZone4 int NULL,
    WeekTimeZone5 int NULL,
    chkactiveAccess1 int NULL,
    Branch_Names nvarchar(255) NULL,
    CompanyNames nvarchar(255) NULL,
    Dept_Names nvarchar(255) NULL,
    Desig_Names nvarchar(255) NULL,
    empDeviceToken varchar(400) NULL,
    AdminDeviceToken varchar(400) NULL,
    DeviceToken varchar(max) NULL,
    type int NULL,
    adminnotification int NULL
)
GO
CREATE TABLE dbo.Tran_MachineRawPunch (
    Tran_MachineRawPunchId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    CardNo nvarchar(50) NULL,
    PunchDatetime datetime NULL,
    MachineNo int NULL,
    P_Day nvarchar(1) NULL,
    ISManual nvarchar(1) NULL,
    PayCode nvarchar(50) NULL,
    Remark varchar(100) NULL,
    V_name nvarchar(255) NULL,
    v_Address nvarchar(300) NULL,
    V_Phoneno nvarchar(50) NULL,
    EMailid nvarchar(255) NULL,
    temp nvarchar(30) NULL,
    senddata nvarchar(50) NULL,
    DeviceIp_SRNo nvarchar(100) NULL,
    id nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Temprature_data (
    id bigint IDENTITY(1,1) NOT NULL,
    Imagedata nvarchar(max) NULL,
    tran_machinerawpunch bigint NULL
)
GO

-- ---------------------------------------------------------------- WebSocket terminals (WebSocketLoader)
-- A WebSocket terminal's punches ("sendlog") are stored and their day's attendance calculated through SqlConnFkWeb:
-- the terminals of Mst_MachineType1 (serial in MachineIp), and what AttendanceCalculation reads and writes
-- (Sms_Api, shifts, office-time and company policies, holidays, leave, users, Tran_Attendance); as in App_Data/DbScript.sql.
CREATE TABLE dbo.mst_machineType1 (
    MachineId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    MachineNo varchar(100) NULL,
    MachineType varchar(300) NULL,
    MachineIp nvarchar(100) NULL,
    Port nvarchar(20) NULL,
    pwd varchar(50) NULL,
    BranchId int NULL,
    UserId int NULL,
    IsDyndns nvarchar(100) NULL,
    In_out varchar(60) NULL,
    TimeZone1 nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Sms_Api (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    S_Api nvarchar(1000) NULL,
    SenderID nvarchar(50) NULL,
    uname nvarchar(100) NULL,
    pwd nvarchar(100) NULL,
    Active nvarchar(10) NULL,
    InSms nvarchar(600) NULL,
    OutSms nvarchar(600) NULL,
    AbsentSms nvarchar(600) NULL,
    inStat nvarchar(10) NULL,
    OutStat nvarchar(10) NULL,
    AbsentStat nvarchar(10) NULL,
    andriodstate nvarchar(10) NULL,
    LateStat int NOT NULL DEFAULT 0,
    Latesms varchar(600) NULL,
    chtemp varchar(10) NULL,
    Smtp_Name varchar(250) NULL,
    Smtp_port varchar(10) NULL,
    Smtp_Email varchar(250) NULL,
    smtp_pwd varchar(250) NULL
)
GO
CREATE TABLE dbo.Mst_Shift (
    ShiftId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ShiftCode nvarchar(10) NULL,
    ShiftName nvarchar(25) NULL,
    StartTime decimal(18,2) NULL,
    EndTime decimal(18,2) NULL,
    ShiftDuration decimal(18,2) NULL,
    Break1Begun decimal(18,2) NULL,
    Break1End decimal(18,2) NULL,
    Break1Duration decimal(18,2) NULL,
    Break2Begun decimal(18,2) NULL,
    Break2End decimal(18,2) NULL,
    Break2Duration decimal(18,2) NULL,
    By_User int NULL,
    On_Date datetime NULL DEFAULT GETDATE(),
    DuplidatePunchMin numeric(6,2) NOT NULL DEFAULT 0.02,
    MaxEarlyComming numeric(6,2) NOT NULL DEFAULT 2.00,
    MaxLateGoing numeric(6,2) NOT NULL DEFAULT 5.0,
    MinPresentForWO numeric(6,2) NOT NULL DEFAULT 4.0,
    AWAasAAA bit NOT NULL DEFAULT 0,
    OTFormula int NOT NULL DEFAULT 0,
    WorkHRCalc int NOT NULL DEFAULT 2,
    ShowPayroll bit NOT NULL DEFAULT 1,
    absentonsinglePunch varchar(50) NOT NULL DEFAULT '0',
    SalCalMode bit NOT NULL DEFAULT 0,
    FirstOffDay varchar(50) NULL,
    SecondOffDaytype varchar(50) NULL,
    SecondOffDay varchar(50) NULL,
    HalfDayShiftID varchar(50) NULL,
    SecondWeekOffDays varchar(50) NULL,
    shifttype int NULL,
    Awaaslal int NULL DEFAULT 0,
    twoshiftinaday int NULL
)
GO
CREATE TABLE dbo.Mst_EmpOfficeTime (
    OTimePoliceId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    OfficeTimePolicyName nvarchar(40) NULL,
    LateHour decimal(18,2) NULL,
    EarlyHour decimal(18,2) NULL,
    DayMaxworkHour decimal(18,2) NULL,
    PresentDuration decimal(18,2) NULL,
    HalfDayWorkHour decimal(18,2) NULL,
    HalfDayAbsentHour decimal(18,2) NULL,
    RoundClock bit NULL DEFAULT 0,
    TimeLoss bit NULL DEFAULT 0,
    HalfDay bit NULL DEFAULT 0,
    ShortLeave bit NULL DEFAULT 0,
    OverStay bit NULL DEFAULT 0,
    OverTime bit NULL DEFAULT 0,
    OTRate decimal(18,2) NULL,
    RequiredPunch int NULL,
    SinglePunchValue decimal(18,2) NULL,
    By_User int NULL,
    On_Date datetime NULL DEFAULT GETDATE(),
    LateSettingEnable bit NULL DEFAULT 0,
    NoOfLateInAMonth int NULL DEFAULT 0,
    MarkifLate nvarchar(10) NULL,
    LateTime nvarchar(20) NULL,
    EnableShowLunchAsOt bit NULL DEFAULT 0,
    ShowLunchAsOtTime nvarchar(10) NULL,
    LateArrival nvarchar(10) NULL,
    Showforlate int NULL DEFAULT 0,
    EarlyDept nvarchar(10) NULL,
    Showforealry int NULL DEFAULT 0,
    txtEalry1 nvarchar(25) NULL,
    txtEalry2 nvarchar(25) NULL,
    txtEalry3 nvarchar(25) NULL,
    txtEalry4 nvarchar(25) NULL,
    cboEarlyded1 nvarchar(5) NULL,
    cboEarlyded2 nvarchar(5) NULL,
    cboEarlyded3 nvarchar(5) NULL,
    cboEarlyded4 nvarchar(5) NULL,
    txtLate1 nvarchar(25) NULL,
    txtLate2 nvarchar(25) NULL,
    txtLate3 nvarchar(25) NULL,
    txtLate4 nvarchar(25) NULL,
    cboLateded1 nvarchar(5) NULL,
    cboLateded2 nvarchar(5) NULL,
    cboLateded3 nvarchar(5) NULL,
    cboLateded4 nvarchar(5) NULL,
    chkActiveEralygoing int NULL,
    chkativelate int NULL,
    chkhrsinday int NULL,
    hrsforday varchar(10) NULL,
    hrsinday int NULL,
    Maxotintmonth varchar(10) NULL,
    maxotsetting int NULL,
    IgnoreOTSetting varchar(3000) NULL
)
GO
CREATE TABLE dbo.Mst_CorpPolicy (
    CorpPolicyId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DuplidatePunchMin decimal(6,2) NULL,
    MaxEarlyComming decimal(6,2) NULL,
    MaxLateGoing decimal(6,2) NULL,
    MinPresentForWO decimal(6,2) NULL,
    AWAasAAA bit NULL,
    OTFormula int NULL,
    WorkHrCalc int NULL,
    ShowPayroll bit NULL,
    absentonsinglePunch int NULL,
    SalCalMode bit NULL,
    hightemp nvarchar(20) NULL,
    TemperatureMode nvarchar(20) NULL
)
GO
CREATE TABLE dbo.Mst_Holiday (
    HolidayId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HolidayName nvarchar(50) NULL,
    HolidayDate datetime NULL,
    CompId int NULL,
    Description nvarchar(100) NULL,
    IsAdjustment int NULL DEFAULT 0,
    AdjustmentDate nvarchar(20) NULL,
    By_User int NULL,
    On_Date datetime NULL DEFAULT GETDATE(),
    Empid varchar(5000) NULL
)
GO
CREATE TABLE dbo.Mst_LeaveType (
    LeaveTypeId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LTypeCode nvarchar(20) NULL,
    LTypeName nvarchar(50) NULL,
    WeekOff bit NULL DEFAULT 0,
    Holiday bit NULL DEFAULT 0,
    IsAccrual bit NULL DEFAULT 0,
    AccrualType nvarchar(50) NULL,
    Fixmin decimal(18,2) NULL,
    Fixmax decimal(18,2) NULL,
    CarryPresent decimal(18,2) NULL,
    CarryLeave decimal(18,2) NULL,
    MaxAccrual decimal(18,2) NULL,
    Paid bit NULL DEFAULT 0,
    By_User int NULL,
    On_Date datetime NULL DEFAULT GETDATE()
)
GO
CREATE TABLE dbo.Mst_LeaveApplication (
    RwId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Empid int NULL,
    leaveid int NULL,
    ApplicationDate datetime NULL,
    Fromdate datetime NULL,
    Todate datetime NULL,
    Reason nvarchar(100) NULL,
    Dur1 nvarchar(24) NULL,
    Dur2 nvarchar(20) NULL,
    Dur3 nvarchar(20) NULL,
    Dur4 nvarchar(20) NULL,
    ApprovedStatus nvarchar(20) NULL,
    ApprovedBy int NULL,
    ApprovedDate datetime NULL,
    Remark nvarchar(150) NULL
)
GO
CREATE TABLE dbo.Mst_user (
    User_Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    User_Login_Id nvarchar(50) NULL,
    User_Name nvarchar(50) NULL,
    User_Password nvarchar(50) NULL,
    Parent_User_Id int NULL,
    User_Enabled bit NULL DEFAULT 1,
    email nvarchar(50) NULL,
    Mobile nvarchar(50) NULL,
    On_Date datetime NULL DEFAULT GETDATE(),
    per nvarchar(1000) NULL,
    Branch_per nvarchar(4000) NULL,
    Company_per nvarchar(1000) NULL,
    dept_per nvarchar(4000) NULL,
    AllowAccess nvarchar(20) NULL,
    leaveaccess nvarchar(20) NULL,
    visitor_per int NULL DEFAULT 0,
    DeviceToken varchar(max) NULL,
    type int NULL,
    adminnotification int NULL
)
GO
CREATE TABLE dbo.Tran_Attendance (
    RowId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EmpId int NULL,
    DateOffice datetime NULL,
    Shift nvarchar(10) NULL,
    ShiftAttended nvarchar(10) NULL,
    ShiftStartTime datetime NULL,
    ShiftEndTime datetime NULL,
    LunchStartTime datetime NULL,
    LunchEndTime datetime NULL,
    IN1 datetime NULL,
    OUT1 datetime NULL,
    IN2 datetime NULL,
    OUT2 datetime NULL,
    IN1MANNUAL nvarchar(10) NULL,
    OUT1MANNUAL nvarchar(10) NULL,
    IN2MANNUAL nvarchar(10) NULL,
    OUT2MANNUAL nvarchar(10) NULL,
    HoursWorked int NULL DEFAULT 0,
    LateArrival int NULL DEFAULT 0,
    EarlyDeparture int NULL DEFAULT 0,
    EarlyArrival int NULL DEFAULT 0,
    ExcLunchHours int NULL DEFAULT 0,
    OtDuration int NULL DEFAULT 0,
    OsDuration int NULL DEFAULT 0,
    OtAmount decimal(18,2) NULL DEFAULT 0,
    TotalLossHrs int NULL DEFAULT 0,
    LunchLateArrival int NULL DEFAULT 0,
    LunchEarlyDeparture int NULL DEFAULT 0,
    OutWorkDuration int NULL DEFAULT 0,
    Status nvarchar(10) NULL,
    PresentValue decimal(18,2) NULL DEFAULT 0,
    AbsentValue decimal(18,2) NULL DEFAULT 0,
    LeaveValue decimal(18,2) NULL DEFAULT 0,
    Holiday_Value decimal(18,2) NULL DEFAULT 0,
    WO_Value decimal(18,2) NULL DEFAULT 0,
    LeaveCode nvarchar(20) NULL,
    LeaveType nvarchar(20) NULL,
    LeaveAmount decimal(18,2) NULL DEFAULT 0,
    Remark nvarchar(200) NULL,
    ReasonCode int NULL,
    FLAG int NULL,
    mGatePass int NULL,
    Punch1 datetime NULL,
    Punch2 datetime NULL,
    Punch3 datetime NULL,
    Punch4 datetime NULL,
    Punch5 datetime NULL,
    Punch6 datetime NULL,
    Punch7 datetime NULL,
    Punch8 datetime NULL,
    Punch9 datetime NULL,
    Punch10 datetime NULL,
    Punch11 datetime NULL,
    Punch12 datetime NULL,
    Punch13 datetime NULL,
    Punch14 datetime NULL,
    Punch15 datetime NULL,
    Punch16 datetime NULL,
    Punch17 datetime NULL,
    Punch18 datetime NULL,
    allpunchs nvarchar(500) NULL,
    in_temp nvarchar(20) NULL,
    out_temp nvarchar(20) NULL,
    Break1Shiftin datetime NULL,
    Break1Shiftout datetime NULL,
    Break2Shiftin datetime NULL,
    Break2Shiftout datetime NULL,
    Break1in datetime NULL,
    Break1Out datetime NULL,
    Break2in datetime NULL,
    Break2Out datetime NULL,
    Sms1 int NULL DEFAULT 0,
    Sms2 int NULL DEFAULT 0,
    Sms3 int NULL DEFAULT 0,
    latesms1 int NOT NULL DEFAULT 0,
    Sms1Text varchar(5000) NULL,
    Sms2Text varchar(5000) NULL,
    Sms3Text varchar(5000) NULL,
    latesmstext varchar(5000) NULL
)
GO
CREATE FUNCTION dbo.convertTime (@Minutes int)
RETURNS varchar(10)
AS
BEGIN
    IF @Minutes IS NULL OR @Minutes <= 0
        RETURN ''
    RETURN CASE WHEN @Minutes < 600 THEN '0' ELSE '' END + CAST(@Minutes / 60 AS varchar(7))
        + ':' + RIGHT('0' + CAST(@Minutes % 60 AS varchar(2)), 2)
END
GO
CREATE FUNCTION [dbo].[SplitString]
(
      @Input NVARCHAR(MAX),
      @Character CHAR(1)
)
RETURNS @Output TABLE (
      Item NVARCHAR(1000)
)
AS
BEGIN
      DECLARE @StartIndex INT, @EndIndex INT

      SET @StartIndex = 1
      IF SUBSTRING(@Input, LEN(@Input) - 1, LEN(@Input)) <> @Character
      BEGIN
            SET @Input = @Input + @Character
      END

      WHILE CHARINDEX(@Character, @Input) > 0
      BEGIN
            SET @EndIndex = CHARINDEX(@Character, @Input)

            INSERT INTO @Output(Item)
            SELECT SUBSTRING(@Input, @StartIndex, @EndIndex - 1)

            SET @Input = SUBSTRING(@Input, @EndIndex + 1, LEN(@Input))
      END

      RETURN
END
GO
INSERT INTO dbo.Mst_CorpPolicy (DuplidatePunchMin, MaxEarlyComming, MaxLateGoing, MinPresentForWO, AWAasAAA, OTFormula,
    WorkHrCalc, ShowPayroll, absentonsinglePunch, SalCalMode, hightemp, TemperatureMode)
VALUES (0.02, 2, 6, 4, 0, 1, 1, 0, 0, 0, '', '')
GO

-- ---------------------------------------------------------------- FK terminals' enrol data
-- The users' enrol data read from FK terminals (Pro_PHardware re-sends them, Button5, through SqlConnFkWeb).
CREATE TABLE dbo.tbl_realtime_enroll_data (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    update_time datetime NOT NULL,
    device_id nvarchar(24) NOT NULL,
    user_id nvarchar(24) NOT NULL,
    user_data varbinary(max) NULL,
    DeviceModel varchar(60) NULL DEFAULT 'Pafis'
)
GO

-- The renewal price list (NewPrice.aspx): six packages, the users each allows and its monthly amount (a year costs ten months).
INSERT INTO dbo.Mst_PriceCollectionManage (UserDefine1, Amount1, UserDefine2, Amount2, UserDefine3, Amount3, UserDefine4, Amount4, UserDefine5, Amount5, UserDefine6, Amount6)
VALUES ('Up to 10 users', 500, 'Up to 25 users', 1000, 'Up to 50 users', 1800, 'Up to 100 users', 3000, 'Up to 250 users', 6000, 'Up to 500 users', 10000)
GO
