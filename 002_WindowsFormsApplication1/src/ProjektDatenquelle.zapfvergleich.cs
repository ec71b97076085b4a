using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Vergleich der Auslegung (<see cref="ZapfprofilVergleichDaten"/>, Aktionsgruppe Vergleich §4.11):
    /// die Volumina der Verfahren, die der Kern rechnet — die Summenlinie des Auslegungstags und, nach dem
    /// Ensemble, die Perzentile des Streubands —, nachrichtlich und mit dem größten markiert. Dazu die
    /// Übergabe der Auslegung an die Pufferauslegung (<see cref="ZapfprofilAuslegungDialog.Uebergeben"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Der Vergleich zur Summenlinie: Ladeleistung und ihr Weg, Nutzanteil (ohne Angabe 1) und Zuschlag
        /// (ohne Angabe 0) der Eingabe; das Volumen des Verfahrens ist die Kapazität / (c_w · ΔT · Nutzanteil)
        /// · (1 + Zuschlag), ohne Deckung der Ladung keins; sein Nenninhalt der nächste Wert der Liste der Einstellungen
        /// (<see cref="Nenninhaltsliste.AusEinstellungen"/>, wie die Empfehlung der Summenlinie).
        /// </summary>
        internal static ZapfprofilVergleichDaten ZapfprofilVergleich(ZapfprofilAuslegungEingabeDaten a, double kapazitaetKwh, double leistungKw,
            bool deckt, double spreizungK)
        {
            double nutzanteil = a.Nutzanteil is > 0 and <= 1 ? a.Nutzanteil.Value : 1;
            double zuschlag = a.Zuschlag is >= 0 ? a.Zuschlag.Value : 0;
            bool manuell = !a.LadeAuto && a.LadeManuellKw is > 0;
            double? volumen = deckt && spreizungK > 0 ? VergleichVolumen(kapazitaetKwh * 1000.0 / (TrinkwasserspeicherFestwerte.CW_WH_JE_LITER_K * spreizungK), nutzanteil, zuschlag) : null;
            var v = new ZapfprofilVergleichDaten
            {
                LadeleistungKw = leistungKw, LadeManuell = manuell, LadeRechenweg = Resource.ZPG_AUS_KARTE_SUMMENLINIE,
                Nutzanteil = nutzanteil, Zuschlag = zuschlag, KapazitaetKwh = kapazitaetKwh, ProfilbasiertVorhanden = true,
                NenninhaltL = volumen is double l ? Nenninhaltsliste.AusEinstellungen()?.Runden(l, Parametersatz.Aktuell(), new List<Auslegungshinweis>(), out _) : null,
                Verfahren = new List<ZapfprofilVerfahrenDaten>
                {
                    new()
                    {
                        Verfahren = Resource.ZPG_AUS_KARTE_SUMMENLINIE, VolumenL = volumen,
                        Kennwert = kapazitaetKwh.ToString("N1", CultureInfo.CurrentCulture) + " kWh · " + leistungKw.ToString("N1", CultureInfo.CurrentCulture) + " kW",
                        Rechenweg = Rechenweg(kapazitaetKwh.ToString("N1", CultureInfo.CurrentCulture) + " kWh", spreizungK, nutzanteil, zuschlag),
                    },
                },
            };
            return MitGroesstem(v, v.Verfahren);
        }

        /// <summary>
        /// Der Vergleich mit den Perzentilen des Ensembles (Streuband): je Perzentil das Volumen mit Nutzanteil
        /// und Zuschlag des Vergleichs. Ein Perzentil, für das die Realisierungen die Mindestzahl nicht
        /// erreichen, steht nur nachrichtlich und zählt nicht zum größten Wert; ohne Nachweis (+∞) kein Volumen.
        /// </summary>
        internal static ZapfprofilVergleichDaten? ZapfprofilVergleichMitEnsemble(ZapfprofilVergleichDaten? v, ZapfprofilPerzentilDaten pz)
        {
            if (v == null) return null;
            var zeilen = v.Verfahren.Select(z => new ZapfprofilVerfahrenDaten
            {
                Verfahren = z.Verfahren, VolumenL = z.VolumenL, Kennwert = z.Kennwert, Rechenweg = z.Rechenweg, Nachrichtlich = z.Nachrichtlich,
            }).ToList();
            foreach ((int p, double wert) in pz.Streuband)
                zeilen.Add(new ZapfprofilVerfahrenDaten
                {
                    Verfahren = Resource.ZPG_AUS_KARTE_PERZENTIL + " P" + p.ToString(CultureInfo.InvariantCulture),
                    VolumenL = double.IsFinite(wert) ? VergleichVolumen(wert, v.Nutzanteil, v.Zuschlag) : null,
                    Kennwert = "n = " + (pz.Realisierungen ?? 0).ToString(CultureInfo.CurrentCulture),
                    Rechenweg = Rechenweg("P" + p.ToString(CultureInfo.InvariantCulture), null, v.Nutzanteil, v.Zuschlag),
                    Nachrichtlich = (pz.Realisierungen ?? 0) < ZapfMindestzahl(p),
                });
            return MitGroesstem(new ZapfprofilVergleichDaten
            {
                LadeleistungKw = v.LadeleistungKw, LadeManuell = v.LadeManuell, LadeRechenweg = v.LadeRechenweg, Ladeleistung = v.Ladeleistung,
                Personen = v.Personen, PersonenVorschlag = v.PersonenVorschlag, KennzahlN = v.KennzahlN, Nutzanteil = v.Nutzanteil, Zuschlag = v.Zuschlag,
                NenninhaltL = v.NenninhaltL, Mehrspeicher = v.Mehrspeicher, BandMaxL = v.BandMaxL, MinFuellstandKwh = v.MinFuellstandKwh,
                KapazitaetKwh = v.KapazitaetKwh, ReserveAnteil = v.ReserveAnteil, FuellstandBezug = v.FuellstandBezug, FuellstandBezugL = v.FuellstandBezugL,
                FuellstandVorgabeArt = v.FuellstandVorgabeArt, FuellstandWahl = v.FuellstandWahl, Zeitpunkt = v.Zeitpunkt,
                ProfilbasiertVorhanden = v.ProfilbasiertVorhanden, WochenModell = v.WochenModell,
            }, zeilen);
        }

        /// <summary>Das Volumen eines Verfahrens mit Nutzanteil und Zuschlag, auf ganze Liter aufgerundet.</summary>
        private static double VergleichVolumen(double volumenL, double nutzanteil, double zuschlag)
            => Math.Ceiling(Math.Round(volumenL / nutzanteil * (1 + zuschlag), 6));

        /// <summary>Der Rechenweg einer Zeile: Basis (Kapazität mit Spreizung oder Perzentil), Nutzanteil, Zuschlag.</summary>
        private static string Rechenweg(string basis, double? spreizungK, double nutzanteil, double zuschlag)
            => (spreizungK is double k ? basis + " / (1,16 Wh/(l·K) · " + k.ToString("0.#", CultureInfo.CurrentCulture) + " K)" : basis)
               + " / " + nutzanteil.ToString("0.###", CultureInfo.CurrentCulture)
               + " · (1 + " + zuschlag.ToString("0.###", CultureInfo.CurrentCulture) + ")";

        /// <summary>Markiert die Zeile mit dem größten Volumen unter den nicht nur nachrichtlichen.</summary>
        private static ZapfprofilVergleichDaten MitGroesstem(ZapfprofilVergleichDaten v, List<ZapfprofilVerfahrenDaten> zeilen)
        {
            ZapfprofilVerfahrenDaten? groesster = zeilen.Where(z => !z.Nachrichtlich && z.VolumenL != null).OrderByDescending(z => z.VolumenL).FirstOrDefault();
            var markiert = zeilen.Select(z => z == groesster
                ? new ZapfprofilVerfahrenDaten { Verfahren = z.Verfahren, VolumenL = z.VolumenL, Kennwert = z.Kennwert, Rechenweg = z.Rechenweg, Groesster = true }
                : z).ToList();
            v.Verfahren.Clear();
            v.Verfahren.AddRange(markiert);
            return v;
        }

        /// <summary>
        /// Die Übergabe der Auslegung: ohne gerechneten Auslegungspunkt der Grund; sonst schreibt sie
        /// Speichertemperatur und Erzeugerart der Auslegung in die Trinkwarmwasserangaben des Projekts
        /// (<c>Tab_TwwProjekt</c>), aus denen Pufferauslegung und Trinkwasserspeicher vorbelegen. Null bei Erfolg.
        /// </summary>
        internal static Task<string> ZapfprofilUebergeben(int idProjekt, ZapfprofilEingabeDaten eingabe, ZapfprofilAuslegungEingabeDaten a)
        {
            ZapfprofilAuslegungDaten e = ZapfprofilSummenlinie(eingabe, a, Speichertemperatur(idProjekt), BrauchwasserKaltwasserCtrl.Wirksam(idProjekt), Konditionierungdatenweg.Raster(idProjekt).W0);
            if (e.Punktgruppe == null) return Task.FromResult(e.Grund.Length > 0 ? e.Grund : Resource.ZPG_AUS_GRUND_UEBERGEBEN);
            if (!DataRepository.TabelleVorhanden("Tab_TwwProjekt")) return Task.FromResult(Resource.ZPG_AUS_GRUND_UEBERGEBEN);
            object speicher = (object?)a.SpeicherC ?? DBNull.Value;
            object erzeuger = (int)a.Erzeugerart is >= 1 and <= 7 ? (int)a.Erzeugerart : DBNull.Value;
            using DbVorgang v = DataRepository.Vorgang();
            if (v.Skalar("SELECT \"ID\" FROM \"Tab_TwwProjekt\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", idProjekt)) is null or DBNull)
                v.Ausfuehren("INSERT INTO \"Tab_TwwProjekt\" (\"ID_Projekt\", \"Speicher_C\", \"Erzeugerart\") VALUES (?, ?, ?)",
                    new DbParam("?", idProjekt), new DbParam("?", speicher), new DbParam("?", erzeuger));
            else
                v.Ausfuehren("UPDATE \"Tab_TwwProjekt\" SET \"Speicher_C\" = COALESCE(?, \"Speicher_C\"), \"Erzeugerart\" = COALESCE(?, \"Erzeugerart\") WHERE \"ID_Projekt\" = ?",
                    new DbParam("?", speicher), new DbParam("?", erzeuger), new DbParam("?", idProjekt));
            v.Commit();
            return Task.FromResult<string>(null!);
        }
    }
}
