using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Schlüssel einer Kältelieferung von der Quelle zur Senke.</summary>
    public readonly struct KaeltelieferungSchluessel : IEquatable<KaeltelieferungSchluessel>
    {
        /// <summary>Art der Quelle: Anlage, Speicher oder Kopplung.</summary>
        public readonly string Quellart;
        /// <summary>
        /// An Id of 0 marks a field that this kind of delivery does not use.
        /// </summary>
        public readonly int IdAnlage;
        /// <summary>Kennung des entladenen Kältespeichers.</summary>
        public readonly int IdPufferQuelle;
        /// <summary>
        /// The sink is matched by exact text against KaeltelieferungSchema.SENKEN for sorting.
        /// </summary>
        public readonly string Senke;
        /// <summary>Kennung des geladenen Kältespeichers.</summary>
        public readonly int IdPufferSenke;
        public KaeltelieferungSchluessel(string quellart, int idAnlage, int idPufferQuelle, string senke, int idPufferSenke)
        {
            Quellart = quellart; IdAnlage = idAnlage; IdPufferQuelle = idPufferQuelle;
            Senke = senke; IdPufferSenke = idPufferSenke;
        }

        /// <summary>Lieferung einer Anlage an die Raum- oder Prozesskühlung.</summary>
        public static KaeltelieferungSchluessel Lieferung(int idAnlage, bool prozess) =>
            new("Anlage", idAnlage, 0, SenkeVon(prozess), 0);
        /// <summary>
        /// Loading a storage keeps PufferKaelte as the sink and the storage Id as IdPufferSenke.
        /// </summary>
        public static KaeltelieferungSchluessel Ladung(int idAnlage, int idPuffer) =>
            new("Anlage", idAnlage, 0, "PufferKaelte", idPuffer);
        /// <summary>Ladung eines Kältespeichers aus der überschüssigen Kälte einer Kopplung, wie <see cref="Ladung"/> unter „PufferKaelte“.</summary>
        public static KaeltelieferungSchluessel LadungKopplung(int idAnlage, int idPuffer) =>
            new("Kopplung", idAnlage, 0, "PufferKaelte", idPuffer);
        public static KaeltelieferungSchluessel Entladung(int idPuffer, bool prozess) =>
            new("Speicher", 0, idPuffer, SenkeVon(prozess), 0);
        public static KaeltelieferungSchluessel Kopplung(int idAnlage, bool prozess) =>
            new("Kopplung", idAnlage, 0, SenkeVon(prozess), 0);
        private static string SenkeVon(bool prozess) =>
            prozess ? "Prozesskaelte" : "Raumkuehlung";

        /// <summary>Name der Lieferung im Export.</summary>
        public string Exportname
        {
            get
            {
                // For a storage source, the number in the export name is the storage Id; every
                // other source uses the plant Id.
                int quelle = Quellart == "Speicher" ? IdPufferQuelle : IdAnlage;
                string ziel = IdPufferSenke > 0 ? $"{Senke}_{IdPufferSenke.ToString(CultureInfo.InvariantCulture)}" : Senke;
                return "Kaeltelieferung."
                    + $"{Quellart}_{quelle.ToString(CultureInfo.InvariantCulture)}.{ziel}";
            }
        }

        /// <summary>Vergleicht alle Glieder, Texte ordinal.</summary>
        public bool Equals(KaeltelieferungSchluessel o) =>
            string.Equals(Quellart, o.Quellart, StringComparison.Ordinal) && IdAnlage == o.IdAnlage
            && IdPufferQuelle == o.IdPufferQuelle && string.Equals(Senke, o.Senke, StringComparison.Ordinal)
            && IdPufferSenke == o.IdPufferSenke;
        public override bool Equals(object obj) => obj is KaeltelieferungSchluessel a && Equals(a);
        /// <summary>
        /// Null texts hash like empty text, but Equals still tells null and empty apart, so equal
        /// keys always hash alike.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(Quellart ?? "", IdAnlage, IdPufferQuelle, Senke ?? "", IdPufferSenke);
    }

    /// <summary>Summe und Stundenreihe einer Kältelieferung.</summary>
    public sealed class KaeltelieferungPosten
    {
        public KaeltelieferungSchluessel Schluessel;
        public double SummeKwh;
        public int Stunden;
        /// <summary>
        /// The hourly series covers one non-leap year of 8760 hours.
        /// </summary>
        public readonly double[] Stuendlich = new double[8760];
    }

    /// <summary>
    /// Das Kältebilanzbuch: Lieferungen je Quelle und Senke, stündlich aufgeschlüsselt.
    /// </summary>
    public sealed class Kaeltelieferung
    {
        private readonly Dictionary<KaeltelieferungSchluessel, KaeltelieferungPosten> _posten = new();

        /// <summary>Alle Posten mit Lieferung, geordnet nach Quellart, Anlage, Quellpuffer, Senke und Senkenpuffer.</summary>
        public IReadOnlyList<KaeltelieferungPosten> Posten => _posten.Values
            .Where(p => p.SummeKwh > 0d)
            .OrderBy(p => Array.IndexOf(KaeltelieferungSchema.QUELLARTEN.ToArray(), p.Schluessel.Quellart))
            .ThenBy(p => p.Schluessel.IdAnlage).ThenBy(p => p.Schluessel.IdPufferQuelle)
            .ThenBy(p => Array.IndexOf(KaeltelieferungSchema.SENKEN.ToArray(), p.Schluessel.Senke))
            .ThenBy(p => p.Schluessel.IdPufferSenke)
            .ToList();

        /// <summary>Leert das Buch.</summary>
        public void Zuruecksetzen() => _posten.Clear();

        /// <summary>Bucht eine Lieferung in Stunde <paramref name="h"/>; ungültige Werte werden übergangen.</summary>
        public void Buchen(KaeltelieferungSchluessel k, int h, double kwh)
        {
            // Non-positive, NaN and infinite amounts and hours outside 0…8759 are dropped without
            // notice.
            if (!(kwh > 0d) || double.IsInfinity(kwh) || h < 0 || h >= 8760) return;
            if (!_posten.TryGetValue(k, out KaeltelieferungPosten p))
                _posten.Add(k, p = new KaeltelieferungPosten { Schluessel = k });
            // The hour count goes up only on the first booking in an hour; more bookings in the
            // same hour add energy but no hour.
            if (p.Stuendlich[h] == 0d) p.Stunden++;
            p.Stuendlich[h] += kwh;
            p.SummeKwh += kwh;
        }

        /// <summary>Bucht eine Stundenreihe.</summary>
        public void Buchen(KaeltelieferungSchluessel k, double[] reihe)
        {
            if (reihe is null) return;
            // Series longer than one year are cut off at 8760 hours.
            for (int h = 0; h < reihe.Length && h < 8760; h++) Buchen(k, h, reihe[h]);
        }

        /// <summary>Summe der ausgewählten Posten.</summary>
        public double SummeKwh(Func<KaeltelieferungSchluessel, bool> auswahl) =>
            _posten.Values.Where(p => auswahl(p.Schluessel)).Sum(p => p.SummeKwh);

        /// <summary>Summe der ausgewählten Posten in Stunde <paramref name="h"/>.</summary>
        public double StundeKwh(int h, Func<KaeltelieferungSchluessel, bool> auswahl) =>
            _posten.Values.Where(p => auswahl(p.Schluessel)).Sum(p => p.Stuendlich[h]);
    }
}
