/*
 * Declares a 2x2 transformation type that holds no data and has only a public constructor.
 */
using Gml.Parsers;

namespace Gml
{
    public sealed class TransformationMatrix2x2
    {
        #region Constructors
        public TransformationMatrix2x2() { }
        #endregion
    }
}
