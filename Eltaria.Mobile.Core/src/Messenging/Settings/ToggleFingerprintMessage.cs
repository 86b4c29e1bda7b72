/*
 * Carries the new on or off value of the fingerprint setting.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.Settings;

public class ToggleFingerprintMessage(object sender, bool newValue) : MvxMessage(sender)
{
    public bool NewValue { get; set; } = newValue;
}
