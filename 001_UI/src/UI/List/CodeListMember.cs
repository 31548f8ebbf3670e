/*
 * Pairs the description text of one code list entry with its numeric code; both fields are public
 * and can be changed.
 */
namespace UI.List
{
    public sealed class CodeListMember
    {
        #region Fields
        public string Description;
        public long Code;
        #endregion

        #region Constructor
        public CodeListMember(string description, long code)
        {
            Description = description;
            Code = code;
        }
        #endregion
    }
}
