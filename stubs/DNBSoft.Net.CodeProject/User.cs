// Stand-in for the DNBSoft.Net.CodeProject library and the CodeProject site, which can't be had
// here. Where the library would fetch a member's page, this reads <member number>.txt from the
// folder named by CODEPROJECT_MEMBERS (else "members" in the working directory): one article name
// a line, in order. A member with no file has no comments.
using System;
using System.IO;

namespace DNBSoft.Net.CodeProject
{
    public class User
    {
        private string[] articleComments = new string[0];

        public User(string memberID)
        {
            string folder = Environment.GetEnvironmentVariable("CODEPROJECT_MEMBERS");
            if (String.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(Environment.CurrentDirectory, "members");
            }
            string file = Path.Combine(folder, memberID + ".txt");
            if (File.Exists(file))
            {
                articleComments = File.ReadAllLines(file);
            }
        }

        /// <summary>
        /// Names of the articles this member left a comment on.
        /// </summary>
        public string[] ArticleComments
        {
            get { return articleComments; }
        }
    }
}
