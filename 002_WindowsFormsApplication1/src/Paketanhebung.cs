using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Anhebung eines Projektpakets vom Schemastand seiner Quelle auf den dieses Programms:
    /// welche Schemaschritte dazwischen liegen und wie viele davon die Daten des Pakets umformen.
    /// </summary>
    /// <remarks>
    /// Die Schritte sind die der <see cref="SchemaMigration"/>. Welcher Schritt ein Paket umformt,
    /// nennen die Ressourcen <c>TRANSFER_ANHEBUNG_S&lt;Schritt&gt;</c> (die Meldung der Umformung);
    /// ein eigenes Verzeichnis gibt es nicht.
    /// </remarks>
    public static class Paketanhebung
    {
        /// <summary>Der Schemastand, den dieses Programm schreibt (der letzte Schemaschritt).</summary>
        public const int SCHEMAVERSION = 329;

        /// <summary>Der älteste Schemastand, der ohne Weiteres angehoben wird.</summary>
        public const int UNTERE_SCHEMAVERSION = 61;

        private static readonly Regex UMFORMUNGSSCHLUESSEL = new Regex(@"^TRANSFER_ANHEBUNG_S(\d+)$", RegexOptions.CultureInvariant);

        private static IReadOnlyList<int> _umformungen;

        /// <summary>Was die Anhebung eines Pakets mit sich brächte.</summary>
        /// <param name="Von">Schemastand des Pakets.</param>
        /// <param name="Bis">Schemastand dieses Programms.</param>
        /// <param name="Schritte">Zahl der Schemaschritte über <paramref name="Von"/> bis einschließlich <paramref name="Bis"/>.</param>
        /// <param name="Umformungen">Zahl der Schritte darunter, die die Daten des Pakets umformen.</param>
        /// <param name="Noetig">Ob das Paket älter ist und angehoben werden muss.</param>
        /// <param name="Neuer">Ob das Paket aus einem neueren Programm stammt.</param>
        /// <param name="UnterGrenze">Ob das Paket älter ist als <see cref="UNTERE_SCHEMAVERSION"/>.</param>
        public sealed record Vorschau(int Von, int Bis, int Schritte, int Umformungen, bool Noetig, bool Neuer, bool UnterGrenze);

        /// <summary>
        /// Die Nummern der Schritte mit einer Umformung der Paketdaten, aufsteigend: aus den Namen
        /// der Ressourcen <c>TRANSFER_ANHEBUNG_S&lt;Schritt&gt;</c>.
        /// </summary>
        public static IReadOnlyList<int> Umformungsschritte => _umformungen ??= typeof(Resource)
            .GetProperties(BindingFlags.Public | BindingFlags.Static)
            .Select(p => UMFORMUNGSSCHLUESSEL.Match(p.Name))
            .Where(m => m.Success)
            .Select(m => int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture))
            .Distinct()
            .OrderBy(n => n)
            .ToList();

        /// <summary>
        /// Die Vorschau der Anhebung eines Pakets mit dem Schemastand <paramref name="stand"/>. Ein
        /// Stand von 0 (ohne Angabe) gilt wie der eigene: keine Anhebung.
        /// </summary>
        public static Vorschau Vorschauen(int stand)
        {
            if (stand <= 0 || stand == SCHEMAVERSION)
                return new Vorschau(stand, SCHEMAVERSION, 0, 0, false, false, false);
            if (stand > SCHEMAVERSION)
                return new Vorschau(stand, SCHEMAVERSION, 0, 0, false, true, false);
            int schritte = SchemaMigration.Schritte.Select(s => s.Nummer)
                .Where(n => n > stand && n <= SCHEMAVERSION).Distinct().Count();
            int umformungen = Umformungsschritte.Count(n => n > stand && n <= SCHEMAVERSION);
            return new Vorschau(stand, SCHEMAVERSION, schritte, umformungen, true, false, stand < UNTERE_SCHEMAVERSION);
        }
    }
}
