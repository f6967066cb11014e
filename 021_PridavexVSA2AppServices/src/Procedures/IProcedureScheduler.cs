/*
 * Contract for scheduling a script for an agent, at a given DateTime or without one, and for
 * checking whether it is already scheduled; each member takes the caller's NHibernate session
 * first.
 */
using System;

namespace Pridavex.VSA2.AppServices.Procedures
{
    public interface IProcedureScheduler
    {
        void Schedule(NHibernate.ISession nhSession, decimal agentguid, int scriptId, DateTime dateTime);
        void Schedule(NHibernate.ISession session, decimal agentguid, int scriptId);
        bool IsScheduled(NHibernate.ISession nhSession, decimal agentId, int scriptId);
        void FastSchedule(NHibernate.ISession session, decimal agentguid, int scriptId);
    }
}
