/*
 * Checks and saves the cooling delivery rows, one per target sink, of one plant.
 * KaeltesenkenPruefen reads the plant head and then walks the rows, collecting errors that block
 * saving and warnings that only inform. KaeltesenkenSpeichern runs that check first and writes
 * only when no error was found. KopplungszieleOhneLieferzeile lists coupling targets of the plant
 * that no delivery row covers, both as part of the check and on its own. Messages come from
 * resources and are formatted in the current culture.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Ergebnis einer Kältelieferprüfung: Fehler und Warnungen.</summary>
    public sealed class KaeltesenkenPruefung
    {
        /// <summary>
        /// Only errors decide the result; warnings never block saving.
        /// </summary>
        public bool InOrdnung => Fehler.Count == 0;
        public List<string> Fehler { get; } = new List<string>();
        public List<string> Warnungen { get; } = new List<string>();
    }

    /// <summary>
    /// Prüfung und Sicherung der Kältelieferzeilen einer Anlage.
    /// </summary>
    public static class KaeltesenkenCtrl
    {
        // ------------------------------------------------------------ Prüfung

        /// <summary>
        /// Prüft die Kältelieferzeilen einer Anlage. Die Prüfung schreibt nichts.
        /// </summary>
        /// <remarks>
        /// <list type="bullet">
        /// <item><description>Ziel benennt eine Senke.</description></item>
        /// <item><description>Puffer-Kälteliefersenken tragen einen für das Projekt wählbaren Kältespeicher, der nicht Quelle eines Pufferspeichers ist.</description></item>
        /// <item><description>Jede Senke höchstens einmal.</description></item>
        /// </list>
        /// </remarks>
        public static KaeltesenkenPruefung KaeltesenkenPruefen(int idAnlage, IReadOnlyList<Z_AnlageSenkeModel> zeilen)
        {
            var erg = new KaeltesenkenPruefung();
            // A null list counts as empty and null entries are dropped, so the row numbers in
            // messages count only real rows.
            var liste = (zeilen ?? Array.Empty<Z_AnlageSenkeModel>()).Where(z => z != null).ToList();

            // Without the sink column no further check makes sense, so this single error is
            // returned at once.
            if (!KaeltelieferungSchema.SenkenspalteVorhanden())
            {
                erg.Fehler.Add(SchemaFehlt());
                return erg;
            }

            var kopf = KopfLesen(idAnlage);
            if (kopf == null)
            {
                erg.Fehler.Add(WindowsFormsApplication1.MyResource.Resource.KSL_MSG_ANLAGE_FEHLT);
                return erg;
            }

            // An empty list is valid even for a plant without cooling, and no coupling warnings
            // are produced for it.
            if (liste.Count == 0)
            {
                return erg;
            }

            // A plant without cooling function is an error, but the loop still runs so all other
            // errors are reported together.
            if (!kopf.MitKuehlfunktion)
            {
                erg.Fehler.Add(Format(WindowsFormsApplication1.MyResource.Resource.KSL_MSG_OHNE_KUEHLFUNKTION, kopf.Bezeichner));
            }

            var wahlen = Z_ProjektKaeltebedarfCtrl.WaehlbareKaeltespeicher(kopf.IdProjekt);
            var gesehen = new HashSet<string>(StringComparer.Ordinal);
            var nr = 0;

            foreach (var z in liste)
            {
                // nr is the 1-based position among non-null rows and appears only in the message
                // about an unusable storage.
                nr++;
                // A null target becomes empty and surrounding spaces are trimmed, so "
                // Raumkuehlung" and "Raumkuehlung" count as the same sink.
                var ziel = (z.Ziel ?? "").Trim();
                if (!KaeltelieferungSchema.IstSenke(ziel))
                {
                    erg.Fehler.Add(WindowsFormsApplication1.MyResource.Resource.KSL_MSG_ZIEL_UNGUELTIG);
                    continue;
                }

                var puffer = string.Equals(ziel, "PufferKaelte", StringComparison.Ordinal);
                string name;
                if (puffer)
                {
                    var wahl = wahlen.FirstOrDefault(w => w.Id == z.ID_Puffer);
                    // A missing or non-selectable storage ends the row here, so it is neither
                    // duplicate-checked nor warned about.
                    if (z.ID_Puffer <= 0 || wahl == null)
                    {
                        erg.Fehler.Add(Format(WindowsFormsApplication1.MyResource.Resource.KSL_MSG_SPEICHER_NICHT_KAELTE,
                            nr.ToString(CultureInfo.CurrentCulture)));
                        continue;
                    }
                    name = Format(WindowsFormsApplication1.MyResource.Resource.KSL_SENKE_SPEICHER, wahl.Bezeichner);
                    // Being the source of a buffer plant is an error, yet the row still goes
                    // through the duplicate check below.
                    if (IstQuellspeicher(kopf.IdProjekt, z.ID_Puffer))
                    {
                        erg.Fehler.Add(Format(WindowsFormsApplication1.MyResource.Resource.KSL_MSG_SPEICHER_QUELLE, wahl.Bezeichner));
                    }
                }
                else
                {
                    name = SenkenName(ziel);
                }

                // Puffer je Speicher: zwei Speicherzeilen sind verschiedene Senken.
                var schluessel = puffer
                    ? ziel + "#" + z.ID_Puffer.ToString(CultureInfo.InvariantCulture)
                    : ziel;
                // Example: keys "PufferKaelte#5" and "PufferKaelte#7" are different sinks, but two
                // "Raumkuehlung" rows give the same key and the second is reported as a duplicate.
                if (!gesehen.Add(schluessel))
                {
                    erg.Fehler.Add(Format(WindowsFormsApplication1.MyResource.Resource.KSL_MSG_DOPPELT, name));
                    continue;
                }

                // Only non-buffer sinks get the missing-demand warning; buffer rows are judged by
                // their storage alone.
                if (!puffer && !BedarfVorhanden(kopf.IdProjekt, ziel))
                {
                    erg.Warnungen.Add(Format(WindowsFormsApplication1.MyResource.Resource.KSL_WARN_SENKE_OHNE_BEDARF, name));
                }
            }

            // Coupling targets are compared against the filtered rows being checked, not against
            // the rows already stored.
            foreach (var z in KopplungszieleOhneLieferzeile(
                KaeltemaschineAnlageCtrl.KopplungszieleLesen(idAnlage), liste))
            {
                erg.Warnungen.Add(Format(WindowsFormsApplication1.MyResource.Resource.KSL_WARN_KOPPLUNGSZIEL_OHNE_LIEFERZEILE,
                    SenkenName((z.Ziel ?? "").Trim())));
            }
            return erg;
        }

        /// <summary>
        /// Prüft und sichert die Kältelieferzeilen der Anlage.
        /// </summary>
        public static KaeltesenkenPruefung KaeltesenkenSpeichern(int idAnlage, IReadOnlyList<Z_AnlageSenkeModel> zeilen)
        {
            // The write happens only after a clean check, so invalid rows are never stored.
            var erg = KaeltesenkenPruefen(idAnlage, zeilen);
            if (!erg.InOrdnung)
            {
                return erg;
            }
            // The list is filtered again the same way as in the check, so exactly the checked rows
            // are written.
            var liste = (zeilen ?? Array.Empty<Z_AnlageSenkeModel>()).Where(z => z != null).ToList();
            // A failed write adds one error, and the warnings from the check are kept in the
            // result.
            if (!new Z_AnlageSenkeCtrl().SchreibenKaelteJeAnlage(idAnlage, liste))
            {
                erg.Fehler.Add(WindowsFormsApplication1.MyResource.Resource.KSL_MSG_NICHT_GESPEICHERT);
            }
            return erg;
        }

        // ------------------------------------------------------------ Kopplungsziele

        /// <summary>
        /// Kopplungsziele der Anlage ohne Kältelieferzeile.
        /// </summary>
        public static List<Z_AnlageSenkeModel> KopplungszieleOhneLieferzeile(int idAnlage)
            => KopplungszieleOhneLieferzeile(KaeltemaschineAnlageCtrl.KopplungszieleLesen(idAnlage),
                new Z_AnlageSenkeCtrl().LesenKaelteJeAnlage(idAnlage));

        /// <summary>Kältekopplungsziele, deren Senke in keiner Lieferzeile steht; ohne Lieferzeilen leer.</summary>
        /// <param name="ziele">Kopplungsziele der Anlage.</param>
        /// <param name="lieferzeilen">Die Lieferzeilen der Anlage.</param>
        public static List<Z_AnlageSenkeModel> KopplungszieleOhneLieferzeile(
            Kopplungsziele ziele, IReadOnlyList<Z_AnlageSenkeModel> lieferzeilen)
        {
            var fehlend = new List<Z_AnlageSenkeModel>();
            // Null input or no non-null delivery row gives an empty list, so a plant without
            // delivery rows reports no uncovered target.
            if (ziele == null || lieferzeilen == null
                || lieferzeilen.Count(z => z != null) == 0)
            {
                return fehlend;
            }

            // Targets are compared trimmed and ordinally, matching how the check builds its sink
            // names.
            var senken = new HashSet<string>(
                lieferzeilen.Where(z => z != null).Select(z => (z.Ziel ?? "").Trim()), StringComparer.Ordinal);
            foreach (var z in ziele.Kaelteziele)
            {
                if (z != null && !senken.Contains((z.Ziel ?? "").Trim()))
                {
                    fehlend.Add(z);
                }
            }
            return fehlend;
        }

        /// <summary>Senkenstichwort als angezeigter Name.</summary>
        public static string SenkenName(string ziel)
        {
            // Only the two known keywords map to resource names; any other value comes back
            // unchanged, and null becomes empty.
            if (string.Equals(ziel, "Raumkuehlung", StringComparison.Ordinal))
            {
                return WindowsFormsApplication1.MyResource.Resource.KSL_SENKE_RAUM;
            }
            if (string.Equals(ziel, "Prozesskaelte", StringComparison.Ordinal))
            {
                return WindowsFormsApplication1.MyResource.Resource.KSL_SENKE_PROZESS;
            }
            return ziel ?? "";
        }

        // ------------------------------------------------------------ Daten

        private sealed class Anlagenkopf
        {
            public int IdProjekt;
            public string Bezeichner = "";
            public bool MitKuehlfunktion;
        }

        private static Anlagenkopf KopfLesen(int idAnlage)
        {
            // A non-positive id returns null without touching the database, and the caller reports
            // the plant as missing.
            if (idAnlage <= 0)
            {
                return null;
            }

            var tab = StilleDb.Tabelle(
                "SELECT a.ID_Projekt, a.Bezeichner, a.ID_Type, a.ID_WP " +
                "FROM Tab_Energieanlagen a WHERE a.ID = ?",
                StilleDb.Par("@anl", DbParamTyp.Integer, idAnlage));
            if (tab == null || tab.Rows.Count == 0)
            {
                return null;
            }

            var r = tab.Rows[0];
            // Fields are read with 0 as the default, so a missing type leaves the cooling flag
            // false.
            var type = StilleDb.Zahl(StilleDb.Feld(r, "ID_Type"), 0);
            var erg = new Anlagenkopf
            {
                IdProjekt = StilleDb.Zahl(StilleDb.Feld(r, "ID_Projekt"), 0),
                Bezeichner = StilleDb.Text(StilleDb.Feld(r, "Bezeichner"))
            };

            // Only these two types can have a cooling function; any other type keeps
            // MitKuehlfunktion false.
            if (type == 13) // K-Maschine
            {
                erg.MitKuehlfunktion = true;
            }
            else if (type == 1) // WP
            {
                var wp = StilleDb.Zahl(StilleDb.Feld(r, "ID_WP"), 0);
                // A heat pump counts only with a positive reference whose Kuehlbetrieb value is
                // exactly 1.
                erg.MitKuehlfunktion = wp > 0 && StilleDb.Zahl(
                    StilleDb.Scalar("SELECT Kuehlbetrieb FROM Tab_WP WHERE ID = ?",
                        StilleDb.Par("@wp", DbParamTyp.Integer, wp)), 0) == 1;
            }
            return erg;
        }

        /// <summary>Der Puffer ist Quelle einer <c>Pufferspeicher</c>-Anlage des Projekts.</summary>
        private static bool IstQuellspeicher(int idProjekt, int idPuffer)
            => StilleDb.Zahl(StilleDb.Scalar(
                "SELECT COUNT(*) FROM Tab_Energieanlagen WHERE ID_Projekt = ? AND WQ_Typ = ? AND WQ_ID_Puffer = ?",
                StilleDb.Par("@proj", DbParamTyp.Integer, idProjekt),
                StilleDb.Par("@typ", DbParamTyp.VarWChar, "Pufferspeicher"),
                StilleDb.Par("@puf", DbParamTyp.Integer, idPuffer)), 0) > 0;

        /// <summary>
        /// Ob das Projekt für die Senke Bedarf hat. Bei Raumkühlung genügt der
        /// Kühlbetrieb der Projekteinstellungen. Bei unlesbarem Schema bleibt die
        /// Warnung stumm – sie ist ein Hinweis, keine Voraussetzung.
        /// </summary>
        private static bool BedarfVorhanden(int idProjekt, string ziel)
        {
            try
            {
                // Process cooling counts rows marked PROZESS in both demand tables, each table
                // only when its schema is readable.
                if (string.Equals(ziel, "Prozesskaelte", StringComparison.Ordinal))
                {
                    return Zeilen("Z_Projekt_Kaeltebedarf", KaelteArtSchema.ProfilLesbar(), idProjekt, "PROZESS")
                         + Zeilen("Z_ProjektWaermebedarf", KaelteArtSchema.LastgangLesbar(), idProjekt, "PROZESS") > 0;
                }
                // For room cooling, the project's cooling setting equal to 1 already counts as
                // demand, before any row is counted.
                if (StilleDb.Zahl(StilleDb.Scalar(
                        "SELECT Kuehlbetrieb FROM Tab_Einstellungen WHERE ID_Projekt = ?",
                        StilleDb.Par("@proj", DbParamTyp.Integer, idProjekt)), 0) == 1)
                {
                    return true;
                }
                return Zeilen("Z_Projekt_Kaeltebedarf", KaelteArtSchema.ProfilLesbar(), idProjekt, "RAUM") > 0;
            }
            catch (Exception)
            {
                // Any failure returns true, which suppresses the warning instead of failing the
                // check.
                return true;
            }
        }

        /// <summary>
        /// An unreadable table counts as zero rows without running a query; the table name goes
        /// into the SQL quoted, while project and kind are parameters.
        /// </summary>
        private static int Zeilen(string tabelle, bool lesbar, int idProjekt, string art)
        {
            if (!lesbar)
            {
                return 0;
            }
            return StilleDb.Zahl(StilleDb.Scalar(
                "SELECT COUNT(*) FROM \"" + tabelle + "\" WHERE ID_Projekt = ? AND Kaelte_Art = ?",
                StilleDb.Par("@proj", DbParamTyp.Integer, idProjekt),
                StilleDb.Par("@art", DbParamTyp.VarWChar, art)), 0);
        }

        /// <summary>
        /// The schema message is filled with a fixed number written in invariant culture.
        /// </summary>
        private static string SchemaFehlt()
            => Format(WindowsFormsApplication1.MyResource.Resource.KSL_MSG_SCHEMA_FEHLT,
                     259.ToString(CultureInfo.InvariantCulture));

        /// <summary>Platzhalter-Muster mit <c>{0}</c>.</summary>
        private static string Format(string muster, string wert)
            => string.Format(CultureInfo.CurrentCulture, muster, wert);
    }
}
