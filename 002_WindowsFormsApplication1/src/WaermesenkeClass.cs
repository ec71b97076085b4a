using System;
using System.Collections.Generic;
using System.Data;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Pufferspeicher eines Projekts als Senken und Quellen der Anlagen
    /// (<c>Tab_Pufferspeicher</c>): ihre Kenndaten, ihre wirksame Verwendung und die Prüfung,
    /// ob eine Anlage einen Speicher als Wärmequelle nutzen darf.
    /// </summary>
    public static class WaermesenkeClass
    {
        /// <summary>Die Kenndaten eines Pufferspeichers aus <c>Tab_Pufferspeicher</c>.</summary>
        public sealed class PufferInfo
        {
            public int ID;
            public int ID_Projekt;
            public string Bezeichner = "";
            /// <summary>Die eingetragene Verwendung (Heizung, Brauchwasser, Kombi, Quelle, Kaelte); leer ohne Eintrag.</summary>
            public string Verwendung = "";
            public bool Nutzung_Heizung;
            public bool Nutzung_Brauchwasser;
            /// <summary>Gesamtvolumen in Litern.</summary>
            public double Gesamtvolumen;
            /// <summary>Vorlauf- und Rücklauftemperatur in °C.</summary>
            public int Vorlauf;
            public int Ruecklauf;
            /// <summary>Bereitschaftsverluste in kWh je 24 h.</summary>
            public double Bereitschaftsverluste;
            /// <summary>Ein- und Ausschaltschwelle in Prozent der Kapazität.</summary>
            public double SchwelleEin = SCHWELLE_EIN_VORGABE;
            public double SchwelleAus = SCHWELLE_AUS_VORGABE;

            /// <summary>
            /// Die nutzbare Kapazität in kWh: Volumen mal 1,16 Wh je Liter und Kelvin mal der
            /// Spreizung zwischen Vorlauf und Rücklauf (beim Kältespeicher liegt der Vorlauf unten).
            /// </summary>
            public double Q_max => Gesamtvolumen > 0 ? Gesamtvolumen * 1.16 * Math.Abs(Vorlauf - Ruecklauf) / 1000.0 : 0;
        }

        /// <summary>Das Ergebnis der Prüfung einer Quellanbindung: der Fehlertext oder <c>null</c>.</summary>
        public sealed record Quellbefund(string? Fehler);

        /// <summary>Die Vorgaben der Schaltschwellen in Prozent (Einschalten 10, Abschalten 95).</summary>
        public const double SCHWELLE_EIN_VORGABE = 10;
        public const double SCHWELLE_AUS_VORGABE = 95;

        /// <summary>Der Pufferspeicher mit der ID; <c>null</c>, wenn es ihn nicht gibt.</summary>
        public static PufferInfo? PufferLesen(int idPuffer)
        {
            if (idPuffer <= 0) return null;
            DataTable? dt = StilleDb.Tabelle("SELECT * FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ?",
                new DbParam("?", idPuffer));
            return dt == null || dt.Rows.Count == 0 ? null : AusZeile(dt.Rows[0]);
        }

        /// <summary>Der Bezeichner des Pufferspeichers; leer ohne Speicher oder Bezeichner.</summary>
        public static string PufferName(int idPuffer) => PufferLesen(idPuffer)?.Bezeichner ?? "";

        /// <summary>
        /// Die Pufferspeicher des Projekts, deren wirksame Verwendung der gegebenen gleicht
        /// (z. B. "Kaelte" oder "Heizung"), nach ID.
        /// </summary>
        public static List<PufferInfo> ProjektPufferListe(int idProjekt, string verwendung)
        {
            var liste = new List<PufferInfo>();
            if (idProjekt <= 0) return liste;
            DataTable? dt = StilleDb.Tabelle("SELECT * FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                new DbParam("?", idProjekt));
            if (dt == null) return liste;
            foreach (DataRow r in dt.Rows)
            {
                PufferInfo p = AusZeile(r);
                if (string.Equals(WirksameVerwendung(p), (verwendung ?? "").Trim(), StringComparison.OrdinalIgnoreCase))
                    liste.Add(p);
            }
            return liste;
        }

        /// <summary>Ist die Verwendung die eines Kältespeichers?</summary>
        public static bool IstKaelteVerwendung(string? verwendung)
            => string.Equals((verwendung ?? "").Trim(), PufferSpCtrl.VERWENDUNG_KAELTE, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Die Verwendung, die für den Speicher gilt: die eingetragene; ohne Eintrag aus den
        /// Nutzungen (Heizung und Brauchwasser: Kombi, nur Brauchwasser: Brauchwasser), sonst Heizung.
        /// </summary>
        public static string WirksameVerwendung(PufferInfo? p)
        {
            if (p == null) return "";
            string v = (p.Verwendung ?? "").Trim();
            if (v.Length > 0) return v;
            return new PufferSpCtrl.KlassenSet(p.Nutzung_Heizung, p.Nutzung_Brauchwasser, false).Verwendung;
        }

        /// <summary>
        /// Der Pufferspeicher, den die Anlage als Wärmequelle nutzt (<c>WQ_Typ</c> Pufferspeicher);
        /// 0 ohne solche Quelle. Mit einer Projekt-ID über 0 zählt nur eine Anlage dieses Projekts.
        /// </summary>
        public static int QuellPufferDerAnlage(int idProjekt, int idAnlage)
        {
            if (idAnlage <= 0) return 0;
            DataTable? dt = StilleDb.Tabelle("SELECT * FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?",
                new DbParam("?", idAnlage));
            if (dt == null || dt.Rows.Count == 0) return 0;
            DataRow r = dt.Rows[0];
            if (idProjekt > 0 && StilleDb.Zahl(StilleDb.Feld(r, "ID_Projekt")) != idProjekt) return 0;
            if (!string.Equals((StilleDb.Text(StilleDb.Feld(r, "WQ_Typ")) ?? "").Trim(), "Pufferspeicher", StringComparison.Ordinal))
                return 0;
            return Math.Max(0, StilleDb.Zahl(StilleDb.Feld(r, "WQ_ID_Puffer")));
        }

        /// <summary>
        /// Prüft, ob die Anlage den Pufferspeicher als Wärmequelle nutzen darf: der Speicher gehört
        /// zum Projekt, und die Anlage lädt ihn nicht selbst (weder als Senke noch im Speicherverbund).
        /// </summary>
        public static Quellbefund QuellePruefen(int idProjekt, int idAnlage, int idPuffer)
        {
            PufferInfo? p = PufferLesen(idPuffer);
            if (p == null || (idProjekt > 0 && p.ID_Projekt != idProjekt))
                return new Quellbefund(MyResource.Resource.SOK_MSG_QUELLE_FREMD);
            if (Anzahl("SELECT COUNT(*) FROM \"Z_AnlageSenke\" WHERE \"ID_Anlage\" = ? AND \"ID_Puffer\" = ?", idAnlage, idPuffer) > 0)
                return new Quellbefund(MyResource.Resource.SIM_QUELLE_GLEICH_EIGENE_SENKE);
            if (Anzahl("SELECT COUNT(*) FROM \"Z_AnlagePufferVerbund\" WHERE \"ID_Anlage\" = ? AND \"ID_Puffer\" = ?", idAnlage, idPuffer) > 0)
                return new Quellbefund(MyResource.Resource.SIM_QUELLE_IM_EIGENEN_VERBUND);
            return new Quellbefund(null);
        }

        private static int Anzahl(string sql, int idAnlage, int idPuffer)
            => StilleDb.Zahl(StilleDb.Scalar(sql, new DbParam("?", idAnlage), new DbParam("?", idPuffer)));

        private static PufferInfo AusZeile(DataRow r)
        {
            var p = new PufferInfo
            {
                ID = StilleDb.Zahl(StilleDb.Feld(r, "ID")),
                ID_Projekt = StilleDb.Zahl(StilleDb.Feld(r, "ID_Projekt")),
                Bezeichner = StilleDb.Text(StilleDb.Feld(r, "Bezeichner")) ?? "",
                Verwendung = (StilleDb.Text(StilleDb.Feld(r, "Verwendung")) ?? "").Trim(),
                Nutzung_Heizung = StilleDb.Zahl(StilleDb.Feld(r, "Nutzung_Heizung")) != 0,
                Nutzung_Brauchwasser = StilleDb.Zahl(StilleDb.Feld(r, "Nutzung_Brauchwasser")) != 0,
                Gesamtvolumen = StilleDb.Kommazahl(StilleDb.Feld(r, "Gesamtvolumen")),
                Vorlauf = StilleDb.Zahl(StilleDb.Feld(r, "Vorlauf")),
                Ruecklauf = StilleDb.Zahl(StilleDb.Feld(r, "Ruecklauf")),
                Bereitschaftsverluste = StilleDb.Kommazahl(StilleDb.Feld(r, "Bereitschaftsverluste")),
                SchwelleEin = StilleDb.Kommazahl(StilleDb.Feld(r, "Schwelle_Ein"), SCHWELLE_EIN_VORGABE),
                SchwelleAus = StilleDb.Kommazahl(StilleDb.Feld(r, "Schwelle_Aus"), SCHWELLE_AUS_VORGABE),
            };
            return p;
        }
    }
}
