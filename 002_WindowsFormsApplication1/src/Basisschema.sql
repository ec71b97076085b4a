-- Basisschema einer neuen Datenbank: je Tabelle ein CREATE TABLE, nach Namen geordnet.
-- Die Schemaschritte (SchemaMigration) bauen darauf auf und ergaenzen Spalten und Tabellen.

CREATE TABLE "emissionsart" (
    "id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "kuerzel" TEXT,
    "name" TEXT,
    "einheit" TEXT
);

CREATE TABLE "emissionswert" (
    "id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "emissionsart_id" INTEGER,
    "carrier_id" INTEGER,
    "wert" REAL,
    "ist_aktiv" INTEGER
);

CREATE TABLE "energy_carrier" (
    "id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "name" TEXT,
    "pricing_model" TEXT,
    "ID_Brennstoff" INTEGER,
    "einheit" TEXT,
    "price_work" REAL,
    "price_base" REAL,
    "price_power" REAL
);

CREATE TABLE "energy_price" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "carrier_id" INTEGER,
    "ID_Projekt" INTEGER,
    "valid_from" TEXT,
    "arbeitspreis" REAL,
    "grundpreis" REAL,
    "leistungspreis" REAL
);

CREATE TABLE "energy_project_settings" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Energieträger" INTEGER,
    "Anteil" REAL
);

CREATE TABLE "Tab_Applikation" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "Projektname" TEXT
);

CREATE TABLE "Tab_Baustoff" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "Bezeichner" TEXT,
    "Gruppe" TEXT,
    "Hersteller" TEXT,
    "Lambda" REAL,
    "Rho" REAL,
    "cp" REAL,
    "Quelle" TEXT CHECK (length("Quelle") <= 400),
    "Herkunft" TEXT CHECK ("Herkunft" IN ('MANUELL','KATALOG','IFC','GBXML','VORGABE','SQPROJ','EIGEN','IMPORT')),
    "Quellkennung" TEXT,
    "ReadOnly" INTEGER
) STRICT;

CREATE TABLE "Tab_Baustoff_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Gruppe" TEXT,
    "Hersteller" TEXT,
    "Lambda" REAL,
    "Rho" REAL,
    "cp" REAL,
    "Quelle" TEXT CHECK (length("Quelle") <= 400),
    "Herkunft" TEXT CHECK ("Herkunft" IN ('MANUELL','KATALOG','IFC','GBXML','VORGABE','SQPROJ','EIGEN','IMPORT')),
    "Quellkennung" TEXT,
    "ReadOnly" INTEGER,
    "Katalog_Schluessel" TEXT,
    "Katalog_Pruefsumme" TEXT
) STRICT;

CREATE TABLE "Tab_Baustoffsynonym_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Baustoff" INTEGER,
    "Materialname" TEXT,
    "Sprache" TEXT,
    "Quelle" TEXT,
    "ReadOnly" INTEGER
);

CREATE TABLE "Tab_Baustoffzuordnung" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Baustoff" INTEGER,
    "Materialname" TEXT
);

CREATE TABLE "Tab_Bauteil" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Zone" INTEGER,
    "ID_Aufbau" INTEGER,
    "ID_Nachbarzone" INTEGER,
    "Bezeichner" TEXT,
    "Bauteilart" TEXT,
    "Randbedingung" TEXT,
    "Flaeche" REAL,
    "Neigung" REAL,
    "Azimut" REAL,
    "U_Wert" REAL,
    "Psi_L" REAL,
    "Rang" INTEGER
);

CREATE TABLE "Tab_Bauteil_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Aufbau" INTEGER,
    "Bezeichner" TEXT,
    "Bauteilart" TEXT,
    "Flaeche" REAL,
    "ReadOnly" INTEGER
);

CREATE TABLE "Tab_Bauteilaufbau" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "Bezeichner" TEXT,
    "Bauteilart" TEXT,
    "Typaufbau" TEXT,
    "Beschreibung" TEXT,
    "U_Wert" REAL,
    "Dicke" REAL,
    "Quelle" TEXT CHECK (length("Quelle") <= 400),
    "Herkunft" TEXT CHECK ("Herkunft" IN ('MANUELL','KATALOG','IFC','GBXML','VORGABE','SQPROJ','EIGEN','IMPORT')),
    "Quellkennung" TEXT,
    "ReadOnly" INTEGER
) STRICT;

CREATE TABLE "Tab_Bauteilaufbau_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Bauteilart" TEXT,
    "Typaufbau" TEXT,
    "Beschreibung" TEXT,
    "U_Wert" REAL,
    "Dicke" REAL,
    "Quelle" TEXT CHECK (length("Quelle") <= 400),
    "Herkunft" TEXT CHECK ("Herkunft" IN ('MANUELL','KATALOG','IFC','GBXML','VORGABE','SQPROJ','EIGEN','IMPORT')),
    "Quellkennung" TEXT,
    "ReadOnly" INTEGER,
    "Katalog_Schluessel" TEXT,
    "Katalog_Pruefsumme" TEXT
) STRICT;

CREATE TABLE "Tab_Bauteilflaeche" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Bauteil" INTEGER,
    "Flaeche" REAL,
    "Bezeichner" TEXT
);

CREATE TABLE "Tab_Bauteilschicht" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Aufbau" INTEGER,
    "Reihenfolge" INTEGER,
    "ID_Baustoff" INTEGER,
    "Dicke" REAL,
    "Lambda" REAL,
    "Rho" REAL,
    "IstLuftschicht" INTEGER,
    "Anzahl" INTEGER
);

CREATE TABLE "Tab_Bauteilschicht_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Aufbau" INTEGER,
    "Reihenfolge" INTEGER,
    "ID_Baustoff" INTEGER,
    "Dicke" REAL,
    "Lambda" REAL,
    "Rho" REAL,
    "IstLuftschicht" INTEGER,
    "Anzahl" INTEGER
);

CREATE TABLE "Tab_Betriebskalender" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "Bezeichner" TEXT
);

CREATE TABLE "Tab_BHKW" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Stamm" INTEGER,
    "Bezeichner" TEXT,
    "Firma" TEXT,
    "Pel" REAL,
    "Ptherm" REAL,
    "Brennstoff" TEXT,
    "Wirkungsgrad" REAL,
    "Investition_kwel" REAL,
    "Wartungskosten_kwhel" REAL,
    "Kosten_Modul" REAL,
    "Kosten_Montage" REAL,
    "Kosten_Lieferung" REAL,
    "Kosten_Schallschutzhaube" REAL,
    "Kosten_Abgasreinigung" REAL
);

CREATE TABLE "Tab_BHKW_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Firma" TEXT,
    "Pel" REAL,
    "Ptherm" REAL,
    "Brennstoff" TEXT,
    "Wirkungsgrad" REAL,
    "Investition_kwel" REAL,
    "Wartungskosten_kwhel" REAL,
    "Kosten_Modul" REAL,
    "Kosten_Montage" REAL,
    "Kosten_Lieferung" REAL,
    "Kosten_Schallschutzhaube" REAL,
    "Kosten_Abgasreinigung" REAL,
    "ReadOnly" INTEGER,
    "Katalog_Schluessel" TEXT,
    "Katalog_Pruefsumme" TEXT
);

CREATE TABLE "Tab_Brauchwasser" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "Bezeichner" TEXT
);

