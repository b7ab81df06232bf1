-- The company database. Android.SignUp runs this file on a new, empty database,
-- batch by batch (batches are split on lines holding only GO), then sets the
-- login of the one Mst_user row below to the user name and password signed up with.
-- Tables, columns and types follow what the C# code reads and writes.

-- ---------------------------------------------------------------- organisation
CREATE TABLE dbo.Mst_company (
    CompanyId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    CompanyName nvarchar(100) NULL,
    Description nvarchar(150) NULL,
    Address nvarchar(250) NULL,
    PhoneNo nvarchar(50) NULL,
    EmailId nvarchar(50) NULL,
    Vat_No nvarchar(20) NULL,
    Pf_No nvarchar(20) NULL,
    Tan_No nvarchar(20) NULL,
    Reg_No nvarchar(20) NULL,
    Esi_No nvarchar(20) NULL,
    Pan_No nvarchar(20) NULL,
    PF decimal(18,2) NULL DEFAULT 0,
    FPF decimal(18,2) NULL DEFAULT 0,
    ESI decimal(18,2) NULL DEFAULT 0,
    PPF decimal(18,2) NULL DEFAULT 0,
    Addition1 nvarchar(30) NULL,
    Addition2 nvarchar(30) NULL,
    Addition3 nvarchar(30) NULL,
    Addition4 nvarchar(30) NULL,
    Addition5 nvarchar(30) NULL,
    Addition6 nvarchar(30) NULL,
    Addition7 nvarchar(30) NULL,
    Addition8 nvarchar(30) NULL,
    Addition9 nvarchar(30) NULL,
    Addition10 nvarchar(30) NULL,
    Ded1 nvarchar(30) NULL,
    Ded2 nvarchar(30) NULL,
    Ded3 nvarchar(30) NULL,
    Ded4 nvarchar(30) NULL,
    Ded5 nvarchar(30) NULL,
    FDed1 nvarchar(30) NULL,
    FDed2 nvarchar(30) NULL,
    FDed3 nvarchar(30) NULL,
    FDed4 nvarchar(30) NULL,
    FDed5 nvarchar(30) NULL,
    By_User int NULL,
    On_Date datetime NULL DEFAULT GETDATE()
)
GO
CREATE TABLE dbo.Mst_Branch (
    BranchId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Branch_Name nvarchar(100) NULL,
    Address nvarchar(200) NULL,
    PhoneNo nvarchar(100) NULL,
    EmailId nvarchar(50) NULL,
    CompanyID int NULL,
    By_User int NULL,
    On_Date datetime NULL DEFAULT GETDATE(),
    lat nvarchar(100) NULL,
    log nvarchar(100) NULL,
    Arera nvarchar(100) NULL
)
GO
CREATE TABLE dbo.Mst_Department (
    DeptId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Dept_Name nvarchar(100) NULL,
    Dept_Description nvarchar(150) NULL,
    By_User int NULL,
    On_Date datetime NULL DEFAULT GETDATE()
)
GO
CREATE TABLE dbo.Mst_Designation (
    DesigId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Desig_Name nvarchar(100) NULL,
    Desig_Description nvarchar(150) NULL,
    By_User int NULL,
    On_Date datetime NULL DEFAULT GETDATE()
)
GO
CREATE TABLE dbo.Mst_EmploymentType (
    EmploymentTypeId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EmploymentTypeName nvarchar(50) NULL,
    EmploymentTypeDesc nvarchar(100) NULL,
    By_User int NULL,
    On_Date datetime NULL DEFAULT GETDATE()
)
GO
CREATE TABLE dbo.Mst_Grade (
    GradeId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Grade_Nme nvarchar(50) NULL,
    Grade_Description nvarchar(100) NULL,
    By_User int NULL,
    On_Date datetime NULL DEFAULT GETDATE()
)
GO
CREATE TABLE dbo.Mst_Section (
    SectionId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Section_Name nvarchar(50) NULL,
    Section_Description nvarchar(100) NULL,
    By_User int NULL,
    On_Date datetime NULL DEFAULT GETDATE()
)
GO
CREATE TABLE dbo.Mst_Bank (
    BankID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Bank_Name nvarchar(50) NULL,
    Bank_Description nvarchar(100) NULL,
    By_User int NULL,
    On_Date datetime NULL DEFAULT GETDATE()
)
GO
CREATE TABLE dbo.ActivityList (
    ActivityID int IDENTITY(1,1) NOT NULL,
    ActivityName varchar(120) NULL,
    ActivityAddress varchar(300) NULL
)
GO
CREATE TABLE dbo.ClientList (
    ClientID int IDENTITY(1,1) NOT NULL,
    ClientName varchar(200) NULL,
    ClientAddress varchar(500) NULL
)
GO

-- ---------------------------------------------------------------- users
-- per: the right numbers, each followed by a comma (pages test "n,").
-- Company_per / Branch_per / dept_per: id lists the pages put into IN (...).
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

-- ---------------------------------------------------------------- shifts and policies
-- Times of day and durations are kept as hours.minutes in a decimal (9.30 = 09:30).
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
-- The one company-wide policy row (inserted below) is read with Rows[0].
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

-- ---------------------------------------------------------------- employees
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
-- The employees chosen on a report page; reports join on it.
CREATE TABLE dbo.Temp_EmpId (
    empid int NULL
)
GO
-- Rows of an uploaded employee sheet (UploadTemplate).
CREATE TABLE dbo.Temp_template (
    EmployeeName nvarchar(100) NULL,
    FatherName nvarchar(100) NULL,
    Paycode nvarchar(50) NULL,
    CardNo nvarchar(50) NULL,
    cardno1 varchar(10) NULL,
    EmailAddress varchar(5000) NULL,
    Email nvarchar(150) NULL,
    Phoneno varchar(50) NULL,
    Department nvarchar(100) NULL,
    Designation nvarchar(100) NULL,
    BranchName nvarchar(100) NULL,
    CompanyName nvarchar(100) NULL,
    OfficeTimePolicy nvarchar(50) NULL,
    ShiftStartDate datetime NULL,
    ShiftCode nvarchar(10) NULL,
    WeeklyOff nvarchar(20) NULL,
    DateofBirth datetime NULL,
    Dateofjoin datetime NULL
)
GO

