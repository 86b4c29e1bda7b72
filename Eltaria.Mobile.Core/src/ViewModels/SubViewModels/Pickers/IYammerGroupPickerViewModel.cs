/*
 * Holds the Yammer groups offered for picking and a method that selects one of them.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Social.Yammer;
using System.Collections.Generic;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers
{
    public interface IYammerGroupPickerViewModel
    {
        List<YammerGroup> YammerGroups { get; set; }
        void SetGroup(YammerGroup group);
    }
}
