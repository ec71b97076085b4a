/*
 * Plain data holder with a flag, two integer IDs and three strings that start empty rather than
 * null.
 */
namespace WindowsFormsApplication1 {
    public class Warnbefund {
        public bool Hart;
        public int ID_Anlage;
        public int ID_Puffer;
        public string Kriterium = "";
        public string Steuerwert = "";
        public string Text = "";
    }
}
