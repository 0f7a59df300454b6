namespace Lanrovel.Implementations.Firmware
{
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Schema;

    using Lanrovel.Engineering;

    /// <summary>
    /// Parser for the schema file.
    /// </summary>
    internal class SchemaParser
    {
        #region Privates

        /// <summary>
        /// Tracing object
        /// </summary>
        private static ITracing _tracing;

        #endregion

        #region Methods

        /// <summary>
        /// Reads the xsd file which customer has load into the Engineering and extracts custom codes into a dictionary.
        /// </summary>
        /// <param name="customerSchema">XmlSchema of the schema file.</param>
        /// <returns>An assembled collection of codes.</returns>
        public Dictionary<string, XmlNodeType> Parse(XmlSchema customerSchema)
        {
            // The tracer is a static field, so each call to Parse replaces it for all instances.
            _tracing = SystemManager.GetTracing(this);
            var modelSchemaDictionary = new Dictionary<string, XmlNodeType>();

            // Only global elements of the schema are visited; nested local elements are not
            // included.
            foreach (XmlSchemaElement schemaElement in customerSchema.Elements.Values)
            {
                var simpleType = schemaElement.ElementSchemaType as XmlSchemaSimpleType;
                if (simpleType != null)
                {
                    // Add throws on a duplicate name, but global element names are unique within
                    // one schema.
                    modelSchemaDictionary.Add(schemaElement.Name, SchemaTypeToNodeType(simpleType.TypeCode));

                    _tracing.Debug(
                        "Element: {0}; XmlSchemaSimpleType Datatype: {1}",
                        schemaElement.Name,
                        simpleType.TypeCode);
                }

                // An element type is either simple or complex, so at most one of the two branches
                // adds an entry.
                var complexType = schemaElement.ElementSchemaType as XmlSchemaComplexType;
                if (complexType != null)
                {
                    modelSchemaDictionary.Add(schemaElement.Name, SchemaTypeToNodeType(complexType.TypeCode));

                    _tracing.Debug(
                        "Element: {0}; XmlSchemaComplexType Datatype: {1}",
                        schemaElement.Name,
                        complexType.TypeCode);
                }
            }

            return modelSchemaDictionary;
        }

        /// <summary>
        /// Converts the datatype of the schema file to XmlNodeType.
        /// </summary>
        /// <param name="datatype">XmlTypeCode</param>
        /// <returns>XmlNodeType</returns>
        private static XmlNodeType SchemaTypeToNodeType(XmlTypeCode datatype)
        {
            if (datatype == XmlTypeCode.String)
            {
                // Only xs:string becomes CDATA; every other type code, including complex types,
                // maps to Text.
                return XmlNodeType.CDATA;
            }

            return XmlNodeType.Text;
        }

        #endregion
    }
}
