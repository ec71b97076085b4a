/*
 * Builds the multi-zone transfer path for one building as a set of closures that share captured
 * local state. `Oeffnen` checks a newly chosen file against the stored source. The import mask's
 * `Lesen` callback then sets `pfad` and `abbild`, and `Zuordnen`, `Wiederimport` and `Uebernehmen`
 * all depend on that image. `Uebernehmen` parks the result in `ausstehend`, `Schreiben` merges it
 * into the stock and clears it, and `Verwerfen` drops it. `MehrzonenHerkunft` turns one read
 * building and its plan steps into the origin that the preview and the merge compare.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Dienste;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Mehrzonenübernahme der Projektkopie („Mehrzonen“ an der Hülle): die Datei der Quelle wird
    /// erneut gewählt (<see cref="MehrzonenuebernahmeCtrl.QuellePruefen"/>), in der Importmaske gelesen
    /// und zoniert; ihr Zonenplan wird als <see cref="GebaeudeImportHerkunft"/> gegen den Bestand
    /// verglichen (<see cref="MehrzonenuebernahmeCtrl.Vorschau"/>) und beim Sichern des Dialogs
    /// zusammengeführt (<see cref="MehrzonenuebernahmeCtrl.Zusammenfuehren"/>), auf Wunsch ohne die
    /// entfallenden Zonen und Bauteile.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Der Mehrzonenweg des Gebäudes; <c>null</c>, solange es keine eingelesene Quelle hat.</summary>
        private static GebaeudeMehrzonenweg? Mehrzonenweg(int idGebaeude)
        {
            // Without a stored import source there is no path at all, so the caller gets null
            // instead of a path with no source.
            ImportquelleModel? quelle = MehrzonenuebernahmeCtrl.Quelle(idGebaeude);
            if (quelle == null) return null;
            // These locals live as long as the returned path object; every delegate below reads or
            // writes the same instances.
            GebaeudeAbbild? abbild = null;
            string pfad = "";
            bool geaendert = false, entfernen = false;
            GebaeudeImportHerkunft? ausstehend = null;
            // Yields null when no file has been read yet or when the result's building index lies
            // outside the image, because `ElementAtOrDefault` returns null there.
            GebaeudeImportHerkunft? Herkunft(GebaeudeImportErgebnis e) =>
                abbild?.Gebaeude.ElementAtOrDefault(e.GebaeudeIndex) is { } g ? MehrzonenHerkunft(abbild, g, e.Planschritte, pfad) : null;
            // The dictionary is keyed by the member names of `GebaeudeImportzustand`, and each
            // value is cast to an exact `Func` type.
            var gaben = new Dictionary<string, object>
            {
                [nameof(GebaeudeImportzustand.Profil)] = new GebaeudeImportProfilDaten { Dateifilter = GBXML_FILTER },
                [nameof(GebaeudeImportzustand.Lesen)] = (Func<string, IProgress<GebaeudeImportFortschritt>, CancellationToken, Task<GebaeudeLesestand>>)((p, _, _) =>
                    Task.FromResult(Lesestand(pfad = p, out abbild))),
                [nameof(GebaeudeImportzustand.Zuordnen)] = (Func<GebaeudeZuordnungsanfrage, GebaeudeImportStand>)(a => Importstand(abbild!.Gebaeude[a.GebaeudeIndex]) with
                {
                    Meldungen = EinfuhrFlaechenrichtungen(abbild, a.GebaeudeIndex),
                    Zonierung = EinfuhrZonierung(abbild.Gebaeude[a.GebaeudeIndex], a.Planschritte),
                }),
                [nameof(GebaeudeImportzustand.Wiederimport)] = (Func<GebaeudeImportErgebnis, GebaeudeWiederimportDaten>)(e =>
                {
                    Wiederimportvorschau v = MehrzonenuebernahmeCtrl.Vorschau(idGebaeude, Herkunft(e)!);
                    // The message is blank when the preview is fine. `GeaenderteFassung` carries
                    // the checksum flag set in `Oeffnen`. `EntfernenSetzen` writes the user's
                    // choice into the captured `entfernen`, which `Schreiben` later passes to the
                    // merge.
                    return new GebaeudeWiederimportDaten
                    {
                        Meldung = v.Ok ? "" : v.Meldung,
                        Zeilen = v.Elemente.Select(x => new WiederimportZeile(x.IstZone, x.Zone, x.Bezeichner, x.Stand, x.Felder, x.Hand,
                            x.Werte.Select(w => new WiederimportWert(w.Feld, w.Gespeichert, w.Datei, w.Hand)).ToList())).ToList(),
                        GeaenderteFassung = geaendert,
                        Entfernen = entfernen,
                        EntfernenSetzen = b => entfernen = b,
                    };
                }),
                [nameof(GebaeudeImportzustand.Uebernehmen)] = (Func<GebaeudeImportErgebnis, Task<string>>)(e =>
                    Task.FromResult((ausstehend = Herkunft(e)) == null ? R.GEBMZ_MSG_OHNE_ZONEN : null!)),
            };
            // `Quelle` shows the file name stored for the building's existing source.
            return new GebaeudeMehrzonenweg
            {
                Quelle = quelle.Dateiname,
                Oeffnen = async () =>
                {
                    string gewaehlt = await Dienste.Datei.Oeffnen(R.GIMP_DLG_DATEI_TITEL, GBXML_FILTER);
                    // An empty selection, such as a cancelled dialog, yields null and starts
                    // nothing.
                    if (string.IsNullOrEmpty(gewaehlt)) return null!;
                    // Only the states `Passend` and `PruefsummeAbweichend` go on to the import
                    // mask. Any other state returns the check's message with null callbacks.
                    Mehrzonenquellpruefung p = MehrzonenuebernahmeCtrl.QuellePruefen(gewaehlt, quelle);
                    // Eine andere Fassung derselben Datei wird übernommen; die Vorschau nennt sie.
                    if (p.Zustand is not (MehrzonenquellZustand.Passend or MehrzonenquellZustand.PruefsummeAbweichend))
                        return new GebaeudeMehrzonenstart(p.Meldung, null!, gewaehlt);
                    // Set only here, so the flag reflects the most recent file that passed the
                    // check.
                    geaendert = p.Zustand == MehrzonenquellZustand.PruefsummeAbweichend;
                    return new GebaeudeMehrzonenstart("", gaben, gewaehlt);
                },
                Ausstehend = () => ausstehend == null ? null! : R.GEBMZ_AUSSTEHEND,
                Verwerfen = () => ausstehend = null,
                Schreiben = () =>
                {
                    // Null means there is no message to show and nothing to write.
                    if (ausstehend == null) return null!;
                    Mehrzonenersetzung r = MehrzonenuebernahmeCtrl.Zusammenfuehren(idGebaeude, ausstehend, entfernen);
                    // On failure `ausstehend` is kept, so the transfer stays pending and can be
                    // written again or discarded.
                    if (!r.Ok) return r.Meldung;
                    // The north-angle origin is stored only when `NordherkunftVorhanden` is true.
                    // It uses `abbild` from the last read, so it belongs to the file that was
                    // merged.
                    if (GebaeudeZonenanschluss.NordherkunftVorhanden())
                        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Importquelle\" SET \"Nordwinkel_Herkunft\" = ? WHERE \"ID_Gebaeude\" = ?",
                            new DbParam("@n", NordwinkelherkunftWerte.Wert(abbild!.NordwinkelHerkunft)), new DbParam("@g", idGebaeude));
                    // The pending state is cleared only after a successful merge.
                    ausstehend = null;
                    return null!;
                },
            };
        }

        /// <summary>
        /// Die Herkunft einer erneut gelesenen Datei für die Mehrzonenübernahme: der Quellsatz, je Zone des
        /// Plans nach den Schritten eine Vorschlagszone mit Fläche, Höhe, Volumen und Beheizung, ihre Räume
        /// (über deren Kennung paart die Übernahme die Zonen des Bestands) und die Flächen der Datei.
        /// </summary>
        private static GebaeudeImportHerkunft MehrzonenHerkunft(GebaeudeAbbild abbild, AbbildGebaeude g, IReadOnlyList<GebaeudePlanschritt>? schritte, string pfad)
        {
            var vorschlag = new GebaeudeBauteilvorschlag();
            // The proposed zones come from the same plan steps as the plan below. Their positions
            // are used as indices into `plan.Zones`.
            List<ZoneDaten> zonen = EinfuhrZonen(g, schritte, out _);
            vorschlag.Zonen.AddRange(zonen.Select(z => new ZoneModel
            {
                ID = z.Id, Bezeichner = z.Bezeichner, Nutzflaeche = z.Nutzflaeche, Raumhoehe = z.Raumhoehe, Volumen = z.Volumen, IstBeheizt = z.IstBeheizt,
            }));
            GebaeudeZonenplanDaten plan = EinfuhrZonenplan(g, schritte).Plan;
            // Each room of plan zone i is assigned to `zonen[i].Id` by its shortened identifier.
            // For example, rooms A and B in plan zone 0 give two assignments to the first proposed
            // zone.
            for (int i = 0; i < plan.Zonen.Count; i++)
                vorschlag.Raeume.AddRange(plan.Zonen[i].Raumliste.Select(r => new GebaeudeQuellzuordnung("Space", Quellkennung.Kuerzen(r.Kennung), ImportZiel.Zone, zonen[i].Id)));
            var datei = new FileInfo(pfad);
            // A missing file gets length 0. Surfaces use the effective north angle, or 0 degrees
            // when none is known.
            return new GebaeudeImportHerkunft(new GebaeudeQuelle(abbild.Format, datei.Name, EinfuhrPruefsumme(datei), datei.Exists ? datei.Length : 0),
                Array.Empty<GebaeudeQuellzuordnung>(), vorschlag,
                Bauteilflaechen: GebaeudeBauteilflaechen.Bilden(g, abbild.NordwinkelWirksamGrad ?? 0d, Array.Empty<Raumgrundriss>()));
        }
    }
}
