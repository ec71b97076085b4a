using System;
using System.Data;
using System.Linq;
using System.Threading;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Seiten.Pufferspeicher;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.Classes.Simulation;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kälte-Wärme-Kopplung der Wärmepumpe im Konfigurationsdialog der Simulationsseite: ihre
    /// Gaben und ihr Lade- und Speicherweg über <see cref="WaermepumpeKopplungCtrl"/>; der Probelauf
    /// der Pufferauslegung.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Konfiguration der Anlage mit ihren Kopplungseingaben (Spalten der Anlage und Ziele aus
        /// <c>Z_AnlageSenke</c>), ihren Kältesenken (<see cref="KaeltesenkenStandLesen"/>, wie die Kältemaschinenanlage)
        /// und dem Mehrleiterhaken ihres Geräts; ohne das Schema der Kopplung bleibt <see cref="WaermepumpeAnlageDaten.KopplungGeladen"/>
        /// aus und die Maske zeigt keine Kopplung.
        /// </summary>
        private static WaermepumpeAnlageDaten? WaermepumpeKonfigurationMitKopplung(int idProjekt, int idAnlage)
        {
            WaermepumpeAnlageDaten? d = WaermepumpeKonfigurationLesen(idProjekt, idAnlage);
            if (d != null)
            {
                KuehlungLesen(d, idAnlage);
                d.Kaeltesenken = KaeltesenkenStandLesen(idAnlage, idProjekt);
            }
            if (d == null || WaermepumpeKopplungCtrl.EingabenLesen(idAnlage) is not { } e) return d;
            d.KopplungGeladen = true;
            d.Mehrleiter = WaermepumpeMehrleiterWerte.Lesen(d.IdWp);
            d.KopplungAktiv = e.Aktiv;
            d.KopplungFuehrung = e.Fuehrung;
            d.KopplungKondVorlaufMax = e.KondVorlaufMax;
            d.KopplungGraedigkeitK = e.GraedigkeitK;
            d.KopplungQuelleUeberschuss = e.QuelleUeberschuss;
            d.KopplungWaermeUeberschuss = e.WaermeUeberschuss;
            d.KopplungWaermeziel = e.Waermeziel;
            d.KopplungWaermeBedarfsart = e.Bedarfsart;
            d.KopplungKaelteziel = e.Kaelteziel;
            return d;
        }

        /// <summary>
        /// Schreibt die Konfiguration, geändert die Kältesenken und, wenn sie geladen war, die Kopplung der Anlage.
        /// Die Kopplung wird vorher geprüft, damit eine abgelehnte Kopplung nichts schreibt.
        /// </summary>
        private static AnlagenkonfigErgebnis WaermepumpeKonfigurationMitKopplungSchreiben(int idProjekt, int idAnlage, WaermepumpeAnlageDaten d)
        {
            KopplungEingaben? e = d is { KopplungGeladen: true } ? KopplungEingabenAus(d) : null;
            if (e != null && WaermepumpeKopplungCtrl.EingabenPruefen(d!.IdWp, WqTyp(idAnlage), e, d.Mehrleiter) is { } fehler)
                return new AnlagenkonfigErgebnis(false, fehler);
            AnlagenkonfigErgebnis ergebnis = WaermepumpeKonfigurationSchreiben(idProjekt, idAnlage, d!);
            if (ergebnis.Ok && KuehlungSchreiben(idProjekt, idAnlage, d!) is { } kuehlfehler)
                return new AnlagenkonfigErgebnis(false, kuehlfehler);
            // Geänderte Kältesenken gehen geprüft in die Lieferzeilen der Anlage; ein Prüffehler ist die Meldung.
            if (ergebnis.Ok && d!.Kaeltesenken is { Geaendert: true } senken
                && KaeltesenkenCtrl.KaeltesenkenSpeichern(idAnlage, Senkenzeilen(senken.Zeilen)) is { InOrdnung: false } pruefung)
                return new AnlagenkonfigErgebnis(false, string.Join(" ", pruefung.Fehler));
            if (!ergebnis.Ok || e == null) return ergebnis;
            string? meldung = WaermepumpeKopplungCtrl.EingabenSchreiben(idAnlage, e);
            return meldung == null ? ergebnis : new AnlagenkonfigErgebnis(false, meldung);
        }

        /// <summary>
        /// Die Gaben der Kopplungsgruppe einer Wärmepumpen-Anlage: die Stufe der Anlagenkopplung des
        /// Projekts, die Vorgabe der Grädigkeit (3 K wie <see cref="WaermepumpeKopplung"/>), Sperrgrund,
        /// Quellen und Prüfung nach Gerät und Quellentyp der Anlage.
        /// </summary>
        private static KopplungGaben WaermepumpeKopplungGabenLesen(int idProjekt, int idAnlage)
        {
            string wq = WqTyp(idAnlage);
            string stufe = KonfigurationCtrl.AnlagenkopplungLesen(idProjekt) ?? "";
            return new KopplungGaben
            {
                Stufe = stufe == "AUS" ? "" : stufe,
                GraedigkeitVorgabeK = 3.0,
                Sperrgrund = idWp => WaermepumpeKopplungCtrl.Sperrgrund(idWp, wq),
                QuelleUeberschussMoeglich = idWp => WaermepumpeKopplungCtrl.QuelleUeberschussMoeglich(idWp, wq),
                QuelleErdreich = idWp => WaermepumpeKopplungCtrl.QuelleErdreichMoeglich(idWp, wq),
                LuftWasser = WaermepumpeKopplungCtrl.LuftWasserGeraet,
                Pruefen = (daten, idWp) => WaermepumpeKopplungCtrl.EingabenPruefen(idWp, wq, KopplungEingabenAus(daten),
                    (daten as WaermepumpeAnlageDaten)?.Mehrleiter),
            };
        }

        /// <summary>
        /// Der Kühlbetrieb der Anlage wie <see cref="KaeltefolgeLesen"/>: Schalter am Gerät (Projektkopie),
        /// Kühlvorlauf und Hilfsstromanteil der Anlage, ohne sie die des Geräts, Träger, Zähler und freie
        /// Kühlung der Anlage mit Grädigkeit und Leistung (<see cref="WaermepumpeFreikuehlungSchema"/>). Der Kühlvorlauf gibt auch die Kopplung frei.
        /// </summary>
        private static void KuehlungLesen(WaermepumpeAnlageDaten d, int idAnlage)
        {
            DataTable t = DataRepository.GetDataTable("SELECT w.\"Kuehlbetrieb\", IFNULL(a.\"Kuehl_Vorlauf\", w.\"Kuehl_Vorlauf\"), "
                + "IFNULL(a.\"Kuehl_Hilfsstromanteil\", w.\"Kuehl_Hilfsstromanteil\"), a.\"Kuehl_CarrierId\", a.\"Kuehl_EigenerZaehler\", a.\"Kuehl_Frei\" "
                + "FROM \"Tab_Energieanlagen\" a LEFT JOIN \"Tab_WP\" w ON w.\"ID\" = a.\"ID_WP\" WHERE a.\"ID\" = ?", new DbParam("?", idAnlage));
            if (t.Rows.Count == 0) return;
            DataRow r = t.Rows[0];
            d.Kuehlbetrieb = !(r[0] is DBNull) && Ganz(r[0]) != 0;
            d.KuehlVorlauf = r[1] is DBNull ? null : Gerundet(r[1]);
            d.KuehlHilfsstromanteil = r[2] is DBNull ? null : Zahl(r[2]);
            d.KuehlCarrierId = r[3] is DBNull || Ganz(r[3]) <= 0 ? null : Ganz(r[3]);
            d.KuehlEigenerZaehler = !(r[4] is DBNull) && Ganz(r[4]) != 0 ? true : null;
            d.KuehlFrei = !(r[5] is DBNull) && Ganz(r[5]) != 0;
            (d.KuehlFreiGraedigkeitK, d.KuehlFreiLeistungKw) = WaermepumpeFreikuehlungSchema.Lesen(idAnlage);
        }

        /// <summary>
        /// Schreibt den Kühlbetrieb: der Schalter über <see cref="KuehlerzeugerKatalogCtrl.KuehlbetriebSetzen"/>
        /// (mit dem Platz in der Kältefolge), Kühlvorlauf und Hilfsstromanteil an das Gerät
        /// (<see cref="WPCtrl.KuehlkonfigurationSchreiben"/>) und an die Anlage, dazu Träger, Zähler und freie
        /// Kühlung der Anlage mit Grädigkeit und Leistung.
        /// Die Meldung eines Fehlers, sonst <c>null</c>.
        /// </summary>
        private static string? KuehlungSchreiben(int idProjekt, int idAnlage, WaermepumpeAnlageDaten d)
        {
            var vorher = new WaermepumpeAnlageDaten();
            KuehlungLesen(vorher, idAnlage);
            if (vorher.Kuehlbetrieb != d.Kuehlbetrieb && KuehlerzeugerKatalogCtrl.KuehlbetriebSetzen(idProjekt, d.IdWp, d.Kuehlbetrieb) is { Length: > 0 } fehler)
                return fehler;
            var erg = WPCtrl.KuehlkonfigurationSchreiben(d.IdWp, idProjekt, d.Kuehlbetrieb, d.KuehlVorlauf, d.KuehlHilfsstromanteil);
            if (!erg.Ok) return erg.Meldung;
            DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Kuehl_Vorlauf\" = ?, \"Kuehl_Hilfsstromanteil\" = ?, \"Kuehl_CarrierId\" = ?, "
                + "\"Kuehl_EigenerZaehler\" = ?, \"Kuehl_Frei\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                new DbParam("?", (object?)d.KuehlVorlauf ?? DBNull.Value), new DbParam("?", (object?)d.KuehlHilfsstromanteil ?? DBNull.Value),
                new DbParam("?", (object?)d.KuehlCarrierId ?? DBNull.Value), new DbParam("?", d.KuehlEigenerZaehler == true ? 1 : DBNull.Value),
                new DbParam("?", d.KuehlFrei ? 1 : 0), new DbParam("?", idAnlage), new DbParam("?", idProjekt));
            WaermepumpeFreikuehlungSchema.Schreiben(idAnlage, d.KuehlFreiGraedigkeitK, d.KuehlFreiLeistungKw);
            return null;
        }

        /// <summary>Die Kopplungseingaben der Maske in der Form des Kerns.</summary>
        private static KopplungEingaben KopplungEingabenAus(IKopplungEingaben d) => new()
        {
            Aktiv = d.KopplungAktiv,
            Fuehrung = d.KopplungFuehrung,
            KondVorlaufMax = d.KopplungKondVorlaufMax,
            GraedigkeitK = d.KopplungGraedigkeitK,
            QuelleUeberschuss = (d as WaermepumpeAnlageDaten)?.KopplungQuelleUeberschuss,
            WaermeUeberschuss = (d as WaermepumpeAnlageDaten)?.KopplungWaermeUeberschuss,
            Waermeziel = d.KopplungWaermeziel,
            Bedarfsart = d.KopplungWaermeBedarfsart,
            Kaelteziel = d.KopplungKaelteziel,
        };

        /// <summary>Der Quellentyp (<c>WQ_Typ</c>) einer Anlage; leer ohne Zeile.</summary>
        private static string WqTyp(int idAnlage)
        {
            DataTable t = DataRepository.GetDataTable("SELECT \"WQ_Typ\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?", new DbParam("?", idAnlage));
            return t.Rows.Count > 0 ? Text(t.Rows[0][0]) : "";
        }

        /// <summary>
        /// Der Probelauf der Pufferauslegung: das Jahr des Projekts mit dem geöffneten Puffer bei der
        /// Empfehlung zur Eingabe, gerechnet ohne ein Ergebnis zu schreiben (<see cref="SimulationControl.Probelauf"/>).
        /// Heiztage nach der Heizgrenze der Eingabe, ohne sie der des Klimas
        /// (<see cref="KlimaKennzahlen.GRADTAG_HEIZGRENZE"/>); Füllstände nur, wenn der Puffer im Lauf rechnet.
        /// </summary>
        private static PufferProbelaufDaten Pufferprobelauf(int idProjekt, PufferAuslegungStartDaten start, PufferAuslegungEingabeDaten ein)
        {
            if (start.IdPuffer is not int idPuffer)
                return PufferProbelaufDaten.MitFehler("Ein neuer Puffer rechnet im Lauf erst, wenn er übernommen ist.");
            if (start.Kaelte != null) return Kaelteprobelauf(idProjekt, start);
            PufferAuslegungErgebnisDaten e = Pufferrechnung(start, ein);
            if (e.Zustand != PufferErgebnisZustand.Gerechnet || !(e.EmpfehlungL > 0))
                return PufferProbelaufDaten.MitFehler(e.Grund.Length > 0 ? e.Grund : "Keine Empfehlung für den Probelauf.");
            var r = SimulationControl.Probelauf(idProjekt, idPuffer, e.EmpfehlungL, ein.HeizgrenzeC ?? KlimaKennzahlen.GRADTAG_HEIZGRENZE, CancellationToken.None);
            var d = new PufferProbelaufDaten
            {
                Erfolg = true,
                Zeitpunkt = DateTime.Now,
                VolumenL = r.VolumenL,
                DauerSekunden = r.DauerSekunden,
                Deckung = r.Deckung,
                TwsSperrstunden = r.TwsSperrstunden,
                KaeltesteWocheTag = r.KaeltesteWocheTag,
                Starts = r.Starts.Select(s => new PufferProbelaufStartsDaten
                {
                    Erzeuger = s.Erzeuger, Rang1 = s.Rang1, AusReihe = true, StartsJahr = s.StartsJahr, StartsHeizperiode = s.StartsHeiztage,
                    StartsJeTag = r.Heiztage > 0 ? (double)s.StartsHeiztage / r.Heiztage : 0,
                }).ToList(),
            };
            if (r.Fuellstand is { } f)
            {
                int[] anfang = new int[12], ende = new int[12];
                new Monatsgrenzen().Monatswerte_berechnen(anfang, ende);
                d.Monate = Enumerable.Range(0, 12).Select(m => f.Skip(anfang[m]).Take(ende[m] - anfang[m] + 1).ToArray())
                    .Select((w, m) => new PufferProbelaufMonatDaten(m + 1, w.Min(), w.Average(), w.Max())).ToList();
                if (r.KaeltesteWocheTag > 0)
                {
                    double[] woche = f.Skip((r.KaeltesteWocheTag - 1) * 24).Take(7 * 24).ToArray();
                    (d.WocheMin, d.WocheMittel, d.WocheMax) = (woche.Min(), woche.Average(), woche.Max());
                }
            }
            return d;
        }

        /// <summary>
        /// Der Probelauf eines Kältespeichers mit dem Kältevolumen der Startdaten
        /// (<see cref="PufferAuslegungStartDaten.KaelteVolumenL"/>, ohne es dem Volumen des Puffers)
        /// über <see cref="SimulationControl.Kaelteprobelauf"/>, mit dem Ladefenster der Kältezone;
        /// Starts der Kältemaschinen, Ladung, Entladung und Ladestunden.
        /// </summary>
        private static PufferProbelaufDaten Kaelteprobelauf(int idProjekt, PufferAuslegungStartDaten start)
        {
            DataRow p = DataRepository.GetDataTable("SELECT \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\" FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ?",
                new DbParam("?", start.IdPuffer!.Value)).Rows[0];
            double volumen = start.KaelteVolumenL is > 0 ? start.KaelteVolumenL.Value : Zahl(p["Gesamtvolumen"]) ?? 0;
            if (!(volumen > 0)) return PufferProbelaufDaten.MitFehler("Der Kältespeicher hat kein Volumen für den Probelauf.");
            bool[]? fenster = Ladefenster(start.Kaelte?.LadefensterVonH, start.Kaelte?.LadefensterBisH);
            var r = SimulationControl.Kaelteprobelauf(idProjekt, volumen, (int)Math.Round(Zahl(p["Vorlauf"]) ?? 0),
                (int)Math.Round(Zahl(p["Ruecklauf"]) ?? 0), fenster!, CancellationToken.None);
            return new PufferProbelaufDaten
            {
                Erfolg = true,
                Zeitpunkt = DateTime.Now,
                VolumenL = r.VolumenL,
                DauerSekunden = r.DauerSekunden,
                KaelteStarts = r.Starts,
                KaelteLadungKwh = r.LadungKwh,
                KaelteEntladungKwh = r.EntladungKwh,
                KaelteFahrplanStunden = r.Ladestunden,
            };
        }
    }
}
