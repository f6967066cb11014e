/*
 * Binds NHibernate's public static SessionId getter, found by reflection, to a delegate so the
 * current session id can be read without a compile-time reference to NHibernate.
 */
using System;
using System.Reflection;

namespace HibernatingRhinos.NHibernate.Profiler.Appender
{
    public class SessionIdLoggingContext
    {
        public SessionIdLoggingContext()
        {
            var type = Type.GetType("NHibernate.Impl.SessionIdLoggingContext, NHibernate");
            // Any missing type, property or getter returns early and leaves GetSessionId null, so
            // callers must check it before invoking.
            if (type == null)
                return;
            var propertyInfo = type.GetProperty("SessionId", BindingFlags.Public| BindingFlags.Static);
            if (propertyInfo == null)
                return;
            var getter = propertyInfo.GetGetMethod();
            if(getter == null)
                return;
            GetSessionId = (GetSessionIdDelegate) Delegate.CreateDelegate(typeof (GetSessionIdDelegate), getter);

        }

        public GetSessionIdDelegate GetSessionId { get; private set; }

        public delegate Guid? GetSessionIdDelegate();
    }
}
