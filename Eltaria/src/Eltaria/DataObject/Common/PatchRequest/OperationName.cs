namespace Eltaria.DataObject.Common.PatchRequest
{
    /// <summary>
    /// The kind of a patch operation.
    /// </summary>
    public enum OperationName
    {
        Add,
        Remove,
        Replace
    }
}
