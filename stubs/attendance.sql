-- The tables of the time-clock database with only the columns the program names, for the
-- stand-ins of stubs/ (SQLite). CHECKTIME holds 'yyyy-MM-dd HH:mm:ss'.
CREATE TABLE DEPARTMENTS (
    DEPTID        INTEGER PRIMARY KEY,
    DEPTNAME      TEXT
);

CREATE TABLE USERINFO (
    USERID        INTEGER PRIMARY KEY,
    Badgenumber   TEXT,
    SSN           TEXT,
    Name          TEXT,
    CardNo        TEXT,
    DEFAULTDEPTID INTEGER
);

CREATE TABLE CHECKINOUT (
    USERID        INTEGER,
    CHECKTIME     datetime,
    CHECKTYPE     TEXT,
    VERIFYCODE    INTEGER,
    SENSORID      TEXT,
    Memoinfo      TEXT,
    WorkCode      TEXT,
    sn            TEXT,
    UserExtFmt    INTEGER
);

-- The settings database (Settings.mdb): the custom column list of the query, in id order.
CREATE TABLE CusSort (
    id            INTEGER PRIMARY KEY,
    columns       TEXT
);