CREATE TABLE "Tab_Brauchwasser_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT NOT NULL,
    "Typ" TEXT,
    "Beschreibung" TEXT,
    "Monat_1" REAL,
    "Monat_2" REAL,
    "Monat_3" REAL,
    "Monat_4" REAL,
    "Monat_5" REAL,
    "Monat_6" REAL,
    "Monat_7" REAL,
    "Monat_8" REAL,
    "Monat_9" REAL,
    "Monat_10" REAL,
    "Monat_11" REAL,
    "Monat_12" REAL,
    "Vorlauf" REAL,
    "Ruecklauf" REAL,
    "ReadOnly" INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE "Tab_Brauchwassertyp" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT
);

CREATE TABLE "Tab_Brauchwassertyp_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT NOT NULL,
    "Beschreibung" TEXT,
    "1" REAL,
    "2" REAL,
    "3" REAL,
    "4" REAL,
    "5" REAL,
    "6" REAL,
    "7" REAL,
    "8" REAL,
    "9" REAL,
    "10" REAL,
    "11" REAL,
    "12" REAL,
    "13" REAL,
    "14" REAL,
    "15" REAL,
    "16" REAL,
    "17" REAL,
    "18" REAL,
    "19" REAL,
    "20" REAL,
    "21" REAL,
    "22" REAL,
    "23" REAL,
    "24" REAL,
    "25" REAL,
    "26" REAL,
    "27" REAL,
    "28" REAL,
    "29" REAL,
    "30" REAL,
    "31" REAL,
    "32" REAL,
    "33" REAL,
    "34" REAL,
    "35" REAL,
    "36" REAL,
    "37" REAL,
    "38" REAL,
    "39" REAL,
    "40" REAL,
    "41" REAL,
    "42" REAL,
    "43" REAL,
    "44" REAL,
    "45" REAL,
    "46" REAL,
    "47" REAL,
    "48" REAL,
    "49" REAL,
    "50" REAL,
    "51" REAL,
    "52" REAL,
    "53" REAL,
    "54" REAL,
    "55" REAL,
    "56" REAL,
    "57" REAL,
    "58" REAL,
    "59" REAL,
    "60" REAL,
    "61" REAL,
    "62" REAL,
    "63" REAL,
    "64" REAL,
    "65" REAL,
    "66" REAL,
    "67" REAL,
    "68" REAL,
    "69" REAL,
    "70" REAL,
    "71" REAL,
    "72" REAL,
    "73" REAL,
    "74" REAL,
    "75" REAL,
    "76" REAL,
    "77" REAL,
    "78" REAL,
    "79" REAL,
    "80" REAL,
    "81" REAL,
    "82" REAL,
    "83" REAL,
    "84" REAL,
    "85" REAL,
    "86" REAL,
    "87" REAL,
    "88" REAL,
    "89" REAL,
    "90" REAL,
    "91" REAL,
    "92" REAL,
    "93" REAL,
    "94" REAL,
    "95" REAL,
    "96" REAL,
    "97" REAL,
    "98" REAL,
    "99" REAL,
    "100" REAL,
    "101" REAL,
    "102" REAL,
    "103" REAL,
    "104" REAL,
    "105" REAL,
    "106" REAL,
    "107" REAL,
    "108" REAL,
    "109" REAL,
    "110" REAL,
    "111" REAL,
    "112" REAL,
    "113" REAL,
    "114" REAL,
    "115" REAL,
    "116" REAL,
    "117" REAL,
    "118" REAL,
    "119" REAL,
    "120" REAL,
    "121" REAL,
    "122" REAL,
    "123" REAL,
    "124" REAL,
    "125" REAL,
    "126" REAL,
    "127" REAL,
    "128" REAL,
    "129" REAL,
    "130" REAL,
    "131" REAL,
    "132" REAL,
    "133" REAL,
    "134" REAL,
    "135" REAL,
    "136" REAL,
    "137" REAL,
    "138" REAL,
    "139" REAL,
    "140" REAL,
    "141" REAL,
    "142" REAL,
    "143" REAL,
    "144" REAL,
    "145" REAL,
    "146" REAL,
    "147" REAL,
    "148" REAL,
    "149" REAL,
    "150" REAL,
    "151" REAL,
    "152" REAL,
    "153" REAL,
    "154" REAL,
    "155" REAL,
    "156" REAL,
    "157" REAL,
    "158" REAL,
    "159" REAL,
    "160" REAL,
    "161" REAL,
    "162" REAL,
    "163" REAL,
    "164" REAL,
    "165" REAL,
    "166" REAL,
    "167" REAL,
    "168" REAL,
    "ReadOnly" INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE "Tab_Brennstoff" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Stamm" INTEGER,
    "ID_Kategorie" INTEGER,
    "Bezeichner" TEXT,
    "Einheit" TEXT,
    "PreisEinheit" TEXT,
    "Hi" REAL,
    "Hs" REAL,
    "CO2" REAL,
    "SO2" REAL,
    "NOx" REAL,
    "Staub" REAL,
    "PE_Faktor" REAL,
    "Standard_Grundpreis" REAL,
    "Standard_Arbeitspreis" REAL,
    "Standard_Leistungspreis" REAL
);

CREATE TABLE "Tab_Brennstoff_Stamm" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Kategorie" INTEGER,
    "Bezeichner" TEXT,
    "Einheit" TEXT,
    "PreisEinheit" TEXT,
    "Hi" REAL,
    "Hs" REAL,
    "CO2" REAL,
    "SO2" REAL,
    "NOx" REAL,
    "Staub" REAL,
    "PE_Faktor" REAL,
    "Standard_Grundpreis" REAL,
    "Standard_Arbeitspreis" REAL,
    "Standard_Leistungspreis" REAL,
    "ReadOnly" INTEGER,
    "Katalog_Schluessel" TEXT,
    "Katalog_Pruefsumme" TEXT
);

CREATE TABLE "Tab_Einstellungen" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "Kuehlbetrieb" INTEGER,
    "Anlagenkopplung" INTEGER,
    "Leistungsgrenze" REAL,
    "Brauchwasser_Kaltwasser_C" REAL
);

CREATE TABLE "Tab_Energieanlagen" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Type" INTEGER,
    "Bezeichner" TEXT,
    "ID_WP" INTEGER,
    "ID_PV" INTEGER,
    "ID_SP" INTEGER,
    "ID_Kessel" INTEGER,
    "ID_BHKW" INTEGER,
    "ID_PUFFER" INTEGER,
    "ID_Kaeltemaschine" INTEGER,
    "ID_Solar" INTEGER,
    "ID_Carrier" INTEGER,
    "PV_Leistung" REAL,
    "Kuehl_Frei" INTEGER,
    "WQ_Typ" TEXT,
    "WQ_ID_Puffer" INTEGER,
    "Sperrung" INTEGER,
    "Sperrzeit_von" INTEGER,
    "Sperrzeit_bis" INTEGER,
    "Vorlauf" REAL,
    "Ruecklauf" REAL
);

CREATE TABLE "Tab_Ergebnis" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "Zeitstempel" TEXT,
    "Bezeichner" TEXT
);

CREATE TABLE "Tab_ErgebnisBHKW" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ergebnis" INTEGER,
    "Waermeproduktion" REAL,
    "Stromproduktion" REAL,
    "Gasverbrauch" REAL
);

CREATE TABLE "Tab_ErgebnisBHKWModul" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ergebnis" INTEGER,
    "ID_Anlage" INTEGER,
    "Waermeproduktion" REAL,
    "Stromproduktion" REAL
);

