// Stellvertreter: der Sprachmodell-Dienst (Chat-Schnittstelle eines KI-Anbieters), den der
// Hilfe-Assistent (EPOS.UI.Dialoge.Hilfe.KiChatDialog) für freie Antworten befragt und den es hier
// weder als Server noch als Paket gibt. Er antwortet aus dem, was der Assistent mitschickt: je
// gefundenem Wissensabschnitt dessen Titel und erster Satz, dazu die Zahl der mitgeschickten
// Feldwerte-Zeilen. Den Verbrauch zählt er in Wörtern der Frage und der Antwort statt in Token; eine
// wiederholte gleiche Frage mit gleichen Abschnitten beantwortet er aus seinem Zwischenspeicher.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace WindowsFormsApplication1
{
    /// <summary>Stellvertreter des Sprachmodell-Dienstes des Hilfe-Assistenten.</summary>
    public static class KiAntwortdienst
    {
        /// <summary>Die Antwort, ihr Verbrauch und ob sie aus dem Zwischenspeicher kam.</summary>
        public sealed record Antwort(string Text, int Verbrauch, bool AusZwischenspeicher);

        private static readonly ConcurrentDictionary<string, Antwort> _zwischenspeicher = new(StringComparer.Ordinal);

        /// <summary>Beantwortet die Frage aus den mitgeschickten Abschnitten und Feldwerten.</summary>
        public static Task<Antwort> FragenAsync(string frage, IReadOnlyList<WissensAbschnitt> abschnitte,
            string feldwerte, CancellationToken abbruch)
        {
            abbruch.ThrowIfCancellationRequested();
            string schluessel = (frage ?? "").Trim().ToLowerInvariant() + "\u001f"
                + string.Join("\u001f", (abschnitte ?? Array.Empty<WissensAbschnitt>()).Select(a => a.Titel))
                + "\u001f" + (feldwerte ?? "");
            if (_zwischenspeicher.TryGetValue(schluessel, out var alt))
                return Task.FromResult(alt with { AusZwischenspeicher = true });

            var text = new StringBuilder();
            foreach (var a in abschnitte ?? Array.Empty<WissensAbschnitt>())
            {
                if (text.Length > 0) text.AppendLine();
                text.Append(a.Titel).Append(": ").Append(ErsterSatz(a.Inhalt));
            }
            int feldzeilen = string.IsNullOrWhiteSpace(feldwerte) ? 0
                : feldwerte.Split('\n', StringSplitOptions.RemoveEmptyEntries).Length;
            if (feldzeilen > 0)
            {
                if (text.Length > 0) text.AppendLine();
                text.Append("(").Append(feldzeilen).Append(" Feldwerte der Maske berücksichtigt)");
            }
            string antworttext = text.ToString();
            var antwort = new Antwort(antworttext, Woerter(frage) + Woerter(antworttext), false);
            _zwischenspeicher[schluessel] = antwort;
            return Task.FromResult(antwort);
        }

        private static string ErsterSatz(string inhalt)
        {
            string t = (inhalt ?? "").Trim();
            int ende = t.IndexOfAny(new[] { '.', '!', '?', '\n' });
            return ende < 0 ? t : t.Substring(0, ende + 1).Trim();
        }

        private static int Woerter(string text)
            => (text ?? "").Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
    }
}
