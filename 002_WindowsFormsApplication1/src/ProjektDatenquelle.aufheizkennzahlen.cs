using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gruppe „Aufheizung“ des Bedarfsblatts: die Kennzahlen (<see cref="Aufheizkennzahlen"/>) aus der
    /// Bemessung der Rampe (<see cref="AufheizBemessen"/>) und der Rampe, die sie über das Jahr des
    /// Gebäudelaufs legt (<see cref="Aufheizrampe(double[], double[], Aufheizbemessung, Aufheizvorgabe)"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Kennzahlen der Aufheizung eines Gebäudes zum Lauf <paramref name="e"/>: Zustand, Bemessung und Art
        /// der Vorgabe, Auslegungsheizlast H·(θsoll,max − θe) mit dem Zuschlag bis zur Aufheizleistung, n′ bei
        /// der Bemessungstemperatur; über das Jahr die Tage und Stunden, deren Sollwert die Rampe anhebt, und
        /// die längste Rampe, die Tage, deren Sprung die Rampe begrenzt oder nicht erreicht, und die Stunden, in denen die
        /// Last des Laufs die Aufheizleistung erreicht. <c>null</c> ohne Bemessung (ohne Klimajahr oder Heizsollwert).
        /// </summary>
        internal static Aufheizkennzahlen AufheizKennzahlen(int idProjekt, ProjektGebaeudeModel g, GebaeudeBedarfErgebnis e)
        {
            if (AufheizBemessen(idProjekt, g.ID_Gebaeude).FirstOrDefault() is not { } b) return null;
            Aufheizvorgabe a = LaufparameterLesen(idProjekt, new ParameterDaten()).Aufheizung ?? Aufheizvorgabe.Aus;
            string zustand = !a.An ? "AUS" : b.NichtOptimiert ? "GEKOPPELT" : b.Unerreichbar ? "UNERREICHBAR" : "BEMESSEN";
            double heizlast = b.H * (b.SollMaxC - b.AussenC) / 1000.0;
            int? tage = null, stunden = null, laengste = null, begrenzt = null, unerreichbar = null, kappung = null;
            if (!b.NichtOptimiert && e?.HeizsollwertC is { Length: > 0 } soll)
            {
                // Die Stunden, deren Sollwert die Rampe anhebt; je Folge solcher Stunden eine Rampe.
                double[] rampe = Aufheizrampe(soll, e.AussentemperaturC, b, a);
                var gehoben = Enumerable.Range(0, soll.Length).Where(h => rampe[h] > soll[h] + 1e-9).ToList();
                tage = gehoben.Select(h => h / 24).Distinct().Count();
                stunden = gehoben.Count;
                int folge = 0, laengsteFolge = 0;
                for (int h = 0; h < soll.Length; h++)
                {
                    folge = rampe[h] > soll[h] + 1e-9 ? folge + 1 : 0;
                    laengsteFolge = Math.Max(laengsteFolge, folge);
                }
                laengste = laengsteFolge;
                // Je Tag mit einem Sprung nach oben: unerreichbar, wo die Aufheizleistung die stationäre Last des Tages
                // nicht übersteigt, begrenzt, wo die Rampe dafür mehr als n Stufen bräuchte; die Kappung zählt die
                // Stunden, in denen die Last des Laufs die Aufheizleistung erreicht.
                var tageBegrenzt = new HashSet<int>();
                var tageUnerreichbar = new HashSet<int>();
                for (int t = 1; t < soll.Length && e.AussentemperaturC is { } aussen && aussen.Length >= t / 24 * 24 + 24; t++)
                {
                    double sprung = soll[t] - soll[t - 1];
                    if (!(sprung > 0)) continue;
                    double ueberschuss = b.LeistungKw * 1000.0 - b.H * (b.SollMaxC - aussen.Skip(t / 24 * 24).Take(24).Min());
                    if (ueberschuss <= 0) tageUnerreichbar.Add(t / 24);
                    else if (Math.Ceiling(b.C * sprung / ueberschuss - 1e-9) > b.N) tageBegrenzt.Add(t / 24);
                }
                begrenzt = tageBegrenzt.Count;
                unerreichbar = tageUnerreichbar.Count;
                kappung = e.Stundenwerte?.Count(w => w >= b.LeistungKw - 1e-9);
            }
            return new Aufheizkennzahlen
            {
                AufheizZustand = zustand,
                AufheizBemessung = a.MitAbzug ? Resource.SIMKONF_AUFH_BEMESSUNG_ABZUG : Resource.SIMKONF_AUFH_BEMESSUNG_STUNDE,
                AufheizArt = b.Manuell ? Resource.GEBB_AUFH_ART_MANUELL : a.IstFest ? Resource.SIMKONF_AUFH_ART_FEST : Resource.SIMKONF_AUFH_ART_TAEGLICH,
                AufheizzeitManuellH = b.Manuell ? b.N : null,
                AuslegungsheizlastKw = b.NichtOptimiert ? null : heizlast,
                AufheizzuschlagKw = b.NichtOptimiert ? null : b.LeistungKw - heizlast,
                AufheizzeitMaxH = b.NichtOptimiert ? null : b.NStrich,
                AufheizAussenC = b.NichtOptimiert ? null : b.AussenC,
                AufheizLeistungKw = b.NichtOptimiert ? null : b.LeistungKw,
                AufheizLeistungsquelle = b.Quelle,
                Aufheiztage = tage,
                AufheiztageBegrenzt = begrenzt,
                AufheiztageUnerreichbar = unerreichbar,
                HeizleistungMaxStundenH = kappung,
                AufheizstundenH = stunden,
                AufheizzeitLaengsteH = laengste,
                AufheizzeitBemessenH = b.N,
            };
        }

        /// <summary>Die Kennzahlen als Gruppe „Aufheizung“ des Bedarfsblatts mit Spitze und Tagesmittel der Heizlast des Laufs.</summary>
        private static GebaeudeBedarfAufheizDaten Aufheizgruppe(Aufheizkennzahlen k, double spitzeKw, double? tagesmittelKw) => k == null ? null : new()
        {
            Zustand = k.AufheizZustand,
            Zustandtext = Resource.ResourceManager.GetString("GEBB_AUFH_ZUSTAND_" + k.AufheizZustand, Resource.Culture) ?? k.AufheizZustand,
            SchalterAus = k.AufheizZustand == "AUS",
            Art = k.AufheizArt ?? "",
            AufheizzeitMaxH = k.AufheizzeitMaxH,
            AussenC = k.AufheizAussenC,
            Variante = k.AufheizBemessung ?? "",
            Aufheiztage = k.Aufheiztage,
            TageBegrenzt = k.AufheiztageBegrenzt,
            TageUnerreichbar = k.AufheiztageUnerreichbar,
            KappungsstundenH = k.HeizleistungMaxStundenH,
            AufheizstundenH = k.AufheizstundenH,
            AufheizzeitLaengsteH = k.AufheizzeitLaengsteH,
            AuslegungsgroesseKw = k.AufheizLeistungKw,
            AuslegungsheizlastKw = k.AuslegungsheizlastKw,
            AufheizzuschlagKw = k.AufheizzuschlagKw,
            SpitzeKw = spitzeKw,
            SpitzeTagesmittelKw = tagesmittelKw,
            LeistungKw = k.AufheizLeistungKw,
            Quelle = k.AufheizLeistungsquelle ?? "",
            AufheizzeitManuellH = k.AufheizzeitManuellH,
        };
    }
}
