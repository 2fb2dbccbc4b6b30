-- Seed of the care-home database td45 for the SQL Server stand-in (SQLite dialect).
-- Loaded once, when the td45 database file does not exist yet (delete data/td45.db to reload).
-- Holds only the tables and columns that the program's SQL reads. Dates are text 'yyyy-MM-dd HH:mm:ss';
-- an open-ended stay ends 2099-12-31. Sample data: nurses 1-3 (login tokens for nurses 1 and 2), residents 101-103.

CREATE TABLE tblPfleger (PflegerID int PRIMARY KEY, PflegerGUID uniqueidentifier COLLATE NOCASE NOT NULL, Nachname nvarchar(100), Vorname nvarchar(100));
INSERT INTO tblPfleger VALUES
  (1, '7C1A6A10-0001-4A4B-9C01-000000000001', 'Huber', 'Anna'),
  (2, '7C1A6A10-0002-4A4B-9C01-000000000002', 'Gruber', 'Maria'),
  (3, '7C1A6A10-0003-4A4B-9C01-000000000003', 'Bauer', 'Thomas');

-- Login tokens PPPPPPPP-PPPP-PPPP-SSSS-00000000000U: nurse P, resident SSSS, use case U (1 kbs, 2 findpatient, 4 documentsview, 5 nursetransfernote).
CREATE TABLE tblPflegerToken (Token uniqueidentifier COLLATE NOCASE PRIMARY KEY, PflegerID int NOT NULL, SeniorID int NOT NULL, UseCase int NOT NULL);
INSERT INTO tblPflegerToken VALUES
  ('11111111-1111-1111-0101-000000000001', 1, 101, 1),
  ('11111111-1111-1111-0101-000000000002', 1, 101, 2),
  ('11111111-1111-1111-0101-000000000004', 1, 101, 4),
  ('11111111-1111-1111-0101-000000000005', 1, 101, 5),
  ('11111111-1111-1111-0102-000000000001', 1, 102, 1),
  ('11111111-1111-1111-0102-000000000002', 1, 102, 2),
  ('11111111-1111-1111-0102-000000000004', 1, 102, 4),
  ('11111111-1111-1111-0102-000000000005', 1, 102, 5),
  ('11111111-1111-1111-0103-000000000001', 1, 103, 1),
  ('11111111-1111-1111-0103-000000000002', 1, 103, 2),
  ('11111111-1111-1111-0103-000000000004', 1, 103, 4),
  ('11111111-1111-1111-0103-000000000005', 1, 103, 5),
  ('22222222-2222-2222-0101-000000000001', 2, 101, 1),
  ('22222222-2222-2222-0101-000000000002', 2, 101, 2),
  ('22222222-2222-2222-0101-000000000004', 2, 101, 4),
  ('22222222-2222-2222-0101-000000000005', 2, 101, 5),
  ('22222222-2222-2222-0102-000000000001', 2, 102, 1),
  ('22222222-2222-2222-0102-000000000002', 2, 102, 2),
  ('22222222-2222-2222-0102-000000000004', 2, 102, 4),
  ('22222222-2222-2222-0102-000000000005', 2, 102, 5),
  ('22222222-2222-2222-0103-000000000001', 2, 103, 1),
  ('22222222-2222-2222-0103-000000000002', 2, 103, 2),
  ('22222222-2222-2222-0103-000000000004', 2, 103, 4),
  ('22222222-2222-2222-0103-000000000005', 2, 103, 5);

CREATE TABLE tblSenior (SeniorID int PRIMARY KEY, SeniorGUID uniqueidentifier COLLATE NOCASE NOT NULL, Nachname nvarchar(100), Vorname nvarchar(100));
INSERT INTO tblSenior VALUES
  (101, '5E0A0000-0101-4C6F-8D01-000000000101', 'Maier', 'Josef'),
  (102, '5E0A0000-0102-4C6F-8D01-000000000102', 'Steiner', 'Hermine'),
  (103, '5E0A0000-0103-4C6F-8D01-000000000103', 'Wagner', 'Franz');

CREATE TABLE tblSenior1 (SeniorID int PRIMARY KEY, VNummer1 nvarchar(20), Geschlecht nvarchar(20), Geburtsdatum datetime,
  GeburtsName nvarchar(100), GeburtsOrt nvarchar(100));
INSERT INTO tblSenior1 VALUES
  (101, '1239120340', 'M', '1940-03-12 00:00:00', 'Maier', 'Wien'),
  (102, '2342250738', 'W', '1938-07-25 00:00:00', 'Huber', 'Graz'),
  (103, '3456021145', 'M', '1945-11-02 00:00:00', 'Wagner', 'Linz');

