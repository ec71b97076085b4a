using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Lauf des Assistenten: die Erzeuger des Projekts in ihrer Reihenfolge, die Wahl, welcher Puffer an
    /// welchem Erzeuger welches Ziel bedient, und die im Lauf geänderten Pufferverwendungen. Beim Anlegen
    /// wird die gespeicherte Wahl aus den Senkenzeilen gelesen und als Stand gemerkt, gegen den
    /// <see cref="WahlWieGeladen"/> vergleicht.
    /// </summary>
    public class AssistentCtrl
    {
        private readonly List<AssistentPufferwahl> _geladen;
        /// <summary>Die Erzeuger, mit denen der Lauf gelesen wurde; was danach ins Projekt kam, nahm der Lauf selbst auf.</summary>
        private readonly HashSet<WErzeugerModel> _gelesen;
        private readonly Dictionary<WErzeugerModel, PufferSpCtrl.KlassenSet> _verwendung =
            new Dictionary<WErzeugerModel, PufferSpCtrl.KlassenSet>(ReferenceEqualityComparer.Instance);

        /// <summary>Lauf über die Erzeuger <paramref name="erzeuger"/> mit ihrer gespeicherten Pufferwahl.</summary>
        public AssistentCtrl(List<WErzeugerModel> erzeuger)
        {
            Erzeuger = erzeuger ?? new List<WErzeugerModel>();
            _gelesen = new HashSet<WErzeugerModel>(Erzeuger, ReferenceEqualityComparer.Instance);
            _geladen = AssistentPufferzuordnung.AusDatenbank(Erzeuger);
            Pufferwahl = _geladen.Select(w => new AssistentPufferwahl(w.Erzeuger, w.Puffer, w.Ziel)).ToList();
        }

        /// <summary>Die Erzeuger des Laufs (Puffer eingeschlossen) in ihrer Reihenfolge.</summary>
        public List<WErzeugerModel> Erzeuger { get; }

        /// <summary>Die aktuelle Wahl (Erzeuger, Puffer, Ziel).</summary>
        public List<AssistentPufferwahl> Pufferwahl { get; }

        /// <summary>Die letzte Meldung, mit der das Schreiben der Pufferzuordnung scheiterte; leer ohne Fehler.</summary>
        public string PufferzuordnungFehler { get; private set; } = "";

        /// <summary>
        /// War der Erzeuger schon vor dem Lauf als Anlage gespeichert (hat er eine Nummer und wurde der Lauf mit ihm
        /// gelesen)? Eine Anlage, die der Lauf aufnahm (etwa ein Puffer aus dem Katalog, dessen Anlage sofort
        /// geschrieben wird), gilt bis zum Speichern des Laufs als neu.
        /// </summary>
        public bool IstGespeichert(WErzeugerModel e) => e != null && e.ID > 0 && _gelesen.Contains(e);

        /// <summary>Die im Lauf gesetzte Verwendung des Puffers; null, wenn der Lauf sie nicht geändert hat.</summary>
        public PufferSpCtrl.KlassenSet PufferVerwendung(WErzeugerModel puffer)
            => puffer != null && _verwendung.TryGetValue(puffer, out var set) ? set : null;

        /// <summary>Setzt die Verwendung eines Puffers im Lauf; null nimmt sie zurück.</summary>
        public void PufferVerwendungSetzen(WErzeugerModel puffer, PufferSpCtrl.KlassenSet set)
        {
            if (puffer == null) return;
            if (set == null) _verwendung.Remove(puffer);
            else _verwendung[puffer] = set;
        }

        /// <summary>Merkt die Fehlermeldung des Schreibens; gibt immer false zurück (das Schreiben ist gescheitert).</summary>
        public bool PufferzuordnungFehlerMelden(string meldung)
        {
            PufferzuordnungFehler = meldung ?? "";
            return false;
        }

        /// <summary>
        /// Entspricht <paramref name="wahl"/> der beim Anlegen gelesenen Wahl des Erzeugers (nur Kälte- bzw. nur
        /// Wärmeziele, je <paramref name="kaelte"/>)? Die Reihenfolge zählt nicht.
        /// </summary>
        public bool WahlWieGeladen(WErzeugerModel erzeuger, IReadOnlyList<AssistentPufferwahl> wahl, bool kaelte)
        {
            List<string> Schluessel(IEnumerable<AssistentPufferwahl> liste) => liste
                .Where(w => w != null && ReferenceEquals(w.Erzeuger, erzeuger) && w.IstKaelte == kaelte)
                .Select(w => (w.Puffer?.ID_PUFFER ?? 0).ToString(System.Globalization.CultureInfo.InvariantCulture) + "|" + w.Ziel)
                .OrderBy(s => s, StringComparer.Ordinal).ToList();
            return Schluessel(_geladen).SequenceEqual(Schluessel(wahl ?? Array.Empty<AssistentPufferwahl>()), StringComparer.Ordinal);
        }
    }
}
