/*
 * Shared string constants for the SYDAVEL validators. The LK_ constants hold message keys, and the
 * attr_ constants hold attribute names. Because they are const, the C# compiler copies each value
 * into every assembly that uses it. Changing a value therefore has no effect on those assemblies
 * until they are rebuilt.
 */
namespace UI.Validation.SYDAVEL
{
    /// <summary>
    /// Localization keys and generic attribute names used by the validators.
    /// </summary>
    public static class CommonNames
    {
        /// <summary>
        /// Each LK_ value is the same text as its constant's name. A renamed constant keeps its old
        /// string unless the value is edited as well.
        /// </summary>
        public const string LK_BalkonyGeometrySuitability = "LK_BalkonyGeometrySuitability";
        public const string LK_BoundedByHasNoInnerElement = "LK_BoundedByHasNoInnerElement";
        public const string LK_CalculatedAndGivenNotEqual = "LK_CalculatedAndGivenNotEqual";
        public const string LK_CalculatedAreaError = "LK_CalculatedAreaError";
        public const string LK_CalculatedAreaNotEqualPlanArea = "LK_CalculatedAreaNotEqualPlanArea";
        public const string LK_EnvolepeViolation = "LK_EnvolepeViolation";
        public const string LK_GeometrySuitabilityLogicError = "LK_GeometrySuitabilityLogicError";
        public const string LK_IDInitialError = "LK_IDInitialError";
        public const string LK_InvalidTM = "LK_InvalidTM";
        public const string LK_Lod2MSNotFoundInBoundarySurface = "LK_Lod2MSNotFoundInBoundarySurface";
        public const string LK_MoreThan4DecimalDigits = "LK_MoreThan4DecimalDigits";
        public const string LK_MultiSurfaceHasSrsError = "LK_MultiSurfaceHasSrsError";
        public const string LK_NonPolygonGeometriInMultiSurface = "LK_NonPolygonGeometriInMultiSurface";
        public const string LK_NotValidClass = "LK_NotValidClass";
        public const string LK_RedundantAttributeError = "LK_RedundantAttributeError";
        public const string LK_ReferencedISNotFound = "LK_ReferencedISNotFound";
        public const string LK_WallShouldStartOnTheFloor = "LK_WallShouldStartOnTheFloor";
        public const string LK_WarningCodeList = "LK_WarningCodeList";
        /// <summary>
        /// Each attr_ value is the constant's name without the attr_ prefix. For example,
        /// attr_planArea holds "planArea".
        /// </summary>
        public const string attr_independentSectionObjectReference = "independentSectionObjectReference";
        public const string attr_geometrySuitability = "geometrySuitability";
        public const string attr_additionalNote = "additionalNote";
        public const string attr_planArea = "planArea";
        public const string attr_calculatedArea = "calculatedArea";
    }
}
