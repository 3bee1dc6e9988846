/*
 * Builds a User for each member number from 1 to 5000 and writes one line per entry of its
 * ArticleComments to comments.blf in the working directory. articles.blf is created empty there
 * and closed before the loop starts. Both files are overwritten each run. The console shows
 * progress as dots.
 */
using System; // Environment, Console
using System.IO; // StreamWriter

using DNBSoft.Net.CodeProject;

namespace KevinBaconDataRetrieval
{
    class Program
    {
        static void Main(string[] args)
        {
            int NumUsers = 5000;
            int i = 1;

            StreamWriter articles = new StreamWriter(Path.Combine(Environment.CurrentDirectory, "articles.blf"), false);
            articles.AutoFlush = true;

            StreamWriter comments;
            User user;

            articles.Flush();
            articles.Close();

            Console.WriteLine(".");
            i = 1;
            
            comments = new StreamWriter(Path.Combine(Environment.CurrentDirectory, "comments.blf"), false);
            comments.AutoFlush = true;

            // Member numbers start at 1 and the bound is inclusive, so members 1 to 5000 are
            // fetched.
            while (i <= NumUsers)
            {
                user = new User(i.ToString());
                foreach (string articleName in user.ArticleComments)
                {
                    // Each record ends with a bare carriage return rather than "\r\n". For
                    // example, member 7 with entry "X" gives "7,X\r".
                    comments.Write(
                        i + "," +
                        articleName + "\r"
                        );
                }

                // One dot per 100 members, e.g. 50 dots for 5000.
                if (i % 100 == 0)
                {
                    comments.Flush();
                    Console.Write(".");
                }

                i++;
            }

            comments.Flush();
            comments.Close();

            Console.WriteLine(".");

            Console.WriteLine("Finished. Press enter to exit.");
            // Blocks until Enter is pressed, so the console stays open after the final message.
            Console.ReadLine();
        }
    }
}
