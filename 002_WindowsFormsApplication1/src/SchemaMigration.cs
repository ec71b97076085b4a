using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Bringt die Datenbank beim Öffnen auf den Stand des Programms: eine neue Datei bekommt das
    /// Basisschema, dann laufen alle Schemaschritte in der Reihe ihrer Nummern.  Jeder Schritt
    /// erkennt selbst, ob er schon steht; was geschah, steht in
    /// <see cref="PROTOKOLLDATEI"/> neben der Datenbank.
    /// </summary>
    /// <remarks>
    /// Die Schritte sind die statischen Klassen mit der Konstanten <c>SCHRITT</c> und der Methode
    /// <c>Ausfuehren(IList&lt;string&gt; bericht)</c> (Schritt 144 heißt sie <c>Alle</c>).  Das
    /// Verzeichnis wird aus der Baugruppe gelesen, damit jeder Schritt, der übersetzt wird, ohne
    /// eigenen Eintrag mitläuft.
    /// </remarks>
    public static class SchemaMigration
    {
        /// <summary>Das Protokoll im Ordner der Datenbank.</summary>
        public const string PROTOKOLLDATEI = "migration_protokoll.txt";

        /// <summary>Der Name des Basisschemas unter den eingebetteten Ressourcen.</summary>
        public const string BASISSCHEMA = "Basisschema.sql";

        private static readonly string[] AUSFUEHRUNG = { "Ausfuehren", "Alle" };

        private static IReadOnlyList<Schemaschritt> _schritte;

        /// <summary>Alle Schritte dieses Programms, aufsteigend nach Nummer.</summary>
        public static IReadOnlyList<Schemaschritt> Schritte => _schritte ??= Verzeichnis();

        /// <summary>
        /// Öffnet die Datenbank aus den Einstellungen: legt sie mit dem Basisschema an, wenn sie
        /// noch keine Tabelle hat, und lässt alle Schritte laufen.
        /// </summary>
        public static Migrationslauf Oeffnen()
        {
            string pfad = DataRepository.GetDBPath();
            string ordner = Path.GetDirectoryName(pfad);
            if (!string.IsNullOrEmpty(ordner)) Directory.CreateDirectory(ordner);
            bool neu = BasisschemaAnlegen();
            return Ausfuehren(neu);
        }

        /// <summary>
        /// Lässt alle Schritte auf der offenen Datenbank laufen und schreibt das Protokoll.  Ein
        /// Fehler eines Schritts hält die übrigen nicht auf; er steht im Ergebnis und im Protokoll.
        /// </summary>
        public static Migrationslauf Ausfuehren(bool basisschemaAngelegt = false)
        {
            var beginn = DateTime.Now;
            var ergebnisse = new List<Schrittergebnis>();
            foreach (var schritt in Schritte)
                ergebnisse.Add(schritt.Laufen());
            var lauf = new Migrationslauf(DataRepository.GetDBPath(), beginn, basisschemaAngelegt, ergebnisse);
            ProtokollSchreiben(lauf);
            return lauf;
        }

        /// <summary>
        /// Legt das Basisschema an, wenn die Datenbank noch keine Tabelle hat; <c>true</c>, wenn
        /// es angelegt wurde.
        /// </summary>
        public static bool BasisschemaAnlegen()
        {
            object tabellen = DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'");
            if (Convert.ToInt64(tabellen, CultureInfo.InvariantCulture) > 0) return false;
            using (var v = DataRepository.VorgangOhneFremdschluessel())
            {
                try
                {
                    v.Ausfuehren(Basisschema());
                    v.Commit();
                }
                catch
                {
                    v.Rollback();
                    throw;
                }
            }
            return true;
        }

        /// <summary>Der Text des Basisschemas.</summary>
        public static string Basisschema()
        {
            using (var strom = typeof(SchemaMigration).Assembly.GetManifestResourceStream(BASISSCHEMA))
            {
                if (strom == null) throw new InvalidOperationException("Das Basisschema " + BASISSCHEMA + " fehlt im Programm.");
                using (var leser = new StreamReader(strom, Encoding.UTF8))
                    return leser.ReadToEnd();
            }
        }

        private static IReadOnlyList<Schemaschritt> Verzeichnis()
        {
            var schritte = new List<Schemaschritt>();
            foreach (Type typ in typeof(SchemaMigration).Assembly.GetTypes())
            {
                // Static classes only: they are abstract and sealed in metadata.
                if (!typ.IsClass || !typ.IsAbstract || !typ.IsSealed || typ.IsNested) continue;
                FieldInfo feld = typ.GetField("SCHRITT", BindingFlags.Public | BindingFlags.Static);
                if (feld == null || !feld.IsLiteral || feld.FieldType != typeof(int)) continue;
                MethodInfo ausfuehren = AUSFUEHRUNG
                    .Select(name => typ.GetMethod(name, BindingFlags.Public | BindingFlags.Static, null,
                        new[] { typeof(IList<string>) }, null))
                    .FirstOrDefault(m => m != null);
                if (ausfuehren == null) continue;
                MethodInfo vollstaendig = typ.GetMethod("Vollstaendig", BindingFlags.Public | BindingFlags.Static,
                    null, Type.EmptyTypes, null);
                if (vollstaendig != null && vollstaendig.ReturnType != typeof(bool)) vollstaendig = null;
                schritte.Add(new Schemaschritt((int)feld.GetRawConstantValue(), typ, ausfuehren, vollstaendig));
            }
            return schritte.OrderBy(s => s.Nummer).ThenBy(s => s.Klasse.Name, StringComparer.Ordinal).ToList();
        }

        private static void ProtokollSchreiben(Migrationslauf lauf)
        {
            string ordner = Path.GetDirectoryName(lauf.Datenbank);
            if (string.IsNullOrEmpty(ordner)) return;
            var text = new StringBuilder();
            text.Append("== ").Append(lauf.Beginn.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture))
                .Append("  ").Append(lauf.Datenbank).AppendLine();
            if (lauf.BasisschemaAngelegt) text.AppendLine("Basisschema angelegt");
            foreach (var e in lauf.Ergebnisse)
            {
                text.Append("Schritt ").Append(e.Schritt.ToString(CultureInfo.InvariantCulture)).Append(' ')
                    .Append(e.Klasse).Append(": ").Append(e.Text).AppendLine();
                foreach (string zeile in e.Bericht) text.Append("    ").AppendLine(zeile);
            }
            text.Append("== ").Append(lauf.Ergebnisse.Count.ToString(CultureInfo.InvariantCulture)).Append(" Schritte, ")
                .Append(lauf.Fehler.ToString(CultureInfo.InvariantCulture)).AppendLine(" Fehler").AppendLine();
            File.AppendAllText(Path.Combine(ordner, PROTOKOLLDATEI), text.ToString(), new UTF8Encoding(false));
        }
    }

    /// <summary>Ein Schemaschritt: seine Nummer, seine Klasse und wie er geprüft und ausgeführt wird.</summary>
    public sealed class Schemaschritt
    {
        private readonly MethodInfo _ausfuehren;
        private readonly MethodInfo _vollstaendig;

        internal Schemaschritt(int nummer, Type klasse, MethodInfo ausfuehren, MethodInfo vollstaendig)
        {
            Nummer = nummer;
            Klasse = klasse;
            _ausfuehren = ausfuehren;
            _vollstaendig = vollstaendig;
        }

        public int Nummer { get; }

        public Type Klasse { get; }

        /// <summary>
        /// Steht der Schritt schon, bleibt es dabei; sonst läuft er.  Ein Fehler, auch beim
        /// Prüfen, wird festgehalten und nicht weitergeworfen.
        /// </summary>
        internal Schrittergebnis Laufen()
        {
            var bericht = new List<string>();
            try
            {
                if (_vollstaendig != null && (bool)_vollstaendig.Invoke(null, null))
                    return new Schrittergebnis(Nummer, Klasse.Name, Schrittausgang.Stand, bericht, null);
                _ausfuehren.Invoke(null, new object[] { bericht });
                bool fertig = _vollstaendig == null || (bool)_vollstaendig.Invoke(null, null);
                return new Schrittergebnis(Nummer, Klasse.Name,
                    fertig ? Schrittausgang.Ausgefuehrt : Schrittausgang.Unvollstaendig, bericht, null);
            }
            catch (Exception ausnahme)
            {
                var innen = ausnahme is TargetInvocationException t && t.InnerException != null ? t.InnerException : ausnahme;
                return new Schrittergebnis(Nummer, Klasse.Name, Schrittausgang.Fehler, bericht, innen.Message);
            }
        }
    }

    /// <summary>Wie ein Schritt ausging.</summary>
    public enum Schrittausgang
    {
        /// <summary>Der Schritt stand schon.</summary>
        Stand,
        /// <summary>Der Schritt lief und steht nun.</summary>
        Ausgefuehrt,
        /// <summary>Der Schritt lief ohne Fehler, meldet sich danach aber nicht vollständig.</summary>
        Unvollstaendig,
        /// <summary>Der Schritt brach mit einem Fehler ab.</summary>
        Fehler,
    }

    /// <summary>Das Ergebnis eines Schritts mit seinem Bericht.</summary>
    public sealed record Schrittergebnis(int Schritt, string Klasse, Schrittausgang Ausgang,
        IReadOnlyList<string> Bericht, string Fehlertext)
    {
        /// <summary>Die Zeile im Protokoll.</summary>
        public string Text => Ausgang switch
        {
            Schrittausgang.Stand => "steht",
            Schrittausgang.Ausgefuehrt => "ausgefuehrt",
            Schrittausgang.Unvollstaendig => "ausgefuehrt, meldet sich noch nicht vollstaendig",
            _ => "FEHLER: " + Fehlertext,
        };
    }

    /// <summary>Ein Lauf aller Schritte auf einer Datenbank.</summary>
    public sealed record Migrationslauf(string Datenbank, DateTime Beginn, bool BasisschemaAngelegt,
        IReadOnlyList<Schrittergebnis> Ergebnisse)
    {
        /// <summary>Die Zahl der Schritte mit Fehler.</summary>
        public int Fehler => Ergebnisse.Count(e => e.Ausgang == Schrittausgang.Fehler);
    }
}
