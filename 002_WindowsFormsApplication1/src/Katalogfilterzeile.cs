using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Zeile einer Katalogliste: der Stammsatz mit Id und Bezeichner und die Werte seiner
    /// Spalten, je Spaltenschlüssel ein <see cref="Katalogwert"/>. Die <c>Mit…</c>-Methoden setzen
    /// einen Wert an dieser Zeile und geben sie zurück, damit sich die Aufrufe reihen lassen.
    /// </summary>
    public sealed class Katalogfilterzeile
    {
        /// <summary>Kennzeichen-Text einer gesetzten Ja/Nein-Spalte.</summary>
        public const string KENNZEICHEN_JA = "✓";

        private readonly Dictionary<string, Katalogwert> _werte;

        /// <param name="id">Id des Stammsatzes.</param>
        /// <param name="bezeichner">Bezeichner des Stammsatzes.</param>
        /// <param name="werte">Spaltenwerte, die die Zeile schon mitbringt; <c>null</c> für keine.</param>
        public Katalogfilterzeile(int id, string bezeichner, IDictionary<string, Katalogwert> werte = null)
        {
            Id = id;
            Bezeichner = bezeichner ?? "";
            Schluessel = id.ToString(CultureInfo.InvariantCulture);
            _werte = werte == null
                ? new Dictionary<string, Katalogwert>(StringComparer.Ordinal)
                : new Dictionary<string, Katalogwert>(werte, StringComparer.Ordinal);
        }

        /// <summary>Id des Stammsatzes.</summary>
        public int Id { get; }

        /// <summary>Bezeichner des Stammsatzes.</summary>
        public string Bezeichner { get; }

        /// <summary>Schlüssel der Zeile in der Liste; ohne eigene Angabe die Id.</summary>
        public string Schluessel { get; set; }

        /// <summary>Ausgelieferter, schreibgeschützter Satz.</summary>
        public bool Geschuetzt { get; set; }

        /// <summary>Ob der Satz im offenen Projekt verwendet wird (gesetzt von <see cref="Katalogverwendung"/>).</summary>
        public bool ImProjekt { get; internal set; }

        /// <summary>
        /// Der Text der Spalte. Fehlt der Wert, ist er leer; die Spalte <c>BEZEICHNER</c> fällt dann
        /// auf den Bezeichner der Zeile zurück.
        /// </summary>
        public string Text(string schluessel)
        {
            if (schluessel != null && _werte.TryGetValue(schluessel, out var w)) return w.Text ?? "";
            return schluessel == "BEZEICHNER" ? Bezeichner : "";
        }

        /// <summary>Die Zahl der Spalte; <c>null</c>, wenn sie fehlt oder die Spalte Text führt.</summary>
        public double? Zahl(string schluessel)
        {
            return schluessel != null && _werte.TryGetValue(schluessel, out var w) ? w.Zahl : null;
        }

        /// <summary>Ob die Zeile zu der Spalte einen Wert trägt.</summary>
        public bool Hat(string schluessel) => schluessel != null && _werte.ContainsKey(schluessel);

        /// <summary>Setzt den Wert der Spalte.</summary>
        public Katalogfilterzeile Mit(string schluessel, Katalogwert wert)
        {
            if (schluessel == null) throw new ArgumentNullException(nameof(schluessel));
            _werte[schluessel] = wert ?? Katalogwert.Leer;
            return this;
        }

        /// <summary>Setzt einen Textwert; <c>null</c> gilt als leer.</summary>
        public Katalogfilterzeile MitText(string schluessel, string text)
        {
            return Mit(schluessel, new Katalogwert(text ?? "", null));
        }

        /// <summary>
        /// Setzt eine Zahl, als Text mit <paramref name="nachkommastellen"/> Stellen in der
        /// aktuellen Kultur. Eine fehlende oder nicht endliche Zahl wird zu <see cref="Katalogwert.Leer"/>.
        /// </summary>
        public Katalogfilterzeile MitZahl(string schluessel, double? zahl, int nachkommastellen)
        {
            if (zahl is not double z || double.IsNaN(z) || double.IsInfinity(z))
                return Mit(schluessel, Katalogwert.Leer);
            int stellen = Math.Clamp(nachkommastellen, 0, 15);
            return Mit(schluessel, new Katalogwert(
                z.ToString("N" + stellen.ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture), z));
        }

        /// <summary>Setzt eine Ja/Nein-Spalte: Text <see cref="KENNZEICHEN_JA"/> und Zahl 1, sonst leer und 0.</summary>
        public Katalogfilterzeile MitKennzeichen(string schluessel, bool ja)
        {
            return Mit(schluessel, new Katalogwert(ja ? KENNZEICHEN_JA : "", ja ? 1.0 : 0.0));
        }

        public override string ToString() => Bezeichner;
    }
}
