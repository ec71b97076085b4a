using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Vorheizanteil der Aufheizoptimierung: Verfahren, Vorheizzeit, Toleranz, Genauigkeit,
    /// Geltung, Heizkreis und Schnellaufheizung. Geändert wird nur über die Mit…-Bauhelfer; sie
    /// prüfen die Eingabe und melden einen Wert außerhalb des Bereichs mit
    /// <see cref="ArgumentOutOfRangeException"/>. Ein leerer Wert (null) heißt: die Vorgabe gilt.
    /// </summary>
    public sealed record Vorheizvorgabe
    {
        /// <summary>Vorheizzeit in Stunden (Verfahren Vorgabe): 1 bis 47 h.</summary>
        public const int VORHEIZZEIT_MIN_H = 1;
        public const int VORHEIZZEIT_MAX_H = 47;

        /// <summary>Genauigkeit in Kelvin: 0,1 bis 5 K; ohne Wert 1 K.</summary>
        public const double GENAUIGKEIT_MIN_K = 0.1;
        public const double GENAUIGKEIT_MAX_K = 5;

        /// <summary>Überhöhung der Schnellaufheizung in Kelvin: 0 bis 10 K; ohne Wert 2 K.</summary>
        public const double UEBERHOEHUNG_MAX_K = 10;
        public const double UEBERHOEHUNG_VORGABE_K = 2;

        /// <summary>Die Grundstellung: Sollwertrampe, alle Werte auf ihrer Vorgabe.</summary>
        public static Vorheizvorgabe Sollwertrampe { get; } = new Vorheizvorgabe();

        public Aufheizverfahren Verfahren { get; private init; } = Aufheizverfahren.Sollwertrampe;
        public int? VorheizzeitH { get; private init; }
        public Vorheiztoleranzart Toleranzart { get; private init; } = Vorheiztoleranzart.Prozent;
        public double? ToleranzWert { get; private init; }
        public double? GenauigkeitK { get; private init; }
        public Vorheizgeltung Geltung { get; private init; } = Vorheizgeltung.Gebaeude;
        public bool HeizkreisEinbeziehen { get; private init; }
        public bool Schnellaufheizung { get; private init; }
        public double? UeberhoehungK { get; private init; }

        /// <summary>Das Verfahren mit fester Vorheizzeit ist gewählt.</summary>
        public bool IstVorgabe => Verfahren == Aufheizverfahren.Vorgabe;

        /// <summary>Die Überhöhung, die gilt: der eigene Wert, sonst die Vorgabe von 2 K.</summary>
        public double UeberhoehungWirksamK => UeberhoehungK ?? UEBERHOEHUNG_VORGABE_K;

        /// <summary>
        /// Die Schnellaufheizung wirkt nur bei Vorgabe und Berechnet (die Sollwertrampe kennt sie
        /// nicht) und nur mit einer Überhöhung über 0 K.
        /// </summary>
        public bool SchnellaufheizungWirksam => Schnellaufheizung
            && Verfahren != Aufheizverfahren.Sollwertrampe
            && UeberhoehungWirksamK > 0;

        public Vorheizvorgabe MitVerfahren(Aufheizverfahren verfahren)
        {
            if (!Enum.IsDefined(typeof(Aufheizverfahren), verfahren))
                throw new ArgumentOutOfRangeException(nameof(verfahren), verfahren, null);
            return this with { Verfahren = verfahren };
        }

        /// <summary>Vorheizzeit in ganzen Stunden (1 bis 47); null setzt sie zurück.</summary>
        public Vorheizvorgabe MitVorheizzeit(int? stunden)
        {
            if (stunden is { } h && (h < VORHEIZZEIT_MIN_H || h > VORHEIZZEIT_MAX_H))
                throw new ArgumentOutOfRangeException(nameof(stunden), h, null);
            return this with { VorheizzeitH = stunden };
        }

        /// <summary>
        /// Toleranz mit ihrer Art (Prozent oder kW). Der Wert hat nur eine untere Grenze (0), weil
        /// die Einheit wechseln kann; null setzt ihn zurück.
        /// </summary>
        public Vorheizvorgabe MitToleranz(Vorheiztoleranzart art, double? wert)
        {
            if (!Enum.IsDefined(typeof(Vorheiztoleranzart), art))
                throw new ArgumentOutOfRangeException(nameof(art), art, null);
            if (wert is { } w && !(w >= 0 && double.IsFinite(w)))
                throw new ArgumentOutOfRangeException(nameof(wert), w, null);
            return this with { Toleranzart = art, ToleranzWert = wert };
        }

        /// <summary>Genauigkeit in Kelvin (0,1 bis 5); null heißt die Vorgabe von 1 K.</summary>
        public Vorheizvorgabe MitGenauigkeit(double? kelvin)
        {
            if (kelvin is { } k && !(k >= GENAUIGKEIT_MIN_K && k <= GENAUIGKEIT_MAX_K))
                throw new ArgumentOutOfRangeException(nameof(kelvin), k, null);
            return this with { GenauigkeitK = kelvin };
        }

        public Vorheizvorgabe MitGeltung(Vorheizgeltung geltung)
        {
            if (!Enum.IsDefined(typeof(Vorheizgeltung), geltung))
                throw new ArgumentOutOfRangeException(nameof(geltung), geltung, null);
            return this with { Geltung = geltung };
        }

        public Vorheizvorgabe MitHeizkreis(bool einbeziehen) => this with { HeizkreisEinbeziehen = einbeziehen };

        /// <summary>
        /// Schnellaufheizung an oder aus, mit ihrer Überhöhung (0 bis 10 K; null heißt die Vorgabe).
        /// Die Überhöhung bleibt auch beim Ausschalten stehen.
        /// </summary>
        public Vorheizvorgabe MitSchnellaufheizung(bool an, double? ueberhoehungK)
        {
            if (ueberhoehungK is { } k && !(k >= 0 && k <= UEBERHOEHUNG_MAX_K))
                throw new ArgumentOutOfRangeException(nameof(ueberhoehungK), k, null);
            return this with { Schnellaufheizung = an, UeberhoehungK = ueberhoehungK };
        }
    }
}
