using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// K&#xE4;ltedeckung eines Raumes: zentral, &#xFC;ber ein Split-Ger&#xE4;t oder &#xFC;ber den Prozessstrang
    /// in einen Pufferspeicher.
    /// </summary>
    public sealed class Kaeltedeckung
    {
        /// <summary>
        /// <c>true</c>: der Raum wird &#xFC;ber ein Split-Ger&#xE4;t gek&#xFC;hlt.
        /// </summary>
        public bool Split;

        /// <summary>
        /// <c>true</c>: <see cref="Eer"/> liest zwischen den beiden St&#xFC;tzpunkten linear ab;
        /// sonst gilt <see cref="Eer1"/>.
        /// </summary>
        public bool Linear;

        /// <summary>Leistungszahl bei <see cref="Taussen1"/>.</summary>
        public double? Eer1;

        /// <summary>Au&#xDF;entemperatur des ersten St&#xFC;tzpunkts.</summary>
        public double? Taussen1;

        /// <summary>Leistungszahl bei <see cref="Taussen2"/>.</summary>
        public double? Eer2;
        public double? Taussen2;

        /// <summary>
        /// Ger&#xE4;tekennung der K&#xFC;hlung aus der Zeile.
        /// </summary>
        public int? KuehlIdCarrier;

        /// <summary>Der Raum hat einen eigenen Z&#xE4;hler.</summary>
        public bool EigenerZaehler;

        /// <summary>
        /// Zuordnung der Zeile; <c>null</c>, wo keine Zuordnung gew&#xE4;hlt ist.
        /// </summary>
        public int? IdZuordnung;

        /// <summary>
        /// Die K&#xFC;hlung l&#xE4;uft &#xFC;ber den Prozessstrang in einen Pufferspeicher.
        /// </summary>
        public bool Prozess;

        /// <summary>
        /// Pufferspeicher, an den die K&#xFC;hlung gekoppelt ist &#x2014; nur bei <see cref="Prozess"/>. <c>null</c>,
        /// wo keiner gew&#xE4;hlt ist.
        /// </summary>
        public int? IdPufferspeicher;

        /// <summary>
        /// <c>null</c>: die Pr&#xFC;fung der Zeile hielt nichts fest; sonst ihr Grund.
        /// </summary>
        public string Pruefgrund;

        /// <summary>Leistungszahl bei der Au&#xDF;entemperatur <paramref name="theta"/>, nie unter 1; <c>NaN</c> ohne gepr&#xFC;ftes Split-Ger&#xE4;t.</summary>
        public double Eer(double theta)
        {
            // On a nullable value the comparison is false when Eer1 is null. Only split devices
            // with no check reason and a positive first EER get a value.
            if (Split && Pruefgrund == null && Eer1 > 0.0)
            {
                double eer = Eer1.Value;
                if (Linear)
                {
                    // The linear mode requires Taussen1, Taussen2 and Eer2 to be set; reading
                    // .Value on a null throws InvalidOperationException.
                    double x1 = Taussen1.Value, x2 = Taussen2.Value, y2 = Eer2.Value;
                    // Theta is clamped to the range between the two support points, so there is no
                    // extrapolation. Example: (25 °C, 4.0) and (35 °C, 2.8) give 3.4 at 30 °C and
                    // 2.8 at 40 °C.
                    double x = Math.Min(Math.Max(theta, Math.Min(x1, x2)), Math.Max(x1, x2));
                    eer = Eer1.Value + (y2 - Eer1.Value) * (x - x1) / (x2 - x1);
                }
                // The EER is floored at 1, so the electrical input derived from it never exceeds
                // the cooling.
                return eer < 1.0 ? 1.0 : eer;
            }
            return double.NaN;
        }

        /// <summary>Bezeichnung des Raumes.</summary>
        public string Bezeichner = "";

        /// <summary>Deckung aus einer Zeile des K&#xE4;ltebedarfs; <see cref="Zentral"/> ohne Zeile.</summary>
        public static Kaeltedeckung AusProfilzeile(Z_ProjektKaeltebedarfModel z)
        {
            // A null row yields the one shared Zentral instance, which callers must not modify.
            if (z == null)
                return Zentral;

            bool prozess = KaelteArtSchema.IstProzess(z.KaelteArt);
            // "split" is compared exactly and case-sensitively. A non-split process row gets its
            // own instance with the store binding; every other non-split row shares Zentral.
            if (z.Deckung != "split")
                return prozess
                    ? new Kaeltedeckung { Bezeichner = z.Bezeichner ?? "", Prozess = true, IdPufferspeicher = Bindung(z.ID_Pufferspeicher) }
                    : Zentral;

            return new Kaeltedeckung
            {
                Bezeichner = z.Bezeichner ?? "",
                Prozess = prozess,
                IdPufferspeicher = prozess ? Bindung(z.ID_Pufferspeicher) : (int?)null,
                Split = true,
                Linear = z.EerWeg == "linear",
                Eer1 = z.Eer1,
                Taussen1 = z.Taussen1,
                Eer2 = z.Eer2,
                Taussen2 = z.Taussen2,
                KuehlIdCarrier = z.KuehlIdCarrier,
                EigenerZaehler = z.KuehlEigenerZaehler,
                IdZuordnung = z.ID_Z > 0 ? z.ID_Z : (int?)null,
                Pruefgrund = Z_ProjektKaeltebedarfCtrl.Deckungspruefung(z)
            };
        }

        /// <summary>Deckung aus einer Zeile des W&#xE4;rmebedarfs; <see cref="Zentral"/>, wo die Zeile kein K&#xFC;hlkanal ist.</summary>
        public static Kaeltedeckung AusLastgang(Z_ProjWaermebedarfModel w)
        {
            // Rows that are not cooling channels yield the shared Zentral instance.
            if (w == null || !Z_ProjektKaeltebedarfCtrl.IstKuehlkanal(w))
                return Zentral;

            bool prozess = KaelteArtSchema.IstProzess(w.KaelteArt);
            if (w.Deckung != "split")
                return prozess
                    ? new Kaeltedeckung { Bezeichner = w.m_szBezeichner ?? "", Prozess = true, IdPufferspeicher = Bindung(w.ID_Pufferspeicher) }
                    : Zentral;

            return new Kaeltedeckung
            {
                Bezeichner = w.m_szBezeichner ?? "",
                Prozess = prozess,
                IdPufferspeicher = prozess ? Bindung(w.ID_Pufferspeicher) : (int?)null,
                Split = true,
                Linear = w.EerWeg == "linear",
                Eer1 = w.Eer1,
                Taussen1 = w.Taussen1,
                Eer2 = w.Eer2,
                Taussen2 = w.Taussen2,
                KuehlIdCarrier = w.KuehlIdCarrier,
                EigenerZaehler = w.KuehlEigenerZaehler,
                IdZuordnung = w.m_ID_Z > 0 ? w.m_ID_Z : (int?)null,
                Pruefgrund = Z_ProjektKaeltebedarfCtrl.Deckungspruefung(w)
            };
        }

        /// <summary>
        /// Zero, negative or missing IDs all mean no store is bound.
        /// </summary>
        private static int? Bindung(int? id) => id > 0 ? id : (int?)null;

        /// <summary>Zentrale Deckung ohne Split-Ger&#xE4;t und ohne Prozessstrang.</summary>
        public static readonly Kaeltedeckung Zentral = new Kaeltedeckung();
    }
}
