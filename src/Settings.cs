/*
 * Plain data object that is saved to and loaded from the app's settings file.
 */
namespace CallMeNow
{
    public class Settings
    {
        public string Nome { get; set; }
        public string Numero { get; set; }
        public double SecondiStart { get; set; }
        public bool Firstrun { get; set; }
    }
}
