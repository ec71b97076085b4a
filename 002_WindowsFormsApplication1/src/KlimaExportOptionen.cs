using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Größe des Klima-Exports: ihr Schlüssel (eindeutig über alle Gruppen), ihre Gruppe, die
    /// Spalte der Region, aus der sie kommt, und ihre Einheit. Gerechnete Größen werden beim Export aus
    /// ihren <see cref="Quellen"/> gebildet.
    /// </summary>
    public sealed class KlimaExportGroesse
    {
        internal KlimaExportGroesse(string schluessel, KlimaGroessengruppe gruppe, string spalte, string einheit,
            string namensschluessel, params string[] quellen)
        {
            Schluessel = schluessel;
            Gruppe = gruppe;
            Spalte = spalte;
            Einheit = einheit;
            Namensschluessel = namensschluessel;
            Quellen = quellen;
        }

        public string Schluessel { get; }
        public KlimaGroessengruppe Gruppe { get; }
        /// <summary>Die Spalte der Rechen- oder Rohwerte; leer bei gerechneten Größen.</summary>
        public string Spalte { get; }
        public string Einheit { get; }
        /// <summary>Der Ressourcenschlüssel des Namens.</summary>
        public string Namensschluessel { get; }
        /// <summary>Die Rechenwertspalten, aus denen eine gerechnete Größe gebildet wird.</summary>
        public IReadOnlyList<string> Quellen { get; }
        public bool Gerechnet => Gruppe == KlimaGroessengruppe.Abgeleitet;

        /// <summary>Der Anzeigename; bei Rohwerten im Muster <c>KEXP_ROH_NAME</c>, das der Klimaexport-Leser wiedererkennt.</summary>
        public string Name()
        {
            string name = MyResource.Resource.ResourceManager.GetString(Namensschluessel, CultureInfo.CurrentUICulture)
                ?? Namensschluessel;
            return Gruppe == KlimaGroessengruppe.Rohwerte
                ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.KEXP_ROH_NAME, name).Trim()
                : name;
        }
    }

    /// <summary>Der Auftrag für die CSV-Ausgabe einer Klimaregion: die gewählten Größen und das Format.</summary>
    public sealed class KlimaExportOptionen
    {
        /// <summary>Alle Größen des Exports, in der Reihenfolge der Spalten.</summary>
        public static readonly IReadOnlyList<KlimaExportGroesse> Groessen = new[]
        {
            R("KEXP_G_TEMPERATUR", "Temperatur", "°C"),
            R("KEXP_G_LUFTFEUCHTE", "Luftfeuchte", "%"),
            R("KEXP_G_GLOBAL", "Globalstrahlung", "W/m²"),
            R("KEXP_G_DIREKT_NORMAL", "Direktstrahlung", "W/m²"),
            R("KEXP_G_DIFFUS", "Diffusstrahlung", "W/m²"),
            R("KEXP_G_GEGENSTRAHLUNG", "Gegenstrahlung", "W/m²"),
            R("KEXP_G_BEDECKUNG", "Bedeckungsgrad", "Achtel"),
            F("KEXP_G_SOL_NORD", "Sol_Nord", "W/m²"),
            F("KEXP_G_SOL_OST", "Sol_Ost", "W/m²"),
            F("KEXP_G_SOL_SUED", "Sol_Sued", "W/m²"),
            F("KEXP_G_SOL_WEST", "Sol_West", "W/m²"),
            F("KEXP_G_SONNENWINKEL", "Sonnenwinkel", "°"),
            Roh("KEXP_G_TEMPERATUR", KlimaRohwerteSchema.SPALTE_TEMPERATUR, "°C"),
            Roh("KEXP_G_LUFTFEUCHTE", KlimaRohwerteSchema.SPALTE_LUFTFEUCHTE, "%"),
            Roh("KEXP_G_LUFTDRUCK", KlimaRohwerteSchema.SPALTE_LUFTDRUCK, "hPa"),
            Roh("KEXP_G_WINDGESCHWINDIGKEIT", KlimaRohwerteSchema.SPALTE_WINDGESCHWINDIGKEIT, "m/s"),
            Roh("KEXP_G_WINDRICHTUNG", KlimaRohwerteSchema.SPALTE_WINDRICHTUNG, "°"),
            Roh("KEXP_G_BEDECKUNG", KlimaRohwerteSchema.SPALTE_BEDECKUNGSGRAD, "Achtel"),
            Roh("KEXP_G_WASSERDAMPF", KlimaRohwerteSchema.SPALTE_WASSERDAMPF, "g/kg"),
            Roh("KEXP_G_GLOBAL", KlimaRohwerteSchema.SPALTE_GLOBAL, "W/m²"),
            Roh("KEXP_G_DIREKT_HORIZONTAL", KlimaRohwerteSchema.SPALTE_DIREKT_HORIZONTAL, "W/m²"),
            Roh("KEXP_G_DIREKT_NORMAL", KlimaRohwerteSchema.SPALTE_DIREKT_NORMAL, "W/m²"),
            Roh("KEXP_G_DIFFUS", KlimaRohwerteSchema.SPALTE_DIFFUS, "W/m²"),
            Roh("KEXP_G_GEGENSTRAHLUNG", KlimaRohwerteSchema.SPALTE_GEGENSTRAHLUNG, "W/m²"),
            Roh("KEXP_G_AUSSTRAHLUNG", KlimaRohwerteSchema.SPALTE_AUSSTRAHLUNG, "W/m²"),
            Roh("KEXP_G_QUALITAET", KlimaRohwerteSchema.SPALTE_QUALITAET, ""),
            new KlimaExportGroesse("ABG_TAUPUNKT", KlimaGroessengruppe.Abgeleitet, "", "°C", "KEXP_G_TAUPUNKT", "Temperatur", "Luftfeuchte"),
            new KlimaExportGroesse("ABG_WASSERDAMPF", KlimaGroessengruppe.Abgeleitet, "", "g/kg", "KEXP_G_WASSERDAMPF", "Temperatur", "Luftfeuchte"),
            new KlimaExportGroesse("ABG_DIREKT_HORIZONTAL", KlimaGroessengruppe.Abgeleitet, "", "W/m²", "KEXP_G_DIREKT_HORIZONTAL", "Globalstrahlung", "Diffusstrahlung"),
        };

        private static KlimaExportGroesse R(string schluessel, string spalte, string einheit)
            => new KlimaExportGroesse(schluessel, KlimaGroessengruppe.Rechenwerte, spalte, einheit, schluessel);

        private static KlimaExportGroesse F(string schluessel, string spalte, string einheit)
            => new KlimaExportGroesse(schluessel, KlimaGroessengruppe.Fassadenwerte, spalte, einheit, schluessel);

        private static KlimaExportGroesse Roh(string namensschluessel, string spalte, string einheit)
            => new KlimaExportGroesse("ROH_" + spalte, KlimaGroessengruppe.Rohwerte, spalte, einheit, namensschluessel);

        /// <summary>Die Größe zu einem Schlüssel; <c>null</c> für einen unbekannten.</summary>
        public static KlimaExportGroesse Groesse(string schluessel)
            => Groessen.FirstOrDefault(g => string.Equals(g.Schluessel, schluessel, StringComparison.Ordinal));

        /// <summary>Die gewählten Größen als Schlüssel; vorbelegt mit den Rechenwerten, die der Klimaexport-Leser wieder einliest.</summary>
        public List<string> Parameter = Groessen.Where(g => g.Gruppe == KlimaGroessengruppe.Rechenwerte)
            .Select(g => g.Schluessel).ToList();
        public KlimaTrennzeichen Trennzeichen = KlimaTrennzeichen.Semikolon;
        public KlimaDezimalzeichen Dezimalzeichen = KlimaDezimalzeichen.Komma;
        public KlimaZeitspalte Zeitspalte = KlimaZeitspalte.StundeUndDatum;
        public KlimaZeitbezug Zeitbezug = KlimaZeitbezug.Mez;
        /// <summary>Eine Kopfzeile mit Name und Einheit: so liest der Klimaexport-Leser die Datei wieder ein.</summary>
        public KlimaKopfart Kopfart = KlimaKopfart.MitnamenUndEinheit;
        public bool Herkunft = true;

        public string TrennzeichenText => Trennzeichen switch { KlimaTrennzeichen.Komma => ",", KlimaTrennzeichen.Tabulator => "\t", _ => ";" };

        public CultureInfo Zahlkultur => Dezimalzeichen == KlimaDezimalzeichen.Komma
            ? CultureInfo.GetCultureInfo("de-DE") : CultureInfo.InvariantCulture;

        /// <summary>Kommazahlen mit Komma im Feld lassen sich nicht trennen.</summary>
        public bool Widerspruechlich => Trennzeichen == KlimaTrennzeichen.Komma && Dezimalzeichen == KlimaDezimalzeichen.Komma;

        /// <summary>Deutsches Format: Semikolon, Dezimalkomma.</summary>
        public void HausSetzen() { Trennzeichen = KlimaTrennzeichen.Semikolon; Dezimalzeichen = KlimaDezimalzeichen.Komma; }

        /// <summary>Internationale Tabellenkalkulation: Komma, Dezimalpunkt, ISO-Zeit.</summary>
        public void InternationalSetzen() { Trennzeichen = KlimaTrennzeichen.Komma; Dezimalzeichen = KlimaDezimalzeichen.Punkt; Zeitspalte = KlimaZeitspalte.Iso; }
    }
}
