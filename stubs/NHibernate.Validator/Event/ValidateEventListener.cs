// Stand-in for NHibernate.Validator: validates each entity before NHibernate inserts or updates it.
using NHibernate.Event;
using NHibernate.Validator.Engine;
using NHibernate.Validator.Exceptions;

namespace NHibernate.Validator.Event
{
    public class ValidateEventListener : IPreInsertEventListener, IPreUpdateEventListener
    {
        private readonly ValidatorEngine engine = new ValidatorEngine();

        public bool OnPreInsert(PreInsertEvent @event)
        {
            Validate(@event.Entity);
            return false;
        }

        public bool OnPreUpdate(PreUpdateEvent @event)
        {
            Validate(@event.Entity);
            return false;
        }

        private void Validate(object entity)
        {
            var invalid = engine.Validate(entity);
            if (invalid.Length > 0)
                throw new InvalidStateException(invalid, entity.GetType().Name);
        }
    }
}