-- ---------------------------------------------------------------- holidays and leave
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
CREATE TABLE dbo.Mst_LeaveOpening (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    empid int NULL,
    LeaveTypeId int NULL,
    LTypeCode nvarchar(20) NULL,
    YearNo int NULL,
    Opening decimal(18,2) NULL DEFAULT 0,
    ispaid int NULL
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
CREATE TABLE dbo.LeaveIncash (
    id bigint IDENTITY(1,1) NOT NULL,
    LeaveID int NULL,
    Empid int NULL,
    LeaveCode varchar(20) NULL,
    LeaveYear int NULL,
    LeaveInCash decimal(18,2) NULL,
    Date1 datetime NULL
)
GO

-- ---------------------------------------------------------------- punches and attendance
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
-- The punches of the days being processed (filled by the processing procedures).
CREATE TABLE dbo.Tran_Daily_Attendance_Temp (
    CardNo nvarchar(50) NULL,
    PunchDateTime datetime NULL,
    MachineNo int NULL
)
GO
CREATE TABLE dbo.Mst_Dates (
    mdate datetime NULL,
    Process nvarchar(1) NULL,
    isprocess int NULL DEFAULT 0
)
GO
-- GPS / photo punches from the mobile app.
CREATE TABLE dbo.Tran_ManualPunch_loc (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Cardno nvarchar(50) NULL,
    PunchDatetime datetime NULL,
    lan varchar(80) NULL,
    long varchar(80) NULL,
    location nvarchar(500) NULL,
    ImeiNo nvarchar(200) NULL,
    remark1 nvarchar(500) NULL,
    imagepath nvarchar(255) NULL,
    ImageData varbinary(max) NULL,
    AttendanceType int NULL,
    temp1 nvarchar(50) NULL,
    temp2 int NULL
)
GO
-- One row per employee and day. Durations are minutes.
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
-- Break punches of each day, as the break reports read them.
CREATE VIEW dbo.BreakDetails AS
SELECT EmpId AS empid, Shift AS shiftcode, DateOffice AS dateoffice,
       Break1in, Break1Out AS Break1out, Break2in, Break2Out AS Break2out
FROM dbo.Tran_Attendance
GO
-- First in / last out of each card and day for the in-out reports.
CREATE TABLE dbo.All_In_Out_Table (
    srno int NULL,
    Cardno nvarchar(50) NULL,
    OfficeDate datetime NULL,
    intime datetime NULL,
    OutTime datetime NULL
)
GO
CREATE TABLE dbo.GprReportRowData (
    Cardno varchar(10) NULL,
    PunchdateTIme1 datetime NULL,
    PunchdateTIme2 datetime NULL,
    Location1 nvarchar(500) NULL,
    Location2 nvarchar(500) NULL,
    Lan1 decimal(18,8) NULL,
    Log1 decimal(18,8) NULL,
    Lan2 decimal(18,8) NULL,
    Log2 decimal(18,8) NULL,
    dur varchar(10) NULL,
    Distance decimal(18,8) NULL,
    Remark1 nvarchar(500) NULL
)
GO
CREATE TABLE dbo.Temprature_data (
    id bigint IDENTITY(1,1) NOT NULL,
    Imagedata nvarchar(max) NULL,
    tran_machinerawpunch bigint NULL
)
GO
CREATE TABLE dbo.Notification (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    cardno nvarchar(50) NULL,
    Punchdatetime datetime NULL,
    Msg nvarchar(500) NULL,
    Status int NULL DEFAULT 0
)
GO
-- Read and marked by the getAttandance service.
CREATE TABLE dbo.DailyAttandance (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    CardNo nvarchar(50) NULL,
    PunchDatetime datetime NULL,
    UpdateStatus int NULL DEFAULT 1
)
GO

-- ---------------------------------------------------------------- terminals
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
CREATE TABLE dbo.Tran_MachineSetup (
    MCSetupId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    McTypeId int NULL,
    TypeName nvarchar(50) NULL,
    PortNo int NULL,
    MCNo int NULL,
    IPAddress nvarchar(20) NULL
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
CREATE TABLE dbo.tab_enrollData (
    id int IDENTITY(1,1) NOT NULL,
    Empcode varchar(20) NULL,
    finger1 nvarchar(max) NULL,
    finger2 nvarchar(max) NULL
)
GO
CREATE TABLE dbo.temp_enrollData (
    enrollid char(20) NULL,
    admin char(20) NULL,
    backupnum char(20) NULL
)
GO
CREATE TABLE dbo.tbl_realtime_enroll_data (
    id int IDENTITY(1,1) NOT NULL,
    update_time datetime NOT NULL,
    device_id nvarchar(24) NOT NULL,
    user_id nvarchar(24) NOT NULL,
    user_data varbinary(max) NULL,
    DeviceModel varchar(60) NULL DEFAULT 'Pafis'
)
GO
-- Users read from a face terminal (ProHardwareSetup).
CREATE TABLE dbo.user_info (
    UserNo nvarchar(250) NULL,
    UserName nvarchar(250) NULL,
    UserDepartment nvarchar(250) NULL,
    UserPosition nvarchar(250) NULL,
    CardNo nvarchar(250) NULL,
    Password_1 nvarchar(250) NULL,
    ExpirationDate nvarchar(250) NULL,
    OpeningTimePeriod nvarchar(250) NULL,
    EffectiveTimes nvarchar(250) NULL,
    UserID nvarchar(250) NULL,
    Normallyopenprivilege nvarchar(250) NULL,
    Status nvarchar(250) NULL,
    Face nvarchar(250) NULL,
    Numberoffingerprint nvarchar(250) NULL,
    DeviceSrno nvarchar(100) NULL,
    imagedata nvarchar(max) NULL,
    Id int IDENTITY(1,1) NOT NULL
)
GO
CREATE TABLE dbo.user_info_temp (
    userno int NULL,
    Imagedata nvarchar(max) NULL
)
GO
-- Door access time zones (Tz 1..n, up to five periods "HH:mm").
CREATE TABLE dbo.TimeZone (
    Tz int NULL,
    StartTime1 varchar(10) NULL,
    EndTime1 varchar(10) NULL,
    StartTime2 varchar(10) NULL,
    EndTime2 varchar(10) NULL,
    StartTime3 varchar(10) NULL,
    EndTime3 varchar(10) NULL,
    StartTime4 varchar(10) NULL,
    EndTime4 varchar(10) NULL,
    StartTime5 varchar(10) NULL,
    EndTime5 varchar(10) NULL
)
GO
CREATE TABLE dbo.WeekTimeZone (
    Tz int NULL,
    sun int NULL,
    mon int NULL,
    tue int NULL,
    wed int NULL,
    thu int NULL,
    fri int NULL,
    sat int NULL
)
GO

-- ---------------------------------------------------------------- payroll
CREATE TABLE dbo.Mst_SalaryDetail (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EmpId int NULL,
    Addition1 decimal(18,2) NULL DEFAULT 0,
    Addition2 decimal(18,2) NULL DEFAULT 0,
    Addition3 decimal(18,2) NULL DEFAULT 0,
    Addition4 decimal(18,2) NULL DEFAULT 0,
    Addition5 decimal(18,2) NULL DEFAULT 0,
    Addition6 decimal(18,2) NULL DEFAULT 0,
    Addition7 decimal(18,2) NULL DEFAULT 0,
    Addition8 decimal(18,2) NULL DEFAULT 0,
    Addition9 decimal(18,2) NULL DEFAULT 0,
    Addition10 decimal(18,2) NULL DEFAULT 0,
    Sub1 decimal(18,2) NULL DEFAULT 0,
    Sub2 decimal(18,2) NULL DEFAULT 0,
    Sub3 decimal(18,2) NULL DEFAULT 0,
    Sub4 decimal(18,2) NULL DEFAULT 0,
    Sub5 decimal(18,2) NULL DEFAULT 0,
    FDed1 decimal(18,2) NULL DEFAULT 0,
    FDed2 decimal(18,2) NULL DEFAULT 0,
    FDed3 decimal(18,2) NULL DEFAULT 0,
    FDed4 decimal(18,2) NULL DEFAULT 0,
    FDed5 decimal(18,2) NULL DEFAULT 0,
    PFNo nvarchar(20) NULL,
    ESINo nvarchar(20) NULL,
    IsOverTime bit NULL DEFAULT 0,
    IsDayRate int NULL DEFAULT 0,
    IsEsi1 bit NULL DEFAULT 0, IsPf1 bit NULL DEFAULT 0, IsOt1 bit NULL DEFAULT 0,
    IsEsi2 bit NULL DEFAULT 0, IsPf2 bit NULL DEFAULT 0, IsOt2 bit NULL DEFAULT 0,
    IsEsi3 bit NULL DEFAULT 0, IsPf3 bit NULL DEFAULT 0, IsOt3 bit NULL DEFAULT 0,
    IsEsi4 bit NULL DEFAULT 0, IsPf4 bit NULL DEFAULT 0, IsOt4 bit NULL DEFAULT 0,
    IsEsi5 bit NULL DEFAULT 0, IsPf5 bit NULL DEFAULT 0, IsOt5 bit NULL DEFAULT 0,
    IsEsi6 bit NULL DEFAULT 0, IsPf6 bit NULL DEFAULT 0, IsOt6 bit NULL DEFAULT 0,
    IsEsi7 bit NULL DEFAULT 0, IsPf7 bit NULL DEFAULT 0, IsOt7 bit NULL DEFAULT 0,
    IsEsi8 bit NULL DEFAULT 0, IsPf8 bit NULL DEFAULT 0, IsOt8 bit NULL DEFAULT 0,
    IsEsi9 bit NULL DEFAULT 0, IsPf9 bit NULL DEFAULT 0, IsOt9 bit NULL DEFAULT 0,
    IsEsi10 bit NULL DEFAULT 0, IsPf10 bit NULL DEFAULT 0, IsOt10 bit NULL DEFAULT 0,
    PF decimal(18,2) NULL DEFAULT 0,
    EPF decimal(18,2) NULL DEFAULT 0,
    PPF decimal(18,2) NULL DEFAULT 0,
    ESI decimal(18,2) NULL DEFAULT 0,
    OtRate decimal(18,2) NULL DEFAULT 0,
    TdsAmt decimal(18,2) NULL DEFAULT 0,
    TdsPer decimal(18,2) NULL DEFAULT 0,
    PfAmount numeric(10,2) NULL,
    IsPfamount bit NULL
)
GO
CREATE TABLE dbo.Tran_PaidSalaryDetail (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EmpId int NULL,
    MonthNo int NULL,
    YearNo int NULL,
    MonthDay int NULL,
    Present decimal(18,2) NULL,
    Absent decimal(18,2) NULL,
    WeeklyOff decimal(18,2) NULL,
    Holidays decimal(18,2) NULL,
    PaidLeave decimal(18,2) NULL,
    PayDays decimal(18,2) NULL,
    Addtion1_Rate decimal(18,2) NULL,
    Addition2_Rate decimal(18,2) NULL,
    Addition3_Rate decimal(18,2) NULL,
    Addition4_Rate decimal(18,2) NULL,
    Addition5_Rate decimal(18,2) NULL,
    Addition6_Rate decimal(18,2) NULL,
    Addition7_Rate decimal(18,2) NULL,
    Addition8_Rate decimal(18,2) NULL,
    Addition9_Rate decimal(18,2) NULL,
    Addition10_Rate decimal(18,2) NULL,
    Addition1_Paid decimal(18,2) NULL,
    Addition2_Paid decimal(18,2) NULL,
    Addition3_Paid decimal(18,2) NULL,
    Addition4_Paid decimal(18,2) NULL,
    Addition5_Paid decimal(18,2) NULL,
    Addition6_Paid decimal(18,2) NULL,
    Addition7_Paid decimal(18,2) NULL,
    Addition8_Paid decimal(18,2) NULL,
    Addition9_Paid decimal(18,2) NULL,
    Addition10_Paid decimal(18,2) NULL,
    PF_Ded decimal(18,2) NULL,
    EPF_Ded decimal(18,2) NULL,
    PPF_Ded decimal(18,2) NULL,
    ESI_Ded decimal(18,2) NULL,
    Ded1_Rate decimal(18,2) NULL,
    Ded2_Rate decimal(18,2) NULL,
    Ded3_Rate decimal(18,2) NULL,
    Ded4_Rate decimal(18,2) NULL,
    Ded5_Rate decimal(18,2) NULL,
    Ded1_Ded decimal(18,2) NULL,
    Ded2_Ded decimal(18,2) NULL,
    Ded3_Ded decimal(18,2) NULL,
    Ded4_Ded decimal(18,2) NULL,
    Ded5_Ded decimal(18,2) NULL,
    FDed1 decimal(18,2) NULL,
    FDed2 decimal(18,2) NULL,
    FDed3 decimal(18,2) NULL,
    FDed4 decimal(18,2) NULL,
    FDed5 decimal(18,2) NULL,
    TdsAmountVal decimal(18,2) NULL,
    TdsRate decimal(18,2) NULL,
    TdsAmt decimal(18,2) NULL,
    OTHours nvarchar(50) NULL,
    OTRate decimal(18,2) NULL,
    OTAmount decimal(18,2) NULL,
    Tota_Earning decimal(18,2) NULL,
    Total_Ded decimal(18,2) NULL,
    NetPay decimal(18,2) NULL,
    AmtInWord nvarchar(500) NULL,
    Loanname nvarchar(100) NULL
)
GO
CREATE TABLE dbo.mst_loan (
    loanid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    loan_Name nvarchar(100) NULL,
    loan_type int NULL
)
GO
CREATE TABLE dbo.Loan_Transaction (
    TranID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Empid int NULL,
    LoanId int NULL,
    On_Date datetime NULL,
    Amount decimal(18,2) NULL,
    IsPaid bit NULL DEFAULT 0
)
GO

-- ---------------------------------------------------------------- messages and settings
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
CREATE TABLE dbo.mail_confi (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    mobile_notification nvarchar(500) NULL,
    ActiveState int NULL
)
GO
CREATE TABLE dbo.Mst_Email (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Uname nvarchar(80) NULL,
    pwd nvarchar(30) NULL,
    FAddress nvarchar(80) NULL,
    smtpAddress nvarchar(80) NULL,
    port nvarchar(8) NULL,
    Ssl nvarchar(5) NULL,
    ToAddress nvarchar(80) NULL
)
GO
CREATE TABLE dbo.Mst_News (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    BranchId nvarchar(50) NULL,
    NewsText nvarchar(max) NULL
)
GO
-- Licence rows (FDate, Totalemployee) are kept encoded by the code that writes them.
CREATE TABLE dbo.config (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    FDate varchar(200) NULL
)
GO
CREATE TABLE dbo.Visitorinfo (
    id int IDENTITY(1,1) NOT NULL,
    NumberofPersons nvarchar(10) NULL,
    VisitorName nvarchar(255) NULL,
    Deptid int NULL,
    Desigid int NULL,
    Branchid int NULL,
    Emailaddress nvarchar(255) NULL,
    ContactNumber nvarchar(255) NULL,
    Address nvarchar(255) NULL,
    ToMeet nvarchar(255) NULL,
    Dateandtime datetime NULL,
    FloorNo nvarchar(50) NULL,
    PreparedBy nvarchar(150) NULL,
    VisitorCompany nvarchar(255) NULL,
    Accessories nvarchar(255) NULL,
    Status nvarchar(255) NULL,
    SecurityLevel nvarchar(255) NULL,
    IdProofCategory nvarchar(255) NULL,
    IdProof nvarchar(255) NULL,
    InTime datetime NULL,
    Outtime datetime NULL,
    NumberofIssueCard nvarchar(20) NULL,
    carddvalidity nvarchar(20) NULL,
    imagepath nvarchar(500) NULL,
    ToMeetid int NULL,
    visitper nvarchar(500) NULL,
    Remark nvarchar(255) NULL,
    Dept_Names nvarchar(255) NULL,
    Desig_Names nvarchar(255) NULL
)
GO

-- ---------------------------------------------------------------- functions
-- Minutes as "hh:mm"; nothing ('') for no minutes, which callers show as 00:00.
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
-- An hours.minutes decimal as "h:mm" (8.30 gives 8:30); pages pad one-digit hours.
CREATE FUNCTION dbo.FmtTime (@Time decimal(18,2))
RETURNS varchar(10)
AS
BEGIN
    IF @Time IS NULL
        RETURN ''
    RETURN CAST(CAST(FLOOR(@Time) AS int) AS varchar(6))
        + ':' + RIGHT('0' + CAST(CAST(ROUND((@Time - FLOOR(@Time)) * 100, 0) AS int) AS varchar(3)), 2)
END
GO
-- As the code creates it when missing (Android.PresentAndGpsReports.asmx.cs, AttendanceCalculation.CalculateFast.cs).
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

-- ---------------------------------------------------------------- procedures of sign-in
-- Employee sign-in (Android.Login): the employee code and password of an active employee.
CREATE PROCEDURE dbo.login_For_Employee
    @Empid nvarchar(20),
    @pwd nvarchar(25)
AS
BEGIN
    SET NOCOUNT ON
    SELECT EmpId, EmpCode, EmpName, CardNo, BranchId, CompanyId, DeptId
    FROM dbo.Mst_Employee
    WHERE EmpCode = @Empid AND pwd = @pwd AND active = 1
END
GO
-- User sign-in: the Mst_user row of a login name and password.
CREATE PROCEDURE dbo.Select_Mst_ValidateUser
    @LoginId nvarchar(20),
    @LoginPassword nvarchar(20)
AS
BEGIN
    SET NOCOUNT ON
    SELECT * FROM dbo.Mst_user
    WHERE User_Login_Id = @LoginId AND User_Password = @LoginPassword
END
GO

-- ---------------------------------------------------------------- first rows
-- The administrator. SignUp sets its login name, user name and password
-- (its UPDATE has no WHERE, so this must stay the only row). per holds every
-- right number a page checks; the id lists start at 0 and grow as companies
-- and branches are added (Company.aspx, Branch.aspx, Android AddCompany/AddBranch).
INSERT INTO dbo.Mst_user (User_Login_Id, User_Name, User_Password, Parent_User_Id, User_Enabled, email, Mobile, On_Date,
    per, Branch_per, Company_per, dept_per, AllowAccess, leaveaccess, visitor_per)
VALUES ('admin', 'admin', 'admin', 1, 1, '', '', GETDATE(),
    '1,2,3,4,5,6,7,8,9,10,21,26,27,28,29,30,31,32,33,34,35,36,41,42,43,44,51,52,53,54,100,101,102,103,332,333,334,',
    '0', '0', '0', '1', '1', 1)
GO
-- The company-wide attendance policy (the values Mailconfig.aspx sets).
INSERT INTO dbo.Mst_CorpPolicy (DuplidatePunchMin, MaxEarlyComming, MaxLateGoing, MinPresentForWO, AWAasAAA, OTFormula,
    WorkHrCalc, ShowPayroll, absentonsinglePunch, SalCalMode, hightemp, TemperatureMode)
VALUES (0.02, 2, 6, 4, 0, 1, 1, 0, 0, 0, '', '')
GO

-- ---------------------------------------------------------------- procedures of employees and users
-- Employee.aspx (new employee). @STATUS: 0 saved, -1 the employee code or card number is taken, 9 error.
CREATE PROCEDURE dbo.Insert_mst_employee
    @EmpName nvarchar(50), @FatherName nvarchar(50), @EmpCode nvarchar(10), @pwd nvarchar(25), @CardNo nvarchar(10),
    @CompanyId int, @DeptId int, @DesigId int, @BranchId int, @OTimePoliceId int, @DateofJoin smalldatetime,
    @ShiftId int, @ShiftType nvarchar(10), @ShiftPatternId nvarchar(50), @SuperiourName int, @IsAutoShift bit,
    @Auto_Shifts nvarchar(50), @FirstOffDay char(15), @SecondOffDayType nvarchar(15), @SecondOffDay char(15),
    @HalfDayShiftId int, @SecondWeekOffDays nvarchar(20), @ShiftRemaindays int, @CDays int, @ShiftStartDate smalldatetime,
    @ShiftCode char(3), @HalfDayShiftCode char(3), @By_User int, @EmailAddress nvarchar(150), @BSalary nvarchar(50),
    @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_Employee WHERE EmpCode = @EmpCode OR CardNo = @CardNo)
    BEGIN
        SET @STATUS = -1
        RETURN
    END
    BEGIN TRY
        INSERT INTO dbo.Mst_Employee (EmpName, FatherName, EmpCode, pwd, CardNo, CompanyId, DeptId, DesigId, BranchId,
            OTimePoliceId, DateofJoin, ShiftId, ShiftType, ShiftPatternId, SuperiourName, IsAutoShift, Auto_Shifts,
            FirstOffDay, SecondOffDayType, SecondOffDay, HalfDayShiftId, SecondWeekOffDays, ShiftRemaindays, CDays,
            ShiftStartDate, ShiftCode, HalfDayShiftCode, ImagePath, By_User, EmailAddress, BSalary, ReginDate, active, On_Date)
        VALUES (@EmpName, @FatherName, @EmpCode, @pwd, @CardNo, @CompanyId, @DeptId, @DesigId, @BranchId,
            @OTimePoliceId, @DateofJoin, @ShiftId, @ShiftType, @ShiftPatternId, @SuperiourName, @IsAutoShift, @Auto_Shifts,
            RTRIM(@FirstOffDay), @SecondOffDayType, RTRIM(@SecondOffDay), @HalfDayShiftId, @SecondWeekOffDays, @ShiftRemaindays, @CDays,
            @ShiftStartDate, RTRIM(@ShiftCode), RTRIM(@HalfDayShiftCode), '', @By_User, @EmailAddress, @BSalary, '', 1, GETDATE())
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
-- Employee.aspx (edit). The password stays as it is: it is changed on the password pages
-- (Employee.aspx hands the joining date in @pwd).
CREATE PROCEDURE dbo.Update_mst_employee
    @EmpName nvarchar(50), @FatherName nvarchar(50), @EmpCode nvarchar(10), @pwd nvarchar(25), @CardNo nvarchar(10),
    @CompanyId int, @DeptId int, @DesigId int, @BranchId int, @OTimePoliceId int, @DateofJoin smalldatetime,
    @ShiftId int, @ShiftType nvarchar(10), @ShiftPatternId nvarchar(50), @SuperiourName int, @IsAutoShift bit,
    @Auto_Shifts nvarchar(50), @FirstOffDay char(15), @SecondOffDayType nvarchar(15), @SecondOffDay char(15),
    @HalfDayShiftId int, @SecondWeekOffDays nvarchar(20), @ShiftRemaindays int, @CDays int, @ShiftStartDate smalldatetime,
    @ShiftCode char(3), @HalfDayShiftCode char(3), @EmpId int, @EmailAddress nvarchar(150), @BSalary nvarchar(50),
    @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_Employee WHERE (EmpCode = @EmpCode OR CardNo = @CardNo) AND EmpId <> @EmpId)
    BEGIN
        SET @STATUS = -1
        RETURN
    END
    BEGIN TRY
        UPDATE dbo.Mst_Employee SET EmpName = @EmpName, FatherName = @FatherName, EmpCode = @EmpCode, CardNo = @CardNo,
            CompanyId = @CompanyId, DeptId = @DeptId, DesigId = @DesigId, BranchId = @BranchId, OTimePoliceId = @OTimePoliceId,
            DateofJoin = @DateofJoin, ShiftId = @ShiftId, ShiftType = @ShiftType, ShiftPatternId = @ShiftPatternId,
            SuperiourName = @SuperiourName, IsAutoShift = @IsAutoShift, Auto_Shifts = @Auto_Shifts,
            FirstOffDay = RTRIM(@FirstOffDay), SecondOffDayType = @SecondOffDayType, SecondOffDay = RTRIM(@SecondOffDay),
            HalfDayShiftId = @HalfDayShiftId, SecondWeekOffDays = @SecondWeekOffDays, ShiftRemaindays = @ShiftRemaindays,
            CDays = @CDays, ShiftStartDate = @ShiftStartDate, ShiftCode = RTRIM(@ShiftCode), HalfDayShiftCode = RTRIM(@HalfDayShiftCode),
            EmailAddress = @EmailAddress, BSalary = @BSalary
        WHERE EmpId = @EmpId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
-- EmployeeList.aspx, LeaveEmployeeList.aspx and the daily lists: delete ticked employees. @STATUS 0 deleted.
CREATE PROCEDURE dbo.Delete_mst_employee
    @EmpId decimal(18,0),
    @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    BEGIN TRY
        DELETE FROM dbo.Mst_Employee WHERE EmpId = @EmpId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
-- User.aspx (new login user). @STATUS: 0 saved, 1 the login name is taken, 9 error.
CREATE PROCEDURE dbo.Insert_Mst_User
    @User_Login_Id nvarchar(25), @User_Name nvarchar(50), @User_Password nvarchar(25), @Parent_User_Id int,
    @User_Enabled bit, @email nvarchar(50), @Mobile nvarchar(50), @per nvarchar(200), @branchper nvarchar(4000),
    @companyper nvarchar(200), @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_user WHERE User_Login_Id = @User_Login_Id)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        INSERT INTO dbo.Mst_user (User_Login_Id, User_Name, User_Password, Parent_User_Id, User_Enabled, email, Mobile,
            On_Date, per, Branch_per, Company_per)
        VALUES (@User_Login_Id, @User_Name, @User_Password, @Parent_User_Id, @User_Enabled, @email, @Mobile,
            GETDATE(), @per, @branchper, @companyper)
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
-- User.aspx (edit). @STATUS: 0 saved, 1 another user has the login name, 9 error.
CREATE PROCEDURE dbo.Update_Mst_User
    @User_Login_Id nvarchar(25), @User_Name nvarchar(50), @User_Password nvarchar(25), @Parent_User_Id int,
    @User_Enabled bit, @email nvarchar(50), @Mobile nvarchar(50), @On_Date datetime, @User_Id int,
    @per nvarchar(200), @branch_per nvarchar(4000), @company_per nvarchar(200), @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_user WHERE User_Login_Id = @User_Login_Id AND User_Id <> @User_Id)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        UPDATE dbo.Mst_user SET User_Login_Id = @User_Login_Id, User_Name = @User_Name, User_Password = @User_Password,
            Parent_User_Id = @Parent_User_Id, User_Enabled = @User_Enabled, email = @email, Mobile = @Mobile,
            On_Date = @On_Date, per = @per, Branch_per = @branch_per, Company_per = @company_per
        WHERE User_Id = @User_Id
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
-- usersList.aspx: delete a login user. @STATUS 0 deleted.
CREATE PROCEDURE dbo.Delete_Mst_User
    @User_Id int,
    @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    BEGIN TRY
        DELETE FROM dbo.Mst_user WHERE User_Id = @User_Id
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
-- usersList.aspx (every login user, for an administrator) and Company.aspx (user names).
CREATE PROCEDURE dbo.Select_Mst_User_All
AS
BEGIN
    SET NOCOUNT ON
    SELECT User_Id, User_Login_Id, User_Name, User_Password, User_Enabled, email, Mobile, per
    FROM dbo.Mst_user
    ORDER BY User_Login_Id
