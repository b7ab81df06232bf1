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
