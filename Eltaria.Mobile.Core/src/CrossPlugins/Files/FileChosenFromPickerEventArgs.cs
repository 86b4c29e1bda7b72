/*
 * Event data carrying a picked file and its source view-model type.
 */
using System;

namespace Eltaria.Mobile.Core.CrossPlugins.Files
{
    public class FileChosenFromPickerEventArgs : EventArgs
    {
        public FileInfos FileInfos { get; set; }

        public Type ViewModelSourceType { get; set; }
    }
}