END
GO
CREATE PROCEDURE dbo.Select_Mst_User_List
AS
BEGIN
    SET NOCOUNT ON
    SELECT User_Id, User_Name FROM dbo.Mst_user ORDER BY User_Name
END
GO
-- The company's terminals (mst_machineType1, the only table of machine types) with their model.
CREATE PROCEDURE dbo.Select_Mst_MachineType_List
AS
BEGIN
    SET NOCOUNT ON
    SELECT MachineId, MachineType FROM dbo.mst_machineType1 ORDER BY MachineType
END
GO

-- ---------------------------------------------------------------- masters: organisation, shifts, policies, leave types, holidays
-- The save procedures answer @STATUS as the pages test it: 0 saved, 1 already exists (same name/code), 9 error.
CREATE PROCEDURE dbo.Insert_Mst_Company
    @CompanyName nvarchar(100), @Description nvarchar(150), @Address nvarchar(250), @PhoneNo nvarchar(50), @EmailId nvarchar(50),
    @Vat_No nvarchar(20), @Pf_No nvarchar(20), @Tan_No nvarchar(20), @Reg_No nvarchar(20), @Esi_No nvarchar(20), @Pan_No nvarchar(20),
    @PF decimal(18,2), @FPF decimal(18,2), @ESI decimal(18,2),
    @Addition1 nvarchar(30), @Addition2 nvarchar(30), @Addition3 nvarchar(30), @Addition4 nvarchar(30), @Addition5 nvarchar(30),
    @Addition6 nvarchar(30), @Addition7 nvarchar(30), @Addition8 nvarchar(30), @Addition9 nvarchar(30), @Addition10 nvarchar(30),
    @Ded1 nvarchar(30), @Ded2 nvarchar(30), @Ded3 nvarchar(30), @Ded4 nvarchar(30), @Ded5 nvarchar(30),
    @FDed1 nvarchar(30), @FDed2 nvarchar(30), @FDed3 nvarchar(30), @FDed4 nvarchar(30), @FDed5 nvarchar(30),
    @PPF decimal(18,2), @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_company WHERE CompanyName = @CompanyName)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        INSERT INTO dbo.Mst_company (CompanyName, Description, Address, PhoneNo, EmailId, Vat_No, Pf_No, Tan_No, Reg_No, Esi_No, Pan_No,
            PF, FPF, ESI, Addition1, Addition2, Addition3, Addition4, Addition5, Addition6, Addition7, Addition8, Addition9, Addition10,
            Ded1, Ded2, Ded3, Ded4, Ded5, FDed1, FDed2, FDed3, FDed4, FDed5, PPF, On_Date)
        VALUES (@CompanyName, @Description, @Address, @PhoneNo, @EmailId, @Vat_No, @Pf_No, @Tan_No, @Reg_No, @Esi_No, @Pan_No,
            @PF, @FPF, @ESI, @Addition1, @Addition2, @Addition3, @Addition4, @Addition5, @Addition6, @Addition7, @Addition8, @Addition9, @Addition10,
            @Ded1, @Ded2, @Ded3, @Ded4, @Ded5, @FDed1, @FDed2, @FDed3, @FDed4, @FDed5, @PPF, GETDATE())
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Update_Mst_Company
    @CompanyName nvarchar(100), @Description nvarchar(150), @Address nvarchar(250), @PhoneNo nvarchar(50), @EmailId nvarchar(50),
    @Vat_No nvarchar(20), @Pf_No nvarchar(20), @Tan_No nvarchar(20), @Reg_No nvarchar(20), @Esi_No nvarchar(20), @Pan_No nvarchar(20),
    @PF decimal(18,2), @FPF decimal(18,2), @ESI decimal(18,2),
    @Addition1 nvarchar(30), @Addition2 nvarchar(30), @Addition3 nvarchar(30), @Addition4 nvarchar(30), @Addition5 nvarchar(30),
    @Addition6 nvarchar(30), @Addition7 nvarchar(30), @Addition8 nvarchar(30), @Addition9 nvarchar(30), @Addition10 nvarchar(30),
    @Ded1 nvarchar(30), @Ded2 nvarchar(30), @Ded3 nvarchar(30), @Ded4 nvarchar(30), @Ded5 nvarchar(30),
    @FDed1 nvarchar(30), @FDed2 nvarchar(30), @FDed3 nvarchar(30), @FDed4 nvarchar(30), @FDed5 nvarchar(30),
    @CompanyId int, @PPF decimal(18,2), @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_company WHERE CompanyName = @CompanyName AND CompanyId <> @CompanyId)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        UPDATE dbo.Mst_company SET CompanyName = @CompanyName, Description = @Description, Address = @Address, PhoneNo = @PhoneNo,
            EmailId = @EmailId, Vat_No = @Vat_No, Pf_No = @Pf_No, Tan_No = @Tan_No, Reg_No = @Reg_No, Esi_No = @Esi_No, Pan_No = @Pan_No,
            PF = @PF, FPF = @FPF, ESI = @ESI, Addition1 = @Addition1, Addition2 = @Addition2, Addition3 = @Addition3, Addition4 = @Addition4,
            Addition5 = @Addition5, Addition6 = @Addition6, Addition7 = @Addition7, Addition8 = @Addition8, Addition9 = @Addition9,
            Addition10 = @Addition10, Ded1 = @Ded1, Ded2 = @Ded2, Ded3 = @Ded3, Ded4 = @Ded4, Ded5 = @Ded5, FDed1 = @FDed1, FDed2 = @FDed2,
            FDed3 = @FDed3, FDed4 = @FDed4, FDed5 = @FDed5, PPF = @PPF
        WHERE CompanyId = @CompanyId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Delete_Mst_Company
    @CompanyId int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    BEGIN TRY
        DELETE FROM dbo.Mst_company WHERE CompanyId = @CompanyId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Select_Mst_Company
    @CompanyId int
AS
BEGIN
    SET NOCOUNT ON
    SELECT * FROM dbo.Mst_company WHERE CompanyId = @CompanyId
END
GO
CREATE PROCEDURE dbo.Select_Mst_Company_All
AS
BEGIN
    SET NOCOUNT ON
    SELECT * FROM dbo.Mst_company ORDER BY CompanyName
END
GO
CREATE PROCEDURE dbo.Select_Mst_Company_List
AS
BEGIN
    SET NOCOUNT ON
    SELECT CompanyId, CompanyName FROM dbo.Mst_company ORDER BY CompanyName
END
GO
CREATE PROCEDURE dbo.Select_Mst_Company_Print
AS
BEGIN
    SET NOCOUNT ON
    SELECT CompanyId, CompanyName, Description, Address, PhoneNo, EmailId FROM dbo.Mst_company ORDER BY CompanyName
END
GO
CREATE PROCEDURE dbo.Insert_Mst_Branch
    @Branch_Name nvarchar(100), @Address nvarchar(200), @PhoneNo nvarchar(100), @EmailId nvarchar(50), @By_User int, @CompanyId int,
    @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_Branch WHERE Branch_Name = @Branch_Name AND CompanyID = @CompanyId)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        INSERT INTO dbo.Mst_Branch (Branch_Name, Address, PhoneNo, EmailId, CompanyID, By_User, On_Date)
        VALUES (@Branch_Name, @Address, @PhoneNo, @EmailId, @CompanyId, @By_User, GETDATE())
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Update_Mst_Branch
    @Branch_Name nvarchar(100), @Address nvarchar(200), @PhoneNo nvarchar(100), @EmailId nvarchar(50), @By_User int, @BranchId int,
    @CompanyId int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_Branch WHERE Branch_Name = @Branch_Name AND CompanyID = @CompanyId AND BranchId <> @BranchId)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        UPDATE dbo.Mst_Branch SET Branch_Name = @Branch_Name, Address = @Address, PhoneNo = @PhoneNo, EmailId = @EmailId,
            CompanyID = @CompanyId, By_User = @By_User
        WHERE BranchId = @BranchId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Delete_Mst_Branch
    @BranchId int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    BEGIN TRY
        DELETE FROM dbo.Mst_Branch WHERE BranchId = @BranchId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Select_Mst_Branch
    @BranchId int
AS
BEGIN
    SET NOCOUNT ON
    SELECT BranchId, Branch_Name, Address, PhoneNo, EmailId, CompanyID AS CompanyId FROM dbo.Mst_Branch WHERE BranchId = @BranchId
END
GO
CREATE PROCEDURE dbo.Select_Mst_Branch_All
AS
BEGIN
    SET NOCOUNT ON
    SELECT * FROM dbo.Mst_Branch ORDER BY Branch_Name
END
GO
CREATE PROCEDURE dbo.Select_Mst_Branch_List
AS
BEGIN
    SET NOCOUNT ON
    SELECT BranchId, Branch_Name FROM dbo.Mst_Branch ORDER BY Branch_Name
END
GO
CREATE PROCEDURE dbo.Select_Mst_Branch_Print
AS
BEGIN
    SET NOCOUNT ON
    SELECT b.BranchId, b.Branch_Name, b.Address, b.PhoneNo, b.EmailId, c.CompanyName
    FROM dbo.Mst_Branch b LEFT JOIN dbo.Mst_company c ON c.CompanyId = b.CompanyID ORDER BY b.Branch_Name
END
GO
CREATE PROCEDURE dbo.Insert_Mst_Department
    @Dept_Name nvarchar(100), @Dept_Description nvarchar(150), @By_User int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_Department WHERE Dept_Name = @Dept_Name)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        INSERT INTO dbo.Mst_Department (Dept_Name, Dept_Description, By_User, On_Date) VALUES (@Dept_Name, @Dept_Description, @By_User, GETDATE())
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Update_Mst_Department
    @Dept_Name nvarchar(100), @Dept_Description nvarchar(150), @By_User int, @DeptId int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_Department WHERE Dept_Name = @Dept_Name AND DeptId <> @DeptId)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        UPDATE dbo.Mst_Department SET Dept_Name = @Dept_Name, Dept_Description = @Dept_Description, By_User = @By_User WHERE DeptId = @DeptId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Delete_Mst_Department
    @DeptId int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    BEGIN TRY
        DELETE FROM dbo.Mst_Department WHERE DeptId = @DeptId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Select_Mst_Department
    @DeptId int
AS
BEGIN
    SET NOCOUNT ON
    SELECT DeptId, Dept_Name, Dept_Description FROM dbo.Mst_Department WHERE DeptId = @DeptId
END
GO
CREATE PROCEDURE dbo.Select_Mst_Department_All
AS
BEGIN
    SET NOCOUNT ON
    SELECT DeptId, Dept_Name, Dept_Description FROM dbo.Mst_Department ORDER BY Dept_Name
END
GO
CREATE PROCEDURE dbo.Select_Mst_Department_List
AS
BEGIN
    SET NOCOUNT ON
    SELECT DeptId, Dept_Name FROM dbo.Mst_Department ORDER BY Dept_Name
END
GO
CREATE PROCEDURE dbo.Select_Mst_Department_Print
AS
BEGIN
    SET NOCOUNT ON
    SELECT DeptId, Dept_Name, Dept_Description FROM dbo.Mst_Department ORDER BY Dept_Name
END
GO
CREATE PROCEDURE dbo.Insert_Mst_Designation
    @Desig_Name nvarchar(50), @Desig_Description nvarchar(100), @By_User int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_Designation WHERE Desig_Name = @Desig_Name)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        INSERT INTO dbo.Mst_Designation (Desig_Name, Desig_Description, By_User, On_Date) VALUES (@Desig_Name, @Desig_Description, @By_User, GETDATE())
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Update_Mst_Designation
    @Desig_Name nvarchar(50), @Desig_Description nvarchar(100), @By_User int, @DesigId int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_Designation WHERE Desig_Name = @Desig_Name AND DesigId <> @DesigId)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        UPDATE dbo.Mst_Designation SET Desig_Name = @Desig_Name, Desig_Description = @Desig_Description, By_User = @By_User WHERE DesigId = @DesigId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Delete_Mst_Designation
    @DesigId int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    BEGIN TRY
        DELETE FROM dbo.Mst_Designation WHERE DesigId = @DesigId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Select_Mst_Designation
    @DesigId int
AS
BEGIN
    SET NOCOUNT ON
    SELECT DesigId, Desig_Name, Desig_Description FROM dbo.Mst_Designation WHERE DesigId = @DesigId
END
GO
CREATE PROCEDURE dbo.Select_Mst_Designation_All
AS
BEGIN
    SET NOCOUNT ON
    SELECT DesigId, Desig_Name, Desig_Description FROM dbo.Mst_Designation ORDER BY Desig_Name
END
GO
CREATE PROCEDURE dbo.Select_Mst_Designation_List
AS
BEGIN
    SET NOCOUNT ON
    SELECT DesigId, Desig_Name FROM dbo.Mst_Designation ORDER BY Desig_Name
END
GO
CREATE PROCEDURE dbo.Select_Mst_Section_List
AS
BEGIN
    SET NOCOUNT ON
    SELECT SectionId, Section_Name FROM dbo.Mst_Section ORDER BY Section_Name
END
GO
CREATE PROCEDURE dbo.Select_Mst_Bank_List
AS
BEGIN
    SET NOCOUNT ON
    SELECT BankID, Bank_Name FROM dbo.Mst_Bank ORDER BY Bank_Name
END
GO
CREATE PROCEDURE dbo.Select_Mst_Designation_Print
AS
BEGIN
    SET NOCOUNT ON
    SELECT DesigId, Desig_Name, Desig_Description FROM dbo.Mst_Designation ORDER BY Desig_Name
END
GO
-- Shifts: times are hours.minutes decimals (9.30 = 09:30).
CREATE PROCEDURE dbo.Insert_Mst_Shift
    @ShiftCode nvarchar(10), @ShiftName nvarchar(25), @StartTime decimal(18,2), @EndTime decimal(18,2), @ShiftDuration decimal(18,2),
    @Break1Begun decimal(18,2), @Break1End decimal(18,2), @Break1Duration decimal(18,2),
    @Break2Begun decimal(18,2), @Break2End decimal(18,2), @Break2Duration decimal(18,2), @By_User int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_Shift WHERE ShiftCode = @ShiftCode)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        INSERT INTO dbo.Mst_Shift (ShiftCode, ShiftName, StartTime, EndTime, ShiftDuration, Break1Begun, Break1End, Break1Duration,
            Break2Begun, Break2End, Break2Duration, By_User, On_Date)
        VALUES (@ShiftCode, @ShiftName, @StartTime, @EndTime, @ShiftDuration, @Break1Begun, @Break1End, @Break1Duration,
            @Break2Begun, @Break2End, @Break2Duration, @By_User, GETDATE())
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Update_Mst_Shift
    @ShiftCode nvarchar(10), @ShiftName nvarchar(25), @StartTime decimal(18,2), @EndTime decimal(18,2), @ShiftDuration decimal(18,2),
    @Break1Begun decimal(18,2), @Break1End decimal(18,2), @Break1Duration decimal(18,2),
    @Break2Begun decimal(18,2), @Break2End decimal(18,2), @Break2Duration decimal(18,2), @By_User int, @ShiftId int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_Shift WHERE ShiftCode = @ShiftCode AND ShiftId <> @ShiftId)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        UPDATE dbo.Mst_Shift SET ShiftCode = @ShiftCode, ShiftName = @ShiftName, StartTime = @StartTime, EndTime = @EndTime,
            ShiftDuration = @ShiftDuration, Break1Begun = @Break1Begun, Break1End = @Break1End, Break1Duration = @Break1Duration,
            Break2Begun = @Break2Begun, Break2End = @Break2End, Break2Duration = @Break2Duration, By_User = @By_User
        WHERE ShiftId = @ShiftId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Delete_Mst_Shift
    @ShiftId int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    BEGIN TRY
        DELETE FROM dbo.Mst_Shift WHERE ShiftId = @ShiftId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Select_Mst_Shift
    @ShiftId int
