/*
 * Holds a model's construction and material sources, built either from prepared source lists or
 * from XML read from a path or passed as documents. The list constructor records a hash of sources
 * and parameter definitions, which IstVerändert compares with a freshly computed hash; the XML
 * constructors store zero instead. AufbauXml and StoffXml yield the stored single document when
 * set, otherwise each source's original document.
 */
using KiKern;
using System.Collections.Concurrent;
using System.Xml.Linq;
namespace WindowsFormsApplication1 {

    public partial class BauteilaufbauModel {
        private readonly ulong _hash;

        internal BauteilaufbauModel(List<AufbauQelle> aufbauQuellen, List<StoffQelle> stoffQuellen, List<ParameterDefinition> parameterDefs, string pfad) {
            // Null arguments become empty lists, so the hash and the loops below see an empty list
            // instead of null.
            AufbauQuellen = aufbauQuellen ?? [];
            StoffQuellen = stoffQuellen ?? [];
            ParameterDefs = parameterDefs ?? [];
            Pfad = pfad;
            _aufbauXml = null;
            _stoffXml = null;
            _hash = BauteilaufbauCtrl.Idx(AufbauQuellen, StoffQuellen, ParameterDefs);
            // Builds each source's lookup index from its Aufbauten, keyed by component type,
            // boundary condition and slope; sources without Aufbauten are skipped.
            foreach (var aq in AufbauQuellen) {
                if (aq.Aufbauten == null) continue;
                foreach (var ((bt, rb, neig), aufbau) in aq.Aufbauten) {
                    aq.Index[BauteilaufbauCtrl.Schluessel(bt, rb, neig)] = aufbau;
                }
            }
        }
        internal BauteilaufbauModel(string pfad) {
            Pfad = pfad;
            LaufzeitModell(File.ReadAllText(Pfad));
            _hash = 0;
        }
        internal BauteilaufbauModel(XDocument aufbauXml, XDocument stoffXml, string pfad = null) {
            Pfad = pfad;
            // The documents are serialised without formatting and passed as text, going the same
            // way as the path constructor.
            LaufzeitModell(aufbauXml.ToString(SaveOptions.DisableFormatting), stoffXml.ToString(SaveOptions.DisableFormatting));
            _hash = 0;
        }
        internal IEnumerable<XDocument> AufbauXml { get {
                if (_aufbauXml != null) 
                    return [_aufbauXml];
                return AufbauQuellen.Where(q => q.Urspruenglich != null)
                    .Select(q => q.Urspruenglich);
            } }
        internal IEnumerable<XDocument> StoffXml {
            get {
                if (_stoffXml != null)
                    return [_stoffXml];
                return StoffQuellen.Where(q => q.Urspruenglich != null)
                    .Select(q => q.Urspruenglich);
            } }
        internal List<AufbauQelle> AufbauQuellen { get; set; }
        internal List<StoffQelle> StoffQuellen { get; set; }
        internal List<ParameterDefinition> ParameterDefs { get; set; }
        public string Pfad { get; set; }
        public bool IstVerändert => _hash != BauteilaufbauCtrl.Idx(AufbauQuellen, StoffQuellen, ParameterDefs);
        private bool IstVeraendert => _hash != BauteilaufbauCtrl.Idx(AufbauQuellen, StoffQuellen, ParameterDefs);
        private void LaufzeitModell(string aufbauMain, string stoffXml = null) {
            // Replaces both source lists with new lists of one source each; without material XML,
            // the file named by BauteilToolsIdx.Stoffliste is read.
            ListeSicher.SafeAdd(AufbauQuellen = [], new AufbauQelle(aufbauMain));
            ListeSicher.SafeAdd(StoffQuellen = [], new StoffQelle(stoffXml ?? File.ReadAllText(BauteilToolsIdx.Stoffliste)));
        }
        /// <summary>
        /// Returns the path; the null-forgiving operator only suppresses the warning and does not
        /// stop a null result.
        /// </summary>
        public override string ToString() => Pfad!;
    }
}
