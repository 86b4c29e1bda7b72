/*
 * Wraps a NextStepType so it can be returned as a navigation result.
 */
namespace Eltaria.Mobile.Core.ViewModels.UserPublishing
{
    public class NextStepNavigationResult
    {
        public NextStepNavigationResult(NextStepType value)
        {
            Value = value;
        }

        public NextStepType Value { get; set; }
    }
}