AS
BEGIN
    SET NOCOUNT ON
    SELECT ShiftId, ShiftCode, ShiftName, StartTime, EndTime, ShiftDuration, Break1Begun, Break1End, Break1Duration,
        Break2Begun, Break2End, Break2Duration
    FROM dbo.Mst_Shift WHERE ShiftId = @ShiftId
END
GO
CREATE PROCEDURE dbo.Select_Mst_Shift_All
AS
BEGIN
    SET NOCOUNT ON
    SELECT ShiftId, ShiftCode, ShiftName, dbo.FmtTime(StartTime) AS StartTime, dbo.FmtTime(EndTime) AS EndTime,
        dbo.FmtTime(ShiftDuration) AS ShiftDuration
    FROM dbo.Mst_Shift ORDER BY ShiftCode
END
GO
CREATE PROCEDURE dbo.Select_Mst_Shift_List
AS
BEGIN
    SET NOCOUNT ON
    SELECT ShiftId, ShiftCode FROM dbo.Mst_Shift ORDER BY ShiftCode
END
GO
CREATE PROCEDURE dbo.Select_Mst_Shift_List1
AS
BEGIN
    SET NOCOUNT ON
    SELECT ShiftCode, ShiftCode + ' : ' + ISNULL(ShiftName, '') AS ShiftName FROM dbo.Mst_Shift ORDER BY ShiftCode
END
GO
CREATE PROCEDURE dbo.Select_Mst_Shift_List_forHDay
AS
BEGIN
    SET NOCOUNT ON
    SELECT 0 AS ShiftId, 'None' AS ShiftCode
    UNION ALL
    SELECT ShiftId, ShiftCode FROM dbo.Mst_Shift
END
GO
CREATE PROCEDURE dbo.Select_Mst_Shift_Print
AS
BEGIN
    SET NOCOUNT ON
    SELECT ShiftId, ShiftCode, ShiftName, dbo.FmtTime(StartTime) AS StartTime, dbo.FmtTime(EndTime) AS EndTime,
        dbo.FmtTime(ShiftDuration) AS ShiftDuration, dbo.FmtTime(Break1Begun) AS Break1Begun, dbo.FmtTime(Break1End) AS Break1End,
        dbo.FmtTime(Break2Begun) AS Break2Begun, dbo.FmtTime(Break2End) AS Break2End, FirstOffDay, SecondOffDay
    FROM dbo.Mst_Shift ORDER BY ShiftCode
END
GO
-- The second weekly off types: value 1/2/3 = None/Half/Full (SiftDetails.aspx saves the text).
CREATE PROCEDURE dbo.Select_IIWOtypeList
AS
BEGIN
    SET NOCOUNT ON
    SELECT 1 AS WOTypeId, 'None' AS WOType
    UNION ALL SELECT 2, 'Half'
    UNION ALL SELECT 3, 'Full'
END
GO
-- Employee.aspx's shift types (it saves the text; AttendanceCalculation tests 'Fixed' and 'Rotational').
CREATE PROCEDURE dbo.Select_ShifttypeList
AS
BEGIN
    SET NOCOUNT ON
    SELECT 1 AS ShiftTypeId, 'Fixed' AS ShiftType
    UNION ALL SELECT 2, 'Ignore'
    UNION ALL SELECT 3, 'Rotational'
END
GO
-- The weekly off days as Employee.aspx and SiftDetails.aspx list them (they save the name).
CREATE PROCEDURE dbo.Select_weekdayNamesList
AS
BEGIN
    SET NOCOUNT ON
    SELECT 1 AS DayId, 'Sunday' AS DayName
    UNION ALL SELECT 2, 'Monday'
    UNION ALL SELECT 3, 'Tuesday'
    UNION ALL SELECT 4, 'Wednesday'
    UNION ALL SELECT 5, 'Thursday'
    UNION ALL SELECT 6, 'Friday'
    UNION ALL SELECT 7, 'Saturday'
    UNION ALL SELECT 8, 'None'
END
GO
CREATE PROCEDURE dbo.Update_Mst_CorpPolicy
    @DuplidatePunchMin decimal(6,2), @MaxEarlyComming decimal(6,2), @MaxLateGoing decimal(6,2), @MinPresentForWO decimal(6,2),
    @AWAasAAA bit, @OTFormula int, @WorkHrCalc int, @ShowPayroll bit, @absentonsinglePunch bit, @SalCalMode bit, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    BEGIN TRY
        IF NOT EXISTS (SELECT 1 FROM dbo.Mst_CorpPolicy)
            INSERT INTO dbo.Mst_CorpPolicy (DuplidatePunchMin) VALUES (0)
        UPDATE dbo.Mst_CorpPolicy SET DuplidatePunchMin = @DuplidatePunchMin, MaxEarlyComming = @MaxEarlyComming,
            MaxLateGoing = @MaxLateGoing, MinPresentForWO = @MinPresentForWO, AWAasAAA = @AWAasAAA, OTFormula = @OTFormula,
            WorkHrCalc = @WorkHrCalc, ShowPayroll = @ShowPayroll,
            absentonsinglePunch = CASE WHEN @absentonsinglePunch = 1 THEN 1 ELSE 0 END, SalCalMode = @SalCalMode
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Select_Mst_CorpPolicy_All
AS
BEGIN
    SET NOCOUNT ON
    SELECT * FROM dbo.Mst_CorpPolicy
END
GO
CREATE PROCEDURE dbo.Delete_Mst_EmpOfficeTime
    @OTimePoliceId int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    BEGIN TRY
        DELETE FROM dbo.Mst_EmpOfficeTime WHERE OTimePoliceId = @OTimePoliceId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Select_Mst_EmpOfficeTime
    @OTimePoliceId int
AS
BEGIN
    SET NOCOUNT ON
    SELECT * FROM dbo.Mst_EmpOfficeTime WHERE OTimePoliceId = @OTimePoliceId
END
GO
CREATE PROCEDURE dbo.Select_Mst_EmpOfficeTime_All
AS
BEGIN
    SET NOCOUNT ON
    SELECT * FROM dbo.Mst_EmpOfficeTime ORDER BY OfficeTimePolicyName
END
GO
CREATE PROCEDURE dbo.Select_Mst_EmpOfficeTime_List
AS
BEGIN
    SET NOCOUNT ON
    SELECT OTimePoliceId, OfficeTimePolicyName FROM dbo.Mst_EmpOfficeTime ORDER BY OfficeTimePolicyName
END
GO
CREATE PROCEDURE dbo.Select_Mst_EmpOfficeTime_Print
AS
BEGIN
    SET NOCOUNT ON
    SELECT OTimePoliceId, OfficeTimePolicyName, dbo.FmtTime(LateHour) AS LateHour, dbo.FmtTime(EarlyHour) AS EarlyHour,
        dbo.FmtTime(DayMaxworkHour) AS DayMaxworkHour, dbo.FmtTime(PresentDuration) AS PresentDuration,
        dbo.FmtTime(HalfDayWorkHour) AS HalfDayWorkHour, dbo.FmtTime(HalfDayAbsentHour) AS HalfDayAbsentHour, RequiredPunch
    FROM dbo.Mst_EmpOfficeTime ORDER BY OfficeTimePolicyName
END
GO
CREATE PROCEDURE dbo.Insert_Mst_EmpOfficeTime
    @OfficeTimePolicyName nvarchar(40), @LateHour decimal(18,2), @EarlyHour decimal(18,2), @DayMaxworkHour decimal(18,2),
    @PresentDuration decimal(18,2), @HalfDayWorkHour decimal(18,2), @HalfDayAbsentHour decimal(18,2), @RoundClock bit, @TimeLoss bit,
    @HalfDay bit, @ShortLeave bit, @OverStay bit, @OverTime bit, @OTRate decimal(18,2), @RequiredPunch smallint,
    @SinglePunchValue decimal(18,2), @By_User int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_EmpOfficeTime WHERE OfficeTimePolicyName = @OfficeTimePolicyName)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        INSERT INTO dbo.Mst_EmpOfficeTime (OfficeTimePolicyName, LateHour, EarlyHour, DayMaxworkHour, PresentDuration, HalfDayWorkHour,
            HalfDayAbsentHour, RoundClock, TimeLoss, HalfDay, ShortLeave, OverStay, OverTime, OTRate, RequiredPunch, SinglePunchValue, By_User, On_Date)
        VALUES (@OfficeTimePolicyName, @LateHour, @EarlyHour, @DayMaxworkHour, @PresentDuration, @HalfDayWorkHour,
            @HalfDayAbsentHour, @RoundClock, @TimeLoss, @HalfDay, @ShortLeave, @OverStay, @OverTime, @OTRate, @RequiredPunch, @SinglePunchValue, @By_User, GETDATE())
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Update_Mst_EmpOfficeTime
    @OfficeTimePolicyName nvarchar(40), @LateHour decimal(18,2), @EarlyHour decimal(18,2), @DayMaxworkHour decimal(18,2),
    @PresentDuration decimal(18,2), @HalfDayWorkHour decimal(18,2), @HalfDayAbsentHour decimal(18,2), @RoundClock bit, @TimeLoss bit,
    @HalfDay bit, @ShortLeave bit, @OverStay bit, @OverTime bit, @OTRate decimal(18,2), @RequiredPunch smallint,
    @SinglePunchValue decimal(18,2), @By_User int, @OTimePoliceId int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_EmpOfficeTime WHERE OfficeTimePolicyName = @OfficeTimePolicyName AND OTimePoliceId <> @OTimePoliceId)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        UPDATE dbo.Mst_EmpOfficeTime SET OfficeTimePolicyName = @OfficeTimePolicyName, LateHour = @LateHour, EarlyHour = @EarlyHour,
            DayMaxworkHour = @DayMaxworkHour, PresentDuration = @PresentDuration, HalfDayWorkHour = @HalfDayWorkHour,
            HalfDayAbsentHour = @HalfDayAbsentHour, RoundClock = @RoundClock, TimeLoss = @TimeLoss, HalfDay = @HalfDay,
            ShortLeave = @ShortLeave, OverStay = @OverStay, OverTime = @OverTime, OTRate = @OTRate, RequiredPunch = @RequiredPunch,
            SinglePunchValue = @SinglePunchValue, By_User = @By_User
        WHERE OTimePoliceId = @OTimePoliceId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
-- Leave types.
CREATE PROCEDURE dbo.Insert_Mst_LeaveType
    @LTypeCode nvarchar(20), @LTypeName nvarchar(50), @WeekOff bit, @Holiday bit, @IsAccrual bit, @AccrualType nvarchar(50),
    @Fixmin decimal(18,2), @Fixmax decimal(18,2), @CarryPresent decimal(18,2), @CarryLeave decimal(18,2), @MaxAccrual decimal(18,2),
    @Paid bit, @By_User int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_LeaveType WHERE LTypeCode = @LTypeCode)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        INSERT INTO dbo.Mst_LeaveType (LTypeCode, LTypeName, WeekOff, Holiday, IsAccrual, AccrualType, Fixmin, Fixmax, CarryPresent,
            CarryLeave, MaxAccrual, Paid, By_User, On_Date)
        VALUES (@LTypeCode, @LTypeName, @WeekOff, @Holiday, @IsAccrual, @AccrualType, @Fixmin, @Fixmax, @CarryPresent,
            @CarryLeave, @MaxAccrual, @Paid, @By_User, GETDATE())
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Update_Mst_LeaveType
    @LTypeCode nvarchar(20), @LTypeName nvarchar(50), @WeekOff bit, @Holiday bit, @IsAccrual bit, @AccrualType nvarchar(50),
    @Fixmin decimal(18,2), @Fixmax decimal(18,2), @CarryPresent decimal(18,2), @CarryLeave decimal(18,2), @MaxAccrual decimal(18,2),
    @Paid bit, @By_User int, @LeaveTypeId int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_LeaveType WHERE LTypeCode = @LTypeCode AND LeaveTypeId <> @LeaveTypeId)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        UPDATE dbo.Mst_LeaveType SET LTypeCode = @LTypeCode, LTypeName = @LTypeName, WeekOff = @WeekOff, Holiday = @Holiday,
            IsAccrual = @IsAccrual, AccrualType = @AccrualType, Fixmin = @Fixmin, Fixmax = @Fixmax, CarryPresent = @CarryPresent,
            CarryLeave = @CarryLeave, MaxAccrual = @MaxAccrual, Paid = @Paid, By_User = @By_User
        WHERE LeaveTypeId = @LeaveTypeId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Delete_Mst_LeaveType
    @LeaveTypeId int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    BEGIN TRY
        DELETE FROM dbo.Mst_LeaveType WHERE LeaveTypeId = @LeaveTypeId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Select_Mst_LeaveType
    @LeaveTypeId int
AS
BEGIN
    SET NOCOUNT ON
    SELECT LeaveTypeId, LTypeCode, LTypeName, CAST(ISNULL(WeekOff, 0) AS bit) AS WeekOff, CAST(ISNULL(Holiday, 0) AS bit) AS Holiday,
        CAST(ISNULL(Paid, 0) AS bit) AS Paid, CAST(ISNULL(IsAccrual, 0) AS bit) AS isAccrual
    FROM dbo.Mst_LeaveType WHERE LeaveTypeId = @LeaveTypeId
END
GO
CREATE PROCEDURE dbo.Select_Mst_LeaveType_All
AS
BEGIN
    SET NOCOUNT ON
    SELECT LeaveTypeId, LTypeCode AS LtypeCode, LTypeName, CASE WHEN IsAccrual = 1 THEN 'Yes' ELSE 'No' END AS isAccrual FROM dbo.Mst_LeaveType ORDER BY LTypeCode
END
GO
CREATE PROCEDURE dbo.Select_Mst_LeaveType_List
AS
BEGIN
    SET NOCOUNT ON
    SELECT LeaveTypeId, LTypeCode FROM dbo.Mst_LeaveType ORDER BY LTypeCode
END
GO
CREATE PROCEDURE dbo.Select_Mst_LeaveType_Print
AS
BEGIN
    SET NOCOUNT ON
    SELECT LeaveTypeId, LTypeCode, LTypeName,
        CASE WHEN WeekOff = 1 THEN 'Yes' ELSE 'No' END AS WeekOff, CASE WHEN Holiday = 1 THEN 'Yes' ELSE 'No' END AS Holiday,
        CASE WHEN Paid = 1 THEN 'Yes' ELSE 'No' END AS Paid
    FROM dbo.Mst_LeaveType ORDER BY LTypeCode
END
GO
-- Holidays.
CREATE PROCEDURE dbo.Insert_Mst_Holiday
    @HolidayName nvarchar(50), @HolidayDate smalldatetime, @CompId int, @Description nvarchar(100), @IsAdjustment bit,
    @AdjustmentDate smalldatetime, @By_User int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_Holiday WHERE HolidayName = @HolidayName AND HolidayDate = @HolidayDate)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        INSERT INTO dbo.Mst_Holiday (HolidayName, HolidayDate, CompId, Description, IsAdjustment, AdjustmentDate, By_User, On_Date)
        VALUES (@HolidayName, @HolidayDate, @CompId, @Description, @IsAdjustment, CONVERT(varchar(10), @AdjustmentDate, 111), @By_User, GETDATE())
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Update_Mst_Holiday
    @HolidayName nvarchar(50), @HolidayDate smalldatetime, @CompId int, @Description nvarchar(100), @IsAdjustment bit,
    @AdjustmentDate smalldatetime, @By_User int, @HolidayId int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_Holiday WHERE HolidayName = @HolidayName AND HolidayDate = @HolidayDate AND HolidayId <> @HolidayId)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        UPDATE dbo.Mst_Holiday SET HolidayName = @HolidayName, HolidayDate = @HolidayDate, CompId = @CompId, Description = @Description,
            IsAdjustment = @IsAdjustment, AdjustmentDate = CONVERT(varchar(10), @AdjustmentDate, 111), By_User = @By_User
        WHERE HolidayId = @HolidayId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Delete_Mst_Holiday
    @HolidayId int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    BEGIN TRY
        DELETE FROM dbo.Mst_Holiday WHERE HolidayId = @HolidayId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Select_Mst_Holiday
    @HolidayId int
