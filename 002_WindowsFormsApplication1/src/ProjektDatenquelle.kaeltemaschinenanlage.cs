using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Kältemaschinen-Anlage eines Projekts (<see cref="KaeltemaschineAnlageDialog"/>):
    /// die Anlagen aus <c>Tab_Energieanlagen</c> (<see cref="KaeltemaschineAnlageCtrl"/>) mit ihrer
    /// Projekt-Kältemaschine (<see cref="KaeltemaschineCtrl"/>), der Katalog
    /// (<see cref="KaeltemaschineStammCtrl"/>), Prüfen, Speichern, Übernahme aus dem Katalog,
    /// Löschen, die Stromträger, die Kältefolge, die Wahl des Rückkühlwerks aus seinem Katalog
    /// (<see cref="RueckkuehlwerkStammCtrl"/>) und das Inbetriebnahmejahr. Die Wärmepumpen im
    /// Kühlbetrieb trägt <c>ProjektDatenquelle.kuehlwaermepumpen.cs</c>; Kosten, Bilder und
    /// Typkennfelder bleiben ohne Gabe, die Maske blendet sie dann aus. Die Kopplung trägt <c>ProjektDatenquelle.kaeltemaschinenkopplung.cs</c>, den Sorptionsantrieb
    /// <c>ProjektDatenquelle.sorptionsantrieb.cs</c>.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Anlagenart, nach der <see cref="EnergietraegerZulaessigkeit"/> die Träger wählt.</summary>
        private const string ANLAGENART_KAELTEMASCHINE = "Kältemaschine";

        /// <summary>Die Gaben der Kältemaschinen-Anlage des Projekts; <c>null</c> ohne Projekt.</summary>
        public IReadOnlyDictionary<string, object?>? KaeltemaschineAnlageGaben(int idProjekt)
        {
            if (idProjekt <= 0) return null;
            IReadOnlyList<(int, string)> stromtraeger = Energietraeger()
                .Where(t => EnergietraegerZulaessigkeit.Zulaessig(ANLAGENART_KAELTEMASCHINE, t.Id))
                .Select(t => (t.Id, t.Name)).ToList();
            int projektStrom = EnergietraegerZulaessigkeit.Vorauswahl(ANLAGENART_KAELTEMASCHINE, 0, idProjekt);
            var gaben = new Dictionary<string, object?>
            {
                [nameof(KaeltemaschineAnlageDialog.Anlagen)] = (Func<IReadOnlyList<KaeltemaschineAnlageDaten>>)(() =>
                    KaeltemaschineAnlageCtrl.Liste(idProjekt).Select(a => KaeltemaschineKopplungLesen(KaeltemaschineAnlageDatenAus(a), idProjekt)).ToList()),
                [nameof(KaeltemaschineAnlageDialog.Katalogzeilen)] = (Func<IReadOnlyList<Katalogfilterzeile>>)KaeltemaschineStammCtrl.Katalogfilterzeilen,
                [nameof(KaeltemaschineAnlageDialog.Katalogwerte)] = (Func<int, KaeltemaschineGeraetwerte>)(id =>
                    KaeltemaschineStammCtrl.Laden(id) is { } m ? Geraetwerte(m) : null!),
                [nameof(KaeltemaschineAnlageDialog.Stromtraeger)] = stromtraeger,
                [nameof(KaeltemaschineAnlageDialog.ProjektStromtraeger)] = projektStrom,
                [nameof(KaeltemaschineAnlageDialog.KuehltraegerVorauswahl)] = projektStrom > 0 ? projektStrom : null,
                [nameof(KaeltemaschineAnlageDialog.Pruefen)] = (Func<KaeltemaschineAnlageDaten, string>)(d => KaeltemaschineAnlagePruefen(d)!),
                [nameof(KaeltemaschineAnlageDialog.Anlegen)] = (Func<int, string, int>)((stamm, name) =>
                    KaeltemaschineAnlageAnlegen(idProjekt, stamm, name, projektStrom)),
                [nameof(KaeltemaschineAnlageDialog.Speichern)] = (Func<KaeltemaschineAnlageDaten, string>)(d =>
                    KaeltemaschineAnlageSpeichern(idProjekt, d)!),
                [nameof(KaeltemaschineAnlageDialog.Loeschen)] = (Action<int>)(id => KaeltemaschineAnlageLoeschen(idProjekt, id)),
                [nameof(KaeltemaschineAnlageDialog.KaelteRaenge)] = (Func<IReadOnlyDictionary<int, int>>)(() => Kaeltefolge.RaengeLesen(idProjekt)),
                [nameof(KaeltemaschineAnlageDialog.KatalogGaben)] = (Func<IReadOnlyDictionary<string, object>>)(() =>
                    (IReadOnlyDictionary<string, object>)KaeltemaschineKatalogGaben()!),
                [nameof(KaeltemaschineAnlageDialog.KatalogabweichungWege)] = Geraeteabweichungswege(Geraeteprofil.Kaeltemaschine, idProjekt),
                [nameof(KaeltemaschineAnlageDialog.Sorption)] = (Func<SorptionAnlageGaben>)(() => SorptionAntriebGaben(idProjekt)),
            };
            // The recooler choice needs the plant columns of its schema step.
            if (RueckkuehlwerkSchema.AnlagenspaltenVorhanden())
            {
                gaben[nameof(KaeltemaschineAnlageDialog.Rueckkuehlung)] = (Func<RueckkuehlungGaben>)(() => Rueckkuehlungsgaben(idProjekt));
                gaben[nameof(KaeltemaschineAnlageDialog.RueckkuehlwerkGaben)] = (Func<IReadOnlyDictionary<string, object>>)(() =>
                    (IReadOnlyDictionary<string, object>)RueckkuehlwerkGaben()!);
            }
            KaeltemaschineKopplungEintragen(gaben, idProjekt);
            KuehlWaermepumpenEintragen(gaben, idProjekt);
            // Without the column of step K1 the project has no commissioning year and the mask no field for it.
            if (DataRepository.SpalteVorhanden("Tab_Projekt", KaeltemittelSchema.SPALTE_INBETRIEBNAHMEJAHR))
            {
                gaben[nameof(KaeltemaschineAnlageDialog.Inbetriebnahmejahr)] = (Func<int?>)(() => KaeltemittelProjektpruefung.Inbetriebnahmejahr(idProjekt));
                gaben[nameof(KaeltemaschineAnlageDialog.InbetriebnahmejahrSetzen)] = (Func<int?, string>)(jahr =>
                {
                    DataRepository.ExecuteNonQuery("UPDATE \"Tab_Projekt\" SET \"Inbetriebnahmejahr\" = ? WHERE \"ID\" = ?",
                        new DbParam("?", (object?)jahr ?? DBNull.Value), new DbParam("?", idProjekt));
                    return null!;
                });
            }
            return gaben;
        }

        /// <summary>Die Anlage als Satz der Maske, mit den Gerätewerten ihrer Projekt-Kältemaschine, ihrem Sorptionsantrieb und ihren Betriebszeiten.</summary>
        private static KaeltemaschineAnlageDaten KaeltemaschineAnlageDatenAus(KaeltemaschineAnlageModel a)
        {
            KaeltemaschineModel? km = a.IdKaeltemaschine is int idKm ? KaeltemaschineCtrl.Laden(idKm) : null;
            int stamm = km == null ? 0 : Ganz(DataRepository.ExecuteScalar(
                "SELECT \"ID_Stamm\" FROM \"Tab_Kaeltemaschine\" WHERE \"ID\" = ?", new DbParam("?", km.Id)));
            var d = new KaeltemaschineAnlageDaten
            {
                AnlagenId = a.AnlagenId,
                StammId = stamm,
                GeraetId = a.IdKaeltemaschine,
                Geraet = km == null ? null : Geraetwerte(km),
                SorptionDirekt = KaeltemaschineSorptionCtrl.IstDirekt(km?.Sorption),
                Bezeichner = a.Bezeichner,
                Anzahl = a.Anzahl,
                KuehlCarrierId = a.KuehlIdCarrier,
                KuehlEigenerZaehler = a.KuehlEigenerZaehler ?? false,
                KuehlVorlauf = a.KuehlVorlauf,
                KuehlHilfsstromanteil = a.KuehlHilfsstromanteil,
                RueckkuehlwerkWahl = a.IdRueckkuehlwerk,
                Rueckkuehlwerk = a.IdRueckkuehlwerk is int rkw && RueckkuehlwerkStammCtrl.Laden(rkw) is { } werk ? Rueckkuehlwerklesung(werk) : null,
                KopplungAktiv = a.KopplungAktiv,
                KopplungFuehrung = a.KopplungFuehrung ?? "",
                KopplungKondVorlaufMax = a.KopplungKondVorlaufMax,
                KopplungGraedigkeitK = a.KopplungGraedigkeitK,
                KopplungWaermeUeberschuss = a.KopplungWaermeUeberschuss ?? "",
                KopplungGrenzleistungszahl = a.KopplungGrenzleistungszahl,
                KopplungHochdruckMaxBar = a.KopplungHochdruckMaxBar,
                KopplungWrgLeistungMaxKw = a.KopplungWrgLeistungMaxKw,
                KreisprozessR744 = a.KreisprozessR744,
                R744HochdruckMaxBar = a.R744HochdruckMaxBar,
            };
            SorptionAntriebLesen(d);
            d.Kaeltesenken = KaeltesenkenStandLesen(a.AnlagenId, a.IdProjekt);
            if (Betriebszeiten(a.IdProjekt, a.AnlagenId) is { } b)
                (d.Betriebszeiten, d.Sperrung, d.SperrzeitVon, d.SperrzeitBis, d.Sperrfenster, d.Zeitprogramm) = (true, b.Sperrung, b.SperrzeitVon, b.SperrzeitBis, b.Sperrfenster, b.Zeitprogramm ?? "");
            return d;
        }

        /// <summary>
        /// Die Gruppe „Kältesenken“ der Anlage: ihre Lieferzeilen (<see cref="Z_AnlageSenkeCtrl.LesenKaelteJeAnlage"/>),
        /// die wählbaren Kältespeicher des Projekts und die Prüfung (<see cref="KaeltesenkenCtrl.KaeltesenkenPruefen"/>);
        /// <c>null</c> ohne Lieferspalte.
        /// </summary>
        private static KaeltesenkenStand? KaeltesenkenStandLesen(int idAnlage, int idProjekt)
        {
            if (!Z_AnlageSenkeCtrl.LieferspalteVorhanden()) return null;
            List<KaeltesenkeZeile> zeilen = new Z_AnlageSenkeCtrl().LesenKaelteJeAnlage(idAnlage).Select(s => new KaeltesenkeZeile
            {
                Ziel = (s.Ziel ?? "").Trim(), SpeicherId = s.ID_Puffer,
                Ladeprio = s.Ladeprio > 0 ? s.Ladeprio : null, Ladegrenze = s.Ladegrenze > 0 ? s.Ladegrenze : null,
            }).ToList();
            return new KaeltesenkenStand
            {
                IdAnlage = idAnlage,
                Zeilen = zeilen,
                Gelesen = zeilen.Select(z => z.Kopie()).ToList(),
                Gaben = new KaeltesenkenGaben
                {
                    Pruefen = (id, liste, _) => KaeltesenkenCtrl.KaeltesenkenPruefen(id, Senkenzeilen(liste)) is var p
                        ? new KaeltesenkenMeldungen(p.Fehler, p.Warnungen) : KaeltesenkenMeldungen.Keine,
                    Speicher = Z_ProjektKaeltebedarfCtrl.WaehlbareKaeltespeicher(idProjekt).Select(k => new KaeltespeicherEintrag(k.Id, k.Bezeichner)).ToList(),
                },
            };
        }

        /// <summary>Die Zeilen der Gruppe „Kältesenken“ als Lieferzeilen, in ihrer Reihenfolge als Rang.</summary>
        private static List<Z_AnlageSenkeModel> Senkenzeilen(IEnumerable<KaeltesenkeZeile> zeilen) => zeilen.Select((z, i) => new Z_AnlageSenkeModel
        {
            Rang = i + 1, Ziel = z.Ziel, ID_Puffer = z.IstSpeicher ? z.SpeicherId : 0,
            Ladeprio = z.Ladeprio ?? 0, Ladegrenze = z.Ladegrenze ?? 0, Kaeltesenke = true,
        }).ToList();

        /// <summary>
        /// Die Gerätewerte einer Kältemaschine (Katalog oder Projektkopie): die Rückkühlart als
        /// Text, luftgekühlt ohne Wasserrückkühlung, Sorption bei der Geräteart Absorption, das
        /// GWP aus dem Kältemittelkatalog, wenn der Satz keines trägt.
        /// </summary>
        private static KaeltemaschineGeraetwerte Geraetwerte(KaeltemaschineModel m)
        {
            string rueckkuehlart = (m.Rueckkuehlart ?? "").Trim().ToUpperInvariant();
            return new KaeltemaschineGeraetwerte
            {
                Bezeichner = m.Bezeichner ?? "",
                Firma = m.Firma ?? "",
                Typ = m.Typ ?? "",
                Nennkaelteleistung = m.Nennkaelteleistung_kW,
                NennEer = m.Nenn_EER,
                Rueckkuehlart = KaeltemaschineStammCtrl.RueckkuehlartText(m.Rueckkuehlart) ?? "",
                Luftgekuehlt = rueckkuehlart is not ("WASSER" or "NASSKUEHLER" or "TROCKENKUEHLER"),
                Mindestteillast = m.Mindestteillast_Prozent,
                TeillastWeg = m.Teillast_Weg ?? "",
                TeillastGesetzt = !string.IsNullOrWhiteSpace(m.Teillast_Weg),
                Verdichterregelung = m.Verdichterregelung ?? "",
                Kaltwasserstuetzstellen = m.Kennlinie.Where(p => p != null && !double.IsNaN(p.Kaltwassertemperatur))
                    .Select(p => p.Kaltwassertemperatur).Distinct().OrderBy(t => t).ToList(),
                KaltwasserMin = m.Kaltwasser_Vorlauf_Min,
                Taktverlustfaktor = m.Taktverlustfaktor_Cd?.ToString(CultureInfo.CurrentCulture) ?? "",
                Kennfeldrand = m.Kennfeld_Randweg ?? "",
                Saisonkennzahl = m.Saisonkennzahl,
                SaisonkennzahlArt = m.Saisonkennzahl_Art ?? "",
                Geraeteart = m.Geraeteart ?? "",
                Sorption = KaelteKatalogfelderSchema.GeraeteartWirksam(m.Geraeteart, m.Rueckkuehlart) == "ABSORPTION",
                Kaeltemittel = m.Kaeltemittel ?? "",
                Gwp = m.Kaeltemittel_GWP ?? KaeltemittelCtrl.LadenZumCode(m.Kaeltemittel)?.GWP,
                FreikuehlungWirksam = m.Freikuehlung_Leistung_kW > 0,
                FkLeistung = m.Freikuehlung_Leistung_kW,
                FkAussen = m.Freikuehlung_Aussen_C,
                FkRuecklauf = m.Freikuehlung_Ruecklauf_C,
                FkNennleistung = FreikuehlungVorschau.Nennleistung(m.Nennkaelteleistung_kW, m.Kennlinie.Where(p => p != null).Select(p => p.Kaelteleistung_kW)),
            };
        }

        /// <summary>
        /// Die Rückkühlwerke des Katalogs nach Bezeichner, jedes mit seiner Lesung, und ob die
        /// Stunden der Klimaregion des Projekts die Luftfeuchte tragen.
        /// </summary>
        private static RueckkuehlungGaben Rueckkuehlungsgaben(int idProjekt)
        {
            var katalog = new List<RueckkuehlwerkEintrag>();
            foreach (System.Data.DataRow r in DataRepository.GetDataTable(
                         "SELECT \"ID\" FROM \"Tab_Rueckkuehlwerk_STAMM\" ORDER BY \"Bezeichner\", \"ID\"").Rows)
                if (RueckkuehlwerkStammCtrl.Laden(Ganz(r[0])) is { } m)
                    katalog.Add(new RueckkuehlwerkEintrag(m.Id, m.Bezeichner, Rueckkuehlwerklesung(m)));
            bool feuchte = DataRepository.TabelleVorhanden("Tab_Solar_STAMM") && Ganz(DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM \"Tab_Solar_STAMM\" WHERE \"Luftfeuchte\" IS NOT NULL AND \"ID_Klimaregion\" = "
                + "(SELECT \"ID_Klimaregion\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?)", new DbParam("?", idProjekt))) > 0;
            return new RueckkuehlungGaben { Katalog = katalog, KlimaMitFeuchte = feuchte };
        }

        /// <summary>
        /// Die Lesung eines Rückkühlwerks: Bauart, Nennleistung, Annäherung und Ventilator als
        /// Zeilen; Kühltürme sind nass, adiabatische und hybride Kühler befeuchtend, beide
        /// Verdunstungskühlanlagen.
        /// </summary>
        private static RueckkuehlwerkLesung Rueckkuehlwerklesung(RueckkuehlwerkModel m)
        {
            string bauart = (m.Bauart ?? "").Trim();
            bool nass = bauart.StartsWith("KUEHLTURM_", StringComparison.Ordinal);
            bool befeuchtend = bauart is "ADIABAT" or "HYBRID";
            string Wert(double? w, string einheit) => w is double x ? x.ToString("0.##", CultureInfo.CurrentCulture) + " " + einheit : "";
            return new RueckkuehlwerkLesung
            {
                Bezeichner = m.Bezeichner,
                StammId = m.Id,
                Nass = nass,
                Befeuchtend = befeuchtend,
                Verdunstungskuehlanlage = nass || befeuchtend,
                VentilatorKw = m.Ventilator_Nenn_kW,
                AnnaeherungK = m.Annaeherung_Nenn_K ?? 0,
                Zeilen = new[]
                {
                    (MyResource.Resource.RKW_LBL_BAUART, RueckkuehlwerkBerichtszeile.BauartText(m.Bauart)),
                    (MyResource.Resource.RKW_LBL_NENNLEISTUNG, Wert(m.Nennleistung_kW, "kW")),
                    (MyResource.Resource.RKW_GRUPPE_ANNAEHERUNG, Wert(m.Annaeherung_Nenn_K, "K")),
                    (MyResource.Resource.RKW_LBL_VENTILATOR_NENN, Wert(m.Ventilator_Nenn_kW, "kW")),
                },
            };
        }

        /// <summary>
        /// Prüft die Eingaben einer Anlage: Name, Anzahl ab eins, Hilfsstromanteil zwischen 0 und 1,
        /// Kühlvorlauf nicht unter dem kleinsten Kaltwasservorlauf des Geräts. <c>null</c> = in Ordnung.
        /// </summary>
        internal static string? KaeltemaschineAnlagePruefen(KaeltemaschineAnlageDaten d)
        {
            if (string.IsNullOrWhiteSpace(d.Bezeichner)) return MyResource.Resource.KM_ANLAGE_NAME_LEER;
            if (d.Anzahl is not int n || n < 1) return MyResource.Resource.KM_ANLAGE_ANZAHL_UNGUELTIG;
            if (d.KuehlHilfsstromanteil is double h && !(h >= 0 && h <= 1)) return MyResource.Resource.KM_ANLAGE_HILFSSTROM_UNGUELTIG;
            if (d.KuehlVorlauf is double v && (!double.IsFinite(v) || d.Geraet?.KaltwasserMin is double min && v < min))
                return MyResource.Resource.KM_ANLAGE_VORLAUF_UNGUELTIG;
            return KaeltemaschineAnlageCtrl.KopplungszielePruefen(d.KopplungWaermeziel, d.KopplungWaermeBedarfsart, d.KopplungKaelteziel);
        }

        /// <summary>
        /// Nimmt den Katalogsatz <paramref name="stammId"/> ins Projekt: Kopf, Kennlinie, R744-Blatt und Sorptionssatz
        /// als Projekt-Kältemaschine mit Verweis auf den Satz, dazu die Anlage mit dem Namen, einer
        /// Maschine und dem Stromträger des Projekts (ohne ihn dem des Katalogs, <see cref="StromtraegerZuordnen"/>).
        /// Gibt die ID der Anlage; 0, wenn es den Satz nicht gibt.
        /// </summary>
        private static int KaeltemaschineAnlageAnlegen(int idProjekt, int stammId, string name, int stromtraeger)
        {
            KaeltemaschineModel? m = KaeltemaschineStammCtrl.Laden(stammId);
            if (m == null) return 0;
            m.IdProjekt = idProjekt;
            m.ID_Kaeltemittel ??= KaeltemittelCtrl.IdZumCode(m.Kaeltemittel);
            using DbVorgang v = DataRepository.Vorgang();
            int km = KaeltemaschineStammCtrl.KopfSchreiben(v, KaeltemaschineCtrl.TABLE, m, false);
            v.Ausfuehren("UPDATE \"Tab_Kaeltemaschine\" SET \"ID_Stamm\" = ? WHERE \"ID\" = ?", new DbParam("?", stammId), new DbParam("?", km));
            KaeltemaschineStammCtrl.KennlinieSchreiben(v, "Tab_Kenndaten_Kaeltemaschine", km, m.Kennlinie);
            KaeltemaschineR744Ctrl.ModellSchreiben(v, false, km, m, idProjekt);
            if (KaeltemaschineSorptionCtrl.SchemaVorhanden()) KaeltemaschineSorptionCtrl.Schreiben(v, false, km, m.Sorption, idProjekt);
            int anlage = v.EinfuegenUndId(
                "INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_Kaeltemaschine\", \"Kuehl_CarrierId\") VALUES (?, ?, ?, 1, ?, ?)",
                new DbParam("?", idProjekt), new DbParam("?", KaeltemaschineAnlageCtrl.ANLAGENART),
                new DbParam("?", string.IsNullOrWhiteSpace(name) ? m.Bezeichner ?? "" : name.Trim()), new DbParam("?", km),
                new DbParam("?", stromtraeger > 0 ? stromtraeger : DBNull.Value));
            v.Commit();
            StromtraegerZuordnen(idProjekt);
            return anlage;
        }

        /// <summary>
        /// Schreibt die Eingaben der Anlage in ihre Zeile des Projekts: geprüft, dann Name, Anzahl,
        /// Stromträger, Zähler, Kühlvorlauf, Hilfsstromanteil und, mit seiner Spalte, das gewählte
        /// Rückkühlwerk, die Betriebszeiten, geändert die Kältesenken, danach die Kopplung. <c>null</c> bei Erfolg, sonst die Meldung.
        /// </summary>
        private static string? KaeltemaschineAnlageSpeichern(int idProjekt, KaeltemaschineAnlageDaten d)
        {
            string? fehler = KaeltemaschineAnlagePruefen(d);
            if (fehler != null) return fehler;
            int n = DataRepository.ExecuteNonQuery(
                "UPDATE \"Tab_Energieanlagen\" SET \"Bezeichner\" = ?, \"Anzahl\" = ?, \"Kuehl_CarrierId\" = ?, \"Kuehl_EigenerZaehler\" = ?, "
                + "\"Kuehl_Vorlauf\" = ?, \"Kuehl_Hilfsstromanteil\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ? AND \"ID_Type\" = ?",
                new DbParam("?", d.Bezeichner.Trim()), new DbParam("?", d.Anzahl!.Value),
                new DbParam("?", d.KuehlCarrierId is int c && c > 0 ? c : DBNull.Value), new DbParam("?", d.KuehlEigenerZaehler ? 1 : 0),
                new DbParam("?", (object?)d.KuehlVorlauf ?? DBNull.Value), new DbParam("?", (object?)d.KuehlHilfsstromanteil ?? DBNull.Value),
                new DbParam("?", d.AnlagenId), new DbParam("?", idProjekt), new DbParam("?", KaeltemaschineAnlageCtrl.ANLAGENART));
            if (n == 0) return MyResource.Resource.KM_ANLAGE_FEHLT;
            BetriebszeitenSchreiben(idProjekt, d.AnlagenId, d.Betriebszeiten, d);
            // The choice "copy" (-1) stands for the recooler the plant already names.
            int? werk = d.RueckkuehlwerkWahl == KaeltemaschineAnlageDaten.RUECKKUEHLWERK_PROJEKTKOPIE ? d.Rueckkuehlwerk?.StammId : d.RueckkuehlwerkWahl;
            if (RueckkuehlwerkSchema.AnlagenspaltenVorhanden())
                DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"ID_Rueckkuehlwerk\" = ? WHERE \"ID\" = ?",
                    new DbParam("?", werk is int w && w > 0 ? w : DBNull.Value), new DbParam("?", d.AnlagenId));
            // Geänderte Kältesenken gehen geprüft in die Lieferzeilen der Anlage; ein Prüffehler ist die Meldung.
            if (d.Kaeltesenken is { Geaendert: true } senken
                && KaeltesenkenCtrl.KaeltesenkenSpeichern(d.AnlagenId, Senkenzeilen(senken.Zeilen)) is { InOrdnung: false } pruefung)
                return string.Join(" ", pruefung.Fehler);
            return KaeltemaschineKopplungSchreiben(d) ?? SorptionAntriebSchreiben(idProjekt, d);
        }

        /// <summary>
        /// Löscht die Anlage des Projekts samt ihrer Projekt-Kältemaschine (Kopf, Kennlinie,
        /// R744-Blatt) und den Senkenzeilen der Quellen, die auf sie zeigen
        /// (<see cref="KaeltemaschineSorptionCtrl.QuellenLoesen"/>); eine Anlage eines anderen Projekts bleibt.
        /// </summary>
        private static void KaeltemaschineAnlageLoeschen(int idProjekt, int anlagenId)
        {
            KaeltemaschineAnlageModel? a = KaeltemaschineAnlageCtrl.Laden(anlagenId);
            if (a == null || a.IdProjekt != idProjekt) return;
            using DbVorgang v = DataRepository.Vorgang();
            v.Ausfuehren("DELETE FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?", new DbParam("?", anlagenId));
            KaeltemaschineSorptionCtrl.QuellenLoesen(v, anlagenId);
            if (a.IdKaeltemaschine is int km)
            {
                v.Ausfuehren("DELETE FROM \"Tab_Kenndaten_Kaeltemaschine\" WHERE \"ID_Kaeltemaschine\" = ?", new DbParam("?", km));
                if (KaeltemaschineR744Ctrl.SchemaVorhanden())
                    v.Ausfuehren("DELETE FROM \"Tab_Kaeltemaschine_R744\" WHERE \"ID_Kaeltemaschine\" = ?", new DbParam("?", km));
                v.Ausfuehren("DELETE FROM \"Tab_Kaeltemaschine\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", new DbParam("?", km), new DbParam("?", idProjekt));
            }
            v.Commit();
        }
    }
}
