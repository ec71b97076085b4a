/*
 * Holds four optional numbers and a source string, and reports whether any number is set.
 */
namespace WindowsFormsApplication1
{
    internal sealed class AbbildErdreich
    {
        public double? UmfangM { get; set; }
        public double? UWirksam { get; set; }
        public double? KellertemperaturC { get; set; }
        public double? MaximaleraumtemperaturC { get; set; }
        public string UmfangQuelle { get; set; }

        /// <summary>
        /// True if any of the four numbers has a value; UmfangQuelle is ignored, so a source string
        /// alone yields false.
        /// </summary>
        internal bool Traegt
        {
            get
            {
                return UmfangM.HasValue
                    || UWirksam.HasValue
                    || KellertemperaturC.HasValue
                    || MaximaleraumtemperaturC.HasValue;
            }
        }
    }
}
