/*
 * Exception that ActionManager.RegisterSubjectType throws for a type lacking IStoreItem; the
 * second constructor also keeps an inner cause.
 */
using System;

namespace Shuriken.Core.Store
{
    public class SubjectRegistrationException : Exception
    {
        public SubjectRegistrationException(string msg)
            : base(msg)
        {
        }

        public SubjectRegistrationException(string msg, Exception innerException)
            : base(msg, innerException)
        {
        }
    }
}
