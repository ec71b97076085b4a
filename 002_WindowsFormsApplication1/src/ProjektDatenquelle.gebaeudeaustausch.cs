/*
 * Builds the dialog callbacks that import a building from a gbXML file into a project and export a
 * project copy as gbXML or IFC. The delegates of GebaeudeEinfuhr close over shared local state and
 * depend on a fixed order. Lesen fills the read image, and the mapping step and editor presets
 * build on that image. The catalog save records the saved name, and Aufnehmen acts only once that
 * name is set, chaining the catalog record, origin, parts, zone profiles and single-zone profile.
 * GebaeudeAusfuhr assembles the export offer, and Ausfuhrgebaeude turns each zone of the copy into
 * one room.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Export;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Dienste;
using PELLABEX.Kern;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Einfuhr und Ausfuhr eines Gebäudes auf der Gebäudeseite des Assistenten: die Importmaske
    /// (<see cref="GebaeudeImportzustand"/>) liest eine gbXML-Datei aus der Dateiwahl über
    /// <see cref="GbxmlLeser"/>, der Katalogeditor legt das gewählte Gebäude mit den Zonen seines
    /// Zonenplans (ProjektDatenquelle.einfuhrzonenplan.cs) im Katalog an, und die Seite nimmt es ins Projekt auf. Die Ausfuhr schreibt die
    /// Projektkopie mit ihren Zonen über <see cref="GbxmlSchreiber.Gebaeude"/>. IFC und die
    /// Projektdatei (.sqproj) liest der Kern nicht; sie werden mit ihrem Format abgewiesen. Nordrichtung,
    /// Projektdatei (als gbXML) und die Herkunft des aufgenommenen Gebäudes: ProjektDatenquelle.einfuhrprojektdatei.cs.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// The dialog filter in "description|patterns" form offers both the .xml and the .gbxml
        /// extension. The import profile, the export save dialog and the enrichment path all use
        /// it.
        /// </summary>
        private const string GBXML_FILTER = "gbXML (*.xml;*.gbxml)|*.xml;*.gbxml";

        /// <summary>Der Weg eines Gebäudeimports zum Projekt; das gelesene Abbild hält er bis zur Aufnahme.</summary>
        private static GebaeudeImportweg GebaeudeEinfuhr(int idProjekt)
        {
            // Lesen and NordrichtungSetzen replace this image. Zuordnen dereferences it with "!",
            // so the mapping step relies on an earlier successful read.
            GebaeudeAbbild? abbild = null;
            // Vorbelegen sets this as a side effect of its assignment expression, and EditorGaben
            // hands it out later. It is null when the chosen index has no building.
            IReadOnlyDictionary<string, object>? vorbelegt = null;
            // This holds the catalog name, but only after a save that succeeded. While it is null,
            // Aufnehmen returns null and nothing is added to the project.
            string? gespeichert = null;
            // This object carries the path, the chosen building index, the last mapping request,
            // the project-file choice and the single-zone flag from one callback to the next.
            var zusatz = new Einfuhrzusatz();
            // The save path is built once here, and every Speichern call of the catalog editor
            // reuses it.
            var speichern = GebaeudeSpeichernWeg(idProjekt, 0);
            return new GebaeudeImportweg
            {
                Gaben = new Dictionary<string, object>
                {
                    [nameof(GebaeudeImportzustand.Profil)] = new GebaeudeImportProfilDaten { Dateifilter = GBXML_FILTER },
                    [nameof(GebaeudeImportzustand.DateiWaehlen)] = (Func<string, Task<GebaeudeDateiwahl>>)(async filter =>
                        await Dienste.Datei.Oeffnen(R.GIMP_DLG_DATEI_TITEL, filter) is { Length: > 0 } pfad ? new GebaeudeDateiwahl(pfad, Path.GetFileName(pfad)) : null!),
                    [nameof(GebaeudeImportzustand.Lesen)] = (Func<string, IProgress<GebaeudeImportFortschritt>, CancellationToken, Task<GebaeudeLesestand>>)((pfad, _, _) =>
                    {
                        // A new read first clears any project-file choice still held in zusatz
                        // from the previous file.
                        EinfuhrProjektdateiEntfernen(zusatz);
                        // The path goes into zusatz, and abbild is replaced on every read, even a
                        // failed one. Reading is synchronous and only wrapped in a finished task;
                        // the progress and cancellation arguments are ignored.
                        return Task.FromResult(Lesestand(zusatz.Pfad = pfad, out abbild));
                    }),
                    [nameof(GebaeudeImportzustand.Zuordnen)] = (Func<GebaeudeZuordnungsanfrage, GebaeudeImportStand>)(a => Importstand(abbild!.Gebaeude[zusatz.Index = (zusatz.Anfrage = a).GebaeudeIndex]) with
                    {
                        Meldungen = EinfuhrFlaechenrichtungen(abbild, a.GebaeudeIndex), ProjektdateiMoeglich = abbild is GbxmlAbbild, Projektdatei = zusatz.Projektdatei,
                        Zonierung = EinfuhrZonierung(abbild.Gebaeude[a.GebaeudeIndex], a.Planschritte),
                    }),
                    [nameof(GebaeudeImportzustand.NordrichtungDaten)] = (Func<GebaeudeNordrichtungDaten>)(() => EinfuhrNordrichtung(abbild, zusatz)!),
                    [nameof(GebaeudeImportzustand.NordrichtungSetzen)] = (Func<double?, CancellationToken, Task<GebaeudeLesestand>>)((grad, _) =>
                        Task.FromResult(EinfuhrNordrichtungSetzen(zusatz, grad, out abbild))),
                    [nameof(GebaeudeImportzustand.ProjektdateiFreigegeben)] = Bereichsfreigabe.Frei(Entwicklerbereiche.PROJEKTDATEI_IMPORT),
                    [nameof(GebaeudeImportzustand.ProjektdateiWaehlen)] = (Func<Task<string>>)(() => Dienste.Datei.Oeffnen(R.GIMP_DLG_SQ_TITEL, PROJEKTDATEI_FILTER)),
                    [nameof(GebaeudeImportzustand.ProjektdateiLesen)] = (Func<string, int, CancellationToken, Task<GebaeudeProjektdateiDaten>>)((pfad, index, _) =>
                        Task.FromResult(EinfuhrProjektdateiLesen(zusatz, abbild, pfad, index))),
                    [nameof(GebaeudeImportzustand.ProjektdateiEntfernen)] = (Action)(() => EinfuhrProjektdateiEntfernen(zusatz)),
                    [nameof(GebaeudeImportzustand.AufbauquelleWaehlen)] = (Func<string, GebaeudeProjektdateiDaten>)(s => EinfuhrAufbauquelleWaehlen(zusatz, s)!),
                    [nameof(GebaeudeImportzustand.EinzonenprofilWaehlen)] = (Action<bool>)(setzen => zusatz.EinzonenprofilSetzen = setzen),
                    [nameof(GebaeudeImportzustand.Uebernehmen)] = (Func<GebaeudeImportErgebnis, Task<string>>)(_ => Task.FromResult<string>(null!)),
                    [nameof(GebaeudeImportzustand.Raumnutzung)] = Raumnutzungsweg(),
                    [nameof(GebaeudeImportzustand.FehlendeBauteile)] = (Func<Action<GebaeudeBauteilanlage>, FehlendeBauteileWeg>)(anlage => EinfuhrFehlendeBauteile(() => abbild, zusatz, anlage)),
                },
                Vorbelegen = e => vorbelegt = abbild?.Gebaeude.ElementAtOrDefault(e.GebaeudeIndex) is not { } g ? null : new Dictionary<string, object>
                {
                    [nameof(GebaeudeKatalogDialog.IdProjekt)] = idProjekt,
                    [nameof(GebaeudeKatalogDialog.Daten)] = new GebaeudeKatalogDaten { Name = e.Name, Beschreibung = g.Beschreibung ?? "" },
                    [nameof(GebaeudeKatalogDialog.Konditionierung)] = Konditionierungdatenweg.Weg(idProjekt),
                    [nameof(GebaeudeKatalogDialog.Speichern)] = (Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)((d, neu, ursprung) =>
                    {
                        // This delegates to the shared catalog save and passes its result through
                        // unchanged.
                        GebaeudeKatalogErgebnis r = speichern(d, neu, ursprung);
                        // Only a successful save records the name, and that name is what Aufnehmen
                        // later turns into the project's catalog record.
                        if (r.Erfolg) gespeichert = d.Name;
                        return r;
                    }),
                    [nameof(GebaeudeKatalogDialog.Zonen)] = new GebaeudeZonenweg
                    {
                        Zonen = EinfuhrZonen(g, EinfuhrErgebnisMerken(zusatz, e), out Func<int, string?> planschluessel),
                        Katalog = true,
                        Speichern = KatalogZonenweg("").Speichern,
                    },
                    [nameof(GebaeudeKatalogDialog.ImportZonenschluessel)] = planschluessel,
                    [nameof(GebaeudeKatalogDialog.Raumnutzung)] = Raumnutzungsweg(),
                    [nameof(GebaeudeKatalogDialog.Gebaeudearten)] = (Func<IReadOnlyList<string>>)Gebaeudearten,
                },
                EditorGaben = () => vorbelegt,
                Aufnehmen = () => gespeichert == null ? null : EinfuhrEinzonenprofil(EinfuhrZonenprofile(EinfuhrBauteileAnlegen(EinfuhrHerkunftSchreiben(KatalogsatzHinzufuegen(idProjekt)(gespeichert), abbild, zusatz), zusatz), abbild, zusatz), abbild, zusatz),
            };
        }

        /// <summary>
        /// Liest die Datei nach dem Format ihrer Endung; eine unlesbare Datei, ein fremdes Format
        /// oder eine Datei ohne Gebäude gibt einen ungelesenen Stand mit dem Grund.
        /// </summary>
        private static GebaeudeLesestand Lesestand(string pfad, out GebaeudeAbbild? abbild)
        {
            // The image is cleared first, so an exception or a foreign format leaves none behind.
            abbild = null;
            // The format comes from the import profile matching the file. If no profile matches,
            // the raw extension is used, so an unmatched "haus.ifc" yields ".ifc" and fails
            // further down with that text.
            string format = GebaeudeImportProfil.FuerDatei(pfad)?.Format ?? Path.GetExtension(pfad);
            var kopf = new GebaeudeImportKopf(Path.GetFileName(pfad), format, "", "", "");
            string grund;
            try
            {
                // Only GBXML is parsed here; every other format falls through to the refusal
                // below.
                if (format == "GBXML")
                {
                    GbxmlAbbild gelesen = GbxmlLeser.Lesen(pfad);
                    abbild = gelesen;
                    // A file that parses but holds no building still counts as unread, although
                    // abbild then keeps the empty image.
                    if (gelesen.Gebaeude.Count > 0)
                        return new GebaeudeLesestand(true, kopf with { Schema = gelesen.Version ?? "", Groesse = new FileInfo(pfad).Length.ToString("N0", CultureInfo.CurrentCulture) + " B" },
                            gelesen.Gebaeude.Select(g => g.Anzeigename).ToList(), Array.Empty<GebaeudeImportMeldung>());
                }
                // This point is reached for foreign formats and for gbXML files without buildings,
                // and the format is appended in parentheses.
                grund = R.GIMP_DLG_NICHT_GELESEN + " (" + format + ")";
            }
            catch (Exception ex) when (ex is XmlException or IOException or UnauthorizedAccessException)
            {
                // Only XML, I/O and access errors become a refusal; any other exception propagates
                // to the caller.
                grund = R.GIMP_DLG_NICHT_GELESEN + ": " + ex.Message;
            }
            // A failed stand keeps the header with an empty schema and size, lists no building
            // names and carries exactly one error message.
            return new GebaeudeLesestand(false, kopf, Array.Empty<string>(),
                new[] { new GebaeudeImportMeldung(WarnStufe.Fehler, "", grund) });
        }

        /// <summary>Der Stand der Maske zum gewählten Gebäude: Name und Räume der Datei.</summary>
        private static GebaeudeImportStand Importstand(AbbildGebaeude g) => new()
        {
            Kopftext = g.Anzeigename,
            Vorschlagsname = g.Anzeigename,
            NameDerDatei = g.Name ?? "",
            Raeume = g.Raeume.Select(r => new GebaeudeRaumzeileDaten(r.Kennung, r.Name,
                r.FlaecheM2?.ToString("N2", CultureInfo.CurrentCulture) ?? "", r.Beheizt, r.Beheizt, "")).ToList(),
        };

        /// <summary>
        /// Die Gaben der Ausfuhr einer Projektkopie als gbXML oder IFC (ProjektDatenquelle.ifcausfuhr.cs): die Formate, die
        /// Ablehnung, solange der Export nicht freigegeben ist, das Speichern an den Pfad der Dateiwahl und die Zusage (IDS) der IFC-Ausfuhr.
        /// </summary>
        private static IReadOnlyDictionary<string, object>? GebaeudeAusfuhr(GebaeudeProjektZeile z, bool geaendert)
        {
            // A row without a project copy (IdZ 0 or less) offers no export at all.
            if (z.IdZ <= 0) return null;
            // The dictionary passes through MitAnreicherung, which adds the enrichment offer, the
            // choice of the original and the enrich step.
            return MitAnreicherung(z, new Dictionary<string, object>
            {
                [nameof(GebaeudeExportDialog.Formate)] = new[] { new GebaeudeExportFormat("GBXML", R.GEXP_FORMAT_GBXML, R.GEXP_DATEITYP_GBXML, MitAnreicherung: true), new GebaeudeExportFormat(IFC, R.GEXP_FORMAT_IFC, R.GEXP_DATEITYP_IFC, MitZusage: true) },
                [nameof(GebaeudeExportDialog.GespeicherterStand)] = geaendert,
                [nameof(GebaeudeExportDialog.Vorbereiten)] = (Func<GebaeudeExportEingabe, Task<GebaeudeExportAnsicht>>)(_ =>
                    Task.FromResult(new GebaeudeExportAnsicht(Array.Empty<GebaeudeExportMeldung>(), GebaeudeExportRegeln.GbxmlExportFreigegeben ? null : R.GEXP_ABGELEHNT))),
                [nameof(GebaeudeExportDialog.Speichern)] = (Func<GebaeudeExportEingabe, Task<GebaeudeExportErgebnis>>)(async e =>
                {
                    // The IFC format is handed off entirely with the postal code. Everything else
                    // is written as gbXML below.
                    if (e.Format == IFC) return await IfcAusfuhr(z, e.Plz);
                    // The building is built from the stored project copy each time the user saves,
                    // not when the dialog opens.
                    AbbildGebaeude g = Ausfuhrgebaeude(z);
                    // The suggested file name is the building name plus ".xml".
                    string pfad = await Dienste.Datei.Speichern(R.GEXP_DATEIDIALOG_TITEL, GBXML_FILTER, g.Name + ".xml");
                    // An empty path from the save dialog means the user cancelled, which is
                    // reported as an abort rather than an error.
                    if (string.IsNullOrEmpty(pfad)) return GebaeudeExportErgebnis.Abbruch;
                    // A fresh image holds just this one building together with the postal code
                    // from the dialog input.
                    var abbild = new GbxmlAbbild { Plz = e.Plz };
                    abbild.Gebaeude.Add(g);
                    // Only I/O and access errors are turned into a failure message; any other
                    // exception propagates.
                    try { GbxmlSchreiber.Gebaeude(abbild, 0).Save(pfad); }
                    catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
                    {
                        return new GebaeudeExportErgebnis(false, false, R.GEXP_MSG_FEHLER + ": " + ex.Message);
                    }
                    // The success message names the path that was written.
                    return new GebaeudeExportErgebnis(true, false, string.Format(CultureInfo.CurrentCulture, R.GEXP_MSG_GESPEICHERT, pfad));
                }),
                [nameof(GebaeudeExportDialog.ZusageOeffnen)] = (Func<Task<string>>)(() => IfcZusageOeffnen(z)),
                [nameof(GebaeudeExportDialog.ZusageFreigegeben)] = Bereichsfreigabe.Frei(Entwicklerbereiche.EXPORT_IDS),
            });
        }

        /// <summary>Die Projektkopie als Gebäude der Ausfuhr: Name, Beschreibung, Art und je Zone ein Raum, beheizt wie die Zone, mit Fläche und Volumen (sonst Fläche × Raumhöhe).</summary>
        private static AbbildGebaeude Ausfuhrgebaeude(GebaeudeProjektZeile z)
        {
            // This loads the name, description and building type of the project copy from the
            // project table by its id.
            GebaeudeKatalogDaten satz = GebaeudeSatz(GebaeudeStammCtrl.TABLE_PROJ, new GebaeudeKatalogDaten { Id = z.IdZ, Name = z.Name ?? "" });
            // The building identifier is derived from the copy's id, so IdZ 42 becomes
            // "gebaeude-42".
            var g = new AbbildGebaeude { Kennung = "gebaeude-" + z.IdZ, Name = satz.Name, Beschreibung = satz.Beschreibung, GebaeudeartDatei = satz.Gebaeudeart };
            // Each zone becomes one room named "zone-" plus the zone id, heated like the zone.
            // When the zone has no stored volume, it is computed as floor area times room height,
            // for example 120 m² × 2.5 m = 300 m³.
            foreach (ZoneDaten zone in GebaeudeZonenweg(z.IdZ).Zonen)
                g.Raeume.Add(new AbbildRaum { Kennung = "zone-" + zone.Id, Name = zone.Bezeichner, Beheizt = zone.IstBeheizt, FlaecheM2 = zone.Nutzflaeche, VolumenM3 = zone.Volumen ?? zone.Nutzflaeche * zone.Raumhoehe });
            // The rooms appear in the order the zone path returns the zones.
            return g;
        }
    }
}
