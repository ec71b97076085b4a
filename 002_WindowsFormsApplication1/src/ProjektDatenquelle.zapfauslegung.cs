using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Auslegung des Zapfprofils (<see cref="ZapfprofilAuslegungDialog"/>), geöffnet aus dem
    /// Zapfprofildialog: deterministisch nach der Summenlinie des Auslegungstags. Der Auslegungstag
    /// ist der Tag mit dem größten Bedarf der Stundenreihe aller Zonen (<see cref="TwwZonenbedarf"/>);
    /// die Ladung läuft mit fester Leistung im Ladefenster (ohne Angabe den ganzen Tag). Der Speicher
    /// muss den größten Abstand zwischen Ladelinie und Zapflinie tragen; sein Volumen folgt aus der
    /// Spreizung zwischen Speicher- und Kaltwassertemperatur (<see cref="TrinkwasserspeicherFestwerte"/>).
    /// Das Ensemble der stochastischen Rechnung (Lastspitzen aus Realisierungen) ergänzt <see cref="ZapfprofilEnsemble"/>.
    /// Statt des Auslegungstags gilt, wo gewählt, der Tag des Bedarfstagkonstruktors (<see cref="Konstruktortag"/>).
    /// Mit einer Erzeugerleistung empfiehlt die Prüfung nach A100 (<see cref="A100Pruefung"/>) den Punkt oder lehnt ab;
    /// die Summenlinie bleibt Bild und Vergleich.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Gaben der Auslegung zu einer Eingabe des Zapfprofildialogs.</summary>
        private static IReadOnlyDictionary<string, object> ZapfprofilAuslegungGaben(int idProjekt, ZapfprofilEingabeDaten eingabe)
        {
            var kopie = eingabe.Kopie();
            double kaltC = BrauchwasserKaltwasserCtrl.Wirksam(idProjekt);
            double? speicherC = Speichertemperatur(idProjekt);
            // Ohne eigene Auslegung beginnt sie mit Ladeleistung und Ladefenster der Gebäudeangaben.
            var start = kopie.Auslegung ?? new ZapfprofilAuslegungEingabeDaten
            {
                Quelle = ZapfprofilBedarfstagquelle.Stundenprofil, LadeAuto = kopie.Gebaeude?.LadeAuto ?? true, LadeManuellKw = kopie.Gebaeude?.LadeManuellKw,
                LadefensterH = kopie.Gebaeude?.LadefensterH, LadefensterBeginnH = kopie.Gebaeude?.LadefensterBeginnH,
            };
            Parametersatz ps = Parametersatz.Aktuell();
            IReadOnlyList<Zapfregel> regeln = TwwZapfregelCtrl.Regeln(ps);
            return new Dictionary<string, object>
            {
                // Ohne gespeichertes Ergebnis wird beim Öffnen gerechnet (ZapfprofilAuslegungStartDaten.Ergebnis).
                [nameof(ZapfprofilAuslegungDialog.Daten)] = new ZapfprofilAuslegungStartDaten
                {
                    Eingabe = start,
                    Ergebnis = ZapfprofilSummenlinie(kopie, start, speicherC, kaltC, Konditionierungdatenweg.Raster(idProjekt).W0),
                    Kontext = Projektbenennung(idProjekt),
                    KaltwasserAuslegungC = kaltC,
                    Regeln = regeln.Select(r => new ZapfprofilRegelDaten
                    {
                        Name = r.Name, Kategorie = r.Kategorie, VolumenJeVorgangL = r.VolumenstromLJeMin * r.DauerMin, ZapftemperaturC = r.ZapftemperaturC,
                    }).ToList(),
                    Bezugsarten = Enum.GetValues<ZapfBezugsart>().Select(b => new ZapfprofilKatalogeintragDaten { Id = (int)b, Name = Bezugsname(b) }).ToList(),
                    Vorlagen = Konstruktorvorlagen(ps.Katalogversion),
                    Vorlagenkategorien = TwwZapfregelSchema.VORLAGENKATEGORIEN
                        .Select(k => new ZapfgruppeDaten(k, Resource.ResourceManager.GetString("ZPG_VORLKAT_" + k, Resource.Culture) ?? k)).ToList(),
                    Regelkategorien = Zapfregelkategorien(),
                    NameVorschlag = Resource.ZPG_AUS_KON_NAME_STAMM,
                },
                [nameof(ZapfprofilAuslegungDialog.Konstruieren)] = (Func<IReadOnlyList<ZapfprofilKonstruktorZeileDaten>, string, double?, int?, ZapfprofilKonstruktorErgebnis>)(
                    (zeilen, name, menge, art) => Konstruieren(zeilen, name, menge, art, regeln, kaltC)),
                [nameof(ZapfprofilAuslegungDialog.VorlageUebernehmen)] = (Func<int, double?, ZapfprofilVorlageUebernahme>)VorlageUebernehmen,
                [nameof(ZapfprofilAuslegungDialog.Rechnen)] = (Func<ZapfprofilAuslegungEingabeDaten, ZapfprofilAuslegungDaten>)(a =>
                    ZapfprofilSummenlinie(kopie, a, speicherC, kaltC, Konditionierungdatenweg.Raster(idProjekt).W0)),
                [nameof(ZapfprofilAuslegungDialog.Uebergeben)] = (Func<ZapfprofilAuslegungEingabeDaten, System.Threading.Tasks.Task<string>>)(a => ZapfprofilUebergeben(idProjekt, kopie, a)),
            };
        }

        /// <summary>
        /// Die Kurzauslegung der Expertenstufe: die Summenlinie mit Ladeleistung und Ladefenster der
        /// Gebäudeangaben. Vorschlag ist die Leistung, die den Auslegungstag im Fenster deckt; angesetzt
        /// die eigene, sonst der Vorschlag. Das Hauptergebnis nennt Volumen und Leistung des Punkts.
        /// </summary>
        private static ZapfprofilAuslegungKurzDaten ZapfprofilAuslegungKurz(int idProjekt, ZapfprofilEingabeDaten eingabe)
        {
            ZapfprofilGebaeudeDaten g = eingabe.Gebaeude ?? new ZapfprofilGebaeudeDaten();
            double kaltC = BrauchwasserKaltwasserCtrl.Wirksam(idProjekt);
            double? speicherC = Speichertemperatur(idProjekt);
            ZapfprofilAuslegungEingabeDaten Eingabe(bool auto) => new()
            {
                LadeAuto = auto, LadeManuellKw = g.LadeManuellKw, LadefensterH = g.LadefensterH,
                LadefensterBeginnH = g.LadefensterBeginnH, SpeicherC = eingabe.Auslegung?.SpeicherC,
            };
            double? vorschlag = ZapfprofilSummenlinie(eingabe, Eingabe(true), speicherC, kaltC, Konditionierungdatenweg.Raster(idProjekt).W0).Gruppen.FirstOrDefault()?.Empfehlung.LeistungKw;
            if (vorschlag == null) return new ZapfprofilAuslegungKurzDaten();
            bool manuell = !g.LadeAuto && g.LadeManuellKw is > 0;
            ZapfprofilEmpfehlungDaten punkt = ZapfprofilSummenlinie(eingabe, Eingabe(!manuell), speicherC, kaltC, Konditionierungdatenweg.Raster(idProjekt).W0).Gruppen[0].Empfehlung;
            return new ZapfprofilAuslegungKurzDaten
            {
                Ladeleistung = new ZapfprofilSchaetzhilfeDaten
                {
                    Vorschlag = vorschlag, Angesetzt = manuell ? g.LadeManuellKw!.Value : vorschlag.Value, Einheit = "kW",
                    Auto = !manuell, Manuell = g.LadeManuellKw, Rechenweg = Resource.ZPG_AUS_KARTE_SUMMENLINIE,
                },
                Gruppen = new List<ZapfprofilGruppenergebnisDaten>
                {
                    new()
                    {
                        Topologie = ZapfprofilTopologie.Speicher,
                        Hauptergebnis = punkt.Rechenbar
                            ? punkt.VolumenL!.Value.ToString("N0", CultureInfo.CurrentCulture) + " l · " + punkt.LeistungKw!.Value.ToString("N1", CultureInfo.CurrentCulture) + " kW"
                            : "",
                    },
                },
            };
        }

        /// <summary>Die Speichertemperatur des Projekts (<c>Tab_TwwProjekt.Speicher_C</c>); ohne Wert null.</summary>
        private static double? Speichertemperatur(int idProjekt)
        {
            if (!DataRepository.TabelleVorhanden("Tab_TwwProjekt")) return null;
            object wert = DataRepository.ExecuteScalar("SELECT \"Speicher_C\" FROM \"Tab_TwwProjekt\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", idProjekt));
            return wert is null or DBNull ? null : Convert.ToDouble(wert, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Die Summenlinie des Auslegungstags: Zapflinie Q(t) aus der Stundenreihe der Zonen, Ladelinie
        /// L(t) mit der Ladeleistung im Ladefenster. Ohne eigene Ladeleistung (<c>LadeAuto</c>) ist sie
        /// der Tagesbedarf geteilt durch die Länge des Fensters; eine Leistung, die den Tag im Fenster
        /// nicht deckt, gibt keinen Punkt. Die Kapazität ist max(L − Q) − min(L − Q) über die Stunden
        /// (mit t = 0), das Volumen Kapazität / (c_w · (Speicher − Kaltwasser)). Zonen ohne Reihe (ohne Bezugsmenge,
        /// Nutzungsart oder Bedarf) nennt die Gruppe als außerhalb; ohne konstruierten Tag warnt sie, dass die
        /// Minuten aus gleich geteilten Stunden die Minutenspitze unterschätzen.
        /// </summary>
        internal static ZapfprofilAuslegungDaten ZapfprofilSummenlinie(ZapfprofilEingabeDaten eingabe, ZapfprofilAuslegungEingabeDaten a,
            double? speicherProjektC, double kaltwasserC, int wochentag0)
        {
            var namen = new List<string>();
            var ausserhalb = new List<string>();
            double[]? summe = null;
            foreach (ZapfprofilZoneDaten z in eingabe.Zonen)
            {
                double[]? reihe = z.Bezugsmenge is double m ? TwwZonenbedarf.Zonenreihe(z.IdNutzungsart, m, (int)z.Niveau, wochentag0) : null;
                if (reihe == null) { ausserhalb.Add(z.Name ?? ""); continue; }
                namen.Add(z.Name ?? "");
                summe ??= new double[reihe.Length];
                for (int h = 0; h < reihe.Length; h++) summe[h] += reihe[h];
            }
            // Der im Konstruktor gebaute Tag geht dem Auslegungstag der Zonen vor.
            double faktor = 1;
            string bezugHinweis = "";
            Bedarfstag? konstruiert = a.Quelle == ZapfprofilBedarfstagquelle.Konstruktor
                ? Konstruktortag(eingabe, a.Entwurf, kaltwasserC, out faktor, out bezugHinweis) : null;
            if (summe == null && konstruiert == null)
                return new ZapfprofilAuslegungDaten { Zustand = ZapfprofilAuslegungZustand.Offen, Grund = Resource.ZPG_ZONE_UNVOLLSTAENDIG };

            int tag = 0;
            double[] stunden, minuten;
            if (konstruiert != null)
            {
                minuten = konstruiert.MinutenKwh.ToArray();
                stunden = Enumerable.Range(0, 24).Select(h => minuten.Skip(h * 60).Take(60).Sum()).ToArray();
            }
            else
            {
                for (int d = 1; d < summe!.Length / 24; d++)
                    if (Tagessumme(summe, d) > Tagessumme(summe, tag)) tag = d;
                stunden = summe.Skip(tag * 24).Take(24).ToArray();
                minuten = stunden.SelectMany(s => Enumerable.Repeat(s / 60, 60)).ToArray();
            }
            double bedarf = stunden.Sum();

            double laenge = a.LadefensterH is > 0 and <= 24 ? a.LadefensterH.Value : 24;
            double beginn = a.LadefensterBeginnH is >= 0 and < 24 ? a.LadefensterBeginnH.Value : 0;
            double leistung = !a.LadeAuto && a.LadeManuellKw is > 0 ? a.LadeManuellKw.Value : bedarf / laenge;
            var temperaturen = TrinkwasserspeicherFestwerte.Wirksam(0, null, a.SpeicherC ?? speicherProjektC ?? 60.0, kaltwasserC, 0);

            double zapf = 0, lade = 0, hoechst = 0, tiefst = 0;
            var zapflinie = new double[25];
            var ladelinie = new double[25];
            for (int h = 0; h < 24; h++)
            {
                // Der Anteil der Stunde h, der im Ladefenster liegt (auch über Mitternacht).
                double imFenster = Enumerable.Range(0, 2).Sum(tagVersatz =>
                    Math.Max(0, Math.Min(h + 1, beginn + laenge - 24 * tagVersatz) - Math.Max(h, beginn - 24 * tagVersatz)));
                zapf += stunden[h];
                lade += leistung * Math.Min(1, imFenster);
                zapflinie[h + 1] = zapf;
                ladelinie[h + 1] = lade;
                hoechst = Math.Max(hoechst, lade - zapf);
                tiefst = Math.Min(tiefst, lade - zapf);
            }
            bool deckt = lade >= bedarf - 1e-9;
            double kapazitaet = hoechst - tiefst;
            double spreizung = temperaturen.HalteC - temperaturen.KaltwasserC;
            // Auf sechs Stellen gerundet, damit die Gleitkommaspur (2250,0000000000005) nicht auf den nächsten Liter aufrundet.
            double volumen = Math.Round(kapazitaet * 1000.0 / (TrinkwasserspeicherFestwerte.CW_WH_JE_LITER_K * spreizung), 6);
            string datum = konstruiert != null ? konstruiert.Bezeichner : new DateTime(2001, 1, 1).AddDays(tag).ToString("dd.MM.", CultureInfo.CurrentCulture);
            A100Pruefung.Befund? a100 = a.ErzeugerKw == null ? null : A100Pruefen(minuten, a, temperaturen);

            var gruppe = new ZapfprofilAuslegungsgruppeDaten
            {
                Zonen = namen,
                Topologie = Resource.ZPG_AUS_SPEICHERART_LADESPEICHER,
                Speicher = true,
                // Ohne konstruierten Tag sind die Minuten die gleichmäßig geteilte Stunde: die Minutenspitze ist unterschätzt.
                SpitzenUnterschaetzt = konstruiert == null,
                ZonenAusserhalb = ausserhalb,
                Bedarfstag = MitAnzeige(datum + " · " + bedarf.ToString("N1", CultureInfo.CurrentCulture) + " kWh", stunden, temperaturen.KaltwasserC),
                BedarfstagWahl = konstruiert == null ? "" : Resource.ZPG_AUS_QUELLE_KONSTRUKTOR + ": " + konstruiert.Bezeichner
                    + (faktor != 1 ? " · × " + faktor.ToString("0.###", CultureInfo.CurrentCulture) : "") + (bezugHinweis.Length > 0 ? " · " + bezugHinweis : ""),
                SpeicherC = temperaturen.HalteC,
                SpeicherCHerkunft = a.SpeicherC != null || speicherProjektC != null ? "" : "60 °C",
                Hauptwert = new ZapfprofilKarteDaten { Stand = deckt ? ZapfprofilKartenstand.Gerechnet : ZapfprofilKartenstand.NichtRechenbar },
                LadezeitH = leistung > 0 ? Math.Min(laenge, bedarf / leistung) : null,
                SummenlinieModell = Zeichnung.ChartRenderer.SummenlinieModell(Resource.ZPG_AUS_TITEL,
                    new List<Zeichnung.ChartRenderer.Reihe>
                    {
                        new(Resource.ZPG_AUS_LBL_BEDARFSTAG, zapflinie, Zeichnung.Farbrolle.WARMWASSER),
                        new(Resource.ZPG_AUS_LBL_LADELEISTUNG, ladelinie, Zeichnung.Farbrolle.SPEICHERLADUNG),
                    }, Enumerable.Range(0, 25).Select(h => (double)h).ToArray(), 3, 1, "h", "kWh"),
                Empfehlung = a100 != null ? A100Empfehlung(a100) : new ZapfprofilEmpfehlungDaten
                {
                    Rechenbar = deckt && spreizung > 0,
                    Speicher = true,
                    VolumenL = deckt ? Math.Ceiling(volumen) : null,
                    LeistungKw = leistung,
                    // Gerundet auf die Größen der Einstellungen, wie die Prüfung nach A100.
                    NenninhaltL = deckt ? Nenninhaltsliste.AusEinstellungen()?.Runden(Math.Ceiling(volumen), Parametersatz.Aktuell(), new List<Auslegungshinweis>(), out _) : null,
                },
                Vergleich = ZapfprofilVergleich(a, kapazitaet, leistung, deckt, spreizung),
            };
            return new ZapfprofilAuslegungDaten
            {
                Zustand = ZapfprofilAuslegungZustand.Gerechnet,
                Gruppen = new List<ZapfprofilAuslegungsgruppeDaten> { gruppe },
                Punktgruppe = (a100 != null ? a100.Empfehlung != null : deckt) ? gruppe : null,
                HerkunftSichtbar = a100 != null,
                Herkunft = a100?.Protokoll.Eintraege.Select(Herkunftszeile).ToList() ?? new List<ZapfprofilHerkunftZeile>(),
                UebertemperaturGesetztK = a100?.Protokoll.Eintraege.LastOrDefault(e => e.Feld == "Auslegung.Uebertemperatur")?.Wert,
            };
        }

        /// <summary>
        /// Die Prüfung nach A100 (<see cref="A100Pruefung"/>) mit den Angaben der Auslegung: Speicherart, Bauform,
        /// Werkstoff, Erzeugerart, Trägheit und Übertemperatur des Erzeugers, Fühlerhöhe, Erzeuger- und
        /// Übertragerleistung; das Volumen des zuletzt gewählten Punkts wählt den Ladungsfaktor liegender Speicher.
        /// </summary>
        private static A100Pruefung.Befund A100Pruefen(double[] minuten, ZapfprofilAuslegungEingabeDaten a,
            TrinkwasserspeicherFestwerte.Temperaturen temperaturen)
        {
            var stand = new ProjektStand
            {
                Speicherart = a.Speicherart == ZapfprofilSpeicherart.Gemischt ? ZapfSpeicherart.Speicher : ZapfSpeicherart.Ladespeicher,
                SpeicherLiegend = a.Speicherbauform switch { ZapfprofilSpeicherbauform.Liegend => true, ZapfprofilSpeicherbauform.Stehend => false, _ => null },
                AuslegungVolumenL = a.PunktVolumenL,
                Traegheit = a is { TraegheitWasserKg: double w, TraegheitMasseKg: double m, TraegheitWaermekapazitaet: double c, TraegheitUmgebungC: double u }
                    ? new Erzeugertraegheit(w, m, c, u) : null,
                HeizmittelUebertemperaturK = a.HeizmittelUebertemperaturK,
            };
            ZapfErzeugerart? art = a.Erzeugerart switch
            {
                ZapfprofilErzeugerart.Kessel => ZapfErzeugerart.Standkessel, ZapfprofilErzeugerart.Waermepumpe => ZapfErzeugerart.Waermepumpe,
                ZapfprofilErzeugerart.Bhkw => ZapfErzeugerart.Bhkw, ZapfprofilErzeugerart.Pelletkessel => ZapfErzeugerart.Pelletkessel,
                ZapfprofilErzeugerart.Hackschnitzelkessel => ZapfErzeugerart.Hackschnitzelkessel, ZapfprofilErzeugerart.Holzkessel => ZapfErzeugerart.Holzkessel,
                ZapfprofilErzeugerart.Wandgeraet => ZapfErzeugerart.WandgeraetAlu, _ => null,
            };
            bool? edelstahl = a.Werkstoff switch { ZapfprofilWerkstoff.Edelstahl => true, ZapfprofilWerkstoff.Stahl => false, _ => null };
            return A100Pruefung.Pruefen(minuten, stand, art, a.ErzeugerKw, a.UebertragerKw, a.SensorhoeheAnteil, edelstahl,
                temperaturen.HalteC, temperaturen.KaltwasserC, Parametersatz.Aktuell());
        }

        /// <summary>Die Empfehlung der Gruppe aus dem Befund: Volumen, Ladeleistung und Nenninhalt oder der Grund der Ablehnung.</summary>
        private static ZapfprofilEmpfehlungDaten A100Empfehlung(A100Pruefung.Befund b) => new()
        {
            Rechenbar = b.Empfehlung != null,
            Grund = b.Ablehnung?.Klartext ?? "",
            Speicher = true,
            VolumenL = b.Empfehlung?.VolumenL,
            LeistungKw = b.Empfehlung?.LeistungKw,
            NenninhaltL = b.Empfehlung?.NenninhaltL,
            Vermerk = b.Empfehlung?.Vermerk ?? "",
        };

        /// <summary>Ein Eintrag der Herkunft als Zeile der Herkunftstafel.</summary>
        private static ZapfprofilHerkunftZeile Herkunftszeile(Herkunftseintrag e) => new()
        {
            Groesse = e.Feld,
            Wert = e.Wert.ToString("0.###", CultureInfo.CurrentCulture) + (e.Einheit is "" or "-" ? "" : " " + e.Einheit),
            Zone = e.Zone.Length > 0 ? e.Zone : Resource.ZPG_HERKUNFT_ZONE_PROJEKT,
            Stand = e.Status == Wertstatus.Vorgabe ? Resource.ZPG_HERKUNFT_STAND_VORGABE : Resource.ZPG_HERKUNFT_STAND_UEBERSCHRIEBEN,
            Quelle = e.Herkunft?.Quelle ?? (e.Status == Wertstatus.Vorgabe ? Resource.ZPG_HERKUNFT_OHNE : Resource.ZPG_HERKUNFT_QUELLE_ANWENDER),
            Vermerk = e.Vermerk?.Klartext ?? "",
        };

        private static double Tagessumme(double[] reihe, int tag)
        {
            double s = 0;
            for (int h = tag * 24; h < tag * 24 + 24; h++) s += reihe[h];
            return s;
        }
    }
}
