/*
 * Builds menu entries fluently: each setter stores a value and returns the builder, and Build
 * creates the entry. The stored values are not reset by Build, so entries built one after another
 * share any value that was not set again in between. The Challenges type yields a
 * ChallengeMenuEntryViewModel; every other type yields a plain MenuEntryViewModel.
 */
using System;
using MvvmCross.Commands;

namespace Eltaria.Mobile.Core.ViewModels.Root.Menus
{
    /// <summary>
    /// Builds menu entries one after the other: each Build returns a new entry from the values set
    /// since, the Challenges entry as a ChallengeMenuEntryViewModel.
    /// </summary>
    public class MenuEntryViewModelBuilder
    {
        /// <summary>
        /// These fields keep their values across Build calls. For example,
        /// Order(1).Label("A").Build() and then Order(2).Build() gives a second entry that is also
        /// labelled "A".
        /// </summary>
        private int _order;
        private string _label;
        private bool _shouldBeVisible;
        private IMvxAsyncCommand<Type> _command;
        private MenuEntryTypeEnum _type;

        public MenuEntryViewModelBuilder Order(int order)
        {
            _order = order;
            return this;
        }

        public MenuEntryViewModelBuilder Label(string label)
        {
            _label = label;
            return this;
        }

        public MenuEntryViewModelBuilder ShouldBeVisible(bool shouldBeVisible)
        {
            _shouldBeVisible = shouldBeVisible;
            return this;
        }

        public MenuEntryViewModelBuilder Command(IMvxAsyncCommand<Type> command)
        {
            _command = command;
            return this;
        }

        public MenuEntryViewModelBuilder Type(MenuEntryTypeEnum type)
        {
            _type = type;
            return this;
        }

        public MenuEntryViewModel Build()
        {
            // Only the Challenges type selects the subclass. The properties copied below are the
            // same for both kinds.
            var entry = _type == MenuEntryTypeEnum.Challenges ? new ChallengeMenuEntryViewModel() : new MenuEntryViewModel();
            entry.Order = _order;
            entry.Label = _label;
            entry.ShouldBeVisible = _shouldBeVisible;
            entry.Command = _command;
            entry.EntryType = _type;
            return entry;
        }
    }
}
