/*
 * Copies values between model types by matching public property names through reflection. The list
 * form maps each element in turn, and ToExpando turns any object's public properties into a
 * dynamic name–value bag.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace Utils
{
    public static class parseModel
    {
        /// <summary>
        /// A new TDest with each public property copied from the source property of the same name
        /// whose type fits (T and T? both ways). With toUpper, strings are trimmed and upper-cased.
        /// </summary>
        public static TDest DoItWithGenerics<TSource, TDest>(this TSource item, bool toUpper = false) where TDest : new()
        {
            if (item == null)
                return default;
            var dest = new TDest();
            foreach (var destProperty in typeof(TDest).GetProperties().Where(p => p.CanWrite))
            {
                // Matching is by exact, case-sensitive name; destination properties without a
                // readable source are left at their default.
                var sourceProperty = typeof(TSource).GetProperty(destProperty.Name);
                if (sourceProperty == null || !sourceProperty.CanRead)
                    continue;
                var destType = Nullable.GetUnderlyingType(destProperty.PropertyType) ?? destProperty.PropertyType;
                // Compares underlying types, so int and int? match either way: an int? source
                // copies into an int, but a string never copies into an int.
                if (!destType.IsAssignableFrom(Nullable.GetUnderlyingType(sourceProperty.PropertyType) ?? sourceProperty.PropertyType))
                    continue;
                var value = sourceProperty.GetValue(item);
                // A null from a nullable source can't be set on a non-nullable value property, so
                // that property keeps its default; an int? with no value leaves an int destination
                // at 0.
                if (value == null && destType == destProperty.PropertyType && destType.IsValueType)
                    continue;
                // Only strings change here, using the current culture's upper case; null strings
                // stay null.
                if (toUpper && value is string text)
                    value = text.Trim().ToUpper();
                destProperty.SetValue(dest, value);
            }
            return dest;
        }

        public static List<TDest> DoItWithGenericsList<TSource, TDest>(this List<TSource> items, bool toUpper = false) where TDest : new()
        {
            // A null list throws, while a null element maps to a null or default entry.
            return items.Select(item => item.DoItWithGenerics<TSource, TDest>(toUpper)).ToList();
        }

        public static ExpandoObject ToExpando(this object item)
        {
            IDictionary<string, object> expando = new ExpandoObject();
            // A null item throws at GetType.
            foreach (var property in item.GetType().GetProperties())
                expando[property.Name] = property.GetValue(item);
            return (ExpandoObject)expando;
        }
    }
}
