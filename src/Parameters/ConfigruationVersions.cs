namespace Parameters
{
    /// <summary>
    /// Indicates the version of the configuration whhen written.
    /// This can be used for backward and forward compatibility.
    /// </summary>
    public static class ConfigruationVersions
    {
        /// <summary>
        /// These strings are written into a configuration, so changing one stops files already
        /// written from being recognised.
        /// </summary>
        public const string v000000 = "Demo";
        public const string v000001 = "v1";
        public const string v000002 = "v2";
    }
}
