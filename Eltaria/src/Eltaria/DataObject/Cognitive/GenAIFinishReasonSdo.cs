namespace Eltaria.DataObject.Cognitive
{
    /// <summary>
    /// EltariaQuotaReached is 0, so an unset reason reads as quota reached.
    /// </summary>
    public enum GenAIFinishReasonSdo
    {
        EltariaQuotaReached,
        Stopped,
        TokenLimitReached,
        ContentFiltered,
        FunctionCall
    }

}
