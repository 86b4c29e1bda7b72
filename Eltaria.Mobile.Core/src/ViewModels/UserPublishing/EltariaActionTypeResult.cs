namespace Eltaria.Mobile.Core.ViewModels.UserPublishing
{
    /// <summary>
    /// Wraps a EltariaActionType so it can be returned as a navigation result.
    /// </summary>
    public class EltariaActionTypeResult
    {
        public EltariaActionTypeResult(EltariaActionType value)
        {
            Value = value;
        }

        public EltariaActionType Value { get; set; }
    }
}