CREATE TABLE "Tab_ErgebnisEnergiebedarf" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ergebnis" INTEGER,
    "Waermebedarf_Heizung" REAL,
    "Waermebedarf_Brauchwasser" REAL,
    "Waermebedarf_Prozess" REAL,
    "Waermebedarf_Gesamt" REAL,
    "Strombedarf" REAL
);

CREATE TABLE "Tab_ErgebnisGebaeude" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ergebnis" INTEGER,
    "ID_Gebaeude" INTEGER,
    "Heizwaerme_Mwh" REAL,
    "Kuehlwaerme_Mwh" REAL
);

CREATE TABLE "Tab_ErgebnisHeizkesselModul" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ergebnis" INTEGER,
    "ID_Anlage" INTEGER,
    "Brennstoffverbrauch" REAL
);

CREATE TABLE "Tab_ErgebnisKaeltemaschine" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ergebnis" INTEGER,
    "ID_Anlage" INTEGER,
    "Kaelte_MWh" REAL,
    "Strom_MWh" REAL
);

CREATE TABLE "Tab_ErgebnisPhotovoltaik" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ergebnis" INTEGER,
    "ID_Anlage" INTEGER,
    "Stromproduktion" REAL,
    "Eigenverbrauch" REAL,
    "Einspeisung" REAL
);

CREATE TABLE "Tab_ErgebnisPufferspeicher" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ergebnis" INTEGER,
    "ID_Puffer" INTEGER,
    "Verluste_MWh" REAL
);

CREATE TABLE "Tab_ErgebnisSolarthermie" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ergebnis" INTEGER,
    "ID_Anlage" INTEGER,
    "Waermeproduktion" REAL
);

CREATE TABLE "Tab_ErgebnisStromspeicher" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ergebnis" INTEGER,
    "ID_Anlage" INTEGER,
    "Ladung" REAL,
    "Entladung" REAL
);

CREATE TABLE "Tab_ErgebnisWaermepumpeModul" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ergebnis" INTEGER,
    "ID_Anlage" INTEGER,
    "Waermeproduktion" REAL,
    "Strom" REAL
);

CREATE TABLE "Tab_ErgebnisWirtschaftlichkeit" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ergebnis" INTEGER,
    "Barwert" REAL,
    "Annuitaet" REAL
);

CREATE TABLE "Tab_ErgebnisZone" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ergebnis" INTEGER,
    "ID_Zone" INTEGER,
    "Heizwaerme_Mwh" REAL,
    "Kuehlwaerme_Mwh" REAL
);

CREATE TABLE "Tab_Gebaeude" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_ProjektGebaeude" INTEGER,
    "ID_Stamm" INTEGER,
    "Gebaeudename" TEXT,
    "Gebaeude_Modell" INTEGER,
    "Feiertagsland" TEXT,
    "Raumsolltemperatur_Tag" REAL,
    "Raumsolltemperatur_Nacht" REAL,
    "Bauweise" INTEGER
);

CREATE TABLE "Tab_Gebaeude_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Gebaeudename" TEXT,
    "Beschreibung" TEXT,
    "Gebaeude_Modell" INTEGER,
    "Feiertagsland" TEXT,
    "Raumsolltemperatur_Tag" REAL,
    "Raumsolltemperatur_Nacht" REAL,
    "Bauweise" INTEGER,
    "ReadOnly" INTEGER
);

CREATE TABLE "Tab_GebaeudeMeldungBestaetigt" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Gebaeude" INTEGER,
    "Kennung" TEXT,
    "Sachstand" TEXT,
    "Zeitpunkt" TEXT
);

CREATE TABLE "Tab_Heizkessel" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Stamm" INTEGER,
    "Bezeichner" TEXT,
    "Firma" TEXT,
    "Ptherm" REAL,
    "Brennstoff" TEXT,
    "Brennwert" INTEGER,
    "Wirkungsgrad_Gas" REAL,
    "Wirkungsgrad_Öl" REAL,
    "Investitionskosten" REAL,
    "Wartungskosten" REAL,
    "Wartungskosten_Einheit" TEXT
);

CREATE TABLE "Tab_Heizkessel_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Firma" TEXT,
    "Ptherm" REAL,
    "Brennstoff" TEXT,
    "Brennwert" INTEGER,
    "Wirkungsgrad_Gas" REAL,
    "Wirkungsgrad_Öl" REAL,
    "Investitionskosten" REAL,
    "Wartungskosten" REAL,
    "Wartungskosten_Einheit" TEXT,
    "ReadOnly" INTEGER,
    "Katalog_Schluessel" TEXT,
    "Katalog_Pruefsumme" TEXT
);

CREATE TABLE "Tab_Importquelle" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Gebaeude" INTEGER,
    "Dateiname" TEXT,
    "Format" TEXT,
    "Nordwinkel_Herkunft" TEXT
);

CREATE TABLE "Tab_Importzuordnung" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Importquelle" INTEGER,
    "Quellkennung" TEXT,
    "ID_Zone" INTEGER,
    "ID_Bauteil" INTEGER,
    "ID_Aufbau" INTEGER
);

CREATE TABLE "Tab_Kaeltebedarf" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Stamm" INTEGER,
    "Bezeichner" TEXT,
    "Typ" TEXT,
    "Beschreibung" TEXT,
    "Monat_1" REAL,
    "Monat_2" REAL,
    "Monat_3" REAL,
    "Monat_4" REAL,
    "Monat_5" REAL,
    "Monat_6" REAL,
    "Monat_7" REAL,
    "Monat_8" REAL,
    "Monat_9" REAL,
    "Monat_10" REAL,
    "Monat_11" REAL,
    "Monat_12" REAL,
    "Vorlauf" REAL,
    "Ruecklauf" REAL
);

CREATE TABLE "Tab_Kaeltebedarf_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Typ" TEXT,
    "Beschreibung" TEXT,
    "Monat_1" REAL,
    "Monat_2" REAL,
    "Monat_3" REAL,
    "Monat_4" REAL,
    "Monat_5" REAL,
    "Monat_6" REAL,
    "Monat_7" REAL,
    "Monat_8" REAL,
    "Monat_9" REAL,
    "Monat_10" REAL,
    "Monat_11" REAL,
    "Monat_12" REAL,
    "Vorlauf" REAL,
    "Ruecklauf" REAL,
    "ReadOnly" INTEGER,
    "Katalog_Schluessel" TEXT,
    "Katalog_Pruefsumme" TEXT
);

CREATE TABLE "Tab_Kaeltemaschine" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Stamm" INTEGER,
    "Bezeichner" TEXT,
    "Firma" TEXT,
    "Geraeteart" TEXT,
    "Typ" TEXT,
    "Nennkaelteleistung_kW" REAL,
    "Kaeltemittel" TEXT,
    "Beschreibung" TEXT,
    "Modulkosten" REAL
);

CREATE TABLE "Tab_Kaeltemaschine_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Firma" TEXT,
    "Geraeteart" TEXT,
    "Typ" TEXT,
    "Nennkaelteleistung_kW" REAL,
    "Kaeltemittel" TEXT,
    "Beschreibung" TEXT,
    "Modulkosten" REAL,
    "ReadOnly" INTEGER,
    "Katalog_Schluessel" TEXT,
    "Katalog_Pruefsumme" TEXT
);

