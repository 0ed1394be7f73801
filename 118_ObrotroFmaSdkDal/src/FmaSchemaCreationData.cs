/*
 * Pairs an assembly sequence with a collection of feature names. Both are set only in the
 * constructor, and the references are kept exactly as passed in.
 */
using System.Collections.Generic;

namespace Obrotro.Fma.Sdk.Dal
{
    public class FmaSchemaCreationData
    {
        public FmaSchemaCreationData(IEnumerable<System.Reflection.Assembly> assemblies, ICollection<string> fmaFeatures)
        {
            Assemblies = assemblies;
            FmaFeatures = fmaFeatures;
        }

        public IEnumerable<System.Reflection.Assembly> Assemblies
        {
            get;
            private set;
        }

        public ICollection<string> FmaFeatures
        {
            get;
            private set;
        }
    }
}
