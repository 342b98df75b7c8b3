-- Stand-in for the host's SQL Server database, on PostgreSQL: the tables and columns that the program
-- reads and writes, in the host's naming. Its only row is the company's own address record, which
-- every host database has; tests and tries insert the rest.

-- T-SQL joins text with +, as in frmParametry's mag_Symbol + ' - ' + mag_Nazwa.
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);

CREATE TABLE adr__Ewid (
	adr_Id int PRIMARY KEY,
	adr_IdObiektu int NOT NULL,
	adr_TypAdresu int NOT NULL,
	adr_Symbol varchar(20),
	adr_Nazwa varchar(50),
	adr_Ulica varchar(60),
	adr_NrDomu varchar(10),
	adr_NrLokalu varchar(10),
	adr_Kod varchar(8),
	adr_Miejscowosc varchar(40),
	adr_Poczta varchar(40),
	adr_Gmina varchar(40),
	adr_Powiat varchar(40),
	adr_Telefon varchar(35),
	adr_Faks varchar(35),
	adr_Skrytka varchar(10),
	adr_NIP varchar(20)
);

-- The company's own record: address type 8 of object 1.
INSERT INTO adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_Nazwa, adr_NIP)
	VALUES (1, 1, 8, 'Firma', '000-000-00-00');

CREATE TABLE kh_Parametr (
	khp_Nazwa1 varchar(50), khp_Nazwa2 varchar(50), khp_Nazwa3 varchar(50), khp_Nazwa4 varchar(50),
	khp_Nazwa5 varchar(50), khp_Nazwa6 varchar(50), khp_Nazwa7 varchar(50), khp_Nazwa8 varchar(50)
);

CREATE TABLE kh__Kontrahent (
	kh_Id int PRIMARY KEY,
	kh_Symbol varchar(20) NOT NULL,
	kh_Pole1 varchar(50), kh_Pole2 varchar(50), kh_Pole3 varchar(50), kh_Pole4 varchar(50),
	kh_Pole5 varchar(50), kh_Pole6 varchar(50), kh_Pole7 varchar(50), kh_Pole8 varchar(50)
);

CREATE TABLE sl_Magazyn (
	mag_Id int PRIMARY KEY,
	mag_Symbol varchar(3) NOT NULL,
	mag_Nazwa varchar(50) NOT NULL
);

CREATE TABLE nz__Finanse (
	nzf_Id int PRIMARY KEY,
	nzf_Data timestamp
);

-- dok_Typ: 2 sales invoice (FS), 11 goods issue (WZ).
CREATE TABLE dok__Dokument (
	dok_Id int PRIMARY KEY,
	dok_Typ int NOT NULL,
	dok_Nr int,
	dok_NrPelny varchar(30),
	dok_DataWyst timestamp,
	dok_MagId int,
	dok_OdbiorcaId int
);

-- The host's bit tw_Zablokowany is an int here: both compare it with 0.
CREATE TABLE tw__Towar (
	tw_Id int PRIMARY KEY,
	tw_Nazwa varchar(50) NOT NULL,
	tw_PodstKodKresk varchar(20),
	tw_Zablokowany int NOT NULL DEFAULT 0
);

CREATE TABLE tw_KodKreskowy (
	kk_Id int PRIMARY KEY,
	kk_IdTowar int NOT NULL,
	kk_Kod varchar(20) NOT NULL
);

CREATE TABLE tw_Cena (
	tc_Id int PRIMARY KEY,
	tc_IdTowar int NOT NULL,
	tc_CenaNetto1 numeric(19,4) NOT NULL DEFAULT 0,
	tc_CenaNetto2 numeric(19,4) NOT NULL DEFAULT 0,
	tc_CenaNetto3 numeric(19,4) NOT NULL DEFAULT 0,
	tc_CenaBrutto1 numeric(19,4) NOT NULL DEFAULT 0,
	tc_CenaBrutto2 numeric(19,4) NOT NULL DEFAULT 0,
	tc_CenaBrutto3 numeric(19,4) NOT NULL DEFAULT 0
);

CREATE TABLE tw_Stan (
	st_TowId int NOT NULL,
	st_MagId int NOT NULL,
	st_Stan numeric(19,4) NOT NULL DEFAULT 0
);

-- ob_Rabat is the discount in percent.
CREATE TABLE dok_Pozycja (
	ob_Id int PRIMARY KEY,
	ob_DokHanId int NOT NULL,
	ob_TowId int NOT NULL,
	ob_Ilosc numeric(19,4) NOT NULL DEFAULT 0,
	ob_CenaNetto numeric(19,4) NOT NULL DEFAULT 0,
	ob_CenaBrutto numeric(19,4) NOT NULL DEFAULT 0,
	ob_Rabat numeric(19,4) NOT NULL DEFAULT 0,
	ob_CenaMag numeric(19,4) NOT NULL DEFAULT 0
);
