namespace App
{
    /// <summary>
    /// On-screen keyboard (/vkeys).
    /// </summary>
    internal static class VirtualKeys
    {
        public static bool Enabled;

        public static void Release()
        {
            Enabled = false;
        }
    }
}
