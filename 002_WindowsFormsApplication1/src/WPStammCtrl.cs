using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Der Stammkatalog der Wärmepumpen (<c>Tab_WP_STAMM</c>), gelesen wie die Projektgeräte.</summary>
    public class WPStammCtrl
    {
        private readonly List<WPModel> _items = new List<WPModel>();

        /// <summary>Die zuletzt gelesenen Stammgeräte.</summary>
        public List<WPModel> items => _items;

        /// <summary>Die Zahl der zuletzt gelesenen Stammgeräte.</summary>
        public int rows => _items.Count;

        /// <summary>Liest die Stammgeräte, die die Bedingung erfüllen (SQL-Ausdruck über Tab_WP_STAMM); leer liest alle.</summary>
        public void ReadAll(string filter) => WPCtrl.Lesen(WPCtrl.TABLE_STAMM, filter, _items);
    }
}
