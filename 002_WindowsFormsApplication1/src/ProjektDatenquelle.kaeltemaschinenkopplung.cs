using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kälte-Wärme-Kopplung der Kältemaschinen-Anlage (<see cref="KaeltemaschineAnlageDialog"/>):
    /// ihre Gaben mit der Vorschau und der Prüfung der R744-Wärmerückgewinnung
    /// (<see cref="KaeltemaschineWrgDialogrechnung"/>), das Lesen der Kopplungsziele und des Vorschlags
    /// der Grenzleistungszahl (<see cref="KaeltemaschineWrgVorschlag"/>) und das Schreiben der
    /// Kopplungsspalten und -ziele der Anlage.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Abstand des Rücklaufs der Senke unter ihrem Vorlauf [K], wie in <see cref="KaelteWaermeKopplungR744"/>.</summary>
        private const double WRG_SPREIZUNG_K = 5.0;

        /// <summary>Vorgabe der Grädigkeit [K], wie in <see cref="KaelteWaermeKopplungR744"/>.</summary>
        private const double WRG_GRAEDIGKEIT_VORGABE_K = 3.0;

        /// <summary>Die Kopplung braucht die Anlagen- und Senkenspalten ihres Schemas.</summary>
        private static bool KaeltemaschineKopplungVorhanden() =>
            KaelteWaermeKopplungSchema.AnlagenspaltenVorhanden() && KaelteWaermeKopplungSchema.SenkenspalteVorhanden();

        /// <summary>Trägt die Kopplungsgabe ein, wenn das Schema die Kopplung führt.</summary>
        private static void KaeltemaschineKopplungEintragen(IDictionary<string, object?> gaben, int idProjekt)
        {
            if (KaeltemaschineKopplungVorhanden())
                gaben[nameof(KaeltemaschineAnlageDialog.Kopplung)] = (Func<KopplungGaben>)(() => KaeltemaschineKopplungGaben(idProjekt));
        }

        /// <summary>
        /// Die Gaben der Kopplungsgruppe einer Kältemaschinen-Anlage: die Stufe der Anlagenkopplung des
        /// Projekts, die Vorgabe der Grädigkeit, die Vorschau und die Prüfung der Wärmerückgewinnung.
        /// </summary>
        private static KopplungGaben KaeltemaschineKopplungGaben(int idProjekt)
        {
            string stufe = KonfigurationCtrl.AnlagenkopplungLesen(idProjekt) ?? "";
            return new KopplungGaben
            {
                Stufe = stufe == "AUS" ? "" : stufe,
                GraedigkeitVorgabeK = WRG_GRAEDIGKEIT_VORGABE_K,
                WrgVorschau = KaeltemaschineWrgVorschau,
                WrgPruefen = d => (d.GeraetId is int id ? R744Lauf.Pruefen(KaeltemaschineCtrl.Laden(id)) : null)!,
            };
        }

        /// <summary>
        /// Die Vorschau der Wärmerückgewinnung über den Lufteintritten der Rechnung: die Projekt-Kältemaschine
        /// der Anlage mit Kühlvorlauf, Grenzleistungszahl, Hochdruck, Grädigkeit und Leistungsgrenze der Eingabe.
        /// Die Senke ist das Wärmeziel; ihr Vorlauf ist der höchste Kondensatorvorlauf der Kopplung, ihr Rücklauf
        /// liegt 5 K darunter. Ohne Wärmeziel oder ohne diesen Vorlauf gibt es keine Senke.
        /// </summary>
        private static KopplungWrgVorschau KaeltemaschineWrgVorschau(KaeltemaschineAnlageDaten d)
        {
            KaeltemaschineModel? m = d.GeraetId is int id ? KaeltemaschineCtrl.Laden(id) : null;
            double? vorlauf = KopplungszielWahl.Waerme(d) != null ? d.KopplungKondVorlaufMax : null;
            R744WrgVorschau v = KaeltemaschineWrgDialogrechnung.Vorschau(m, d.KuehlVorlauf, vorlauf - WRG_SPREIZUNG_K, vorlauf,
                d.KopplungGrenzleistungszahl, d.KopplungHochdruckMaxBar, d.KopplungGraedigkeitK, d.KopplungWrgLeistungMaxKw);
            CultureInfo ci = CultureInfo.CurrentCulture;
            return new KopplungWrgVorschau
            {
                Meldung = v.Meldung,
                Kopf = v.Zeilen.Count == 0 ? "" : string.Format(ci, MyResource.Resource.KMK_WRG_VORSCHAU,
                    v.KaltwasserC.ToString("0.#", ci), v.RuecklaufC.ToString("0.#", ci), v.VorlaufC.ToString("0.#", ci),
                    v.Grenzleistungszahl.ToString("0.0", ci), v.HochdruckMaxBar.ToString("0.#", ci)),
                Zeilen = v.Zeilen.Select(z => new KopplungWrgVorschauzeile(z.LufteintrittC, z.HochdruckBar, z.Eer,
                    z.WaermeJeKwhKaelte, WrgArt(z.Kennzeichen))).ToList(),
            };
        }

        /// <summary>Das Kennzeichen einer Vorschauzeile als Text der Spalte „Art“.</summary>
        private static string WrgArt(R744WrgKennzeichen k) => k switch
        {
            R744WrgKennzeichen.Frei => MyResource.Resource.KMK_WRG_ART_FREI,
            R744WrgKennzeichen.Angehoben => MyResource.Resource.KMK_WRG_ART_ANGEHOBEN,
            R744WrgKennzeichen.AmDeckel => MyResource.Resource.KMK_WRG_ART_DECKEL,
            _ => MyResource.Resource.KMK_WRG_ART_OHNE,
        };

        /// <summary>
        /// Ergänzt den Satz einer Anlage um ihre Kopplungsziele (<c>Z_AnlageSenke</c>) und, bei einem
        /// R744-Kreisprozess, um den Vorschlag der Grenzleistungszahl aus den Erzeugern des Projekts. Ein
        /// Gerät ohne Sorption trägt kein Sorptionsgerät (die Maske liest ein gesetztes als Sorptionsanlage).
        /// </summary>
        private static KaeltemaschineAnlageDaten KaeltemaschineKopplungLesen(KaeltemaschineAnlageDaten d, int idProjekt)
        {
            if (d.Geraet?.Sorption != true) d.SorptionGeraet = null!;
            if (!KaeltemaschineKopplungVorhanden() || d.AnlagenId <= 0) return d;
            Kopplungsziele ziele = KaeltemaschineAnlageCtrl.KopplungszieleLesen(d.AnlagenId);
            d.KopplungWaermeziel = ziele.Waermeziel?.Ziel ?? "";
            d.KopplungWaermeBedarfsart = ziele.Waermeziel?.Bedarfsart ?? "";
            d.KopplungKaelteziel = ziele.Kaelteziel?.Ziel ?? "";
            if (d.KreisprozessR744)
            {
                WrgGrenzleistungszahlVorschlag v = KaeltemaschineWrgVorschlag.Projekt(idProjekt);
                d.WrgVorschlagWert = v.Wert;
                d.WrgVorschlagHerleitung = v.Herleitung;
            }
            return d;
        }

        /// <summary>
        /// Schreibt die Kopplung der Anlage: Schalter, Führung, höchsten Kondensatorvorlauf, Grädigkeit,
        /// Wärmeüberschuss und, mit ihren Spalten, die Grenzen der Wärmerückgewinnung; dazu die Ziele als
        /// Kopplungszeilen (Wärme- und Kälteseite auf Rang 1). Die Ziele sind vorher geprüft
        /// (<see cref="KaeltemaschineAnlageCtrl.KopplungszielePruefen"/>). <c>null</c> bei Erfolg, sonst die Meldung.
        /// </summary>
        private static string? KaeltemaschineKopplungSchreiben(KaeltemaschineAnlageDaten d)
        {
            if (!KaeltemaschineKopplungVorhanden()) return null;
            string fuehrung = KaelteWaermeKopplungSchema.FuehrungWert(KaelteWaermeKopplung.FuehrungLesen(d.KopplungFuehrung, out _));
            DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Kopplung_Aktiv\" = ?, \"Kopplung_Fuehrung\" = ?, "
                + "\"Kopplung_Kond_Vorlauf_Max\" = ?, \"Kopplung_Graedigkeit_K\" = ? WHERE \"ID\" = ? AND \"ID_Type\" = ?",
                new DbParam("?", d.KopplungAktiv ? 1 : 0), new DbParam("?", (object?)fuehrung ?? DBNull.Value),
                new DbParam("?", (object?)d.KopplungKondVorlaufMax ?? DBNull.Value), new DbParam("?", (object?)d.KopplungGraedigkeitK ?? DBNull.Value),
                new DbParam("?", d.AnlagenId), new DbParam("?", KaeltemaschineAnlageCtrl.ANLAGENART));
            if (KaelteWaermeKopplungWpSchema.AnlagenspaltenVorhanden())
                DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Kopplung_Waerme_Ueberschuss\" = ? WHERE \"ID\" = ?",
                    new DbParam("?", string.IsNullOrWhiteSpace(d.KopplungWaermeUeberschuss) ? DBNull.Value : d.KopplungWaermeUeberschuss.Trim()),
                    new DbParam("?", d.AnlagenId));
            if (KopplungWrgR744Schema.AnlagenspaltenVorhanden())
                DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Kopplung_Grenzleistungszahl\" = ?, \"Kopplung_Hochdruck_Max_bar\" = ?, "
                    + "\"Kopplung_Wrg_Leistung_Max_kW\" = ? WHERE \"ID\" = ?",
                    new DbParam("?", (object?)d.KopplungGrenzleistungszahl ?? DBNull.Value), new DbParam("?", (object?)d.KopplungHochdruckMaxBar ?? DBNull.Value),
                    new DbParam("?", (object?)d.KopplungWrgLeistungMaxKw ?? DBNull.Value), new DbParam("?", d.AnlagenId));
            var zeilen = new List<Z_AnlageSenkeModel>();
            if (!string.IsNullOrWhiteSpace(d.KopplungWaermeziel))
            {
                string ziel = d.KopplungWaermeziel.Trim();
                zeilen.Add(new Z_AnlageSenkeModel
                {
                    ID_Anlage = d.AnlagenId, Rang = 1, Ziel = ziel, Kopplungsseite = "WAERME",
                    Bedarfsart = ziel == "Heizkreis" && !string.IsNullOrWhiteSpace(d.KopplungWaermeBedarfsart) ? d.KopplungWaermeBedarfsart.Trim() : "Beides",
                });
                zeilen.Add(new Z_AnlageSenkeModel
                {
                    ID_Anlage = d.AnlagenId, Rang = 1, Ziel = d.KopplungKaelteziel.Trim(), Bedarfsart = "Beides", Kopplungsseite = "KAELTE",
                });
            }
            return new Z_AnlageSenkeCtrl().SchreibenKopplungJeAnlage(d.AnlagenId, zeilen, false)
                ? null : MyResource.Resource.KWN_MSG_ZIELE_NICHT_GESPEICHERT;
        }
    }
}
