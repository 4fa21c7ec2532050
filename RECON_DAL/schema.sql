-- RECON tables for SQLite. Text compares without regard to case, as the duplicate checks expect.
CREATE TABLE caPersons (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    fIns datetime NOT NULL,
    fAct datetime NULL,
    noCtrl nvarchar(50) COLLATE NOCASE NULL,
    curp nvarchar(18) COLLATE NOCASE NOT NULL,
    primerApellido nvarchar(100) COLLATE NOCASE NULL,
    segundoApellido nvarchar(100) COLLATE NOCASE NULL,
    nombres nvarchar(100) COLLATE NOCASE NULL,
    tel nvarchar(20) COLLATE NOCASE NULL,
    cel nvarchar(20) COLLATE NOCASE NULL,
    mail nvarchar(100) COLLATE NOCASE NULL
);

CREATE TABLE caRoles (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    role nvarchar(50) COLLATE NOCASE NOT NULL
);

CREATE TABLE caUsers (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    fIns datetime NOT NULL,
    fAct datetime NULL,
    active bit NOT NULL,
    idDepto int NULL,
    username nvarchar(50) COLLATE NOCASE NOT NULL,
    password nvarchar(500) NOT NULL,
    idPerson int NOT NULL REFERENCES caPersons (id)
);

CREATE TABLE reUserRoles (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    idUser int NOT NULL REFERENCES caUsers (id),
    idRole int NOT NULL REFERENCES caRoles (id),
    fIns datetime NOT NULL,
    fAct datetime NULL,
    active bit NOT NULL
);

CREATE TABLE caCourts (id INTEGER PRIMARY KEY AUTOINCREMENT, descrip nvarchar(250) COLLATE NOCASE NOT NULL, fIns datetime NOT NULL, fAct datetime NULL);
CREATE TABLE caCrimes (id INTEGER PRIMARY KEY AUTOINCREMENT, descrip nvarchar(250) COLLATE NOCASE NOT NULL, fIns datetime NOT NULL, fAct datetime NULL);
CREATE TABLE caFreedoms (id INTEGER PRIMARY KEY AUTOINCREMENT, descrip nvarchar(250) COLLATE NOCASE NOT NULL, fIns datetime NOT NULL, fAct datetime NULL);
CREATE TABLE caRooms (id INTEGER PRIMARY KEY AUTOINCREMENT, descrip nvarchar(250) COLLATE NOCASE NOT NULL, fIns datetime NOT NULL, fAct datetime NULL);

CREATE TABLE maExpedients (id INTEGER PRIMARY KEY AUTOINCREMENT, fIns datetime NOT NULL, fAct datetime NULL);

CREATE TABLE caExpedientConfModRev (id INTEGER PRIMARY KEY AUTOINCREMENT, descrip nvarchar(250) COLLATE NOCASE NOT NULL);
CREATE TABLE caExpedientGender (id INTEGER PRIMARY KEY AUTOINCREMENT, descrip nvarchar(250) COLLATE NOCASE NOT NULL);
CREATE TABLE caExpedientJudgement (id INTEGER PRIMARY KEY AUTOINCREMENT, descrip nvarchar(250) COLLATE NOCASE NOT NULL);
CREATE TABLE caExpedientJurisdiction (id INTEGER PRIMARY KEY AUTOINCREMENT, descrip nvarchar(250) COLLATE NOCASE NOT NULL);
CREATE TABLE caExpedientQuality (id INTEGER PRIMARY KEY AUTOINCREMENT, descrip nvarchar(250) COLLATE NOCASE NOT NULL);
CREATE TABLE caExpedientResolution (id INTEGER PRIMARY KEY AUTOINCREMENT, descrip nvarchar(250) COLLATE NOCASE NOT NULL);
CREATE TABLE caExpedientStatus (id INTEGER PRIMARY KEY AUTOINCREMENT, descrip nvarchar(250) COLLATE NOCASE NOT NULL);

CREATE TABLE tblLog (
    uId uniqueidentifier PRIMARY KEY NOT NULL DEFAULT (lower(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(6)))),
    fIns datetime NOT NULL,
    descrip nvarchar(500) COLLATE NOCASE NULL
);
