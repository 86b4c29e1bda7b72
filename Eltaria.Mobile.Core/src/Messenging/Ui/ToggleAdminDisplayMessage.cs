/*
 * Asks to show or hide the admin display, and the public constructor requires that flag.
 */
using MvvmCross.Plugin.Messenger;
using System;

namespace Eltaria.Mobile.Core.Messenging.Ui;

public class ToggleAdminDisplayMessage : MvxMessage
{
    private ToggleAdminDisplayMessage(object sender) : base(sender)
    {
    }

    public ToggleAdminDisplayMessage(object sender, bool shouldShowAdminDisplay)
        : this(sender)
    {
        ShouldShowAdminDisplay = shouldShowAdminDisplay;
    }

    public bool ShouldShowAdminDisplay { get; set; }

    /// <summary>
    /// The constructor does not set this, so it stays Guid.Empty until assigned.
    /// </summary>
    public Guid PostId { get; set; }
}
