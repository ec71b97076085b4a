using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using KiKern;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Fachlicher Kontakt ausserhalb der Maske.
    /// </summary>
    public sealed class KiMaskenhaken
    {
        /// <summary>
        /// Names are matched case-sensitively after trimming.
        /// </summary>
        private readonly Dictionary<string, KiRechenweg> _rechenwege =
            new Dictionary<string, KiRechenweg>(StringComparer.Ordinal);

        public static readonly KiMaskenhaken Leer = new KiMaskenhaken();

        /// Ding soll neu zeichnen.
        public Action Auffrischen { get; set; }

        /// Ding macht seine Angaben selbst und sagt "", wenn alles passt.
        public Func<string> Pruefen { get; set; }

        /// Ob das Ding schreibgeschützt ist.
        public Func<bool> Schreibgeschuetzt { get; set; }

        /// Warum "das Ding" nicht geschrieben werden darf.
        public Func<string> Schreibschutzgrund { get; set; }

        /// Feld-Sperre: gibt einen Grund zurück (leer = offen). Erhält den Feldnamen.
        public Func<string, string> Sperrgrund { get; set; }

        /// Ding speichert sich selbst.
        public Func<Task<KiErgebnis>> Speichern { get; set; }

        /// <summary>
        /// This is a live view of the keys, so later registrations show up in it.
        /// </summary>
        public IReadOnlyCollection<string> Rechenwegnamen => _rechenwege.Keys;

        /// <summary>
        /// A blank name or a null weg is ignored. A second weg under the same trimmed name replaces
        /// the first. Returns this so calls can be chained.
        /// </summary>
        public KiMaskenhaken Rechenweg(string aktionsname, KiRechenweg weg)
        {
            if (string.IsNullOrWhiteSpace(aktionsname) || weg == null) return this;
            _rechenwege[aktionsname.Trim()] = weg;
            return this;
        }

        public KiRechenweg FindeRechenweg(string aktionsname)
        {
            if (string.IsNullOrWhiteSpace(aktionsname)) return null;
            return _rechenwege.TryGetValue(aktionsname.Trim(), out var weg) ? weg : null;
        }

        public void Auffrischung()
        {
            // The delegate is copied first so that a property set to null between the check and
            // the call cannot throw.
            var auffrischen = Auffrischen;
            if (auffrischen == null) return;
            try { auffrischen(); }
            catch (Exception) { }
        }

        public string Befund()
        {
            var pruefen = Pruefen;
            if (pruefen == null) return "";
            // A null result and an exception both come back as "", which reads as "all fine".
            try { return pruefen() ?? ""; }
            catch (Exception) { return ""; }
        }

        public bool IstSchreibgeschuetzt()
        {
            var schreibgeschuetzt = Schreibgeschuetzt;
            if (schreibgeschuetzt == null) return false;
            // If the delegate is missing or throws, the thing counts as writable.
            try { return schreibgeschuetzt(); }
            catch (Exception) { return false; }
        }

        public string Schutzgrund()
        {
            var schreibschutzgrund = Schreibschutzgrund;
            if (schreibschutzgrund == null) return "";
            try { return schreibschutzgrund() ?? ""; }
            catch (Exception) { return ""; }
        }

        /// Sperrgrund für ein Feld, über seinen Namen: leer = offen.
        public string Feldsperre(string feld)
        {
            var sperrgrund = Sperrgrund;
            // A blank field name always counts as open. The name is trimmed before the delegate
            // sees it.
            if (sperrgrund == null || string.IsNullOrWhiteSpace(feld)) return "";
            try { return sperrgrund(feld.Trim()) ?? ""; }
            catch (Exception) { return ""; }
        }
    }
}