-- Occupancy: 101 and 102 in house since 2020 with no end; 103's stay ended last month (relative to the day the file is made).
CREATE TABLE tblZimmer (Zimmer nvarchar(20) PRIMARY KEY, imaginaer bit NOT NULL);
INSERT INTO tblZimmer VALUES ('101', 0), ('102', 0), ('103', 0), ('KH', 1);
CREATE TABLE tblSeniorBelegung (BelegungID int PRIMARY KEY, SeniorID int NOT NULL, Nummer int NOT NULL, Zimmer nvarchar(20) NOT NULL,
  vonDatum datetime NOT NULL, bisDatum datetime NOT NULL, Status int NOT NULL);
INSERT INTO tblSeniorBelegung VALUES
  (1, 101, 1, '101', '2020-01-01 00:00:00', '2099-12-31 00:00:00', 1),
  (2, 102, 1, '102', '2020-01-01 00:00:00', '2099-12-31 00:00:00', 1),
  (3, 103, 1, '103', '2021-03-01 00:00:00', date('now', 'localtime', 'start of month', '-10 days') || ' 00:00:00', 1);

-- Contact persons: home address, adult representative (guardian), family doctor, trusted person.
CREATE TABLE tblBezugspersonen (BPersonID int PRIMARY KEY, Titel nvarchar(50), Vorname nvarchar(100), Nachname nvarchar(100),
  Anschrift nvarchar(200), Postleitzahl nvarchar(10), Ort nvarchar(100), Land nvarchar(50));
INSERT INTO tblBezugspersonen VALUES
  (1, '', 'Josef', 'Maier', 'Sonnenhofgasse 1', '1010', 'Wien', 'AUT'),
  (2, 'Mag.', 'Eva', 'Berger', 'Ringstraße 5', '1010', 'Wien', 'AUT'),
  (3, 'Dr.', 'Karl', 'Fischer', 'Praxisweg 3', '1020', 'Wien', 'AUT'),
  (4, '', 'Petra', 'Maier', 'Lindengasse 7', '1070', 'Wien', 'AUT'),
  (5, '', 'Hermine', 'Steiner', 'Sonnenhofgasse 1', '1010', 'Wien', 'AUT'),
  (6, '', 'Johann', 'Steiner', 'Bergstraße 12', '8010', 'Graz', 'AUT'),
  (7, 'Dr.', 'Ingrid', 'Wolf', 'Hauptplatz 2', '4020', 'Linz', 'AUT');
CREATE TABLE tblSeniorBezugspersonen (SeniorID int NOT NULL, BPersonID int NOT NULL, Beziehung nvarchar(100));
INSERT INTO tblSeniorBezugspersonen VALUES
  (101, 1, 'Adresse'), (101, 2, 'Erwachsenenvertreterin'), (101, 3, 'Hausärztin'), (101, 4, 'Vertrauensperson (Tochter)'),
  (102, 5, 'Adresse'), (102, 3, 'Hausarzt'), (102, 6, 'Vertrauensperson (Sohn)'),
  (103, 7, 'Bezugsärztin');
CREATE TABLE tblBezugspersonKontakt (KontaktID int PRIMARY KEY, BPersonID int NOT NULL, Bezeichnung nvarchar(100) NOT NULL, Kontakt nvarchar(200));
INSERT INTO tblBezugspersonKontakt VALUES
  (1, 1, 'Telefon', '01 4445566'),
  (2, 2, 'Telefon', '01 5123456'), (3, 2, 'E-Mail', 'eva.berger@example.at'),
  (4, 3, 'Telefon Praxis', '01 2223344'), (5, 3, 'Fax', '01 2223345'),
  (6, 4, 'Handy', '0664 1234567'), (7, 4, 'Telefon geheim', '01 9999999'),
  (8, 6, 'Mobil', '0043 676 7654321');

-- Form values; forms classified "Zusammenfassung" make up the transfer note's sections (matched by control name).
CREATE TABLE tblSenior2Formular (SFormularID int PRIMARY KEY, Name nvarchar(100));
INSERT INTO tblSenior2Formular VALUES
  (1, 'Mobilität'), (2, 'Allergien'), (3, 'Essen und Trinken'), (4, 'Schlaf'), (5, 'Hautzustand'), (6, 'Kommunikation'),
  (7, 'Sonstige Hinweise'), (8, 'Biografie');
CREATE TABLE tblStandardFormularKlassifizierung (SFormularID int NOT NULL, Klassifizierung nvarchar(100));
INSERT INTO tblStandardFormularKlassifizierung VALUES
  (1, 'Pflege-Zusammenfassung'), (2, 'Pflege-Zusammenfassung'), (3, 'Pflege-Zusammenfassung'), (4, 'Pflege-Zusammenfassung'),
  (5, 'Pflege-Zusammenfassung'), (6, 'Pflege-Zusammenfassung'), (7, 'Pflege-Zusammenfassung'), (8, 'Anamnese');
