/*
 * Reflection helpers. GetCollectionItemType gives the element type of an array or of a generic
 * collection, and object for a collection that does not say.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Core.Utilities
{
    public static class ReflectionHelper
    {
        public static Type GetCollectionItemType(Type collectionType)
        {
            if (collectionType.IsArray)
            {
                return collectionType.GetElementType();
            }

            var enumerableType = collectionType.IsGenericType && collectionType.GetGenericTypeDefinition() == typeof(IEnumerable<>)
                ? collectionType
                : collectionType.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));

            return enumerableType?.GetGenericArguments()[0] ?? typeof(object);
        }
    }
}
