/*
 * Collects the share blocks to display. AddBloc skips a null block and AddBlocList skips a null or
 * empty list. BlocList must be assigned before either method is called, because nothing here
 * creates it.
 */
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Share
{
    public class DisplayInfos
    {
        public List<Bloc> BlocList { get; set; }

        public void AddBloc(Bloc b)
        {
            if(b == null) { return; }

            BlocList.Add(b);
        }

        public void AddBlocList(List<Bloc> list)
        {
            if (list == null || !list.Any()) { return; }

            BlocList.AddRange(list);
        }
    }
}
