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
    DeviceModel varchar(60) NULL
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
-- As the code creates it when missing (Android.2.asmx.cs, AttendanceCalculation.6.cs).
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
    SELECT EmpId, EmpCode, EmpName, CardNo, BranchId, CompanyId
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
