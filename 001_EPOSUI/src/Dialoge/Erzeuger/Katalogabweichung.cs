using KiKern;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger
{
    /// <summary>Die Wege zur Katalogabweichung einer Kopie.</summary>
    public sealed class Katalogabweichungswege
    {
        /// <summary>Der Abweichungsstand einer Kopie.</summary>
        public required Func<int, Katalogabweichung> Abweichung { init; get; }

        /// <summary>Eine Kopie neu binden.</summary>
        public Func<int, bool>? Erneuern { init; get; }
    }

    /// <summary>Der gemerkte Abweichungsstand je Kopie; ohne Weg gilt keine Abweichung.</summary>
    public sealed class Katalogabweichungsmerker
    {
        /// <summary>Der Weg; fehlt er, gilt keine Abweichung.</summary>
        public Katalogabweichungswege? Wege { get; set; }

        /// <summary>
        /// Entries stay until Vergessen. Assigning new Wege does not clear them, so earlier results
        /// are still returned for known ids.
        /// </summary>
        private readonly Dictionary<int, Katalogabweichung> _gemerkt = new();

        /// <summary>Die Abweichung einer Kopie – gemerkt bis zu <see cref="Vergessen"/>.</summary>
        public Katalogabweichung Von(int idKopie)
        {
            // Without Wege, or for an id of zero or below, this returns Keine without caching and
            // never calls the way.
            if (Wege is null || idKopie <= 0) return Katalogabweichung.Keine;
            if (!_gemerkt.TryGetValue(idKopie, out var ab))
            {
                // A null result is cached as Keine, so the way is asked at most once per id until
                // Vergessen.
                ab = Wege.Abweichung(idKopie) ?? Katalogabweichung.Keine;
                _gemerkt[idKopie] = ab;
            }
            return ab;
        }

        /// <summary>Der Hinweis des Fensters, oder <c>null</c> ohne Abweichung.</summary>
        public string? Hinweis(int idKopie)
        {
            var ab = Von(idKopie);
            return ab.Weicht ? ab.Hinweis : null;
        }

        /// <summary>Ob der Wert des Feldes von der Datenbank abweicht.</summary>
        public bool Betrifft(int idKopie, string schluessel) => Von(idKopie).Betrifft(schluessel);

        /// <summary>Ob der Weg erneuern kann.</summary>
        public bool KannErneuern => Wege?.Erneuern is not null;

        /// <summary>Erneuern leert den Merker.</summary>
        public bool Erneuern(int idKopie)
        {
            // The cache is cleared even when there is no Erneuern or it fails, so the next Von
            // asks the way again.
            var ok = Wege?.Erneuern is not null && idKopie > 0 && Wege.Erneuern(idKopie);
            Vergessen();
            return ok;
        }

        /// <summary>Der Merker leer.</summary>
        public void Vergessen() => _gemerkt.Clear();
    }
}
