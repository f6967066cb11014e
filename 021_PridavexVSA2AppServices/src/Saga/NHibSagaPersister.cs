/*
 * Loads and stores saga state through NHibernate, opening a fresh session for each call. Get
 * resolves a new saga from the Windsor container and takes the state type from the first of its
 * interfaces whose name starts with ISaga. It loads that state by id and assigns it to the saga's
 * State property by reflection. Save reads State back, copies the saga id onto it and writes it in
 * a transaction; Complete only saves, so completed sagas stay stored.
 */
using System;
using System.Linq;
using Castle.Windsor;
using Pridavex.VSA2.Commons.Message;
using NHibernate;
using Rhino.ServiceBus.Internal;

namespace Pridavex.VSA2.AppServices.Saga
{
    public class NHibSagaPersister<TSaga> : ISagaPersister<TSaga>
        where TSaga : class, IAccessibleSaga
    {
        private ISessionFactory nhFactory;

        private readonly IWindsorContainer container;

        public NHibSagaPersister(ISessionFactory nhFactory, IWindsorContainer container)
        {
            this.nhFactory = nhFactory;
            this.container = container;
        }

        public TSaga Get(Guid id)
        {
            using (var session = nhFactory.OpenSession())
            {
                var saga = container.Resolve<TSaga>() as IAccessibleSaga;

                // get the state type from the saga concrete class
                var stateType = saga.GetType()
                    .GetInterfaces()
                    .Where(
                        x =>
                        x.Name.StartsWith("ISaga"))
                    .First()
                    .GetGenericArguments()[0];

                // A missing row raises ApplicationException rather than returning null.
                var query = session.Get(stateType, id);
                if (query == null)
                {
                    throw new ApplicationException(
                        string.Format(
                            "Could not find a matching saga with the id of {0}",
                            id));
                }
                // The saga type must expose a settable State property that accepts the loaded
                // state type.
                saga.GetType().GetProperty("State").SetValue(saga, query, null);
                saga.Id = id;
                return saga as TSaga;
            }
        }

        public void Save(TSaga saga)
        {
            using (var session = nhFactory.OpenSession())
            using (var tx = session.BeginTransaction())
            {
                var state = saga.GetType().GetProperty("State").GetValue(saga, null) as ISagaState;
                state.Id = saga.Id;
                // SaveOrUpdateCopy merges the state into this new session, inserting or updating
                // it, before the commit.
                session.SaveOrUpdateCopy(state);
                tx.Commit();
            }
        }

        public void Complete(TSaga saga)
        {
            Save(saga);
        }
    }
}
