using System;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Datenbankzugang eines Umformschritts (Lesen, Ausführen, Einzelwert, Spaltenprüfung) als
    /// Funktionen, damit der Schritt in einer Sitzung oder gegen eine Nachbildung laufen kann.
    /// </summary>
    internal sealed class Umformzugriff
    {
        private readonly Func<string, DbParam[], DataTable> _lesen;
        private readonly Func<string, DbParam[], int> _ausfuehren;
        private readonly Func<string, DbParam[], object> _skalar;

        internal Umformzugriff(Func<string, DbParam[], DataTable> lesen, Func<string, DbParam[], int> ausfuehren,
            Func<string, DbParam[], object> skalar, Func<string, string, bool> spalteVorhanden)
        {
            _lesen = lesen ?? throw new ArgumentNullException(nameof(lesen));
            _ausfuehren = ausfuehren ?? throw new ArgumentNullException(nameof(ausfuehren));
            _skalar = skalar ?? throw new ArgumentNullException(nameof(skalar));
            SpalteVorhanden = spalteVorhanden ?? throw new ArgumentNullException(nameof(spalteVorhanden));
        }

        /// <summary>Ob die Tabelle die Spalte hat (Tabelle, Spalte).</summary>
        internal Func<string, string, bool> SpalteVorhanden { get; }

        internal DataTable Lesen(string sql, params DbParam[] p) => _lesen(sql, p);

        internal int Ausfuehren(string sql, params DbParam[] p) => _ausfuehren(sql, p);

        /// <summary>Die größte ID der Tabelle; 0, wenn sie leer ist.</summary>
        internal long GroessteId(string tabelle)
        {
            object wert = _skalar("SELECT MAX(\"ID\") FROM \"" + tabelle + "\"", Array.Empty<DbParam>());
            return wert == null || wert == DBNull.Value ? 0 : Convert.ToInt64(wert, CultureInfo.InvariantCulture);
        }
    }
}
