using System;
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
        /// die längste Rampe. <c>null</c> ohne Bemessung (ohne Klimajahr oder Heizsollwert).
        /// </summary>
        internal static Aufheizkennzahlen AufheizKennzahlen(int idProjekt, ProjektGebaeudeModel g, GebaeudeBedarfErgebnis e)
        {
            if (AufheizBemessen(idProjekt, g.ID_Gebaeude).FirstOrDefault() is not { } b) return null;
            Aufheizvorgabe a = LaufparameterLesen(idProjekt, new ParameterDaten()).Aufheizung ?? Aufheizvorgabe.Aus;
            string zustand = !a.An ? "AUS" : b.NichtOptimiert ? "GEKOPPELT" : b.Unerreichbar ? "UNERREICHBAR" : "BEMESSEN";
            double heizlast = b.H * (b.SollMaxC - b.AussenC) / 1000.0;
            int? tage = null, stunden = null, laengste = null;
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
