-- The database of the dget service (connection string dget, catalog AttendanceDb): the finger
-- templates and profile picture a registration terminal uploads (UploadFinger) and reads back
-- (DownloadFinger) by registration number and batch.
-- Batches are split on lines holding only GO.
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
