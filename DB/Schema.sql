-- The code map database: the Parser's MySQL database and the Access file of SYVEZA Assessment and
-- SYVEZA CommitParser (an SQLite file, see stubs/OleDb) are both made from this file.
CREATE TABLE DatabaseUser (ID INTEGER PRIMARY KEY, DatabaseUsername VARCHAR(255), DatabasePassword VARCHAR(255));
CREATE TABLE Project (ID INTEGER PRIMARY KEY, Name VARCHAR(255), Version VARCHAR(255), Description TEXT, UserID INTEGER, VersionSequence INTEGER DEFAULT 0, Invalid INTEGER DEFAULT 0);
CREATE TABLE Node (ID INTEGER PRIMARY KEY, PID INTEGER, Label TEXT, Kind VARCHAR(255), FullPath TEXT, IsExternal INTEGER);
CREATE TABLE Assembly (NodeID INTEGER PRIMARY KEY, Label TEXT);
CREATE TABLE Namespace (NodeID INTEGER PRIMARY KEY, ParentID INTEGER, Label TEXT);
CREATE TABLE Type (NodeID INTEGER PRIMARY KEY, ParentID INTEGER, Label TEXT, Kind VARCHAR(255), Accessibility VARCHAR(255));
CREATE TABLE Member (NodeID INTEGER PRIMARY KEY, ParentID INTEGER, Label TEXT, Kind VARCHAR(255), Accessibility VARCHAR(255));
CREATE TABLE Link (ID INTEGER PRIMARY KEY, PID INTEGER, SourceID INTEGER, TargetID INTEGER);
CREATE TABLE LinkCategory (ID INTEGER PRIMARY KEY, LinkID INTEGER, Category VARCHAR(255), IsSubCategory INTEGER);
CREATE TABLE ProjectFolderMap (PID INTEGER, ProjectName VARCHAR(255), FolderKind VARCHAR(255), FolderPath TEXT);
CREATE TABLE ProjectVersionMap (PID INTEGER, ProjectName VARCHAR(255), Version VARCHAR(255), StartRevision INTEGER, EndRevision INTEGER, Invalid INTEGER DEFAULT 0);
CREATE TABLE commits (PID INTEGER, Revision INTEGER, Author VARCHAR(255), Actions TEXT, DateStamp DATETIME, BugID VARCHAR(255), Message TEXT, FilePath TEXT, FileAction VARCHAR(255), CopyFromPath TEXT, CopyFromRevision INTEGER);
