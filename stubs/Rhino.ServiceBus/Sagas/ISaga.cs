// Stand-in for Rhino.ServiceBus: a saga whose State is kept between its messages.
using Rhino.ServiceBus.Internal;

namespace Rhino.ServiceBus.Sagas
{
    public interface ISaga<TState> : IAccessibleSaga
    {
        TState State { get; set; }
    }
}