AS
BEGIN
    SET NOCOUNT ON
    SELECT HolidayId, HolidayName, CONVERT(char(10), HolidayDate, 103) AS HolidayDate, Description, Empid FROM dbo.Mst_Holiday WHERE HolidayId = @HolidayId
END
GO
CREATE PROCEDURE dbo.Select_Mst_Holiday_All
AS
BEGIN
    SET NOCOUNT ON
    SELECT HolidayId, HolidayName, CONVERT(char(10), HolidayDate, 103) AS HolidayDate, Description FROM dbo.Mst_Holiday ORDER BY HolidayId
END
GO
CREATE PROCEDURE dbo.Select_Mst_Holiday_Print
AS
BEGIN
    SET NOCOUNT ON
    SELECT HolidayId, HolidayName, CONVERT(char(10), HolidayDate, 103) AS HolidayDate, Description FROM dbo.Mst_Holiday ORDER BY HolidayId
END
GO

-- ---------------------------------------------------------------- procedures of passwords
-- Changepwd.aspx / empChangepwd.aspx / Emp_Changepwd.aspx: the old password of a user is checked first.
CREATE PROCEDURE dbo.Select_ValidatePassword
    @UserId int,
    @Password nvarchar(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT User_Id, User_Login_Id, User_Name FROM dbo.Mst_user
    WHERE User_Id = @UserId AND User_Password = @Password
END
GO
-- @STATUS: 0 changed, 1 no such user.
CREATE PROCEDURE dbo.Update_Password
    @Password nvarchar(50),
    @UserId int,
    @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    UPDATE dbo.Mst_user SET User_Password = @Password WHERE User_Id = @UserId
    IF @@ROWCOUNT > 0
        SET @STATUS = 0
    ELSE
        SET @STATUS = 1
END
GO
-- The same for an employee signed in with the employee code (Mst_Employee.pwd).
CREATE PROCEDURE dbo.Select_Emp_ValidatePassword
    @Empcode nvarchar(20),
    @Password nvarchar(20)
AS
BEGIN
    SET NOCOUNT ON
    SELECT EmpId, EmpCode, EmpName FROM dbo.Mst_Employee
    WHERE EmpCode = @Empcode AND pwd = @Password
END
GO
CREATE PROCEDURE dbo.Update_EmpPassword
    @Password nvarchar(50),
    @UserId nvarchar(50),
    @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    UPDATE dbo.Mst_Employee SET pwd = @Password WHERE EmpCode = @UserId
    IF @@ROWCOUNT > 0
        SET @STATUS = 0
    ELSE
        SET @STATUS = 1
END
GO

-- ---------------------------------------------------------------- attendance processing
-- The employees a page selected: Temp_EmpId is refilled from a "id|id|" list.
CREATE PROCEDURE dbo.InsertEmpId
    @KeywordList nvarchar(4000)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @Pos int, @Item nvarchar(50)
    DELETE FROM dbo.Temp_EmpId
    WHILE LEN(@KeywordList) > 0
    BEGIN
        SET @Pos = CHARINDEX('|', @KeywordList)
        IF @Pos = 0
            SET @Pos = LEN(@KeywordList) + 1
        SET @Item = LTRIM(RTRIM(SUBSTRING(@KeywordList, 1, @Pos - 1)))
        IF LEN(@Item) > 0
            INSERT INTO dbo.Temp_EmpId (empid) VALUES (CAST(@Item AS int))
        SET @KeywordList = SUBSTRING(@KeywordList, @Pos + 1, 4000)
    END
    SELECT empid FROM dbo.Temp_EmpId
END
GO
-- Runs the SELECT text a page built (employee lists) and returns its rows.
CREATE PROCEDURE dbo.Select_GetQuery
    @GetQry nvarchar(4000)
AS
BEGIN
    SET NOCOUNT ON
    EXEC (@GetQry)
END
GO
-- Change Shift: the shift of the listed employees ("id|") on every day of the range.
CREATE PROCEDURE dbo.UpdateShiftDateRange
    @fromdate datetime,
    @todate datetime,
    @shiftCode char(10),
    @KeywordList nvarchar(400)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @Pos int, @Item nvarchar(50)
    WHILE LEN(@KeywordList) > 0
    BEGIN
        SET @Pos = CHARINDEX('|', @KeywordList)
        IF @Pos = 0
            SET @Pos = LEN(@KeywordList) + 1
        SET @Item = LTRIM(RTRIM(SUBSTRING(@KeywordList, 1, @Pos - 1)))
        IF LEN(@Item) > 0
            UPDATE dbo.Tran_Attendance
            SET ShiftAttended = RTRIM(@shiftCode)
            WHERE EmpId = CAST(@Item AS int)
              AND DateOffice >= @fromdate AND DateOffice < DATEADD(day, 1, @todate)
        SET @KeywordList = SUBSTRING(@KeywordList, @Pos + 1, 400)
    END
END
GO
-- Shift roster: the register rows of one employee between two dates, in date order.
CREATE PROCEDURE dbo.Select_All_DutyReg
    @fromdate datetime,
    @todate datetime,
    @EmpId int
AS
BEGIN
    SET NOCOUNT ON
    SELECT RowId, EmpId, DateOffice, Shift, ShiftAttended, Status
    FROM dbo.Tran_Attendance
    WHERE EmpId = @EmpId AND DateOffice >= @fromdate AND DateOffice < DATEADD(day, 1, @todate)
    ORDER BY DateOffice
END
GO
-- A raw punch put in by hand (BusinessObject.Insert_Tran_MachineRawPunche).
CREATE PROCEDURE dbo.Insert_Tran_MachineRawPunch
    @CardNo nvarchar(50),
    @PunchDatetime smalldatetime,
    @P_Day char(1),
    @ISManual char(1),
    @PayCode nvarchar(50),
    @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Tran_MachineRawPunch WHERE CardNo = @CardNo AND PunchDatetime = @PunchDatetime)
        SET @STATUS = 1
    ELSE
    BEGIN
        INSERT INTO dbo.Tran_MachineRawPunch (CardNo, PunchDatetime, P_Day, ISManual, PayCode)
        VALUES (@CardNo, @PunchDatetime, @P_Day, @ISManual, @PayCode)
        SET @STATUS = 0
    END
END
GO
CREATE PROCEDURE dbo.Update_Tran_MachineRawPunch
    @Paycode nvarchar(40),
    @PunchDatetime datetime,
    @P_Day char(1),
    @ISManual char(1),
    @Tran_MachineRawPunchId int,
    @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    UPDATE dbo.Tran_MachineRawPunch
    SET PayCode = @Paycode, PunchDatetime = @PunchDatetime, P_Day = @P_Day, ISManual = @ISManual
    WHERE Tran_MachineRawPunchId = @Tran_MachineRawPunchId
    SET @STATUS = 0
END
GO
CREATE PROCEDURE dbo.Delete_Tran_MachineRawPunch
    @Tran_MachineRawPunchId int,
    @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DELETE FROM dbo.Tran_MachineRawPunch WHERE Tran_MachineRawPunchId = @Tran_MachineRawPunchId
    SET @STATUS = 0
END
GO
CREATE PROCEDURE dbo.Select_Tran_MachineRawPunch
    @Tran_MachineRawPunchId int
AS
BEGIN
    SET NOCOUNT ON
    SELECT * FROM dbo.Tran_MachineRawPunch WHERE Tran_MachineRawPunchId = @Tran_MachineRawPunchId
END
GO
CREATE PROCEDURE dbo.Select_Tran_MachineRawPunch_All
AS
BEGIN
    SET NOCOUNT ON
    SELECT * FROM dbo.Tran_MachineRawPunch ORDER BY PunchDatetime
END
GO
CREATE PROCEDURE dbo.Select_Tran_MachineRawPunchByDate
    @Cardno nvarchar(50),
    @ByDate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT * FROM dbo.Tran_MachineRawPunch
    WHERE CardNo = @Cardno AND PunchDatetime >= @ByDate AND PunchDatetime < DATEADD(day, 1, @ByDate)
    ORDER BY PunchDatetime
END
GO
CREATE PROCEDURE dbo.Select_Tran_Attendance_ByDateAndEmpcode
    @EmpId nvarchar(50),
    @ByDate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT t.* FROM dbo.Tran_Attendance t, dbo.Mst_Employee e
    WHERE t.EmpId = e.EmpId AND e.EmpCode = @EmpId
      AND t.DateOffice >= @ByDate AND t.DateOffice < DATEADD(day, 1, @ByDate)
END
GO
CREATE PROCEDURE dbo.GetTran_Attendance
    @Empid int
AS
BEGIN
    SET NOCOUNT ON
    SELECT * FROM dbo.Tran_Attendance WHERE EmpId = @Empid ORDER BY DateOffice
END
GO

-- ---------------------------------------------------------------- leave applications and opening balances
-- Emp_LeaveApplication.aspx, Android LeaveApplyforEmployee / LeaveApplyforadmin: a new application.
CREATE PROCEDURE dbo.Insert_Mst_LeaveApplication
    @EmpId nvarchar(10), @Fromdate smalldatetime, @Todate smalldatetime, @Reason nvarchar(100), @Leaveid int,
    @Dur1 nvarchar(24), @Dur2 nvarchar(20), @Dur3 nvarchar(20), @Dur4 nvarchar(20),
    @ApprovedStatus nvarchar(20), @ApprovedBy nvarchar(20), @ApplicationDate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO dbo.Mst_LeaveApplication (Empid, Fromdate, Todate, Reason, leaveid, Dur1, Dur2, Dur3, Dur4, ApprovedStatus, ApprovedBy, ApplicationDate)
    VALUES (CAST(@EmpId AS int), @Fromdate, @Todate, @Reason, @Leaveid, @Dur1, @Dur2, @Dur3, @Dur4, @ApprovedStatus,
        CASE WHEN ISNUMERIC(@ApprovedBy) = 1 THEN CAST(@ApprovedBy AS int) ELSE NULL END, @ApplicationDate)
END
GO
-- ManualProcess (late arrival turned into leave): sets the dates and the decision of one application.
CREATE PROCEDURE dbo.Update_Mst_LeaveApplication
    @Fromdate datetime, @Todate datetime, @ApprovedStatus nvarchar(28), @ApprovedBy int, @Remark nvarchar(150), @RwId int
AS
BEGIN
    SET NOCOUNT ON
    UPDATE dbo.Mst_LeaveApplication SET Fromdate = @Fromdate, Todate = @Todate, ApprovedStatus = @ApprovedStatus,
        ApprovedBy = @ApprovedBy, ApprovedDate = GETDATE(), Remark = @Remark
    WHERE RwId = @RwId
END
GO
-- LeaveApplicationList.aspx, empLeaveApplicationList.aspx. @STATUS: 0 deleted, 9 error.
CREATE PROCEDURE dbo.Delete_Mst_LeaveApplication
    @RwId int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    BEGIN TRY
        DELETE FROM dbo.Mst_LeaveApplication WHERE RwId = @RwId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
-- The applications of one employee, newest first.
CREATE PROCEDURE dbo.Select_LeaveApplication
    @Empid int
AS
BEGIN
    SET NOCOUNT ON
    SELECT l.RwId, l.Empid, e.EmpCode, e.EmpName, l.leaveid, t.LTypeCode, t.LTypeName,
        CONVERT(char(10), l.Fromdate, 103) AS Fromdate, CONVERT(char(10), l.Todate, 103) AS Todate, l.Reason,
        l.Dur1, l.Dur2, l.Dur3, l.Dur4, l.ApprovedStatus, l.ApprovedBy, CONVERT(char(10), l.ApplicationDate, 103) AS ApplicationDate, l.Remark
    FROM dbo.Mst_LeaveApplication l
    INNER JOIN dbo.Mst_Employee e ON e.EmpId = l.Empid
    LEFT JOIN dbo.Mst_LeaveType t ON t.LeaveTypeId = l.leaveid
    WHERE l.Empid = @Empid
    ORDER BY l.Fromdate DESC
END
GO
-- The applications waiting on one superior (ApprovedBy holds the superior the application went to).
CREATE PROCEDURE dbo.Select_LeaveByParentId
    @Parentid int
AS
BEGIN
    SET NOCOUNT ON
    SELECT l.RwId, l.Empid, e.EmpCode, e.EmpName, l.leaveid, t.LTypeCode, t.LTypeName,
        CONVERT(char(10), l.Fromdate, 103) AS Fromdate, CONVERT(char(10), l.Todate, 103) AS Todate, l.Reason,
        l.Dur1, l.Dur2, l.Dur3, l.Dur4, l.ApprovedStatus, CONVERT(char(10), l.ApplicationDate, 103) AS ApplicationDate, l.Remark
    FROM dbo.Mst_LeaveApplication l
    INNER JOIN dbo.Mst_Employee e ON e.EmpId = l.Empid
    LEFT JOIN dbo.Mst_LeaveType t ON t.LeaveTypeId = l.leaveid
    WHERE l.ApprovedBy = @Parentid
    ORDER BY l.Fromdate DESC
END
GO
-- The applications of the employee with this code.
CREATE PROCEDURE dbo.Select_Mst_SerchLeave_All
    @Empcode nvarchar(10)
AS
BEGIN
    SET NOCOUNT ON
    SELECT l.RwId, e.EmpCode, e.EmpName, t.LTypeName, CONVERT(char(10), l.Fromdate, 103) AS Fromdate,
        CONVERT(char(10), l.Todate, 103) AS Todate, l.Reason, l.ApprovedStatus
    FROM dbo.Mst_LeaveApplication l
    INNER JOIN dbo.Mst_Employee e ON e.EmpId = l.Empid
    LEFT JOIN dbo.Mst_LeaveType t ON t.LeaveTypeId = l.leaveid
    WHERE e.EmpCode = @Empcode
    ORDER BY l.Fromdate DESC
END
GO
-- LeaveBalance_Entry.aspx: the opening balance of one leave type and year for every employee in Temp_EmpId
-- (InsertEmpId fills it just before). @STATUS: 0 saved, 9 error.
CREATE PROCEDURE dbo.Update_MstLeaveOpening
    @LeaveTypeId int, @YearNo int, @Opening decimal(18,2), @LtypeCode nvarchar(10), @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    BEGIN TRY
        UPDATE dbo.Mst_LeaveOpening SET Opening = @Opening, LTypeCode = @LtypeCode
        WHERE LeaveTypeId = @LeaveTypeId AND YearNo = @YearNo AND empid IN (SELECT empid FROM dbo.Temp_EmpId)
        INSERT INTO dbo.Mst_LeaveOpening (empid, LeaveTypeId, LTypeCode, YearNo, Opening)
        SELECT DISTINCT t.empid, @LeaveTypeId, @LtypeCode, @YearNo, @Opening FROM dbo.Temp_EmpId t
        WHERE NOT EXISTS (SELECT 1 FROM dbo.Mst_LeaveOpening m WHERE m.empid = t.empid AND m.LeaveTypeId = @LeaveTypeId AND m.YearNo = @YearNo)
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
-- Emp_LeaveReport.aspx -> Emp_ReportViewer (leave transactions): the leave days of the employees in Temp_EmpId
-- between two dates given as yyyy/MM/dd, with the columns of the admin viewer's leave-transaction report.
CREATE PROCEDURE dbo.Select_LeaveTransaction
    @FDate nvarchar(10), @TDate nvarchar(10)
AS
BEGIN
    SET NOCOUNT ON
    SELECT CONVERT(char(10), t.DateOffice, 103) AS DateOffice, e.EmpCode AS DeptId, e.EmpName, d.Dept_Name,
        l.LTypeCode + ' / ' + CONVERT(varchar(10), t.LeaveValue) AS LTypeCode, l.LTypeName, c.CompanyName, b.Branch_Name
    FROM dbo.Tran_Attendance t
    INNER JOIN dbo.Temp_EmpId te ON te.empid = t.EmpId
    INNER JOIN dbo.Mst_Employee e ON e.EmpId = t.EmpId
    INNER JOIN dbo.Mst_LeaveType l ON l.LTypeCode = t.LeaveCode
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = e.DeptId
    LEFT JOIN dbo.Mst_Company c ON c.CompanyId = e.CompanyId
    LEFT JOIN dbo.Mst_Branch b ON b.BranchId = e.BranchId
    WHERE t.DateOffice BETWEEN CONVERT(datetime, @FDate) AND CONVERT(datetime, @TDate)
    ORDER BY e.EmpCode, t.DateOffice
