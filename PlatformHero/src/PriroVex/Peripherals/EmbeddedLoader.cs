using System.IO;

namespace PRIROVEX.Peripherals
{
    /// <summary>
    /// Opens files embedded in the game's assembly, by their logical name.
    /// </summary>
    static class EmbeddedLoader
    {
        public static Stream GetEmbeddedResourceStream(string name)
        {
            return typeof(EmbeddedLoader).Assembly.GetManifestResourceStream(name);
        }
    }
}
