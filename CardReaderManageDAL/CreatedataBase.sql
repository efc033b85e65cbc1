use ZSAsscess
go

create table UserInfo(
UserID varchar(50) not null primary key,
UserName nvarchar(50) not null,
UserPwd varchar(50) not null,
RoleID varchar(50) null,
CreateDate datetime null,
LoginDate datetime not null,
UserState int not null default 1,
Remark nvarchar(200) null,
UserLevel int not null default 0,
UserType int not null default 2)
go

create table RoleInfo(
RoleID varchar(50) not null primary key,
RoleName nvarchar(50) not null,
Remark nvarchar(200) null,
RoleLevel int not null default 0,
RoleType int not null default 2)
go

create table RoleAutInfo(
RoleAutID varchar(50) not null primary key,
RoleID varchar(50) not null,
AuID varchar(50) not null,
SeeRes int not null default 0,
ControlRes int not null default 0,
AuTag varchar(50) null)
go

create table Authority(
AuID varchar(50) not null primary key,
AuName nvarchar(50) null,
AuRemark nvarchar(200) null,
AuTag varchar(50) not null)
go

create table DataVerInfo(
VerID int not null primary key,
VerContent int not null,
IFLogin int not null,
Languages nvarchar(100) null)
go

create table DataUpdateInfo(
DUID int identity(1,1) not null primary key,
DataVer int not null,
DUContent nvarchar(max) null,
Remark nvarchar(200) null,
DataType int not null,
DUDate varchar(20) null)
go

create table LanguageInfo(
LanID varchar(50) not null primary key,
LanName nvarchar(50) not null,
LanFileName nvarchar(100) not null,
LanSeq int not null default 0,
LanType int not null default 0,
IFDefault int not null default 0)
go

create table LogInfo(
LogID varchar(50) not null primary key,
LogContent nvarchar(max) null,
LogUser nvarchar(50) null,
LogDate varchar(20) null,
LogFunction nvarchar(100) null,
LogDetail nvarchar(max) null)
go

create table DeptInfo(
DeptID varchar(50) not null primary key,
DeptName nvarchar(50) not null,
DeptParent varchar(50) null,
DeptRemark nvarchar(200) null)
go

create table PersonInfo(
PerID varchar(50) not null primary key,
WUserID int not null,
CName nvarchar(50) null,
CRemark nvarchar(50) null,
DeptID varchar(50) null,
DevID varchar(50) null,
DwCardNum varchar(20) null,
DwPwd bigint not null default 0,
WRegTime datetime null,
WStopTime datetime null,
Powers tinyint not null default 0,
FpCnt tinyint not null default 0,
FpCntDetal int not null default 0,
PwsFlg bit not null default 0,
CardFlg bit not null default 0,
DuressFlg bit not null default 0,
DutySequence tinyint not null default 0,
Depatment tinyint not null default 0,
CGateAg tinyint not null default 0,
CGateTZ varbinary(max) null,
CVerifyType tinyint not null default 0,
CAccessComb tinyint not null default 0,
CGateEnable tinyint not null default 0,
PerPhoto varbinary(max) null)
go

create table PersonDetail(
PerID varchar(50) not null primary key,
PerSex int not null default 0,
Nation nvarchar(50) null,
JobTitle nvarchar(50) null,
Religion nvarchar(50) null,
TechnicalLevel nvarchar(50) null,
Hometown nvarchar(100) null,
Birthday varchar(30) null,
IDCard nvarchar(50) null,
Marriage int not null default 0,
SocialSecurity nvarchar(50) null,
Politicalstatus nvarchar(50) null,
EntryTime varchar(30) null,
Educational nvarchar(50) null,
PerTel nvarchar(50) null,
PerEmail nvarchar(100) null,
PerPhone nvarchar(50) null,
PerAddress nvarchar(200) null,
HomePhone nvarchar(50) null,
EnglishName nvarchar(50) null,
TumoverTime varchar(30) null,
Remark nvarchar(200) null,
TumoverDay int null default 0,
EntryDay int null default 0)
go

create table PerFingerInfo(
PerFiID varchar(50) not null primary key,
PerID varchar(50) not null,
FPNo int not null,
FPdate varbinary(max) null,
FPLen int not null default 0,
WUserID int not null default 0)
go

