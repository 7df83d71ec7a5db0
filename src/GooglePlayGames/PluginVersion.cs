namespace GooglePlayGames
{
    /// <summary>
    /// Generated code: Version constants for this SDK.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// The core plugin version represented as an integer.
        /// </summary>
        public const int VersionInt = 2306;

        /// <summary>
        /// The core plugin version.
        /// </summary>
        public const string VersionString = "0.9.02";

        /// <summary>
        /// The minimum version code of the Google Play Services lib and Play Store
        /// on the device for the plugin to work as expected.
        /// </summary>
        public const long MinGmsCoreVersionCode = 4452000;
    }
}
