/*
 * Holds the stored code and object values of an LDA description document. CreateChild turns
 * "CodeValue" and "ObjectValue" names into typed children, and the list properties filter the
 * child list by type. SortChildElements orders all children by a numeric key built from code and
 * subcode, or from index and subindex.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElviLia.Model
{
    /// <summary>
    /// The parameter values of an LDA XML, code values and object values.
    /// </summary>
    public class LDAParameterValues : LDAElement
    {
        public const string ParameterValuesElementName = "ParameterValues";

        public const string DefaultValueTypeAttributeName = "DefaultValueType";

        public LDAParameterValues(LDAElement parentLdaElement)
            : base(parentLdaElement, ParameterValuesElementName)
        {
        }

        public LDAParameterValues(LDAElement parentLdaElement, string elementName)
            : base(parentLdaElement, elementName)
        {
        }

        public string DefaultValueType
        {
            get { return GetAttribute(DefaultValueTypeAttributeName); }
            set { SetAttribute(DefaultValueTypeAttributeName, value); }
        }

        public IList<LDACodeValue> CodeValues => ChildList.OfType<LDACodeValue>().ToList();

        public IList<LDAObjectValue> ObjectValues => ChildList.OfType<LDAObjectValue>().ToList();

        public bool HasCodeValues => CodeValues.Count > 0;

        public bool HasChilds => ChildCount > 0;

        public LDAParameterValueBase.ParameterValueType GetDefaultValueType()
        {
            LDAParameterValueBase.ParameterValueType valueType;
            // Enum.TryParse gives Single for a missing DefaultValueType and for any text it cannot
            // parse.
            return Enum.TryParse(DefaultValueType, out valueType) ? valueType : LDAParameterValueBase.ParameterValueType.Single;
        }

        public LDACodeValue GetCodeValue(int code, int subCode)
        {
            // Parses Code and SubCode of each code value until one matches; when values repeat,
            // the first match wins.
            return CodeValues.FirstOrDefault(value => value.Code == code && value.SubCode == subCode);
        }

        public void RemoveChild(int index)
        {
            // The index counts all children, code values and object values mixed, not only one
            // kind.
            RemoveChild(ChildList.ElementAt(index));
        }

        /// <summary>
        /// Orders the values by their code (index) and subcode (subindex).
        /// </summary>
        public void SortChildElements()
        {
            SortChildList((first, second) => Key(first).CompareTo(Key(second)));
        }

        private static long Key(LDAElement element)
        {
            // The code goes in the high part and the subcode in the low 16 bits: code 8192 with
            // subcode 3 gives 8192 × 65536 + 3 = 536870915, so the code decides first and the
            // subcode breaks ties.
            var codeValue = element as LDACodeValue;
            if (codeValue != null)
            {
                return ((long)codeValue.Code << 16) + codeValue.SubCode;
            }
            var objectValue = element as LDAObjectValue;
            // Any other child gets long.MaxValue and sorts after all values; code and object
            // values with equal numbers get the same key and interleave.
            return objectValue == null ? long.MaxValue : ((long)objectValue.Index << 16) + objectValue.SubIndex;
        }

        protected override bool IsAllowedChildType(Type typeOfChild)
        {
            return typeOfChild == typeof(LDACodeValue) || typeOfChild == typeof(LDAObjectValue);
        }

        internal override LDAElement CreateChild(string childElementName)
        {
            switch (childElementName)
            {
                case LDACodeValue.CodeValueElementName:
                    return new LDACodeValue(this);
                case LDAObjectValue.ObjectValueElementName:
                    return new LDAObjectValue(this);
                default:
                    return base.CreateChild(childElementName);
            }
        }
    }
}
