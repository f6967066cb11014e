using System;
using System.Collections.Generic;

namespace Pridavex.Utilities.Memoization
{
    /// <summary>
    /// Provides support for lazy value calculation of functions. There are two flavor overloads of Memoize extension method
    /// for nullary function Func{R} and function with single parameter Func{A, R}.
    /// The extended functions are stateful.
    /// </summary>
    public static class MemoizationExtensions
    {
        /// <summary>
        /// Memoizes nullary function with no parameters and single return value.
        /// </summary>
        /// <typeparam name="R">Return type of the memoized function.</typeparam>
        /// <param name="f">Function to memoize.</param>
        /// <returns>Memoized function.</returns>
        public static Func<R> Memoize<R>(this Func<R> f)
        {
            bool hasValue = false;
            R value = default(R);
            return () =>
            {
                if (!hasValue)
                {
                    value = f();
                    hasValue = true;
                }
                return value;
            };
        }

        /// <summary>
        /// Memoizes function with single parameter.
        /// </summary>
        /// <typeparam name="A">Type of the parameter of the function.</typeparam>
        /// <typeparam name="R">Return type of the function</typeparam>
        /// <param name="f">Function to memoize.</param>
        /// <returns>Memoized function.</returns>
        public static Func<A, R> Memoize<A, R>(this Func<A, R> f)
        {
            Dictionary<A, R> map = new Dictionary<A, R>();
            return a =>
            {
                R value;
                if (map.TryGetValue(a, out value)) return value;
                value = f(a);
                map.Add(a, value);
                return value;
            };
        }
    }
}
