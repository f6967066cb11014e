-- The VSA tables the application reads from the core database (Session.hbm.xml, WebContextFactory), for runs on
-- SQLite with local.sqlite.config: one administrator, "admin", logged in with the cookie sessionId=12345 until 2999.
-- Load: sqlite3 /tmp/knd-web.db < vsa-session.sqlite.sql
DROP TABLE IF EXISTS adminIdTab;
DROP TABLE IF EXISTS administrators;
DROP TABLE IF EXISTS adminGroupPermissions;
DROP TABLE IF EXISTS siteParams;
DROP TABLE IF EXISTS groupIdMap;
CREATE TABLE adminIdTab (adminId INTEGER PRIMARY KEY, adminName TEXT NOT NULL);
CREATE TABLE administrators (adminName TEXT PRIMARY KEY, sessionId INTEGER, sessionExpiration DATETIME, adminScopeId NUMERIC,
    partitionId NUMERIC, adminGroupId INTEGER, langId INTEGER, timeZoneOffset INTEGER, machineFilter TEXT, groupFilter TEXT,
    viewId INTEGER, rowsPerPage INTEGER, startRow INTEGER);
CREATE TABLE adminGroupPermissions (adminGroupId INTEGER, partitionId NUMERIC, permissionKey INTEGER);
CREATE TABLE siteParams (defaultLangId INTEGER, VSAversion INTEGER);
CREATE TABLE groupIdMap (adminScopeFK NUMERIC, groupId TEXT);
INSERT INTO adminIdTab (adminId, adminName) VALUES (3, 'admin');
INSERT INTO administrators (adminName, sessionId, sessionExpiration, adminScopeId, partitionId, adminGroupId, langId, timeZoneOffset)
    VALUES ('admin', 12345, '2999-12-31 00:00:00', 2, 1, 2, 0, 0);
INSERT INTO adminGroupPermissions (adminGroupId, partitionId, permissionKey) VALUES (2, 1, 1);
INSERT INTO siteParams (defaultLangId, VSAversion) VALUES (NULL, 6010000);
INSERT INTO groupIdMap (adminScopeFK, groupId) VALUES (2, '*');
