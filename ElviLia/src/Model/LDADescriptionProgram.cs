/*
 * Program element that accepts only LDAProperty children and exposes them as a list. CreateChild
 * builds an LDAProperty for LDAProperty's element name and defers other names to the base.
 */
using System;
using System.Collections.Generic;

namespace ElviLia.Model
{
    public class LDADescriptionProgram : LDAElement
    {
        public const String ProgramElementName = "Program";

        public LDADescriptionProgram(LDAElement parentLdaElement)
            : base(parentLdaElement)
        {
            ElementName = ProgramElementName;
        }

        public LDADescriptionProgram(LDAElement parentLdaElement, String elementName)
            : base(parentLdaElement, elementName)
        {
        }

        protected override bool IsAllowedChildType(Type typeOfChild)
        {
            if (typeOfChild == typeof(LDAProperty))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        internal override LDAElement CreateChild(string childElementName)
        {
            LDAElement child;
            if (childElementName == LDAProperty.PropertyElementName)
            {
                child = new LDAProperty(this);
            }
            else
            {
                child = base.CreateChild(childElementName);
            }

            return child;
        }

        /// <summary>
        /// Builds a new list from ChildList on every call, keeping child order and skipping other
        /// types. Adding to or removing from the returned list leaves the element's children
        /// unchanged.
        /// </summary>
        public ICollection<LDAProperty> Properties
        {
            get
            {
                var properties = new List<LDAProperty>();

                foreach (var element in ChildList)
                {
                    var property = element as LDAProperty;
                    if (property != null)
                    {
                        properties.Add(property);
                    }
                }

                return properties;
            }
        }
    }
}
