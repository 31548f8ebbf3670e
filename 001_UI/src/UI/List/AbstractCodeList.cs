using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace UI.List
{
    /// <summary>
    /// Base class to collect code lists.
    /// </summary>
    public abstract class AbstractCodeList
    {
        #region Methods
        /// <summary>
        /// Contains collecting operation.
        /// </summary>
        public abstract void Collect();

        /// <summary>
        /// Provides to collect code list members from server via a given file name and returns CodeListMember list
        /// </summary>
        /// <param name="fileName">Name of the code list file</param>
        /// <returns>CodeListMember list</returns>
        public List<CodeListMember> Collect(string fileName)
        {
            // The file name is appended as-is to the server URL constant.
            string serverPath = UI.Validation.SYDAVEL.Constants.codeListURL + fileName;

            WebClient webClient = new WebClient();
            byte[] datas = webClient.DownloadData(serverPath);
            string downloaded = System.Text.Encoding.UTF8.GetString(datas);

            // Tags are matched by local name only, so any XML namespace is ignored.
            XElement[] nameTags = XElement.Parse(downloaded).Descendants().Where(c => c.Name.LocalName.ToString() == "name").ToArray();
            XElement[] descriptionTags = XElement.Parse(downloaded).Descendants().Where(c => c.Name.LocalName.ToString() == "description").ToArray();

            List<CodeListMember> members = new List<CodeListMember>();

            // The first name tag is skipped and descriptions lag by one. Names n0,n1,n2 with
            // descriptions d0,d1 give (d0,n1),(d1,n2). A non-integer name throws.
            for (int i = 1; i < nameTags.Length; i++)
            {
                members.Add(new CodeListMember(descriptionTags[i - 1].Value, int.Parse(nameTags[i].Value)));
            }
            return members;
        }
        #endregion

    }
}
