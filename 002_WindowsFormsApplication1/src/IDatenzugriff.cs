using Microsoft.Data.Sqlite;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Bestand, auf dem <see cref="DataRepository"/> arbeitet: eine Datenbankdatei und
    /// der Weg, Verbindungen zu ihr zu öffnen.  Austauschbar über
    /// <see cref="DataRepository.Zugriff"/>.
    /// </summary>
    public interface IDatenzugriff
    {
        /// <summary>Der volle Pfad der Datenbankdatei.</summary>
        string Pfad { get; }

        /// <summary>
        /// Öffnet eine neue Verbindung; mit <paramref name="fremdschluessel"/> prüft sie die
        /// Fremdschlüssel (PRAGMA foreign_keys = ON).
        /// </summary>
        SqliteConnection OeffneVerbindung(bool fremdschluessel);
    }

    /// <summary>Der Bestand in einer SQLite-Datei; eine fehlende Datei wird beim Öffnen angelegt.</summary>
    public sealed class Datenbankdatei : IDatenzugriff
    {
        public Datenbankdatei(string pfad)
        {
            Pfad = System.IO.Path.GetFullPath(pfad);
        }

        public string Pfad { get; }

        public SqliteConnection OeffneVerbindung(bool fremdschluessel)
        {
            // Without pooling every connection starts with fresh PRAGMA state, so a
            // legacy_alter_table or foreign_keys switch of one Vorgang never leaks into the next.
            var text = new SqliteConnectionStringBuilder
            {
                DataSource = Pfad,
                Mode = SqliteOpenMode.ReadWriteCreate,
                ForeignKeys = fremdschluessel,
                Pooling = false,
            }.ToString();
            var verbindung = new SqliteConnection(text);
            try
            {
                verbindung.Open();
                return verbindung;
            }
            catch
            {
                verbindung.Dispose();
                throw;
            }
        }
    }
}