create table PerTypeInfo(
PTID int identity(1,1) not null primary key,
PTName nvarchar(50) null,
PTType int not null default 0)
go

create table DevicrLinkInfo(
DevID varchar(50) not null primary key,
DevName nvarchar(50) not null,
DevCom varchar(10) null,
Baudrate int not null default 0,
DataBit tinyint not null default 0,
StopBit tinyint not null default 0,
CheckMode tinyint not null default 0,
DeviceAdd varchar(20) null,
PassWords varchar(50) null,
Rport int not null default 0,
IPAddress varchar(50) null,
LinkType varchar(10) null,
IFStart bit not null default 0,
RecordNum int not null default 0,
ExitDoorStart varchar(20) null,
ExitDoorEnd varchar(20) null,
DoorInOut int not null default 0)
go

create table DevPerInfo(
DevPerID varchar(50) not null primary key,
DevID varchar(50) not null,
PerID varchar(50) not null)
go

create table System_Info(
CDID varchar(50) not null primary key,
CDeviceName nvarchar(50) null,
CSerialNumber nvarchar(50) null,
CFireware nvarchar(50) null,
CManufactory nvarchar(50) null,
CManufactureDate nvarchar(50) null,
DWMaxFingerNum int not null default 0,
DWSerialaNumber int not null default 0,
CBootMenuPic tinyint not null default 0,
CMenuBackGround tinyint not null default 0,
DevID varchar(50) null,
MacAdd varchar(20) null)
go

create table RKEDateInfo(
RKEID varchar(50) not null primary key,
RKEName nvarchar(50) null,
RKENo int not null,
Remark nvarchar(200) null,
DevID varchar(50) null,
IfUp bit not null default 0)
go

create table RKEDateDetail(
RKEDelID varchar(50) not null primary key,
RKEID varchar(50) not null,
DateContent varchar(50) null,
StartTime int not null default 0,
EndTime int not null default 0)
go

create table GateAGInfo(
AGID varchar(50) not null primary key,
AGName nvarchar(50) null,
AGNo int not null,
Remark nvarchar(200) null,
DevID varchar(50) null,
GateAG varbinary(max) null,
IfUp bit not null default 0)
go

create table GateLGInfo(
LGID varchar(50) not null primary key,
LGName nvarchar(50) null,
LGNo int not null,
Remark nvarchar(200) null,
DevID varchar(50) null,
GateLG varbinary(max) null,
IfUp bit not null default 0)
go

create table GateAg_TZ(
AGTZID varchar(50) not null primary key,
AGID varchar(50) not null,
TZID varchar(50) not null)
go

create table GateLG_AG(
LGAGID varchar(50) not null primary key,
LGID varchar(50) not null,
AGID varchar(50) not null)
go

create table PerGateAGInfo(
PGID int identity(1,1) not null primary key,
AGNo int not null,
PerID varchar(50) not null,
WUserID int not null default 0)
go

create table ServiceInfo(
SerID varchar(50) not null primary key,
SerName nvarchar(50) not null,
SerColor varchar(50) null,
CreatePer nvarchar(50) null,
CreateDate varchar(30) null,
IFDefault bit not null default 0,
SerType int not null default 0)
go

create table ServiceDateInfo(
SerDateID varchar(50) not null primary key,
SerID varchar(50) not null,
SerDateNo int not null default 0,
StartDate datetime null,
EndDate datetime null,
RegistrStart datetime null,
RegistrEnd datetime null,
SignOffStart datetime null,
SignOffEnd datetime null,
CrossDay int not null default 0)
go

create table ServiceFreeInfo(
SFID varchar(50) not null primary key,
SerID varchar(50) not null,
ParSerID varchar(50) not null)
go

create table HolidayInfo(
HDID varchar(50) not null primary key,
HDName nvarchar(50) null,
StartDate datetime not null,
EndDate datetime not null,
WorkStartDate datetime not null,
WorkEndDate datetime not null,
Holiday varchar(20) null,
SerID varchar(50) null,
CreateDate varchar(30) null,
Remark nvarchar(200) null)
go

