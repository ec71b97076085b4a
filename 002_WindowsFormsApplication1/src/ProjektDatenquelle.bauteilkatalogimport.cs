using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Bedarf;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben des Bauteilkatalog-Imports (<c>BAUTEILKATALOG_IMPORT</c>): die Probe und die
    /// Übernahme über <see cref="BauteilkatalogImport"/>, der Nachtrag der Staffel über
    /// <see cref="BauteilkatalogNachtrag"/>. Der Katalog ist ein Ordner von CSV-Dateien; die Maske
    /// nimmt seinen Pfad aus der Dateiwahl des Programms (<see cref="Dienste.Datei"/>), eine der
    /// Dateien genügt.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Probe, Übernahme und Nachtrag; <c>null</c> ohne Datenbank.</summary>
        public IReadOnlyDictionary<string, object?>? BauteilkatalogImportGaben()
        {
            if (!DataRepository.DatenbankVorhanden()) return null;
            return new Dictionary<string, object?>
            {
                ["Waehlen"] = (Func<string, Task<string?>>)(async filter => await Dienste.Datei.Oeffnen(R.BKI_TITEL, filter)),
                ["Vorschau"] = (Func<string, BauteilkatalogVorschauDaten>)(pfad => Bauteilkatalogvorschau(BauteilkatalogImport.Vorschau(pfad))),
                ["Uebernehmen"] = (Func<string, BauteilkatalogImportErgebnis>)(pfad => Bauteilkatalogergebnis(BauteilkatalogImport.Uebernehmen(pfad))),
                ["NachtragVorschau"] = (Func<BauteilkatalogImportErgebnis>)(() => Nachtragsergebnis(BauteilkatalogNachtrag.Vorschau())),
                ["Nachtrag"] = (Func<BauteilkatalogImportErgebnis>)(() => Nachtragsergebnis(BauteilkatalogNachtrag.Ausfuehren())),
            };
        }

        /// <summary>
        /// Die Probe für die Maske: je Satzart eine Zeile der Zählung, die Gründe der Ablehnung je
        /// Satzart, die ungedeuteten Codes mit ihrer Anzahl und die Hinweiszeilen, diese nur, wo
        /// es etwas zu melden gibt.
        /// </summary>
        internal static BauteilkatalogVorschauDaten Bauteilkatalogvorschau(BauteilkatalogVorschau v)
        {
            var arten = new (string Satzart, BauteilkatalogZaehlung Z)[]
            {
                (R.BKI_ART_BAUSTOFFE, v.Baustoffe), (R.BKI_ART_AUFBAUTEN, v.Aufbauten),
                (R.BKI_ART_SCHICHTEN, v.Schichten), (R.BKI_ART_ABSCHNITTE, v.Abschnitte),
            };
            var zeilen = arten.Select(a => new BauteilkatalogVorschauZeile(a.Satzart, a.Z.Neu, a.Z.MitKatalog, a.Z.InQuelle, a.Z.Wiedererkannt, a.Z.Abgelehnt)).ToList();
            var gruende = arten.SelectMany(a => a.Z.Gruende.Select(g => a.Satzart + ": " + g.Key + " (" + Anzahl(g.Value) + ")")).ToList();
            var codes = v.CodesOhneDeutung.Select(c => c.Key + " (" + Anzahl(c.Value) + ")").ToList();
            var gliederung = v.BaustoffGliederung.Select(g => R.BKI_ART_BAUSTOFFE + ": " + g.Key + " (" + Anzahl(g.Value) + ")")
                .Concat(v.AufbauGliederung.Select(g => R.BKI_ART_AUFBAUTEN + ": " + g.Key + " (" + Anzahl(g.Value) + ")")).ToList();
            var r = v.Richtung;
            string richtung = Formatiert(R.BKI_RICHTUNG, Anzahl(r.Paare), Anzahl(r.DaemmungHinten), Anzahl(r.UGeprueft),
                r.MedianVerhaeltnis?.ToString("0.00", CultureInfo.CurrentCulture) ?? "–",
                r.AnteilAusserhalb?.ToString("P0", CultureInfo.CurrentCulture) ?? "–");
            int haustechnik = v.HaustechnikBaustoffe + v.HaustechnikAufbauten;
            int baualter = v.BaualterSicher + v.BaualterSpanne + v.BaualterUBand + v.BaualterUnbekannt;
            return new BauteilkatalogVorschauDaten(
                v.Abgelehnt, v.Quelle, zeilen, v.Gekennzeichnet, v.SchichtenMitBaustoff, gruende, codes, richtung, v.Protokoll,
                LambdaSkaliert: v.LambdaSkaliert,
                Haustechnik: haustechnik > 0 ? Formatiert(R.BKI_HAUSTECHNIK, Anzahl(v.HaustechnikBaustoffe), Anzahl(v.HaustechnikAufbauten), Anzahl(v.Luftdurchlaesse)) : null,
                Gliederung: gliederung,
                Ordner: string.IsNullOrEmpty(v.Ordner) ? null : Formatiert(v.UnterordnerExport ? R.BKI_ORDNER_EXPORT : R.BKI_ORDNER, v.Ordner),
                Teilkataloge: v.Teilkataloge > 0 ? Formatiert(R.BKI_TEILKATALOGE, Anzahl(v.Teilkataloge), Anzahl(v.BaustoffeMitTeilkatalog), Anzahl(v.AufbautenMitTeilkatalog)) : null,
                Inhomogen: v.AnteilErgaenzt + v.AbschnitteOhneBeitrag > 0 ? Formatiert(R.BKI_INHOMOGEN, Anzahl(v.AnteilErgaenzt), Anzahl(v.AbschnitteOhneBeitrag)) : null,
                Wiederimport: v.WiederimportVerglichen > 0
                    ? Formatiert(R.BKI_WIEDERIMPORT, Anzahl(v.WiederimportVerglichen), Anzahl(v.WiederimportUGeaendert),
                        v.WiederimportUMaxProzent?.ToString("0.#", CultureInfo.CurrentCulture) ?? "–")
                    : null,
                Aktualisiert: v.AufbautenAktualisiert > 0 ? Formatiert(R.BKI_AKTUALISIERT, Anzahl(v.AufbautenAktualisiert)) : null,
                Staffel: baualter > 0
                    ? Formatiert(v.BaualterUnbekannt > 0 ? R.BKI_STAFFEL_OFFEN : R.BKI_STAFFEL, Anzahl(v.BaualterSicher), Anzahl(v.BaualterSpanne), Anzahl(v.BaualterUBand), Anzahl(v.BaualterUnbekannt))
                    : null);
        }

        /// <summary>
        /// Ausgang der Übernahme: geschrieben mit den neuen Sätzen je Satzart, sonst der Fehler oder
        /// der Grund der Ablehnung.
        /// </summary>
        internal static BauteilkatalogImportErgebnis Bauteilkatalogergebnis(BauteilkatalogVorschau v)
        {
            if (v.Geschrieben)
                return new BauteilkatalogImportErgebnis(true, Formatiert(R.BKI_FERTIG, Anzahl(v.Baustoffe.Neu), Anzahl(v.Aufbauten.Neu), Anzahl(v.Schichten.Neu), Anzahl(v.Abschnitte.Neu)));
            return new BauteilkatalogImportErgebnis(false, Formatiert(R.BKI_FEHLER, v.Fehler ?? v.Abgelehnt ?? ""));
        }

        /// <summary>
        /// Ausgang eines Nachtrags, Probe wie Lauf: abgelehnt oder gescheitert mit dem Grund; eine
        /// Probe ohne Änderung meldet, dass es nichts nachzutragen gibt, und bietet keinen Lauf an.
        /// </summary>
        internal static BauteilkatalogImportErgebnis Nachtragsergebnis(BauteilkatalogNachtragErgebnis e)
        {
            if (e.Abgelehnt != null) return new BauteilkatalogImportErgebnis(false, e.Abgelehnt);
            if (e.Fehler != null) return new BauteilkatalogImportErgebnis(false, Formatiert(R.BKI_NACHTRAG_FEHLER, e.Fehler));
            if (e.Geschrieben) return new BauteilkatalogImportErgebnis(true, Formatiert(R.BKI_NACHTRAG_FERTIG, Anzahl(e.Geaendert), Anzahl(e.Umbenannt), Anzahl(e.Zusammengefuehrt)));
            if (e.Geaendert == 0) return new BauteilkatalogImportErgebnis(false, Formatiert(R.BKI_NACHTRAG_LEER, Anzahl(e.Saetze)));
            return new BauteilkatalogImportErgebnis(true, Formatiert(R.BKI_NACHTRAG_VORSCHAU, Anzahl(e.Saetze), Anzahl(e.Geaendert), Anzahl(e.Umbenannt), Anzahl(e.Zusammengefuehrt)));
        }

        private static string Anzahl(int n) => n.ToString("N0", CultureInfo.CurrentCulture);

        private static string Formatiert(string format, params object[] werte) => string.Format(CultureInfo.CurrentCulture, format, werte);
    }
}
