/*
 * Runs a caller's action while holding a named mutex, so callers using the same name take turns. A
 * caller that cannot get the mutex within five seconds prints messageOnError and skips the action.
 */
using System;
using System.Threading;

namespace Pridavex.Utilities
{
   /// <summary>
   /// Executes an action in a way that ensures no other processes on the
   /// machine are simultaneously executing the same action.
   /// </summary>
   public class SingleGlobalInstance
   {
      private readonly string mutexId;
      private readonly string messageOnError;

      public SingleGlobalInstance(string mutexId, string messageOnError)
      {
         this.mutexId = mutexId;
         this.messageOnError = messageOnError;
      }

      public void Execute(Action action)
      {
         using (Mutex mutex = new Mutex(false, mutexId))
         {
            bool ownsMutex = false;

            try
            {
               try
               {
                  // If the wait times out, the early return still passes through the finally
                  // block, where ownsMutex is false, so nothing is released.
                  ownsMutex = mutex.WaitOne(5000, false);
                  if (!ownsMutex)
                  {
                     Console.WriteLine(messageOnError);
                     return;
                  }
               }
               catch (AbandonedMutexException ex)
               {
                  // An abandoned mutex is still acquired by this wait, so it is marked owned so
                  // that the finally block releases it.
                  ownsMutex = true;
                  string message = "Mutex was abandoned by another process.  Continuing. " +
                     "This is probably not a serious error.";
                  Console.WriteLine(message);
                  Console.WriteLine(ex);
               }

               action();
            }
            finally
            {
               // ReleaseMutex throws if this thread does not own the mutex, hence the guard.
               if (ownsMutex)
               {
                  mutex.ReleaseMutex();
               }
            }
         }
      }
   }
}
