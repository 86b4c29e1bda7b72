namespace Eltaria.DataObject.Register
{
    /// <summary>
    /// enum for context in wich cookie policy bar is include
    /// </summary>
    public enum CookiePolicyBarIncludeContextSdo
    {
        /// <summary>
        /// this is for free version of app
        /// </summary>
        App,

        /// <summary>
        /// this is for branded app version only onBoarding when app is used to accepet CGU
        /// </summary>
        BrandedAppOnBoarding,

        /// <summary>
        /// this is to connect to app with external login steps this login interface
        /// </summary>
        JoinCompany,

        /// <summary>
        /// this is connect to eltaria free version and is on the SA account validation page
        /// </summary>
        Registration,

        /// <summary>
        /// this is for branded version of  app on the social networks connection steps interface
        /// </summary>
        RegistrationConnectChannels
    }
}
