/*
 * Utility actions for trying out conversion between server and user time, JSON binding of a
 * schedule, and a test page using the ExtJS layouts.
 */
using System;
using Castle.MonoRail.Framework;
using Pridavex.VSA2.Web.Modules;

namespace Pridavex.VSA2.Web.Controllers
{
    public class UtilController : VSAController
    {
        private IVSATimeConverter converter;
        public UtilController(IVSATimeConverter converter)
        {
            this.converter = converter;
        }

        [return: JSONReturnBinder]
        public DateTime GetUserTime()
        {
            // Uses the web server's local clock as the server time being converted.
            return converter.FromKServerTimeToUserTime(DateTime.Now);
        }

        [return: JSONReturnBinder]
        public DateTime EchoTime(DateTime userTime)
        {
            return converter.FromUserTimeToKServerTime(userTime);
        }

        [return: JSONReturnBinder]
        public TestScheduleDTO EchoSchedule([JSONBinder] TestScheduleDTO schedule)
        {
            // Returns the bound object unchanged, so a client can see how its JSON was bound.
            return schedule;
        }

        [Layout("extjswithcommons", "scripted")]
        public void TestPage() {}
    }

    /// <summary>
    /// RunAt is nullable, so an absent value binds as null.
    /// </summary>
    public class TestScheduleDTO
    {
        public DateTime? RunAt { get; set; }
        public Int32 Stagger { get; set; }
    }
}
