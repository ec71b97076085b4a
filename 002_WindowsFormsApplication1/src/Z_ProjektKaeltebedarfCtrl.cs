using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kältebedarfe eines Projekts (<c>Z_Projekt_Kaeltebedarf</c>) und die Kühlzeilen seiner
    /// Lastgänge (<c>Z_ProjektWaermebedarf</c>): die Prüfung der Deckung (zentral oder über ein
    /// Split-Gerät mit fester oder linearer Leistungszahl) und die wählbaren Kältespeicher.
    /// </summary>
    public static class Z_ProjektKaeltebedarfCtrl
    {
        public const string DECKUNG_ZENTRAL = "zentral";
        public const string DECKUNG_SPLIT = "split";
        public const string EERWEG_FEST = "fest";
        public const string EERWEG_LINEAR = "linear";

        /// <summary>Der Kanal der Lastgangzeilen, die gekühlt werden.</summary>
        public const string KANAL_KUEHLUNG = "Kuehlung";

        /// <summary>Die Grenzen der Leistungszahl und der Außentemperatur der Stützpunkte.</summary>
        public const double EER_MIN = 1.0, EER_MAX = 20.0, TAUSSEN_MIN = -30.0, TAUSSEN_MAX = 50.0;

        /// <summary>Ein Kältespeicher, an den Prozesskälte gebunden werden kann.</summary>
        public sealed record Kaeltespeicherwahl(int Id, string Bezeichner);

        /// <summary>Die Deckung einer Kältebedarfszeile prüfen; <c>null</c>, wenn sie passt.</summary>
        public static string Deckungspruefung(Z_ProjektKaeltebedarfModel z)
            => z == null ? null : Deckungspruefung(z.Deckung, z.EerWeg, z.Eer1, z.Taussen1, z.Eer2, z.Taussen2);

        /// <summary>Die Deckung einer Kühlzeile des Lastgangs prüfen; <c>null</c>, wenn sie passt.</summary>
        public static string Deckungspruefung(Z_ProjWaermebedarfModel w)
            => w == null ? null : Deckungspruefung(w.Deckung, w.EerWeg, w.Eer1, w.Taussen1, w.Eer2, w.Taussen2);

        /// <summary>
        /// Die Regeln der Deckung: leer oder "zentral" passt immer; "split" braucht einen
        /// EER-Weg "fest" oder "linear" und die Leistungszahl des ersten Stützpunkts (1 bis 20),
        /// "linear" dazu beide Außentemperaturen (−30 bis 50 °C, verschieden) und die zweite
        /// Leistungszahl. Jede andere Deckung ist unbekannt.
        /// </summary>
        internal static string Deckungspruefung(string deckung, string eerWeg, double? eer1, double? taussen1,
            double? eer2, double? taussen2)
        {
            string art = (deckung ?? "").Trim();
            if (art.Length == 0 || art == DECKUNG_ZENTRAL) return null;
            if (art != DECKUNG_SPLIT)
                return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.KAELTEBEDARF_PRUEF_DECKUNG_UNBEKANNT, art);
            string weg = (eerWeg ?? "").Trim();
            if (weg != EERWEG_FEST && weg != EERWEG_LINEAR) return MyResource.Resource.KAELTEBEDARF_PRUEF_EERWEG_FEHLT;
            if (!Im(eer1, EER_MIN, EER_MAX)) return Bereich(MyResource.Resource.KAELTEBEDARF_PRUEF_EER1, EER_MIN, EER_MAX);
            if (weg == EERWEG_FEST) return null;
            if (!Im(taussen1, TAUSSEN_MIN, TAUSSEN_MAX)) return Bereich(MyResource.Resource.KAELTEBEDARF_PRUEF_TAUSSEN1, TAUSSEN_MIN, TAUSSEN_MAX);
            if (!Im(eer2, EER_MIN, EER_MAX)) return Bereich(MyResource.Resource.KAELTEBEDARF_PRUEF_EER2, EER_MIN, EER_MAX);
            if (!Im(taussen2, TAUSSEN_MIN, TAUSSEN_MAX)) return Bereich(MyResource.Resource.KAELTEBEDARF_PRUEF_TAUSSEN2, TAUSSEN_MIN, TAUSSEN_MAX);
            if (taussen1.Value == taussen2.Value) return MyResource.Resource.KAELTEBEDARF_PRUEF_TAUSSEN_GLEICH;
            return null;
        }

        /// <summary>Liegt die Lastgangzeile im Kühlkanal?</summary>
        public static bool IstKuehlkanal(Z_ProjWaermebedarfModel w)
            => w != null && string.Equals((w.Kanal ?? "").Trim(), KANAL_KUEHLUNG, StringComparison.OrdinalIgnoreCase);

        /// <summary>Führen die Lastgangzeilen des Projekts die Deckung (Spalte <c>Deckung</c>)?</summary>
        public static bool LastgangDeckungLesbar() => DataRepository.SpalteVorhanden("Z_ProjektWaermebedarf", "Deckung");

        /// <summary>
        /// Ein Kühllastgang aus seiner Zeile in <c>Z_ProjektWaermebedarf</c> (Spalten wie <see cref="DeckungAusZeile"/>)
        /// mit dem Namen <paramref name="name"/>, im Kühlkanal.
        /// </summary>
        public static Z_ProjWaermebedarfModel LastgangAusZeile(DataRow zeile, string name)
        {
            Z_ProjektKaeltebedarfModel m = DeckungAusZeile(zeile);
            return new Z_ProjWaermebedarfModel
            {
                m_ID_Z = m.ID_Z, m_szBezeichner = name ?? "", Kanal = KANAL_KUEHLUNG, KaelteArt = m.KaelteArt, Deckung = m.Deckung, EerWeg = m.EerWeg,
                Eer1 = m.Eer1, Taussen1 = m.Taussen1, Eer2 = m.Eer2, Taussen2 = m.Taussen2, KuehlIdCarrier = m.KuehlIdCarrier, KuehlEigenerZaehler = m.KuehlEigenerZaehler,
            };
        }

        /// <summary>
        /// Die Deckung einer Zuordnungszeile (<c>Z_Projekt_Kaeltebedarf</c> oder Kühlzeile von
        /// <c>Z_ProjektWaermebedarf</c>) als Modell mit Zuordnung und Kälteart; fehlende Spalten bleiben leer.
        /// </summary>
        public static Z_ProjektKaeltebedarfModel DeckungAusZeile(DataRow zeile)
        {
            double? Wert(string spalte) => StilleDb.Feld(zeile, spalte) is object w ? StilleDb.Kommazahl(w) : (double?)null;
            return new Z_ProjektKaeltebedarfModel
            {
                ID_Z = StilleDb.Zahl(StilleDb.Feld(zeile, "ID")),
                KaelteArt = StilleDb.Text(StilleDb.Feld(zeile, "Kaelte_Art")),
                Deckung = StilleDb.Text(StilleDb.Feld(zeile, "Deckung")),
                EerWeg = StilleDb.Text(StilleDb.Feld(zeile, "EerWeg")),
                Eer1 = Wert("Eer1"), Taussen1 = Wert("Taussen1"), Eer2 = Wert("Eer2"), Taussen2 = Wert("Taussen2"),
                KuehlIdCarrier = StilleDb.Feld(zeile, "Kuehl_CarrierId") is object c ? StilleDb.Zahl(c) : (int?)null,
                KuehlEigenerZaehler = StilleDb.Zahl(StilleDb.Feld(zeile, "Kuehl_EigenerZaehler")) != 0,
            };
        }

        /// <summary>Die Kältespeicher des Projekts (Pufferspeicher mit Verwendung Kälte), nach Bezeichner.</summary>
        public static List<Kaeltespeicherwahl> WaehlbareKaeltespeicher(int idProjekt)
        {
            var liste = new List<Kaeltespeicherwahl>();
            if (idProjekt <= 0 || !DataRepository.SpalteVorhanden("Tab_Pufferspeicher", "Verwendung")) return liste;
            DataTable dt = DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\" FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = ? "
                + "AND \"Verwendung\" = ? ORDER BY \"Bezeichner\", \"ID\"", new DbParam("?", idProjekt), new DbParam("?", "Kaelte"));
            if (dt == null) return liste;
            foreach (DataRow r in dt.Rows)
                liste.Add(new Kaeltespeicherwahl(StilleDb.Zahl(r[0]), StilleDb.Text(r[1]) ?? ""));
            return liste;
        }

        private static bool Im(double? wert, double min, double max)
            => wert is double w && !double.IsNaN(w) && w >= min && w <= max;

        private static string Bereich(string vorlage, double min, double max)
            => string.Format(CultureInfo.CurrentCulture, vorlage, min, max);
    }
}
