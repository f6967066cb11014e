// Stand-in for Castle.Services.Transaction: marks a class whose methods a transaction facility may wrap; no
// such facility is registered in this project, so the mark changes nothing at run time.
using System;

namespace Castle.Services.Transaction
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class TransactionalAttribute : Attribute
    {
    }
}