create table LeaveInfo(
LEID varchar(50) not null primary key,
PerID varchar(50) not null,
PerNo int not null default 0,
DeptName nvarchar(50) null,
Reason nvarchar(max) null,
StartDate datetime not null,
EndDate datetime not null,
ReviewPerson nvarchar(50) null,
CreateDate varchar(30) null,
ATID int not null default 0)
go

create table RetroactiveInfo(
RTID varchar(50) not null primary key,
PerID varchar(50) not null,
PerNo int not null default 0,
DeptName nvarchar(50) null,
Reason nvarchar(200) null,
RTDate datetime not null,
ReviewPerson nvarchar(50) null,
CreateDate varchar(30) null)
go

create table AttendanceType(
ATID int not null primary key,
ATName nvarchar(50) not null,
ATNo int not null default 0)
go

create table AttendanceRules(
ARID varchar(50) not null primary key,
MonthStart int not null default 1,
WeekStart int not null default 1,
LateTime int not null default 0,
LeaveTime int not null default 0,
RegistrLate int not null default 0,
SignoffLeave int not null default 0,
LateAbsent int not null default 0,
LeaveAbsent int not null default 0,
WeekWrite int null,
DayTime int not null default 0,
AbsentLate int not null default 0,
AbsentLeave int not null default 0,
WorkLate int not null default 0,
WorkLeave int not null default 0,
WorkLateMinute int not null default 0,
WorkLeaveMinute int not null default 0,
IFLateWorkTime int not null default 0,
LateWorkTime int not null default 0,
IFLeaveWorkTime int not null default 0,
LeaveWorkTime int not null default 0,
LateOverTime int not null default 0,
LeaveOverTime int not null default 0)
go

create table AttReportSetInfo(
ARID int not null primary key,
ARNo int not null,
ARType int not null default 1,
ARUnit int not null default 1,
CountType int not null default 1,
ARColor varchar(20) null,
ARBout int not null default 0,
IFUnit int not null default 0)
go

create table WeekWriteInfo(
WEID int not null primary key,
WeekNo int not null,
WeekName nvarchar(20) null,
WeekContent bit not null default 0)
go

create table PersonSchedInfo(
PSID varchar(50) not null primary key,
PerID varchar(50) not null,
PerNo bigint not null default 0,
CreateDate varchar(30) null,
PSType int not null default 0)
go

create table WeekSchedInfo(
WSID varchar(50) not null primary key,
PSID varchar(50) not null,
WeekNo int not null default 0,
SerID varchar(50) null,
PSDate datetime null)
go

create table PersonWorkTime(
PWTID varchar(50) not null primary key,
PerID varchar(50) not null,
PerNo bigint not null default 0,
SerID varchar(50) null,
PWTDate datetime null)
go

create table SurLogInfo(
SUID varchar(50) not null primary key,
SUDate datetime not null,
SUContent nvarchar(200) null,
UserID varchar(50) null,
UserName nvarchar(50) null,
SUType nvarchar(50) null,
WUserID int not null default 0,
CVerifyType int not null default 0,
DevName nvarchar(50) null,
DevID varchar(50) null,
IFDoor int not null default 0)
go

create table UserLogInfo(
ULID varchar(50) not null primary key,
WUserID int not null,
Years varchar(4) not null,
Months varchar(2) not null,
Days varchar(2) not null,
Hours varchar(2) not null,
Minutes varchar(2) not null,
Seconds varchar(2) not null,
Actions int not null default 0,
Status int not null default 0,
JobCode int not null default 0,
DevID varchar(50) null)
go

insert into DataVerInfo(VerID,VerContent,IFLogin,Languages) values(1,1,1,'Language_en-US.xml')
go

insert into LanguageInfo(LanID,LanName,LanFileName,LanSeq,LanType,IFDefault) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000001','English','Language_en-US.xml',1,1,1)
go

