/*
 * Contract for a mention result list that is shown, refilled through Update, closed, and reports
 * the picked user through UserSelected.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.Mobile.Core.Controls.MentionBox
{
    public interface IMentionBoxResultView
    {
        bool IsVisible { get; set; }
        event EventHandler<MentionBoxUser> UserSelected;
        void Close();
        void Update(IEnumerable<MentionBoxUser> users);
        void Show();
    }
}