CREATE TABLE tblSenior2 (ID int PRIMARY KEY, SeniorID int NOT NULL, ctlName nvarchar(100), WertText nvarchar(4000), vonDatum datetime, bisDatum datetime);
INSERT INTO tblSenior2 VALUES
  (1, 101, 'Mobilität', 'Geht mit Rollator, Sturzgefahr', '2020-01-01 00:00:00', '2099-12-31 00:00:00'),
  (2, 101, 'Mobilität', 'Geht ohne Hilfsmittel', '2019-01-01 00:00:00', '2019-12-31 00:00:00'),
  (3, 101, 'Allergien', 'Penicillin', '2020-01-01 00:00:00', '2099-12-31 00:00:00'),
  (4, 101, 'Essen und Trinken', 'Braucht Hilfe beim Schneiden', '2020-01-01 00:00:00', '2099-12-31 00:00:00'),
  (5, 101, 'Schlaf', 'Schläft schlecht ein', '2020-01-01 00:00:00', '2099-12-31 00:00:00'),
  (6, 101, 'Kommunikation', 'Hörgerät links', '2020-01-01 00:00:00', '2099-12-31 00:00:00'),
  (7, 101, 'Sonstige Hinweise', 'Liest gern Zeitung', '2020-01-01 00:00:00', '2099-12-31 00:00:00'),
  (8, 101, 'Biografie', 'Tischler', '2020-01-01 00:00:00', '2099-12-31 00:00:00'),
  (9, 102, 'Mobilität', 'Rollstuhl, Transfer mit Hilfe', '2020-01-01 00:00:00', '2099-12-31 00:00:00'),
  (10, 102, 'Hautzustand', 'Dekubitus Grad 1 sakral', '2020-01-01 00:00:00', '2099-12-31 00:00:00'),
  (11, 102, 'Allergien', 'keine bekannt', '2020-01-01 00:00:00', '2099-12-31 00:00:00'),
  (12, 103, 'Mobilität', 'selbständig', '2021-03-01 00:00:00', '2099-12-31 00:00:00');

-- Nursing diagnoses: NANDA (folder "Ordner" ~ nanda, code "Taxonomie II") and POP (folder ~ pop, code "PopCode"); Status bit 1 = active.
CREATE TABLE tblStandardDiagnose (SDiagnoseID int PRIMARY KEY, Stichwort nvarchar(200));
INSERT INTO tblStandardDiagnose VALUES
  (1, 'Beeinträchtigte körperliche Mobilität'), (2, 'Sturzgefahr'), (3, 'Selbstversorgungsdefizit Körperpflege');
CREATE TABLE tblStandardDiagnoseKlassifizierung (SDiagnoseID int NOT NULL, Bezeichnung nvarchar(100), Klassifizierung nvarchar(100));
INSERT INTO tblStandardDiagnoseKlassifizierung VALUES
  (1, 'Ordner', 'NANDA-I'), (1, 'Taxonomie II', '00085'),
  (2, 'Ordner', 'NANDA-I'), (2, 'Taxonomie II', '00155'),
  (3, 'Ordner', 'POP'), (3, 'PopCode', '10.1');
CREATE TABLE tblDiagnose (DiagnoseID int PRIMARY KEY, SDiagnoseID int NOT NULL, SeniorID int NOT NULL, Status int NOT NULL, letzteÄnderung datetime);
INSERT INTO tblDiagnose VALUES
  (1, 1, 101, 1, '2024-05-02 10:15:00'), (2, 2, 101, 1, '2024-05-02 10:20:00'), (3, 3, 101, 1, '2024-06-11 08:00:00'),
  (4, 1, 102, 1, '2024-03-15 09:30:00'), (5, 2, 102, 0, '2023-11-20 14:00:00');

-- Routines the stand-in runs (SQLite SQL): the table function fnTdSeniorBelegung(@date) (occupancy on that day)
-- and the procedure proctblPflegerTokenCheck (its first row's columns fill the OUTPUT parameters of the same name; no row: NULL).
CREATE TABLE sqlstub_routines (Name nvarchar(128) PRIMARY KEY, Kind nvarchar(20) NOT NULL, Params nvarchar(200), Body nvarchar(4000) NOT NULL);
INSERT INTO sqlstub_routines VALUES
  ('fnTdSeniorBelegung', 'function', '@date',
   'SELECT b.SeniorID, b.Nummer, b.Zimmer, b.vonDatum, b.bisDatum, b.Status, z.imaginaer FROM tblSeniorBelegung b JOIN tblZimmer z ON z.Zimmer = b.Zimmer WHERE b.Status & 1 = 1 AND date(@date) BETWEEN date(b.vonDatum) AND date(b.bisDatum)'),
  ('proctblPflegerTokenCheck', 'procedure', '@Token,@PflegerId,@SeniorId,@UseCase',
   'SELECT t.PflegerID AS PflegerId, t.SeniorID AS SeniorId, t.UseCase AS UseCase FROM tblPflegerToken t WHERE t.Token = @Token');