CREATE TABLE "Tab_Kaeltetyp" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Kaeltebedarf" INTEGER NOT NULL,
    "ID_Projekt" INTEGER NOT NULL,
    "Typname" TEXT,
    "Beschreibung" TEXT,
    "1" REAL,
    "2" REAL,
    "3" REAL,
    "4" REAL,
    "5" REAL,
    "6" REAL,
    "7" REAL,
    "8" REAL,
    "9" REAL,
    "10" REAL,
    "11" REAL,
    "12" REAL,
    "13" REAL,
    "14" REAL,
    "15" REAL,
    "16" REAL,
    "17" REAL,
    "18" REAL,
    "19" REAL,
    "20" REAL,
    "21" REAL,
    "22" REAL,
    "23" REAL,
    "24" REAL,
    "25" REAL,
    "26" REAL,
    "27" REAL,
    "28" REAL,
    "29" REAL,
    "30" REAL,
    "31" REAL,
    "32" REAL,
    "33" REAL,
    "34" REAL,
    "35" REAL,
    "36" REAL,
    "37" REAL,
    "38" REAL,
    "39" REAL,
    "40" REAL,
    "41" REAL,
    "42" REAL,
    "43" REAL,
    "44" REAL,
    "45" REAL,
    "46" REAL,
    "47" REAL,
    "48" REAL,
    "49" REAL,
    "50" REAL,
    "51" REAL,
    "52" REAL,
    "53" REAL,
    "54" REAL,
    "55" REAL,
    "56" REAL,
    "57" REAL,
    "58" REAL,
    "59" REAL,
    "60" REAL,
    "61" REAL,
    "62" REAL,
    "63" REAL,
    "64" REAL,
    "65" REAL,
    "66" REAL,
    "67" REAL,
    "68" REAL,
    "69" REAL,
    "70" REAL,
    "71" REAL,
    "72" REAL,
    "73" REAL,
    "74" REAL,
    "75" REAL,
    "76" REAL,
    "77" REAL,
    "78" REAL,
    "79" REAL,
    "80" REAL,
    "81" REAL,
    "82" REAL,
    "83" REAL,
    "84" REAL,
    "85" REAL,
    "86" REAL,
    "87" REAL,
    "88" REAL,
    "89" REAL,
    "90" REAL,
    "91" REAL,
    "92" REAL,
    "93" REAL,
    "94" REAL,
    "95" REAL,
    "96" REAL,
    "97" REAL,
    "98" REAL,
    "99" REAL,
    "100" REAL,
    "101" REAL,
    "102" REAL,
    "103" REAL,
    "104" REAL,
    "105" REAL,
    "106" REAL,
    "107" REAL,
    "108" REAL,
    "109" REAL,
    "110" REAL,
    "111" REAL,
    "112" REAL,
    "113" REAL,
    "114" REAL,
    "115" REAL,
    "116" REAL,
    "117" REAL,
    "118" REAL,
    "119" REAL,
    "120" REAL,
    "121" REAL,
    "122" REAL,
    "123" REAL,
    "124" REAL,
    "125" REAL,
    "126" REAL,
    "127" REAL,
    "128" REAL,
    "129" REAL,
    "130" REAL,
    "131" REAL,
    "132" REAL,
    "133" REAL,
    "134" REAL,
    "135" REAL,
    "136" REAL,
    "137" REAL,
    "138" REAL,
    "139" REAL,
    "140" REAL,
    "141" REAL,
    "142" REAL,
    "143" REAL,
    "144" REAL,
    "145" REAL,
    "146" REAL,
    "147" REAL,
    "148" REAL,
    "149" REAL,
    "150" REAL,
    "151" REAL,
    "152" REAL,
    "153" REAL,
    "154" REAL,
    "155" REAL,
    "156" REAL,
    "157" REAL,
    "158" REAL,
    "159" REAL,
    "160" REAL,
    "161" REAL,
    "162" REAL,
    "163" REAL,
    "164" REAL,
    "165" REAL,
    "166" REAL,
    "167" REAL,
    "168" REAL,
    "ReadOnly" INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE "Tab_Kaeltetyp_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Beschreibung" TEXT,
    "1" REAL,
    "2" REAL,
    "3" REAL,
    "4" REAL,
    "5" REAL,
    "6" REAL,
    "7" REAL,
    "8" REAL,
    "9" REAL,
    "10" REAL,
    "11" REAL,
    "12" REAL,
    "13" REAL,
    "14" REAL,
    "15" REAL,
    "16" REAL,
    "17" REAL,
    "18" REAL,
    "19" REAL,
    "20" REAL,
    "21" REAL,
    "22" REAL,
    "23" REAL,
    "24" REAL,
    "25" REAL,
    "26" REAL,
    "27" REAL,
    "28" REAL,
    "29" REAL,
    "30" REAL,
    "31" REAL,
    "32" REAL,
    "33" REAL,
    "34" REAL,
    "35" REAL,
    "36" REAL,
    "37" REAL,
    "38" REAL,
    "39" REAL,
    "40" REAL,
    "41" REAL,
    "42" REAL,
    "43" REAL,
    "44" REAL,
    "45" REAL,
    "46" REAL,
    "47" REAL,
    "48" REAL,
    "49" REAL,
    "50" REAL,
    "51" REAL,
    "52" REAL,
    "53" REAL,
    "54" REAL,
    "55" REAL,
    "56" REAL,
    "57" REAL,
    "58" REAL,
    "59" REAL,
    "60" REAL,
    "61" REAL,
    "62" REAL,
    "63" REAL,
    "64" REAL,
    "65" REAL,
    "66" REAL,
    "67" REAL,
    "68" REAL,
    "69" REAL,
    "70" REAL,
    "71" REAL,
    "72" REAL,
    "73" REAL,
    "74" REAL,
    "75" REAL,
    "76" REAL,
    "77" REAL,
    "78" REAL,
    "79" REAL,
    "80" REAL,
    "81" REAL,
    "82" REAL,
    "83" REAL,
    "84" REAL,
    "85" REAL,
    "86" REAL,
    "87" REAL,
    "88" REAL,
    "89" REAL,
    "90" REAL,
    "91" REAL,
    "92" REAL,
    "93" REAL,
    "94" REAL,
    "95" REAL,
    "96" REAL,
    "97" REAL,
    "98" REAL,
    "99" REAL,
    "100" REAL,
    "101" REAL,
    "102" REAL,
    "103" REAL,
    "104" REAL,
    "105" REAL,
    "106" REAL,
    "107" REAL,
    "108" REAL,
    "109" REAL,
    "110" REAL,
    "111" REAL,
    "112" REAL,
    "113" REAL,
    "114" REAL,
    "115" REAL,
    "116" REAL,
    "117" REAL,
    "118" REAL,
    "119" REAL,
    "120" REAL,
    "121" REAL,
    "122" REAL,
    "123" REAL,
    "124" REAL,
    "125" REAL,
    "126" REAL,
    "127" REAL,
    "128" REAL,
    "129" REAL,
    "130" REAL,
    "131" REAL,
    "132" REAL,
    "133" REAL,
    "134" REAL,
    "135" REAL,
    "136" REAL,
    "137" REAL,
    "138" REAL,
    "139" REAL,
    "140" REAL,
    "141" REAL,
    "142" REAL,
    "143" REAL,
    "144" REAL,
    "145" REAL,
    "146" REAL,
    "147" REAL,
    "148" REAL,
    "149" REAL,
    "150" REAL,
    "151" REAL,
    "152" REAL,
    "153" REAL,
    "154" REAL,
    "155" REAL,
    "156" REAL,
    "157" REAL,
    "158" REAL,
    "159" REAL,
    "160" REAL,
    "161" REAL,
    "162" REAL,
    "163" REAL,
    "164" REAL,
    "165" REAL,
    "166" REAL,
    "167" REAL,
    "168" REAL,
    "ReadOnly" INTEGER,
    "Katalog_Schluessel" TEXT,
    "Katalog_Pruefsumme" TEXT
);

