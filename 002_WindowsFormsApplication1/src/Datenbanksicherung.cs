using System;
using System.Globalization;
using System.IO;
using Microsoft.Data.Sqlite;

namespace WindowsFormsApplication1
{
    /// <summary>Sicherungskopien der Datenbank im Ordner DB-Backup neben der Datenbankdatei.</summary>
    public static class Datenbanksicherung
    {
        /// <summary>Der Ordner der Sicherungen neben der Datenbank.</summary>
        public const string ORDNER = "DB-Backup";

        /// <summary>
        /// Kopiert die Datenbank über die Sicherungsschnittstelle von SQLite, also auch während
        /// andere Verbindungen offen sind, nach <c>DB-Backup/&lt;Name&gt;_&lt;Zweck&gt;_&lt;Zeit&gt;.db</c>
        /// und liefert den Pfad der Kopie.
        /// </summary>
        public static string KopieNebenDatenbank(string dbPfad, string zweck)
        {
            string quelle = Path.GetFullPath(dbPfad);
            if (!File.Exists(quelle)) throw new FileNotFoundException("Die Datenbank fehlt.", quelle);
            string ordner = Path.Combine(Path.GetDirectoryName(quelle) ?? "", ORDNER);
            Directory.CreateDirectory(ordner);
            string name = Path.GetFileNameWithoutExtension(quelle) + "_" + Dateiteil(zweck) + "_"
                + DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture);
            string ziel = Path.Combine(ordner, name + ".db");
            for (int n = 2; File.Exists(ziel); n++)
                ziel = Path.Combine(ordner, name + "_" + n.ToString(CultureInfo.InvariantCulture) + ".db");
            using (var von = new SqliteConnection(new SqliteConnectionStringBuilder
                   { DataSource = quelle, Mode = SqliteOpenMode.ReadOnly, Pooling = false }.ToString()))
            using (var nach = new SqliteConnection(new SqliteConnectionStringBuilder
                   { DataSource = ziel, Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false }.ToString()))
            {
                von.Open();
                nach.Open();
                von.BackupDatabase(nach);
            }
            return ziel;
        }

        /// <summary>Der Zweck als Teil eines Dateinamens: nur Buchstaben, Ziffern, - und _.</summary>
        private static string Dateiteil(string zweck)
        {
            var zeichen = (zweck ?? "").ToCharArray();
            for (int i = 0; i < zeichen.Length; i++)
                if (!char.IsLetterOrDigit(zeichen[i]) && zeichen[i] != '-' && zeichen[i] != '_') zeichen[i] = '_';
            string text = new string(zeichen).Trim('_');
            return text.Length == 0 ? "Sicherung" : text;
        }
    }
}
