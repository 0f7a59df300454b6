/*
 * Hash value list whose keys are lowered with the invariant culture before they reach the base
 * dictionary, so "Server01" and "SERVER01" address the same entry in Add, Contains and the
 * indexer.
 */
using Lanrovel.Model.Packages;
using System;
using System.Globalization;

namespace Lanrovel.Implementations.Packages.Model
{
    internal class HashValueListCaseInvariant : HashValueList
    {
        public override void Add(string name, IHashValue value)
        {
            // The base Read calls this virtual Add, so keys loaded from the file are lowered too,
            // and Write then stores them lowered.
            base.Add(name.ToLower(CultureInfo.InvariantCulture), value);
        }

        public override bool Contains(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return base.Contains(name.ToLower(CultureInfo.InvariantCulture));
        }

        public override IHashValue this[string name]
        {
            get
            {
                if (name == null)
                {
                    throw new ArgumentNullException("name");
                }

                return base[name.ToLower(CultureInfo.InvariantCulture)];
            }
            set
            {
                if (name == null)
                {
                    throw new ArgumentNullException("name");
                }

                base[name.ToLower(CultureInfo.InvariantCulture)] = value;
            }
        }
    }
}