CREATE TABLE "Tab_Katalogabgleich" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Zeitpunkt" TEXT,
    "Fassung" INTEGER,
    "Tabelle" TEXT,
    "Schluessel" TEXT,
    "Aktion" TEXT,
    "Hinweis" TEXT
);

CREATE TABLE "Tab_Kenndaten" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_WP" INTEGER,
    "Vorlauf" REAL,
    "Temperatur" REAL,
    "COP" REAL,
    "Ptherm" REAL,
    "TMin" REAL,
    "TMax" REAL
);

CREATE TABLE "Tab_Kenndaten_Kaeltemaschine" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Kaeltemaschine" INTEGER,
    "Temperatur" REAL,
    "Vorlauf" REAL,
    "EER" REAL,
    "Pkaelte" REAL
);

CREATE TABLE "Tab_Kenndaten_Kaeltemaschine_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Kaeltemaschine" INTEGER,
    "Temperatur" REAL,
    "Vorlauf" REAL,
    "EER" REAL,
    "Pkaelte" REAL,
    "ReadOnly" INTEGER
);

CREATE TABLE "Tab_Kenndaten_Kuehlung" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_WP" INTEGER,
    "Vorlauf" REAL,
    "Temperatur" REAL,
    "EER" REAL,
    "Pkaelte" REAL
);

CREATE TABLE "Tab_Kenndaten_Kuehlung_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_WP" INTEGER,
    "Vorlauf" REAL,
    "Temperatur" REAL,
    "EER" REAL,
    "Pkaelte" REAL,
    "ReadOnly" INTEGER
);

CREATE TABLE "Tab_Kenndaten_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_WP" INTEGER,
    "Vorlauf" REAL,
    "Temperatur" REAL,
    "COP" REAL,
    "Ptherm" REAL,
    "TMin" REAL,
    "TMax" REAL,
    "ReadOnly" INTEGER
);

CREATE TABLE "Tab_Klimaregion" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Stamm" INTEGER,
    "Bezeichner" TEXT,
    "Klimazone_DIN4710" TEXT,
    "Quelle" TEXT,
    "Szenario" TEXT,
    "Bezugsjahr" INTEGER
);

CREATE TABLE "Tab_Klimaregion_STAMM" (
    "ID_Klimaregion" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Klimazone_DIN4710" TEXT,
    "Quelle" TEXT,
    "Szenario" TEXT,
    "Bezugsjahr" INTEGER,
    "ReadOnly" INTEGER
);

CREATE TABLE "Tab_Konditionierungskalender" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Gebaeude" INTEGER,
    "ID_Zone" INTEGER,
    "Groesse" TEXT,
    "Nutzung" TEXT
);

CREATE TABLE "Tab_Konditionierungsperiode" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Kalender" INTEGER,
    "Beginn" INTEGER,
    "Ende" INTEGER
);

CREATE TABLE "Tab_Konditionierungsvorgabe" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Gebaeude" INTEGER,
    "ID_Zone" INTEGER,
    "Groesse" TEXT,
    "Zeile" INTEGER,
    "Wert" REAL,
    "Aus" INTEGER,
    "Von" INTEGER,
    "Bis" INTEGER,
    "Bedingt_K" REAL
);

CREATE TABLE "Tab_Konditionierungswoche" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Zone" INTEGER,
    "Bezeichner" TEXT
);

CREATE TABLE "Tab_Kostenfaktor" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "StammID" INTEGER,
    "Bezeichnung" TEXT,
    "Faktor" REAL
);

CREATE TABLE "Tab_KostenKomponente" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Komponente" TEXT
);

CREATE TABLE "Tab_KostenVorlage" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "KomponentenID" INTEGER,
    "KategorieID" INTEGER,
    "Name" TEXT,
    "Bemerkung" TEXT,
    "IstStandard" INTEGER,
    "ReadOnly" INTEGER,
    "GeaendertAm" TEXT
);

CREATE TABLE "Tab_KostenVorlagePosition" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "VorlageID" INTEGER,
    "Bezeichnung" TEXT,
    "Bemessung" TEXT,
    "Einheitpreis" REAL,
    "Kostenart" TEXT,
    "Sortierung" INTEGER,
    "Bezugsteiler" REAL
);

CREATE TABLE "Tab_Nutzungsdauer" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichnung" TEXT,
    "Jahre" REAL
);

CREATE TABLE "Tab_Projekt" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Projektname" TEXT,
    "ID_Klimaregion" INTEGER,
    "Beschreibung" TEXT,
    "Bearbeiter" TEXT,
    "Erstellt" TEXT
);

CREATE TABLE "Tab_ProjektWerte" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ProjektID" INTEGER,
    "KategorieID" INTEGER,
    "KomponentenID" INTEGER,
    "ID_Anlage" INTEGER,
    "Bemessung" TEXT,
    "Einheitpreis" REAL,
    "EingegebenerWert" REAL,
    "IstErloes" INTEGER,
    "Kostenart" TEXT,
    "StartJahr" INTEGER
);

CREATE TABLE "Tab_ProjektWirtschaftlichkeit" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "Betrachtungszeitraum" INTEGER,
    "Zinssatz" REAL
);

CREATE TABLE "Tab_Prozesstyp" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "Bezeichner" TEXT
);

CREATE TABLE "Tab_Prozesstyp_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "ReadOnly" INTEGER
);

CREATE TABLE "Tab_Prozesswaerme" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "Bezeichner" TEXT,
    "Vorlauf" REAL,
    "Ruecklauf" REAL
);

CREATE TABLE "Tab_Prozesswaerme_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Vorlauf" REAL,
    "Ruecklauf" REAL,
    "ReadOnly" INTEGER
);

CREATE TABLE "Tab_Pufferspeicher" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Stamm" INTEGER,
    "Bezeichner" TEXT,
    "Hersteller" TEXT,
    "Speichertyp" INTEGER,
    "Gesamtvolumen" REAL,
    "Vorlauf" REAL,
    "Ruecklauf" REAL,
    "Investitionskosten" REAL,
    "Verwendung" TEXT,
    "Nutzung_Heizung" INTEGER,
    "Nutzung_Brauchwasser" INTEGER,
    "Nutzung_Prozess" INTEGER,
    "T_Nutz_BW" REAL,
    "Ladeleistung_Max" REAL
);

CREATE TABLE "Tab_Pufferspeicher_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Hersteller" TEXT,
    "Speichertyp" INTEGER,
    "Gesamtvolumen" REAL,
    "Vorlauf" REAL,
    "Ruecklauf" REAL,
    "Investitionskosten" REAL,
    "ReadOnly" INTEGER,
    "Katalog_Schluessel" TEXT,
    "Katalog_Pruefsumme" TEXT
);

CREATE TABLE "Tab_PV" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Stamm" INTEGER,
    "Bezeichner" TEXT,
    "Firma" TEXT,
    "Leistung" REAL,
    "Flaeche" REAL,
    "Wirkungsgrad" REAL,
    "Modulkosten" REAL
);

