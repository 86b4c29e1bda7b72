namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    /// <summary>
    /// The bottom bar's screen is not in this build; only the flag that its selection handler reads,
    /// and that the menu selection sets around a programmatic selection, is kept here.
    /// </summary>
    public static class BottomNavigationFragment
    {
        public static bool SuppressHomeButtonClick { get; set; }
    }
}
