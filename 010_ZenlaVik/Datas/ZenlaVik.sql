-- ZenlaVik database schema for MariaDB: the tables and columns the code reads and writes.
-- Loading it again drops and recreates the tables.
DROP TABLE IF EXISTS tblFileAttachments;
CREATE TABLE tblFileAttachments (
  IdAuto INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FileName VARCHAR(255) NULL,
  FilePath VARCHAR(255) NULL,
  AlternateFilePath VARCHAR(255) NULL,
  Details LONGTEXT NULL,
  SourceTable VARCHAR(50) NULL,
  SourceField VARCHAR(100) NULL,
  SourceId VARCHAR(100) NULL,
  GroupName VARCHAR(50) NULL,
  LockID VARCHAR(50) NULL,
  UserId VARCHAR(20) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