CREATE TABLE "Tab_PV_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Firma" TEXT,
    "Leistung" REAL,
    "Flaeche" REAL,
    "Wirkungsgrad" REAL,
    "Modulkosten" REAL,
    "ReadOnly" INTEGER,
    "Katalog_Schluessel" TEXT,
    "Katalog_Pruefsumme" TEXT
);

CREATE TABLE "Tab_PvGanglinie_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "ReadOnly" INTEGER
);

CREATE TABLE "Tab_PvGanglinieDaten" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ganglinie" INTEGER,
    "Stunde" INTEGER,
    "Wert" REAL
);

CREATE TABLE "Tab_PvGanglinieDaten_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ganglinie" INTEGER,
    "Stunde" INTEGER,
    "Wert" REAL
);

CREATE TABLE "Tab_Quellprofil" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "Bezeichner" TEXT,
    "Art" TEXT,
    "Werte" TEXT
);

CREATE TABLE "Tab_Raumgrundriss" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Zone" INTEGER,
    "Quellkennung" TEXT,
    "Raumname" TEXT,
    "Ringflaeche_m2" REAL
);

CREATE TABLE "Tab_Raumnutzungskatalog" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Art" TEXT,
    "Beschreibung" TEXT,
    "Quellenhinweis" TEXT,
    "ReadOnly" INTEGER
);

CREATE TABLE "Tab_Raumnutzungsprofil" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Katalog" INTEGER,
    "Nummer" TEXT,
    "Bezeichner" TEXT,
    "Beschreibung" TEXT,
    "ReadOnly" INTEGER
);

CREATE TABLE "Tab_Raumnutzungszuordnung" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Raumname" TEXT,
    "ID_Profil" INTEGER
);

CREATE TABLE "Tab_Rueckkuehlwerk_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Firma" TEXT,
    "Bauart" TEXT,
    "Nennleistung_kW" REAL,
    "Beschreibung" TEXT,
    "ReadOnly" INTEGER,
    "Katalog_Schluessel" TEXT,
    "Katalog_Pruefsumme" TEXT
);

CREATE TABLE "Tab_Solar" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Klimaregion" INTEGER,
    "Temperatur" REAL,
    "Sol_Nord" REAL,
    "Sol_Ost" REAL,
    "Sol_Sued" REAL,
    "Sol_West" REAL,
    "Globalstrahlung" REAL,
    "Direktstrahlung" REAL,
    "Diffusstrahlung" REAL,
    "Sonnenwinkel" REAL,
    "Gegenstrahlung" REAL,
    "Luftfeuchte" REAL,
    "Bedeckungsgrad" REAL
);

CREATE TABLE "Tab_Solar_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Klimaregion" INTEGER,
    "Temperatur" REAL,
    "Sol_Nord" REAL,
    "Sol_Ost" REAL,
    "Sol_Sued" REAL,
    "Sol_West" REAL,
    "Globalstrahlung" REAL,
    "Direktstrahlung" REAL,
    "Diffusstrahlung" REAL,
    "Sonnenwinkel" REAL,
    "Gegenstrahlung" REAL,
    "Luftfeuchte" REAL,
    "Bedeckungsgrad" REAL
);

CREATE TABLE "Tab_Solarganglinie" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "Bezeichner" TEXT
);

CREATE TABLE "Tab_Solarganglinie_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "ReadOnly" INTEGER
);

CREATE TABLE "Tab_SolarganglinieDaten" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ganglinie" INTEGER,
    "Stunde" INTEGER,
    "Wert" REAL
);

CREATE TABLE "Tab_SolarganglinieDaten_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ganglinie" INTEGER,
    "Stunde" INTEGER,
    "Wert" REAL
);

CREATE TABLE "Tab_Solarkollektoren" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Stamm" INTEGER,
    "Bezeichner" TEXT,
    "Firma" TEXT,
    "Kollektortyp" TEXT,
    "Aperturflaeche" REAL,
    "Investitionskosten" REAL
);

CREATE TABLE "Tab_Solarkollektoren_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Firma" TEXT,
    "Kollektortyp" TEXT,
    "Aperturflaeche" REAL,
    "Investitionskosten" REAL,
    "ReadOnly" INTEGER,
    "Katalog_Schluessel" TEXT,
    "Katalog_Pruefsumme" TEXT
);

CREATE TABLE "Tab_Stromganglinie" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "Bezeichner" TEXT
);

CREATE TABLE "Tab_Stromganglinie_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "ReadOnly" INTEGER
);

CREATE TABLE "Tab_StromganglinieDaten" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ganglinie" INTEGER,
    "Stunde" INTEGER,
    "Wert" REAL
);

CREATE TABLE "Tab_StromganglinieDaten_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Ganglinie" INTEGER,
    "Stunde" INTEGER,
    "Wert" REAL
);

CREATE TABLE "Tab_Stromspeicher" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Stamm" INTEGER,
    "Bezeichner" TEXT,
    "Firma" TEXT,
    "Energie" REAL,
    "Leistung" REAL,
    "Modulkosten" REAL,
    "Leistungskosten" REAL,
    "Investition_Fix" REAL,
    "Verschleisskosten" REAL
);

CREATE TABLE "Tab_Stromspeicher_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Firma" TEXT,
    "Energie" REAL,
    "Leistung" REAL,
    "Modulkosten" REAL,
    "Leistungskosten" REAL,
    "Investition_Fix" REAL,
    "Verschleisskosten" REAL,
    "ReadOnly" INTEGER,
    "Katalog_Schluessel" TEXT,
    "Katalog_Pruefsumme" TEXT
);

CREATE TABLE "Tab_Stromverbraucher" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Stamm" INTEGER,
    "Bezeichner" TEXT,
    "Beschreibung" TEXT,
    "Summe" REAL
);

CREATE TABLE "Tab_Stromverbraucher_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Beschreibung" TEXT,
    "Summe" REAL,
    "ReadOnly" INTEGER,
    "Katalog_Schluessel" TEXT,
    "Katalog_Pruefsumme" TEXT
);

