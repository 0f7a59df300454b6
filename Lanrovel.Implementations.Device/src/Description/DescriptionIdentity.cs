/*
 * Wraps a software identification element and reports its encoded type, typed version and a count
 * of how many identifying constraints it defines. The count is computed once in the constructor,
 * so later changes to the element do not change it.
 */
using System;
using DorsaVo;
using Lanrovel.Model.Device;

namespace Lanrovel.Implementations.Device.Description
{
    internal class DescriptionIdentity : IDescriptionIdentity
    {
        private readonly LXDLanrovelSoftwareIdentification lanrovelSoftwareIdentification;

        private readonly int countOfIdentificationConstraints;

        public DescriptionIdentity(LXDLanrovelSoftwareIdentification lanrovelSoftwareIdentification)
        {
            this.lanrovelSoftwareIdentification = lanrovelSoftwareIdentification;

            // Each code value pattern and each object value pattern counts as one constraint, and
            // each of the SubClass, ProjectName and ProductCodeComplete properties adds one when
            // present; e.g. two code patterns, one object pattern and a SubClass give 4.
            countOfIdentificationConstraints = lanrovelSoftwareIdentification.CodeValuePatterns.Count +
                                               lanrovelSoftwareIdentification.ObjectValuePatterns.Count;

            if (lanrovelSoftwareIdentification.GetPropertyValue("SubClass") != null)
            {
                countOfIdentificationConstraints++;
            }

            if (lanrovelSoftwareIdentification.GetPropertyValue("ProjectName") != null)
            {
                countOfIdentificationConstraints++;
            }
            
            if (lanrovelSoftwareIdentification.GetPropertyValue("ProductCodeComplete") != null)
            {
                countOfIdentificationConstraints++;
            }
        }

        public string EncodedType
        {
            get { return lanrovelSoftwareIdentification.EncodedType; }
        }

        public Version Version
        {
            get { return lanrovelSoftwareIdentification.TypedVersion; }
        }

        public int CountOfIdentificationConstraints
        {
            get { return countOfIdentificationConstraints; }
        }
    }
}
