/*
 * Splits opens and clicks between mobile and web; TotalOpen and TotalClic are recomputed from the
 * two counts on every read and never stored.
 */
namespace Eltaria.DataObject.Communication.Stats
{
    public class WebMobileResultSdo
    {
        #region Properties
        public int TotalOpen => NbOpenMobile + NbOpenWeb;

        public int NbOpenMobile { get; set; }

        public int NbOpenWeb { get; set; }

        public int TotalClic => NbClickMobile + NbClickWeb;

        public int NbClickMobile { get; set; }

        public int NbClickWeb { get; set; }
	    #endregion
    }
}
