// Stand-in for the PowerBuilder runtime: maps the Windows paths the code names (c:\visiondb.ini,
// c:\ralririx.log, c:\devt\addrequest\visiondb.ini ...) to a folder chosen at start, so that no run
// reads or writes outside it. Drive C: is the folder itself, another drive a sub-folder named by its
// letter (d:\x -> <root>/d/x); relative paths are taken from the folder; backslashes become '/'.
using System;
using System.IO;

namespace Sybase.PowerBuilder
{
    public static class PBDrive
    {
        static string root;

        /// <summary>The folder drive C: stands for: set by the start, else the environment variable
        /// PB_DRIVE_ROOT, else the current directory.</summary>
        public static string Root
        {
            get { return root ?? Environment.GetEnvironmentVariable("PB_DRIVE_ROOT") ?? Environment.CurrentDirectory; }
            set { root = value; }
        }

        public static string Map(string path)
        {
            if (path == null) return null;
            string p = path.Replace('\\', '/');
            if (p.Length >= 2 && p[1] == ':' && char.IsLetter(p[0]))
            {
                string rest = p.Substring(2).TrimStart('/');
                char drive = char.ToLowerInvariant(p[0]);
                return drive == 'c' ? Path.Combine(Root, rest) : Path.Combine(Root, drive.ToString(), rest);
            }
            // \x\y is the root of the current drive (C:); a path rooted the Unix way stays as it is.
            if (path.StartsWith("\\")) return Path.Combine(Root, p.TrimStart('/'));
            return Path.IsPathRooted(p) ? p : Path.Combine(Root, p);
        }
    }
}
