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
            var queue = new Queue<(Exception, int)>();
            queue.Enqueue((ex, 0));

            // The bound counts levels of nesting, so an aggregate with many inner exceptions is
            // searched through all of them.
            while (queue.Count > 0)
            {
                var (current, depth) = queue.Dequeue();

                if (current is null || depth >= MaxDepth)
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
                        queue.Enqueue((inner, depth + 1));
                    }
                }
                else if (current.InnerException != null)
                {
                    queue.Enqueue((current.InnerException, depth + 1));
                }
            }

            return null;
        }
    }
}
