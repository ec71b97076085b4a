using System;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Pufferspeicher eines Projekts (<c>Tab_Pufferspeicher</c>): das Klassen-Set der
    /// Nutzungen (Heizung, Brauchwasser, Prozess, Kälte), der Datensatz einer Projektkopie und die
    /// Bauform Trinkwasserspeicher.
    /// </summary>
    public static partial class PufferSpCtrl
    {
        public const string TABLE = "Tab_Pufferspeicher";

        /// <summary>Die Verwendung eines Kältespeichers.</summary>
        public const string VERWENDUNG_KAELTE = "Kaelte";

        /// <summary>
        /// Die Nutzungen eines Speichers. Ein Kältespeicher trägt nur <see cref="Kaelte"/>; die
        /// drei Wärmenutzungen bleiben dann aus.
        /// </summary>
        public sealed record KlassenSet(bool Heizung, bool Brauchwasser, bool Prozess, bool Kaelte = false)
        {
            /// <summary>Ist keine Nutzung gesetzt?</summary>
            public bool Leer => !Heizung && !Brauchwasser && !Prozess && !Kaelte;

            /// <summary>
            /// Der abgeleitete Wert der Spalte <c>Verwendung</c>: <see cref="VERWENDUNG_KAELTE"/> für
            /// einen Kältespeicher; sonst aus den Nutzungen (Heizung und Brauchwasser: Kombi, nur
            /// Brauchwasser: Brauchwasser, sonst Heizung). <c>WaermesenkeClass.WirksameVerwendung</c>
            /// leitet einen Speicher ohne Eintrag hierüber ab.
            /// </summary>
            public string Verwendung => Kaelte ? VERWENDUNG_KAELTE
                : Brauchwasser ? (Heizung ? SimulationPufferspeicher.VERWENDUNG_KOMBI : SimulationPufferspeicher.VERWENDUNG_BRAUCHWASSER)
                : SimulationPufferspeicher.VERWENDUNG_HEIZUNG;
        }

        /// <summary>
        /// Das Klassen-Set einer Zeile aus <c>Tab_Pufferspeicher</c>: Verwendung "Kaelte" gibt
        /// den Kältespeicher, sonst die Spalten <c>Nutzung_Heizung</c>,
        /// <c>Nutzung_Brauchwasser</c> und <c>Nutzung_Prozess</c>. <c>null</c>, wenn die Zeile
        /// keine dieser Spalten führt oder keine Nutzung gesetzt ist.
        /// </summary>
        public static KlassenSet KlassenSetAusZeile(DataRow zeile)
        {
            if (zeile == null) return null;
            if (string.Equals((StilleDb.Text(StilleDb.Feld(zeile, "Verwendung")) ?? "").Trim(), VERWENDUNG_KAELTE,
                    StringComparison.OrdinalIgnoreCase))
                return new KlassenSet(false, false, false, true);
            object h = StilleDb.Feld(zeile, "Nutzung_Heizung");
            object b = StilleDb.Feld(zeile, "Nutzung_Brauchwasser");
            object p = StilleDb.Feld(zeile, "Nutzung_Prozess");
            if (h == null && b == null && p == null) return null;
            var set = new KlassenSet(StilleDb.Zahl(h) != 0, StilleDb.Zahl(b) != 0, StilleDb.Zahl(p) != 0);
            return set.Leer ? null : set;
        }

        /// <summary>Das Klassen-Set des Puffers; <c>null</c> ohne Puffer oder ohne gesetzte Nutzung.</summary>
        public static KlassenSet KlassenSetLesen(int idPuffer)
        {
            if (idPuffer <= 0 || !DataRepository.TabelleVorhanden(TABLE)) return null;
            DataTable dt = DataRepository.GetDataTable("SELECT * FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ?", new DbParam("?", idPuffer));
            return dt == null || dt.Rows.Count == 0 ? null : KlassenSetAusZeile(dt.Rows[0]);
        }

        /// <summary>
        /// Die Projektkopie des Puffers, wenn sie zum Projekt gehört; sonst <c>null</c>. Spalten,
        /// die die Tabelle nicht führt, behalten die Vorgaben des Modells.
        /// </summary>
        public static PufferSpModel Detail(int idPuffer, int idProjekt)
        {
            if (idPuffer <= 0 || idProjekt <= 0 || !DataRepository.TabelleVorhanden(TABLE)) return null;
            DataTable dt = DataRepository.GetDataTable("SELECT * FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                new DbParam("?", idPuffer), new DbParam("?", idProjekt));
            if (dt == null || dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            var m = new PufferSpModel { ID = idPuffer };
            if (StilleDb.Feld(r, "Bezeichner") is object name) m.Name = StilleDb.Text(name) ?? "";
            if (StilleDb.Feld(r, "Hersteller") is object firma) m.Firma = StilleDb.Text(firma) ?? "";
            if (StilleDb.Feld(r, "Speichertyp") is object typ) m.Speichertyp = (StilleDb.Text(typ) ?? "").Trim();
            if (StilleDb.Feld(r, "Gesamtvolumen") is object vol) m.Gesamtvolumen = (int)Math.Round(StilleDb.Kommazahl(vol), MidpointRounding.AwayFromZero);
            if (StilleDb.Feld(r, "Beschreibung") is object text) m.Beschreibung = StilleDb.Text(text);
            if (StilleDb.Feld(r, "T_Nutz_BW") is object tnutz) m.T_Nutz_BW = StilleDb.Kommazahl(tnutz);
            if (StilleDb.Feld(r, "Ladeleistung_Max") is object lade) m.Ladeleistung_Max = StilleDb.Kommazahl(lade);
            KlassenSet set = KlassenSetAusZeile(r);
            if (set != null && !set.Kaelte)
            {
                m.Nutzung_Heizung = set.Heizung;
                m.Nutzung_Brauchwasser = set.Brauchwasser;
                m.Nutzung_Prozess = set.Prozess;
            }
            return m;
        }

        /// <summary>Ist die Bauform ein Trinkwasserspeicher? Groß- und Kleinschreibung und Ränder zählen nicht.</summary>
        public static bool IstTrinkwasserspeicher(string speichertyp)
            => string.Equals((speichertyp ?? "").Trim(), "Trinkwasserspeicher", StringComparison.OrdinalIgnoreCase);
    }
}
