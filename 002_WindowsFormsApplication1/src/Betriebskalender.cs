using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Betriebskalender (<c>Tab_Betriebskalender</c>): das Bundesland seiner Feiertage, wie
    /// Feier- und Ferientage zählen, die festen Ferienzeiträume und die weiteren Betriebsferien.
    /// </summary>
    public sealed class Betriebskalender
    {
        /// <summary>Zahl der festen Ferienzeiträume (Spalten Ferienbeginn_n/Ferienende_n).</summary>
        public const int FERIENZAHL = 4;

        /// <summary>Tagesart eines gewöhnlichen Tags.</summary>
        public const byte TAG_NORMAL = 0;
        /// <summary>Tagesart eines Feiertags.</summary>
        public const byte TAG_FEIERTAG = 1;
        /// <summary>Tagesart eines Ferientags.</summary>
        public const byte TAG_FERIEN = 2;

        public int ID { get; set; }
        public string Bezeichner { get; set; }
        /// <summary>Kürzel des Bundeslandes der Feiertage; <c>null</c> bundesweit.</summary>
        public string Bundesland { get; set; }
        /// <summary>Anteil des Betriebs an Ferientagen (1 = wie an Werktagen).</summary>
        public double Ferienfaktor { get; set; } = 1.0;
        public bool FeiertagWieSonntag { get; set; }
        public bool FerienWieSonntag { get; set; }
        /// <summary>Ferienzeiträume auf die Tage innerhalb des Betriebsjahres kürzen.</summary>
        public bool FerienKuerzen { get; set; }
        /// <summary>Die festen Ferienzeiträume.</summary>
        public List<Ferienzeitraum> Ferien { get; set; } = new();
        /// <summary>Die weiteren Betriebsferien.</summary>
        public List<Betriebsferien> Ferienliste { get; set; } = new();

        /// <summary>
        /// Die Tagesarten der 365 Tage im Raster: <see cref="TAG_NORMAL"/>,
        /// <see cref="TAG_FERIEN"/> in einem Ferienzeitraum oder den Betriebsferien,
        /// <see cref="TAG_FEIERTAG"/> an einem Feiertag des Bundeslandes (auch in den Ferien).
        /// </summary>
        public byte[] Tagesarten(Gemeinjahrkalender raster)
        {
            if (raster == null) throw new ArgumentNullException(nameof(raster));
            var arten = new byte[365];
            foreach (var z in (Ferien ?? new List<Ferienzeitraum>())
                         .Concat((Ferienliste ?? new List<Betriebsferien>()).Select(f => f.Zeitraum)))
                foreach (int tag in Tage(z))
                    arten[tag - 1] = TAG_FERIEN;
            foreach (int tag in Landesfeiertage.Tage(Bundesland, raster))
                arten[tag - 1] = TAG_FEIERTAG;
            return arten;
        }

        /// <summary>
        /// Die Tage (1 bis 365) eines Zeitraums; ein Ende vor dem Beginn reicht über den
        /// Jahreswechsel. Ein Zeitraum mit einem Tag außerhalb des Jahres hat keine Tage.
        /// </summary>
        private static IEnumerable<int> Tage(Ferienzeitraum z)
        {
            if (z == null || z.Beginn < 1 || z.Beginn > 365 || z.Ende < 1 || z.Ende > 365) yield break;
            if (z.Ende >= z.Beginn)
            {
                for (int t = z.Beginn; t <= z.Ende; t++) yield return t;
                yield break;
            }
            for (int t = z.Beginn; t <= 365; t++) yield return t;
            for (int t = 1; t <= z.Ende; t++) yield return t;
        }

        /// <summary>
        /// Teilt Zeiträume auf die festen Ferienzeiträume (die ersten <see cref="FERIENZAHL"/>)
        /// und die Liste der weiteren Betriebsferien (der Rest, ohne Namen) auf.
        /// </summary>
        public static (IReadOnlyList<Betriebsferien> Spalten, IReadOnlyList<Betriebsferien> Liste) FerienAufteilen(
            IEnumerable<Ferienzeitraum> zeitraeume)
        {
            var alle = (zeitraeume ?? Enumerable.Empty<Ferienzeitraum>())
                .Where(z => z != null)
                .Select(z => new Betriebsferien(null, z.Beginn, z.Ende))
                .ToList();
            return (alle.Take(FERIENZAHL).ToList(), alle.Skip(FERIENZAHL).ToList());
        }
    }
}
