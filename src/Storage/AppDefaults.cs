/*
 * Exposes a Root string read once from the embedded payload holder.
 */
namespace Storage
{
    public static class AppDefaults
    {
        public static readonly string Root;
        static AppDefaults()
        {
            Root = Resources.Embedded.EncodedPayloadHolder.fke();
        }
    }
}
