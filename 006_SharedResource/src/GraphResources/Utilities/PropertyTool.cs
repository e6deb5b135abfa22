/*
 * Works out the names that directory and Graph requests use for a property, from the attributes on
 * that property. The name starts as the member name. A LowerCaseProperty attribute, then the first
 * JsonProperty name, then GraphSettings may each replace it, so the later steps win. The AAD
 * variant skips GraphSettings. Any exception during resolution falls back to the raw member name.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Newtonsoft.Json;
using Shared.Core.Utilities;

namespace Shared.Resource.GraphResources.Utilities
{
    public static class PropertyTool
    {
        public static string GetAADName<T>(Expression<Func<T, object>> expression)
        {
            Check.IfNull(expression).ThrowArgumentNullException(nameof(expression));

            // Value-type properties come wrapped in a Convert to object, so the member may sit
            // inside a UnaryExpression.
            var unaryExpression = expression.Body as UnaryExpression;
            var memberExpression = expression.Body as MemberExpression;

            if (memberExpression == null)
            {
                memberExpression = unaryExpression?.Operand as MemberExpression;
            }

            // A lambda whose body is not a member access, even after unwrapping, leaves
            // memberExpression null here.
            return GetAADName(memberExpression.Member);
        }

        public static string GetAADName(MemberInfo member)
        {
            Check.IfNull(member).ThrowArgumentNullException(nameof(member));

            // The catch returns the plain member name on any failure, so the attribute steps never
            // make the lookup throw.
            try
            {
                var result = member.Name;

                GetLowerCasePropertyName(member, ref result);
                GetJsonPropertyName(member, ref result);

                return result;
            }
            catch
            {
                return member.Name;
            }
        }

        public static string GetAADName(PropertyInfo property)
        {
            Check.IfNull(property).ThrowArgumentNullException(nameof(property));

            return GetAADName((MemberInfo)property);
        }

        public static string GetGraphName<T>(Expression<Func<T, object>> expression)
        {
            Check.IfNull(expression).ThrowArgumentNullException(nameof(expression));

            var unaryExpression = expression.Body as UnaryExpression;
            var memberExpression = expression.Body as MemberExpression;

            if (memberExpression == null)
            {
                memberExpression = unaryExpression?.Operand as MemberExpression;
            }

            return GetGraphName(memberExpression.Member);
        }

        public static string GetGraphName(MemberInfo member)
        {
            Check.IfNull(member).ThrowArgumentNullException(nameof(member));

            try
            {
                var result = member.Name;

                GetLowerCasePropertyName(member, ref result);
                GetJsonPropertyName(member, ref result);
                GetGraphSettingsName(member, ref result);

                return result;
            }
            catch
            {
                return member.Name;
            }
        }

        public static string GetGraphName(PropertyInfo property)
        {
            Check.IfNull(property).ThrowArgumentNullException(nameof(property));

            return GetGraphName((MemberInfo)property);
        }

        private static void GetGraphSettingsName(MemberInfo member, ref string propertyName)
        {
            Check.IfNull(member).ThrowArgumentNullException(nameof(member));

            var graphSettings = member.GetCustomAttribute<GraphSettingsAttribute>(true);

            if (graphSettings != null)
            {
                // Ignore returns an empty name, which callers such as GraphRequestOptions treat as
                // "leave this property out".
                if (graphSettings.Ignore)
                {
                    propertyName = string.Empty;
                    return;
                }

                if (!string.IsNullOrEmpty(graphSettings.PropertyName))
                {
                    propertyName = graphSettings.PropertyName;
                }
            }
        }

        private static void GetJsonPropertyName(MemberInfo member, ref string propertyName)
        {
            Check.IfNull(member).ThrowArgumentNullException(nameof(member));

            var customAttributes = member.GetCustomAttributes<JsonPropertyAttribute>(true).ToList();
            // Only the first JsonProperty attribute counts, and one with a null PropertyName keeps
            // the name found so far.
            propertyName = customAttributes.Count > 0 ? customAttributes[0].PropertyName ?? propertyName : propertyName;
        }

        private static void GetLowerCasePropertyName(MemberInfo member, ref string propertyName)
        {
            Check.IfNull(member).ThrowArgumentNullException(nameof(member));

            // The attribute is matched by type name alone, so any attribute class with that name
            // triggers the lowercasing.
            var isLowerCase = member.CustomAttributes.Any(attribute => attribute.AttributeType.Name == "LowerCasePropertyAttribute");
            if (isLowerCase)
            {
                // Only the first character changes, so "DisplayName" becomes "displayName".
                propertyName = char.ToLowerInvariant(member.Name[0]) + member.Name.Substring(1);
            }
        }
    }
}
