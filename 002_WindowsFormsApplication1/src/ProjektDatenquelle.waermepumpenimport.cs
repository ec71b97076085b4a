using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Dialoge.Waermepumpe;
using SpeicherEngine;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Katalogimport des Wärmepumpenkatalogs (<see cref="KatalogImportDialog"/>, Knopf „Import“ im
    /// <see cref="WaermepumpeStammDialog"/>): die gewählte Datei ist ein R744-Datenblatt in Textform
    /// (<see cref="WaermepumpeR744ImportLeser"/>); die Vorschau (<see cref="WaermepumpeR744ImportVorschau"/>)
    /// nennt die Geräte mit ihren Kennlinienpunkten, die übergangenen Einträge und die Hinweise der Anpassung,
    /// die Vorprüfung hält die gewählten Sätze gegen <c>Tab_WP_STAMM</c>, und geschrieben wird über
    /// <see cref="WaermepumpeR744ImportSatz"/> (Kopf, Kennlinie und R744-Werte), wie beim Stromspeicherimport.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Spalte von <c>Tab_WP_STAMM</c> zu jedem Vergleichswert des <see cref="WaermepumpeR744ImportSatz"/>.</summary>
        private static readonly IReadOnlyDictionary<string, string> WAERMEPUMPE_VERGLEICHSSPALTEN =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { ["Firma"] = "Firma", ["Typ"] = "Typ", ["Nennleistung"] = "Nennleistung" };

        /// <summary>Die Gaben des Katalogimports der Wärmepumpen; die gelesenen Sätze gehören zu diesem geöffneten Import.</summary>
        private static IReadOnlyDictionary<string, object> WaermepumpeR744ImportGaben()
        {
            var saetze = new List<WaermepumpeR744ImportSatz>();
            return new Dictionary<string, object>
            {
                [nameof(KatalogImportDialog.Art)] = KatalogImportArt.Waermepumpe,
                // Das Profil der Art nennt VDI 3805; gelesen wird das R744-Datenblatt in Textform.
                [nameof(KatalogImportDialog.DateiWaehlen)] = (Func<string, Task<string>>)(async _ =>
                    await Dienste.Datei.Oeffnen(MyResource.Resource.IMP_KAT_TITEL_WP, "R744 (*.csv;*.txt)|*.csv;*.txt",
                        Dienste.Einstellungen.Lies(nameof(Einstellungensatz.VdiPfad))) ?? ""),
                [nameof(KatalogImportDialog.Lesen)] = (Func<string, string, IProgress<ImportFortschritt>, CancellationToken, Task<KatalogLeseErgebnis>>)(
                    (quelle, pfad, fortschritt, abbruch) =>
                    {
                        abbruch.ThrowIfCancellationRequested();
                        WaermepumpeR744ImportLeser.Ergebnis gelesen = WaermepumpeR744ImportLeser.Lesen(File.ReadAllText(pfad));
                        saetze.Clear();
                        saetze.AddRange(gelesen.Geraete.Select(g => new WaermepumpeR744ImportSatz(g)));
                        WaermepumpeR744ImportVorschau vorschau = WaermepumpeR744Vorschau(gelesen);
                        var zeilen = saetze.Zip(vorschau.Geraete, (s, g) => new KatalogZeile
                        {
                            Name = s.Name,
                            Firma = s.Firma,
                            Filterwert = g.NennleistungKw,
                            Werte = new Dictionary<string, string>(s.Detailwerte)
                            {
                                ["KENNFELDPUNKTE"] = g.Punkte.ToString(CultureInfo.CurrentCulture),
                                ["BESCHREIBUNG"] = s.Satz.Beschreibung ?? "",
                            },
                        }).ToList();
                        var meldungen = vorschau.Uebergangen.Select(t => new PruefMeldung(PruefStufe.Warnung, t))
                            .Concat(vorschau.Hinweise.Select(t => new PruefMeldung(PruefStufe.Hinweis, t))).ToList();
                        return Task.FromResult(new KatalogLeseErgebnis(zeilen, meldungen));
                    }),
                [nameof(KatalogImportDialog.Vorpruefen)] = (Func<IReadOnlyList<int>, IReadOnlyDictionary<int, string>, Task<KatalogVorpruefung>>)(
                    (wahl, namen) => Task.FromResult(KatalogImportVorpruefen(WPCtrl.TABLE_STAMM, WAERMEPUMPE_VERGLEICHSSPALTEN, saetze, wahl, namen))),
                [nameof(KatalogImportDialog.Ausfuehren)] = (Func<int, List<KonfliktEntscheidung>, IReadOnlyDictionary<int, string>, IProgress<ImportFortschritt>, CancellationToken, Task<ImportBilanz>>)(
                    (markiert, entscheidungen, namen, fortschritt, abbruch) => Task.FromResult(KatalogImportUebernehmen(markiert, entscheidungen, fortschritt, abbruch))),
                [nameof(KatalogImportDialog.Sammelmeldung)] = (Func<ImportBilanz, string>)VdiAuswahlFilter.LadeMeldung,
                [nameof(KatalogImportDialog.Meldungstext)] = (Func<PruefMeldung, string>)(m => Importtext(m.Schluessel, m.Werte)),
                [nameof(KatalogImportDialog.Fortschrittstext)] = (Func<ImportFortschritt, string>)(f => Importtext(f.Schluessel, f.Werte)),
            };
        }

        /// <summary>Die Vorschau eines gelesenen Datenblatts: je Gerät Bezeichner, Typ, Nennleistung und Zahl der Kennlinienpunkte.</summary>
        internal static WaermepumpeR744ImportVorschau WaermepumpeR744Vorschau(WaermepumpeR744ImportLeser.Ergebnis gelesen) =>
            new(gelesen.Geraete.Select(g => new WaermepumpeR744Importzeile(g.Bezeichner, g.Typ, g.NennleistungKw, g.Punkte.Count)).ToList(),
                gelesen.Uebergangen, gelesen.Hinweise);
    }
}
