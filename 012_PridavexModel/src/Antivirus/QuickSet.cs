using System;
using Iesi.Collections.Generic;

namespace Pridavex.Model.Antivirus
{
    /// <summary>
    /// Set specialization with Quick operations (introduced for the ProfileShareSetting.ShareList)
    /// </summary>
    /// <typeparam name="T">Type of the set members</typeparam>
    public class QuickSet<T> : HashedSet<T>
    {
        /// <summary>
        /// Extension of the standard HashedSet
        /// </summary>
        public void SetContains(T value, bool contains)
        {
            // Adding a member that is already present, or removing one that is absent, leaves the
            // set unchanged, so this call can be repeated safely.
            if (contains) Add(value); else Remove(value);
        }
    }
}
