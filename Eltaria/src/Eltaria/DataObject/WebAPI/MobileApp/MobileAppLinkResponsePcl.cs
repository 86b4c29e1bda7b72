using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.AuthAndRegister;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.MobileApp{
    /// <summary>
    /// Carries the download link plus what a country picker needs: UserCountry and Countries.
    /// Countries stays null unless it is filled.
    /// </summary>
    public class MobileAppLinkResponsePcl : ControllerResponsePcl
    {
        /// <summary>
        /// Lien de téléchargement de l'applicaiton mobile
        /// </summary>
        public string Link { get; set; }

        /// <summary>
        /// Indication qu'il s'agit d'une application personnalisée
        /// </summary>
        public bool IsBrandedApp { get; set; }

        /// <summary>
        /// Mail de l'utilisateur
        /// </summary>
        public string Mail { get; set; }

        /// <summary>
        /// Pration de l'utilisateur
        /// </summary>
        public string UserCountry { get; set; }

        /// <summary>
        /// Liste de pays
        /// </summary>
        public List<CountrySdo> Countries { get; set; }
    }

}
