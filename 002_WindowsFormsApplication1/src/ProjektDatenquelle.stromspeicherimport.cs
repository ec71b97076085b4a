using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Import;
using SpeicherEngine;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Katalogimport des Stromspeicherkatalogs (<see cref="KatalogImportDialog"/>, Knopf „Import“
    /// im <see cref="ModulKatalogDialog"/> von Form_AdminStromspeicher): die Quelle „BSLIB“ liest die
    /// Stromspeicher-Bibliothek (<see cref="Stromspeicherbibliothek"/>), die Vorprüfung hält die
    /// gewählten Sätze gegen <c>Tab_Stromspeicher_STAMM</c> (gleicher Name in Vergleichsform), und
    /// geschrieben wird über <see cref="StromspeicherKatalogSatz"/>: neu anlegen oder einen eigenen
    /// Satz gleichen Namens überschreiben, wie der Konfliktdialog entscheidet.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Spalte von <c>Tab_Stromspeicher_STAMM</c> zu jedem Vergleichswert des <see cref="StromspeicherImportSatz"/>.</summary>
        private static readonly IReadOnlyDictionary<string, string> STROMSPEICHER_VERGLEICHSSPALTEN =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                ["Hersteller"] = "Firma", ["Typ"] = "Typ", ["Energie"] = "Energie", ["Leistung"] = "Leistung",
                ["Wirkungsgrad"] = "Wirkungsgrad_RT", ["Standby"] = "Standby_Verbrauch",
            };

        /// <summary>
        /// Die Gaben des Katalogimports der Stromspeicher. Die gelesenen Sätze gehören zu diesen Gaben
        /// (einem geöffneten Import); Vorprüfung und Schreiben greifen über die Stelle in der Liste auf sie zu.
        /// </summary>
        private static IReadOnlyDictionary<string, object> StromspeicherKatalogImportGaben()
        {
            var saetze = new List<StromspeicherKatalogSatz>();
            return new Dictionary<string, object>
            {
                [nameof(KatalogImportDialog.Art)] = KatalogImportArt.Stromspeicher,
                [nameof(KatalogImportDialog.Lesen)] = (Func<string, string, IProgress<ImportFortschritt>, CancellationToken, Task<KatalogLeseErgebnis>>)(
                    (quelle, pfad, fortschritt, abbruch) =>
                    {
                        abbruch.ThrowIfCancellationRequested();
                        saetze.Clear();
                        saetze.AddRange(StromspeicherbibliothekLesen(out var meldungen));
                        return Task.FromResult(new KatalogLeseErgebnis(saetze.Select(StromspeicherKatalogzeile).ToList(), meldungen));
                    }),
                [nameof(KatalogImportDialog.Vorpruefen)] = (Func<IReadOnlyList<int>, IReadOnlyDictionary<int, string>, Task<KatalogVorpruefung>>)(
                    (wahl, namen) => Task.FromResult(KatalogImportVorpruefen("Tab_Stromspeicher_STAMM", STROMSPEICHER_VERGLEICHSSPALTEN, saetze, wahl, namen))),
                [nameof(KatalogImportDialog.Ausfuehren)] = (Func<int, List<KonfliktEntscheidung>, IReadOnlyDictionary<int, string>, IProgress<ImportFortschritt>, CancellationToken, Task<ImportBilanz>>)(
                    (markiert, entscheidungen, namen, fortschritt, abbruch) => Task.FromResult(KatalogImportUebernehmen(markiert, entscheidungen, fortschritt, abbruch))),
                [nameof(KatalogImportDialog.Sammelmeldung)] = (Func<ImportBilanz, string>)VdiAuswahlFilter.LadeMeldung,
                [nameof(KatalogImportDialog.Meldungstext)] = (Func<PruefMeldung, string>)(m => Importtext(m.Schluessel, m.Werte)),
                [nameof(KatalogImportDialog.Fortschrittstext)] = (Func<ImportFortschritt, string>)(f => Importtext(f.Schluessel, f.Werte)),
            };
        }

        /// <summary>
        /// Liest die Stromspeicher-Bibliothek. Fehlt ihre Datei, ist deren Meldung ein Fehler; eine
        /// übergangene Zeile meldet eine Warnung.
        /// </summary>
        internal static List<StromspeicherKatalogSatz> StromspeicherbibliothekLesen(out List<PruefMeldung> meldungen)
        {
            string pfad = Stromspeicherbibliothek.Pfad();
            var texte = new List<string>();
            string quelle = Stromspeicherbibliothek.QUELLE + ": " + Path.GetFileName(pfad);
            var saetze = Stromspeicherbibliothek.Lesen(pfad, texte).Select(s => new StromspeicherKatalogSatz(s, quelle)).ToList();
            PruefStufe stufe = File.Exists(pfad) ? PruefStufe.Warnung : PruefStufe.Fehler;
            meldungen = texte.Select(t => new PruefMeldung(stufe, t)).ToList();
            return saetze;
        }

        /// <summary>
        /// Die Zeile der Importliste: Hersteller, Modell, die Chemie wie gelesen, Energie (Filter) und
        /// Leistung (zweiter Filter), der Wirkungsgrad in Prozent und die Quelle als Beschreibung.
        /// </summary>
        private static KatalogZeile StromspeicherKatalogzeile(StromspeicherKatalogSatz s)
        {
            var werte = new Dictionary<string, string>(s.Detailwerte)
            {
                ["CHEMIE"] = s.Quellsatz.Technologie ?? "",
                ["ETA_RT"] = s.Quellsatz.WirkungsgradRt > 0 ? (100.0 * s.Quellsatz.WirkungsgradRt).ToString("0.###", CultureInfo.CurrentCulture) : "",
                ["BESCHREIBUNG"] = s.Detailwerte["QUELLE"],
            };
            return new KatalogZeile { Name = s.Name, Firma = s.Firma, Filterwert = s.Filterwert, Filterwert2 = s.Filterwert2, Werte = werte };
        }

        /// <summary>
        /// Die Vorprüfung der gewählten Sätze (Stellen in <paramref name="saetze"/>, umbenannt nach
        /// <paramref name="namen"/>) gegen die Stammtabelle <paramref name="tabelle"/>: je Satz der Bestandssatz
        /// gleichen Namens in Vergleichsform mit den Vergleichswerten, die von ihrer Spalte
        /// (<paramref name="spalten"/>) abweichen, ein im Bestand mehrfacher und ein in der Wahl doppelter Name.
        /// </summary>
        internal static KatalogVorpruefung KatalogImportVorpruefen(string tabelle, IReadOnlyDictionary<string, string> spalten,
            IReadOnlyList<KatalogImportSatz> saetze, IReadOnlyList<int> wahl, IReadOnlyDictionary<int, string> namen)
        {
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"" + tabelle + "\" ORDER BY \"ID\"");
            var gewaehlt = wahl.Where(i => i >= 0 && i < saetze.Count)
                .Select(i => (Satz: saetze[i], Name: (namen != null && namen.TryGetValue(i, out string n) && n.Trim().Length > 0 ? n : saetze[i].Name).Trim()))
                .ToList();
            var pruefungen = gewaehlt.Select(g =>
            {
                string norm = DublettenPruefung.NormalisiereName(g.Name);
                var gleich = t.Rows.Cast<DataRow>().Where(r => DublettenPruefung.NormalisiereName(Text(r["Bezeichner"])) == norm).ToList();
                return new ImportPruefung
                {
                    Kandidat = new ImportKandidat { Name = g.Name, Tag = g.Satz },
                    Befund = ImportBefund.Neu,
                    NameMehrfachInDb = gleich.Count > 1,
                    NameDoppeltInAuswahl = gewaehlt.Count(a => DublettenPruefung.NormalisiereName(a.Name) == norm) > 1,
                    AbweichendeSpalten = gleich.Take(1).SelectMany(r => g.Satz.Vergleichswerte(g.Name)
                        .Where(w => spalten.TryGetValue(w.Key, out string spalte) && !PvGleich(w.Value, r[spalte]))
                        .Select(w => w.Key)).ToList(),
                    Vorhanden = gleich.Select(r => new KatalogSatz
                    {
                        Id = Ganz(r["ID"]), Name = Text(r["Bezeichner"]), NameNormalisiert = norm, ReadOnly = Ganz(r["ReadOnly"]) != 0, Zeile = r,
                    }).FirstOrDefault(),
                };
            }).ToList();
            return new KatalogVorpruefung(pruefungen, t.Rows.Cast<DataRow>().Select(r => Text(r["Bezeichner"])).Where(n => n.Length > 0).Distinct().ToList());
        }

        /// <summary>
        /// Schreibt die Entscheidungen: Anlegen unter dem (umbenannten) Namen oder dem neuen Namen,
        /// Überschreiben des Bestandssatzes der Prüfung; Auslassen zählt als übersprungen.
        /// </summary>
        internal static ImportBilanz KatalogImportUebernehmen(int markiert, List<KonfliktEntscheidung> entscheidungen, IProgress<ImportFortschritt> fortschritt, CancellationToken abbruch)
        {
            var bilanz = new ImportBilanz { Markiert = markiert };
            for (int i = 0; i < entscheidungen.Count; i++)
            {
                abbruch.ThrowIfCancellationRequested();
                KonfliktEntscheidung e = entscheidungen[i];
                if (e?.Pruefung?.Kandidat?.Tag is not KatalogImportSatz satz)
                {
                    bilanz.Fehler++;
                    continue;
                }
                fortschritt?.Report(new ImportFortschritt(nameof(Resource.IMP_KAT_PROT_SCHREIBEN), (double)i / entscheidungen.Count, e.Pruefung.Kandidat.Name));
                VdiUebernahmeErgebnis ergebnis = e.Aktion switch
                {
                    KonfliktAktion.Anlegen => satz.Anlegen(e.Pruefung.Kandidat.Name),
                    KonfliktAktion.AlsNeuAnlegen => satz.Anlegen(e.NeuerName),
                    KonfliktAktion.Ueberschreiben => e.Pruefung.Vorhanden != null ? satz.Ueberschreiben(e.Pruefung.Vorhanden.Id) : VdiUebernahmeErgebnis.Fehler,
                    // Auslassen; Ersetzen bietet der Dialog nicht an, da die Bibliothek keine alten Bezeichnungen führt.
                    _ => VdiUebernahmeErgebnis.Duplikat,
                };
                switch (ergebnis)
                {
                    case VdiUebernahmeErgebnis.Gespeichert: bilanz.Gespeichert++; break;
                    case VdiUebernahmeErgebnis.Ueberschrieben: bilanz.Ueberschrieben++; break;
                    case VdiUebernahmeErgebnis.Duplikat: bilanz.Duplikat++; break;
                    default: bilanz.Fehler++; break;
                }
            }
            return bilanz;
        }

        /// <summary>Der Ressourcentext zum Schlüssel mit den Werten; ohne Eintrag der Schlüssel selbst (eine fertige Meldung bleibt, wie sie ist).</summary>
        private static string Importtext(string schluessel, string[] werte)
        {
            string vorlage = Resource.ResourceManager.GetString(schluessel) ?? schluessel;
            return werte == null || werte.Length == 0 ? vorlage : string.Format(CultureInfo.CurrentCulture, vorlage, werte.Cast<object>().ToArray());
        }
    }
}
