/*
 * Contract by which a model reports its own validity through IsValid.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject
{
    public interface IValidModel
    {
        bool IsValid();
    }
}
