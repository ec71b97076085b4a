/*
 * Holds a fixed table of room-use profiles as semicolon CSV text, with constants for its expected
 * row count and a SHA-256 digest, and turns it into profile objects on first use. Reading the
 * public Profile property triggers a one-time parse through RaumnutzungCsv. Rows that do not
 * parse, or a row count that differs from ANZAHL, throw instead of yielding a partial list. Zu
 * then finds a profile by its normalized number or, for numberless residential entries, by name.
 * Pruefsumme computes a line-ending-independent digest of a text, and WOCHENMUSTER_REGEL maps days
 * of use per year to the seven-character weekday strings the table uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die DIN-Nutzungsprofile nach DIN/TS 18599-10:2025-10 (Tabellen 6 und 7 sowie
    /// Tabelle 5 fuer Wohngebaeude) als eingebettete Saat mit Pruefsumme.
    /// </summary>
    public static class RaumnutzungDinSaat
    {
        /// <summary>Stand der Norm.</summary>
        public const string FASSUNG = "2025-10";
        /// <summary>Anzahl Profile der Saat.</summary>
        public const int ANZAHL = 45;
        /// <summary>Lieferung der Profiltabelle.</summary>
        public const string LIEFERUNG = "2026-10-14";
        /// <summary>Stand des Nachzugs.</summary>
        public const string NACHZUG = "2026-11-01";
        /// <summary>SHA-256 des Saat-Textes <see cref="TABELLE"/> (UTF-8, LF, Schwanzzeile ohne
        /// Zeilenumbruch). Bei jeder Aenderung am Text mitziehen.</summary>
        public const string PRUEFSUMME =
            "efb535b528677c63f2e2f8bd26abb64de9a36f98f8820415f627be6c0ff1bc00";

        /// <summary>Quellenhinweis zur Norm.</summary>
        public const string QUELLENHINWEIS_VOR_SAAT =
            "DIN/TS 18599-10:2025-10, Energetische Bewertung von Gebäuden – Teil 10: " +
            "Nutzungsrandbedingungen, Klimadaten; ersetzt DIN V 18599-10:2018-09. Werte trägt " +
            "der Anwender aus seiner lizenzierten Ausgabe ein oder importiert sie.";

        /// <summary>Beschreibung der Profiltabelle.</summary>
        public const string BESCHREIBUNG_VOR_SAAT =
            "Nutzungsprofile nach DIN/TS 18599-10 mit Nummer und Name, ohne Werte";

        /// <summary>
        /// Die Saat als Semikolon-CSV mit Kopfzeile: 45 Profile.
        /// </summary>
        public const string TABELLE =
            "Nummer;Bezeichner;Beschreibung;Nutzung_Von;Nutzung_Bis;Betrieb_Von;Betrieb_Bis;Nutzungstage_Woche;Feiertage_Wie_Sonntag;Heiz_Soll;Heiz_Soll_Ausserhalb;Heiz_Aus_Ausserhalb;Kuehl_Soll;Kuehl_Soll_Ausserhalb;Kuehl_Aus_Ausserhalb;Aussenluft;Aussenluft_Einheit;Aussenluft_Ausserhalb;Aussenluft_Person;Personen_Flaeche;Personen_Waerme;Personen_Anteil;Personen_Anteil_Ausserhalb;Geraete_Leistung;Geraete_Anteil;Geraete_Anteil_Ausserhalb;Beleuchtung_Leistung;Beleuchtung_Anteil;Heiz_Absenkung_K\r\n" +
            "1;Einzelbüro;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=11 h/d; d_nutz,a=250 d/a; t_v,op,d=13 h/d; d_op,a=250 d/a; t_h,op,d=13 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=30 Wh/(m²·d); q_I,app=39 Wh/(m²·d)\";7;18;5;18;1111100;1;21;;;24;;1;4;m3/hm2;;40;14;70;0.545;;6.5;0.545;0;;;4\r\n" +
            "2;Gruppenbüro (zwei bis sechs Arbeitsplätze);\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=11 h/d; d_nutz,a=250 d/a; t_v,op,d=13 h/d; d_op,a=250 d/a; t_h,op,d=13 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=30 Wh/(m²·d); q_I,app=70 Wh/(m²·d)\";7;18;5;18;1111100;1;21;;;24;;1;4;m3/hm2;;40;14;70;0.545;;11.7;0.545;0;;;4\r\n" +
            "3;Großraumbüro (ab sieben Arbeitsplätze);\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=11 h/d; d_nutz,a=250 d/a; t_v,op,d=13 h/d; d_op,a=250 d/a; t_h,op,d=13 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=42 Wh/(m²·d); q_I,app=60 Wh/(m²·d)\";7;18;5;18;1111100;1;21;;;24;;1;6;m3/hm2;;60;10;70;0.545;;10;0.545;0;;;4\r\n" +
            "4;Besprechung, Sitzung, Seminar;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=11 h/d; d_nutz,a=250 d/a; t_v,op,d=13 h/d; d_op,a=250 d/a; t_h,op,d=13 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=93 Wh/(m²·d); q_I,app=5 Wh/(m²·d)\";7;18;5;18;1111100;1;21;;;24;;1;15;m3/hm2;;20;3;70;0.364;;1.3;0.364;0;;;4\r\n" +
            "5;Schalterhalle;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=11 h/d; d_nutz,a=250 d/a; t_v,op,d=13 h/d; d_op,a=250 d/a; t_h,op,d=13 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=35 Wh/(m²·d); q_I,app=24 Wh/(m²·d)\";7;18;5;18;1111100;1;21;;;24;;1;2;m3/hm2;;20;12;70;0.545;;4;0.545;0;;;4\r\n" +
            "6;Einzelhandel/Kaufhaus;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=12 h/d; d_nutz,a=300 d/a; t_v,op,d=14 h/d; d_op,a=300 d/a; t_h,op,d=14 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=84 Wh/(m²·d); q_I,app=24 Wh/(m²·d)\";8;20;6;20;1111110;1;21;;;24;;1;4;m3/hm2;;20;5;70;0.5;;2;1;0;;;4\r\n" +
            "7;Einzelhandel/Kaufhaus (Lebensmittelabteilung mit Kühlprodukten);\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=12 h/d; d_nutz,a=300 d/a; t_v,op,d=14 h/d; d_op,a=300 d/a; t_h,op,d=14 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=84 Wh/(m²·d); q_I,app=-170 Wh/(m²·d); Hinweis: Arbeitshilfen −10 W/m² (Kühlmöbel, 17 h/d, Anh. A.7) sind nicht abbildbar, Geräte leer\";8;20;6;20;1111110;1;21;;;24;;1;4;m3/hm2;;20;5;70;0.5;;;;;;;4\r\n" +
            "8;Klassenzimmer (Schule), Gruppenraum (Kindergarten);\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=7 h/d; d_nutz,a=200 d/a; t_v,op,d=9 h/d; d_op,a=200 d/a; t_h,op,d=9 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=100 Wh/(m²·d); q_I,app=27 Wh/(m²·d); Hinweis: Norm 200 Nutzungstage, Wochenmuster Mo–Fr mit Feiertagen ergibt rund 252 (keine Ferien hinterlegt)\";8;15;6;15;1111100;1;21;;;24;;1;10;m3/hm2;;30;3;60;0.714;;5.5;0.714;0;;;4\r\n" +
            "9;Hörsaal, Auditorium;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=10 h/d; d_nutz,a=150 d/a; t_v,op,d=12 h/d; d_op,a=150 d/a; t_h,op,d=12 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=420 Wh/(m²·d); q_I,app=1 Wh/(m²·d); Hinweis: Norm 150 Nutzungstage, Wochenmuster Mo–Fr mit Feiertagen ergibt rund 252 (keine Ferien hinterlegt)\";8;18;6;18;1111100;1;21;;;24;;1;30;m3/hm2;;30;1;70;0.6;;0.1;0.6;0;;;4\r\n" +
            "10;Bettenzimmer;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=24 h/d; d_nutz,a=365 d/a; t_v,op,d=24 h/d; d_op,a=365 d/a; t_h,op,d=24 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=120 Wh/(m²·d); q_I,app=24 Wh/(m²·d)\";0;24;0;24;1111111;;22;;;24;;;5;m3/hm2;;;14;70;1;;4;0.25;0;;;\r\n" +
            "11;Hotelzimmer;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=11 h/d; d_nutz,a=365 d/a; t_v,op,d=24 h/d; d_op,a=365 d/a; t_h,op,d=24 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=70 Wh/(m²·d); q_I,app=44 Wh/(m²·d)\";21;8;0;24;1111111;;21;;;24;;;3;m3/hm2;;30;10;70;0.909;;4;1;0;;;\r\n" +
            "12;Kantine;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=7 h/d; d_nutz,a=250 d/a; t_v,op,d=9 h/d; d_op,a=250 d/a; t_h,op,d=9 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=175 Wh/(m²·d); q_I,app=3 Wh/(m²·d)\";8;15;6;15;1111100;1;21;;;24;;1;18;m3/hm2;;30;1.2;70;0.429;;0.6;0.714;0;;;4\r\n" +
            "13;Restaurant;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=14 h/d; d_nutz,a=300 d/a; t_v,op,d=16 h/d; d_op,a=300 d/a; t_h,op,d=16 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=233 Wh/(m²·d); q_I,app=14 Wh/(m²·d)\";10;24;8;24;1111110;1;21;;;24;;1;18;m3/hm2;;30;1.2;70;0.286;;2;0.5;0;;;4\r\n" +
            "14;Küchen in Nichtwohngebäuden;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=13 h/d; d_nutz,a=300 d/a; t_v,op,d=15 h/d; d_op,a=300 d/a; t_h,op,d=15 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=56 Wh/(m²·d); q_I,app=1800 Wh/(m²·d)\";10;23;8;23;1111110;1;21;;;24;;1;90;m3/hm2;;;10;80;0.538;;300;0.462;0;;;4\r\n" +
            "15;Küche – Vorbereitung, Lager;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=13 h/d; d_nutz,a=300 d/a; t_v,op,d=15 h/d; d_op,a=300 d/a; t_h,op,d=15 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=56 Wh/(m²·d); q_I,app=304 Wh/(m²·d)\";10;23;8;23;1111110;1;21;;;24;;1;15;m3/hm2;;;10;80;0.538;;50.7;0.462;0;;;4\r\n" +
            "16;WC und Sanitärräume in Nichtwohngebäuden;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=0 Wh/(m²·d); q_I,app=0 Wh/(m²·d)\";;;;;;;21;;;24;;1;15;m3/hm2;;;;;;;;;;;;4\r\n" +
            "17;Sonstige Aufenthaltsräume;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=11 h/d; d_nutz,a=250 d/a; t_v,op,d=13 h/d; d_op,a=250 d/a; t_h,op,d=13 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=93 Wh/(m²·d); q_I,app=3 Wh/(m²·d)\";7;18;5;18;1111100;1;21;;;24;;1;7;m3/hm2;;;3;70;0.364;;0.8;0.364;0;;;4\r\n" +
            "18;Nebenflächen (ohne Aufenthaltsräume);\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=0 Wh/(m²·d); q_I,app=5 Wh/(m²·d)\";;;;;;;21;;;24;;1;0.15;m3/hm2;;;;;;;0.2;;;;;4\r\n" +
            "19;Verkehrsflächen;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=0 Wh/(m²·d); q_I,app=0 Wh/(m²·d)\";;;;;;;21;;;24;;1;0;m3/hm2;;;;;;;0;;;;;4\r\n" +
            "20;Lager, Technik, Archiv;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=0 Wh/(m²·d); q_I,app=0 Wh/(m²·d)\";;;;;;;21;;;24;;1;0.15;m3/hm2;;;;;;;0;;;;;4\r\n" +
            "21;Rechenzentrum;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=24 h/d; d_nutz,a=365 d/a; t_v,op,d=24 h/d; d_op,a=365 d/a; t_h,op,d=24 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=14 Wh/(m²·d); q_I,app=1800 Wh/(m²·d)\";0;24;0;24;1111111;;21;;;24;;;1.3;m3/hm2;;40;30;70;0.25;;150;0.5;0;;;4\r\n" +
            "22;Gewerbliche und industrielle Hallen – schwere Arbeit, stehende Tätigkeit;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=9 h/d; d_nutz,a=230 d/a; t_v,op,d=10 h/d; d_op,a=230 d/a; t_h,op,d=10 h/d; θ_i,h,min=15 °C; θ_i,c,max=30 °C; q_I,p=48 Wh/(m²·d); q_I,app=280 Wh/(m²·d); Hinweis: Norm 230 Nutzungstage, Wochenmuster Mo–Fr mit Feiertagen ergibt rund 252 (keine Ferien hinterlegt)\";7;16;6;16;1111100;1;15;;;28;;1;3.5;m3/hm2;;70;20;120;0.889;;35;0.889;0;;;4\r\n" +
            "23;Gewerbliche und industrielle Hallen – mittelschwere Arbeit;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=9 h/d; d_nutz,a=230 d/a; t_v,op,d=10 h/d; d_op,a=230 d/a; t_h,op,d=10 h/d; θ_i,h,min=15 °C; θ_i,c,max=28 °C; q_I,p=40 Wh/(m²·d); q_I,app=280 Wh/(m²·d); Hinweis: Norm 230 Nutzungstage, Wochenmuster Mo–Fr mit Feiertagen ergibt rund 252 (keine Ferien hinterlegt)\";7;16;6;16;1111100;1;17;;;26;;1;2.5;m3/hm2;;50;20;100;0.889;;35;0.889;0;;;4\r\n" +
            "24;Gewerbliche und industrielle Hallen – leichte Arbeit;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=9 h/d; d_nutz,a=230 d/a; t_v,op,d=10 h/d; d_op,a=230 d/a; t_h,op,d=10 h/d; θ_i,h,min=18 °C; θ_i,c,max=26 °C; q_I,p=32 Wh/(m²·d); q_I,app=280 Wh/(m²·d); Hinweis: Norm 230 Nutzungstage, Wochenmuster Mo–Fr mit Feiertagen ergibt rund 252 (keine Ferien hinterlegt)\";7;16;6;16;1111100;1;20;;;24;;1;1.5;m3/hm2;;30;20;80;0.889;;35;0.889;0;;;4\r\n" +
            "25;Zuschauerbereich (Theater und Veranstaltungsbauten);\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=4 h/d; d_nutz,a=250 d/a; t_v,op,d=6 h/d; d_op,a=250 d/a; t_h,op,d=6 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=187 Wh/(m²·d); q_I,app=0 Wh/(m²·d)\";19;23;17;23;1111100;1;21;;;24;;1;40;m3/hm2;;30;0.75;70;0.5;;;;;;;4\r\n" +
            "26;Foyer (Theater und Veranstaltungsbauten);\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=4 h/d; d_nutz,a=250 d/a; t_v,op,d=6 h/d; d_op,a=250 d/a; t_h,op,d=6 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=88 Wh/(m²·d); q_I,app=0 Wh/(m²·d)\";19;23;17;23;1111100;1;21;;;24;;1;25;m3/hm2;;20;0.8;70;0.25;;0;;;;;4\r\n" +
            "27;Bühne (Theater und Veranstaltungsbauten);\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=10 h/d; d_nutz,a=250 d/a; t_v,op,d=12 h/d; d_op,a=250 d/a; t_h,op,d=12 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=0 Wh/(m²·d); q_I,app=0 Wh/(m²·d)\";13;23;11;23;1111100;1;21;;;24;;1;0.3;m3/hm2;;;;;;;;;;;;4\r\n" +
            "28;Messe/Kongress;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=9 h/d; d_nutz,a=150 d/a; t_v,op,d=11 h/d; d_op,a=150 d/a; t_h,op,d=11 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=140 Wh/(m²·d); q_I,app=12 Wh/(m²·d); Hinweis: Norm 150 Nutzungstage, Wochenmuster Mo–Fr mit Feiertagen ergibt rund 252 (keine Ferien hinterlegt)\";9;18;7;18;1111100;1;21;;;24;;1;7;m3/hm2;;20;3;70;0.667;;2;0.667;0;;;4\r\n" +
            "29;Ausstellungsräume und Museum mit konservatorischen Anforderungen;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=8 h/d; d_nutz,a=250 d/a; t_v,op,d=24 h/d; d_op,a=365 d/a; t_h,op,d=24 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=28 Wh/(m²·d); q_I,app=0 Wh/(m²·d); Hinweis: Norm 365 Betriebstage bei 250 Nutzungstagen, Wochenmuster Mo–Fr mit Feiertagen ergibt rund 252 Tage für Nutzung und Betrieb\";10;18;0;24;1111100;1;21;;;24;;;2;m3/hm2;;20;10;70;0.5;;;;;;;4\r\n" +
            "30;Bibliothek – Lesesaal;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=12 h/d; d_nutz,a=300 d/a; t_v,op,d=14 h/d; d_op,a=300 d/a; t_h,op,d=14 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=168 Wh/(m²·d); q_I,app=0 Wh/(m²·d)\";8;20;6;20;1111110;1;21;;;24;;1;8;m3/hm2;;20;2.5;70;0.5;;;;;;;4\r\n" +
            "31;Bibliothek – Freihandbereich;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=12 h/d; d_nutz,a=300 d/a; t_v,op,d=14 h/d; d_op,a=300 d/a; t_h,op,d=14 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=42 Wh/(m²·d); q_I,app=0 Wh/(m²·d)\";8;20;6;20;1111110;1;21;;;24;;1;2;m3/hm2;;20;10;70;0.5;;;;;;;4\r\n" +
            "32;Bibliothek – Magazin und Depot;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=12 h/d; d_nutz,a=300 d/a; t_v,op,d=14 h/d; d_op,a=300 d/a; t_h,op,d=14 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=0 Wh/(m²·d); q_I,app=0 Wh/(m²·d)\";8;20;6;20;1111110;1;21;;;24;;1;3;m3/hm2;;;;;;;;;;;;4\r\n" +
            "33;Turnhalle (ohne Zuschauerbereich);\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=15 h/d; d_nutz,a=250 d/a; t_v,op,d=17 h/d; d_op,a=250 d/a; t_h,op,d=17 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=63 Wh/(m²·d); q_I,app=0 Wh/(m²·d)\";8;23;6;23;1111100;1;19;;;24;;1;3;m3/hm2;;60;20;125;0.667;;;;;;;4\r\n" +
            "34;Parkhäuser (Büro- und Privatnutzung);\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=11 h/d; d_nutz,a=250 d/a; t_v,op,d=13 h/d; d_op,a=250 d/a; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=0 Wh/(m²·d); q_I,app=0 Wh/(m²·d); Hinweis: Betriebszeit 05–18 ist die der RLT (Anh. A.34), eine Heizbetriebszeit nennt die Norm nicht; Heizen und Kühlen wie Tab. 7\";7;18;5;18;1111100;1;21;;;24;;1;8;m3/hm2;;;;;;;;;;;;4\r\n" +
            "35;Parkhäuser (öffentliche Nutzung);\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=15 h/d; d_nutz,a=365 d/a; t_v,op,d=17 h/d; d_op,a=365 d/a; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=0 Wh/(m²·d); q_I,app=0 Wh/(m²·d); Hinweis: Betriebszeit 07–24 ist die der RLT (Anh. A.35), eine Heizbetriebszeit nennt die Norm nicht; Heizen und Kühlen wie Tab. 7\";9;24;7;24;1111111;;21;;;24;;1;8;m3/hm2;;;;;;;;;;;;4\r\n" +
            "36;Saunabereich;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=12 h/d; d_nutz,a=365 d/a; t_v,op,d=14 h/d; d_op,a=365 d/a; t_h,op,d=14 h/d; θ_i,h,min=23 °C; q_I,p=58 Wh/(m²·d); q_I,app=500 Wh/(m²·d)\";10;22;8;22;1111111;;24;;;;;;15;m3/hm2;;;12;70;0.833;;50;0.833;0;;;4\r\n" +
            "37;Fitnessraum;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=15 h/d; d_nutz,a=365 d/a; t_v,op,d=17 h/d; d_op,a=365 d/a; t_h,op,d=17 h/d; θ_i,h,min=18 °C; θ_i,c,max=26 °C; q_I,p=264 Wh/(m²·d); q_I,app=24 Wh/(m²·d)\";8;23;6;23;1111111;;20;;;24;;1;12;m3/hm2;;60;5;110;0.8;;2;0.8;0;;;4\r\n" +
            "38;Labor;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=11 h/d; d_nutz,a=250 d/a; t_v,op,d=24 h/d; d_op,a=250 d/a; t_h,op,d=13 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=39 Wh/(m²·d); q_I,app=108 Wh/(m²·d); Hinweis: Betriebszeit 00–24 ist die der RLT (Anh. A.38, Lüftung maßgebend), Heizbetriebszeit 05–18\";7;18;0;24;1111100;1;22;;;24;;;25;m3/hm2;;;14;90;0.545;;18;0.545;0;;;4\r\n" +
            "39;Untersuchungs- und Behandlungsräume;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=11 h/d; d_nutz,a=250 d/a; t_v,op,d=13 h/d; d_op,a=250 d/a; t_h,op,d=13 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=82 Wh/(m²·d); q_I,app=35 Wh/(m²·d)\";7;18;5;18;1111100;1;22;;;24;;1;10;m3/hm2;;;6;70;0.636;;7;0.455;0;;;\r\n" +
            "40;Spezialpflegebereiche;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=24 h/d; d_nutz,a=365 d/a; t_v,op,d=24 h/d; d_op,a=365 d/a; t_h,op,d=24 h/d; θ_i,h,min=22 °C; θ_i,c,max=26 °C; q_I,p=112 Wh/(m²·d); q_I,app=228 Wh/(m²·d)\";0;24;0;24;1111111;;24;;;24;;;30;m3/hm2;;;15;70;1;;9.5;1;0;;;\r\n" +
            "41;Flure des allgemeinen Pflegebereichs;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=0 Wh/(m²·d); q_I,app=0 Wh/(m²·d)\";;;;;;;22;;;24;;1;10;m3/hm2;;;;;;;;;;;;\r\n" +
            "42;Arztpraxen und Therapeutische Praxen;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=10 h/d; d_nutz,a=250 d/a; t_v,op,d=12 h/d; d_op,a=250 d/a; t_h,op,d=12 h/d; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I,p=53 Wh/(m²·d); q_I,app=25 Wh/(m²·d)\";8;18;6;18;1111100;1;22;;;24;;1;10;m3/hm2;;;12;70;0.9;;5;0.5;0;;;4\r\n" +
            "43;Lagerhallen, Logistikhallen;\"DIN/TS 18599-10:2025-10 Tab. 6/7, Anh. A; t_nutz,d=24 h/d; d_nutz,a=365 d/a; t_v,op,d=24 h/d; d_op,a=365 d/a; t_h,op,d=24 h/d; θ_i,h,min=12 °C; θ_i,c,max=28 °C; q_I,p=0 Wh/(m²·d); q_I,app=0 Wh/(m²·d)\";0;24;0;24;1111111;;12;;;26;;;1;m3/hm2;;36;;;;;;;;;;\r\n" +
            ";Wohngebäude – Einfamilienhaus;\"DIN/TS 18599-10:2025-10 Tab. 5; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I=45 Wh/(m²·d); Betrieb=Heizung 06–23 (WLA 00–24); n_nutz=0.5 1/h nicht bedarfsgeführt\";0;24;6;23;1111111;;20;;1;25;;;0.5;1/h;;;;;;;;;;;;4\r\n" +
            ";Wohngebäude – Mehrfamilienhaus;\"DIN/TS 18599-10:2025-10 Tab. 5; θ_i,h,min=20 °C; θ_i,c,max=26 °C; q_I=90 Wh/(m²·d); Betrieb=Heizung 06–23 (WLA 00–24); n_nutz=0.5 1/h nicht bedarfsgeführt\";0;24;6;23;1111111;;20;;0;25;;;0.5;1/h;;;;;;;;;;;;4";

        /// <summary>
        /// Die Tafel als Profile, einmal aus dem Saat-Text gebaut; ein Schema-Fehler der Saat
        /// bricht mit Meldung ab.
        /// </summary>
        public static IReadOnlyList<Raumnutzungsprofil> Profile => PROFILE.Value;

        /// <summary>
        /// Der SHA-256 eines Saat-Textes in der Form, in der ihn <see cref="PRUEFSUMME"/>
        /// traegt (UTF-8, LF, Schwanzzeile ohne Zeilenumbruch).
        /// </summary>
        public static string Pruefsumme(string text)
        {
            // Null becomes an empty string, so the digest is always defined. CRLF turns into LF
            // first, then any lone CR turns into LF, then trailing LFs are cut. For example,
            // "a\r\nb\r\n" and "a\nb" both hash as "a\nb". The table itself is written with CRLF,
            // so the line endings must be normalized before hashing; otherwise the digest would
            // depend on how the text was stored.
            string inhalt = (text ?? "").Replace("\r\n", "\n").Replace('\r', '\n').TrimEnd('\n');
            // The 32-byte digest becomes 64 hex characters. Convert.ToHexString returns upper
            // case, so the result is lowered to compare directly with the lower-case PRUEFSUMME.
            return Convert.ToHexString(
                SHA256.HashData(Encoding.UTF8.GetBytes(inhalt))).ToLowerInvariant();
        }

        /// <summary>
        /// Das Profil zu einem Nutzungseintrag: zuerst nach dem Nummernschluessel
        /// (<see cref="RaumnutzungNormwerte.Nummernschluessel"/>). Ohne Nummer gilt der Name,
        /// sofern er ein Wohnprofil bezeichnet. Ohne passendes Profil ist das Ergebnis <c>null</c>.
        /// </summary>
        public static Raumnutzungsprofil Zu(string nummer, string bezeichner)
        {
            // A null key means the entry carries no usable number. The same key function is
            // applied to each profile's Nummer below, so both sides are compared in the same
            // normalized form.
            string nr = RaumnutzungNormwerte.Nummernschluessel(nummer);
            // Once a number key exists, the name is ignored entirely. An unknown number returns
            // null and does not fall back to a name lookup.
            if (nr != null)
            {
                // The keys are compared with an ordinal match, and the first hit wins. The first
                // access to Profile parses the whole table, so this call can throw
                // InvalidOperationException if the table is broken.
                return Profile.FirstOrDefault(p =>
                    string.Equals(RaumnutzungNormwerte.Nummernschluessel(p.Nummer), nr, StringComparison.Ordinal));
            }
            // A null bezeichner stays null through the null-conditional Trim. A blank name ends up
            // empty and is rejected on the next line.
            string name = bezeichner?.Trim();
            // Only names listed in WOHNPROFILE, ignoring case, may be looked up without a number.
            // Any other name returns null, even one that equals a numbered profile's Bezeichner,
            // such as a bare "Einzelbüro".
            if (string.IsNullOrEmpty(name) || !RaumnutzungNormkategorienSchema.WOHNPROFILE.Contains(name, StringComparer.OrdinalIgnoreCase))
            {
                // No number key and no residential name means there is nothing to look up.
                return null;
            }
            // Only profiles whose Nummer is null qualify here, and the name must match ignoring
            // case. In the table, only the last two rows leave the number field empty.
            return Profile.FirstOrDefault(p => p.Nummer == null && string.Equals(p.Bezeichner, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Saat-CSV lesen und pruefen: jede Zeile muss uebernehmbar sein und die Anzahl
        /// stimmen, sonst bricht das Lesen mit Meldung ab.
        /// </summary>
        private static IReadOnlyList<Raumnutzungsprofil> Lesen()
        {
            // The whole embedded text, including the header row, is handed to the CSV reader in
            // one call. This runs at most once, through the Lazy field below.
            RaumnutzungCsvLesung lesung = RaumnutzungCsv.Lesen(TABELLE);
            // A non-null Abbruch means the reader could not process the text as a whole. Its
            // reason is appended to the exception message.
            if (lesung.Abbruch != null)
            {
                throw new InvalidOperationException(
                    "Die Saat der DIN-Nutzungsprofile ist nicht lesbar: " + lesung.Abbruch);
            }
            // Rejected rows are counted across all rows the reader produced. Any single rejection
            // fails the whole table rather than silently dropping the row.
            int abgelehnt = lesung.Zeilen.Count(z => !z.Uebernehmbar);
            // The profiles are taken only from rows the reader accepted, in their order in the
            // table.
            List<Raumnutzungsprofil> profile = lesung.Uebernehmbare.Select(z => z.Profil).ToList();
            // Both checks must pass. ANZAHL is 45: 43 numbered rows plus the two residential rows.
            // Adding a row without raising ANZAHL gives 46 ≠ 45 and throws, and so does a single
            // rejected row even if the count still matched.
            if (abgelehnt > 0 || profile.Count != ANZAHL)
            {
                // The message reports both counts, so a mismatch shows whether rows were lost to
                // rejection or the table and ANZAHL simply disagree.
                throw new InvalidOperationException(
                    $"Die Saat der DIN-Nutzungsprofile traegt {profile.Count} uebernehmbare Zeile(n), {abgelehnt} abgelehnt; erwartet {ANZAHL}.");
            }
            // Every parsed profile is normalized the same way before the list is published.
            foreach (Raumnutzungsprofil p in profile)
            {
                // Whatever the reader put into Zeilen is replaced with a fresh empty list.
                p.Zeilen = new List<Vorgabezeile>();
                // Stunden is likewise reset to a new empty list on every profile.
                p.Stunden = new List<Raumnutzungsstunden>();
                // No annual day count is carried. The table expresses days of use only through the
                // weekday string column.
                p.Nutzungstage_Jahr = null;
                // Every profile from this table is flagged as Ausgeliefert, which separates them
                // from profiles obtained elsewhere.
                p.Ausgeliefert = true;
            }
            // These same profile objects are returned on every later Profile access, so a change
            // made to one by any caller is visible to all.
            return profile;
        }

        /// <summary>
        /// Wochenmuster je Nutzungstage im Jahr: 365 alle sieben Tage, 300 alle ausser Sonntag,
        /// 250, 230, 200 und 150 Montag bis Freitag.
        /// </summary>
        public static readonly IReadOnlyDictionary<int, string> WOCHENMUSTER_REGEL =
            new Dictionary<int, string>
            {
                [365] = "1111111",
                [300] = "1111110",
                [250] = "1111100",
                [230] = "1111100",
                [200] = "1111100",
                [150] = "1111100"
            };

        /// <summary>
        /// Lazy with only a factory is thread-safe, so Lesen runs once even under concurrent first
        /// access. If Lesen throws, Lazy caches the exception and rethrows it on every later
        /// Profile access instead of retrying.
        /// </summary>
        private static readonly Lazy<IReadOnlyList<Raumnutzungsprofil>> PROFILE =
            new Lazy<IReadOnlyList<Raumnutzungsprofil>>(Lesen);
    }
}
