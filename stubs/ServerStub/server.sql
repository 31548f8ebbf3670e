-- Stand-in server's own tables (stubs/ServerStub), kept in the first database beside alanlar and parsel.
-- Parcel and neighbourhood polygons as WKT (x y as the client's GMLPolygon coordinates), registered buildings,
-- users, projects and the log entries posted to a project.
CREATE TABLE IF NOT EXISTS parselgeometri (zeminref INTEGER, wkt TEXT);
CREATE TABLE IF NOT EXISTS mahallegeometri (mahalleid INTEGER, wkt TEXT);
CREATE TABLE IF NOT EXISTS bina (polyid TEXT, wkt TEXT);
CREATE TABLE IF NOT EXISTS kullanici (userid INTEGER PRIMARY KEY, tcno TEXT UNIQUE, adsoyad TEXT, sicilno TEXT);
CREATE TABLE IF NOT EXISTS proje (projectid INTEGER PRIMARY KEY, userid INTEGER, projectname TEXT, firmname TEXT, ihaleno TEXT);
CREATE TABLE IF NOT EXISTS log (projectid INTEGER, FileName TEXT, LogType INTEGER, ObjectId TEXT, Message TEXT);
