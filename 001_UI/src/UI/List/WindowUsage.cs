/*
 * Static holder for the window usage code list. Collect downloads the entries into Members and
 * builds Values from their codes, index for index. Before the first call both fields are null.
 */
using System.Collections.Generic;

namespace UI.List
{
    public sealed class WindowUsage : AbstractCodeList
    {
        #region Fields
        public static string fileName="windowUsageCodeList.xml";
        public static List<CodeListMember> Members = null;
        public static List<long> Values=null;
        #endregion

        #region Methods
        public override void Collect()
        {
            Members = Collect(fileName);
            Values = new List<long>();
            for (int i = 0; i < Members.Count; i++)
            {
                Values.Add(Members[i].Code);
            }
        }
        #endregion
    }
}
