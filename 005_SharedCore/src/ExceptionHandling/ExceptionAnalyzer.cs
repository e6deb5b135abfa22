/*
 * Searches an exception and its nested causes breadth-first for the first one of a given type. It
 * follows every branch of an AggregateException and the single InnerException of any other
 * exception.
 */
using System;
using System.Collections.Generic;

namespace Shared.Core.ExceptionHandling
{
    public static class ExceptionAnalyzer
    {
        private const int MaxDepth = 20;

        public static Exception FindException<TException>(Exception ex)
        {
            var queue = new Queue<Exception>();
            queue.Enqueue(ex);

            // The bound counts exceptions waiting in the queue. An aggregate with 25 inner
            // exceptions fills it past 20, so the loop ends and null is returned.
            while (queue.Count > 0 && queue.Count < MaxDepth)
            {
                var current = queue.Dequeue();

                if (current is null)
                {
                    continue;
                }

                if (current is TException)
                {
                    return current;
                }

                if (current is AggregateException aggregate)
                {
                    foreach (var inner in aggregate.InnerExceptions)
                    {
                        queue.Enqueue(inner);
                    }
                }
                else if (current.InnerException != null)
                {
                    queue.Enqueue(current.InnerException);
                }
            }

            return null;
        }
    }
}