insert into Authority(AuID,AuName,AuRemark,AuTag) values('1','Department','Department management','DeptManage')
insert into Authority(AuID,AuName,AuRemark,AuTag) values('2','Access group','Access control groups','GateManage')
insert into Authority(AuID,AuName,AuRemark,AuTag) values('3','Holiday','Holidays','Holiday')
insert into Authority(AuID,AuName,AuRemark,AuTag) values('4','Leave','Leave records','Leave')
insert into Authority(AuID,AuName,AuRemark,AuTag) values('5','Retroactive','Retroactive punches','Retroactive')
insert into Authority(AuID,AuName,AuRemark,AuTag) values('6','Role','Role management','Manage')
insert into Authority(AuID,AuName,AuRemark,AuTag) values('7','Schedule delete','Schedule deletion','SchedDelete')
insert into Authority(AuID,AuName,AuRemark,AuTag) values('8','Person','Persons and fingerprints','Person')
insert into Authority(AuID,AuName,AuRemark,AuTag) values('9','Report setup','Attendance report settings','ReportSetUp')
go

insert into RoleInfo(RoleID,RoleName,Remark,RoleLevel,RoleType) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000010','Administrator','Administrator',1,1)
go

insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000101','6c1d2f0e-0c1a-4d8e-9b1e-000000000010','1',1,1,'DeptManage')
insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000102','6c1d2f0e-0c1a-4d8e-9b1e-000000000010','2',1,1,'GateManage')
insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000103','6c1d2f0e-0c1a-4d8e-9b1e-000000000010','3',1,1,'Holiday')
insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000104','6c1d2f0e-0c1a-4d8e-9b1e-000000000010','4',1,1,'Leave')
insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000105','6c1d2f0e-0c1a-4d8e-9b1e-000000000010','5',1,1,'Retroactive')
insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000106','6c1d2f0e-0c1a-4d8e-9b1e-000000000010','6',1,1,'Manage')
insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000107','6c1d2f0e-0c1a-4d8e-9b1e-000000000010','7',1,1,'SchedDelete')
insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000108','6c1d2f0e-0c1a-4d8e-9b1e-000000000010','8',1,1,'Person')
insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000109','6c1d2f0e-0c1a-4d8e-9b1e-000000000010','9',1,1,'ReportSetUp')
go

insert into UserInfo(UserID,UserName,UserPwd,RoleID,CreateDate,LoginDate,UserState,Remark,UserLevel,UserType) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000020','admin','21232f297a57a5a743894ae4a801fc3','6c1d2f0e-0c1a-4d8e-9b1e-000000000010','2024-01-01 00:00:00','2024-01-01 00:00:00',1,'Administrator',1,1)
go

insert into AttendanceRules(ARID,MonthStart,WeekStart,LateTime,LeaveTime,RegistrLate,SignoffLeave,LateAbsent,LeaveAbsent,DayTime,AbsentLate,AbsentLeave,WorkLate,WorkLeave,WorkLateMinute,WorkLeaveMinute) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000030',1,1,0,0,0,0,0,0,0,0,0,0,0,0,0)
go

insert into AttReportSetInfo(ARID,ARNo,ARType,ARUnit,CountType,ARColor,ARBout,IFUnit) values(1,1,1,1,1,'255,0,0,0',0,0)
insert into AttReportSetInfo(ARID,ARNo,ARType,ARUnit,CountType,ARColor,ARBout,IFUnit) values(2,2,1,1,1,'255,0,0,0',0,0)
insert into AttReportSetInfo(ARID,ARNo,ARType,ARUnit,CountType,ARColor,ARBout,IFUnit) values(3,3,2,3,1,'255,255,0,0',0,0)
insert into AttReportSetInfo(ARID,ARNo,ARType,ARUnit,CountType,ARColor,ARBout,IFUnit) values(4,4,2,3,1,'255,255,128,0',0,0)
insert into AttReportSetInfo(ARID,ARNo,ARType,ARUnit,CountType,ARColor,ARBout,IFUnit) values(5,5,2,1,1,'255,128,0,128',0,0)
insert into AttReportSetInfo(ARID,ARNo,ARType,ARUnit,CountType,ARColor,ARBout,IFUnit) values(6,6,2,2,1,'255,0,0,255',0,0)
insert into AttReportSetInfo(ARID,ARNo,ARType,ARUnit,CountType,ARColor,ARBout,IFUnit) values(7,7,2,2,1,'255,0,128,0',0,0)
insert into AttReportSetInfo(ARID,ARNo,ARType,ARUnit,CountType,ARColor,ARBout,IFUnit) values(8,8,3,1,1,'255,192,192,0',0,0)
insert into AttReportSetInfo(ARID,ARNo,ARType,ARUnit,CountType,ARColor,ARBout,IFUnit) values(9,9,3,1,1,'255,0,192,192',0,0)
go

