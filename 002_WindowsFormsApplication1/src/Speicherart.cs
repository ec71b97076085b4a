using System;
using System.Collections.Generic;
using System.Data;
using static WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Speicherart als Aufgabe des Speichers. Der Faden, an dem alles hängt:
    ///
    ///   die Bauform → die vorgesehene Nutzung → der Aufdruck → die Warnung
    /// </summary>
    internal static class Speicherart
    {
        /// <summary>
        /// Welche Klassen die Speicherart vorgibt; <c>null</c> bei einer unbekannten Art (der
        /// Speicher bleibt dann ungewarnt).
        /// </summary>
        public static SpeicherNutzung? VorgeseheneNutzung(string speichertyp)
        {
            // Null becomes empty and surrounding spaces are dropped, so " pufferspeicher " still
            // matches, since Gleich also ignores case.
            string art = (speichertyp ?? "").Trim();
            if (Gleich(art, "Pufferspeicher")) return SpeicherNutzung.Heizung;
            if (Gleich(art, "Trinkwasserspeicher")) return SpeicherNutzung.Brauchwasser;
            // Kombispeicher and Solarspeicher provide the same two classes, and no type provides
            // Kälte.
            if (Gleich(art, "Kombispeicher")) return SpeicherNutzung.Heizung | SpeicherNutzung.Brauchwasser;
            if (Gleich(art, "Solarspeicher")) return SpeicherNutzung.Heizung | SpeicherNutzung.Brauchwasser;
            if (Gleich(art, "Prozesswaermespeicher")) return SpeicherNutzung.Prozess;
            return null;
        }

        /// <summary>
        /// Die Klassen, die die Nutzung über das hinaus beansprucht, was die Speicherart vorgibt.
        /// Bei einer unbekannten Art ohne Befund.
        /// </summary>
        public static SpeicherNutzung NichtVorgesehen(string speichertyp, SpeicherNutzung nutzung)
        {
            SpeicherNutzung? vorgesehen = VorgeseheneNutzung(speichertyp);
            // Only the claimed bits outside the provided ones remain. Example: a Pufferspeicher
            // (Heizung) claimed as Heizung|Prozess yields Prozess. An unknown type always yields
            // Keine, so it is never warned about.
            return vorgesehen == null ? SpeicherNutzung.Keine : nutzung & ~vorgesehen.Value;
        }

        /// <summary>
        /// Die Nutzung aus einem Klassen-Set (leer bei keinem Set).
        /// </summary>
        public static SpeicherNutzung AusKlassenSet(PufferSpCtrl.KlassenSet set)
        {
            // Kälte is not carried into the use flags; Warnung handles it separately.
            if (set == null) return SpeicherNutzung.Keine;
            SpeicherNutzung nutzung = SpeicherNutzung.Keine;
            if (set.Heizung) nutzung |= SpeicherNutzung.Heizung;
            if (set.Brauchwasser) nutzung |= SpeicherNutzung.Brauchwasser;
            if (set.Prozess) nutzung |= SpeicherNutzung.Prozess;
            return nutzung;
        }

        /// <summary>
        /// Der Aufdruck einer Speicherart. Ausweichwert: der Wert selbst, ist so nie null.
        /// </summary>
        public static string Anzeige(string speichertyp)
        {
            string art = (speichertyp ?? "").Trim();
            if (Gleich(art, "Solarspeicher")) return PSP_SPEICHERTYP_ANZEIGE_SOLAR;
            if (Gleich(art, "Pufferspeicher")) return PSP_SPEICHERTYP_ANZEIGE_PUFFER;
            if (Gleich(art, "Kombispeicher")) return PSP_SPEICHERTYP_ANZEIGE_KOMBI;
            if (Gleich(art, "Trinkwasserspeicher")) return PSP_SPEICHERTYP_ANZEIGE_TRINKWASSER;
            if (Gleich(art, "Prozesswaermespeicher")) return PSP_SPEICHERTYP_ANZEIGE_PROZESS;
            // The fallback is the untrimmed input, not the trimmed value used for matching.
            return speichertyp ?? "";
        }

        /// <summary>
        /// Die kurzen Nutzungs-Zeichen für eine Klassen-Grid-Zelle, je durch Leerzeichen
        /// getrennt; <see cref="string.Empty"/> bei keiner Klasse.
        /// </summary>
        public static string Kurzzeichen(PufferSpCtrl.KlassenSet set)
        {
            if (set == null) return "";
            var teile = new List<string>();
            if (set.Heizung) teile.Add(PSP_NUTZUNG_KURZ_HEIZUNG);
            if (set.Brauchwasser) teile.Add(PSP_NUTZUNG_KURZ_BRAUCHWASSER);
            if (set.Prozess) teile.Add(PSP_NUTZUNG_KURZ_PROZESS);
            if (set.Kaelte) teile.Add(PSP_NUTZUNG_KURZ_KAELTE);
            // The order is fixed as Heizung, Brauchwasser, Prozess, Kälte, and a set without
            // classes gives an empty string.
            return string.Join(" ", teile);
        }

        /// <summary>
        /// Die Nutzung als Anzeige, wie sie Warnkriterien für ein Klassen-Set bildet.
        /// </summary>
        public static string NutzungAnzeige(SpeicherNutzung nutzung)
        {
            // Only the three flags are passed on, so the text matches the set form that
            // Warnkriterien displays.
            return Warnkriterien.KlassenSetAnzeige(new PufferSpCtrl.KlassenSet(
                (nutzung & SpeicherNutzung.Heizung) != 0,
                (nutzung & SpeicherNutzung.Brauchwasser) != 0,
                (nutzung & SpeicherNutzung.Prozess) != 0));
        }

        public static string NutzungAnzeige(PufferSpCtrl.KlassenSet set)
        {
            return Warnkriterien.KlassenSetAnzeige(set);
        }

        /// <summary>
        /// Die Warnung als Text: die überzähligen Klassen genannt mit der Art. Marken:
        /// <c>{0}</c> der Name · <c>{1}</c> die Art · <c>{2}</c> die Sollnutzung · <c>{3}</c> die
        /// überzähligen Klassen. Leer, wenn es nichts zu warnen gibt oder Kälte gesetzt ist.
        /// </summary>
        public static string Warnung(string name, string speichertyp, PufferSpCtrl.KlassenSet set)
        {
            // A set with Kälte is never warned about, whatever its other classes.
            if (set == null || set.Kaelte) return "";
            SpeicherNutzung ueberzaehlig = NichtVorgesehen(speichertyp, AusKlassenSet(set));
            if (ueberzaehlig == SpeicherNutzung.Keine) return "";
            string formatText = SIMWARN_W2_BAUFORM_WIDERSPRUCH;
            // Value cannot fail here, because a non-empty excess only arises for a known type;
            // NichtVorgesehen returns Keine otherwise.
            return string.Format(
                formatText,
                string.IsNullOrEmpty(name) ? PSP_BEZEICHNER_ERSATZ : name,
                Anzeige(speichertyp),
                NutzungAnzeige(VorgeseheneNutzung(speichertyp).Value),
                NutzungAnzeige(ueberzaehlig));
        }

        /// <summary>
        /// Der Projektbestand: die Pufferspeicher-Kopien je ID (leer bei keinem Projekt oder
        /// ohne Tabelle). Eine ID zählt nur einmal.
        /// </summary>
        public static Dictionary<int, Projektkopie> JeProjekt(int idProjekt)
        {
            var kopien = new Dictionary<int, Projektkopie>();
            // A non-positive project ID skips the query entirely.
            if (idProjekt <= 0) return kopien;
            DataTable tab = StilleDb.Tabelle(
                "SELECT * FROM Tab_Pufferspeicher WHERE ID_Projekt = ?",
                StilleDb.Par("@proj", DbParamTyp.Integer, idProjekt));
            if (tab == null) return kopien;
            foreach (DataRow zeile in tab.Rows)
            {
                int id = StilleDb.Zahl(StilleDb.Feld(zeile, "ID"), 0);
                // Rows without a usable ID are skipped, and for a repeated ID the first row read
                // is kept.
                if (id <= 0 || kopien.ContainsKey(id)) continue;
                kopien[id] = new Projektkopie(id,
                    StilleDb.Text(StilleDb.Feld(zeile, "Speichertyp")).Trim(),
                    PufferSpCtrl.KlassenSetAusZeile(zeile));
            }
            return kopien;
        }

        /// <summary>
        /// Die Zeilengaben (Spalte/Kurzzeichen/Titel/Warnung) eines Speichers.
        /// </summary>
        public static Zeilenangaben Angaben(string name, string speichertyp, PufferSpCtrl.KlassenSet set)
        {
            // Without a set only the type column is filled, so no warning can arise.
            if (set == null) return new Zeilenangaben(Anzeige(speichertyp), "", "", "");
            return new Zeilenangaben(
                Anzeige(speichertyp),
                Kurzzeichen(set),
                string.Format(PSP_NUTZUNG_TITEL, NutzungAnzeige(set)),
                Warnung(name, speichertyp, set));
        }

        /// <summary>
        /// Die Projektkopie eines Pufferspeicher-Datensatzes als Angaben (leer bei keinem Satz).
        /// </summary>
        public static Zeilenangaben ProjektkopieLesen(int idPuffer)
        {
            if (idPuffer <= 0) return Zeilenangaben.Leer;
            DataTable tab = StilleDb.Tabelle(
                "SELECT * FROM Tab_Pufferspeicher WHERE ID = ?",
                StilleDb.Par("@id", DbParamTyp.Integer, idPuffer));
            if (tab == null || tab.Rows.Count == 0) return Zeilenangaben.Leer;
            DataRow zeile = tab.Rows[0];
            return Angaben(
                StilleDb.Text(StilleDb.Feld(zeile, "Bezeichner")),
                StilleDb.Text(StilleDb.Feld(zeile, "Speichertyp")),
                PufferSpCtrl.KlassenSetAusZeile(zeile));
        }

        /// <summary>
        /// Die Art des Stammsatzes als Angaben. Der Stammsatz trägt keine Klassen, daher ganz
        /// ohne Klassen-Set.
        /// </summary>
        public static Zeilenangaben KatalogsatzLesen(int idStamm)
        {
            if (idStamm <= 0) return Zeilenangaben.Leer;
            DataTable tab = StilleDb.Tabelle(
                "SELECT Speichertyp FROM Tab_Pufferspeicher_STAMM WHERE ID = ?",
                StilleDb.Par("@id", DbParamTyp.Integer, idStamm));
            if (tab == null || tab.Rows.Count == 0) return Zeilenangaben.Leer;
            // The master record has no class columns, so the set is null and only the type is
            // shown.
            return Angaben("", StilleDb.Text(StilleDb.Feld(tab.Rows[0], "Speichertyp")), null);
        }

        private static bool Gleich(string a, string b)
        {
            // An ordinal comparison keeps matching independent of the current culture.
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Die Kopie eines Pufferspeicher-Satzes als Wert.
        /// </summary>
        public sealed record Projektkopie(int Id, string Speichertyp, PufferSpCtrl.KlassenSet Set);

        /// <summary>
        /// Die Zeilengaben: <c>Typ</c> die Spalte, <c>Kurz</c> die Zellen-Zeichen,
        /// <c>Titel</c>/<c>Warnung</c> die Sicht-Texte.
        /// </summary>
        public sealed record Zeilenangaben(string Typ, string Kurz, string Titel, string Warnung)
        {
            public static readonly Zeilenangaben Leer = new Zeilenangaben("", "", "", "");
        }
    }
}
