/*
 * Data record for an entry with ID, name, description and two flags, Veraenderbar and ReadOnly,
 * plus an optional items array. The constructor sets empty strings, zero, false and null.
 */
using WindowsFormsApplication1;

using static WindowsFormsApplication1.Program;

namespace WindowsFormsApplication1
{
    internal class TagVModel
    {
        public TagVModel[]? items;
        public int ID;
        public string Name;
        public string Beschreibung;
        public bool Veraenderbar;
        public bool ReadOnly;


        public TagVModel()
        {
            items = null;
            ID = 0;
            Name = "";
            Beschreibung = "";
            Veraenderbar = false;
            ReadOnly = false;
        }
    }
}
