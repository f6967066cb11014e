/*
 * Names one alarm state by Id, Name and Description; MonitorAlarm refers to it as an object, and
 * its fields carry no access modifier, so they are private.
 */
namespace Pridavex.Model.Monitor
{
    public class MonitorAlarmState
    {
        int _Id;
        string _Name;
        string _Description;

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public virtual string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}
