using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>Die Kälte-Wärme-Kopplung eines Laufs [kWh je Stunde].</summary>
        internal sealed partial class Laufergebnis
        {
            /// <summary>Je gekoppeltem Gerät (Kältemaschinenanlage, Wärmepumpe) seine Vorstufe vor Kaskade und Kältefolge.</summary>
            public List<Kopplungsvorstufe> Kopplungen = new List<Kopplungsvorstufe>();
            /// <summary>Die Kälte der Kopplungen; davon der Teil der Prozesskälte.</summary>
            public double[] KaelteKopplung = new double[STUNDEN_JAHR], KaelteKopplungProzess = new double[STUNDEN_JAHR];
            /// <summary>Der Wärmebedarf je Kanal vor der Kopplung; <c>null</c> ohne Kopplung.</summary>
            public double[][] WaermebedarfVorKopplung;

            /// <summary>Der Wärmebedarf des Kanals <paramref name="k"/> vor der Kopplung (ohne sie der der Kaskade).</summary>
            public double[] BedarfVorKopplung(int k) => WaermebedarfVorKopplung?[k] ?? Bedarf[k];
        }

        /// <summary>
        /// Die Kälte-Wärme-Kopplung vor der Kaskade: je Kältemaschinenanlage und Wärmepumpe mit
        /// eingeschalteter Kopplung (<see cref="KopplungenLesen"/>) rechnet ihre <see cref="Kopplungsvorstufe"/>
        /// das Jahr am Kältebedarf ihres Kälteziels, den die Stufen davor ließen, und am Wärmebedarf der Kanäle
        /// ihres Wärmeziels; ihre genutzte Wärme geht vom Bedarf der Kanäle ab, den danach die Kaskade deckt,
        /// ihre Kälte vom Kältebedarf der Kältefolge (<see cref="KopplungAbziehen"/>). Eine gekoppelte Wärmepumpe der
        /// Kaskade heizt nur im Teil der Stunde, den ihr die Kopplung lässt. Die Probe jeder Stufe
        /// (<see cref="Kopplungsvorstufe.Probe"/>) meldet, wo ihre Bilanz nicht aufgeht.
        /// </summary>
        static partial void KopplungRechnen(int idProjekt, IReadOnlyList<SolardatenModel> klima, Laufergebnis e)
        {
            double[] aussen = klima?.Take(STUNDEN_JAHR).Select(k => k.Außen_Temp).ToArray();
            List<Kopplungsplan> plaene = KopplungenLesen(idProjekt, aussen, e.Anlagen);
            e.Kopplungen = plaene.Select(p => p.Stufe).ToList();
            if (plaene.Count == 0) return;
            var kalt = new Laufergebnis { Gebaeudelaeufe = e.Gebaeudelaeufe };
            double[] kaeltebedarf = KaeltebedarfLesen(idProjekt, klima, kalt);
            e.WaermebedarfVorKopplung = e.Bedarf.Select(b => (double[])b.Clone()).ToArray();
            double[][] kanal = { e.Bedarf[KANAL_HEIZUNG], e.Bedarf[KANAL_BRAUCHWASSER], e.Bedarf[KANAL_PROZESS], null };
            foreach (var (v, kaelteziel, kaltwasser, vorlauf) in plaene)
            {
                // Das Kälteziel: Raumkühlung oder Prozesskälte; ohne Ziel beide.
                var angebot = new double[STUNDEN_JAHR];
                var prozess = new double[STUNDEN_JAHR];
                for (int h = 0; h < STUNDEN_JAHR; h++)
                {
                    prozess[h] = kaelteziel == "Raumkuehlung" ? 0 : Math.Max(0, kalt.KaelteProzess[h] - e.KaelteKopplungProzess[h]);
                    double raum = kaelteziel == "Prozesskaelte" ? 0
                        : Math.Max(0, kaeltebedarf[h] - kalt.KaelteProzess[h] - (e.KaelteKopplung[h] - e.KaelteKopplungProzess[h]));
                    angebot[h] = raum + prozess[h];
                }
                var abzug = new double[STUNDEN_JAHR];
                v.Rechnen(kanal, angebot, Reihe(kaltwasser), Reihe(vorlauf), Reihe(vorlauf - 5d), null, abzug);
                for (int h = 0; h < STUNDEN_JAHR; h++)
                {
                    double p = Math.Min(abzug[h], prozess[h]);
                    e.KaelteKopplung[h] += abzug[h];
                    e.KaelteKopplungProzess[h] += p;
                    e.Kaeltelieferung.Buchen(KaeltelieferungSchluessel.Kopplung(v.AnlagenID, false), h, abzug[h] - p);
                    e.Kaeltelieferung.Buchen(KaeltelieferungSchluessel.Kopplung(v.AnlagenID, true), h, p);
                }
                if (!v.Probe(null, null).Ok) e.Meldungen.Add(MyResource.Resource.KWN_SIM_KOPPLUNGSPROBE + ": " + v.Bezeichner);
                Laufanlage wp = v.IstWaermepumpe ? e.Anlagen.FirstOrDefault(a => a.IdAnlage == v.AnlagenID && a.Schluessel == "WAERMEPUMPE") : null;
                if (wp == null) continue;
                var arbeitspunkt = wp.Arbeitspunkt;
                double[] anteil = v.Zeitanteil_stuendlich;
                wp.Arbeitspunkt = (h, t) =>
                {
                    var (p, cop) = arbeitspunkt(h, t);
                    return (p * (1 - anteil[h]), cop);
                };
            }
        }

        /// <summary>
        /// Was die Kopplungen an Kälte deckten, fehlt dem Prozessteil der Kältefolge; ein Kälteerzeuger der
        /// Folge, der gekoppelt lief, hat nur den Teil der Stunde, den ihm die Kopplung lässt
        /// (<see cref="Kaeltelauf.Restzeit"/>).
        /// </summary>
        private static void KopplungAbziehen(Laufergebnis e)
        {
            for (int h = 0; h < STUNDEN_JAHR; h++) e.KaelteProzess[h] = Math.Max(0, e.KaelteProzess[h] - e.KaelteKopplungProzess[h]);
            foreach (Kaeltelauf k in e.Kaeltemaschinen)
                foreach (Kopplungsvorstufe v in e.Kopplungen.Where(v => v.AnlagenID == k.IdAnlage))
                {
                    k.Restzeit ??= Enumerable.Repeat(1.0, STUNDEN_JAHR).ToArray();
                    for (int h = 0; h < STUNDEN_JAHR; h++) k.Restzeit[h] *= Math.Clamp(1 - v.Zeitanteil_stuendlich[h], 0, 1);
                }
        }

        /// <summary>
        /// Die Kopplungen des Projekts: zuerst die Kältemaschinenanlagen mit eingeschalteter Kopplung
        /// (<see cref="KaeltemaschineAnlageCtrl.Liste"/>), ihre Projekt-Kältemaschine mit R744-Kreisprozess als
        /// <see cref="KaelteWaermeKopplungR744"/> (mit Grenzleistungszahl, Hochdruck, Leistungsgrenze und dem
        /// Wärmeüberschuss an den Speicher), sonst als <see cref="KaelteWaermeKopplung"/>; dann die Wärmepumpen
        /// (<see cref="WaermepumpeKopplungCtrl.ListeStill"/>) mit ihrer Heizkennlinie als <see cref="WaermepumpeKopplung"/>.
        /// Die Ziele sind ihre Kopplungszeilen (<see cref="KaeltemaschineAnlageCtrl.KopplungszieleLesen"/>). Der Vorlauf der
        /// Wärmesenke ist der Vorlauf der Anlage, ohne ihn der höchste Kondensatorvorlauf abzüglich der Grädigkeit,
        /// der Rücklauf 5 K darunter; das Kaltwasser der Kühlvorlauf der Anlage, sonst der des Geräts. Eine Wärmepumpe
        /// der Kaskade ist gesperrt, wo es ihre Sperrzeit ist.
        /// </summary>
        private static List<Kopplungsplan> KopplungenLesen(int idProjekt, double[] aussen, IReadOnlyList<Laufanlage> anlagen)
        {
            var liste = new List<Kopplungsplan>();
            if (!KaelteWaermeKopplungSchema.AnlagenspaltenVorhanden() || !KaelteWaermeKopplungSchema.SenkenspalteVorhanden()) return liste;
            foreach (KaeltemaschineAnlageModel a in KaeltemaschineAnlageCtrl.Liste(idProjekt).Where(a => a.KopplungAktiv))
            {
                KaeltemaschineModel m = a.IdKaeltemaschine is int g && g > 0 ? KaeltemaschineCtrl.LadenStill(g) : null;
                if (m == null) continue;
                Kaeltemaschine km = KaeltemaschineBilden(m, a.Anzahl, aussen, out bool sorption);
                if (sorption) continue;
                if (!string.IsNullOrWhiteSpace(a.Rueckkuehlart)) km.Rueckkuehlart = a.Rueckkuehlart.Trim().ToUpperInvariant();
                KopplungsFuehrung fuehrung = KaelteWaermeKopplung.FuehrungLesen(a.KopplungFuehrung, out _);
                IKopplungsgeraet geraet = km.R744 != null
                    ? new KaelteWaermeKopplungR744(km, fuehrung, a.KopplungKondVorlaufMax, a.KopplungGraedigkeitK)
                    {
                        Grenzleistungszahl = a.KopplungGrenzleistungszahl ?? 3d,
                        HochdruckMaxBar = a.KopplungHochdruckMaxBar ?? KaelteFestwerte.KOPPLUNG_WRG_HOCHDRUCK_MAX_BAR,
                        WrgLeistungMaxKw = a.KopplungWrgLeistungMaxKw ?? KaelteFestwerte.KOPPLUNG_WRG_LEISTUNG_MAX_KW,
                        UeberschussAnSpeicher = (a.KopplungWaermeUeberschuss ?? "").Trim() == KaelteWaermeKopplungWpSchema.UEBERSCHUSS_QUELLE,
                    }
                    : new KaelteWaermeKopplung(km, fuehrung, a.KopplungKondVorlaufMax, a.KopplungGraedigkeitK);
                liste.Add(KopplungsvorstufeBilden(a.AnlagenId, a.Bezeichner, geraet, a.KopplungKondVorlaufMax, a.KopplungGraedigkeitK,
                    a.KuehlVorlauf ?? km.Kaltwassertemperatur, a.KuehlHilfsstromanteil, aussen, null));
            }
            foreach (WaermepumpeKopplungModel w in WaermepumpeKopplungCtrl.ListeStill(idProjekt))
            {
                var geraet = new WaermepumpeKopplung(WaermepumpeKopplungCtrl.Kennlinie(w.IdWp), KaelteWaermeKopplung.FuehrungLesen(w.KopplungFuehrung, out _),
                    w.KopplungKondVorlaufMax, w.KopplungGraedigkeitK, w.IstLuftWasser, w.TaktMindestleistungKw ?? 0, w.TaktCd ?? 0.9,
                    w.QuelleUeberschussWirksam, w.WaermeAnUmwelt, w.Mehrleiter);
                double? kuehlVorlauf = StilleDb.Feld(Geraet("Tab_Energieanlagen", w.AnlagenId), "Kuehl_Vorlauf") is { } kv ? StilleDb.Kommazahl(kv) : null;
                Laufanlage kaskade = anlagen.FirstOrDefault(x => x.IdAnlage == w.AnlagenId && x.Schluessel == "WAERMEPUMPE");
                Kopplungsplan v = KopplungsvorstufeBilden(w.AnlagenId, w.Bezeichner, geraet, w.KopplungKondVorlaufMax, w.KopplungGraedigkeitK,
                    kuehlVorlauf ?? w.KuehlVorlaufC ?? KuehlerzeugerKatalogCtrl.BEZUG_KALTWASSER_C, w.KuehlHilfsstromanteil, aussen,
                    kaskade == null ? null : Enumerable.Range(0, STUNDEN_JAHR).Select(kaskade.Gesperrt).ToArray());
                v.Stufe.Quellart = KaelteWaermeKopplungErgebnisSchema.QuellartAus(w.IstLuftWasser, w.WqTyp);
                liste.Add(v);
            }
            return liste;
        }

        /// <summary>Eine Kopplung im Lauf: ihre Vorstufe, ihr Kälteziel, ihr Kaltwasser und der Vorlauf ihrer Wärmesenke [°C].</summary>
        private sealed record Kopplungsplan(Kopplungsvorstufe Stufe, string Kaelteziel, double KaltwasserC, double VorlaufC);

        /// <summary>Eine Stundenreihe mit dem Wert <paramref name="wert"/> in jeder Stunde.</summary>
        private static double[] Reihe(double wert) => Enumerable.Repeat(wert, STUNDEN_JAHR).ToArray();

        /// <summary>Die Vorstufe eines gekoppelten Geräts mit seinen Zielen und Temperaturen (<see cref="KopplungenLesen"/>).</summary>
        private static Kopplungsplan KopplungsvorstufeBilden(int idAnlage, string name, IKopplungsgeraet geraet, double? kondVorlaufMax,
            double? graedigkeit, double kaltwasser, double? hilfsstromanteil, double[] aussen, bool[] gesperrt)
        {
            Kopplungsziele ziele = KaeltemaschineAnlageCtrl.KopplungszieleLesen(idAnlage);
            double vorlauf = StilleDb.Kommazahl(StilleDb.Feld(Geraet("Tab_Energieanlagen", idAnlage), "Vorlauf"), double.NaN);
            if (!(vorlauf > 0)) vorlauf = (kondVorlaufMax ?? double.NaN) - (graedigkeit is double k && k >= 0 ? k : 3d);
            var stufe = new Kopplungsvorstufe
            {
                AnlagenID = idAnlage,
                Bezeichner = name ?? "",
                Kopplung = geraet,
                Waermeziel = ziele.Waermeziel?.Ziel?.Trim() ?? "",
                WaermezielBedarfsart = ziele.Waermeziel?.Bedarfsart?.Trim() ?? "",
                Waermemaske = ziele.Waermeziel == null ? null : Kopplungsvorstufe.WaermeMaske(ziele.Waermeziel.Ziel, ziele.Waermeziel.Bedarfsart),
                Prozesskaelte = ziele.Kaelteziel?.Ziel?.Trim() == "Prozesskaelte",
                Hilfsstromanteil = hilfsstromanteil ?? 0,
                Aussenluft_stuendlich = aussen,
                Gesperrt = gesperrt,
            };
            return new Kopplungsplan(stufe, ziele.Kaelteziel?.Ziel?.Trim() ?? "", kaltwasser, vorlauf);
        }

        /// <summary>
        /// Schreibt je Kopplung ihre Kennzahlen (<see cref="ErgebnisKaeltemaschineModel.MitKopplung"/>, bei der Wärmepumpe
        /// dazu die Quellart) in die Spalten <c>Kopplung_*</c> der Ergebniszeile ihrer Anlage: einer Kältemaschinenanlage in
        /// <c>Tab_ErgebnisKaeltemaschine</c>, einer Wärmepumpe in <c>Tab_ErgebnisWaermepumpeModul</c>; steht die Anlage
        /// nicht in Kältefolge bzw. Kaskade, bekommt sie eine Zeile ohne eigene Erzeugung. Nur Spalten, die das Schema führt.
        /// </summary>
        private static void KopplungErgebnisSchreiben(DbVorgang v, int id, Laufergebnis e)
        {
            foreach (Kopplungsvorstufe k in e.Kopplungen)
            {
                string tabelle = k.IstWaermepumpe ? KaelteWaermeKopplungWpSchema.TAB_ERGEBNIS : KaelteWaermeKopplungSchema.TAB_ERGEBNIS;
                ErgebnisKaeltemaschineModel m = new ErgebnisKaeltemaschineModel().MitKopplung(k);
                var werte = typeof(ErgebnisKaeltemaschineModel).GetFields().Where(f => f.Name.StartsWith("Kopplung_", StringComparison.Ordinal))
                    .Select(f => (Spalte: f.Name, Wert: f.GetValue(m)))
                    .Append((Spalte: KaelteWaermeKopplungErgebnisSchema.SPALTE_QUELLART, Wert: (object)(k.IstWaermepumpe ? k.Quellart : null)))
                    .Where(w => DataRepository.SpalteVorhanden(tabelle, w.Spalte)).ToList();
                if (werte.Count == 0) continue;
                if (Convert.ToInt32(v.Skalar("SELECT COUNT(*) FROM \"" + tabelle + "\" WHERE \"ID_Ergebnis\" = ? AND \"ID_Anlage\" = ?",
                        new DbParam("@e", id), new DbParam("@a", k.AnlagenID))) == 0)
                    v.Ausfuehren(k.IstWaermepumpe
                            ? "INSERT INTO \"" + tabelle + "\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Modul\", \"Waermeproduktion\", \"Strom\", \"Stromverbrauch\", \"Heizstab\") VALUES (?, ?, ?, 0, 0, 0, 0)"
                            : "INSERT INTO \"" + tabelle + "\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Bezeichner\", \"Kaelte_MWh\", \"Strom_MWh\", \"Kaelteproduktion_MWh\", \"Stromverbrauch_MWh\", \"Hilfsstrom_MWh\") VALUES (?, ?, ?, 0, 0, 0, 0, 0)",
                        new DbParam("@e", id), new DbParam("@a", k.AnlagenID), new DbParam("@b", k.Bezeichner));
                v.Ausfuehren("UPDATE \"" + tabelle + "\" SET " + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\" = ?"))
                    + " WHERE \"ID_Ergebnis\" = ? AND \"ID_Anlage\" = ?",
                    werte.Select((w, i) => new DbParam("@w" + i, w.Wert ?? DBNull.Value))
                        .Append(new DbParam("@e", id)).Append(new DbParam("@a", k.AnlagenID)).ToArray());
            }
        }
    }
}
