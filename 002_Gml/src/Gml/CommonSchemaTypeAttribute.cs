/*
 * Marks a class with the schema names it is shared by, stored exactly as given.
 */
using System;

namespace Gml
{
    public sealed class CommonSchemaTypeAttribute : Attribute
    {
        public readonly string[] SchemaNames;
        public CommonSchemaTypeAttribute(params string[] schemaNames)
        {
            SchemaNames= schemaNames;
        }
    }
}