END
GO
-- Report viewers: the procedures ReportViewer.aspx and the language viewers run. The picker
-- fills Temp_EmpId with the chosen employees; each report reads the attendance of those employees.
CREATE PROCEDURE dbo.Select_Mst_Grade_Print
AS
BEGIN
    SET NOCOUNT ON
    SELECT GradeId, Grade_Nme, Grade_Description FROM dbo.Mst_Grade ORDER BY Grade_Nme
END
GO
CREATE PROCEDURE dbo.Select_Mst_Grade_List
AS
BEGIN
    SET NOCOUNT ON
    SELECT GradeId, Grade_Nme FROM dbo.Mst_Grade ORDER BY Grade_Nme
END
GO
CREATE PROCEDURE dbo.Select_Mst_EmploymentType_Print
AS
BEGIN
    SET NOCOUNT ON
    SELECT EmploymentTypeId, EmploymentTypeName, EmploymentTypeDesc FROM dbo.Mst_EmploymentType ORDER BY EmploymentTypeName
END
GO
CREATE PROCEDURE dbo.Select_Mst_EmploymentType_List
AS
BEGIN
    SET NOCOUNT ON
    SELECT EmploymentTypeId, EmploymentTypeName FROM dbo.Mst_EmploymentType ORDER BY EmploymentTypeName
END
GO
-- One day's attendance of the chosen employees.
CREATE PROCEDURE dbo.Select_DailyPerformanceReport
    @fordate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.CardNo, me.EmpName AS Empname, d.Dept_Name AS Dept_name, b.Branch_Name, c.CompanyName AS CompanyNAme,
           ta.ShiftAttended AS Shift, CONVERT(varchar(5), ta.ShiftStartTime, 108) AS ShiftStartTime, CONVERT(varchar(5), ta.IN1, 108) AS InTime,
           CONVERT(varchar(5), ta.OUT2, 108) AS OutTime, dbo.convertTime(ta.HoursWorked) AS HoursWorks, ta.Status,
           dbo.convertTime(ta.LateArrival) AS LateArrival, dbo.convertTime(ta.EarlyDeparture) AS EarlyDeparture, dbo.convertTime(ta.OtDuration) AS OTDuration,
           ta.PresentValue AS presentvalue, ta.AbsentValue AS absentvalue, ta.LeaveValue AS Leave, ta.LeaveCode,
           CONVERT(varchar(10), ta.DateOffice, 103) AS PerformanceDate, ta.Remark
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    LEFT JOIN dbo.Mst_Branch b ON b.BranchId = me.BranchId
    LEFT JOIN dbo.Mst_company c ON c.CompanyId = me.CompanyId
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) = CONVERT(varchar(8), @fordate, 112)
    ORDER BY me.EmpCode
END
GO
-- The attendance rows of the chosen employees from @fordate to @todate (one row a day).
CREATE PROCEDURE dbo.Select_MonthlySubPerformanceReport
    @fordate smalldatetime,
    @todate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.CardNo, me.EmpName AS Empname, d.Dept_Name AS Dept_name, b.Branch_Name, c.CompanyName AS CompanyNAme,
           ta.ShiftAttended AS Shift, CONVERT(varchar(5), ta.ShiftStartTime, 108) AS ShiftStartTime, CONVERT(varchar(5), ta.IN1, 108) AS InTime,
           CONVERT(varchar(5), ta.OUT2, 108) AS OutTime, dbo.convertTime(ta.HoursWorked) AS HoursWorks, ta.Status,
           dbo.convertTime(ta.LateArrival) AS LateArrival, dbo.convertTime(ta.EarlyDeparture) AS EarlyDeparture, dbo.convertTime(ta.OtDuration) AS OTDuration,
           ta.OtAmount AS OTAmount, ta.PresentValue AS presentvalue, ta.AbsentValue AS absentvalue, ta.LeaveValue AS Leave, ta.Holiday_Value AS Holiday,
           ta.WO_Value AS WO, ta.LeaveCode, CONVERT(varchar(10), ta.DateOffice, 103) AS PerformanceDate, ta.Remark
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    LEFT JOIN dbo.Mst_Branch b ON b.BranchId = me.BranchId
    LEFT JOIN dbo.Mst_company c ON c.CompanyId = me.CompanyId
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) BETWEEN CONVERT(varchar(8), @fordate, 112) AND CONVERT(varchar(8), @todate, 112)
    ORDER BY me.EmpCode, ta.DateOffice
END
GO
CREATE PROCEDURE dbo.Select_MonthlySubPerformanceReport_Bravonia
    @fordate smalldatetime,
    @todate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    EXEC dbo.Select_MonthlySubPerformanceReport @fordate, @todate
END
GO
CREATE PROCEDURE dbo.Select_MonthlySubPerformanceReport_BravoniaSingle
    @fordate smalldatetime,
    @todate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    EXEC dbo.Select_MonthlySubPerformanceReport @fordate, @todate
END
GO
-- Worker (1) or executive staff (2): Mst_Employee.type holds which one an employee is.
CREATE PROCEDURE dbo.Select_MonthlyPerformanceReport_Wstaff
    @fordate smalldatetime,
    @todate smalldatetime,
    @worker char(10)
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.EmpName AS Empname, d.Dept_Name AS Dept_name, CONVERT(varchar(10), ta.DateOffice, 103) AS PerformanceDate,
           CONVERT(varchar(5), ta.IN1, 108) AS InTime, CONVERT(varchar(5), ta.OUT2, 108) AS OutTime, dbo.convertTime(ta.HoursWorked) AS HoursWorks, ta.Status
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) BETWEEN CONVERT(varchar(8), @fordate, 112) AND CONVERT(varchar(8), @todate, 112)
      AND RTRIM(ISNULL(me.type, '')) = RTRIM(@worker)
    ORDER BY me.EmpCode, ta.DateOffice
END
GO
CREATE PROCEDURE dbo.Select_DailyAbsetismReport
    @fordate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.CardNo, me.EmpName AS Empname, d.Dept_Name AS Dept_name, ta.ShiftAttended AS Shift, ta.Status,
           ta.AbsentValue AS absentvalue, CONVERT(varchar(10), ta.DateOffice, 103) AS PerformanceDate
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) = CONVERT(varchar(8), @fordate, 112) AND ta.AbsentValue > 0
    ORDER BY me.EmpCode
END
GO
CREATE PROCEDURE dbo.Select_DailyAbsetismReport1
    @fordate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.CardNo, me.EmpName AS Empname, d.Dept_Name AS Dept_name, ta.ShiftAttended AS Shift,
           CONVERT(varchar(5), ta.IN1, 108) AS InTime, CONVERT(varchar(5), ta.OUT2, 108) AS OutTime, dbo.convertTime(ta.HoursWorked) AS HoursWorks,
           ta.Status, ta.PresentValue AS presentvalue, CONVERT(varchar(10), ta.DateOffice, 103) AS PerformanceDate
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) = CONVERT(varchar(8), @fordate, 112) AND ta.PresentValue > 0
    ORDER BY me.EmpCode
END
GO
CREATE PROCEDURE dbo.Select_DailyOTSummary
    @fordate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.CardNo, me.EmpName AS Empname, d.Dept_Name AS Dept_name, ta.ShiftAttended AS Shift,
           CONVERT(varchar(5), ta.IN1, 108) AS InTime, CONVERT(varchar(5), ta.OUT2, 108) AS OutTime, dbo.convertTime(ta.HoursWorked) AS HoursWorks,
           dbo.convertTime(ta.OtDuration) AS OTDuration, ta.OtAmount AS OTAmount, CONVERT(varchar(10), ta.DateOffice, 103) AS PerformanceDate
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) = CONVERT(varchar(8), @fordate, 112) AND ta.OtDuration > 0
    ORDER BY me.EmpCode
END
GO
-- One day per department: how many of the chosen employees were present, absent, on leave, off.
CREATE PROCEDURE dbo.Select_DailyDeptSummaryReport
    @fordate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT d.Dept_Name AS Dept_name, COUNT(*) AS TotalEmp, SUM(ta.PresentValue) AS Cpresent, SUM(ta.AbsentValue) AS CAbsent,
           SUM(ta.LeaveValue) AS Cleave, SUM(ta.Holiday_Value) AS Holiday, SUM(ta.WO_Value) AS WO,
           CONVERT(varchar(10), @fordate, 103) AS PerformanceDate
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) = CONVERT(varchar(8), @fordate, 112)
    GROUP BY d.Dept_Name
    ORDER BY d.Dept_Name
END
GO
CREATE PROCEDURE dbo.Select_DailyLateArrival
    @fordate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.CardNo, me.EmpName AS Empname, d.Dept_Name AS Dept_name, ta.ShiftAttended AS Shift,
           CONVERT(varchar(5), ta.ShiftStartTime, 108) AS ShiftStartTime, CONVERT(varchar(5), ta.IN1, 108) AS InTime,
           dbo.convertTime(ta.LateArrival) AS LateArrival, CONVERT(varchar(10), ta.DateOffice, 103) AS PerformanceDate
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) = CONVERT(varchar(8), @fordate, 112) AND ta.LateArrival > 0
    ORDER BY me.EmpCode
END
GO
CREATE PROCEDURE dbo.Select_DailyEarlyDeparture
    @fordate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.CardNo, me.EmpName AS Empname, d.Dept_Name AS Dept_name, ta.ShiftAttended AS Shift,
           CONVERT(varchar(5), ta.ShiftEndTime, 108) AS ShiftEndTime, CONVERT(varchar(5), ta.OUT2, 108) AS OutTime,
           dbo.convertTime(ta.EarlyDeparture) AS EarlyDeparture, CONVERT(varchar(10), ta.DateOffice, 103) AS PerformanceDate
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) = CONVERT(varchar(8), @fordate, 112) AND ta.EarlyDeparture > 0
    ORDER BY me.EmpCode
END
GO
-- A day with an in-punch but no out-punch.
CREATE PROCEDURE dbo.Select_DailyMissPunch
    @fordate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.CardNo, me.EmpName AS Empname, d.Dept_Name AS Dept_name, ta.ShiftAttended AS Shift,
           CONVERT(varchar(5), ta.IN1, 108) AS InTime, CONVERT(varchar(5), ta.OUT2, 108) AS OutTime, ta.Status,
           CONVERT(varchar(10), ta.DateOffice, 103) AS PerformanceDate
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) = CONVERT(varchar(8), @fordate, 112) AND ta.IN1 IS NOT NULL AND ta.OUT2 IS NULL
    ORDER BY me.EmpCode
END
GO
CREATE PROCEDURE dbo.Select_MonthlyMissPunch
    @fordate smalldatetime,
    @todate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.CardNo, me.EmpName AS Empname, d.Dept_Name AS Dept_name, ta.ShiftAttended AS Shift,
           CONVERT(varchar(5), ta.IN1, 108) AS InTime, CONVERT(varchar(5), ta.OUT2, 108) AS OutTime, ta.Status,
           CONVERT(varchar(10), ta.DateOffice, 103) AS PerformanceDate
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) BETWEEN CONVERT(varchar(8), @fordate, 112) AND CONVERT(varchar(8), @todate, 112)
      AND ta.IN1 IS NOT NULL AND ta.OUT2 IS NULL
    ORDER BY me.EmpCode, ta.DateOffice
END
GO
-- The terminal punches of the chosen employees (matched by card number) from @fordate to @todate.
CREATE PROCEDURE dbo.Select_DailyMachinePunch
    @fordate smalldatetime,
    @todate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.CardNo, me.EmpName AS Empname, d.Dept_Name AS Dept_name, p.MachineNo,
           CONVERT(varchar(10), p.PunchDatetime, 103) AS PunchDate, CONVERT(varchar(5), p.PunchDatetime, 108) AS PunchTime, p.ISManual
    FROM dbo.Tran_MachineRawPunch p
    INNER JOIN dbo.Mst_Employee me ON me.CardNo = p.CardNo
    INNER JOIN dbo.Temp_EmpId t ON t.empid = me.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE CONVERT(varchar(8), p.PunchDatetime, 112) BETWEEN CONVERT(varchar(8), @fordate, 112) AND CONVERT(varchar(8), @todate, 112)
    ORDER BY me.EmpCode, p.PunchDatetime
END
GO
-- The punches put in by hand (ISManual 'Y') from @fordate to @todate.
CREATE PROCEDURE dbo.Select_MonthlyManualPunch
    @fordate smalldatetime,
    @todate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.CardNo, me.EmpName AS Empname, d.Dept_Name AS Dept_name, p.MachineNo,
           CONVERT(varchar(10), p.PunchDatetime, 103) AS PunchDate, CONVERT(varchar(5), p.PunchDatetime, 108) AS PunchTime, p.Remark
    FROM dbo.Tran_MachineRawPunch p
    INNER JOIN dbo.Mst_Employee me ON me.CardNo = p.CardNo
    INNER JOIN dbo.Temp_EmpId t ON t.empid = me.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE CONVERT(varchar(8), p.PunchDatetime, 112) BETWEEN CONVERT(varchar(8), @fordate, 112) AND CONVERT(varchar(8), @todate, 112)
      AND p.ISManual = 'Y'
    ORDER BY me.EmpCode, p.PunchDatetime
END
GO
-- Per employee over @fordate..@todate: days present, absent, late, early, ...
CREATE PROCEDURE dbo.Select_MonthlyPersentReport
    @fordate smalldatetime,
    @todate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.EmpName AS Empname, d.Dept_Name AS Dept_name, SUM(ta.PresentValue) AS presentvalue, COUNT(*) AS Days
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) BETWEEN CONVERT(varchar(8), @fordate, 112) AND CONVERT(varchar(8), @todate, 112)
    GROUP BY me.EmpCode, me.EmpName, d.Dept_Name
    ORDER BY me.EmpCode
END
GO
CREATE PROCEDURE dbo.Select_MonthlyAbsentReport
    @fordate smalldatetime,
    @todate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.EmpName AS Empname, d.Dept_Name AS Dept_name, CONVERT(varchar(10), ta.DateOffice, 103) AS PerformanceDate,
           ta.Status, ta.AbsentValue AS absentvalue
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) BETWEEN CONVERT(varchar(8), @fordate, 112) AND CONVERT(varchar(8), @todate, 112)
      AND ta.AbsentValue > 0
    ORDER BY me.EmpCode, ta.DateOffice
END
GO
CREATE PROCEDURE dbo.Select_latearrival
    @fordate smalldatetime,
    @todate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.EmpName AS Empname, d.Dept_Name AS Dept_name, CONVERT(varchar(10), ta.DateOffice, 103) AS PerformanceDate,
           CONVERT(varchar(5), ta.ShiftStartTime, 108) AS ShiftStartTime, CONVERT(varchar(5), ta.IN1, 108) AS InTime,
           dbo.convertTime(ta.LateArrival) AS LateArrival, ta.LateArrival AS Clatearrival
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) BETWEEN CONVERT(varchar(8), @fordate, 112) AND CONVERT(varchar(8), @todate, 112)
      AND ta.LateArrival > 0
    ORDER BY me.EmpCode, ta.DateOffice
END
GO
CREATE PROCEDURE dbo.Select_MonthlyEarlydeparture
    @fordate smalldatetime,
    @todate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.EmpName AS Empname, d.Dept_Name AS Dept_name, CONVERT(varchar(10), ta.DateOffice, 103) AS PerformanceDate,
           CONVERT(varchar(5), ta.ShiftEndTime, 108) AS ShiftEndTime, CONVERT(varchar(5), ta.OUT2, 108) AS OutTime,
           dbo.convertTime(ta.EarlyDeparture) AS EarlyDeparture, ta.EarlyDeparture AS cearlydeparture
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) BETWEEN CONVERT(varchar(8), @fordate, 112) AND CONVERT(varchar(8), @todate, 112)
      AND ta.EarlyDeparture > 0
    ORDER BY me.EmpCode, ta.DateOffice
