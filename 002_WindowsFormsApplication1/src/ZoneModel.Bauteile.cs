using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    public partial class ZoneModel
    {
        /// <summary>Die Bauteile der Zone.</summary>
        public List<BauteilModel> Bauteile { get; set; } = new List<BauteilModel>();

        /// <summary>
        /// Eine Kopie mit allen Werten und einer eigenen Bauteilliste; die Bauteile selbst sind
        /// dieselben Objekte, so dass Umhängen zwischen Kopien die Vorlage nicht ändert.
        /// </summary>
        public ZoneModel Kopie()
        {
            var kopie = (ZoneModel)MemberwiseClone();
            kopie.Bauteile = Bauteile == null ? null : new List<BauteilModel>(Bauteile);
            return kopie;
        }
    }
}
