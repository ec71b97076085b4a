using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Standards;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Bedarfstagkonstruktor der Auslegung (<see cref="BedarfstagKonstruktor"/> im
    /// <see cref="ZapfprofilAuslegungDialog"/>): die Zapfregeln der Katalogversion mit den Projektwerten des
    /// Parametersatzes (<see cref="TwwZapfregelCtrl.Regeln"/>), die Bedarfstag-Vorlagen
    /// (<see cref="TwwBedarfstagVorlageCtrl"/>) mit ihren Kategorien und der Bedarfstag aus den Zeilen: je Zeile
    /// das Volumen (Regel: Anzahl · Volumenstrom · Dauer, frei: eingetragen) bei seiner Zapftemperatur über
    /// dem Kaltwasser, gleichmäßig über das Zeitfenster (<see cref="Bedarfstag.AusEreignissen"/>). Trägt der Tag
    /// einen Bezug (<see cref="KonstruktorBezugStand"/>) und führen Zonen dieselbe Bezugsart, gilt er für deren
    /// Bezugsmenge (<see cref="Bedarfstag.AusKatalog"/>). Dazu die Anzeigewerte des Zapfprofils aus den
    /// Einstellungen (<see cref="ZapfAnzeige"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Zeilen als Zapfereignisse; unvollständige Zeilen nennen ihre Meldung.</summary>
        private static List<Zapfereignis> Konstruktorereignisse(IReadOnlyList<ZapfprofilKonstruktorZeileDaten> zeilen,
            IReadOnlyList<Zapfregel> regeln, double kaltC, List<ZapfprofilMeldung> meldungen)
        {
            var ereignisse = new List<Zapfereignis>();
            if (zeilen.Count == 0) Meldung(meldungen, "ZPG_AUS_KON_OHNE_ZEILE", Resource.ZPG_AUS_KON_OHNE_ZEILE);
            for (int i = 0; i < zeilen.Count; i++)
            {
                ZapfprofilKonstruktorZeileDaten z = zeilen[i];
                string nr = " (" + (i + 1).ToString(CultureInfo.CurrentCulture) + ")";
                Zapfregel? regel = z.Regel.Length > 0 ? regeln.FirstOrDefault(r => r.Name == z.Regel) : null;
                double? liter = regel != null ? z.Anzahl * regel.VolumenstromLJeMin * regel.DauerMin : z.VolumenL;
                double? temperatur = regel?.ZapftemperaturC ?? z.ZapftemperaturC;
                if (z.BeginnH is not (>= 0 and < 24) || z.EndeH is not (> 0 and <= 24) || z.EndeH <= z.BeginnH)
                    Meldung(meldungen, "ZPG_AUS_KON_FEHLT_FENSTER", Resource.ZPG_AUS_KON_FEHLT_FENSTER + nr);
                else if (z.Regel.Length > 0 && regel == null)
                    Meldung(meldungen, "ZPG_AUS_KON_REGEL_FEHLT", Resource.ZPG_AUS_KON_REGEL_FEHLT + nr);
                else if (liter is not >= 0 || temperatur == null)
                    Meldung(meldungen, "ZPG_AUS_KON_FEHLT_MENGE", Resource.ZPG_AUS_KON_FEHLT_MENGE + nr);
                else
                {
                    int beginn = (int)Math.Round(z.BeginnH.Value * 60);
                    ereignisse.Add(new Zapfereignis(beginn, Math.Max(1, (int)Math.Round(z.EndeH!.Value * 60) - beginn),
                        liter.Value * TrinkwasserspeicherFestwerte.CW_WH_JE_LITER_K / 1000.0 * Math.Max(0, temperatur.Value - kaltC)));
                }
            }
            return ereignisse;
        }

        private static void Meldung(List<ZapfprofilMeldung> meldungen, string kennung, string text)
            => meldungen.Add(new ZapfprofilMeldung(kennung, "", text, ZapfprofilMeldungsart.Fehler));

        /// <summary>
        /// „Konstruieren“: der Tag aus Zeilen, Name und Bezug, wenn Name, Bezug und alle Zeilen vollständig sind
        /// und die Ereignisse im Tag liegen; sonst die Meldungen.
        /// </summary>
        private static ZapfprofilKonstruktorErgebnis Konstruieren(IReadOnlyList<ZapfprofilKonstruktorZeileDaten> zeilen, string name,
            double? bezugsmenge, int? bezugsart, IReadOnlyList<Zapfregel> regeln, double kaltC)
        {
            var meldungen = new List<ZapfprofilMeldung>();
            if (string.IsNullOrWhiteSpace(name)) Meldung(meldungen, "ZPG_AUS_KON_OHNE_NAME", Resource.ZPG_AUS_KON_OHNE_NAME);
            if (bezugsart != null && bezugsmenge is not > 0)
                Meldung(meldungen, "ZPG_AUS_KON_BEZUG_UNVOLLSTAENDIG", Resource.ZPG_AUS_KON_BEZUG_UNVOLLSTAENDIG);
            List<Zapfereignis> ereignisse = Konstruktorereignisse(zeilen, regeln, kaltC, meldungen);
            try { if (meldungen.Count == 0) Bedarfstag.AusEreignissen(ZapfBedarfstagquelle.Eigen, name, ereignisse, null, null); }
            catch (ZapfAuslegungException x) { Meldung(meldungen, x.Satz.Schluessel, x.Satz.Klartext); }
            if (meldungen.Count > 0) return new ZapfprofilKonstruktorErgebnis(null, meldungen);
            return new ZapfprofilKonstruktorErgebnis(new ZapfprofilBedarfstagDaten
            {
                Konstruktorzeilen = zeilen.Select(z => z.Kopie()).ToList(), Bezeichner = name.Trim(),
                Bezugsart = bezugsart, Bezugsmenge = bezugsart != null ? bezugsmenge : null,
            }, meldungen);
        }

        /// <summary>
        /// Der gewählte Entwurf des Konstruktors als Bedarfstag der Zonen: mit vollständigem Bezug und Zonen
        /// derselben Bezugsart auf deren Bezugsmenge umgerechnet, sonst wie konstruiert. <paramref name="hinweis"/>
        /// nennt einen Bezug, der nicht umgerechnet wird. Ohne Entwurf oder mit unvollständigen Zeilen null.
        /// </summary>
        private static Bedarfstag? Konstruktortag(ZapfprofilEingabeDaten eingabe, ZapfprofilBedarfstagDaten? entwurf, double kaltC,
            out double faktor, out string hinweis)
        {
            faktor = 1;
            hinweis = "";
            var bezug = new KonstruktorBezugStand(entwurf != null, entwurf?.Bezugsmenge,
                entwurf?.Bezugsart is int art && Enum.IsDefined(typeof(ZapfBezugsart), art) ? (ZapfBezugsart)art : null);
            if (!bezug.TagGefunden) return null;
            var meldungen = new List<ZapfprofilMeldung>();
            List<Zapfereignis> ereignisse = Konstruktorereignisse(entwurf!.Konstruktorzeilen,
                TwwZapfregelCtrl.Regeln(Parametersatz.Aktuell()), kaltC, meldungen);
            if (meldungen.Count > 0) return null;
            if (!bezug.Vollstaendig) hinweis = Resource.ZPG_AUS_KON_BEZUG_OHNE;
            else
            {
                double menge = eingabe.Zonen.Where(z => z.Bezugsmenge is > 0 && Nutzungsbezug(z.IdNutzungsart) == bezug.Bezugsart)
                    .Sum(z => z.Bezugsmenge!.Value);
                if (menge > 0) faktor = menge / bezug.Bezugsmenge!.Value;
                else hinweis = Resource.ZPG_AUS_KON_BEZUG_TAG_FEHLT;
            }
            return Bedarfstag.AusKatalog(new BedarfstagKatalogzeile
            {
                Bezeichner = entwurf.Bezeichner, QuelleArt = ZapfBedarfstagquelle.Eigen, Bezugsart = bezug.Bezugsart, Ereignisse = ereignisse,
            }, faktor);
        }

        /// <summary>Die Bezugsart einer Nutzungsart des Katalogs; ohne Angabe null.</summary>
        private static ZapfBezugsart? Nutzungsbezug(int idNutzungsart)
        {
            object wert = DataRepository.ExecuteScalar("SELECT \"Bezugsart\" FROM \"" + TAB_TWW_NUTZUNGSART + "\" WHERE \"ID\" = ?",
                new DbParam("?", idNutzungsart));
            return wert is null or DBNull ? null : (ZapfBezugsart)Convert.ToInt32(wert, CultureInfo.InvariantCulture);
        }

        /// <summary>Die Vorlagen der Katalogversion für die Vorlagenwahl des Konstruktors.</summary>
        private static IReadOnlyList<ZapfprofilVorlageDaten> Konstruktorvorlagen(string? version) => TwwBedarfstagVorlageCtrl.Vorlagen(version ?? "")
            .Select(v => new ZapfprofilVorlageDaten
            {
                Id = v.Id, Name = v.Bezeichner, Kategorie = v.Kategorie, Bezugsart = (int)v.Bezugsart, Bezugsmenge = v.Bezugsmenge,
                Bezugstext = v.Bezugsmenge.ToString("0.##", CultureInfo.CurrentCulture) + " " + Bezugsname(v.Bezugsart),
                Kurzzeile = string.Join(", ", v.Zeilen.Select(z => z.Regel).Distinct()),
                Herkunft = v.ReadOnly ? Resource.ZPG_AUS_KON_VORLAGE_AUSGELIEFERT : Resource.ZPG_AUS_KON_VORLAGE_EIGEN,
            }).ToList();

        /// <summary>„Übernehmen“ einer Vorlage: ihre Zeilen, mit Bezugsmenge umgerechnet; abgelehnt mit dem Grund.</summary>
        private static ZapfprofilVorlageUebernahme VorlageUebernehmen(int id, double? bezugsmenge)
        {
            try
            {
                BedarfstagVorlage v = TwwBedarfstagVorlageCtrl.Lesen(id) ?? throw new TwwZapfregelException(ZapfSatz.Neu("VORLAGE_FEHLT", id));
                return new ZapfprofilVorlageUebernahme(TwwBedarfstagVorlageCtrl.AlsKonstruktorzeilen(v, bezugsmenge)
                    .Select(z => new ZapfprofilKonstruktorZeileDaten
                    {
                        BeginnH = z.BeginnH, EndeH = z.EndeH, Regel = z.Regel ?? "", Anzahl = z.Anzahl, VolumenL = z.VolumenL,
                        ZapftemperaturC = z.ZapftemperaturC, Verbraucher = z.Verbraucher ?? "",
                    }).ToList());
            }
            catch (TwwZapfregelException x) { return new ZapfprofilVorlageUebernahme(Array.Empty<ZapfprofilKonstruktorZeileDaten>(), x.Satz?.Klartext ?? x.Message); }
        }

        private static string Bezugsname(ZapfBezugsart b)
            => Resource.ResourceManager.GetString("ZPG_BEZUG_" + b.ToString().ToUpperInvariant(), CultureInfo.CurrentUICulture) ?? b.ToString();

        /// <summary>
        /// Die Anzeigewerte des Zapfprofils aus den Einstellungen (Anzeigetemperatur, Stundenschwelle); ein
        /// leerer oder unlesbarer Wert bleibt null.
        /// </summary>
        private static ZapfAnzeige ZapfAnzeigewerte()
        {
            static double? Zahl(string schluessel) => Zahlen.ZahlParsen(Dienste.Einstellungen.Lies(schluessel, "") ?? "", out double w) ? w : null;
            return new ZapfAnzeige(Zahl(nameof(EPOS.UI.Dialoge.Admin.Einstellungensatz.ZapfAnzeigetemperatur)),
                Zahl(nameof(EPOS.UI.Dialoge.Admin.Einstellungensatz.ZapfStundenschwelle)));
        }

        /// <summary>
        /// Der Bedarfstag mit den Anzeigewerten: die Tagesmenge in Litern bei der Anzeigetemperatur und die Zahl
        /// der Stunden über der Stundenschwelle (mittlere Leistung der Stunde).
        /// </summary>
        private static string MitAnzeige(string tagtext, double[] stunden, double kaltC)
        {
            ZapfAnzeige anzeige = ZapfAnzeigewerte();
            if (anzeige.AnzeigetemperaturC is double t && t > kaltC)
                tagtext += " · " + (stunden.Sum() * 1000.0 / (TrinkwasserspeicherFestwerte.CW_WH_JE_LITER_K * (t - kaltC))).ToString("N0", CultureInfo.CurrentCulture)
                    + " l (" + t.ToString("0.#", CultureInfo.CurrentCulture) + " °C)";
            if (anzeige.SchwelleKw is double s)
                tagtext += " · " + stunden.Count(h => h > s).ToString(CultureInfo.CurrentCulture) + " h > " + s.ToString("N1", CultureInfo.CurrentCulture) + " kW";
            return tagtext;
        }
    }
}