END
GO
-- Per employee over @fordate..@todate: present, absent, leave, holiday and weekly-off days, with the leave codes taken.
CREATE PROCEDURE dbo.MonthlyPerformanceWithLeaveReport
    @fordate smalldatetime,
    @todate smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.EmpName AS Empname, d.Dept_Name AS Dept_name, CONVERT(varchar(10), ta.DateOffice, 103) AS PerformanceDate,
           ta.Status, ta.PresentValue AS presentvalue, ta.AbsentValue AS absentvalue, ta.LeaveValue AS Leave, ta.LeaveCode,
           ta.Holiday_Value AS Holiday, ta.WO_Value AS WO, dbo.convertTime(ta.HoursWorked) AS HoursWorks
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) BETWEEN CONVERT(varchar(8), @fordate, 112) AND CONVERT(varchar(8), @todate, 112)
    ORDER BY me.EmpCode, ta.DateOffice
END
GO
-- Lunch/break time per employee and day: out at OUT1, back at IN2.
CREATE PROCEDURE dbo.Select_monthlyBreakSummaryReport
    @frdt smalldatetime,
    @trdt smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.EmpName AS Empname, d.Dept_Name AS Dept_name, CONVERT(varchar(10), ta.DateOffice, 103) AS PerformanceDate,
           CONVERT(varchar(5), ta.IN1, 108) AS InTime, CONVERT(varchar(5), ta.OUT1, 108) AS LunchOut, CONVERT(varchar(5), ta.IN2, 108) AS LunchIn,
           CONVERT(varchar(5), ta.OUT2, 108) AS OutTime, dbo.convertTime(DATEDIFF(minute, ta.OUT1, ta.IN2)) AS BreakTime,
           dbo.convertTime(ta.ExcLunchHours) AS ExcessLunchHour
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) BETWEEN CONVERT(varchar(8), @frdt, 112) AND CONVERT(varchar(8), @trdt, 112)
    ORDER BY me.EmpCode, ta.DateOffice
END
GO
CREATE PROCEDURE dbo.Select_BreakReport_Print
    @frdt smalldatetime,
    @trdt smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    EXEC dbo.Select_monthlyBreakSummaryReport @frdt, @trdt
END
GO
-- The leave days of the chosen employees from @frdt to @trdt.
CREATE PROCEDURE dbo.Select_LeaveDetail
    @frdt smalldatetime,
    @trdt smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.EmpName AS Empname, d.Dept_Name AS Dept_name, CONVERT(varchar(10), ta.DateOffice, 103) AS LeaveDate,
           ta.LeaveCode, l.LTypeName, ta.LeaveValue
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    LEFT JOIN dbo.Mst_LeaveType l ON l.LTypeCode = ta.LeaveCode
    WHERE CONVERT(varchar(8), ta.DateOffice, 112) BETWEEN CONVERT(varchar(8), @frdt, 112) AND CONVERT(varchar(8), @trdt, 112)
      AND ta.LeaveValue > 0
    ORDER BY me.EmpCode, ta.DateOffice
END
GO
-- Per employee and month of the year of @Year: days present.
CREATE PROCEDURE dbo.Select_YearlyPresentReport
    @Year smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.EmpName AS Empname, d.Dept_Name AS Dept_name, MONTH(ta.DateOffice) AS MonthNo, SUM(ta.PresentValue) AS presentvalue
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE YEAR(ta.DateOffice) = YEAR(@Year)
    GROUP BY me.EmpCode, me.EmpName, d.Dept_Name, MONTH(ta.DateOffice)
    ORDER BY me.EmpCode, MONTH(ta.DateOffice)
END
GO
CREATE PROCEDURE dbo.Select_YearlyAbsentReport
    @Year smalldatetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode AS PayCode, me.EmpName AS Empname, d.Dept_Name AS Dept_name, MONTH(ta.DateOffice) AS MonthNo, SUM(ta.AbsentValue) AS absentvalue
    FROM dbo.Tran_Attendance ta
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = ta.EmpId
    INNER JOIN dbo.Temp_EmpId t ON t.empid = ta.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE YEAR(ta.DateOffice) = YEAR(@Year)
    GROUP BY me.EmpCode, me.EmpName, d.Dept_Name, MONTH(ta.DateOffice)
    ORDER BY me.EmpCode, MONTH(ta.DateOffice)
END
GO
-- Per employee and leave type of @Year: opening, taken and balance.
CREATE PROCEDURE dbo.Select_YearlyLeaveBal
    @Year int
AS
BEGIN
    SET NOCOUNT ON
    SELECT me.EmpCode, me.CardNo, me.EmpName, d.Dept_Name, m.LTypeCode AS Leave, m.Opening,
           (SELECT ISNULL(SUM(a.LeaveValue), 0) FROM dbo.Tran_Attendance a WHERE a.EmpId = me.EmpId AND a.LeaveCode = m.LTypeCode AND YEAR(a.DateOffice) = @Year) AS Consume,
           m.Opening - (SELECT ISNULL(SUM(a.LeaveValue), 0) FROM dbo.Tran_Attendance a WHERE a.EmpId = me.EmpId AND a.LeaveCode = m.LTypeCode AND YEAR(a.DateOffice) = @Year) AS Balance
    FROM dbo.Mst_LeaveOpening m
    INNER JOIN dbo.Mst_Employee me ON me.EmpId = m.empid
    INNER JOIN dbo.Temp_EmpId t ON t.empid = me.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = me.DeptId
    WHERE m.YearNo = @Year
    ORDER BY me.EmpCode, m.LTypeCode
END
GO
-- The paid salary of the chosen employees for one month (as Select_Tran_PaidSalaryDetailPrint1sendmail, the code's own
-- text in ReportViewer.aspx.cs, without the one employee).
CREATE PROCEDURE dbo.Select_Tran_PaidSalaryDetailPrint1
    @MonthNo int,
    @YearNo int
AS
BEGIN
    SET NOCOUNT ON
    SELECT a.empid, a.empname, a.fathername, a.empcode, c.desig_name, d.dept_name, e.pfno, e.esino, f.companyname,
           b.MonthNo, b.YearNo, b.MonthDay, b.Present, b.Absent, b.WeeklyOff, b.Holidays, b.PaidLeave, b.PayDays,
           b.Addtion1_Rate, b.Addition2_Rate, b.Addition3_Rate, b.Addition4_Rate, b.Addition5_Rate, b.Addition6_Rate, b.Addition7_Rate,
           b.Addition8_Rate, b.Addition9_Rate, b.Addition10_Rate,
           b.Addition1_Paid, b.Addition2_Paid, b.Addition3_Paid, b.Addition4_Paid, b.Addition5_Paid, b.Addition6_Paid, b.Addition7_Paid,
           b.Addition8_Paid, b.Addition9_Paid, b.Addition10_Paid, b.PF_Ded, b.EPF_Ded, b.ESI_Ded, b.PPF_Ded,
           b.Ded1_Rate, b.Ded2_Rate, b.Ded3_Rate, b.Ded4_Rate, b.Ded5_Rate, b.Ded1_Ded, b.Ded2_Ded, b.Ded3_Ded, b.Ded4_Ded, b.Ded5_Ded,
           b.FDed1, b.FDed2, b.FDed3, b.FDed4, b.FDed5,
           b.OTHours, b.OTRate, b.OTAmount, b.Tota_Earning, b.Total_Ded, b.NetPay, b.AmtInWord,
           f.Addition1, f.Addition2, f.Addition3, f.Addition4, f.Addition5, f.Addition6, f.Addition7, f.Addition8, f.Addition9, f.Addition10,
           f.Ded1, f.Ded2, f.Ded3, f.Ded4, f.Ded5, f.FDed1 AS CFDed1, f.FDed2 AS CFDed2, f.FDed3 AS CFDed3, f.FDed4 AS CFDed4, f.FDed5 AS CFDed5,
           b.TdsAmountVal, b.TdsRate, b.TdsAmt, b.Loanname AS c11, CONVERT(nchar(10), GETDATE(), 103) AS c14
    FROM dbo.Mst_Employee a
    INNER JOIN dbo.Tran_PaidSalaryDetail b ON b.EmpId = a.EmpId
    INNER JOIN dbo.Temp_EmpId te ON te.empid = a.EmpId
    LEFT JOIN dbo.Mst_Designation c ON c.DesigId = a.DesigId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = a.DeptId
    LEFT JOIN dbo.Mst_SalaryDetail e ON e.EmpId = a.EmpId
    LEFT JOIN dbo.Mst_company f ON f.CompanyId = a.CompanyId
    WHERE b.MonthNo = @MonthNo AND b.YearNo = @YearNo
    ORDER BY a.EmpCode
END
GO
-- Tax deducted at source per employee over the financial year April @fYear to March @TYear.
CREATE PROCEDURE dbo.Select_TDSReport_Print
    @fYear int,
    @TYear int
AS
BEGIN
    SET NOCOUNT ON
    SELECT a.EmpCode, a.EmpName, d.Dept_Name, b.MonthNo, b.YearNo, b.Tota_Earning, b.TdsRate, b.TdsAmt, b.NetPay
    FROM dbo.Tran_PaidSalaryDetail b
    INNER JOIN dbo.Mst_Employee a ON a.EmpId = b.EmpId
    INNER JOIN dbo.Temp_EmpId te ON te.empid = a.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = a.DeptId
    WHERE (b.YearNo = @fYear AND b.MonthNo >= 4) OR (b.YearNo = @TYear AND b.MonthNo <= 3)
    ORDER BY a.EmpCode, b.YearNo, b.MonthNo
END
GO
-- Monthly summary (monthly.aspx and Emp_Monthly.aspx "Monthly Summary in Excel"): one row per employee of Temp_EmpId for the period.
-- The same definition BusinessObject.Select_MonthlySummaryReport re-applies with ALTER before each call.
CREATE PROCEDURE dbo.Select_MonthlySummaryReport
    @frdt smalldatetime,
    @trdt smalldatetime
    as
    select b.empcode,b.Empname,
    sum(presentvalue) as Present,sum(absentvalue) as absent,
    CAST((sum(HoursWorked) / 60) AS NVARCHAR(8)) + ' : ' +
    RIGHT('0' + CAST((sum(HoursWorked) % 60)  AS NVARCHAR(2)), 2) as HoursWorked ,  isnull(replicate('0',2-len(sum(otduration) /60))+ cast(sum(otduration) /60 as Nvarchar(2)),'00') +' Hours '+isnull(replicate('0',2-len(sum(otduration)%60))+cast(sum(otduration)%60 as Nvarchar(2)),'00') +' Mins' as OtHrs,
    ISNULL((select count(empid) from tran_attendance where empid=a.empid and otduration>0 AND dateoffice between  @frdt and @trdt),0) AS OtDays,
    ISNULL((select sum(LeaveValue) from tran_attendance where empid=a.empid and LeaveValue>0 And rtrim(ltrim(Status)) ='CL' AND dateoffice between @frdt and @trdt),0)  as CL,ISNULL((select sum(LeaveValue) from tran_attendance where empid=a.empid and LeaveValue>0 AND  rtrim(ltrim(Status)) ='PL' And dateoffice between @frdt and @trdt),0)  as PL,ISNULL((select sum(LeaveValue) from tran_attendance where empid=a.empid and LeaveValue>0 AND rtrim(ltrim(Status)) ='SL' And  dateoffice between @frdt and @trdt),0)  as SL,ISNULL((select sum(LeaveValue) from tran_attendance where empid=a.empid and LeaveValue>0 AND dateoffice between @frdt and @trdt),0)  as totalleave,
    isnull(replicate('0',2-len(sum(LateArrival) /60))+ cast(sum(LateArrival) /60 as Nvarchar(5)),'00') +' Hours '+isnull(replicate('0',2-len(sum(LateArrival)%60))+cast(sum(LateArrival)%60 as Nvarchar(5)),'00') +' Mins' as 'LateComingHrs', ISNULL((select count(empid) from Dbo.tran_attendance where empid=a.empid and LATEARRIVAL>0 AND dateoffice between  @frdt and @trdt),0) AS LateCommDays,  isnull(replicate('0',2-len(sum(EarlyDeparture) /60))+ cast(sum(EarlyDeparture) /60 as Nvarchar(2)),'00') +' Hours '+isnull(replicate('0',2-len(sum(EarlyDeparture)%60))+cast(sum(EarlyDeparture)%60 as Nvarchar(2)),'00') +' Mins' as 'EarlierGoingHrs',ISNULL((select count(empid) from dbo.tran_attendance where empid=a.empid and EARLYDEPARTURE>0 AND dateoffice between  @frdt and @trdt),0) AS EarlyGoingDays,
    ISNULL((select count(status) from dbo.tran_attendance where empid=a.empid and status='WO' AND dateoffice between @frdt and @trdt),0) AS Weekoff,
    ISNULL((select count(status) from dbo.tran_attendance where empid=a.empid and status='POW' AND dateoffice between @frdt and @trdt),0) AS WeekoffPresent,
    ISNULL((select count(status) from dbo.tran_attendance where empid=a.empid and status='HLD' AND dateoffice between @frdt and @trdt),0) AS Holiday,
    ISNULL((select count(status) from dbo.tran_attendance where empid=a.empid and status='POH' AND dateoffice between @frdt and @trdt),0) AS HolidayPresent
    From dbo.tran_attendance a, dbo.Mst_Employee b,dbo.Temp_EmpId c where a.empid=c.empid and  a.empid=b.empid and  dateoffice between @frdt and @trdt
    group by a.empid,b.empcode ,b.Empname
GO

