/*
 * Contract for inserting one TempData record, whose type is written as TempData.TempData.
 */
using Pridavex.VSA2.AppServices.VSA.TempData;

namespace Pridavex.VSA2.AppServices.VSA
{
    public interface ITempDataRepository
    {
        void Insert(TempData.TempData obj);
    }
}
