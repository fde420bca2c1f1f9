namespace SuiShouYi
{
    /// <summary>
    /// Provides access to string resources.
    /// </summary>
    public class LocalizedStrings
    {
        public LocalizedStrings()
        {
        }

        /// <summary>
        /// One AppResource shared by every instance, so XAML bindings all read the same strings.
        /// </summary>
        private static AppResource localizedresources = new AppResource();

        public AppResource Localizedresources { get { return localizedresources; } }
    }
}
