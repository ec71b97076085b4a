/*
 * Builds the named entries the cooling-machine catalog dialog looks up, and converts between the
 * stored machine model and the flat dialog record. Code strings in the core become positions in
 * the dialog's lists through parallel code arrays, and positions become code strings again on the
 * way back. Most entries that take a dialog record first rebuild a model with no stored base.
 * Saving instead rebuilds on top of the freshly loaded record, so whatever that model holds beyond
 * the assigned fields is kept. Sorption entries, and the R744 entry when its schema exists, are
 * merged in last.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben des Kältemaschinenkatalogs (<see cref="KaeltemaschineStammCtrl"/>): Liste, Satz,
    /// Prüfen, Speichern, Löschen, Duplizieren, die Kennlinienbilder, die Kältemittel und die Vergleichswerte
    /// eines Satzes nach seinem Geräteprofil (<see cref="Geraeteprofil.Kaeltemaschine"/>); die Typkennfelder und
    /// die Teillast in ProjektDatenquelle.kaeltetypkennfelder.cs. Die Auswahlfelder der Maske tragen den
    /// Platz in ihrer Textliste (<see cref="KaeltemaschineKatalogTexte"/>); der Kern den Code, nach
    /// dem die Texte heißen (<c>KM_RUECKKUEHLART_LUFT</c> ↔ <c>LUFT</c>). R744-Werte führt diese Zuordnung
    /// nicht: ein gespeicherter Satz behält die seinen; die Sorptionswerte in ProjektDatenquelle.sorptionswerte.cs.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Returns a dictionary that is never null. Its keys are partly literals and partly nameof
        /// dialog members, so renaming such a member changes the key the dialog looks up.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? KaeltemaschineKatalogGaben()
        {
            // Die Codes des Kerns in der Folge der Textlisten der Maske.
            string[] rueckkuehlarten = { "LUFT", "WASSER", "NASSKUEHLER", "TROCKENKUEHLER" };
            // The device kinds come from the schema list, so their order must match the dialog's
            // device-kind list just as the literal arrays must match theirs.
            IReadOnlyList<string> geraetearten = KaelteKatalogfelderSchema.GERAETEARTEN;
            string[] saisonarten = { "SEER", "ETA_S_C" };
            string[] teillastwege = { "LINEAR", "KURVE" };
            string[] regelungen = { "EIN_AUS", "STUFEN", "DREHZAHL" };
            // The second edge path is taken from the constant on Kaeltemaschine, so both ends
            // compare against the same string.
            string[] randwege = { "RANDWERT", Kaeltemaschine.RANDWEG_GUETEGRAD };

            // Maps a stored code to its list position, or to null when the code is not in the
            // list.
            int? Platz(IReadOnlyList<string> codes, string? code)
            {
                // Trimming plus the case-insensitive compare below means " wasser " yields
                // position 1 of the return-cooling codes; a null code is trimmed like an empty
                // one.
                string c = (code ?? "").Trim();
                for (int i = 0; i < codes.Count; i++)
                    if (string.Equals(codes[i], c, StringComparison.OrdinalIgnoreCase)) return i;
                return null;
            }
            // Reverse of Platz. A null or out-of-range position gives null, which clears the model
            // field: position 3 of the return-cooling codes gives TROCKENKUEHLER, position 4 gives
            // null.
            string? Code(IReadOnlyList<string> codes, int? platz) =>
                platz is int p && p >= 0 && p < codes.Count ? codes[p] : null;

            // Null texts become empty strings for the form. Null characteristic points are
            // dropped, and each coded field is turned into its list position.
            KaeltemaschineDaten Daten(KaeltemaschineModel m) => new KaeltemaschineDaten
            {
                Id = m.Id,
                Bezeichner = m.Bezeichner ?? "",
                Firma = m.Firma ?? "",
                Typ = m.Typ ?? "",
                Beschreibung = m.Beschreibung ?? "",
                Auslieferung = KaeltemaschineStammCtrl.Gesperrt(m.Id),
                Nennkaelteleistung = m.Nennkaelteleistung_kW,
                NennEer = m.Nenn_EER,
                Kaeltemittel = m.Kaeltemittel ?? "",
                RueckkuehlartIndex = Platz(rueckkuehlarten, m.Rueckkuehlart),
                Mindestteillast = m.Mindestteillast_Prozent,
                Hilfsstrom = m.Hilfsstrom_Rueckkuehlung_kW,
                KaltwasserMin = m.Kaltwasser_Vorlauf_Min,
                GeraeteartIndex = Platz(geraetearten, m.Geraeteart),
                Gwp = m.Kaeltemittel_GWP,
                Fuellmenge = m.Kaeltemittel_Fuellmenge_kg,
                SaisonArtIndex = Platz(saisonarten, m.Saisonkennzahl_Art),
                Saisonkennzahl = m.Saisonkennzahl,
                Kennlinie = m.Kennlinie.Where(p => p != null).Select(p => new KaeltemaschinePunktDaten
                {
                    Rueckkuehltemperatur = p.Rueckkuehltemperatur,
                    Kaltwassertemperatur = p.Kaltwassertemperatur,
                    Eer = p.EER,
                    Kaelteleistung = p.Kaelteleistung_kW,
                }).ToList(),
                TeillastWegIndex = Platz(teillastwege, m.Teillast_Weg),
                VerdichterregelungIndex = Platz(regelungen, m.Verdichterregelung),
                KurveA = m.Teillastkurve_a,
                KurveB = m.Teillastkurve_b,
                KurveC = m.Teillastkurve_c,
                KurveLastgradMin = m.Teillastkurve_Lastgrad_Min,
                Cd = m.Taktverlustfaktor_Cd,
                RandwegIndex = Platz(randwege, m.Kennfeld_Randweg),
                FkLeistung = m.Freikuehlung_Leistung_kW,
                FkAussen = m.Freikuehlung_Aussen_C,
                FkRuecklauf = m.Freikuehlung_Ruecklauf_C,
                FkHilfsstrom = m.Freikuehlung_Hilfsstrom_kW,
                Sorption = SorptionDaten(m.Sorption),
                R744 = R744Daten(m.R744),
            };

            // Der Satz der Maske als Kernmodell: ein gespeicherter auf seinem gelesenen Satz
            // (die R744-Werte aus der Maske, Kennung und Bindung des gelesenen), sonst neu. Ein Punkt ohne Temperatur bleibt leer (NaN) und fällt in der Prüfung auf.
            KaeltemaschineModel Modell(KaeltemaschineDaten d, KaeltemaschineModel? basis)
            {
                // A new model takes its id from the dialog record. On a loaded base the id is
                // never assigned here, so the stored one stays.
                KaeltemaschineModel m = basis ?? new KaeltemaschineModel { Id = d.Id };
                m.Bezeichner = d.Bezeichner;
                m.Firma = d.Firma;
                m.Typ = d.Typ;
                m.Beschreibung = d.Beschreibung;
                m.Nennkaelteleistung_kW = d.Nennkaelteleistung;
                m.Nenn_EER = d.NennEer;
                // A blank refrigerant is stored as null, otherwise the trimmed text.
                m.Kaeltemittel = string.IsNullOrWhiteSpace(d.Kaeltemittel) ? null : d.Kaeltemittel.Trim();
                m.Rueckkuehlart = Code(rueckkuehlarten, d.RueckkuehlartIndex);
                m.Mindestteillast_Prozent = d.Mindestteillast;
                m.Hilfsstrom_Rueckkuehlung_kW = d.Hilfsstrom;
                m.Kaltwasser_Vorlauf_Min = d.KaltwasserMin;
                m.Geraeteart = Code(geraetearten, d.GeraeteartIndex);
                m.Kaeltemittel_GWP = d.Gwp;
                m.Kaeltemittel_Fuellmenge_kg = d.Fuellmenge;
                m.Saisonkennzahl_Art = Code(saisonarten, d.SaisonArtIndex);
                m.Saisonkennzahl = d.Saisonkennzahl;
                // The characteristic list is replaced as a whole on every call. Points removed in
                // the form therefore disappear from the model.
                m.Kennlinie = d.Kennlinie.Where(p => p != null).Select(p => new KaeltemaschineKenndatenModel
                {
                    Rueckkuehltemperatur = p.Rueckkuehltemperatur ?? double.NaN,
                    Kaltwassertemperatur = p.Kaltwassertemperatur ?? double.NaN,
                    EER = p.Eer,
                    Kaelteleistung_kW = p.Kaelteleistung,
                }).ToList();
                m.Teillast_Weg = Code(teillastwege, d.TeillastWegIndex);
                m.Verdichterregelung = Code(regelungen, d.VerdichterregelungIndex);
                m.Teillastkurve_a = d.KurveA;
                m.Teillastkurve_b = d.KurveB;
                m.Teillastkurve_c = d.KurveC;
                m.Teillastkurve_Lastgrad_Min = d.KurveLastgradMin;
                m.Taktverlustfaktor_Cd = d.Cd;
                m.Kennfeld_Randweg = Code(randwege, d.RandwegIndex);
                m.Freikuehlung_Leistung_kW = d.FkLeistung;
                m.Freikuehlung_Aussen_C = d.FkAussen;
                m.Freikuehlung_Ruecklauf_C = d.FkRuecklauf;
                m.Freikuehlung_Hilfsstrom_kW = d.FkHilfsstrom;
                m.Sorption = SorptionModell(d.Sorption);
                // Dialog R744 values are merged onto the R744 data the model already holds, which
                // is the loaded base's when there is one. A record without R744 values sets it to
                // null.
                m.R744 = d.R744 == null ? null : R744Modell(d.R744, m.R744);
                // The removal flag is passed through unchanged for the save to act on.
                m.R744Entfernen = d.R744Entfernen;
                return m;
            }

            // Checking, the characteristic charts, the reading line, the EER hint and the
            // part-load chart each rebuild a model without a base. They therefore see only what
            // the form holds.
            var gaben = new Dictionary<string, object?>
            {
                ["Katalogzeilen"] = (Func<IReadOnlyList<Katalogfilterzeile>>)KaeltemaschineStammCtrl.Katalogfilterzeilen,
                ["Kaeltemittelliste"] = (IReadOnlyList<KaeltemittelListeneintrag>)KaeltemittelCtrl.Liste()
                    .Select(s => new KaeltemittelListeneintrag(s.Id, s.Code, s.Bezeichnung ?? s.Code, s.GWP, "")).ToList(),
                ["Lies"] = (Func<int, KaeltemaschineDaten?>)(id => KaeltemaschineStammCtrl.Laden(id) is { } m ? Daten(m) : null),
                ["Pruefen"] = (Func<KaeltemaschineDaten, string?>)(d => KaeltemaschineStammCtrl.Pruefen(Modell(d, null))),
                ["Speichern"] = (Func<KaeltemaschineDaten, KaeltemaschineSpeicherErgebnis>)(d =>
                {
                    // A positive id loads the stored record as the base. If loading yields null,
                    // Modell starts a new model with that id.
                    KaeltemaschineModel m = Modell(d, d.Id > 0 ? KaeltemaschineStammCtrl.Laden(d.Id) : null);
                    // The refrigerant id is resolved from the code after the model is built,
                    // because Modell sets only the code.
                    m.ID_Kaeltemittel = KaeltemittelCtrl.IdZumCode(m.Kaeltemittel);
                    // Returns the store's save result directly, including its success flag and
                    // message.
                    return KaeltemaschineStammCtrl.Speichern(m);
                }),
                ["Loeschen"] = (Func<int, KaeltemaschineSpeicherErgebnis>)KaeltemaschineStammCtrl.Loeschen,
                [nameof(KaeltemaschineKatalogDialog.UebersichtZuId)] = (Func<int, IReadOnlyList<Parameterwert>>)(id =>
                    Geraeteparameter(Geraeteprofil.Kaeltemaschine, Geraeteprofil.Kaeltemaschine.Stammtabelle, "ID", id)),
                ["Kennlinienbilder"] = (Func<KaeltemaschineDaten, KaeltemaschineKennlinienbilder?>)(d => Kaeltemaschinenbilder(Modell(d, null))),
                ["TypkennfelderLaden"] = (Func<KaeltemaschineTypkennfelderErgebnis>)KaeltemaschineTypkennfelderLaden,
                ["Typkennfeldnamen"] = (IReadOnlyList<string>)KaeltemaschinenTypkennfelder.Lesen().Select(t => t.Bezeichner).ToList(),
                ["KurveAusTypkennfeld"] = (Func<string, KaeltemaschineTypkurve?>)(name => Typkennfeldmodell(name) is { } t
                    ? new KaeltemaschineTypkurve(name, Platz(teillastwege, t.Teillast_Weg), t.Teillastkurve_a, t.Teillastkurve_b, t.Teillastkurve_c,
                        t.Teillastkurve_Lastgrad_Min, Platz(regelungen, t.Verdichterregelung))
                    : null),
                ["Skalieren"] = (Func<string, double?, double?, KaeltemaschineSkalierErgebnis>)((name, leistung, eer) => KaeltemaschineSkalieren(name, leistung, eer, Daten)),
                ["Lesezeile"] = (Func<KaeltemaschineDaten, KaeltemaschineTeillastLesestand>)(d => KaeltemaschineLesestand(Modell(d, null))),
                [nameof(KaeltemaschineKatalogDialog.NennEerHinweis)] = (Func<KaeltemaschineDaten, string?>)(d => NennEerHinweis(Modell(d, null))),
                ["Teillastbild"] = (Func<KaeltemaschineDaten, Zeichnung.Zeichenmodell?>)(d => KaeltemaschineTeillastbild(Modell(d, null))),
                ["Duplizieren"] = (Func<int, string, KaeltemaschineSpeicherErgebnis>)((id, name) =>
                {
                    // Duplicating works on the stored record, not on the form, so unsaved edits
                    // are not copied.
                    KaeltemaschineModel? m = KaeltemaschineStammCtrl.Laden(id);
                    // A missing source gives a failed result whose message is formatted with the
                    // requested id, and 0 as the id value.
                    if (m == null) return new KaeltemaschineSpeicherErgebnis(false, string.Format(CultureInfo.CurrentCulture, MyResource.Resource.KM_MSG_FEHLER, id), 0);
                    // Resetting the id detaches the copy from its source. The loaded model is
                    // otherwise saved unchanged apart from the new name.
                    m.Id = 0;
                    m.Bezeichner = name;
                    return KaeltemaschineStammCtrl.Speichern(m);
                }),
            };
            // Sorption entries are written by key, so one with an existing key replaces the entry
            // above.
            foreach (var g in SorptionGaben(d => Modell(d, null))) gaben[g.Key] = g.Value;
            // The R744 entry is added only when the store reports its schema, so the dialog must
            // handle its absence.
            if (KaeltemaschineR744Ctrl.SchemaVorhanden()) gaben[nameof(KaeltemaschineKatalogDialog.R744Gaben)] = R744KatalogGaben(d => Modell(d, null));
            return gaben;
        }

        /// <summary>
        /// Die Kennlinienbilder des offenen Satzes wie die eines Typkennfelds
        /// (<see cref="KaeltemaschineTypkennfeldKenndaten.Kennfeldbilder"/>): EER und Kälteleistung je
        /// Kaltwassertemperatur über der Rückkühl- oder, bei Luftrückkühlung, der Außentemperatur.
        /// </summary>
        private static KaeltemaschineKennlinienbilder Kaeltemaschinenbilder(KaeltemaschineModel m)
        {
            // This is an exact, case-sensitive compare with LUFT, unlike Platz. A model built by
            // Modell always carries the array's spelling.
            bool luft = m.Rueckkuehlart == "LUFT";
            var beschriftung = new KaeltemaschineTypkennfeldKenndaten.Beschriftung(
                MyResource.Resource.KM_KL_TITEL_EER, MyResource.Resource.KM_KL_ACHSE_EER, MyResource.Resource.KM_KL_REITER_EER,
                MyResource.Resource.KM_KL_TITEL_LEISTUNG, MyResource.Resource.KM_KL_ACHSE_LEISTUNG, MyResource.Resource.KM_KL_REITER_LEISTUNG,
                luft ? MyResource.Resource.KM_KL_ACHSE_AUSSEN : MyResource.Resource.KM_KL_ACHSE_RUECKKUEHL);
            // Only points with both EER and capacity become chart points. A missing temperature
            // reaches the chart builder as NaN.
            var (eer, leistung) = KaeltemaschineTypkennfeldKenndaten.Kennfeldbilder(m.Kennlinie
                .Where(p => p != null && p.EER is not null && p.Kaelteleistung_kW is not null)
                .Select(p => new KaeltemaschineTypkennfeldKenndaten.Punkt(p.Rueckkuehltemperatur, p.Kaltwassertemperatur, p.EER!.Value, p.Kaelteleistung_kW!.Value))
                .ToList(), beschriftung);
            // Wraps the EER chart and the capacity chart in one result for the dialog.
            return new KaeltemaschineKennlinienbilder(eer, leistung);
        }
    }
}
