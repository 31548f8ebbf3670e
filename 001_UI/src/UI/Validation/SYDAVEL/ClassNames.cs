namespace UI.Validation.SYDAVEL
{
    public static class ClassNames
    {
        /// <summary>
        /// Values of the class property of the city objects.
        /// </summary>
        public static class ClassCodeValues
        {
            public const string Balkon = "Balkon";
        }
    }
}
