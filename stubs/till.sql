-- Sample till database for the OLE DB stand-in: an SQLite file in place of the till's Access
-- database, with the tables and columns the program reads and writes.
-- Make it with: sqlite3 till.mdb < stubs/till.sql

CREATE TABLE firma (seriennr TEXT, TSE_Konfig INTEGER);
INSERT INTO firma VALUES ('SV-1001', 1), ('SV-1002', 1);

CREATE TABLE enadisa (form TEXT, control TEXT, disa INTEGER, endisnix INTEGER, enatext TEXT, kasse INTEGER);

CREATE TABLE steuer (nummer INTEGER, sttext TEXT, st1 REAL);
INSERT INTO steuer VALUES (1, 'Normal', 19), (2, 'Ermäßigt', 7), (3, 'Steuerfrei', 0);

CREATE TABLE ugruppe (grpkz TEXT, grptext TEXT, bem TEXT);
INSERT INTO ugruppe VALUES ('G', 'Getränke', 'kalt'), ('L', 'Lebensmittel', NULL);

CREATE TABLE gruppe (grpkz TEXT, grpbez TEXT, ugruppe TEXT);
INSERT INTO gruppe VALUES ('SA', 'Säfte', 'G'), ('BR', 'Brot', 'L');

CREATE TABLE artikel (anr TEXT, artbez TEXT, bez2 TEXT, vkpreis REAL, preis1 REAL, preis2 REAL,
    preis3 REAL, ekpreis REAL, artgruppe TEXT, artmwst INTEGER, barcodenr TEXT, bar1 TEXT,
    bar2 TEXT, bar3 TEXT, bar4 TEXT, me TEXT, aktbest REAL, keinRabatt INTEGER, minusart INTEGER,
    waage INTEGER, tara REAL);
INSERT INTO artikel VALUES
    ('1001', 'Apfelsaft', '1 l', 1.99, 1.89, 1.79, 1.69, 0.85, 'SA', 2, '4001', '', '4001', '4002', NULL, 'Stk', 24, 0, 0, 0, 0),
    ('1002', 'Roggenbrot', NULL, 3.5, 0, 0, 0, 1.2, 'BR', 2, '', NULL, NULL, NULL, NULL, 'kg', 2.5, 1, 0, 1, 15),
    ('1003', 'Pfand', NULL, 0.25, 0, 0, 0, 0, 'XX', 1, '2003', NULL, NULL, NULL, NULL, 'Stk', 0, 1, 1, 0, 0);

CREATE TABLE mitarb (makz TEXT, vorname TEXT, name TEXT, passwort TEXT);
INSERT INTO mitarb VALUES ('AM', 'Anna', 'Meier', '1111'), ('CH', 'Chef', NULL, '9999');

CREATE TABLE kunde (knr INTEGER, anrede TEXT, name1 TEXT, name2 TEXT, strasse TEXT, plz TEXT,
    ort TEXT, land TEXT, telefon TEXT, handy TEXT, email TEXT, ustid TEXT);
INSERT INTO kunde VALUES
    (10001, 'Herr', 'Schmidt', 'Peter', 'Hauptstr. 1', '10115', 'Berlin', 'DE', '030 123', '0170 1', 'p.schmidt@example.com', NULL),
    (10002, 'Firma', 'Bäckerei Korn', NULL, 'Mühlweg 3', '80331', 'München', 'DE', NULL, NULL, NULL, 'DE123456789');