-- ---------------------------------------------------------------- payroll
-- An employee looked up by his code (pay setup, leave application): his department and company.
CREATE PROCEDURE dbo.Select_mst_employee_manualPunch
    @Empcode nvarchar(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT e.EmpId, e.EmpCode, e.CardNo, e.EmpName, e.FatherName, e.SuperiourName, e.CompanyId, e.BranchId, e.DeptId, d.Dept_Name
    FROM dbo.Mst_Employee e
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = e.DeptId
    WHERE e.EmpCode = @Empcode
END
GO
-- The salary set-up of one employee: amounts of the heads, rates, TDS, OT and pay mode (1 day-wise, 2 monthly, 3 hourly).
CREATE PROCEDURE dbo.Insert_Mst_SalaryDetail
    @EmpId decimal(18,0), @Addition1 decimal(18,2), @Addition2 decimal(18,2), @Addition3 decimal(18,2), @Addition4 decimal(18,2),
    @Addition5 decimal(18,2), @Addition6 decimal(18,2), @Addition7 decimal(18,2), @Addition8 decimal(18,2), @Addition9 decimal(18,2),
    @Addition10 decimal(18,2), @Ded1 decimal(18,2), @Ded2 decimal(18,2), @Ded3 decimal(18,2), @Ded4 decimal(18,2), @Ded5 decimal(18,2),
    @FDed1 decimal(18,2), @FDed2 decimal(18,2), @FDed3 decimal(18,2), @FDed4 decimal(18,2), @FDed5 decimal(18,2),
    @PFNo nvarchar(20), @ESINO nvarchar(20), @IsOvertime bit, @salmod int,
    @IsEsi1 bit, @IsPf1 bit, @IsOt1 bit, @IsEsi2 bit, @IsPf2 bit, @IsOt2 bit, @IsEsi3 bit, @IsPf3 bit, @IsOt3 bit,
    @IsEsi4 bit, @IsPf4 bit, @IsOt4 bit, @IsEsi5 bit, @IsPf5 bit, @IsOt5 bit, @IsEsi6 bit, @IsPf6 bit, @IsOt6 bit,
    @IsEsi7 bit, @IsPf7 bit, @IsOt7 bit, @IsEsi8 bit, @IsPf8 bit, @IsOt8 bit, @IsEsi9 bit, @IsPf9 bit, @IsOt9 bit,
    @IsEsi10 bit, @IsPf10 bit, @IsOt10 bit,
    @PF decimal(18,2), @EPF decimal(18,2), @PPF decimal(18,2), @ESI decimal(18,2), @OtRate decimal(18,2), @TdsAmt decimal(18,2), @TdsPer decimal(18,2),
    @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.Mst_SalaryDetail WHERE EmpId = @EmpId)
    BEGIN
        SET @STATUS = 1
        RETURN
    END
    BEGIN TRY
        INSERT INTO dbo.Mst_SalaryDetail (EmpId, Addition1, Addition2, Addition3, Addition4, Addition5, Addition6, Addition7, Addition8,
            Addition9, Addition10, Sub1, Sub2, Sub3, Sub4, Sub5, FDed1, FDed2, FDed3, FDed4, FDed5, PFNo, ESINo, IsOverTime, IsDayRate,
            IsEsi1, IsPf1, IsOt1, IsEsi2, IsPf2, IsOt2, IsEsi3, IsPf3, IsOt3, IsEsi4, IsPf4, IsOt4, IsEsi5, IsPf5, IsOt5,
            IsEsi6, IsPf6, IsOt6, IsEsi7, IsPf7, IsOt7, IsEsi8, IsPf8, IsOt8, IsEsi9, IsPf9, IsOt9, IsEsi10, IsPf10, IsOt10,
            PF, EPF, PPF, ESI, OtRate, TdsAmt, TdsPer, IsPfamount)
        VALUES (@EmpId, @Addition1, @Addition2, @Addition3, @Addition4, @Addition5, @Addition6, @Addition7, @Addition8,
            @Addition9, @Addition10, @Ded1, @Ded2, @Ded3, @Ded4, @Ded5, @FDed1, @FDed2, @FDed3, @FDed4, @FDed5, @PFNo, @ESINO, @IsOvertime, @salmod,
            @IsEsi1, @IsPf1, @IsOt1, @IsEsi2, @IsPf2, @IsOt2, @IsEsi3, @IsPf3, @IsOt3, @IsEsi4, @IsPf4, @IsOt4, @IsEsi5, @IsPf5, @IsOt5,
            @IsEsi6, @IsPf6, @IsOt6, @IsEsi7, @IsPf7, @IsOt7, @IsEsi8, @IsPf8, @IsOt8, @IsEsi9, @IsPf9, @IsOt9, @IsEsi10, @IsPf10, @IsOt10,
            @PF, @EPF, @PPF, @ESI, @OtRate, @TdsAmt, @TdsPer, 0)
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Update_Mst_SalaryDetail
    @EmpId decimal(18,0), @Addition1 decimal(18,2), @Addition2 decimal(18,2), @Addition3 decimal(18,2), @Addition4 decimal(18,2),
    @Addition5 decimal(18,2), @Addition6 decimal(18,2), @Addition7 decimal(18,2), @Addition8 decimal(18,2), @Addition9 decimal(18,2),
    @Addition10 decimal(18,2), @Ded1 decimal(18,2), @Ded2 decimal(18,2), @Ded3 decimal(18,2), @Ded4 decimal(18,2), @Ded5 decimal(18,2),
    @FDed1 decimal(18,2), @FDed2 decimal(18,2), @FDed3 decimal(18,2), @FDed4 decimal(18,2), @FDed5 decimal(18,2),
    @PFNo nvarchar(20), @ESINO nvarchar(20), @IsOvertime bit, @IsDayRate int,
    @IsEsi1 bit, @IsPf1 bit, @IsOt1 bit, @IsEsi2 bit, @IsPf2 bit, @IsOt2 bit, @IsEsi3 bit, @IsPf3 bit, @IsOt3 bit,
    @IsEsi4 bit, @IsPf4 bit, @IsOt4 bit, @IsEsi5 bit, @IsPf5 bit, @IsOt5 bit, @IsEsi6 bit, @IsPf6 bit, @IsOt6 bit,
    @IsEsi7 bit, @IsPf7 bit, @IsOt7 bit, @IsEsi8 bit, @IsPf8 bit, @IsOt8 bit, @IsEsi9 bit, @IsPf9 bit, @IsOt9 bit,
    @IsEsi10 bit, @IsPf10 bit, @IsOt10 bit,
    @PF decimal(18,2), @EPF decimal(18,2), @PPF decimal(18,2), @ESI decimal(18,2), @OtRate decimal(18,2), @TdsAmt decimal(18,2), @TdsPer decimal(18,2),
    @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    BEGIN TRY
        UPDATE dbo.Mst_SalaryDetail SET Addition1 = @Addition1, Addition2 = @Addition2, Addition3 = @Addition3, Addition4 = @Addition4,
            Addition5 = @Addition5, Addition6 = @Addition6, Addition7 = @Addition7, Addition8 = @Addition8, Addition9 = @Addition9,
            Addition10 = @Addition10, Sub1 = @Ded1, Sub2 = @Ded2, Sub3 = @Ded3, Sub4 = @Ded4, Sub5 = @Ded5,
            FDed1 = @FDed1, FDed2 = @FDed2, FDed3 = @FDed3, FDed4 = @FDed4, FDed5 = @FDed5, PFNo = @PFNo, ESINo = @ESINO,
            IsOverTime = @IsOvertime, IsDayRate = @IsDayRate,
            IsEsi1 = @IsEsi1, IsPf1 = @IsPf1, IsOt1 = @IsOt1, IsEsi2 = @IsEsi2, IsPf2 = @IsPf2, IsOt2 = @IsOt2,
            IsEsi3 = @IsEsi3, IsPf3 = @IsPf3, IsOt3 = @IsOt3, IsEsi4 = @IsEsi4, IsPf4 = @IsPf4, IsOt4 = @IsOt4,
            IsEsi5 = @IsEsi5, IsPf5 = @IsPf5, IsOt5 = @IsOt5, IsEsi6 = @IsEsi6, IsPf6 = @IsPf6, IsOt6 = @IsOt6,
            IsEsi7 = @IsEsi7, IsPf7 = @IsPf7, IsOt7 = @IsOt7, IsEsi8 = @IsEsi8, IsPf8 = @IsPf8, IsOt8 = @IsOt8,
            IsEsi9 = @IsEsi9, IsPf9 = @IsPf9, IsOt9 = @IsOt9, IsEsi10 = @IsEsi10, IsPf10 = @IsPf10, IsOt10 = @IsOt10,
            PF = @PF, EPF = @EPF, PPF = @PPF, ESI = @ESI, OtRate = @OtRate, TdsAmt = @TdsAmt, TdsPer = @TdsPer
        WHERE EmpId = @EmpId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Delete_Mst_SalaryDetail
    @EmpId decimal(18,0), @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    BEGIN TRY
        DELETE FROM dbo.Mst_SalaryDetail WHERE EmpId = @EmpId
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
-- One employee's set-up with his code, name and department (Paysetup fills its form from it).
CREATE PROCEDURE dbo.Select_Mst_SalaryDetail
    @EmpId decimal(18,0)
AS
BEGIN
    SET NOCOUNT ON
    SELECT e.EmpCode, e.EmpName, e.FatherName, d.Dept_Name, s.*
    FROM dbo.Mst_SalaryDetail s
    INNER JOIN dbo.Mst_Employee e ON e.EmpId = s.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = e.DeptId
    WHERE s.EmpId = @EmpId
END
GO
CREATE PROCEDURE dbo.Select_Mst_SalaryDetail_All
AS
BEGIN
    SET NOCOUNT ON
    SELECT e.EmpCode, e.EmpName, e.FatherName, d.Dept_Name, s.*
    FROM dbo.Mst_SalaryDetail s
    INNER JOIN dbo.Mst_Employee e ON e.EmpId = s.EmpId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = e.DeptId
    ORDER BY e.EmpCode
END
GO
-- The set-up of one employee with his shift length and his attendance totals of the month, as the payroll run reads them.
CREATE PROCEDURE dbo.Select_Mst_SalaryDetailforProcess
    @EmpId decimal(18,0), @MonthNo int, @YearNo int
AS
BEGIN
    SET NOCOUNT ON
    SELECT s.*, sh.ShiftDuration, e.TourAmt,
        (SELECT ISNULL(SUM(t.PresentValue), 0) FROM dbo.Tran_Attendance t WHERE t.EmpId = s.EmpId AND MONTH(t.DateOffice) = @MonthNo AND YEAR(t.DateOffice) = @YearNo) AS Present,
        (SELECT ISNULL(SUM(t.AbsentValue), 0) FROM dbo.Tran_Attendance t WHERE t.EmpId = s.EmpId AND MONTH(t.DateOffice) = @MonthNo AND YEAR(t.DateOffice) = @YearNo) AS Absent,
        (SELECT ISNULL(SUM(t.WO_Value), 0) FROM dbo.Tran_Attendance t WHERE t.EmpId = s.EmpId AND MONTH(t.DateOffice) = @MonthNo AND YEAR(t.DateOffice) = @YearNo) AS Weekoff,
        (SELECT ISNULL(SUM(t.Holiday_Value), 0) FROM dbo.Tran_Attendance t WHERE t.EmpId = s.EmpId AND MONTH(t.DateOffice) = @MonthNo AND YEAR(t.DateOffice) = @YearNo) AS Holiday,
        (SELECT ISNULL(SUM(t.LeaveAmount), 0) FROM dbo.Tran_Attendance t WHERE t.EmpId = s.EmpId AND MONTH(t.DateOffice) = @MonthNo AND YEAR(t.DateOffice) = @YearNo) AS Leave
    FROM dbo.Mst_SalaryDetail s
    INNER JOIN dbo.Mst_Employee e ON e.EmpId = s.EmpId
    LEFT JOIN dbo.Mst_Shift sh ON sh.ShiftId = e.ShiftId
    WHERE s.EmpId = @EmpId
END
GO
CREATE PROCEDURE dbo.Select_Mst_SalaryDetailforProcessAll
AS
BEGIN
    SET NOCOUNT ON
    SELECT s.*, sh.ShiftDuration, e.TourAmt
    FROM dbo.Mst_SalaryDetail s
    INNER JOIN dbo.Mst_Employee e ON e.EmpId = s.EmpId
    LEFT JOIN dbo.Mst_Shift sh ON sh.ShiftId = e.ShiftId
    WHERE e.active = 1
    ORDER BY e.EmpCode
END
GO
-- One employee's computed pay of a month (the payroll run deletes the month's rows of the chosen employees first).
CREATE PROCEDURE dbo.Insert_Tran_PaidSalaryDetail
    @EmpId decimal(18,0), @MonthNo int, @YearNo int, @MonthDay int, @Present decimal(18,2), @Absent decimal(18,2),
    @WeeklyOff decimal(18,2), @Holidays decimal(18,2), @PaidLeave decimal(18,2), @PayDays decimal(18,2),
    @Addtion1_Rate decimal(18,2), @Addition2_Rate decimal(18,2), @Addition3_Rate decimal(18,2), @Addition4_Rate decimal(18,2),
    @Addition5_Rate decimal(18,2), @Addtion6_Rate decimal(18,2), @Addition7_Rate decimal(18,2), @Addition8_Rate decimal(18,2),
    @Addition9_Rate decimal(18,2), @Addition10_Rate decimal(18,2),
    @Addition1_Paid decimal(18,2), @Addition2_Paid decimal(18,2), @Addition3_Paid decimal(18,2), @Addition4_Paid decimal(18,2),
    @Addition5_Paid decimal(18,2), @Addition6_Paid decimal(18,2), @Addition7_Paid decimal(18,2), @Addition8_Paid decimal(18,2),
    @Addition9_Paid decimal(18,2), @Addition10_Paid decimal(18,2),
    @PF_Ded decimal(18,2), @EPF_Ded decimal(18,2), @PPF_Ded decimal(18,2), @ESI_Ded decimal(18,2),
    @Ded1_Rate decimal(18,2), @Ded2_Rate decimal(18,2), @Ded3_Rate decimal(18,2), @Ded4_Rate decimal(18,2), @Ded5_Rate decimal(18,2),
    @Ded1_Ded decimal(18,2), @Ded2_Ded decimal(18,2), @Ded3_Ded decimal(18,2), @Ded4_Ded decimal(18,2), @Ded5_Ded decimal(18,2),
    @FDed1 decimal(18,2), @FDed2 decimal(18,2), @FDed3 decimal(18,2), @FDed4 decimal(18,2), @FDed5 decimal(18,2),
    @TdsAmountVal decimal(18,2), @TdsRate decimal(18,2), @TDsAmt decimal(18,2), @OTHours nvarchar(50), @OTRate decimal(18,2),
    @OTAmount decimal(18,2), @Tota_Earning decimal(18,2), @Total_Ded decimal(18,2), @NetPay decimal(18,2), @Amtinword nvarchar(500),
    @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    BEGIN TRY
        INSERT INTO dbo.Tran_PaidSalaryDetail (EmpId, MonthNo, YearNo, MonthDay, Present, Absent, WeeklyOff, Holidays, PaidLeave, PayDays,
            Addtion1_Rate, Addition2_Rate, Addition3_Rate, Addition4_Rate, Addition5_Rate, Addition6_Rate, Addition7_Rate, Addition8_Rate,
            Addition9_Rate, Addition10_Rate, Addition1_Paid, Addition2_Paid, Addition3_Paid, Addition4_Paid, Addition5_Paid, Addition6_Paid,
            Addition7_Paid, Addition8_Paid, Addition9_Paid, Addition10_Paid, PF_Ded, EPF_Ded, PPF_Ded, ESI_Ded,
            Ded1_Rate, Ded2_Rate, Ded3_Rate, Ded4_Rate, Ded5_Rate, Ded1_Ded, Ded2_Ded, Ded3_Ded, Ded4_Ded, Ded5_Ded,
            FDed1, FDed2, FDed3, FDed4, FDed5, TdsAmountVal, TdsRate, TdsAmt, OTHours, OTRate, OTAmount, Tota_Earning, Total_Ded, NetPay, AmtInWord)
        VALUES (@EmpId, @MonthNo, @YearNo, @MonthDay, @Present, @Absent, @WeeklyOff, @Holidays, @PaidLeave, @PayDays,
            @Addtion1_Rate, @Addition2_Rate, @Addition3_Rate, @Addition4_Rate, @Addition5_Rate, @Addtion6_Rate, @Addition7_Rate, @Addition8_Rate,
            @Addition9_Rate, @Addition10_Rate, @Addition1_Paid, @Addition2_Paid, @Addition3_Paid, @Addition4_Paid, @Addition5_Paid, @Addition6_Paid,
            @Addition7_Paid, @Addition8_Paid, @Addition9_Paid, @Addition10_Paid, @PF_Ded, @EPF_Ded, @PPF_Ded, @ESI_Ded,
            @Ded1_Rate, @Ded2_Rate, @Ded3_Rate, @Ded4_Rate, @Ded5_Rate, @Ded1_Ded, @Ded2_Ded, @Ded3_Ded, @Ded4_Ded, @Ded5_Ded,
            @FDed1, @FDed2, @FDed3, @FDed4, @FDed5, @TdsAmountVal, @TdsRate, @TDsAmt, @OTHours, @OTRate, @OTAmount, @Tota_Earning, @Total_Ded, @NetPay, @Amtinword)
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
CREATE PROCEDURE dbo.Delete_Tran_PaidSalaryDetail
    @MonthNo int, @YearNo int, @STATUS int OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    BEGIN TRY
        DELETE FROM dbo.Tran_PaidSalaryDetail WHERE MonthNo = @MonthNo AND YearNo = @YearNo
        SET @STATUS = 0
    END TRY
    BEGIN CATCH
        SET @STATUS = 9
    END CATCH
END
GO
-- One chosen employee's paid salary of a month (the payslip mailed to him).
CREATE PROCEDURE dbo.Select_Tran_PaidSalaryDetailPrint1sendmail
    @MonthNo int,
    @YearNo int,
    @empid int
AS
BEGIN
    SET NOCOUNT ON
    SELECT a.empid, a.empname, a.fathername, a.empcode, c.desig_name, d.dept_name, e.pfno, e.esino, f.companyname, b.*
    FROM dbo.Mst_Employee a
    INNER JOIN dbo.Tran_PaidSalaryDetail b ON b.EmpId = a.EmpId
    INNER JOIN dbo.Temp_EmpId te ON te.empid = a.EmpId
    LEFT JOIN dbo.Mst_Designation c ON c.DesigId = a.DesigId
    LEFT JOIN dbo.Mst_Department d ON d.DeptId = a.DeptId
    LEFT JOIN dbo.Mst_SalaryDetail e ON e.EmpId = a.EmpId
    LEFT JOIN dbo.Mst_company f ON f.CompanyId = a.CompanyId
    WHERE b.MonthNo = @MonthNo AND b.YearNo = @YearNo AND a.EmpId = @empid
    ORDER BY a.EmpCode
END
GO
