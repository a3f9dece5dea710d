using System.Collections;

namespace Framework.IO
{
    public class Path
    {
        /// <summary>
        /// Replaces every character that is invalid in a path, plus ': * ? " < > |', with '_'. This
        /// suits names without folders, since separators are removed too.
        /// </summary>
        public static string FixFileName(string fileNameWithoutDirectories)
        {
            //  \ / : * ? > < " |  
            ArrayList chars = new ArrayList(System.IO.Path.InvalidPathChars);
            chars.AddRange(":*?\"<>|".ToCharArray());
            string ret = fileNameWithoutDirectories;
            foreach (char c in chars)
            {
                ret = ret.Replace(c, '_');
            }

            // The separators are replaced separately because they are not in InvalidPathChars.
            return ret.Replace('\\', '_').Replace('/', '_');
        }
    }
}
