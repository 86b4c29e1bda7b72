/*
 * Abstract block pairing one Cm block and one Og block, both created at construction.
 */
namespace Eltaria.DataObject.Share
{
    public abstract class BlocWithCmOg : Bloc
    {
        public BlocWithCm CmBloc { get; protected set;  } = new BlocWithCm();

        public BlocWithOg OgBloc { get; protected set; } = new BlocWithOg();
    }
}