CREATE TABLE "Tab_Stromverbrauchertyp" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Stromverbraucher" INTEGER NOT NULL,
    "ID_Projekt" INTEGER NOT NULL,
    "Typname" TEXT,
    "Beschreibung" TEXT,
    "1" REAL,
    "2" REAL,
    "3" REAL,
    "4" REAL,
    "5" REAL,
    "6" REAL,
    "7" REAL,
    "8" REAL,
    "9" REAL,
    "10" REAL,
    "11" REAL,
    "12" REAL,
    "13" REAL,
    "14" REAL,
    "15" REAL,
    "16" REAL,
    "17" REAL,
    "18" REAL,
    "19" REAL,
    "20" REAL,
    "21" REAL,
    "22" REAL,
    "23" REAL,
    "24" REAL,
    "25" REAL,
    "26" REAL,
    "27" REAL,
    "28" REAL,
    "29" REAL,
    "30" REAL,
    "31" REAL,
    "32" REAL,
    "33" REAL,
    "34" REAL,
    "35" REAL,
    "36" REAL,
    "37" REAL,
    "38" REAL,
    "39" REAL,
    "40" REAL,
    "41" REAL,
    "42" REAL,
    "43" REAL,
    "44" REAL,
    "45" REAL,
    "46" REAL,
    "47" REAL,
    "48" REAL,
    "49" REAL,
    "50" REAL,
    "51" REAL,
    "52" REAL,
    "53" REAL,
    "54" REAL,
    "55" REAL,
    "56" REAL,
    "57" REAL,
    "58" REAL,
    "59" REAL,
    "60" REAL,
    "61" REAL,
    "62" REAL,
    "63" REAL,
    "64" REAL,
    "65" REAL,
    "66" REAL,
    "67" REAL,
    "68" REAL,
    "69" REAL,
    "70" REAL,
    "71" REAL,
    "72" REAL,
    "73" REAL,
    "74" REAL,
    "75" REAL,
    "76" REAL,
    "77" REAL,
    "78" REAL,
    "79" REAL,
    "80" REAL,
    "81" REAL,
    "82" REAL,
    "83" REAL,
    "84" REAL,
    "85" REAL,
    "86" REAL,
    "87" REAL,
    "88" REAL,
    "89" REAL,
    "90" REAL,
    "91" REAL,
    "92" REAL,
    "93" REAL,
    "94" REAL,
    "95" REAL,
    "96" REAL,
    "97" REAL,
    "98" REAL,
    "99" REAL,
    "100" REAL,
    "101" REAL,
    "102" REAL,
    "103" REAL,
    "104" REAL,
    "105" REAL,
    "106" REAL,
    "107" REAL,
    "108" REAL,
    "109" REAL,
    "110" REAL,
    "111" REAL,
    "112" REAL,
    "113" REAL,
    "114" REAL,
    "115" REAL,
    "116" REAL,
    "117" REAL,
    "118" REAL,
    "119" REAL,
    "120" REAL,
    "121" REAL,
    "122" REAL,
    "123" REAL,
    "124" REAL,
    "125" REAL,
    "126" REAL,
    "127" REAL,
    "128" REAL,
    "129" REAL,
    "130" REAL,
    "131" REAL,
    "132" REAL,
    "133" REAL,
    "134" REAL,
    "135" REAL,
    "136" REAL,
    "137" REAL,
    "138" REAL,
    "139" REAL,
    "140" REAL,
    "141" REAL,
    "142" REAL,
    "143" REAL,
    "144" REAL,
    "145" REAL,
    "146" REAL,
    "147" REAL,
    "148" REAL,
    "149" REAL,
    "150" REAL,
    "151" REAL,
    "152" REAL,
    "153" REAL,
    "154" REAL,
    "155" REAL,
    "156" REAL,
    "157" REAL,
    "158" REAL,
    "159" REAL,
    "160" REAL,
    "161" REAL,
    "162" REAL,
    "163" REAL,
    "164" REAL,
    "165" REAL,
    "166" REAL,
    "167" REAL,
    "168" REAL,
    "ReadOnly" INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE "Tab_Stromverbrauchertyp_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT NOT NULL,
    "Beschreibung" TEXT,
    "1" REAL,
    "2" REAL,
    "3" REAL,
    "4" REAL,
    "5" REAL,
    "6" REAL,
    "7" REAL,
    "8" REAL,
    "9" REAL,
    "10" REAL,
    "11" REAL,
    "12" REAL,
    "13" REAL,
    "14" REAL,
    "15" REAL,
    "16" REAL,
    "17" REAL,
    "18" REAL,
    "19" REAL,
    "20" REAL,
    "21" REAL,
    "22" REAL,
    "23" REAL,
    "24" REAL,
    "25" REAL,
    "26" REAL,
    "27" REAL,
    "28" REAL,
    "29" REAL,
    "30" REAL,
    "31" REAL,
    "32" REAL,
    "33" REAL,
    "34" REAL,
    "35" REAL,
    "36" REAL,
    "37" REAL,
    "38" REAL,
    "39" REAL,
    "40" REAL,
    "41" REAL,
    "42" REAL,
    "43" REAL,
    "44" REAL,
    "45" REAL,
    "46" REAL,
    "47" REAL,
    "48" REAL,
    "49" REAL,
    "50" REAL,
    "51" REAL,
    "52" REAL,
    "53" REAL,
    "54" REAL,
    "55" REAL,
    "56" REAL,
    "57" REAL,
    "58" REAL,
    "59" REAL,
    "60" REAL,
    "61" REAL,
    "62" REAL,
    "63" REAL,
    "64" REAL,
    "65" REAL,
    "66" REAL,
    "67" REAL,
    "68" REAL,
    "69" REAL,
    "70" REAL,
    "71" REAL,
    "72" REAL,
    "73" REAL,
    "74" REAL,
    "75" REAL,
    "76" REAL,
    "77" REAL,
    "78" REAL,
    "79" REAL,
    "80" REAL,
    "81" REAL,
    "82" REAL,
    "83" REAL,
    "84" REAL,
    "85" REAL,
    "86" REAL,
    "87" REAL,
    "88" REAL,
    "89" REAL,
    "90" REAL,
    "91" REAL,
    "92" REAL,
    "93" REAL,
    "94" REAL,
    "95" REAL,
    "96" REAL,
    "97" REAL,
    "98" REAL,
    "99" REAL,
    "100" REAL,
    "101" REAL,
    "102" REAL,
    "103" REAL,
    "104" REAL,
    "105" REAL,
    "106" REAL,
    "107" REAL,
    "108" REAL,
    "109" REAL,
    "110" REAL,
    "111" REAL,
    "112" REAL,
    "113" REAL,
    "114" REAL,
    "115" REAL,
    "116" REAL,
    "117" REAL,
    "118" REAL,
    "119" REAL,
    "120" REAL,
    "121" REAL,
    "122" REAL,
    "123" REAL,
    "124" REAL,
    "125" REAL,
    "126" REAL,
    "127" REAL,
    "128" REAL,
    "129" REAL,
    "130" REAL,
    "131" REAL,
    "132" REAL,
    "133" REAL,
    "134" REAL,
    "135" REAL,
    "136" REAL,
    "137" REAL,
    "138" REAL,
    "139" REAL,
    "140" REAL,
    "141" REAL,
    "142" REAL,
    "143" REAL,
    "144" REAL,
    "145" REAL,
    "146" REAL,
    "147" REAL,
    "148" REAL,
    "149" REAL,
    "150" REAL,
    "151" REAL,
    "152" REAL,
    "153" REAL,
    "154" REAL,
    "155" REAL,
    "156" REAL,
    "157" REAL,
    "158" REAL,
    "159" REAL,
    "160" REAL,
    "161" REAL,
    "162" REAL,
    "163" REAL,
    "164" REAL,
    "165" REAL,
    "166" REAL,
    "167" REAL,
    "168" REAL,
    "ReadOnly" INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE "Tab_TwwBedarfstag_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Herkunftsart" TEXT CHECK ("Herkunftsart" IN ('VERFAHREN','EIGENKONSTRUKTION','FREI','IMPORT','FIKTIV','NORM')),
    "ReadOnly" INTEGER
) STRICT;

CREATE TABLE "Tab_TwwDin4708Wert_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Herkunftsart" TEXT CHECK ("Herkunftsart" IN ('VERFAHREN','EIGENKONSTRUKTION','FREI','IMPORT','FIKTIV','NORM')),
    "ReadOnly" INTEGER
) STRICT;

CREATE TABLE "Tab_TwwKonstruktorzeile" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_TwwProjekt" INTEGER,
    "Reihenfolge" INTEGER,
    "Beginn_h" REAL,
    "Ende_h" REAL,
    "Regel" TEXT,
    "Anzahl" REAL,
    "Volumen_l" REAL,
    "Zapftemperatur_C" REAL,
    "Verbraucher" TEXT
);

