
/*
 * Two sealed data holders: one pairs a name and IstStrom with a scenario and optional prices that
 * are null when unset, the other pairs a name with a PV model.
 */
namespace WindowsFormsApplication1
{
    public sealed class SzenarioAbdeckungTraeger
    {
        public string Name = "";
        public bool IstStrom;
        public TraegerpreisSzenario Szenario = new TraegerpreisSzenario();
        public double? Arbeitspreis;
        public double? Grundpreis;
        public double? Leistungspreis;
        public bool LeistungspreisAusgesetzt;
    }

    public sealed class SzenarioAbdeckungPv
    {
        public string Name = "";
        public ProjektPhotovoltaikModel Modell;
    }
}
