/*
 * Packs a set of callbacks into one object that applies imported assignments, optionally
 * overridden by chosen replacements, and can undo them. Import builds local functions over a
 * shared undo stack: each successful apply records the prior values of the keys it touches before
 * writing, and each undo pops the latest record and writes it back. The data source is fetched
 * anew on every call, so reads, previews and searches follow its current state, and a null source
 * yields empty results.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf
{
    public sealed class AufbauSchnellzuordnungWeg
    {
        public Func<Aufbaugruppierungsart, string, string, IReadOnlyList<AufbauSchnellalternativeZeile>>? Suchen { get; init; }

        public Func<IReadOnlyList<AufbauSchnellErsatzZeile>>? Ersatz { get; init; }

        public Func<Aufbaugruppierungsart, string, string, AufbauSchnellAusgang>? TypWaehlen { get; init; }

        /// <summary>
        /// These defaults apply when the object is built directly instead of through Import, giving
        /// null reads, empty previews and failing applies.
        /// </summary>
        public Func<Aufbaugruppierungsart, AufbauSchnellStand>? Lesen { get; init; } = _ => null;

        public Func<Aufbaugruppierungsart, IReadOnlyList<AufbauSchnellwahlDaten>, string> Vorschau { get; init; } = (_, __) => "";

        public Func<Aufbaugruppierungsart, IReadOnlyList<AufbauSchnellwahlDaten>, AufbauSchnellAusgang> Uebernehmen { get; init; } = (_, __) => new AufbauSchnellAusgang(false, "", Array.Empty<string>(), null);

        public Func<Aufbaugruppierungsart, IReadOnlyList<AufbauSchnellwahlDaten>, IReadOnlyList<AufbauSchnellErsatzwahl>, AufbauSchnellAusgang>? UebernehmenMitErsatz { get; init; }

        /// <summary>
        /// Unlike the other members this one is settable after construction, and Import leaves it
        /// unassigned.
        /// </summary>
        public Func<int, bool>? Bauteileditor { get; set; }

        public Func<Aufbaugruppierungsart, AufbauSchnellAusgang> Zuruecknehmen { get; init; } = _ => new AufbauSchnellAusgang(false, "", Array.Empty<string>(), null);

        public Func<bool> KannZuruecknehmen { get; init; } = () => false;

        public static AufbauSchnellzuordnungWeg Import(
            Func<AufbauSchnellImportDaten> daten,
            Func<string, int?> aktuell,
            Action<IReadOnlyDictionary<string, int?>> setzen,
            Func<IReadOnlyList<AufbauSchnellErsatzZeile>>? ersatz = null,
            Action<string, string>? typ = null)
        {
            // Undo history shared by Anwenden, Zuruecknehmen and KannZuruecknehmen; each entry
            // maps keys to the values they held before one apply.
            var stapel = new Stack<Dictionary<string, int?>>();

            // Calls daten() again every time, so an outcome's stand reflects the state after the
            // write just made.
            AufbauSchnellStand? Stand(Aufbaugruppierungsart art) => daten()?.Lesen?.Invoke(art);

            AufbauSchnellStand? Lesen(Aufbaugruppierungsart art)
            {
                AufbauSchnellStand? stand = Stand(art);
                // With no stand but at least one replacement row, an empty stand is returned
                // instead of null.
                if (stand == null)
                {
                    IReadOnlyList<AufbauSchnellErsatzZeile>? zeilen = ersatz?.Invoke();
                    if (zeilen == null || zeilen.Count <= 0)
                        return null;
                    stand = new AufbauSchnellStand("", false, Array.Empty<AufbauSchnellgruppeZeile>());
                }
                return stand;
            }

            AufbauSchnellAusgang TypWaehlen(Aufbaugruppierungsart art, string schluessel, string code)
            {
                // If ersatz is null or no row has this key, zeile stays null and the failure
                // result below is returned.
                AufbauSchnellErsatzZeile? zeile = ersatz?.Invoke().FirstOrDefault(e => e.Schluessel == schluessel);
                AufbauSchnelltypZeile? eintrag = zeile != null ? zeile.Typen.FirstOrDefault(x => x.Code == code) : null;
                if (zeile == null || eintrag == null)
                    return new AufbauSchnellAusgang(false, MyResource.Resource.SZA_IMPORT_MSG_KEINE, Array.Empty<string>(), Stand(art));

                // This function is only exposed when typ was passed to Import, so typ is non-null
                // here.
                typ!(schluessel, code);
                return new AufbauSchnellAusgang(true,
                    string.Format(CultureInfo.CurrentCulture, MyResource.Resource.SZA_ERSATZ_MSG, eintrag.Text, zeile.Titel),
                    Array.Empty<string>(), Stand(art));
            }

            AufbauSchnellAusgang Anwenden(Aufbaugruppierungsart art, IReadOnlyList<AufbauSchnellwahlDaten> w, IReadOnlyList<AufbauSchnellErsatzwahl> e)
            {
                // The resolved map is copied with ordinal keys so replacement choices can
                // overwrite entries without touching the source; a null data source starts from an
                // empty map.
                var zuordnung = new Dictionary<string, int>(daten()?.Aufloesen(art, w) ?? new Dictionary<string, int>(), StringComparer.Ordinal);

                // ersatz is only invoked when there are replacement choices, so plain Uebernehmen
                // never calls it.
                IReadOnlyList<AufbauSchnellErsatzZeile> zeilen = e.Count <= 0
                    ? Array.Empty<AufbauSchnellErsatzZeile>()
                    : ersatz?.Invoke() ?? Array.Empty<AufbauSchnellErsatzZeile>();

                foreach (AufbauSchnellErsatzwahl wahl in e)
                {
                    AufbauSchnellErsatzZeile? zeile = zeilen.FirstOrDefault(z => z.Schluessel == wahl.Schluessel);
                    if (zeile == null)
                        continue;
                    // A choice counts only if its IdAufbau appears in that row's catalog;
                    // otherwise it is skipped silently.
                    if (!(zeile.Katalog ?? Array.Empty<AufbauSchnellalternativeZeile>()).Any(k => k.IdAufbau == wahl.IdAufbau))
                        continue;
                    // Every identifier of the row gets the chosen id, overriding resolved values;
                    // e.g. a row with identifiers "A" and "B" and IdAufbau 7 sets both to 7.
                    foreach (string kennung in zeile.Kennungen ?? Array.Empty<string>())
                        zuordnung[kennung] = wahl.IdAufbau;
                }

                // Nothing is written or pushed here, so the undo stack is unchanged by an empty
                // apply.
                if (zuordnung.Count == 0)
                    return new AufbauSchnellAusgang(false, MyResource.Resource.SZA_IMPORT_MSG_KEINE, Array.Empty<string>(), Stand(art));

                // Prior values are read through aktuell before setzen runs; a key with no current
                // value is stored as null so undo hands that null back.
                Dictionary<string, int?> vorher = zuordnung.Keys.ToDictionary(k => k, aktuell, StringComparer.Ordinal);
                setzen(zuordnung.ToDictionary(x => x.Key, x => (int?)x.Value, StringComparer.Ordinal));
                // Pushed only after a successful write, so undo returns the most recent apply
                // first.
                stapel.Push(vorher);
                return new AufbauSchnellAusgang(true,
                    string.Format(CultureInfo.CurrentCulture, MyResource.Resource.SZA_IMPORT_MSG_OK, zuordnung.Count),
                    Array.Empty<string>(), Stand(art));
            }

            AufbauSchnellAusgang Zuruecknehmen(Aufbaugruppierungsart art)
            {
                // Reports failure rather than throwing when there is nothing to undo.
                if (stapel.Count == 0)
                    return new AufbauSchnellAusgang(false, MyResource.Resource.MP_MSG_KEINE_RUECKNAHME, Array.Empty<string>(), Stand(art));

                Dictionary<string, int?> vorher = stapel.Pop();
                // Writes back exactly the keys of the last apply with their captured values,
                // including nulls.
                setzen(vorher);
                return new AufbauSchnellAusgang(true,
                    string.Format(CultureInfo.CurrentCulture, MyResource.Resource.SZA_IMPORT_MSG_ZURUECK, vorher.Count),
                    Array.Empty<string>(), Stand(art));
            }

            return new AufbauSchnellzuordnungWeg
            {
                Lesen = Lesen,
                Ersatz = ersatz,
                TypWaehlen = typ == null ? null : TypWaehlen,
                Vorschau = (art, w) => daten()?.Vorschau(art, w) ?? "",
                Suchen = (art, g, t) => daten()?.Suchen(art, g, t) ?? Array.Empty<AufbauSchnellalternativeZeile>(),
                UebernehmenMitErsatz = Anwenden,
                Uebernehmen = (art, w) => Anwenden(art, w, Array.Empty<AufbauSchnellErsatzwahl>()),
                Zuruecknehmen = Zuruecknehmen,
                KannZuruecknehmen = () => stapel.Count > 0
            };
        }
    }
}
