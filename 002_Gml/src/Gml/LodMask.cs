using System;

namespace Gml
{
    /// <summary>
    /// The levels of detail an operation applies to.
    /// </summary>
    [Flags]
    public enum LodMask
    {
        Lod0 = 1,
        Lod1 = 2,
        Lod2 = 4,
        Lod3 = 8,
        Lod4 = 16,
        All = Lod0 | Lod1 | Lod2 | Lod3 | Lod4
    }
}
