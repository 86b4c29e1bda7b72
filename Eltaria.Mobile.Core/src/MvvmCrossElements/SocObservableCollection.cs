/*
 * Adds nothing to the MvvmCross observable collection; it can be built empty or seeded from an
 * existing sequence.
 */
using System.Collections.Generic;
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.MvvmCrossElements
{
    public class SocObservableCollection<T> : MvxObservableCollection<T>
    {
        public SocObservableCollection() { }

        public SocObservableCollection(IEnumerable<T> items) 
            : base(items) { }
    }
}