CREATE TABLE "Tab_TwwNutzungsart_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Bezug_Zapftemperatur" REAL,
    "Herkunftsart" TEXT CHECK ("Herkunftsart" IN ('VERFAHREN','EIGENKONSTRUKTION','FREI','IMPORT','FIKTIV','NORM')),
    "ReadOnly" INTEGER
) STRICT;

CREATE TABLE "Tab_TwwParameter_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Herkunftsart" TEXT CHECK ("Herkunftsart" IN ('VERFAHREN','EIGENKONSTRUKTION','FREI','IMPORT','FIKTIV','NORM')),
    "ReadOnly" INTEGER
) STRICT;

CREATE TABLE "Tab_TwwProjekt" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "Weg" TEXT,
    "Speicher_C" REAL,
    "Kaltwasser_Auslegung_C" REAL,
    "Erzeugerart" INTEGER CHECK ("Erzeugerart" IN (1,2,3,4,5,6,7))
) STRICT;

CREATE TABLE "Tab_TwwTagesgang_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Herkunftsart" TEXT CHECK ("Herkunftsart" IN ('VERFAHREN','EIGENKONSTRUKTION','FREI','IMPORT','FIKTIV','NORM')),
    "ReadOnly" INTEGER
) STRICT;

CREATE TABLE "Tab_TwwZapfkategorie_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Herkunftsart" TEXT CHECK ("Herkunftsart" IN ('VERFAHREN','EIGENKONSTRUKTION','FREI','IMPORT','FIKTIV','NORM')),
    "ReadOnly" INTEGER
) STRICT;

CREATE TABLE "Tab_TwwZone" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Nutzungsart" INTEGER,
    "Bezeichner" TEXT,
    "Zapftemperatur" REAL,
    "Kaltwasser_Mittel" REAL
) STRICT;

CREATE TABLE "Tab_Waermebedarf" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "Bezeichner" TEXT
);

CREATE TABLE "Tab_Waermebedarf_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Beschreibung" TEXT,
    "ReadOnly" INTEGER
);

CREATE TABLE "Tab_WaermebedarfDaten" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Waermebedarf" INTEGER,
    "Stunde" INTEGER,
    "Wert" REAL
);

CREATE TABLE "Tab_WaermebedarfDaten_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Waermebedarf" INTEGER,
    "Stunde" INTEGER,
    "Wert" REAL
);

CREATE TABLE "Tab_Wechselrichter" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Stamm" INTEGER,
    "Bezeichner" TEXT,
    "Firma" TEXT,
    "P_AC_Nenn" REAL,
    "Wirkungsgrad" REAL,
    "Kosten" REAL
);

CREATE TABLE "Tab_Wechselrichter_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Firma" TEXT,
    "P_AC_Nenn" REAL,
    "Wirkungsgrad" REAL,
    "Kosten" REAL,
    "ReadOnly" INTEGER,
    "Katalog_Schluessel" TEXT,
    "Katalog_Pruefsumme" TEXT
);

CREATE TABLE "Tab_WP" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Stamm" INTEGER,
    "Bezeichner" TEXT,
    "Firma" TEXT,
    "Typ" TEXT,
    "Bauart" TEXT,
    "Aufstellung" TEXT,
    "Regelung" TEXT,
    "Nennleistung" REAL,
    "Kaeltemittel" TEXT,
    "Beschreibung" TEXT,
    "Kuehlbetrieb" INTEGER,
    "Kuehl_Vorlauf" REAL,
    "Kuehl_Hilfsstromanteil" REAL,
    "Modulkosten" REAL
);

CREATE TABLE "Tab_WP_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Bezeichner" TEXT,
    "Firma" TEXT,
    "Typ" TEXT,
    "Bauart" TEXT,
    "Aufstellung" TEXT,
    "Regelung" TEXT,
    "Nennleistung" REAL,
    "Kaeltemittel" TEXT,
    "Beschreibung" TEXT,
    "Kuehlbetrieb" INTEGER,
    "Kuehl_Vorlauf" REAL,
    "Kuehl_Hilfsstromanteil" REAL,
    "Modulkosten" REAL,
    "ReadOnly" INTEGER,
    "Katalog_Schluessel" TEXT,
    "Katalog_Pruefsumme" TEXT
);

CREATE TABLE "Tab_Zone" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Gebaeude" INTEGER,
    "Bezeichner" TEXT,
    "Rang" INTEGER,
    "Nutzungsprofil" TEXT,
    "Nutzflaeche" REAL,
    "Raumhoehe" REAL,
    "Volumen" REAL,
    "IstBeheizt" INTEGER,
    "Bewohner" REAL,
    "Uebergabe_Art" TEXT,
    "Uebergabe_Exponent" REAL,
    "Uebergabe_Leistung_Nenn" REAL,
    "Auslegung_Vorlauf" REAL,
    "Auslegung_Ruecklauf" REAL,
    "Auslegung_Raumtemperatur" REAL,
    "Regler_Proportionalband" REAL,
    "Kuehl_Uebergabe_Art" TEXT,
    "Kuehl_Uebergabe_Exponent" REAL,
    "Kuehl_Uebergabe_Leistung_Nenn" REAL
);

CREATE TABLE "Tab_Zone_STAMM" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Gebaeude" INTEGER,
    "Bezeichner" TEXT,
    "Rang" INTEGER,
    "Nutzungsprofil" TEXT,
    "Nutzflaeche" REAL,
    "Raumhoehe" REAL,
    "Volumen" REAL,
    "IstBeheizt" INTEGER,
    "Bewohner" REAL,
    "Uebergabe_Art" TEXT,
    "Uebergabe_Exponent" REAL,
    "Uebergabe_Leistung_Nenn" REAL,
    "Auslegung_Vorlauf" REAL,
    "Auslegung_Ruecklauf" REAL,
    "Auslegung_Raumtemperatur" REAL,
    "Regler_Proportionalband" REAL,
    "Kuehl_Uebergabe_Art" TEXT,
    "Kuehl_Uebergabe_Exponent" REAL,
    "Kuehl_Uebergabe_Leistung_Nenn" REAL,
    "ReadOnly" INTEGER
);

CREATE TABLE "Z_AnlagePufferVerbund" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Anlage" INTEGER,
    "ID_Puffer" INTEGER
);

CREATE TABLE "Z_AnlageSenke" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Anlage" INTEGER,
    "Ziel" TEXT,
    "ID_Puffer" INTEGER,
    "ID_Zielanlage" INTEGER,
    "Rang" INTEGER
);

CREATE TABLE "Z_AnlageStrang" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Anlage" INTEGER,
    "ID_PV" INTEGER,
    "ID_Wechselrichter" INTEGER,
    "Anzahl" INTEGER
);

CREATE TABLE "Z_Projekt_Brauchwasser" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Brauchwasser" INTEGER,
    "Summe" REAL
);

CREATE TABLE "Z_Projekt_Kaeltebedarf" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Kaeltebedarf" INTEGER,
    "Summe" REAL
);

CREATE TABLE "Z_Projekt_Prozesswaerme" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Prozesswaerme" INTEGER,
    "Summe" REAL
);

CREATE TABLE "Z_Projekt_Stromverbraucher" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Stromverbraucher" INTEGER,
    "Bezeichner" TEXT,
    "Summe" REAL
);

CREATE TABLE "Z_ProjektGebaeude" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Gebaeude" INTEGER,
    "Anzahl" INTEGER
);

CREATE TABLE "Z_ProjektWaermebedarf" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ID_Projekt" INTEGER,
    "ID_Z" INTEGER,
    "Faktor" REAL
);
