/*
 * Process-wide holder for the managed mobile menu entries, set by one caller and read back by
 * others through the shared instance. Nothing is fetched or cached: the getter returns exactly the
 * list last set, and null until anything is set.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Menus;

namespace Eltaria.Mobile.Core.Services.Menu
{
    public class MenuService
    {

        #region Variables
        private List<MobileMenuEntrySdo> _menuEntries;

        #region Singleton
        // ReSharper disable once InconsistentNaming
        private static readonly object Instancelock = new object();

        private static MenuService _instance;
        #endregion

        #endregion

        #region Initializers

        /// <summary>
        /// Return MenuService instance created.
        /// </summary>
        public static MenuService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new MenuService();
                    }

                return _instance;
            }
        }
        #endregion

        #region Methods

        public void SetManagedMenuEntries(List<MobileMenuEntrySdo> menuEntries)
        {
            // Only the reference is kept, so later changes the caller makes to that list are
            // visible to every reader.
            _menuEntries = menuEntries;
        }

        public List<MobileMenuEntrySdo> GetManagedMenuEntries()
        {
            return _menuEntries;
        }
        #endregion
    }
}
