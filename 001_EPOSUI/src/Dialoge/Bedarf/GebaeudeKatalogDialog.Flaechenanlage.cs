/*
 * Handles the hull surfaces that have no component in the building catalog dialog. It reports them
 * as messages, builds the prefill shown in the surface list, and either attaches a surface,
 * together with the other open surfaces of its room group, to an existing component, or creates
 * new components for them. The missing-components path from FehlendWeg() is the shared source of
 * rows, and the import mode (ImportFehlendWeg) takes separate branches throughout. In the main
 * mode, each successful create or attach is followed by FlaechenNachfuehren, which keeps
 * _flaechenzuordnung in step with the path's created keys. The view is then rebuilt with
 * AnsichtBilden, BereichGeaendert and StateHasChanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

namespace EPOS.UI.Dialoge.Bedarf
{
    public partial class GebaeudeKatalogDialog : ComponentBase, IDisposable
    {
        // Meldungen zu Flächen ohne Bauteil: Außen als Fehler, innen als Hinweis.
        public IReadOnlyList<GebaeudeMeldung> LueckenMeldungen
        {
            // The list is rebuilt on every read from Lueckenzahl(), so it always reflects the
            // current counts.
            get
            {
                var liste = new List<GebaeudeMeldung>();
                // A null count means there is nothing to report, and the result is an empty list
                // rather than null.
                var zahl = Lueckenzahl();
                if (zahl is null)
                    return liste;
                // Outer surfaces are an error whose Sachstand holds the raw count in invariant
                // culture, so 3 surfaces give "3" whatever the UI language.
                if (zahl.FlaechenOhneBauteil > 0)
                {
                    liste.Add(new GebaeudeMeldung("huelle:ohne_bauteil", "huelle", Markenart.Fehler, zahl.Text,
                        Resource.FBT_TITEL, Meldungsquelle.ImportIfc, Resource.MPB_BTN_FEHLBT_HINWEIS, "huelle.luecke", false)
                    {
                        Sachstand = zahl.FlaechenOhneBauteil.ToString(CultureInfo.InvariantCulture)
                    });
                }
                // Inner surfaces only produce a hint, and the count is also formatted into the
                // message text in the current culture.
                if (zahl.Innenflaechen > 0)
                {
                    liste.Add(new GebaeudeMeldung("huelle:innen_ohne_bauteil", "huelle", Markenart.Hinweis,
                        string.Format(CultureInfo.CurrentCulture, Resource.FBT_INNEN_MELDUNG, zahl.Innenflaechen),
                        Resource.FBT_TITEL, Meldungsquelle.ImportIfc, Resource.MPB_BTN_FEHLBT_HINWEIS, "huelle.luecke", false)
                    {
                        Sachstand = zahl.Innenflaechen.ToString(CultureInfo.InvariantCulture)
                    });
                }
                return liste;
            }
        }

        // Die Herkunftshinweise, ergänzt um die Zahl der Flächen, die nur in der Datei stehen.
        private IReadOnlyList<string> HerkunftMitDateiMehr
        {
            // When nothing extra applies, the same _herkunftHinweise instance is returned;
            // otherwise a new list with one extra line is built, so with DateiMehr = 3 the result
            // has one more entry than the stored hints.
            get
            {
                var zahl = Lueckenzahl();
                if (zahl is null || zahl.DateiMehr <= 0)
                    return _herkunftHinweise;
                return _herkunftHinweise
                    .Append(string.Format(CultureInfo.CurrentCulture, Resource.GEBG_DATEI_MEHR, zahl.DateiMehr))
                    .ToList();
            }
        }

        private static void Vorbelegen(BauteilDaten b, Bauteilvorbelegung v)
        {
            // The identifier keeps the component's own value when the prefill has none, and
            // becomes "" when both are null; all other fields below are overwritten even with
            // null.
            b.Bezeichner = v.Bezeichner ?? b.Bezeichner ?? "";
            b.Bauteilart = v.Bauteilart;
            b.Randbedingung = v.Randbedingung;
            b.Flaeche = v.Flaeche;
            b.Neigung = v.Neigung;
            b.Azimut = v.Azimut;
            b.IdNachbarzone = v.IdNachbarzone;
            b.UWert = v.U;
            b.GWert = v.GWert;
            b.Quellkennung = v.Quellkennung;
        }

        // Neue Bauteile erhalten negative Ids unterhalb der kleinsten vorhandenen.
        private int NeueBauteilId()
        {
            // All components are scanned on every call. For ids {5, -2, 7} the minimum is -2,
            // giving -3; for {3, 4} Math.Min clamps 3 to 0, giving -1; with no components
            // DefaultIfEmpty gives 0, again -1. Two calls without adding a component in between
            // return the same id.
            return Math.Min(0, _arbeit.Zonen.SelectMany(z => z.Bauteile).Select(b => b.Id).DefaultIfEmpty(0).Min()) - 1;
        }

        // Gleicht die Flächenzuordnung mit den angelegten Flächen des Fehlend-Wegs ab.
        private void FlaechenNachfuehren()
        {
            if (_fehlendWeg is not { } w)
                return;
            List<string> gemerkt;
            // The created keys are copied under a lock on the path's collection, so the loops
            // below work on a snapshot.
            lock (w.Angelegte)
            {
                gemerkt = w.Angelegte.ToList();
            }
            // Mapping entries whose key is no longer created are dropped; ToList is needed because
            // the dictionary is modified while the keys are being filtered.
            foreach (var schluessel in _flaechenzuordnung.Keys.Where(k => !gemerkt.Contains(k)).ToList())
                _flaechenzuordnung.Remove(schluessel);
            foreach (var schluessel in gemerkt.Where(k => !_flaechenzuordnung.ContainsKey(k)))
            {
                // A per-key target recorded in _blattCZuordnung wins over the general _blattCZiel;
                // a target of 0 means none, and such keys stay unmapped.
                var ziel = _blattCZuordnung.TryGetValue(schluessel, out var id) ? id : _blattCZiel;
                if (ziel == 0)
                    continue;
                if (Flaechenzuordnung.AusMerkschluessel(schluessel, ziel) is { } zuordnung)
                    _flaechenzuordnung[schluessel] = zuordnung;
            }
            // The per-key targets are consumed by this sync and cleared, so they never apply to
            // keys created later.
            _blattCZuordnung.Clear();
        }

        // Die Vorbelegung einer Hüllenfläche ohne Bauteil für die Anzeige in der Flächenliste.
        private Flaechenvorbelegung? HuelleFlaechenvorbelegung(string raum, int dreieck)
        {
            var import = ImportFehlendWeg;
            // Outside import, an active zone lock hides the prefill entirely.
            if (!import && Zonensperre is not null)
                return null;
            if (FehlendWeg() is not { } w)
                return null;
            var zeile = Flaechensteckbriefweg.Suchen(w, raum, "", dreieck)?.Zeile;
            // No prefill is shown for rows without prefill, rows already created, or, outside
            // import, rows whose zone does not exist in the working data.
            if (zeile?.Vorbelegung is not { } vb || w.IstAngelegt(zeile) || (!import && _arbeit.ZoneMitId(vb.IdZone) is null))
                return null;

            var vorbild = vb.IdVorbild is { } vorbildId
                ? _arbeit.Zonen.SelectMany(z => z.Bauteile).FirstOrDefault(b => b.Id == vorbildId)
                : null;
            // The model component's master construction ("k" + id) takes precedence over its
            // project construction ("p" + id), the same encoding AufbauDerWahl produces.
            string? aufbau = vorbild?.IdAufbauStamm is { } stamm
                ? "k" + stamm.ToString(CultureInfo.InvariantCulture)
                : vorbild?.IdAufbau is { } aufbauId
                    ? "p" + aufbauId.ToString(CultureInfo.InvariantCulture)
                    : null;

            var gruppenschluessel = FehlendeBauteileCtrl.Gruppenschluessel(vb);
            var neigung = vb.Neigung ?? zeile.Vorbelegung?.Neigung;
            var teile = new[]
            {
                vb.Flaeche > 0d ? string.Format(CultureInfo.CurrentCulture, Resource.BTI_VB_FLAECHE, vb.Flaeche) : "",
                neigung is { } n ? string.Format(CultureInfo.CurrentCulture, Resource.BTI_VB_NEIGUNG, n) : "",
                gruppenschluessel.Sektor is { Length: > 0 } sektor ? string.Format(CultureInfo.CurrentCulture, Resource.BTI_VB_SEKTOR, sektor) : "",
                gruppenschluessel.Geschoss ?? "",
                zeile.Zone is { Length: > 0 } zone ? string.Format(CultureInfo.CurrentCulture, Resource.BTI_VB_ZONE, zone) : "",
            };
            // Empty parts are dropped before joining, so a row with only an area and a zone yields
            // two parts with a single " · " between them.
            var vorbelegt = string.Join(" · ", teile.Where(x => !string.IsNullOrWhiteSpace(x)));
            var vorschlag = zeile.Aehnlichkeit;

            // The model name is only filled for a suggestion above stage Keine. The reason prefers
            // the feature line, and existing components to choose from are offered only for
            // inner-view rows.
            return new Flaechenvorbelegung(vb.Bauteilart, aufbau)
            {
                Anhaengen = AnhangZiel(w, zeile)?.Text,
                Vorbelegt = vorbelegt,
                Vorbild = vorschlag is not null && vorschlag.Stufe != Aehnlichkeitsstufe.Keine ? vorschlag.Vorbild : "",
                Stufe = vorschlag?.Stufe ?? Aehnlichkeitsstufe.Keine,
                Punkte = vorschlag?.Punkte ?? 0,
                Begruendung = vorschlag is null
                    ? ""
                    : vorschlag.Merkmalzeile is { Length: > 0 } merkmale ? merkmale : vorschlag.Begruendung,
                MitVorschlag = vorschlag is not null,
                Innen = vb.Rang == Lueckenrang.Innenansicht,
                Bestehende = vb.Rang != Lueckenrang.Innenansicht
                    ? Array.Empty<Behebungswahl>()
                    : BestehendeGleicherArt(vb),
            };
        }

        // Eine Aufbau-Wahl „b<Id>" steht für den Aufbau des Bauteils mit dieser Id.
        internal string? AufbauDerWahl(string? wahl)
        {
            // Anything that is not "b" followed by an integer passes through unchanged, so "k12"
            // stays "k12". Because NumberStyles.Integer accepts a sign, "b-3" reaches component
            // -3, the kind of id NeueBauteilId hands out.
            if (wahl is null || wahl.Length <= 1 || wahl[0] != 'b'
                || !int.TryParse(wahl.AsSpan(1), NumberStyles.Integer, CultureInfo.InvariantCulture, out var id))
                return wahl;
            var bauteil = _arbeit.Zonen.SelectMany(z => z.Bauteile).FirstOrDefault(x => x.Id == id);
            // For "b42" whose component has master construction 7, the result is "k7"; with only
            // project construction 3 it is "p3"; an unknown id or a component without construction
            // gives null.
            if (bauteil?.IdAufbauStamm is { } stamm)
                return "k" + stamm.ToString(CultureInfo.InvariantCulture);
            if (bauteil?.IdAufbau is { } aufbauId)
                return "p" + aufbauId.ToString(CultureInfo.InvariantCulture);
            return null;
        }

        // Das Bauteil, an das eine Fläche angehängt wird, mit seiner Bezeichnung.
        private (int Id, string Text)? AnhangZiel(FehlendeBauteileWeg w, FlaecheOhneBauteilZeile zeile)
        {
            if (zeile.Vorbelegung is not { } vb)
                return null;
            // An explicit attach id in the prefill wins over the row's first listed target.
            var kandidat = vb.IdAnhaengen ?? zeile.Ziele.FirstOrDefault()?.IdBauteil;
            // Id 0 is never a target, and negative ids are accepted only when the path allows
            // attaching instead of creating.
            if (kandidat is not { } id || id == 0 || (!w.AnhaengenUeberAnlegen && id < 0))
                return null;
            // The label comes from the working data first and falls back to the row's own target
            // text; without any label the target is rejected.
            var text = _arbeit.Zonen.SelectMany(z => z.Bauteile).FirstOrDefault(b => b.Id == id)?.Bezeichner;
            if (string.IsNullOrWhiteSpace(text))
                text = zeile.Ziele.FirstOrDefault(z => z.IdBauteil == id)?.Text;
            if (string.IsNullOrWhiteSpace(text))
                return null;
            return (id, text);
        }

        private void HuelleFlaecheAnhaengen(FlaechenanlageAuftrag a)
        {
            var w = FehlendWeg();
            var zeile = w is null ? null : Flaechensteckbriefweg.Suchen(w, a.Raum, "", a.Dreieck)?.Zeile;
            // Both the path and its row are needed for a target; missing either ends in the same
            // no-target warning.
            var ziel = zeile is null ? null : AnhangZiel(w!, zeile);
            if (ziel is null)
            {
                Melden(Resource.FBT_MSG_KEIN_ZIEL, WarnStufe.Warnung);
                return;
            }
            _meldung = "";
            var gruppe = LueckenZeilen(w!, a.Raum, a.Dreieck, zeile!);
            // In import mode there is no mapping sync or view rebuild here, only a re-render.
            if (ImportFehlendWeg)
            {
                // Import: die ganze Raumgruppe auf einmal angehängt
                var ausgang = gruppe.Count == 1
                    ? w!.FlaecheAnhaengen(zeile!, ziel.Value.Id)
                    : w!.GruppeUebernehmen(new FehlbtGruppe(zeile!.Art,
                        [.. gruppe.Select(z => z.Vorbelegung with { IdAnhaengen = ziel.Value.Id, IdVorbild = null })], [.. gruppe.Select(FehlendeBauteileWeg.Merkschluessel)]));
                if (!ausgang.Ok) Melden(ausgang.Meldung, WarnStufe.Warnung);
                StateHasChanged();
                return;
            }
            // Haupt: je Eintrag der Raumgruppe FlaecheAnhaengen(zeile, ziel.Id)
            var haupt = new FehlendeBauteileAusgang(false, Resource.FBT_MSG_KEIN_ZIEL, null);
            foreach (var fl in gruppe)
            {
                haupt = w!.FlaecheAnhaengen(fl, ziel.Value.Id);
                // Attaching stops at the first failure; rows attached before it stay attached.
                if (!haupt.Ok) break;
                FlaechenNachfuehren();
            }
            if (!haupt.Ok) Melden(haupt.Meldung, WarnStufe.Warnung);
            AnsichtBilden();
            BereichGeaendert();
            StateHasChanged();
        }

        // Direkt-Anlegen der Hülle: die Raumgruppe wird mit den erfassten Werten angelegt.
        private void HuelleFlaecheDirekt(FlaechenanlageAuftrag a)
        {
            // A "b<Id>" choice is resolved into a construction key before either branch uses it.
            a = a with { Aufbau = AufbauDerWahl(a.Aufbau) };
            if (ImportFehlendWeg)
            {
                ImportFlaecheDirekt(a);
                return;
            }
            var w3 = FehlendWeg();
            var zeile = w3 is null ? null : Flaechensteckbriefweg.Suchen(w3, a.Raum, "", a.Dreieck)?.Zeile;
            // Without a path or a prefilled row, the surface is created through the plain creation
            // path instead.
            if (w3 is null || zeile?.Vorbelegung is not { } vb) { HuelleFlaecheAnlegen((a.Raum, a.Dreieck, a.Zone)); return; }
            // Erfasste Bauteilart als Gleichbehandlung der Raumgruppe.
            var artUeber = a.Bauteilart is { Length: > 0 } art2 && art2 != vb.Bauteilart ? art2 : null;
            var ids = new List<int>();
            foreach (var z in LueckenZeilen(w3, a.Raum, a.Dreieck, zeile))
            {
                // Only rows sharing the clicked row's original type take the entered type; rows of
                // other types keep their own.
                var zArt = artUeber is not null && z.Vorbelegung.Bauteilart == vb.Bauteilart
                    ? z with { Vorbelegung = z.Vorbelegung with { Bauteilart = artUeber } }
                    : z;
                var mitA = MitAnnahme(zArt, a.Annahme);
                var ausg = w3.FlaecheAnlegen(mitA);
                // A failure on the first row returns without a rebuild; a later failure keeps what
                // was already created and continues with those.
                if (!ausg.Ok) { Melden(ausg.Meldung, WarnStufe.Warnung); if (ids.Count == 0) return; break; }
                // _blattCZiel is read right after each successful creation as the new component's
                // id.
                ids.Add(_blattCZiel);
                FlaechenNachfuehren();
            }
            // Aufbau auf die neuen Bauteile übertragen.
            var korrel = new List<string>();
            // Positions of the new components are turned into zone/index identifiers, which
            // HuelleBeheben expects instead of ids.
            for (int zi = 0; zi < _arbeit.Zonen.Count; zi++)
                for (int bi = 0; bi < _arbeit.Zonen[zi].Bauteile.Count; bi++)
                    if (ids.Contains(_arbeit.Zonen[zi].Bauteile[bi].Id))
                        korrel.Add(GebaeudebereichDaten.Kennung(zi, bi));
            // The construction is applied only when one was chosen and at least one new component
            // was found.
            if (a.Aufbau is { } au && korrel.Count > 0)
                HuelleBeheben(new BehebungAuftrag("aufbau", korrel, au, null));
            AnsichtBilden();
            BereichGeaendert();
            StateHasChanged();
        }

        private void ImportFlaecheDirekt(FlaechenanlageAuftrag a)
        {
            if (FehlendWeg() is not { } w) return;
            var zeile = Flaechensteckbriefweg.Suchen(w, a.Raum, "", a.Dreieck)?.Zeile;
            var vb = zeile?.Vorbelegung;
            // Without a prefill, the path itself is handed to _blattC and shown.
            if (vb is null) { _blattC = w; StateHasChanged(); return; }
            // The currently suggested construction is taken here so that only a changed choice is
            // remembered below.
            var aufbauAlt = HuelleFlaechenvorbelegung(a.Raum, a.Dreieck)?.Aufbau;
            var gruppe = LueckenZeilen(w, a.Raum, a.Dreieck, zeile!);
            // Erfasste Bauteilart als Gleichbehandlung der Raumgruppe.
            var artUeber = a.Bauteilart is { Length: > 0 } art && art != vb.Bauteilart ? art : null;
            var vorbelegungen = gruppe.Select(z => artUeber is not null && z.Vorbelegung.Bauteilart == vb.Bauteilart
                    ? z with { Vorbelegung = z.Vorbelegung with { Bauteilart = artUeber } }
                    : z)
                .Select(z => MitAnnahme(z, a.Annahme).Vorbelegung)
                .ToList();
            _meldung = "";
            // The pending construction stores the room, the first triangle of each row (0 for a
            // row without triangles) and the chosen key; a failed creation clears it again.
            _importAufbauNach = a.Aufbau is { } au && au != aufbauAlt
                ? (a.Raum, gruppe.Select(z => z.Dreiecke.FirstOrDefault()).ToList(), au)
                : null;
            var ausgang = gruppe.Count == 1
                // Einzelhülle: ein FlaecheAnlegen, mit Annahme/Bauteilart nur wenn erfasst.
                ? w.FlaecheAnlegen(artUeber is not null || a.Annahme.HasValue
                    ? zeile! with { Vorbelegung = vorbelegungen[0] }
                    : zeile!)
                // Raumgruppe: je Hülle ein Bauteil.
                : w.GruppeUebernehmen(new FehlbtGruppe(zeile!.Art, vorbelegungen,
                    [.. gruppe.Select(FehlendeBauteileWeg.Merkschluessel)]));
            if (!ausgang.Ok)
            { _importAufbauNach = null; Melden(ausgang.Meldung, WarnStufe.Warnung); return; }
            StateHasChanged();
        }

        // Die noch offenen Flächen desselben Raums, deren Dreiecke zur Gruppe des gewählten Dreiecks gehören.
        private List<FlaecheOhneBauteilZeile> LueckenZeilen(FehlendeBauteileWeg w, string raum, int dreieck, FlaecheOhneBauteilZeile zeile)
        {
            // The clicked row is always first, so the result is never empty even when grouping
            // data is missing.
            var gruppe = new List<FlaecheOhneBauteilZeile> { zeile };
            var koerper = _ansicht?.Koerperraeume.FirstOrDefault(r => r.Kennung == raum);
            var gruppen = koerper?.Dateikoerper?.Gruppen;
            // Without body groups, or with a triangle outside them, only the clicked row is
            // returned.
            if (gruppen is null || dreieck < 0 || dreieck >= gruppen.Count)
                return gruppe;
            var liste = w.Lesen();
            if (liste is null)
                return gruppe;
            // A row joins the group when it is another open, prefilled row of the same room with
            // any triangle in the clicked triangle's group. For example, with groups [0, 0, 1] and
            // triangle 1, a row covering triangle 0 joins and one covering only triangle 2 does
            // not.
            foreach (var fl in liste.Flaechen)
                if (fl.Schluessel != zeile.Schluessel
                    && string.Equals(fl.Raumkennung, raum, StringComparison.Ordinal)
                    && fl.Vorbelegung is not null && !w.IstAngelegt(fl)
                    && fl.Dreiecke.Any(t => t >= 0 && t < gruppen.Count && gruppen[t] == gruppen[dreieck]))
                    gruppe.Add(fl);
            return gruppe;
        }

        private void HuelleFlaecheAnlegen((string Raum, int Dreieck, int Zone) f)
        {
            // Anlegeziel: die Zone der Lücke, sonst die erfasste.
            var w = FehlendWeg();
            var zeile = w is null ? null : Flaechensteckbriefweg.Suchen(w, f.Raum, "", f.Dreieck)?.Zeile;
            // The gap's own zone wins; the zone passed in is used only when the row has none.
            int zielZone = zeile?.Vorbelegung?.IdZone ?? f.Zone;
            // If that zone does not exist, a new component is started in the passed zone instead.
            if (_arbeit.ZoneMitId(zielZone) is null)
            {
                BauteilNeuInZone(f.Zone);
                return;
            }
            // With a known row, the mapping uses the row's memo key with target 0; otherwise it is
            // derived from the room and triangle group.
            var zuord = zeile is not null
                ? Flaechenzuordnung.AusMerkschluessel(FehlendeBauteileWeg.Merkschluessel(zeile), 0)
                : Gruppenflaeche(f.Raum, f.Dreieck);
            if (zeile?.Vorbelegung is { } vb)
            {
                var vb2 = vb with { IdZone = zielZone };
                BlattDNeuAusFlaeche(vb2, zuord, null);
                return;
            }
            // Without a prefill, a manual component is opened with a fresh negative id and index
            // -1.
            BlattDOeffnen(zielZone, -1, new BauteilDaten { Id = NeueBauteilId(), Herkunft = "MANUELL" }, null, zuord);
        }

        /// <summary>
        /// Die Bauteile der Zone der Vorbelegung mit derselben Bauteilart und einem Aufbau, zum
        /// Anhängen: als Wahl «b&lt;Id&gt;» (siehe <see cref="AufbauDerWahl"/>) mit Bezeichner und Aufbau.
        /// </summary>
        private IReadOnlyList<Behebungswahl> BestehendeGleicherArt(Bauteilvorbelegung vb) =>
            (_arbeit.ZoneMitId(vb.IdZone)?.Bauteile ?? [])
                .Where(b => b.Id != 0 && b.Bauteilart == vb.Bauteilart && (b.IdAufbau ?? b.IdAufbauStamm) is not null)
                .Select(b => new Behebungswahl("b" + b.Id.ToString(CultureInfo.InvariantCulture),
                    string.IsNullOrWhiteSpace(b.AufbauText) ? b.Bezeichner ?? "" : $"{b.Bezeichner} · {b.AufbauText}"))
                .ToList();
    }
}
