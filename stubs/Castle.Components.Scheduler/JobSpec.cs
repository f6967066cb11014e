// Stand-in for Castle.Components.Scheduler: a named job, the component key of its IJob and its trigger.
namespace Castle.Components.Scheduler
{
    public class JobSpec
    {
        public JobSpec(string name, string description, string jobKey, Trigger trigger)
        {
            Name = name;
            Description = description;
            JobKey = jobKey;
            Trigger = trigger;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public string JobKey { get; private set; }
        public Trigger Trigger { get; private set; }
    }
}