insert into WeekWriteInfo(WEID,WeekNo,WeekName,WeekContent) values(1,1,'Sunday',0)
insert into WeekWriteInfo(WEID,WeekNo,WeekName,WeekContent) values(2,2,'Monday',1)
insert into WeekWriteInfo(WEID,WeekNo,WeekName,WeekContent) values(3,3,'Tuesday',1)
insert into WeekWriteInfo(WEID,WeekNo,WeekName,WeekContent) values(4,4,'Wednesday',1)
insert into WeekWriteInfo(WEID,WeekNo,WeekName,WeekContent) values(5,5,'Thursday',1)
insert into WeekWriteInfo(WEID,WeekNo,WeekName,WeekContent) values(6,6,'Friday',1)
insert into WeekWriteInfo(WEID,WeekNo,WeekName,WeekContent) values(7,7,'Saturday',0)
go

insert into ServiceInfo(SerID,SerName,SerColor,CreatePer,CreateDate,IFDefault,SerType) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000040','Default shift','255,0,128,255','admin','2024-01-01 00:00:00',1,1)
go

insert into ServiceDateInfo(SerDateID,SerID,SerDateNo,StartDate,EndDate,RegistrStart,RegistrEnd,SignOffStart,SignOffEnd,CrossDay) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000041','6c1d2f0e-0c1a-4d8e-9b1e-000000000040',1,'2000-01-01 09:00:00','2000-01-01 18:00:00','2000-01-01 07:00:00','2000-01-01 12:00:00','2000-01-01 13:00:00','2000-01-01 23:59:00',0)
go

insert into AttendanceType(ATID,ATName,ATNo) values(1,'Public leave',1)
insert into AttendanceType(ATID,ATName,ATNo) values(2,'Personal leave',2)
insert into AttendanceType(ATID,ATName,ATNo) values(3,'Business trip',3)
insert into AttendanceType(ATID,ATName,ATNo) values(4,'Overtime',4)
insert into AttendanceType(ATID,ATName,ATNo) values(5,'Sick leave',5)
insert into AttendanceType(ATID,ATName,ATNo) values(6,'Injury leave',6)
insert into AttendanceType(ATID,ATName,ATNo) values(7,'Marriage leave',7)
insert into AttendanceType(ATID,ATName,ATNo) values(8,'Funeral leave',8)
insert into AttendanceType(ATID,ATName,ATNo) values(9,'Maternity leave',9)
insert into AttendanceType(ATID,ATName,ATNo) values(10,'Annual leave',10)
go

insert into Authority(AuID,AuName,AuRemark,AuTag) values('10','Attendance detail','Attendance detail report','AttendanceDetail')
insert into Authority(AuID,AuName,AuRemark,AuTag) values('11','Attendance summary','Attendance summary report','AttendanceSummary')
insert into Authority(AuID,AuName,AuRemark,AuTag) values('12','Abnormal attendance','Abnormal attendance report','AttendanceAbnormal')
insert into Authority(AuID,AuName,AuRemark,AuTag) values('13','Attendance report','Attendance report with colours','AttendanceReport')
insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000110','6c1d2f0e-0c1a-4d8e-9b1e-000000000010','10',1,1,'AttendanceDetail')
insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000111','6c1d2f0e-0c1a-4d8e-9b1e-000000000010','11',1,1,'AttendanceSummary')
insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000112','6c1d2f0e-0c1a-4d8e-9b1e-000000000010','12',1,1,'AttendanceAbnormal')
insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values('6c1d2f0e-0c1a-4d8e-9b1e-000000000113','6c1d2f0e-0c1a-4d8e-9b1e-000000000010','13',1,1,'AttendanceReport')
go
