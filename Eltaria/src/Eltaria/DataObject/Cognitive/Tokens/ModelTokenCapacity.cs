/*
 * Describes a model's token capacity as either separate input and output limits or one merged
 * limit; which one depends on the constructor used.
 */
namespace Eltaria.DataObject.Cognitive.Tokens;

public class ModelTokenCapacity
{
    public bool AreInputOutputTokenCountMerged { get; }
    public int InputCapacity { get; }
    public int OutputCapacity { get; }
    /// <summary>
    /// Separate limits add up, so (8000, 2000) gives 10000; a merged capacity of 128000 gives
    /// 128000, not double.
    /// </summary>
    public int TotalCapacity => AreInputOutputTokenCountMerged ? InputCapacity : InputCapacity + OutputCapacity;

    public ModelTokenCapacity(int inputCapacity, int outputCapacity)
    {
        AreInputOutputTokenCountMerged = false;
        InputCapacity = inputCapacity;
        OutputCapacity = outputCapacity;
    }
    public ModelTokenCapacity(int inputCapacity)
    {
        AreInputOutputTokenCountMerged = true;
        InputCapacity = inputCapacity;
        OutputCapacity = inputCapacity;
    }
}
