using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Quellprofile eines Projekts: benannte Wertereihen der Betriebsart Monat (12 Werte), Tag
    /// (365) oder Stunde (8760; die Betriebsart steht in der Spalte <c>Art</c>) für die Wärmequelle einer Wärmepumpe oder die Abwärme am Antrieb
    /// einer Sorptionsmaschine. Eine Zeile je Profil in <c>Tab_Quellprofil</c>; die Werte stehen
    /// der Reihe nach in der Spalte <c>Werte</c>, getrennt durch Semikolon, mit Punkt als
    /// Dezimalzeichen.
    /// </summary>
    public static class QuellprofilCtrl
    {
        public const string TABLE = "Tab_Quellprofil";
        /// <summary>Trennt die Werte in der Spalte Werte.</summary>
        public const char TRENNER = ';';

        public const string BETRIEBSART_MONAT = "Monat";
        public const string BETRIEBSART_TAG = "Tag";
        public const string BETRIEBSART_STUNDE = "Stunde";

        private const int STUNDEN = 8760;
        private static readonly int[] MONATSTAGE = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        /// <summary>Der Kopf eines Quellprofils.</summary>
        public sealed class Kopf
        {
            public int ID;
            public int ID_Projekt;
            public string Bezeichner = "";
            public string Beschreibung = "";
            public string Betriebsart = BETRIEBSART_MONAT;
            /// <summary>Einheit der Werte; leer steht für °C.</summary>
            public string Einheit = "";

            /// <summary>Die Zahl der Werte, die die Betriebsart verlangt; 0 bei unbekannter Betriebsart.</summary>
            public int Werteanzahl => WerteanzahlZu(Betriebsart);

            /// <summary>Meldungen nennen das Profil bei seinem Bezeichner.</summary>
            public override string ToString() => Bezeichner ?? "";
        }

        /// <summary>Die Zahl der Werte je Betriebsart: Monat 12, Tag 365, Stunde 8760, sonst 0.</summary>
        internal static int WerteanzahlZu(string betriebsart) => (betriebsart ?? "").Trim() switch
        {
            BETRIEBSART_MONAT => 12,
            BETRIEBSART_TAG => 365,
            BETRIEBSART_STUNDE => STUNDEN,
            _ => 0
        };

        /// <summary>Der Kopf des Profils; <c>null</c>, wenn es fehlt oder die Tabelle fehlt.</summary>
        public static Kopf Lesen(int id)
        {
            if (id <= 0 || !DataRepository.TabelleVorhanden(TABLE)) return null;
            DataTable dt = DataRepository.GetDataTable("SELECT * FROM \"Tab_Quellprofil\" WHERE \"ID\" = ?", new DbParam("?", id));
            if (dt == null || dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            return new Kopf
            {
                ID = StilleDb.Zahl(StilleDb.Feld(r, "ID")),
                ID_Projekt = StilleDb.Zahl(StilleDb.Feld(r, "ID_Projekt")),
                Bezeichner = StilleDb.Text(StilleDb.Feld(r, "Bezeichner")) ?? "",
                Beschreibung = StilleDb.Text(StilleDb.Feld(r, "Beschreibung")) ?? "",
                Betriebsart = (StilleDb.Text(StilleDb.Feld(r, "Art")) ?? "").Trim(),
                Einheit = (StilleDb.Text(StilleDb.Feld(r, "Einheit")) ?? "").Trim(),
            };
        }

        /// <summary>
        /// Die gespeicherten Werte in ihrer Reihenfolge; leer ohne Profil oder ohne Werte. Ein
        /// Eintrag, der keine Zahl ist, wird NaN, damit die Prüfungen ihn finden.
        /// </summary>
        public static double[] WerteLesen(int id)
        {
            if (id <= 0 || !DataRepository.SpalteVorhanden(TABLE, "Werte")) return Array.Empty<double>();
            object text = DataRepository.ExecuteScalar("SELECT \"Werte\" FROM \"Tab_Quellprofil\" WHERE \"ID\" = ?", new DbParam("?", id));
            return WerteAusText(text == null || text is DBNull ? "" : Convert.ToString(text, CultureInfo.InvariantCulture));
        }

        /// <summary>Die Werte aus dem gespeicherten Text; leerer Text gibt keine Werte.</summary>
        private static double[] WerteAusText(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return Array.Empty<double>();
            string[] teile = text.Split(TRENNER);
            var werte = new double[teile.Length];
            for (int i = 0; i < teile.Length; i++)
                werte[i] = double.TryParse(teile[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double w) ? w : double.NaN;
            return werte;
        }

        /// <summary>
        /// Das Jahresprofil (8760 Stunden) des gespeicherten Profils; <c>null</c>, wenn das Profil
        /// fehlt oder seine Werte nicht zur Betriebsart passen.
        /// </summary>
        public static double[] Jahresprofil(int id)
        {
            var kopf = Lesen(id);
            return kopf == null ? null : Jahresprofil(kopf.Betriebsart, WerteLesen(id));
        }

        /// <summary>
        /// Das Jahresprofil einer Reihe: Monatswerte gelten jede Stunde ihres Monats (Jahr ohne
        /// Schalttag), Tageswerte jede Stunde ihres Tages, Stundenwerte unverändert. <c>null</c>,
        /// wenn die Zahl der Werte nicht zur Betriebsart passt.
        /// </summary>
        public static double[] Jahresprofil(string betriebsart, double[] werte)
        {
            int soll = WerteanzahlZu(betriebsart);
            if (werte == null || soll == 0 || werte.Length != soll) return null;
            var jahr = new double[STUNDEN];
            switch ((betriebsart ?? "").Trim())
            {
                case BETRIEBSART_MONAT:
                    int stunde = 0;
                    for (int m = 0; m < 12; m++)
                        for (int h = 0; h < MONATSTAGE[m] * 24; h++) jahr[stunde++] = werte[m];
                    break;
                case BETRIEBSART_TAG:
                    for (int s = 0; s < STUNDEN; s++) jahr[s] = werte[s / 24];
                    break;
                default:
                    Array.Copy(werte, jahr, STUNDEN);
                    break;
            }
            return jahr;
        }
    }
}
