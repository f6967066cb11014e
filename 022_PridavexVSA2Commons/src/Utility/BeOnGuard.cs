using System;

namespace Pridavex.VSA2.Commons.Utility
{
    public static class BeOnGuard
    {
        public static void For(bool condition, string message)
        {
            For<InvalidOperationException>(condition, message);
        }

        public static void For<TException>(bool condition, string message) where TException : Exception
        {
            if (condition)
                throw (TException)Activator.CreateInstance(typeof(TException), message);
        }
    }
}
