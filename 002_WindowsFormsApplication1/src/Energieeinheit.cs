using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Einheit, in der Energiemengen angezeigt und eingegeben werden (MWh oder kWh), mit der
    /// Umrechnung aus und nach den gespeicherten Einheiten und der Zahlendarstellung.
    /// Jede Einheit gibt es genau einmal; verglichen wird über die Referenz.
    /// </summary>
    public sealed class Energieeinheit
    {
        /// <summary>Kilowattstunden.</summary>
        public static readonly Energieeinheit KWh = new Energieeinheit("kWh", "kW", 1.0, "N0");

        /// <summary>Megawattstunden.</summary>
        public static readonly Energieeinheit MWh = new Energieeinheit("MWh", "MW", 1000.0, "N2");

        /// <summary>Alle Einheiten in der Reihenfolge der Auswahl.</summary>
        public static readonly IReadOnlyList<Energieeinheit> Alle = new[] { MWh, KWh };

        /// <summary>Die Einheit, wenn keine gewählt ist.</summary>
        public static Energieeinheit Vorgabe => MWh;

        private readonly double _kwhJeEinheit;
        private readonly string _format;

        private Energieeinheit(string text, string leistungstext, double kwhJeEinheit, string format)
        {
            Text = text;
            Leistungstext = leistungstext;
            _kwhJeEinheit = kwhJeEinheit;
            _format = format;
        }

        /// <summary>Das Einheitenzeichen der Energie, z. B. „MWh".</summary>
        public string Text { get; }

        /// <summary>Das Einheitenzeichen der zugehörigen Leistung, z. B. „MW".</summary>
        public string Leistungstext { get; }

        /// <summary>Ein Wert in kWh, in dieser Einheit.</summary>
        public double AusKWh(double kwh) => kwh / _kwhJeEinheit;

        /// <summary>Ein Wert in MWh, in dieser Einheit.</summary>
        public double AusMWh(double mwh) => mwh * MWh._kwhJeEinheit / _kwhJeEinheit;

        /// <summary>Ein Wert in dieser Einheit, in MWh.</summary>
        public double NachMWh(double wert) => wert * _kwhJeEinheit / MWh._kwhJeEinheit;

        /// <summary>Ein Wert in der Einheit <paramref name="quelle"/>, in dieser Einheit; ohne Quelle unverändert.</summary>
        public double Aus(Energieeinheit quelle, double wert)
            => quelle == null ? wert : wert * quelle._kwhJeEinheit / _kwhJeEinheit;

        /// <summary>Die Zahl in der Darstellung dieser Einheit: kWh ganzzahlig, MWh mit zwei Nachkommastellen.</summary>
        public string Formatiere(double wert) => wert.ToString(_format, CultureInfo.CurrentCulture);

        /// <summary>Ein Jahreswert kurz: ganzzahlig mit Tausendertrennung.</summary>
        public string FormatiereJahreswert(double wert) => wert.ToString("N0", CultureInfo.CurrentCulture);

        /// <summary>
        /// Die Einheit zu ihrem Zeichen (ohne Rücksicht auf Groß-/Kleinschreibung und Leerzeichen);
        /// ein unbekanntes oder leeres Zeichen gibt die Vorgabe.
        /// </summary>
        public static Energieeinheit AusText(string? text)
        {
            string t = (text ?? "").Trim();
            foreach (Energieeinheit e in Alle)
                if (string.Equals(e.Text, t, StringComparison.OrdinalIgnoreCase))
                    return e;
            return Vorgabe;
        }

        public override string ToString() => Text;
    }
}
